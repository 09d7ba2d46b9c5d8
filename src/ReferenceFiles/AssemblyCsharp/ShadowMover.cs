/*
 * Keeps a shadow at ground height under player1 and shifts it along x by a third of the player's
 * height above 0.05. It shrinks as the player rises. A gameover value of 1 switches it to a
 * slide-and-stretch mode.
 */
using UnityEngine;

public class ShadowMover : MonoBehaviour {
	public Transform player1;
	Vector3 sc;
	Vector3 nS;
	float y;
	float ny;
	float x;
	float nx;
	public int gameover;
	// Use this for initialization
	void Awake () {
		sc = transform.localScale;
		y = sc.y;
		ny = y;
	}

	void Update(){
			if (player1 != null) {
					if (gameover == 0) {
							transform.position = new Vector3 (player1.position.x + ((player1.position.y) - (0.05f)) / 3f, 0.05f, player1.position.z);
		
							if (player1.position.y < 0.05f && nS != sc) {
									nS = sc;
							} else {
									if (player1.position.y >= 0.05f) {
											// With sc.x = 1 and the player at y = 2.05, f = 0.9.
											float f = sc.x - (player1.position.y - 0.05f) / 20f;
											Vector3 fv = new Vector3 (f, f, f);
											nS = Vector3.Lerp (nS, fv, Time.deltaTime * 50f);
									}
							}
							transform.localScale = nS;
							nx = 0;
					} else if (gameover == 1) {
							// x counts frames, so nx eases toward 0.5 only for the first 20
							// frames, while ny keeps easing toward twice the starting y scale.
							if (x < 20) {
									x = x + 1;
									nx = Mathf.Lerp (nx, 0.5f, Time.deltaTime * 1f);
							}
							ny = Mathf.Lerp (ny, y * 2, Time.deltaTime * 10f);
							transform.position = new Vector3 (player1.position.x + nx, transform.position.y, player1.position.z);
							transform.localScale = new Vector3 (transform.localScale.x, ny, transform.localScale.z);
					}
			}
	}
}
