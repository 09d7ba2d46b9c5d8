using UnityEngine;

public class PowerUps : MonoBehaviour {		// Attached to: Magnet, Multiplier, Sneakers

	// 1 = magnet ; 2 = multiplier	;	3 = sneakers
	public int powerType;

	RunningC player;

	Animator anim;		// text Anim

	AudioSource audioS;
	bool playSound;

	void Awake(){
		anim = GameObject.FindGameObjectWithTag ("GameController").GetComponent <Scores>().anim;
		player = GameObject.FindGameObjectWithTag ("GameController").GetComponent <GameController>().player1.GetComponent <RunningC>();
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			playSound = false;
		} else {
			audioS = GameObject.FindGameObjectWithTag ("Sounds").GetComponent <AudioSource>();
			playSound = true;
		}
	}

	void Update(){
		if (transform.position.x > player.transform.position.x+2) {		// then >> SetActive (false)
			gameObject.SetActive (false);
		}
	}




	void OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player") {
			anim.Play ("CoinCollectAnim");
			if (powerType == 1) {
				player.magnetPowerUp = true;
				int we = 0;

				int temp= PlayerPrefs.GetInt ("Magnet");
				if (temp == 1) {
					we = 5;
				} else if (temp == 2) {
					we = 7;
				} else if (temp == 3) {
					we = 9;
				} else if (temp == 4) {
					we = 11;
				} else if (temp == 5) {
					we = 14;
				} else if (temp == 6) {
					we = 17;
				} else if (temp == 7) {
					we = 20;
				}

				player.timemg = player.magnetPowerUpTime + we;	// Reseted
				player.StopCoroutine ("Magnet");		// Reseted
				player.StartCoroutine ("Magnet");
			} else if (powerType == 2) {
				player.timeml = player.multiplierPowerUpTime;	// Reseted
				player.StopCoroutine ("Multiplier");
				int temp= PlayerPrefs.GetInt ("Multiplier");
				if (temp == 1) {
					player.StartCoroutine ("Multiplier", 2);
				} else if (temp == 2) {
					player.StartCoroutine ("Multiplier", 3);
				} else if (temp == 3) {
					player.StartCoroutine ("Multiplier", 4);
				} else if (temp == 4) {
					player.StartCoroutine ("Multiplier", 6);
				} else if (temp == 5) {
					player.StartCoroutine ("Multiplier", 8);
				} else if (temp == 6) {
					player.StartCoroutine ("Multiplier", 10);
				} else if (temp == 7) {
					player.StartCoroutine ("Multiplier", 12);
				}
			} else if (powerType == 3) {
				player.timeS = player.sneakerPowerUpTime;	// Reseted
				player.StopCoroutine ("Sneakers");		// Reseted
				player.StartCoroutine ("Sneakers");
			}
			if (playSound) {
				audioS.Play ();
			}
			gameObject.SetActive (false);
		}
	}
}
