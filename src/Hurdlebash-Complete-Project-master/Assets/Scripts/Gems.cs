/*
 * Collectible gem that hides itself once the runner has moved past it. On contact with a
 * Player-tagged collider it adds one to the saved gem count, shows the new total, and plays the
 * shared sound unless the Sound preference is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gems : MonoBehaviour {

    RunningC player;
    public Text gemT;
    private AudioSource audioS;
    private bool playSound;

    void Awake(){
        gameObject.SetActive(false);
        player = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().player1.GetComponent<RunningC>();
        if(PlayerPrefs.GetInt("Sound") == 1){
            playSound = false;
        }else{
            audioS = GameObject.FindGameObjectWithTag("Sounds").GetComponent<AudioSource>();
            playSound = true;
        }
    }

    // Update is called once per frame
    void Update () {
        // Hides the gem once its x is more than 2 beyond the player's. For example, with the
        // player at x 10, a gem at 12.5 is hidden.
        if(transform.position.x > player.transform.position.x + 2)
            gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player"){
            PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+1);
            gemT.text = string.Empty + PlayerPrefs.GetInt("Gems");
            if(playSound)
                audioS.Play();
            gameObject.SetActive(false);
        }
    }
}
