/*
 * Runs a four-option vehicle selection screen. Each frame it compares the chosen index with the
 * saved "myCash" amount to lock or unlock that option, then shows only the model for that index. A
 * mouse raycast handles clicks: the left object raises the index, the right object lowers it, and
 * both stay within 1 to 4. Select loads the next scene only while the static sel flag is true, and
 * Back or Android Escape loads the previous one.
 */
using UnityEngine;
using UnityEngine.UI;


public class excavatorselectionscript : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	private int exnumber;
	public GameObject textLocked;
	public GameObject prizeObj;
	public GameObject red;
	public GameObject yellow;
	public GameObject left;
	public GameObject right;
	public GameObject three;
	public GameObject four;
	public static bool sel;
	public TextMesh prices;
	public TextMesh totalSCore;

	bool isChanged=false;



	// Use this for initialization
	public static int bus = 1;
	/// <summary>
	/// Resets the static fields here because statics keep their values across scene loads.
	/// </summary>
	void Start () {
		Time.timeScale = 1;
		bus = 1;
		sel = false;
		exnumber = 1;
		totalSCore.text = PlayerPrefs.GetInt("myCash").ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			if (Application.platform == RuntimePlatform.Android) {
				Application.LoadLevel(Application.loadedLevel - 1);
			}
		}
		if (exnumber == 1) {
				textLocked.SetActive (false);
				sel = true;
				prizeObj.SetActive (false);

		} else if (exnumber == 2) {
				// The option unlocks when cash is at least its price. With 250 cash, option 2
				// stays locked and shows "300 $".
				if (PlayerPrefs.GetInt ("myCash") >= 300) {
						textLocked.SetActive (false);
						sel = true;
						prizeObj.SetActive (false);
				} else {
						textLocked.SetActive (true);
						prices.text = "300 $";
						prizeObj.SetActive (true);
						sel = false;
				}
		} else if (exnumber == 3) {
			if (PlayerPrefs.GetInt("myCash")>=1000){
				textLocked.SetActive(false);
				sel = true;
				prizeObj.SetActive(false);
			}else{
				textLocked.SetActive(true);
				prices.text = "1000 $";
				prizeObj.SetActive(true);
				sel = false;
			}
		
			
		} else if (exnumber == 4) {
			if (PlayerPrefs.GetInt("myCash")>=2000){
				textLocked.SetActive(false);
				sel = true;
				prizeObj.SetActive(false);
			}else{
				textLocked.SetActive(true);
				prices.text = "2000 $";
				prizeObj.SetActive(true);
				sel = false;
			}
			
			
		}

		// Writes 1 every frame, whichever option is chosen.
		PlayerPrefs.SetInt ("choice",1);
		Debug.Log ("update");
		if (exnumber == 1) {
				yellow.SetActive (true);
				three.SetActive (false);
				four.SetActive(false);
				red.SetActive (false);
				bus = 1;
				Debug.Log ("left click" + bus + "xx");
				// Option 1 is free, so its price text is blanked.
				prices.text = " ";

		} else if (exnumber == 2) {
				yellow.SetActive (false);
				bus = 2;
				three.SetActive (false);
				four.SetActive(false);
				red.SetActive (true);
				Debug.Log ("left click" + bus + "yy");

		} else if (exnumber == 3) {
			yellow.SetActive(false);
			bus = 3;
			three.SetActive (true);
			red.SetActive(false);
			four.SetActive(false);
			Debug.Log ("left click" + bus + "yy");
		} else if (exnumber == 4) {
			yellow.SetActive(false);
			bus = 4;
			three.SetActive (false);
			red.SetActive(false);
			four.SetActive(true);
			Debug.Log ("left click" + bus + "yy");
		}

		// A click counts only when the camera ray through the mouse hits a collider.
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
				if (Input.GetMouseButtonDown (0)) {
						Debug.Log (hit.collider.name);

						if (hit.collider.gameObject == left) {
								Debug.Log ("left click" + bus + "");
								if (exnumber < 4) {
										exnumber++;
								}


						}
						if (hit.collider.gameObject == right) {
								if (exnumber > 1) {
										Debug.Log ("rite click" + bus + "");
										exnumber--;

								}
						}
						 // Select and Back are matched by collider name, not by object reference.
						 if (hit.collider.name == "Select") {
							if (sel)
							{
								Application.LoadLevel (Application.loadedLevel + 1);
							}
								

						}
						else if (hit.collider.name == "Back") {
								Application.LoadLevel(Application.loadedLevel - 1);

						}
				}

		}
	}
}
