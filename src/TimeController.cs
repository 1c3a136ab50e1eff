/*
 * Runs one level's HUD and input: a countdown read from a per-scene table, a fixed cash label, and
 * taps on 3D buttons found by a raycast from cam. Taps set public static flags and counters, such
 * as enemy hit counts, bus and door states and the pause state, that other code can read.
 * Coroutines restore buttons, animations and lockouts after fixed delays. Start resets the statics
 * it uses, because static fields keep their values across scene loads. When the timer runs out, it
 * opens the failed dialog once and stops time.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	public GameObject gamecontrol;
	public GameObject excavator1, dumper, fixCrane, fixAnim, roof, mycrane,axe, rod;
	public GameObject breakbus, racebus;
	
	public GameObject buttonPaused, diggerIcon ,pizzaboy, controls, camerabtn, fire, firepause, busstop, dooropen, doorclose, fire1,fire2,fire3, dragon, elephant1, elephanthealth1,
	elephanthealth2, elephanthealth3,elephanthealthredline, fireparticles;
	
	public TextMesh timeTM;	
	public TextMesh cashh;
	
	public static int cameracounter =1;
	
	/// <summary>
	/// Holds the seconds left, shown truncated in timeTM.
	/// </summary>
	public float timeToCompleteLevel;
	
	/// <summary>
	/// Holds the countdown length in seconds, indexed by Application.loadedLevel. Scenes 1 and 2
	/// get 0 and scenes 20 and 21 get 1000. A scene index above 21 makes Start throw
	/// IndexOutOfRangeException.
	/// </summary>
	private int[] timeToCompleteLevels ={180,0,0,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,100,1000, 1000};
	
	/// <summary>
	/// isTimeOver makes the failed dialog fire once, and isGamePaused stops the countdown.
	/// </summary>
	public static bool isTimeOver;
	public static bool isGamePaused;
	
	private bool checkIt;
	
	public static int counter =1;
	
	/// <summary>
	/// While this is true, taps on the fire button are ignored by Update.
	/// </summary>
	public static bool tankfire;
	
	/// <summary>
	/// A fire2 or fire3 tap sets this to true, and attack2delaaay or attackdelay clears it after 2
	/// seconds.
	/// </summary>
	public static bool heroposition;
	
	private static bool digCount;
	
	public static bool digCount2;
	
	public static bool levelCompl;
	
	/// <summary>
	/// This gates fire3 and the fire1, bus-stop, door and bus buttons, and attackdelay holds it
	/// true for 2 seconds.
	/// </summary>
	public static bool attacksdelay;
	
	private bool elephantdeath;
	
	/// <summary>
	/// attack2delay2 locks the fire2 button for 2 seconds after a tap. attack2delay is shared by
	/// fire2 and fire3 and limits hit counting to once per 2 seconds.
	/// </summary>
	public static bool attack2delay2;
	
	private bool attack2delay;
	
	/// <summary>
	/// This is true only during the frame in which an attack tap counted hits, because Update
	/// clears it at the start of every frame.
	/// </summary>
	public static bool dragnposition;
	
	
	
	public static float ds2;
	
	/// <summary>
	/// Hit counters, one per enemy: each counted attack adds 1 to every counter whose matching
	/// CollisionDetection flag is true.
	/// </summary>
	public static int elephanthealthcounter;
	public static int elephanthealthcounter2;
	public static int elephanthealthcounter3;
	public static int elephanthealthcounter4;
	public static int elephanthealthcounter5;
	public static int elephanthealthcounter6;
	public static int elephanthealthcounter7;
	public static int elephanthealthcounter8;
	public static int elephanthealthcounter9;
	public static int elephanthealthcounter10;
	public static int elephanthealthcounter11;
	public static int elephanthealthcounter12;
	
	public static int enehealthcounter1;
	
	public GameObject wallCrane;
	public GameObject wallCrane2;
	
	/// <summary>
	/// Start sets these to 0, and taps on fire1, busstop, dooropen and doorclose set them to 2.
	/// </summary>
	public static int count;
	
	public static int busstand;
	
	public static int race;
	
	public static int breakk;
	
	public static int doropen;
	
	public static int dorclose;
	
	public Camera cam;
	
	public static bool hitsound;
	
	public AudioClip punch;
		
	
	// Use this for initialization
	void Start () {
		
		race = 0;
			breakk = 0;
			doropen =0;
			dorclose=0;
			busstand = 0;
		count=0;
		hitsound = false;
		tankfire = false;
		heroposition=false;
			
		attack2delay2 = false;
		elephantdeath = false;
		
		attack2delay = false;
		
		attacksdelay = false;
		
		elephanthealthcounter=0;
		elephanthealthcounter2=0;
		elephanthealthcounter3=0;
		elephanthealthcounter4=0;
		elephanthealthcounter5=0;
		elephanthealthcounter6=0;
		elephanthealthcounter7=0;
		elephanthealthcounter8=0;
		elephanthealthcounter9=0;
		elephanthealthcounter10=0;
		elephanthealthcounter11=0;
		elephanthealthcounter12=0;
		enehealthcounter1=0;
		
		digCount =false;
		digCount2 =false;
		
		levelCompl =false;
		
		// For example, in scene 3 the timer starts at 100 and the label reads 100/100.
		timeToCompleteLevel =timeToCompleteLevels[Application.loadedLevel];
		checkIt =false;
		counter=1;
		isTimeOver=false;
		isGamePaused=false;
	}
	
	
	
	
	
	void Update () {
		
		// Scenes 3 to 12 show a fixed cash amount per scene, and other scenes leave the label's
		// text as it is.
		if(Application.loadedLevel==3)
		{
			cashh.text =100+" $";
		}
		
		if(Application.loadedLevel==4)
		{
			cashh.text =150+" $";
		}
		
		if(Application.loadedLevel==5)
		{
			cashh.text =250+" $";
		}
		
		
		
		if(Application.loadedLevel==6)
		{
			cashh.text =300+" $";
		}
		
		
		
		if(Application.loadedLevel==7)
		{
			cashh.text =350+" $";
		}
		
		

		if(Application.loadedLevel==8)
		{
			cashh.text =400+" $";
		}
		
		
		if(Application.loadedLevel==9)
		{
			cashh.text =450+" $";
		}
		
		
		
		if(Application.loadedLevel==10)
		{
			cashh.text =500+" $";
		}
		
		
		
		if(Application.loadedLevel==11)
		{
			cashh.text =600+" $";
		}
		
		
		
		if(Application.loadedLevel==12)
		{
			cashh.text =650+" $";
		}
		
		
		
		dragnposition = false;
		
		// On Android the back key, reported as Escape, returns to scene 0.
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android){
       Application.LoadLevel(0);
		}
		
		ray =cam.ScreenPointToRay(Input.mousePosition);

			if(Input.GetMouseButtonDown(0))
			{
				// Only the nearest collider under the pointer is tested against the buttons below.
				if(Physics.Raycast(ray,out hit))
					{
						if(hit.collider.gameObject== buttonPaused)
						{
							GetComponent<GameDialogs>().Dia_Paused(true);
							isGamePaused =true;
							AdNetwork.showChartboost("Default");
							// With timeScale 0, WaitForSeconds coroutines also halt, so cooldowns
							// freeze while the game is paused.
							Time.timeScale=0;
						}
						if(tankfire == false)
						{
							if(hit.collider.gameObject== fire)
							{
								tankfire = true;
								// This is started by name, and tankfiree disables fire and shows
								// firepause for 9.5 seconds.
								StartCoroutine("tankfiree");
							}
						}
						
				// Only a tap on fire2 starts the 2-second lockout of the fire2 attack.
				if(attack2delay2 == false)
				{
					
					
					
					if(hit.collider.gameObject== fire2)
					{
					// The lockout starts on every unlocked fire2 tap, even when the attack2delay
					// check below blocks hit counting.
					StartCoroutine("attack2delaaay");
					axe.SetActive(true);
								rod.SetActive(false);
								heroposition = true;
						if(attack2delay==false)
						{	
						dragnposition = true;
							dragon.animation.CrossFade("attack2");
							

							



								// Several flags can be true at once, so one attack can add to
								// several counters.
								if(CollisionDetection.enemycollide == true)
								{
								elephanthealthcounter = elephanthealthcounter +1;
										print("counter1  "+elephanthealthcounter);
									
								}
								
								
								if(CollisionDetection.enemycollide2 == true)
								{
									elephanthealthcounter2 = elephanthealthcounter2 +1;
									print("counter2  "+elephanthealthcounter2);
								}
								
								
								if(CollisionDetection.enemycollide3 == true)
								{
									elephanthealthcounter3 = elephanthealthcounter3 +1;
									print("counter3  "+elephanthealthcounter3);
								}
								
								if(CollisionDetection.enemycollide4 == true)
								{
									elephanthealthcounter4 = elephanthealthcounter4 +1;
									print("counter4  "+elephanthealthcounter4);
								}
								
								if(CollisionDetection.enemycollide5 == true)
								{
									elephanthealthcounter5 = elephanthealthcounter5 +1;
									print("counter5  "+elephanthealthcounter5);
								}
								
								if(CollisionDetection.enemycollide6 == true)
								{
									elephanthealthcounter6 = elephanthealthcounter6 +1;
										print("counter6  "+elephanthealthcounter6);
								}
								
								
								if(CollisionDetection.enemycollide7 == true)
								{
									elephanthealthcounter7 = elephanthealthcounter7 +1;
									print("counter7  "+elephanthealthcounter7);
								}
								
								if(CollisionDetection.enemycollide8 == true)
								{
									elephanthealthcounter8 = elephanthealthcounter8 +1;
									print("counter8  "+elephanthealthcounter8);
								}
								
								if(CollisionDetection.enemycollide9 == true)
								{
									elephanthealthcounter9 = elephanthealthcounter9 +1;
									print("counter9  "+elephanthealthcounter9);
								}
								
								if(CollisionDetection.enemycollide10 == true)
								{
									elephanthealthcounter10 = elephanthealthcounter10 +1;
									print("counter10  "+elephanthealthcounter10);
								}
								
								if(CollisionDetection.enemycollide11 == true)
								{
									elephanthealthcounter11 = elephanthealthcounter11 +1;
									print("counter11  "+elephanthealthcounter11);
								}
								
								if(CollisionDetection.enemycollide12 == true)
								{
									elephanthealthcounter12 = elephanthealthcounter12 +1;
									
									print("counter12  "+elephanthealthcounter12);
								}
								
								
								if(CollisionDetection.enecollide1 == true)
								{
									enehealthcounter1 = enehealthcounter1+1;
									print("counter12  "+enehealthcounter1);
								}
								
								
								elephantdeath = true;
								
								
							attack2delay = true;
							StartCoroutine("atttack2pause");
						}
						
						
						
						
						// This starts whether or not hits were counted, and it returns the dragon
						// to idle 2.1 seconds later.
						StartCoroutine("attack2");
					
					
					}}
					
					
					
					if(attacksdelay== false)
					{
					if(hit.collider.gameObject== fire3  )
					{
						// fire3 shows rod instead of axe, and unlike fire2 it plays the punch clip
						// when the first enemy is hit.
						axe.SetActive(false);
									rod.SetActive(true);
								print("Fire3");
								heroposition = true;
							if(attack2delay==false)
							{	
							dragnposition = true;
								dragon.animation.CrossFade("attack2");
								
								
								if(CollisionDetection.enemycollide == true)
								{
									elephanthealthcounter = elephanthealthcounter +1;
									print("counter1  "+elephanthealthcounter);
									audio.clip= punch;
									audio.Play();
								}
								
								
								if(CollisionDetection.enemycollide2 == true)
								{
									elephanthealthcounter2 = elephanthealthcounter2 +1;
									print("counter2  "+elephanthealthcounter2);
								}
								
								
								if(CollisionDetection.enemycollide3 == true)
								{
									elephanthealthcounter3 = elephanthealthcounter3 +1;
									print("counter3  "+elephanthealthcounter3);
								}
								
								if(CollisionDetection.enemycollide4 == true)
								{
									elephanthealthcounter4 = elephanthealthcounter4 +1;
									print("counter4  "+elephanthealthcounter4);
								}
								
								if(CollisionDetection.enemycollide5 == true)
								{
									elephanthealthcounter5 = elephanthealthcounter5 +1;
									print("counter5  "+elephanthealthcounter5);
								}
								
								if(CollisionDetection.enemycollide6 == true)
								{
									elephanthealthcounter6 = elephanthealthcounter6 +1;
										print("counter6  "+elephanthealthcounter6);
								}
								
								
								if(CollisionDetection.enemycollide7 == true)
								{
									elephanthealthcounter7 = elephanthealthcounter7 +1;
									print("counter7  "+elephanthealthcounter7);
								}
								
								if(CollisionDetection.enemycollide8 == true)
								{
									elephanthealthcounter8 = elephanthealthcounter8 +1;
									print("counter8  "+elephanthealthcounter8);
								}
								
								if(CollisionDetection.enemycollide9 == true)
								{
									elephanthealthcounter9 = elephanthealthcounter9 +1;
									print("counter9  "+elephanthealthcounter9);
								}
								
								if(CollisionDetection.enemycollide10 == true)
								{
									elephanthealthcounter10 = elephanthealthcounter10 +1;
									print("counter10  "+elephanthealthcounter10);
								}
								
								if(CollisionDetection.enemycollide11 == true)
								{
									elephanthealthcounter11 = elephanthealthcounter11 +1;
									print("counter11  "+elephanthealthcounter11);
								}
								
								if(CollisionDetection.enemycollide12 == true)
								{
									elephanthealthcounter12 = elephanthealthcounter12 +1;
									
									print("counter12  "+elephanthealthcounter12);
								}
								
								
								if(CollisionDetection.enecollide1 == true)
								{
									enehealthcounter1 = enehealthcounter1+1;
									
									print("counter13  "+enehealthcounter1);
								}
								
								elephantdeath = true;
								
								
							attack2delay = true;
							StartCoroutine("atttack2pause");
						}
						
						
						StartCoroutine("attack3");
					
		
						}
						
				
				
				 	// This is still inside the attacksdelay check, so this button and the bus and
				 	// door buttons below are ignored while attacksdelay is true.
				 	if(hit.collider.gameObject== fire1)
					{
						
						
						count=2;
					}
					
		
					
					
					if(hit.collider.gameObject== busstop)
					
					{
						busstand =2;
					}
					
					if(hit.collider.gameObject== dooropen)
					{
						doropen = 2;
					}
					
					if(hit.collider.gameObject== doorclose)
					{
						dorclose = 2;
					}
					
					if(hit.collider.gameObject== racebus)
					{
						busmove.move = false;
					}
					
					if(hit.collider.gameObject== breakbus)
					{
						busmove.move = true;
					}
					
					
					
					
					
				}
				// This is checked outside the attacksdelay gate, and hiding the tapped object
				// keeps it from starting the repair twice.
				if(hit.collider.gameObject== fixCrane)
				{
					fixAnim.animation.Play();
					hit.collider.gameObject.SetActive(false);
					StartCoroutine("fixcran");
				}
				
				if(hit.collider.tag == "digger")
				{
					diggerIcon.SetActive(false);
					pizzaboy.SetActive(true);
					// Sends SetTar to the main camera's object and its parents.
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
				}
				
					}
						}
						
				// The timer counts down while the game is not paused, and the >= 0 check stops it
				// after it first goes negative.
				if(timeToCompleteLevel>=0 && !isGamePaused)
				{
					timeToCompleteLevel-=Time.deltaTime;
				}
				// For example, a limit of 0 in scenes 1 and 2 goes negative on the first frame and
				// fails the level at once. isTimeOver keeps the dialog from opening again.
				if(timeToCompleteLevel<0 && !isTimeOver)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
					isTimeOver=true;
					Time.timeScale=0;
				}
			
			// The cast truncates toward zero, so 99.7 shows as 99/100 and -0.3 shows as 0/100.
			timeTM.text =((int)timeToCompleteLevel).ToString()+"/"+timeToCompleteLevels[Application.loadedLevel].ToString();
			
}
	
	/// <summary>
	/// Stops the punch clip and blends to idle after 1.8 seconds.
	/// </summary>
	IEnumerator attack11()
	{
		yield return new WaitForSeconds (1.8f);
		dragon.animation.Stop("punch");	
		dragon.animation.CrossFade("idle");
	}
	
	/// <summary>
	/// attack2 and attack3 return the dragon to idle after 2.1 and 1.8 seconds.
	/// </summary>
	IEnumerator attack2()
	{
		yield return new WaitForSeconds (2.1f);
		dragon.animation.CrossFade("idle");
	}
	
	
	IEnumerator attack3()
	{
		yield return new WaitForSeconds (1.8f);
		dragon.animation.CrossFade("idle");
	}
	
	
	/// <summary>
	/// Holds attacksdelay true for 2 seconds, then clears heroposition.
	/// </summary>
	IEnumerator attackdelay()
	{
		attacksdelay = true;
		print("attack pause");
		yield return new WaitForSeconds (2);
		attacksdelay = false;
		print("attack resume");
		heroposition = false;
	}



/// <summary>
/// Locks fire2 for 2 seconds, then clears heroposition.
/// </summary>
IEnumerator attack2delaaay()
	{
		attack2delay2 = true;
		print("attack pauseeeeeeeeeeeeeeeeeeeee"); 
		yield return new WaitForSeconds (2);
		attack2delay2 = false;
		print("attack resumeeeeeee");
		heroposition = false;
	}


	
	IEnumerator lifebar()
	{
		yield return new WaitForSeconds (1.1f);
		
		elephanthealthredline.SetActive(false);
		
	}
	
	

	
	/// <summary>
	/// Clears attack2delay 2 seconds after a counted hit.
	/// </summary>
	IEnumerator atttack2pause()
	{
		yield return new WaitForSeconds (2);
		attack2delay = false;
		
	}



/// <summary>
/// Gives the fire button a cooldown by showing firepause in its place for 9.5 seconds of scaled
/// time.
/// </summary>
IEnumerator tankfiree()
	{
		
		fire.SetActive(false);
		firepause.SetActive(true);
		
		yield return new WaitForSeconds (9.5f);
		
		fire.SetActive(true);
		firepause.SetActive(false);
		
	}
	
	/// <summary>
	/// Opens the times-up dialog on the main camera after t seconds.
	/// </summary>
	IEnumerator Delay(float t){
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
	
}
