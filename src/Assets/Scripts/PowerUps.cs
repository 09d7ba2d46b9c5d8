/*
 * Handles a pickup that, when a collider tagged "Player" enters it, resets and restarts one of
 * three timed coroutines on the player's RunningC, chosen by powerType. Awake caches the score
 * Animator, the player component and, only when the "Sound" pref is not 1, an AudioSource. Upgrade
 * levels stored in PlayerPrefs set the extra magnet time and the multiplier factor. Update
 * disables pickups left more than 2 units ahead of the player in x.
 */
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
		// A "Sound" value of 1 leaves audioS unset, and playSound being false keeps it from being
		// used in OnTriggerEnter.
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
				int extraTime = 0;

				// Levels outside 1 to 7, such as an unset 0, add no extra time; level 3 gives
				// magnetPowerUpTime + 9.
				int level= PlayerPrefs.GetInt ("Magnet");
				if (level == 1) {
					extraTime = 5;
				} else if (level == 2) {
					extraTime = 7;
				} else if (level == 3) {
					extraTime = 9;
				} else if (level == 4) {
					extraTime = 11;
				} else if (level == 5) {
					extraTime = 14;
				} else if (level == 6) {
					extraTime = 17;
				} else if (level == 7) {
					extraTime = 20;
				}

				player.timemg = player.magnetPowerUpTime + extraTime;	// Reseted
				// Stopping before starting keeps a second pickup from running two Magnet
				// coroutines at once.
				player.StopCoroutine ("Magnet");		// Reseted
				player.StartCoroutine ("Magnet");
			} else if (powerType == 2) {
				player.timeml = player.multiplierPowerUpTime;	// Reseted
				player.StopCoroutine ("Multiplier");
				// A level outside 1 to 7 stops the multiplier without starting it again; level 4
				// passes a factor of 6.
				int level= PlayerPrefs.GetInt ("Multiplier");
				if (level == 1) {
					player.StartCoroutine ("Multiplier", 2);
				} else if (level == 2) {
					player.StartCoroutine ("Multiplier", 3);
				} else if (level == 3) {
					player.StartCoroutine ("Multiplier", 4);
				} else if (level == 4) {
					player.StartCoroutine ("Multiplier", 6);
				} else if (level == 5) {
					player.StartCoroutine ("Multiplier", 8);
				} else if (level == 6) {
					player.StartCoroutine ("Multiplier", 10);
				} else if (level == 7) {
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
			// The pickup is disabled rather than destroyed, so the object stays in the scene.
			gameObject.SetActive (false);
		}
	}
}
