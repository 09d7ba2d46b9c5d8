using UnityEngine;

public class ObsType : MonoBehaviour {

	public bool bigOrSmall;
	public int underOrUp;
	GameObject player;
	Vector3 rot;
	float dist = 7.5f;	// dist*3 for lanes
	public bool laneOrNot;

	public bool DoneOnce;

	void Awake(){
		rot = transform.localEulerAngles;	// rotation coz prref. prefabs will also change with their obstacles
		player = GameObject.FindGameObjectWithTag ("GameController").GetComponent <GameController>().player1;
		if (underOrUp==3 && laneOrNot){
			dist *= 3;	//(3 lanes)
		}
	}

	void OnEnable(){
		transform.localEulerAngles = rot;
		gameObject.layer = 0;
		DoneOnce = false;
	}

	// Update is called once per frame
	void Update()	// deactivates the obstacle once it is behind the player
	// For Performance
	{
		if (player.GetComponent <RunningC>().saveMode) {
			if (Mathf.Abs (transform.position.x - player.transform.position.x) < 20){
				gameObject.SetActive (false);
			}
		}

		if (player.GetComponent <RunningC>().runningMode) {
			gameObject.layer = 9;
		} else {
			if (transform.position.x < player.transform.position.x) {
				gameObject.layer = 0;
			}
		}

		if (transform.position.x > (player.transform.position.x + dist)) {		// Careful
			gameObject.SetActive(false);
		}
	}
}
