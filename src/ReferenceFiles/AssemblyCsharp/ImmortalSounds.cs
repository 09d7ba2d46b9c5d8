/*
 * Keeps one music source alive across scene loads, playing it only while the "Music" preference is
 * 0 and silencing it whenever scene index 2 loads.
 */
using UnityEngine;

public class ImmortalSounds : MonoBehaviour {

	public AudioSource audioS;
	bool playing;
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (this.gameObject);
		audioS = GetComponent<AudioSource> ();
		CheckAndPlay ();
	}

	public void CheckAndPlay()
	{
		if (PlayerPrefs.GetInt ("Music") == 0) {		
				audioS.Play ();
				playing = true;
		} else {
			audioS.Stop();
			playing = false;
				}
	}

	void OnLevelWasLoaded(int le)
	{
		if (le == 2) {
						audioS.Stop ();
						playing = false;
				} else {
						// The flag avoids calling Play again, which would restart music already
						// running.
						if (!playing)
								CheckAndPlay ();
				}

	}
}
