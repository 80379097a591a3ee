/*
 * Handles the in-game dialogs, ads and switching between the player's three forms. Update raycasts
 * each mouse press against 3D colliders and acts on their names: resume, restart, next level, main
 * menu or play. The public methods, called from UI buttons or other scripts, show result or pause
 * dialogs and change PlayerPrefs cash and unlocked level. Most of these methods share the static
 * TimeController.isGamePaused, Time.timeScale and AudioListener.volume. The Transfarm methods swap
 * which form is active and point fighter, the spawners' Player, the joystick and the camera at it.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.UI;

public class GameDialogs : MonoBehaviour {

	int cash;

	public GameObject success ,failed,timesup, gameover ,paused,allBG, btn_Shoot, btn_Simple, btn_Wolf;      // all Dialogs 
	/// <summary>
	/// fighter holds the form currently in play; the Transfarm methods reassign it and
	/// DisableVehControls hides or shows it.
	/// </summary>
	public GameObject fighter,gameManager,simpleBoy,wolfBoy,wolf,simpleBoyControlls, wolfBoyControlls, wolfControlls;	
	
	public GameObject face;
	public bool isServivalMode;
	/// <summary>
	/// Only Transfarm reads and advances this: 1 means the simple boy is current, 2 the wolf boy, 3
	/// the wolf.
	/// </summary>
	int transfarmCount = 1;

	public Sprite simpleImage,wBoyImage,wolfImage;

	public static bool restartcar;
	public Camera Cam;              // Camera which will be used to detect touches on objects
	RaycastHit hit;

	public GameObject video;

	public GameObject joyStick;

	public GameObject MD,dailauge1,dialauge2,heathBar;
	public GameObject btn_Paused;

	public static bool adschkr = true;
	public static bool refillChecker=false;
	public GameObject loading;
	/// <summary>
	/// Time.timeScale and static fields keep their values across scene loads, so a level reloaded
	/// from a paused dialog would otherwise start frozen. Both ad networks get an interstitial
	/// loaded here for later ShowAdd and Dia_Paused calls.
	/// </summary>
	void Start () {
		refillChecker = false;
		Time.timeScale = 1;
		Chartboost.cacheInterstitial(CBLocation.Default);
		
		GoogleMobileAdsDemoScript.RequestInterstitial ();
		transfarmCount = 1;
		GameDialogs.adschkr = true;
	}
	
	/// <summary>
	/// Each name below is tested separately against the same hit, so only the collider actually
	/// clicked triggers an action.
	/// </summary>
	void Update () {
		// Check is mouse presssed                                            
		Ray cameraRay = Cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(cameraRay , out hit)) {    // detect if camera ray was interacted with a Collider or not
				if( hit.collider.gameObject.name == "Button_refill" ) { 
					Time.timeScale = 1;
					refillChecker=true;
					print ("refill");

					if(GameObject.FindWithTag("chunks"))
					{
					}
					TimeController.isGamePaused=false;
				}
				
				if (hit.collider.gameObject.name == "Button_resume") 
				{
					transform.GetComponent<TimeController>().enabled = true;
					Dia_Paused(false);
					if(GameObject.FindWithTag("chunks"))
					{
					}
					TimeController.isGamePaused=false;
					Time.timeScale = 1;
					AudioListener.volume=1;
				}
				
				if(hit.collider.gameObject.name == "Button_restart")
				{
					AudioListener.volume=1;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(hit.collider.gameObject.name == "Button_main")
				{
					AudioListener.volume=1;
					Application.LoadLevel(0);
				}
				
				// The loading screen is turned on before the next scene index is requested.
				if(hit.collider.gameObject.name == "Button_next")
				{
					AudioListener.volume=1;
					loading.SetActive(true);
					Application.LoadLevel(Application.loadedLevel + 1);
				}
				
				if ( hit.collider.gameObject.name == "Button_Exit" )
				{
					AudioListener.volume=1;
					Time.timeScale = 1;
				}
				
				// Runs some of the same steps as Play, but without the spawners, the video, the
				// joystick or the health bar.
				if(hit.collider.gameObject.name == "play")
				{
					fighter.SetActive(true);
					AudioListener.volume=1;
					MD.SetActive(false);
					// The camera follows the fighter's third child, so each form needs at least
					// three children.
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",fighter.transform.GetChild(2));
					GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
					fighter.GetComponent<RadarSystem>().enabled = true;
					btn_Shoot.SetActive(true);
				}
				if(hit.collider.gameObject.name == "home")
				{
					AudioListener.volume=1;
					Application.LoadLevel(0);
				}
			}
		}
	}

	/// <summary>
	/// The pause button is null-checked, so scenes without one still work.
	/// </summary>
	public void ShowAdd ()
	{
		GoogleMobileAdsDemoScript.ShowInterstitial ();
		if(btn_Paused)
		{
			btn_Paused.SetActive(false);
		}
	}
	
	public void Pause () {
		Dia_Paused (true);
	}
	public void Home()
	{
		AudioListener.volume=1;
		Application.LoadLevel(0);
	}
	/// <summary>
	/// dailauge1 slides to local x -810 over 1.5 s while dialauge2 starts 0.8 s later and bounces
	/// in to x 0.
	/// </summary>
	public void skip1()
	{
		iTween.MoveTo(dailauge1,iTween.Hash("x",-810,"time",1.5f,"islocal",true,
		                                    "easetype",iTween.EaseType.linear));
		iTween.MoveTo(dialauge2,iTween.Hash("delay",0.8f,"x",0,"time",1.5f,"islocal",true,
		                                    "easetype",iTween.EaseType.easeOutBounce));
	}
	/// <summary>
	/// After dialauge2 leaves, MD scales up to 1 starting at 1.8 s. iTween then calls enableMission
	/// on this object by name, so that method must keep its name.
	/// </summary>
	public void skip2()
	{
		iTween.MoveTo(dialauge2,iTween.Hash("x",-810,"time",1.5f,"islocal",true,
		                                    "easetype",iTween.EaseType.linear));
		iTween.ScaleTo(MD,iTween.Hash("delay",1.8f,"time",0.5,"x",1f,"y",1f,"islocal",true,
		                              "easeType",iTween.EaseType.spring,
		                              "oncompletetarget",gameObject,"oncomplete","enableMission"));
	}

	/// <summary>
	/// Enables the first Missions component found on MD or its children after the yield.
	/// </summary>
	IEnumerator enableMission()
	{
		yield return new WaitForSeconds(0);
		MD.GetComponentInChildren<Missions>().enabled = true;
	}

	/// <summary>
	/// The PlayerSpawner runs only in survival mode. The camera and the TimeController on Cam are
	/// enabled here, not in Start, so nothing is timed before play begins.
	/// </summary>
	public void Play()
	{
		Destroy (video);
		gameManager.GetComponent<EnemySpawner>().enabled = true;
		
		if(isServivalMode)
		{
			gameManager.GetComponent<PlayerSpawner>().enabled = true;
		}
		
		fighter.SetActive(true);
		AudioListener.volume=1;
		MD.SetActive(false);
		heathBar.SetActive(true);
		Cam.SendMessageUpwards("SetTar",fighter.transform.GetChild(2));
		Cam.GetComponent<TimeController>().enabled = true;
		fighter.GetComponent<RadarSystem>().enabled = true;
		joyStick.SetActive(true);
		btn_Shoot.SetActive(true);
	}
	
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so the first win stores 100. LevelOpen only rises: with
	/// scene index 5 and LevelOpen 3 it becomes 4, and with LevelOpen 6 it stays.
	/// </summary>
	public void Dia_Success()            // when finish race show this dialog 
	{
		ShowAdd ();
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
		success.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
		
		if(PlayerPrefs.GetInt("LevelOpen")<Application.loadedLevel-1)
		{
			PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel-1);

		}
		print ("LevelOpen..... = "+PlayerPrefs.GetInt("LevelOpen"));
		
	}
	
	/// <summary>
	/// statement is shown in the Text on the failed dialog's first child.
	/// </summary>
	public void Dia_Failed(string statement)
	{
		ShowAdd ();

		TimeController.isGamePaused = true;
		failed.transform.GetChild(0).GetComponent<Text>().text = statement;
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
	}

	/// <summary>
	/// Time.timeScale is set to 0 even when show is false; callers resuming play set timeScale back to
	/// 1 afterwards.
	/// </summary>
	public void Dia_Paused (bool show)
	{
		// The Chartboost interstitial is shown on every call, including the resume call with show
		// false. DisableVehControls gets the opposite of show, so the fighter is hidden while the
		// dialog is up.
		Chartboost.showInterstitial(CBLocation.Default);
		TimeController.isGamePaused = true;
		Time.timeScale = 0;
		paused.SetActive(show);
		allBG.SetActive(show);
		DisableVehControls(!show);
	}	
	
	public void Dia_GameOver()
	{
		ShowAdd ();

		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
	}
	
	public void Dia_TimesUp()
	{
		ShowAdd ();

		TimeController.isGamePaused = true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls(false);
	}

	/// <summary>
	/// true shows the fighter and the shoot button and false hides them; only fighter is
	/// null-checked.
	/// </summary>
	public void DisableVehControls(bool active)
	{
		if(fighter)
		{
			fighter.SetActive(active);
		}
		btn_Shoot.SetActive(active);
	}
	
	public void Btn_Main()
	{
		AudioListener.volume=1;
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// restartcar is a static flag, so it keeps its value through the reload.
	/// </summary>
	public void Btn_Restart()
	{
		AudioListener.volume=1;
		restartcar = true;
		Application.LoadLevel(Application.loadedLevel);
		loading.SetActive(true);
	}
	
	public void Btn_Next()
	{
		AudioListener.volume=1;
		Application.LoadLevel(Application.loadedLevel + 1);
		print ("Application");
	}
	
	/// <summary>
	/// Dia_Paused(false) sets the paused flag and timeScale 0, so the next two lines must come
	/// after it to undo that. The interstitial is cached again because Dia_Paused just showed one.
	/// </summary>
	public void Btn_Resume()
	{
		Dia_Paused (false);
		TimeController.isGamePaused = false;
		Time.timeScale = 1;
		
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	
	/// <summary>
	/// Does nothing if the simple boy is already active. Otherwise it appears where the current
	/// form is, 5 units below a wolf (a wolf at y 12 puts it at y 7). The form's button turns gray
	/// and the others white.
	/// </summary>
	public void TransfarmSimple(){
		
		if(!simpleBoy.activeSelf){
			
			if(wolf.activeSelf){
				simpleBoy.transform.position = new Vector3(wolf.transform.position.x,wolf.transform.position.y-5,wolf.transform.position.z);     // boy positiion according to wolfs position
				simpleBoy.transform.rotation = wolf.transform.rotation;
			}else{
				simpleBoy.transform.position = wolfBoy.transform.position;     // boy positiion according to wolf boy's position
				simpleBoy.transform.rotation = wolfBoy.transform.rotation;
			}
			
			// btn_Shoot is the button grayed for the wolf-boy form in TransfarmWBoy.
			btn_Simple.GetComponent<Image>().color = Color.gray;             // control buttons color                 
			
			btn_Shoot.GetComponent<Image>().color = Color.white;
			
			btn_Wolf.GetComponent<Image>().color = Color.white;
			
			fighter = simpleBoy;          
			gameManager.GetComponent<EnemySpawner>().Player = simpleBoy;      // EnemySpawners fighter variable will be sent
			gameManager.GetComponent<PoliceSpawner>().Player = simpleBoy;     // PoliceSpawners fighter variable will be sent
			gameManager.GetComponent<AnimalSpawner>().Player = simpleBoy;     // AnimalSpawners fighter variable will be sent
			
			GetComponent<JoystickEvent>().person = simpleBoy;                 // JoystickEvents fighter variable will be sent

			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",simpleBoy.transform.GetChild(2));        // maincamera target will be changed
			
			simpleBoyControlls.SetActive(true);
			wolfBoyControlls.SetActive(false);
			wolfControlls.SetActive(false);
			
			face.GetComponent<Image>().sprite = simpleImage;
			
			simpleBoy.SetActive(true);
			wolfBoy.SetActive(false);
			wolf.SetActive(false);
		}
	}
	
	/// <summary>
	/// The same as TransfarmSimple for the wolf boy: it takes the wolf's place 5 units lower, or
	/// the simple boy's place.
	/// </summary>
	public void TransfarmWBoy(){
		
		if(!wolfBoy.activeSelf){
			
			if(wolf.activeSelf){
				wolfBoy.transform.position = new Vector3(wolf.transform.position.x,wolf.transform.position.y-5,wolf.transform.position.z); // Wolf boy's position according to wolf's posiition
				wolfBoy.transform.rotation = wolf.transform.rotation;
			}else{
				wolfBoy.transform.position = simpleBoy.transform.position;
				wolfBoy.transform.rotation = simpleBoy.transform.rotation;
			}
			btn_Simple.GetComponent<Image>().color = Color.white;
			btn_Shoot.GetComponent<Image>().color = Color.gray;
			btn_Wolf.GetComponent<Image>().color = Color.white;
			
			wolfBoyControlls.SetActive(true);
			simpleBoyControlls.SetActive(false);
			wolfControlls.SetActive(false);
			
			face.GetComponent<Image>().sprite = wBoyImage;
			
			fighter = wolfBoy;
			gameManager.GetComponent<EnemySpawner>().Player = wolfBoy;
			gameManager.GetComponent<PoliceSpawner>().Player = wolfBoy;
			gameManager.GetComponent<AnimalSpawner>().Player = wolfBoy;
			
			GetComponent<JoystickEvent>().person = wolfBoy;
			
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",wolfBoy.transform.GetChild(2));
			
			simpleBoy.SetActive(false);
			wolf.SetActive(false);
			wolfBoy.SetActive(true);
		}
	}
	
	/// <summary>
	/// The wolf takes the wolf boy's position if that form is active, else the simple boy's, with
	/// no height offset.
	/// </summary>
	public void TransfarmWolf(){
		
		if(!wolf.activeSelf){
			
			if(wolfBoy.activeSelf){
				wolf.transform.position = wolfBoy.transform.position;
				wolf.transform.rotation = wolfBoy.transform.rotation;
			}else{
				wolf.transform.position = simpleBoy.transform.position;
				wolf.transform.rotation = simpleBoy.transform.rotation;
			}
			
			btn_Simple.GetComponent<Image>().color = Color.white;
			btn_Shoot.GetComponent<Image>().color = Color.white;
			btn_Wolf.GetComponent<Image>().color = Color.gray;
			
			fighter = wolf;
			
			gameManager.GetComponent<EnemySpawner>().Player = wolf;
			gameManager.GetComponent<PoliceSpawner>().Player = wolf;
			gameManager.GetComponent<AnimalSpawner>().Player = wolf;
			GetComponent<JoystickEvent>().person = wolf;
			
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",wolf.transform.GetChild(2));
			
			wolfControlls.SetActive(true);
			wolfBoyControlls.SetActive(false);
			simpleBoyControlls.SetActive(false);
			
			face.GetComponent<Image>().sprite = wolfImage;
			
			wolf.SetActive(true);
			wolfBoy.SetActive(false);
			simpleBoy.SetActive(false);
		}
	}
	
	/// <summary>
	/// With isWolf, each call moves on one step from simple boy to wolf boy to wolf and back to
	/// simple boy. Without it, calls toggle between simple boy and wolf boy, and a count of 3 does
	/// nothing. Button colors are left unchanged here.
	/// </summary>
	public void Transfarm(bool isWolf){
		if(isWolf) {
			if(transfarmCount == 1) {
				transfarmCount = 2;
				
				simpleBoy.SetActive(false);
				wolf.SetActive(false);
				wolfBoyControlls.SetActive(true);
				simpleBoyControlls.SetActive(false);
				wolfControlls.SetActive(false);
				
				face.GetComponent<Image>().sprite = wBoyImage;
				
				fighter = wolfBoy;
				gameManager.GetComponent<EnemySpawner>().Player = wolfBoy;
				gameManager.GetComponent<PoliceSpawner>().Player = wolfBoy;
				gameManager.GetComponent<AnimalSpawner>().Player = wolfBoy;
				GetComponent<JoystickEvent>().person = wolfBoy;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",wolfBoy.transform.GetChild(2));
				
				// The simple boy is already inactive here, but its transform still holds its last
				// position.
				wolfBoy.transform.position = simpleBoy.transform.position;
				
				wolfBoy.transform.rotation = simpleBoy.transform.rotation;
				wolfBoy.SetActive(true);
			}else if(transfarmCount == 2) {
				transfarmCount = 3;
				
				fighter = wolf;
				gameManager.GetComponent<EnemySpawner>().Player = wolf;
				gameManager.GetComponent<PoliceSpawner>().Player = wolf;
				gameManager.GetComponent<AnimalSpawner>().Player = wolf;
				GetComponent<JoystickEvent>().person = wolf;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",wolf.transform.GetChild(2));
				
				wolfControlls.SetActive(true);
				wolfBoyControlls.SetActive(false);
				simpleBoyControlls.SetActive(false);
				
				face.GetComponent<Image>().sprite = wolfImage;
				
				wolf.transform.position = wolfBoy.transform.position;
				wolf.transform.rotation = wolfBoy.transform.rotation;
				wolf.SetActive(true);
				wolfBoy.SetActive(false);
				simpleBoy.SetActive(false);
			}else if(transfarmCount == 3) {
				transfarmCount = 1;
				
				fighter = simpleBoy;
				gameManager.GetComponent<EnemySpawner>().Player = simpleBoy;
				gameManager.GetComponent<PoliceSpawner>().Player = simpleBoy;
				gameManager.GetComponent<AnimalSpawner>().Player = simpleBoy;
				GetComponent<JoystickEvent>().person = simpleBoy;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",simpleBoy.transform.GetChild(2));
				
				simpleBoyControlls.SetActive(true);
				wolfBoyControlls.SetActive(false);
				wolfControlls.SetActive(false);
				
				face.GetComponent<Image>().sprite = simpleImage;
				
				// The simple boy is placed 5 units below the wolf it replaces.
				simpleBoy.transform.position = new Vector3(wolf.transform.position.x, wolf.transform.position.y-5, wolf.transform.position.z);
				simpleBoy.transform.rotation = wolf.transform.rotation;
				simpleBoy.SetActive(true);
				wolfBoy.SetActive(false);
				wolf.SetActive(false);
			}
		}else{
			// This branch leaves the wolf object and wolfControlls as they are.
			if(transfarmCount == 1) {
				transfarmCount = 2;
				
				simpleBoy.SetActive(false);
				wolfBoyControlls.SetActive(true);
				simpleBoyControlls.SetActive(false);
				
				face.GetComponent<Image>().sprite = wBoyImage;
				
				fighter = wolfBoy;
				gameManager.GetComponent<EnemySpawner>().Player = wolfBoy;
				gameManager.GetComponent<PoliceSpawner>().Player = wolfBoy;
				gameManager.GetComponent<AnimalSpawner>().Player = wolfBoy;
				GetComponent<JoystickEvent>().person = wolfBoy;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",wolfBoy.transform.GetChild(2));
				
				wolfBoy.transform.position = simpleBoy.transform.position;
				wolfBoy.transform.rotation = simpleBoy.transform.rotation;
				wolfBoy.SetActive(true);
			}else if(transfarmCount == 2) {
				transfarmCount = 1;
				
				fighter = simpleBoy;
				gameManager.GetComponent<EnemySpawner>().Player = simpleBoy;
				gameManager.GetComponent<PoliceSpawner>().Player = simpleBoy;
				gameManager.GetComponent<AnimalSpawner>().Player = simpleBoy;
				GetComponent<JoystickEvent>().person = simpleBoy;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar",simpleBoy.transform.GetChild(2));
				
				simpleBoyControlls.SetActive(true);
				wolfBoyControlls.SetActive(false);
				
				face.GetComponent<Image>().sprite = simpleImage;
				
				simpleBoy.transform.position = wolfBoy.transform.position;
				simpleBoy.transform.rotation = wolfBoy.transform.rotation;
				simpleBoy.SetActive(true);
				wolfBoy.SetActive(false);
			}
		}
	}
}
