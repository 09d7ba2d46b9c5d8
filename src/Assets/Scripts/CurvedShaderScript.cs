/*
 * Bends track materials by stepping the "_QOffset" x value toward a random left or right limit,
 * holding, then easing back to zero. curveType is a small state machine shared by Update and the
 * coroutines, and game over pauses it.
 */
using UnityEngine;
using System.Collections;

public class CurvedShaderScript : MonoBehaviour {

	public Material[] Mats;
	public Vector2 Offset = Vector2.zero;

	RunningC player;

	/// <summary>
	/// 0 idle, 1 bending left, 2 returning from left, 3 bending right, 4 returning from right, 5 or
	/// 6 holding after a left or right bend.
	/// </summary>
	int curveType;
	bool reset;

	void Awake()
	{
		player = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>().player1.GetComponent<RunningC>();
		// Starts every material from a (0, -10) offset.
		SetCur ();
	}

	public void SetCur()
	{
		Offset.x = 0;
		Offset.y = -10;
		foreach (Material m in Mats) {
			m.SetVector ("_QOffset", Offset);
		}
	}

	void Update () {
		// Each coroutine sets curveType before its first yield, so the next frame does not start a
		// duplicate.
		if (!reset)
		{
			if(curveType == 0)
			{
				if(Random.Range(0,2) == 0)
				{
					StartCoroutine ("CurLeft");
				}
				else
				{
					StartCoroutine ("CurRight");
				}
			}
			else if(curveType == 5)
			{
				StartCoroutine ("Going0FromLeft");
			}
			else if(curveType == 6)
			{
				StartCoroutine ("Going0FromRight");
			}
		}
		else
		{
			// After game over, a bend or return that was cut short is resumed as a return toward
			// zero.
			if (!player.gameOver)
			{
				if (curveType == 1 || curveType == 2)
				{
					StartCoroutine ("Going0FromLeft");
				}
				else if (curveType == 3 || curveType == 4)
				{
					StartCoroutine ("Going0FromRight");
				}
				reset = false;
			}
		}
		// Halting every coroutine freezes Offset where it is; the reset flag lets the branch above
		// recover once play resumes.
		if (player.gameOver)
		{
			StopAllCoroutines ();
			reset = true;
		}
	}

	IEnumerator CurLeft()
	{
		curveType = 1;
		yield return new WaitForSeconds (Random.Range (0, 5));
		int cv = 0;
		if(GameController.levelNo == 0)
		{
			// Integer Range excludes the maximum, so the limit is 40–89. At 0.5 per 0.1 s, a limit
			// of 60 takes 120 steps, about 12 seconds.
			cv = Random.Range (40, 90);
		}
		else
		{
			cv = Random.Range (70, 90);
		}
		while (!player.gameOver && Offset.x > -cv) {
			yield return new WaitForSeconds (0.1f);
			Offset.x -= 0.5f;
			foreach(Material M in Mats)
			{
				M.SetVector ("_QOffset", Offset);
			}
		}
		yield return new WaitForSeconds (Random.Range (5, 10));
		curveType = 5;
	}

	IEnumerator CurRight()
	{
		curveType = 3;
		yield return new WaitForSeconds (Random.Range (0, 5));
		int cv = 0;
		if(GameController.levelNo == 0)
		{
			cv = Random.Range (40, 90);
		}
		else
		{
			cv = Random.Range (70, 90);
		}
		while (!player.gameOver && Offset.x < cv) {
			yield return new WaitForSeconds (0.1f);
			Offset.x += 0.5f;
			foreach(Material M in Mats)
			{
				M.SetVector ("_QOffset", Offset);
			}
		}
		yield return new WaitForSeconds (Random.Range (5, 10));
		curveType = 6;
	}

	IEnumerator Going0FromLeft()
	{
		curveType = 2;
		while (!player.gameOver && Offset.x < 0) {
			yield return new WaitForSeconds (0.1f);
			Offset.x += 0.5f;
			foreach(Material M in Mats)
			{
				M.SetVector ("_QOffset", Offset);
			}
		}
		curveType = 0;
	}

	IEnumerator Going0FromRight()
	{
		curveType = 4;
		while (!player.gameOver && Offset.x > 0) {
			yield return new WaitForSeconds (0.1f);
			Offset.x -= 0.5f;
			foreach(Material M in Mats)
			{
				M.SetVector ("_QOffset", Offset);
			}
		}
		curveType = 0;
	}
}
