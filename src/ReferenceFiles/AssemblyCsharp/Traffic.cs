/*
 * Pushes the object along +x by speed per physics tick, unscaled by time, while the game is not
 * over and until a Player-tagged collider hits it; enabling clears that stop.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
	public float speed;
	float oSpeed;
	public float startMovingDist;

	RunningC player;
	bool collided;
	// Use this for initialization
	void Awake () {
		player = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ().player1.GetComponent<RunningC>();
		oSpeed = speed;
	}
	
	void OnEnable () {
		collided = false;
		speed = oSpeed;
	}

	void FixedUpdate () {
		if (!player.gameOver) {
						// Example: at x 10 with startMovingDist 5, it moves only while the
						// player's x is below 15.
						if (transform.position.x + startMovingDist > player.transform.position.x && !collided) {
								transform.position += Vector3.right * speed;
						}
				}

	}

	void OnCollisionEnter(Collision col)
	{
		if (col.collider.gameObject.tag == "Player") {
						collided = true;
				}
	}

}
