/*
 * Applies per-scene level rules each frame. It reads static kill counters, updates the HUD, and by
 * scene index fires one-time waves through EnemySpawner, alerts, door swings and captureZombie. It
 * also starts levelComplete or levelFail when a threshold is met. Those coroutines hide the HUD,
 * wait 2.5 s, freeze time and open a GameDialogs dialog, guarded by isLevelEnding. A countdown
 * taken from timeToCompleteLevels opens the success dialog when it runs out. Start resets all
 * statics, because they survive scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
public class TimeController : MonoBehaviour {
	public TextMesh timeTM;
	public TextMesh policeTime;
	public RectTransform EnemyKilled;
	public RectTransform AnimalKilled;
	/// <summary>
	/// Seconds left, loaded from timeToCompleteLevels in Start and counted down in Update.
	/// </summary>
	public float timeToCompleteLevel;
	public static bool isGamePaused;
	public static bool gunIsSelected;
	public static bool isTimeOver=false;
	public static bool isCar;
	public static bool isSniper;
	public static bool activeEnemies;
	public static bool heliIsCrashed;

	
	/// <summary>
	/// One entry, in seconds, per scene index 0 to 22. A scene past that needs an entry here.
	/// Example: 500000 s is about 139 hours, so those levels have no practical limit.
	/// </summary>
	int[] timeToCompleteLevels=new int[]{180,180,100,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,500000,1000,1000,1000,1000};
	
	/// <summary>
	/// Static so any script can change them; this class reads them and Start zeroes them for each
	/// level.
	/// </summary>
	public static int enemyCounter;
	public static int policeCounter;
	public static int animalCounter;

	public static int gunSelected;
	GameObject gameManager;
	public Camera cam; 
	RaycastHit hit;
	Ray ray;
	public GameObject maincamera;
	
	public GameObject captureZombie;
	
	public GameObject alertDialoge;
	
	public GameObject door;
	/// <summary>
	/// Only one trigger per scene uses it, so a single flag is enough.
	/// </summary>
	bool hasTriggered = false;
	// Set while levelComplete or levelFail waits, so a condition that holds on every frame starts
	// only one of them at a time.
	bool isLevelEnding = false;
	[HideInInspector]
	public bool canJump=false;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		enemyCounter = 0;
		animalCounter = 0;
		policeCounter = 0;
		isCar = false;
		isSniper = false;
		heliIsCrashed = false;
		activeEnemies = false;
		gunSelected = 0;
		gunIsSelected = false;
		timeToCompleteLevel = timeToCompleteLevels [Application.loadedLevel];
		isTimeOver = false;
		isGamePaused = false;
		hasTriggered = false;
		canJump = false;
	}

	/// <summary>
	/// Used for the helicopter crash; the 1 s wait runs in scaled time.
	/// </summary>
	IEnumerator Dai_Fail(){
		print ("it is called......");
		yield return new WaitForSeconds(1f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed (string.Empty);
	}
	
	// Update is called once per frame
	void Update () {
		AnimalKilled.GetComponent <Text>().text=animalCounter.ToString(); 
		
		// Scene 22 shows the police count in the enemy field and skips the rule that fails a level
		// for killing police.
		if (Application.loadedLevel != 22) {
						if (policeCounter >= 1) {
				// This is started every frame while the count holds; the isLevelEnding guard makes
				// the extra starts exit at once.
				StartCoroutine ("levelFail", "Do Not kill the Police Man!");
			}
			EnemyKilled.GetComponent <Text>().text=enemyCounter.ToString(); 	
		} else {
			EnemyKilled.GetComponent <Text>().text=policeCounter.ToString(); 	
		}
		
		if (Application.loadedLevel == 3) {
						if (animalCounter >= 5) {
								StartCoroutine ("levelComplete");
						}
				}
		
		
		if (Application.loadedLevel == 4) {
						if (enemyCounter >= 10) {
								StartCoroutine ("levelComplete");
						}
				}
		// Example: the second kill in scene 5 respawns enemies once, and the twelfth completes the
		// level.
		if (Application.loadedLevel == 5) {
			// hasTriggered makes each wave or alert trigger fire only once per level. Start clears it.
			if(enemyCounter >= 2 && hasTriggered == false){
				hasTriggered = true;
				gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(true);
			}
						if (enemyCounter >= 12) {
								StartCoroutine ("levelComplete");
				}
		}
		
		if (Application.loadedLevel == 6) {
						// In scene 6, the seventh kill enables jumping, shows the alert, starts
						// hiding it and respawns enemies, all once.
						if (enemyCounter >= 7 && hasTriggered == false) {
				hasTriggered = true;
				canJump = true;
				iTween.ScaleTo(alertDialoge, iTween.Hash ("time", 0.5, "x", 1f, "y", 1f, "islocal", true, "easeType", iTween.EaseType.spring));
				StartCoroutine(hideAlert());
								gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(true);				
						}
				
		
						if (enemyCounter >= 100) {
								StartCoroutine ("levelComplete");
				}
		}
		
		if (Application.loadedLevel == 7) {
						if (animalCounter >= 6) {
								StartCoroutine ("levelComplete");
				}
		}
		
		if (Application.loadedLevel == 8) {
						// Scene 8 fails once more than two enemies are dead and no object tagged
						// DummyPlayer remains.
						if (enemyCounter > 2 && (GameObject.FindWithTag ("DummyPlayer") == null)) {
								StartCoroutine ("levelFail", "Dog is Killed!");
				}
		
						if (enemyCounter >= 25) {
								StartCoroutine ("levelComplete");
				}
		}
		
		if (Application.loadedLevel == 9) {
				}
		
		if (Application.loadedLevel == 10) {
						// Scene 10 has no completion rule here; its 35th kill only activates
						// captureZombie.
						if (enemyCounter >= 35 && hasTriggered == false) {
				hasTriggered = true;
								captureZombie.SetActive (true);
				}
				}
		if (Application.loadedLevel == 11) {
						if (enemyCounter >= 40) {
								StartCoroutine ("levelComplete");
				}
				}
		if (Application.loadedLevel == 12) {
						if (enemyCounter >= 45) {
								StartCoroutine ("levelComplete");
				}
				}
		if (Application.loadedLevel == 13) {
		}
		if (Application.loadedLevel == 14) {
			if (enemyCounter >= 10 && hasTriggered == false) {
				hasTriggered = true;
				canJump = true;
                // The door turns to local y -10 at speed 50, at the same moment the alert and the
                // respawn fire.
                iTween.RotateTo(door, iTween.Hash("speed", 50f, "y", -10f, "islocal", true, "easetype", iTween.EaseType.spring));
				iTween.ScaleTo(alertDialoge, iTween.Hash ("time", 0.5, "x", 1f, "y", 1f, "islocal", true, "easeType", iTween.EaseType.spring));
				StartCoroutine(hideAlert());
								gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(true);				
						}
				}
		
		if (Application.loadedLevel == 15) {
						if (enemyCounter >= 5 && hasTriggered == false) {
								hasTriggered = true;
								gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(true);
						}
						if (enemyCounter >= 45) {
								StartCoroutine ("levelComplete");
				}
		}
		if (Application.loadedLevel == 16) {
			if (enemyCounter >= 9 && hasTriggered == false) {
				hasTriggered = true;
				canJump = true;
                iTween.RotateTo(door, iTween.Hash("speed", 50f, "y", -10f, "islocal", true, "easetype", iTween.EaseType.spring));
				iTween.ScaleTo(alertDialoge, iTween.Hash ("time", 0.5, "x", 1f, "y", 1f, "islocal", true, "easeType", iTween.EaseType.spring));
				StartCoroutine(hideAlert());
								gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(true);				
						}
		}
		if (Application.loadedLevel == 17) {
						if (enemyCounter >= 5 && hasTriggered == false) {
								hasTriggered = true; 
								gameManager.GetComponent<EnemySpawner>().reSpawnEnemies(true);
						}
		}

		// Dai_Fail waits 1 s and then opens the failure dialog with an empty message, once per crash.
		if (heliIsCrashed) {
			// Cleared before starting Dai_Fail so that one crash opens one dialog.
			heliIsCrashed = false;
			StartCoroutine ("Dai_Fail");
		}
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{			
			// On Android, Escape leaves the level by loading scene 2.
			if (Application.platform == RuntimePlatform.Android) {
				Application.LoadLevel(2);
			}
		}
		
		ray = cam.ScreenPointToRay (Input.mousePosition); 
		
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray, out hit)) {							
				
			}
		}		

		// Time.deltaTime is scaled, so the countdown also stops while timeScale is 0, not only
		// while isGamePaused is set.
		if (timeToCompleteLevel >= 0 && isGamePaused==false) {
						timeToCompleteLevel -= Time.deltaTime; 
				}
				
				// Example: scene 0 starts at 180 s, and after about 180 s of unpaused play this
				// opens the success dialog; isTimeOver keeps it to once.
				if (timeToCompleteLevel < 0 && isTimeOver==false) {
			maincamera.GetComponent<GameDialogs>().Dia_Success();
						isTimeOver = true;
				}
	}
	IEnumerator Delay(float t){
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
	/// <summary>
	/// Three seconds after the alert appears, it shrinks to zero over 0.5 s.
	/// </summary>
	IEnumerator hideAlert(){
		yield return new WaitForSeconds (3f);
		iTween.ScaleTo(alertDialoge, iTween.Hash ("time", 0.5, "x", 0f, "y", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
	}

	IEnumerator levelComplete(){
		// The guard is set before the 2.5 s wait so a condition that stays true on later frames
		// cannot start a second ending.
		if (isLevelEnding) yield break;
		isLevelEnding = true;
		GetComponent<GameDialogs>().heathBar.SetActive(false);
		GetComponent<GameDialogs>().btn_Shoot.SetActive(false);
		
		yield return new WaitForSeconds (2.5f);
		
		// Freezing time stops scaled waits and movement; the main menu's Start sets time scale
		// back to 1.
		Time.timeScale = 0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		isLevelEnding = false;
	}
	/// <summary>
	/// Same sequence as levelComplete, but it passes statement to the failure dialog.
	/// </summary>
	IEnumerator levelFail(string statement){
		if (isLevelEnding) yield break;
		isLevelEnding = true;
		GetComponent<GameDialogs>().heathBar.SetActive(false);
		GetComponent<GameDialogs>().btn_Shoot.SetActive(false);
		yield return new WaitForSeconds (2.5f);
		Time.timeScale = 0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed(statement);
		isLevelEnding = false;
	}
}
