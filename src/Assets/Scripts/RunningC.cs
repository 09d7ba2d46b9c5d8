/*
 * Runs the player character of a lane-based runner. Each physics step moves the body along
 * negative X at speed. Coroutines add score, steer toward a target lane on Z, run jumps, slides
 * and power-up timers, and handle the death, continue and level-complete flows. Update turns
 * buttons and one-finger swipes into actions, and the jump and slide code coordinate through
 * jumpstat (0 running, 1 rising, 2 airborne past takeoff, 3 sliding) and inAir, which the
 * collision and trigger callbacks clear on ground contact. gameOver blocks input, stays true
 * through the intro that Awake starts, and is cleared when StartGameAnim launches Dist and MoveLR.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RunningC : MonoBehaviour {
	private Rigidbody rb;
	public float speed;
	/// <summary>
	/// Cruising speed captured in Awake; slowdowns, restarts and continues restore it, and the
	/// intro runs at a fraction of it.
	/// </summary>
	float orignalSpeed;	
	/// <summary>
	/// Base time scale for the current level, chosen in StartGameAnim; Running eases back to it
	/// after its boost.
	/// </summary>
	float orignalTimeScale;
	public float jumpSpeed;
	public float grav;
	/// <summary>
	/// Untouched copies of jumpSpeed and grav, restored after Sneakers doubles them and whenever
	/// the run ends.
	/// </summary>
	float oJumpSpeed;
	float oGrav;
	public float slideTime;
	/// <summary>
	/// Lane spacing copied from gc; MoveLR clamps the target to plus or minus this value, giving
	/// three lanes.
	/// </summary>
	float distBtwLanes;
	public float moveSpeed;
	bool inAir=false;
	Animator anim;
	/// <summary>
	/// Jump and slide state, 0 to 3 as listed above; landings and the end of a slide return it to
	/// 0.
	/// </summary>
	float jumpstat=0;
	/// <summary>
	/// Screen point where the current touch began; Vector3.zero means no touch is recorded yet.
	/// </summary>
	public Vector3 prePos;
	[System.NonSerialized]
	public Vector3 curPos;
	[System.NonSerialized]
	public int mobInp=0;
	public float moveSmooth;
	/// <summary>
	/// Set when a jump or slide fires; while true, no further action from the same touch is
	/// accepted, until the touch ends.
	/// </summary>
	bool actionDone=false;
	Vector3 turnToPoint;
	public bool gameOver=false;
	public GameController gc;
	/// <summary>
	/// Target Z position; lane inputs add or subtract distBtwLanes, and MoveLR clamps it and moves
	/// the body toward it.
	/// </summary>
	public float OldGoto;
	public Chaser chaser;
	public float speedIncrease;
	public float turningOffset;
	public Text dist;
	public float distOffset;
	public float distance;
	/// <summary>
	/// Score multiplier that Dist applies to both distance and new coins; Multiplier sets it for
	/// its duration.
	/// </summary>
	int multiplier=1;
	/// <summary>
	/// Coin count at the previous Dist tick, so each tick scores only the coins gained since then.
	/// </summary>
	public int oldCoins;
	public float Score=0;
	public Scores coin;
	public Text score;
	public Text bestScore;
	public Text winScore;
	public Text winBestScore;
	public Text coinText;
	public Text gemText;
	public Text coinTextStage;
	public Text gemTextStage;
	public Text scoreStage;
	/// <summary>
	/// Best score seen so far this run; it is written to the stored BestScore only when it beats
	/// that value.
	/// </summary>
	public int bs;
	public float maxSpeed;
	/// <summary>
	/// True once the current touch has produced a swipe, so a held finger yields one action; it is
	/// cleared only when no single touch is active.
	/// </summary>
	bool contdorNot=true;
	public bool magnetPowerUp=false;
	public float magnetPowerUpTime;
	public float multiplierPowerUpTime;
	public float sneakerPowerUpTime;
	public float DoubleCoinPowerUpTime;
	public float ShieldPowerUpTime;
	public ShadowMover shadow;
	/// <summary>
	/// While true, obstacle hits are ignored; Shield and Running set it.
	/// </summary>
	public bool runningMode=false;
	/// <summary>
	/// Continues used this run; the continue panel shows saved + 1 as the gem cost.
	/// </summary>
	public int saved=0;
	public bool saveMode=false;
	public ParticleSystem ps;
	public GameObject headStart;
	public GameObject can;
	public GameObject canStage;
	public GameObject saveMe;
	public GameObject extraLifeButton;
	public Text extraLifeText;
	public GameObject gameComplete;
	public Text gemsTxt;
	public Text gemsLeft;
	public Text gemsCost;
	public AudioSource audioC;
	public AudioClip coinSound;
	public AudioClip slideSound;
	public AudioClip footStepsSound;
	public AudioClip jumpUpSound;
	public AudioClip jumpDownSound;
	public AudioClip HitDustbin;
	public AudioClip HitTrucks;
	public AudioClip HitObst;
	public AudioClip changeLaneSounds;
	public AudioClip powerTakenSound;
	bool playAudio=false;
	public Image magTimer ;
	public Image mulTimer;
	public Image jumpTimer;
	public Image doubleCoinsTimer;
	public Image shieldTimer;
	public GameObject MagImg;
	public GameObject MulImg;
	public GameObject JumpImg;
	public GameObject DobCoinImg;
	public GameObject ShieldImg;
	public GameObject GamePlayCanv;
	public SpriteRenderer shieldMode;
	public GameObject animCam;
	public GameObject mainCam;
	/// <summary>
	/// Spawn position captured in Awake and restored at the start of every intro.
	/// </summary>
	Vector3 stPos;
	public Animator blast;
	public GameObject blastObj;
	public Animator CoinCollectionAnim;
	public GameObject DoubleCoinsButton;
	public Text DoubleCoinsButtonText;
	public GameObject ShieldButton;
	public Text ShieldButtonText;
	public GameObject SneakersButtton;
	public Text SneakersButttonText;
	public bool connectedToFB=false;
	public GameObject BonusGems;
	public CurvedShaderScript css;
	public Doors d1;
	public Doors d2;
	private AdMobsInter ads;
	/// <summary>
	/// Remaining durations in seconds of the magnet, multiplier, sneakers, double-coins and shield
	/// timers; restarts, continues and level completion zero them.
	/// </summary>
	public float timemg;
	public float timeml;
	public float timeS;
	public float timeD;
	public float timeSh;
	public float timeR;
	/// <summary>
	/// Caches components and stored settings and hides the end panels. It then holds gameOver true
	/// with speed zero, so nothing moves or reacts until the intro finishes.
	/// </summary>
	void Awake()
	{
		LanguageSetup();
		stPos = transform.position;
		audioC=GetComponent<AudioSource>();
		shadow.gameObject.SetActive(true);
		// Asks the font to render the digits and the score label ahead of time, so score updates
		// during play don't add glyphs to the font texture.
		dist.text=" : 0123456789"+scoreLang;
		dist.font.RequestCharactersInTexture (dist.text);
		gemsTxt.text="0123456789";
		gemsTxt.font.RequestCharactersInTexture (gemsTxt.text);
		// Each consumable button appears only when its stored count is positive, and its label
		// shows that count.
		if(PlayerPrefs.GetInt("DoubleCoins")<=0)
		{
			DoubleCoinsButton.SetActive(false);
			
		}
		else
		{
			DoubleCoinsButton.SetActive(true);
			DoubleCoinsButtonText.text=""+PlayerPrefs.GetInt("DoubleCoins");
		}
		if(PlayerPrefs.GetInt("Shield")<=0)
		{
			ShieldButton.SetActive(false);
		}
		else
		{
			ShieldButton.SetActive(true);
			ShieldButtonText.text=""+PlayerPrefs.GetInt("Shield");
		}
		if(PlayerPrefs.GetInt("Sneakers")<=0)
		{
			SneakersButtton.SetActive(false);
			
		}
		else
		{
			SneakersButtton.SetActive(true);
			SneakersButttonText.text=""+PlayerPrefs.GetInt("Sneakers");
		}
		oJumpSpeed=jumpSpeed;
		oGrav=grav;
		orignalSpeed=speed;
		coin=gc.GetComponent<Scores>();
		gameOver=false;
		can.SetActive(false);
		canStage.SetActive(false);
		saveMe.SetActive(false);
		gameComplete.SetActive(false);
		rb=GetComponent<Rigidbody>();
		anim=GetComponent<Animator>();
		distBtwLanes=gc.distBtwLanes;
		// Physics.gravity is global, so this sets gravity for every rigidbody in the scene.
		Physics.gravity=new Vector3(0,-grav,0);
		distance=0;
		Score=0;
		dist.text=scoreLang+(int)Score;
		bs=PlayerPrefs.GetInt("BestScore");
		gameOver=true;
		speed=0;
		StartCoroutine("StartGameAnim");
		magTimer.fillAmount = 0.0f;
		mulTimer.fillAmount=0.0f;
		jumpTimer.fillAmount=0.0f;
		doubleCoinsTimer.fillAmount=0.0f;
		shieldTimer.fillAmount=0.0f;
		MagImg.SetActive(false);
		MulImg.SetActive(false);
		JumpImg.SetActive(false);
		DobCoinImg.SetActive(false);
		ShieldImg.SetActive(false);
		// Requires a scene object tagged AdMobs that carries an AdMobsInter component.
		ads =  GameObject.FindGameObjectWithTag("AdMobs").GetComponent<AdMobsInter>();

	}
	/// <summary>
	/// Intro sequence. The runner stays still for 0.75 s while the doors open, then runs at
	/// orignalSpeed/1.85 for 4.195 s on the animation camera. Then it switches to the gameplay
	/// camera at full speed and re-enables input. The waits use scaled time, so on a 0.9 level the
	/// whole intro lasts about 5.5 real seconds.
	/// </summary>
	IEnumerator StartGameAnim()
	{
		if(css!=null)
		{
			css.SetCur();
		}
		// Base time scale by level: 0 gives 1, 1 to 5 give 0.9, 6 to 10 give 0.95, and higher
		// levels give 1.
		if(gc.leveN==0)
		{
			orignalTimeScale=1f;

		}
		else if(gc.leveN<6)
		{
			orignalTimeScale=0.9f;
		}
		else if(gc.leveN<11)
		{
			orignalTimeScale=0.95f;
		}
		else
		{
			orignalTimeScale=1;
		}
		Time.timeScale=orignalTimeScale;
		timemg=0;
		timeml=0;
		timeS=0;
		timeD=0;
		timeSh=0;
		SetBonusFalse();
		blastObj.SetActive(false);
		gameOver=true;
		chaser.gameObject.SetActive(true);
		chaser.SetStPos();
		chaser.mr.enabled=false;
		// A stored Sound value of 0 means sound is on; any other value mutes this script's clips.
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			playAudio=true;
			
		}
		else
		{
			playAudio=false;
		}
		transform.position=stPos;
		GamePlayCanv.SetActive(false);
		mainCam.SetActive(false);
		animCam.SetActive(true);
		shieldMode.enabled=false;
		headStart.SetActive(false);
		speed=0;
		d1.OpenDoors();
		d2.OpenDoors();
		yield return new WaitForSeconds(0.75f);
		speed=orignalSpeed/1.85f;
		yield return new WaitForSeconds(1);
		yield return new WaitForSeconds(1.195f);
		chaser.mr.enabled=true;
		yield return new WaitForSeconds(2);
		chaser.gameObject.SetActive(true);
		chaser.StartAnim();

		mainCam.SetActive(true);
		animCam.SetActive(false);
		GamePlayCanv.SetActive(true);
		speed=orignalSpeed;

		gameOver=false;
		// Stopping Dist before starting it keeps a restart from running two scoring loops at once.
		StopCoroutine("Dist");
		StartCoroutine("Dist");
		StartCoroutine("MoveLR");
		if(PlayerPrefs.GetInt("HeadStart")>0)
		{
			headStart.SetActive(true);
		
		}
	}
	/// <summary>
	/// Moves by setting the position directly rather than through velocity, so forward speed is
	/// independent of physics forces. The footstep loop starts only while the animator is in the
	/// Run state; other clips are left to finish.
	/// </summary>
	void FixedUpdate()
	{

		transform.position-=new Vector3(speed*Time.fixedDeltaTime,0,0);
		if(playAudio)
		{

			if(anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
			{
				if(audioC.clip!=footStepsSound)
				{
					audioC.clip =footStepsSound;
					audioC.loop=true;
					audioC.Play();
				
				}
				else
				{
					if(!audioC.isPlaying)
					{
						audioC.Play();
					}
				}
			
			}
			else
			{
			}
		}
	
	}
	/// <summary>
	/// Scoring and difficulty loop, every 0.2 s of scaled time. Each time the runner passes the
	/// next distance threshold (2500 units on level 0, 7500 otherwise), the time scale rises by
	/// 0.02 or 0.015, capped at 1.5.
	/// </summary>
	IEnumerator Dist()
	{
		float tar;
		if(gc.leveN==0)
		{
			tar=2500;
		
		
		}
		else
		{
			tar=7500;
		}
		while(true)
		{
			yield return new WaitForSeconds(0.2f);

			// Distance is -x because the runner travels toward negative X. Example: distOffset
			// 0.1, multiplier 2, 30 units moved and 3 new coins give 30*0.1*2 + 2*3 = 12 points.
			Score+=((-transform.position.x-distance)*distOffset*multiplier) + multiplier*(coin.score-oldCoins);
			oldCoins=coin.score;
			distance=-transform.position.x;
			dist.text=scoreLang+(int)Score;
			if(Score>bs)
			{
				bs=(int)Score;
			}
			// The head-start offer disappears once the score passes 150.
			if(Score>150)
			{
				headStart.SetActive(false);
			}
			if(Mathf.Abs(transform.position.x)>tar)
			{
				if(gc.leveN==0)
				{
					tar+=2500;
					Time.timeScale+=0.02f;

				}
				else
				{
					tar+=7500;
					Time.timeScale+=0.015f;
				}
				if(Time.timeScale>1.5f)
				{
					Time.timeScale=1.5f;
				}
			}

		}
	}
	// Update is called once per frame
	void Update () {

		// Keyboard shortcut for the Running boost; it is ignored while a boost or shield already
		// holds runningMode.
		if(Input.GetButtonDown("Run")&&!gameOver&&!runningMode)
		{
			runningMode=true;
			StopCoroutine("Running");
			StartCoroutine("Running");
		}
		if(BonusGems.activeSelf)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				SetBonusFalse();
			}
		
		}

		// With exactly one touch, the first frame records prePos and later frames update curPos.
		// Zero touches, two or more, or a finished game clear the gesture and all per-touch flags,
		// so the next touch can act.
		if(Input.touchCount==1&&!gameOver)
		{
			if(prePos==Vector3.zero)
			{
				prePos=Input.GetTouch(0).position;
			}
			else
			{
				curPos=Input.GetTouch(0).position;
			}
		}

		else
		{
			curPos=Vector3.zero;
			prePos=Vector3.zero;
			mobInp=0;
			actionDone=false;
			contdorNot=false;
		}

		// A swipe counts once the finger has moved more than 10% of the screen width, and the
		// larger axis decides the direction. Example: at width 1080 the threshold is 108 px. A
		// move from (500,500) to (380,530) covers about 123.7 px, and |dx| = 120 exceeds |dy| =
		// 30, so it is a left swipe (1).
		if(curPos!=Vector3.zero&&!contdorNot&&!gameOver&&Vector3.Distance(curPos,prePos)>Screen.width*10/100)
		{
			
			if(Mathf.Abs(prePos.x-curPos.x)>Mathf.Abs((prePos.y-curPos.y)))
			{
				
				if(prePos.x>curPos.x)
				{
					mobInp=1;
					contdorNot=true;
				}
				else
				{
					mobInp=2;
					contdorNot=true;
				}
			}
			else
				
			{
				if(prePos.y>curPos.y)
				{
					mobInp=3;
					contdorNot=true;
				}
				else
				{
					mobInp=4;
					contdorNot=true;
				}
			}
			
		}
		
		// Gravity is reset first because WaitForSlide may have doubled it. On the ground or
		// mid-slide, the slide restarts at once; in the air, WaitForSlide pulls the runner down
		// and slides on landing.
		if(Input.GetButtonDown("Slide")||mobInp==3)
		{
			
			if(!actionDone&&!gameOver)
			{
				Physics.gravity=new Vector3(0,-grav,0);
				mobInp=0;
				actionDone=true;
				if(jumpstat==0||jumpstat==3)
				{
					StopCoroutine("Slide");
					StartCoroutine("Slide");
					
				}
				else
				{
					jumpstat=2;
					StopCoroutine("WaitForSlide");
					StopCoroutine("WaitForJump");
					StartCoroutine("WaitForSlide");
				}
			}
		}
		
		// A jump starts at once only when running or sliding and grounded. From states 0 to 2
		// otherwise, WaitForJump buffers it until landing; sliding while airborne does nothing.
		if(Input.GetButtonDown("Jump")||mobInp==4)
		{
			
			if(!actionDone&&!gameOver)
			{
				Physics.gravity=new Vector3(0,-grav,0);
				mobInp=0;
				actionDone=true;
				if((jumpstat==0||jumpstat==3)&&!inAir)
				{
					jumpstat=1;
					StartCoroutine("Jumping");
					
				}
				else if(jumpstat==0||jumpstat==1||jumpstat==2)
				{
					StopCoroutine("WaitForSlide");
					StopCoroutine("WaitForJump");
					StartCoroutine("WaitForJump");
				}
				
			}
		}
		
		// Lane inputs only move the target; MoveLR clamps it and performs the move, and these
		// inputs don't set actionDone.
		if(Input.GetButtonDown("turnRight")||mobInp==2)
		{
			
			if(!actionDone&&!gameOver)
			{
				mobInp=0;
				OldGoto+=distBtwLanes;
			}
			
		}
		
		if(Input.GetButtonDown("turnLeft")||mobInp==1)
		{
			
			if(!actionDone&&!gameOver)
			{
				mobInp=0;
				OldGoto-=distBtwLanes;
			}
			
		}
		
	}
	/// <summary>
	/// Polls every 0.1 s until the runner is grounded and running or sliding, then starts Jumping.
	/// It loops until that happens or until new input or GameOver stops it.
	/// </summary>
	IEnumerator WaitForJump()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			if(jumpstat==0||jumpstat==3)
			{
				if(!inAir)
				{
					StartCoroutine("Jumping");

					break;
				}
				
			}
			
			
		}
	}
	/// <summary>
	/// Stops any slide so its ending can't reset the state mid-jump. After 0.15 s it moves jumpstat
	/// from 1 to 2, the value that the landing checks treat as "coming down".
	/// </summary>
	IEnumerator Jumping()
	{
		jumpstat=1;
		ps.Stop();
		StopCoroutine("Slide");
		shadow.gameover=0;
		anim.SetInteger("State",-1);
		if(Random.Range(0,2)==0)
		{
			anim.CrossFade("JumpUp",0.01f);
		}
		else
		{
			anim.CrossFade("RJumpUp",0.01f);
		}
	
		// Clips are skipped when time is nearly frozen, as on the level-complete screen where the
		// scale is 0.001.
		if(playAudio&&Time.timeScale>0.1f)
		{
			audioC.clip =jumpUpSound;
			audioC.loop=false;
			
			audioC.Play();
		
		}
		inAir=true;
		
		rb.AddForce(transform.up*(jumpSpeed));
		yield return new WaitForSeconds(0.15f);
		jumpstat=2;	
		anim.SetInteger("State",0);
	}
	/// <summary>
	/// When airborne, doubles gravity and pins vertical velocity at -10 every 0.01 s until a
	/// landing sets jumpstat to 0 and clears inAir. It then snaps height to 0.01 and starts Slide.
	/// If already sliding, it just restarts the slide.
	/// </summary>
	IEnumerator WaitForSlide()
	{
		if(jumpstat==1)
		{
			StopCoroutine("Jumping");
			StopCoroutine("WaitForJump");
			
		}
		Vector3 newPoint=transform.position;
		if(jumpstat!=3)
		{
			Physics.gravity=new Vector3(0,-grav*2,0);
			while(true)
			{
				
				
				Vector3 vel=rb.velocity;
				vel.x=0;
				vel.y=-10;
				rb.velocity=vel;
				yield return new WaitForSeconds(0.01f);
				if(jumpstat==0&&!inAir)
				{
					
					newPoint.x=transform.position.x;
					newPoint.z=transform.position.z;
					newPoint.y=0.01f;
					transform.position=newPoint;
					ps.Stop();
					StopCoroutine("Slide");
					StartCoroutine("Slide");
					break;
				}
			}
			Physics.gravity=new Vector3(0,-grav,0);
			
		}
		else
		{
			StartCoroutine("Slide");
		}
		
	}
	
	/// <summary>
	/// Entering from another state plays SlideBegin; calling again while sliding plays Sliding and,
	/// since callers stop and restart this coroutine, restarts the slideTime countdown. When the
	/// time runs out, the runner is running and grounded again.
	/// </summary>
	IEnumerator Slide()
	{
		if(jumpstat!=3)
		{
			jumpstat=3;
			anim.SetInteger("State",-1);

			anim.CrossFade("SlideBegin",0.01f);
			shadow.gameover=1;

		}
		else if(jumpstat==3)
		{
			anim.SetInteger("State",-1);
			anim.CrossFade("Sliding",0.01f);
			
		
		}
		
		
		if(playAudio&&Time.timeScale>0.1f)
		{
			audioC.clip =slideSound;
			
			audioC.loop=false;
			
			audioC.Play();
			
			
		}
		ps.Play();
		yield return new WaitForSeconds(slideTime);
		ps.Stop();
		anim.SetInteger("State",0);
		jumpstat=0;
		shadow.gameover=0;
		inAir=false;
	}
	/// <summary>
	/// Every 0.01 s of scaled time, steps moveSpeed along the right axis toward OldGoto and snaps
	/// exactly onto it on overshoot. A turn animation plays only from Run or the opposite turn. The
	/// shadow's Z follows the body, and the loop ends once gameOver is set.
	/// </summary>
	IEnumerator MoveLR()
	{
		while(!gameOver)
		{
			yield return new WaitForSeconds(0.01f);
			
			// The clamp keeps the target on -distBtwLanes, 0 or +distBtwLanes, so presses past an
			// edge lane have no effect.
			OldGoto=Mathf.Clamp(OldGoto,-distBtwLanes,distBtwLanes);
			if(transform.position.z>OldGoto)
			{
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("Run")||anim.GetCurrentAnimatorStateInfo(0).IsName("TurnRight"))
				{
					anim.CrossFade("TurnLeft",0.01f);
				}
				else if(anim.GetCurrentAnimatorStateInfo(0).IsName("TurnLeft"))
				{
					
				}
				transform.position-=transform.right*moveSpeed;
				if(transform.position.z<OldGoto)
				{
					transform.position=new Vector3(transform.position.x,transform.position.y,OldGoto);
				}
				
			}
			else if(transform.position.z<OldGoto)
			{
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("Run")||anim.GetCurrentAnimatorStateInfo(0).IsName("TurnLeft"))
				{
					anim.CrossFade("TurnRight",0.01f);
				}
				else if(anim.GetCurrentAnimatorStateInfo(0).IsName("TurnRight"))
				{
					
				}
				transform.position+=transform.right*moveSpeed;
				
				if(transform.position.z>OldGoto)
				{
					transform.position=new Vector3(transform.position.x,transform.position.y,OldGoto);
				}
				
			}
			shadow.transform.position=new Vector3(shadow.transform.position.x,shadow.transform.position.y,transform.position.z);
			
		}
		
		
		
		
	}
	/// <summary>
	/// Eases speed back after a non-lethal hit every 0.1 s until it reaches 90% of cruising, then
	/// snaps. Example: cruising 20, current 15, frame delta 0.02 gives 15 + 5*0.02 = 15.1 on the
	/// first tick.
	/// </summary>
	IEnumerator SlowDown()
	{
		while(speed<orignalSpeed*0.9f)
		{
			yield return new WaitForSeconds(0.1f);
			speed=Mathf.Lerp(speed,orignalSpeed,Time.deltaTime);
			
		}

		speed=orignalSpeed;
	}
	/// <summary>
	/// Ground contact while airborne clears inAir, but only state 2 counts as a landing: it resets
	/// to 0 and plays the landing sound. A lethal obstacle (outside runningMode and only while
	/// gameOver is false) stops every coroutine, including power-up timers, before the death
	/// sequence.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(jumpstat>=0)
		{
			if(inAir)
			{
				if(col.gameObject.tag=="Ground")
				{
					inAir=false;
					if(jumpstat==1)
					{
					}
					else if(jumpstat==2)
					{
						
						if(playAudio)
						{
							audioC.clip =jumpDownSound;
							audioC.loop=false;
							audioC.Play();
						}
						jumpstat=0;

					}
				}
			}
			
		}
		
		if(col.gameObject.tag=="Obstacle"&&!runningMode)
		{
			if(!gameOver)
			{
				StopAllCoroutines();
				// The runner is shoved away from the obstacle's side along Z; when both Z values
				// are equal, there is no shove.
				if(col.gameObject.transform.position.z<transform.position.z)
				{
					StartCoroutine("MoveDead",true);
				}
				else if(col.gameObject.transform.position.z>transform.position.z)
				{
					
					StartCoroutine("MoveDead",false);
				}
				// Obstacles whose underOrUp is 3 use the truck sound and the non-jumping death;
				// all others pass true.
				if(col.gameObject.GetComponent<ObsType>().underOrUp==3)
				{
					if(playAudio)
					{
						audioC.clip =HitTrucks;
						audioC.loop=false;
						audioC.Play();
					}
					StartCoroutine("GameOver",false);
				}
				else
				{
					if(playAudio)
					{
						audioC.clip =HitObst;
						audioC.loop=false;
						audioC.Play();
					}
					StartCoroutine("GameOver",true);
				}
			}

		}
		else if(col.gameObject.tag=="ObsNonLethal")
		{
			// Each non-lethal obstacle acts only once. It is knocked upward, the runner drops to
			// 75% speed and recovers through SlowDown, and the chaser is called in.
			if(col.gameObject.GetComponent<ObsType>().DoneOnce==false)
			{
				
				if(playAudio)
				{
					audioC.PlayOneShot(HitDustbin);
					audioC.loop=false;
				}
				col.gameObject.GetComponent<ObsType>().DoneOnce=true;
				col.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up*50);
				speed*=0.75f;
				StartCoroutine("SlowDown");
				chaser.gameObject.SetActive(true);
				chaser.ChaserNow();
				
			}
			
		}
		


	}
	/// <summary>
	/// Catches landings where the first ground contact came during the 0.15 s rise while jumpstat
	/// was still 1, which OnCollisionEnter leaves unchanged.
	/// </summary>
	void OnCollisionStay(Collision col)
	{
		if (col.gameObject.tag == "Ground")
		{
			if(jumpstat==2)
			{
				inAir = false;
				jumpstat=0;
				if(playAudio)
				{
					audioC.clip =jumpDownSound;
					audioC.loop=false;
					audioC.Play();
				}
			}
		}
	}
	/// <summary>
	/// The argument selects the jumping death animation. The gameOver check means a second call
	/// from a simultaneous trigger and collision does nothing. After 3 s at time scale 1, it saves
	/// the best score and shows the continue panel.
	/// </summary>
	IEnumerator GameOver(bool a)
	{
		if(!gameOver)
		{
			Time.timeScale=1;
			GamePlayCanv.SetActive(false);
			playAudio=false;
			magTimer.fillAmount = 0.0f;
			mulTimer.fillAmount=0.0f;
			jumpTimer.fillAmount=0.0f;
			doubleCoinsTimer.fillAmount=0.0f;
			shieldTimer.fillAmount=0.0f;
			StopCoroutine("SlowDown");
			StopCoroutine("Jumping");
			StopCoroutine("WaitForJump");
			StopCoroutine("Slide");
			StopCoroutine("WaitForSlide");
			StopCoroutine("MoveLR");
			if(PlayerPrefs.GetInt("Vibration")==0)
			{
				Handheld.Vibrate();
			}
			chaser.GameOver();
			ps.Stop();
			// Hits below a height of 1.75 always use a ground death, whatever the caller passed.
			if(transform.position.y<1.75f)
			{
				a=false;
			}
			gameOver=true;
			speed=0;
			rb.velocity=Vector3.zero;
			// Pushes the runner 0.5 units back along +X, against its direction of travel.
			transform.position+=Vector3.right*0.5f;

			if(jumpstat==0&&!a)
			{
				anim.CrossFade("DeathRun",0.1f);
				shadow.gameover=1;
				
			}
			else if(jumpstat==3&&!a)
			{
				anim.CrossFade("DeathSlide",0.001f);
				
			}
			else if((jumpstat==1||jumpstat==2)&&!a)
			{
				anim.CrossFade("DeathRun",0.1f);
				
			}
			else if(a)
			{
				transform.position+=Vector3.up*1.0f;
				rb.velocity=Vector3.left*10;
				anim.CrossFade("DeathJump",0.1f);
			}
			headStart.SetActive(false);
			jumpSpeed=oJumpSpeed;
			grav=oGrav;
			yield return new WaitForSeconds(3f);
			speed=0;
			rb.velocity=Vector3.zero;
			dist.enabled=false;
			gemsTxt.enabled=false;
			coin.scTxt.enabled=false;
			if(PlayerPrefs.GetInt("BestScore")<bs)
			{
				PlayerPrefs.SetInt("BestScore",bs);
				
			}
			saveMe.SetActive(true);
			int gn=PlayerPrefs.GetInt("Gems");
			gemsLeft.text=""+gn;
			// The price rises with each continue: 1 gem for the first, 2 for the second, and so
			// on.
			if(gn<saved+1)
			{
				gemsCost.text="Not Enough";
			}
			else
			{
				gemsCost.text=""+(saved+1);
			}
			int el=PlayerPrefs.GetInt("ExtraLife");
			if(el>0)
			{
				extraLifeButton.SetActive(true);
				extraLifeText.text=""+el;
			}
			else
			{
				extraLifeButton.SetActive(true);
				extraLifeText.text="+";
				
			}
			
			
			
		}
		

		
	}


	/// <summary>
	/// Landing logic for trigger volumes. Entering any trigger while rising or airborne resets
	/// jumpstat to 0 whatever the tag. StartTrucks triggers call Move on the parent Level.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		string tag=col.gameObject.tag;
		if(jumpstat>1)
		{
			if(inAir)
			{
				if(tag=="Ground")
				{
					inAir=false;
					
					if(playAudio)
					{
						audioC.clip =jumpDownSound;
						audioC.loop=false;
						audioC.Play();
					}
				}
			}
		}

		if(jumpstat==1||jumpstat==2)
		{
			jumpstat=0;
		}
		if(tag=="StartTrucks")
		{
			col.gameObject.transform.parent.GetComponent<Level>().Move();
		}
		if(!runningMode)
		{
			if(tag=="Obstacle")
			{
				if(!gameOver)
				{
					if(col.gameObject.transform.position.z<transform.position.z)
					{
						StartCoroutine("MoveDead",true);
					}
					else if(col.gameObject.transform.position.z>transform.position.z)
					{
						
						StartCoroutine("MoveDead",false);
					}
					// A hit at a height of at least 1.75 from a non-truck obstacle ends with the
					// jumping death; every other hit uses the truck sound and a ground death.
					if(transform.position.y>=1.75f&&col.gameObject.GetComponent<ObsType>().underOrUp!=3)
					{
						if(playAudio)
						{
							audioC.clip =HitObst;
							audioC.loop=false;
							audioC.Play();
						}
						StopCoroutine("SlowDown");
						if(transform.position.x<col.gameObject.transform.position.x)
						{
							if(col.gameObject.GetComponent<ObsType>().underOrUp==3)
							{
								StartCoroutine("GameOver",false);
							}
							else
							{
								StartCoroutine("GameOver",true);

							}
							
						}
						else
						{
							StartCoroutine("GameOver",true);
						}
					}
					else
					{
						StopCoroutine("SlowDown");
						if(playAudio)
						{
							audioC.clip =HitTrucks;
							audioC.loop=false;
							audioC.Play();
						}
						StartCoroutine("GameOver",false);
					}
				}
				
			}
		}

		
		
	}
	/// <summary>
	/// Leaving an active CoinsEnd marker tells the parent coin row that the runner has passed it.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="CoinsEnd"&&col.gameObject.activeSelf)
		{

			col.transform.parent.gameObject.GetComponent<CoinsPrefabScript>().EndOfLine();

		}
	}
	/// <summary>
	/// Timer pattern shared by every power-up. The duration is multiplied by the current time
	/// scale, and each 0.2 s scaled wait removes 0.2 plus the frame delta. The fill shows the
	/// remaining fraction. Example: 10 s at scale 1.2 becomes 12, and one tick with delta 0.02
	/// leaves 11.78, a fill of about 0.98. The loop ends once the value goes negative.
	/// </summary>
	IEnumerator Magnet()
	{
		magTimer.fillAmount = 1.0f;
		timemg*=Time.timeScale;
		float val1=1.0f / timemg;
		
		MagImg.SetActive(true);
		while(timemg>=0)
		{
			yield return new WaitForSeconds(0.2f);
			timemg=timemg-0.2f-Time.deltaTime;
			magTimer.fillAmount=val1*timemg;
			if(timemg==0)
			{
				
				break;
			}
			
		}
		MagImg.SetActive(false);
		magnetPowerUp=false;

	}
	/// <summary>
	/// Applies the given score multiplier to Dist for the duration, then drops it back to 1.
	/// </summary>
	IEnumerator Multiplier(int no)
	{
		multiplier=no;
		timeml *= Time.timeScale;
		mulTimer.fillAmount=1.0f;
		float val1=1.0f / timeml;
		MulImg.SetActive(true);
		
		while(timeml>=0)
		{
			yield return new WaitForSeconds(0.2f);
			timeml=timeml-0.2f-Time.deltaTime;
			mulTimer.fillAmount=(val1)*timeml;
			if(timeml==0)
			{
				
				break;
			}
			
		}
		MulImg.SetActive(false);
		multiplier=1;
		
	}
	/// <summary>
	/// Reads the stored sneakers count to update the button, hiding it at zero. It doubles jump
	/// force and gravity; the new gravity reaches Physics.gravity at the next jump or slide input,
	/// which reassign it. Halving at the end undoes the doubling.
	/// </summary>
	IEnumerator Sneakers()
	{
		int num=PlayerPrefs.GetInt("Sneakers");
		if(num<=0)
		{
			SneakersButtton.SetActive(false);

		}
		SneakersButttonText.text=""+num;
		timeS *= Time.timeScale;
		jumpSpeed=2*oJumpSpeed;
		grav=2*oGrav;
		jumpTimer.fillAmount=1.0f;

		float val1=1.0f / timeS;
		JumpImg.SetActive(true);
		
		while(timeS>=0)
		{
			yield return new WaitForSeconds(0.2f);
			timeS=timeS-0.2f-Time.deltaTime;
			jumpTimer.fillAmount=(val1)*timeS;
			if(timeS==0)
			{
				
				break;
			}
			
		}
		JumpImg.SetActive(false);
		jumpSpeed=jumpSpeed/2;
		grav=grav/2;
	}
	/// <summary>
	/// Sets the coin multiplier in Scores to 2 for the duration and updates the stored-count button
	/// the same way as Sneakers.
	/// </summary>
	IEnumerator DoubleCoins()
	{
		int num=PlayerPrefs.GetInt("DoubleCoins");
		if(num<=0)
		{
			DoubleCoinsButton.SetActive(false);
			
		}
		DoubleCoinsButtonText.text=""+num;
		timeD *= Time.timeScale;
		coin.multiplier=2;

		doubleCoinsTimer.fillAmount = 1.0f;
		float val1=1.0f / timeD;
		DobCoinImg.SetActive(true);
		
		while(timeD>=0)
		{
			yield return new WaitForSeconds(0.2f);
			timeD=timeD-0.2f-Time.deltaTime;
			doubleCoinsTimer.fillAmount=(val1)*timeD;
			if(timeD==0)
			{
				
				break;
			}
			
		}
		DobCoinImg.SetActive(false);
		coin.multiplier=1;
		
	}
	/// <summary>
	/// Sets runningMode for the duration, so obstacle hits are ignored while the shield sprite is
	/// shown.
	/// </summary>
	IEnumerator Shield()
	{
		int num=PlayerPrefs.GetInt("Shield");
		if(num<=0)
		{
			ShieldButton.SetActive(false);
			
		}
		headStart.SetActive(false);
		timeSh *= Time.timeScale;
		ShieldButtonText.text=""+num;
		shieldMode.enabled=true;
		runningMode=true;
		shieldTimer.fillAmount = 1.0f;
		float val1=1.0f / timeSh;
		ShieldImg.SetActive(true);
		while(timeSh>=0)
		{
			yield return new WaitForSeconds(0.2f);
			timeSh=timeSh-0.2f-Time.deltaTime;
			shieldTimer.fillAmount=(val1)*timeSh;
			if(timeSh==0)
			{
				
				break;
			}
			
		}
		ShieldImg.SetActive(false);
		shieldMode.enabled=false;
		runningMode=false;
		
	}
	/// <summary>
	/// Public entry for the head-start button; it does nothing beyond hiding the button when a
	/// boost or shield is already active.
	/// </summary>
	public void HeadStart()
	{
		headStart.SetActive(false);
		if(!runningMode)
		{
			runningMode=true;
			StopCoroutine("Running");
			StartCoroutine("Running");
			
		}
	}
	/// <summary>
	/// Head-start boost. It shows the shield sprite, stops the chaser and runs at time scale 4
	/// until the score has grown by 500, checked every 0.5 s of scaled time. It then blinks the
	/// sprite while easing the time scale back to the level base.
	/// </summary>
	IEnumerator Running()
	{
		int startingScore=(int)Score;
		shieldMode.enabled = true;

		Color c = shieldMode.color;
		c.a=1;
		shieldMode.color=c;
		chaser.Stop();
		runningMode=true;
		Time.timeScale = 4;

		int targetDist=500;

		while(Score-startingScore<targetDist)
		{

			yield return new WaitForSeconds(0.5f);
		}
		float timer=0;
		float minTim=0.1f;
		float maxTim = 0.2f;
		// The timer alternates phases: hidden while it climbs from 0 past 0.1, then it jumps to
		// 0.2 and stays visible while falling back below 0.1. Each step lerps the scale by the
		// frame delta, for example from 4 toward 1 with delta 0.04 to 3.88.
		while(Time.timeScale>orignalTimeScale+0.1f)
		{
			if(timer<minTim)
			{
				c.a=0;
				timer+=Time.deltaTime;
				if(timer>minTim)
				{
					timer=maxTim;
				}
			}
			else
			{
				c.a=1;
				timer-=Time.deltaTime;
				if(timer<minTim)
				{
					timer=0;
				}
			}
			yield return new WaitForSeconds(0.01f);
			shieldMode.color=c;
			Time.timeScale=Mathf.Lerp(Time.timeScale,orignalTimeScale,Time.deltaTime);
		}
		Time.timeScale=orignalTimeScale;
		c.a=1;
		shieldMode.color=c;

		shieldMode.enabled = false;
		runningMode=false;
	}
	/// <summary>
	/// Ends the run after the continue offer. Level 0 shows the endless result panel and can post
	/// the score; other levels show the stage panel. Both add the run's coins to the stored total,
	/// and an ad is shown unless NoAdds is set.
	/// </summary>
	public void GameDone()
	{
		System.GC.Collect();
		if(PlayerPrefs.GetInt("LevNo")==0)
		{
			can.SetActive(true);
			canStage.SetActive(false);
			gameComplete.SetActive(false);
			saveMe.SetActive(false);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+coin.score);
			coinText.text = coinsLang+coin.score;
			gemText.text = gemsLang+PlayerPrefs.GetInt("Gems");
			score.text = scoreLang+(int)Score;
			bestScore.text = bestScorelang + PlayerPrefs.GetInt("BestScore");
			if(connectedToFB)
			{
				// The id and name are URL-escaped and the score truncated to an integer;
				// SendScoreCallback only waits for the request and does not read its result.
				string score_url = "http://scores.example/ultimateescape/add_user_score.php?fbid="+WWW.EscapeURL(PlayerPrefs.GetString("FbId"))+"&name="+WWW.EscapeURL(PlayerPrefs.GetString("FUserName"))+"&score="+(int)Score;
				// Post the URL to the site and create a download object to get the result.
				WWW hs_post = new WWW(score_url);
				StartCoroutine(SendScoreCallback(hs_post)); // Wait until the download is done

			}

		}
		else
		{
			can.SetActive(false);
			canStage.SetActive(true);
			gameComplete.SetActive(false);
			saveMe.SetActive(false);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+coin.score);
			coinTextStage.text = coinsLang+ coin.score;
			gemTextStage.text = gemsLang+PlayerPrefs.GetInt("Gems");
			scoreStage.text = scoreLang+(int)Score;
		}
		if(PlayerPrefs.GetInt("NoAdds")==0)
		{
			ads.ShowAds();
		}
		
	}
	IEnumerator SendScoreCallback(WWW www)
	{
		yield return www;
	}
	/// <summary>
	/// Full new run: clears timers and panels, stops all coroutines, resets the level through gc,
	/// and returns to position (-5,1,0) with zero score and coins. It ends by starting
	/// StartGameAnim, which sets gameOver again and restarts Dist and MoveLR after the intro.
	/// </summary>
	public void Restart()
	{
		shieldMode.enabled = false;
		GamePlayCanv.SetActive(true);
		gameComplete.SetActive(false);
		magTimer.fillAmount = 0.0f;
		mulTimer.fillAmount = 0.0f;
		jumpTimer.fillAmount = 0.0f;
		doubleCoinsTimer.fillAmount = 0.0f;
		shieldTimer.fillAmount = 0.0f;
		timemg = 0;
		timeml = 0;
		timeS = 0;
		timeD = 0;
		timeSh = 0;
		MagImg.SetActive(false);
		MulImg.SetActive(false);
		JumpImg.SetActive(false);
		DobCoinImg.SetActive(false);
		ShieldImg.SetActive(false);
		StopAllCoroutines();
		saveMe.SetActive(false);
		runningMode=false;
		gc.RestartGame();
		speed=orignalSpeed;
		gameOver=false;
		anim.CrossFade("Run",0.1f);
		jumpstat=0;
		if(PlayerPrefs.GetInt("HeadStart")>0)
		{
			headStart.SetActive(true);
			
		}
		can.SetActive(false);
		canStage.SetActive(false);
		OldGoto=0;
		transform.position=new Vector3(-5,1,0);
		
		distance=0;
		oldCoins=0;
		Score=0;
		dist.text=scoreLang+(int)Score;
		
		coin.score=0;
		coin.scTxt.text="0";
		audioC.Stop();
		inAir=false;
		ps.Stop();
		mobInp=0;
		actionDone=false;
		// Set true so a finger still down from the button press can't register as a swipe.
		contdorNot=true;
		bs=0;
		magnetPowerUp=false;
		saved=0;
		saveMode=false;
		dist.text=scoreLang+(int)Score;
		StartCoroutine("Dist");
		StartCoroutine("MoveLR");
		dist.enabled=true;
		gemsTxt.enabled=true;
		coin.scTxt.enabled=true;
		 chaser.gameObject.SetActive(true);
		StartCoroutine("StartGameAnim");
	}
	/// <summary>
	/// Continue after death. It keeps the score and X position, re-centres on the middle lane and
	/// counts one more continue, which raises the next gem price. It then restarts movement,
	/// scoring and the chaser. Sound is re-read because GameOver turned it off.
	/// </summary>
	public void SaveMe()
	{
		shieldMode.enabled=false;
		GamePlayCanv.SetActive(true);
		gameComplete.SetActive(false);
		magTimer.fillAmount = 0.0f;
		mulTimer.fillAmount=0.0f;
		jumpTimer.fillAmount=0.0f;
		doubleCoinsTimer.fillAmount=0.0f;
		shieldTimer.fillAmount=0.0f;
		MagImg.SetActive(false);
		MulImg.SetActive(false);
		JumpImg.SetActive(false);
		DobCoinImg.SetActive(false);
		ShieldImg.SetActive(false);
		timemg = 0;
		timeml = 0;
		timeS = 0;
		timeD = 0;
		timeSh = 0;
		saved++;
		anim.CrossFade("Run",0.01f);
		gemsTxt.text=""+PlayerPrefs.GetInt("Gems");
		saveMode=true;
		StopAllCoroutines();
		StartCoroutine("SaveMeEt");
		saveMe.SetActive(false);
		runningMode=false;
		transform.position=new Vector3(transform.position.x,1,0);
		speed=orignalSpeed;
		gameOver=false;
		OldGoto=0;
		anim.CrossFade("Run",0.1f);
		jumpstat=0;
		
		can.SetActive(false);
		canStage.SetActive(false);
		audioC.Stop();
		inAir=false;
		ps.Stop();
		mobInp=0;
		actionDone=false;
		bs=0;
		magnetPowerUp=false;
		
		StartCoroutine("Dist");
		StartCoroutine("MoveLR");
		dist.enabled=true;
		gemsTxt.enabled=true;
		coin.scTxt.enabled=true;
		chaser.gameObject.SetActive(true);
		chaser.Restart();
		
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			playAudio = true;
			
		}
		else
		{
			playAudio = false;
		}
	}
	/// <summary>
	/// Shoves the runner sideways in up to five steps of moveSpeed/2, 0.01 s apart, and stops early
	/// at Z of plus or minus 4. Example: moveSpeed 0.5 gives at most 1.25 units. It then halts all
	/// forward motion.
	/// </summary>
	IEnumerator MoveDead(bool right)
	{
		int k=0;
		while(k<5)
		{
			k++;
			yield return new WaitForSeconds(0.01f);
			if(right==false)
			{
				transform.position-=transform.right*(moveSpeed/2);
			}
			else
			{
				transform.position+=transform.right*(moveSpeed/2);
			}
			if(transform.position.z<-4)
			{
				transform.position=new Vector3(transform.position.x,transform.position.y,-4);
				break;
			}
			else if(transform.position.z>4)
			{
				transform.position=new Vector3(transform.position.x,transform.position.y,4);
				break;
			}
		}
		
		
		
		speed=0;
		rb.velocity=Vector3.zero;
	}
	/// <summary>
	/// Keeps saveMode set for 0.1 s after a continue, then resumes the looping footsteps.
	/// </summary>
	IEnumerator SaveMeEt()
	{
		yield return new WaitForSeconds(0.1f);
		saveMode=false;
		if(playAudio)
		{
			audioC.clip =footStepsSound;
			audioC.loop=true;
			audioC.Play();
		}
	}
	/// <summary>
	/// Level-complete sequence; sta is the number of stars earned, and 3 stars add 5 gems. It
	/// nearly freezes time at 0.001, so the later 0.001 s scaled wait lasts about one real second.
	/// Coins are added to the stored total, the best score is saved if higher, and the star result
	/// is recorded through UpdateVal.
	/// </summary>
	IEnumerator GameComplete(int sta)
	{
		yield return new WaitForSeconds(0.1f);
		gameComplete.SetActive(true);
		if(sta==3)
		{
			BonusGems.SetActive(true);
			PlayerPrefs.SetInt("Gems",PlayerPrefs.GetInt("Gems")+5);
			gemsTxt.text=""+PlayerPrefs.GetInt("Gems");
		}
		winScore.text=scoreLang+(int)Score;
		speed=0;
		rb.velocity=Vector3.zero;
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+coin.score);
		timemg = 0;
		timeml = 0;
		timeS = 0;
		timeD = 0;
		timeSh = 0;
		gameOver=true;
		playAudio=false;
		gc.audioC.Stop();
		audioC.clip =footStepsSound;
		audioC.loop=true;
		audioC.Play();
		Time.timeScale=0.001f;
		GamePlayCanv.SetActive(false);
		audioC.Stop();
		magTimer.fillAmount = 0.0f;
		mulTimer.fillAmount=0.0f;
		jumpTimer.fillAmount=0.0f;
		doubleCoinsTimer.fillAmount=0.0f;
		shieldTimer.fillAmount=0.0f;
		StopCoroutine("SlowDown");
		StopCoroutine("Jumping");
		StopCoroutine("WaitForJump");
		StopCoroutine("Slide");
		StopCoroutine("WaitForSlide");
		StopCoroutine("MoveLR");
		chaser.GameOver();
		ps.Stop();
		headStart.SetActive(false);
		jumpSpeed=oJumpSpeed;
		grav=oGrav;
		yield return new WaitForSeconds(0.001f);
		dist.enabled=false;
		gemsTxt.enabled=false;
		coin.scTxt.enabled=false;
		if(PlayerPrefs.GetInt("BestScore")<bs)
		{
			PlayerPrefs.SetInt("BestScore",bs);
			
		}
		UpdateVal(sta);
		if(PlayerPrefs.GetInt("NoAdds")==0)
		{
		ads.ShowAds();
		}
	}
	public void SetBonusFalse()
	{
		BonusGems.SetActive(false);
	}
	
	/// <summary>
	/// GameController.levelNo counts from 1, so level 7 uses index 6 of the Stars string. If that
	/// level was the furthest unlocked (CurStage 6) and earned a star, CurStage becomes 7. The
	/// index is capped at 49.
	/// </summary>
	public void UpdateVal(int v)
	{
		int num=GameController.levelNo;
		num=num-1;
		string starStr=PlayerPrefs.GetString("Stars");
		UpdateValueOfLev(num,v,starStr);
		int lUnlock=PlayerPrefs.GetInt("CurStage");
		if(lUnlock<=num&&v>0)
		{
			num++;
			if(num>=50)
			{
				num=49;
			}
			PlayerPrefs.SetInt("CurStage",num);
		}
		
	}
	/// <summary>
	/// Returns the digit at that position; char.GetNumericValue gives -1 for a non-digit, which any
	/// new value of 0 or more beats. The string must be longer than lNo.
	/// </summary>
	int GetScoreOf(int lNo,string str)
	{
		return (int)char.GetNumericValue(str[lNo]);
	}
	/// <summary>
	/// Rewrites only that level's character, and only when the new star count is higher; the first
	/// digit of newVal is stored.
	/// </summary>
	void UpdateValueOfLev(int lev,int newVal,string str)
	{
		if(GetScoreOf(lev,str)<newVal)
		{
			char[] hold = new char[str.Length];

			// Fill the array.
			for (int i = 0; i < str.Length; i++)
			{
				hold[i] = str[i];
			}
			
			hold[lev] = newVal.ToString().ToCharArray()[0];

			str=new string(hold);
			PlayerPrefs.SetString("Stars",str);
		}
	}
	// Language
	
	string scoreLang;
	string coinsLang;
	string gemsLang;
	string bestScorelang;
	
	/// <summary>
	/// Picks the UI label prefixes from the stored Language code; any unlisted or missing code gets
	/// the English labels.
	/// </summary>
	void LanguageSetup()
	{
		if(PlayerPrefs.GetString("Language")=="FR")
		{
			scoreLang="Score: ";
			coinsLang="Pièces de monnaie: ";
			gemsLang="gemmes: ";
			bestScorelang="Meilleur score: ";
			
		}
		else if(PlayerPrefs.GetString("Language")=="FP")
		{
			scoreLang="iskor: ";
			coinsLang="mga barya: ";
			gemsLang="Diamante: ";
			bestScorelang="Pinakamahusay iskor: ";
		}
		else if(PlayerPrefs.GetString("Language")=="SP")
		{
			scoreLang="Score: ";
			coinsLang="monedas: ";
			gemsLang="gemas: ";
			bestScorelang="mejor puntuación: ";
		}
		else if(PlayerPrefs.GetString("Language")=="KO")
		{
			scoreLang="점수: ";
			coinsLang="동전: ";
			gemsLang="보석: ";
			bestScorelang="최고 점수: ";
			
		}
		else if(PlayerPrefs.GetString("Language")=="CH")
		{
			scoreLang="评分: ";
			coinsLang="硬币: ";
			gemsLang="宝石: ";
			bestScorelang="最高分: ";		
		}
		else if(PlayerPrefs.GetString("Language")=="JP")
		{
			scoreLang="得点: ";
			coinsLang="コイン: ";
			gemsLang="宝石: ";
			bestScorelang="最高スコア: ";	
		}
		else
		{
			scoreLang="Score: ";
			coinsLang="Coins: ";
			gemsLang="Gems: ";
			bestScorelang="Best Score: ";
			
		}
	}
}
