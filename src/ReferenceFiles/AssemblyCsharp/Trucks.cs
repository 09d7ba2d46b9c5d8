/*
 * Resets a truck to its starting pose relative to its parent on every enable, and drives it along
 * +z only once StartMoving was called and allowed is true; it sits on layer 9 while the player's
 * runningMode is on, else layer 0.
 */
using UnityEngine;

public class Trucks : MonoBehaviour {

	public float speed;
	Rigidbody rb;
	Vector3 parPos;
	Vector3 rot;
	Vector3 offset;
	GameObject player;
	bool move;
	public bool allowed;
	// Use this for initialization
	void Awake () {
		parPos = transform.parent.transform.position;
		rb = GetComponent<Rigidbody> ();
		// Captured once, so re-enabling places the truck at the same offset from the parent's
		// current position.
		offset = transform.position - parPos;
		rot = transform.localEulerAngles;
		player = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ().player1;

	}
	
	void OnEnable () {
		transform.position = transform.parent.transform.position + offset;
		rb.velocity = Vector3.zero;

		transform.localEulerAngles = rot;
		allowed = false;
		move = false;
		this.gameObject.layer = 0;
	}
	
	void FixedUpdate () {
	
		if (player.GetComponent<RunningC> ().runningMode) {
						this.gameObject.layer = 9;
				} else {
						this.gameObject.layer = 0;
				}

		if (move && allowed) {
						transform.position = transform.position + Vector3.forward * speed * Time.deltaTime;
				}
	}

	public void StartMoving(){
			move = true;
	}

}
