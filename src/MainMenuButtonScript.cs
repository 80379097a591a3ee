/*
 * Handles the main menu from a camera. Awake caches an interstitial ad and Start shows it,
 * initializes mobile ads, requests a banner and an interstitial, and on Android sets up a native
 * exit dialog. Each frame, Escape on Android shows an interstitial and the exit dialog. A left
 * click raycasts from the mouse and compares the hit object with the three button objects. A hit
 * button turns gray and goes back to white 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour {
	RaycastHit hit;
	public GameObject playButton;
	public GameObject moreButton;
	public GameObject exitButton;
	/// <summary>
	/// Both Java handles are set only on Android, and Update uses them only on Android.
	/// </summary>
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	Camera cam;

	void Awake(){
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

	}


	// Use this for initialization
	void Start () {

		// Resets time scale, because levelComplete and levelFail in TimeController leave it at 0.
		Time.timeScale = 1f;
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		GoogleMobileAds.Api.MobileAds.Initialize(AdNetworkID_Android.appId);
		GoogleMobileAdsDemoScript.RequestBanner();
		GoogleMobileAdsDemoScript.RequestInterstitial();
		// The Camera must be on this same object, because Update builds its ray from it.
		cam = transform.GetComponent<Camera> ();
		if (Application.platform == RuntimePlatform.Android) {
			
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic <AndroidJavaObject> ("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if (Application.platform == RuntimePlatform.Android) {
				GoogleMobileAdsDemoScript.ShowInterstitial();
				exitClassObject.Call("ShowExitDialog");
			}
		}
		Ray ray = cam.ScreenPointToRay (Input.mousePosition); 
	
		// One raycast serves all three buttons; each comparison is separate, so exactly the object
		// hit reacts.
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray, out hit)) {	
				if (hit.collider.gameObject==playButton)
				{
					playButton.GetComponent<SpriteRenderer>().color=Color.gray;
					StartCoroutine(ChangeButtonState(playButton));
					StartCoroutine(PlayDelay());
				}
				

				if(hit.collider.gameObject==moreButton)
				{
					moreButton.GetComponent<SpriteRenderer>().color=Color.gray;
					StartCoroutine(ChangeButtonState(moreButton));
					AdNetwork.moreAppsLink();
				}
				if(hit.collider.gameObject==exitButton)
				{
					exitButton.GetComponent<SpriteRenderer>().color=Color.gray;
					StartCoroutine(ChangeButtonState(exitButton));
					AdNetwork.SendFeedbackMail();
				}
			}
		}
	}
	IEnumerator PlayDelay(){
		yield return new WaitForSeconds(0.5f);
		// Loads the scene two build indices past this one; from scene 1 that is scene 3.
		Application.LoadLevel(Application.loadedLevel + 2);
	}

	IEnumerator ChangeButtonState(GameObject button){
		yield return new WaitForSeconds(0.2f);
		button.GetComponent<SpriteRenderer>().color=Color.white;
	}
}
