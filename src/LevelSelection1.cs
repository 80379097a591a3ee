/*
 * Drives a level grid unlocked by a single PlayerPrefs progress value. Awake normalises LevelOpen
 * (0 becomes 1, 16 becomes 15) and caches it. Every Update enables that many leading tiles and
 * hides their lock icons before handling Escape and mouse clicks. The numbered button handlers
 * show the loading panel, hide the tile's image and load a scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour {
public bool check=false;
public GameObject backBtn,loading,left,rite,secpart1,secpart2,lev;

	RaycastHit hit;
public GameObject button01;
public GameObject[] levels;
 /// <summary>
 /// Static, so the number stored by button(int) stays readable after a scene change.
 /// </summary>
 public static int levelNum;
private GameObject lockicon;
 public int levelOpen;

public AudioClip bsound;
		void Awake (){
	

		Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
			
	// GetInt returns 0 when the key is missing, so a fresh start has one tile open.
	if (PlayerPrefs.GetInt ("LevelOpen")== 0) {
		PlayerPrefs.SetInt ("LevelOpen", 1);
	}
	// Caps progress at 15 so the Update loop indexes at most levels[14]; only exactly 16 is
	// lowered, and other values pass unchanged.
	if (PlayerPrefs.GetInt ("LevelOpen")== 16) {
		PlayerPrefs.SetInt ("LevelOpen", 15);	
		
	}


		levelOpen = PlayerPrefs.GetInt ("LevelOpen");
		print ("levelOPn..... = " + levelOpen);
		}




	AndroidJavaClass exitClass;
	
	AndroidJavaObject exitClassObject;
	void Start () {
		
		
		if (Application.platform== RuntimePlatform.Android) {
			
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			
			exitClassObject.Call ("CreateExitDialog");
		}
		
		
		
		
		
		
		
	}
	
	
	void Update () {
		


			if (Input.GetKeyUp (KeyCode.Escape)&& Application.platform == RuntimePlatform.Android) {
			
			
			// Goes two build indices back, the same target as backbuttton.
			Application.LoadLevel(Application.loadedLevel -2);
			
		}


		// Runs every frame, not once, and takes each tile's first child as its lock icon. Example:
		// levelOpen = 3 enables levels[0] to levels[2].
		for (int a=0; a<levelOpen; a++) {


			
			levels[a].GetComponent<Button>().enabled = true;
			lockicon = levels[a].transform.GetChild(0).gameObject;
			lockicon.SetActive(false);
			
		}


		check = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
		if (check) 
		{
			if (Input.GetMouseButtonDown (0)) {
				// Needs an AudioSource on this GameObject; the sound plays for any left click that
				// hits a collider.
				GetComponent<AudioSource>().PlayOneShot(bsound);
				if (hit.collider != null) {
					if (hit.collider.gameObject != backBtn && hit.collider.gameObject != left && hit.collider.gameObject != rite) {
						
						
					}

					if(hit.collider.gameObject == backBtn){
						
						
					}
					
					
				} 
				
			}
			
		}
		
		
	}
	public void button(int num)
	{
		
		levelNum = num;
		loading.SetActive(true);
		// Stores num and shows loading but loads no scene here, and hides the image of levels[0]
		// whatever num is.
		levels[0].GetComponent<Image>().enabled = false;
		
			
		
	}
	
	public void button1()
		{
		loading.SetActive(true);
		levels[1].GetComponent<Image>().enabled = false;

		// Tile n loads build index n + 3, so button1 opens 4 and button14 opens 17; reordering
		// scenes in the build settings changes these targets.
		Application.LoadLevel(4);

		
	}
	public void button2()
	{
		loading.SetActive(true);
		levels[2].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(5);
		
		
	}
	public void button3()

	{
		loading.SetActive(true);
		levels[3].GetComponent<Image>().enabled = false;
		
	Application.LoadLevel(6);
		
		
	}

	
	public void button4()
	{
		loading.SetActive(true);
		levels[4].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(7);
		
		
	}
	public void button5()
	{
		loading.SetActive(true);
		levels[5].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(8);
		
		
	}
	public void button6()
	{
		loading.SetActive(true);
		levels[6].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(9);
		
		
	}
	public void button7()
	{

		loading.SetActive(true);
		levels[7].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(10);
		
		
	}

	
	public void button8()
	{
		loading.SetActive(true);
		levels[8].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(11);
		
		
	}
	public void button9()
	{
		loading.SetActive(true);
		levels[9].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(12);
		
		
	}
	public void button10()
	{
		loading.SetActive(true);
		levels[10].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(13);
		
		
	}

	public void button11()
	{
		loading.SetActive(true);
		levels[11].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(14);
		
		
	}

	
	public void button12()
	{
		loading.SetActive(true);
		levels[12].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(15);
		
		
	}
	public void button13()
	{
		loading.SetActive(true);
		levels[13].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(16);
		
		
	}
	public void button14()
	{
		loading.SetActive(true);
		levels[14].GetComponent<Image>().enabled = false;
		
		Application.LoadLevel(17);
		
		
	}

	
	public void backbuttton()
	{
		
		Application.LoadLevel (Application.loadedLevel-2);
	}
	
	
}
