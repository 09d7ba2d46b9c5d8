/*
 * Opens the doors, then closes them five seconds after the most recent OpenDoors call.
 */
using UnityEngine;
using System.Collections;

public class Doors : MonoBehaviour {

	public Animator anim;
	public string open;
	public string close;

	public void OpenDoors()
	{
		anim.CrossFade (open, 0.1f);
		// Stopping first restarts the five-second timer on repeated calls.
		StopCoroutine ("CloseDoors");
		StartCoroutine ("CloseDoors");
	}

	IEnumerator CloseDoors()
	{
		yield return new WaitForSeconds (5);
		anim.CrossFade (close, 0.1f);
	}
}
