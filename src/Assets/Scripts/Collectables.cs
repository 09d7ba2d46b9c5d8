/*
 * Pickup that reports to the Scores component on the GameController-tagged object. It counts as
 * collected when a Player-tagged collider enters its trigger, or as missed once the player is
 * behind it. Either way it deactivates itself.
 */
using UnityEngine;

public class Collectables : CollectablesNames {

	public CollectablesNames.collectableItems collectableType;

	RunningC player;
	Scores score;
	AudioSource audioS;
	bool playSound;

	void Awake()
	{
		score = GameObject.FindGameObjectWithTag ("GameController").GetComponent<Scores> ();
		player = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>().player1.GetComponent<RunningC>();
		// A stored value of 1 turns sound off. Any other value, including the 0 returned for a
		// missing key, fetches the Sounds audio source.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			playSound = false;
		} else {
			audioS = GameObject.FindGameObjectWithTag ("Sounds").GetComponent<AudioSource>();
			playSound = true;
		}
	}

	void Update () {
		// Missed once it is more than 2 units further along x than the player.
		if (transform.position.x > player.transform.position.x + 2)
		{
			score.CollectableMissed (collectableType);
			gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			score.anim.Play ("CoinCollectAnim");
			score.CollectableCollected(collectableType);
			if(playSound)
			{
				audioS.Play ();
			}
			gameObject.SetActive (false);
		}
	}
}
