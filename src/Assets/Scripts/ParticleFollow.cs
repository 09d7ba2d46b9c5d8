/*
 * Polls the CanvasButtons every half second until it has a player, keeps that transform, then
 * starts a loop that moves this object onto the player with y held at yVal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleFollow : MonoBehaviour {

	public CanvasButtons cb;
	public Transform player;		// set in AllowedOR

	Vector3 tempPos;

	public float yVal;

	void Awake(){
		StartCoroutine ("AllowedOR");
	}

	IEnumerator AllowedOR(){
		while (true) {
			// allow
			yield return new WaitForSeconds (.5f);
			if (cb.player != null) {
				player = cb.player.transform;
				break;
			}
		}
		StartCoroutine ("CustomUpd");
	}

	IEnumerator CustomUpd(){	// Custom Update
		while (true) {
			// Steps once per fixedDeltaTime, not every frame, and never stops once started.
			yield return new WaitForSeconds (Time.fixedDeltaTime);

			tempPos = player.position;
			tempPos.y = yVal;	
			print (tempPos);
			transform.position = tempPos;
		}
	}
}
