/*
 * Drives a level-select screen of sixteen tiles. Awake reads per-group unlock values from
 * PlayerPrefs and Start enables the matching entries of levels, so Awake must run first. A tile
 * can be chosen in two ways: by a left click whose camera raycast hits a collider named "level1"
 * to "level16", or by the UI handlers button1 to button15. Either way the grid (lvl) and back are
 * hidden, that tile's preview panel is shown with close and start, and the matching static l flag
 * is set. Start then loads the scene named after the set flag, while close clears every flag and
 * restores the grid; on Android a native exit dialog is created in Start and shown when Escape is
 * released.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	/// <summary>
	/// Holds whether this frame's mouse raycast hit any collider; Update rewrites it every frame.
	/// </summary>
	public bool check = false;
	/// <summary>
	/// Filled by the raycast in Update and read only when check is true.
	/// </summary>
	RaycastHit hit;
	/// <summary>
	/// Tiles whose Button component Start enables from the unlock values; the indices it touches
	/// are 1 to 4, 6 to 9 and 11 to 14.
	/// </summary>
	public GameObject[] levels;
	/// <summary>
	/// Preview panels, one per tile; mn pairs with the flag ln and the scene name "leveln".
	/// </summary>
	public GameObject m1,m2,m3,m4,m5,m6,m7,m8,m9,m10,m11,m12,m13,m14,m15,m16;
	/// <summary>
	/// Shown together when a tile is chosen and hidden together on close; clicks on them are
	/// matched in Update by object identity, not by name.
	/// </summary>
	public GameObject close,start;
	/// <summary>
	/// Selection flags: choosing tile n sets ln, and start loads the scene of the set flag. Being
	/// static, they are shared by every instance and outlive a scene load, which is why Awake and
	/// Start reset them before this screen is used.
	/// </summary>
	public static bool l1,l2,l3,l4,l5,l6,l7,l8,l9,l10,l11,l12, l13, l14, l15,l16;
	/// <summary>
	/// The level grid; hidden while a preview is open and shown again on close.
	/// </summary>
	public GameObject lvl;

	/// <summary>
	/// Extra panels shown only by the button1 to button15 handlers and hidden only by close_func.
	/// </summary>
	public GameObject ms1,ms2,ms3,ms4,ms5,ms6,ms7,ms8,ms9,ms10,ms11,ms12, ms13, ms14, ms15;
	public GameObject button00_Lock2, button01_Lock2, button00_Lock3, button01_Lock3, button00_Lock4, button01_Lock4, button00_Lock5, button01_Lock5,
	button02_Lock2, button03_Lock2, button02_Lock3, button03_Lock3, button02_Lock4, button03_Lock4, button02_Lock5, button03_Lock5,
	button04_Lock2, button05_Lock2, button04_Lock3, button05_Lock3, button04_Lock4, button05_Lock4, button04_Lock5, button05_Lock5;

	int levelOpen3, levelOpen3_close;

	/// <summary>
	/// Unlock values cached in Awake for Start; only a value of exactly 1 enables a tile.
	/// </summary>
	int booslvl1,booslvl2,booslvl3,booslvl4,booslvl5;
	int suvlvl1,suvlvl2,suvlvl3,suvlvl4,suvlvl5;
	int zoomlvl1,zoomlvl2,zoomlvl5,zoomlvl3,zoomlvl4;

 	public Sprite skull, aim, skull_low;
	public AudioClip bsound;
	/// <summary>
	/// Hidden while a preview is open; a click on it in Update loads build index 1.
	/// </summary>
	public GameObject back;
	/// <summary>
	/// Loading overlay shown by both start paths before the scene load call.
	/// </summary>
	public GameObject loading;


	/// <summary>
	/// Native exit dialog handles, assigned in Start only when running on Android; Update calls
	/// into exitClassObject under the same platform check.
	/// </summary>
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	void Awake ()
	{
		// timeScale is global and keeps whatever value an earlier scene left, so it is set back to
		// normal speed here.
		Time.timeScale = 1;
		l1 = false;
		l2 = false;
		l3 = false;
		l4 = false;
		l5 = false;
		l6 = false;
		l7 = false;
		l8 = false;
		l9 = false;
		l10 = false;
		l11 = false;
		l12 = false;
		l13 = false;
		l14 = false;
		l15 = false;
		l16 = false;

		// GetInt returns 0 for a key that was never written, so a missing key counts as locked.
		booslvl1 = PlayerPrefs.GetInt ("LevelOpenBoos_lvl1");
		booslvl2 = PlayerPrefs.GetInt ("LevelOpenBoos_lvl2");
		booslvl3 = PlayerPrefs.GetInt ("LevelOpenBoos_lvl3");
		booslvl4 = PlayerPrefs.GetInt ("LevelOpenBoos_lvl4");
		booslvl5 = PlayerPrefs.GetInt ("LevelOpenBoos_lvl5");

		suvlvl1 = PlayerPrefs.GetInt ("LevelOpenSuv_lvl1");
		suvlvl2 = PlayerPrefs.GetInt ("LevelOpenSuv_lvl2");
		suvlvl3 = PlayerPrefs.GetInt ("LevelOpenSuv_lvl3");
		suvlvl4 = PlayerPrefs.GetInt ("LevelOpenSuv_lvl4");
		suvlvl5 = PlayerPrefs.GetInt ("LevelOpenSuv_lvl5");

		zoomlvl1 = PlayerPrefs.GetInt ("LevelOpenZoom_lvl1");
		zoomlvl2 = PlayerPrefs.GetInt ("LevelOpenZoom_lvl2");
		zoomlvl3 = PlayerPrefs.GetInt ("LevelOpenZoom_lvl3");
		zoomlvl4 = PlayerPrefs.GetInt ("LevelOpenZoom_lvl4");
		zoomlvl5 = PlayerPrefs.GetInt ("LevelOpenZoom_lvl5");

	}
	void Start ()
	{

		Time.timeScale = 1;
		// Repeats the reset done in Awake, so all flags are false before the first Update.
		l1 = false;
		l2 = false;
		l3 = false;
		l4 = false;
		l5 = false;
		l6 = false;
		l7 = false;
		l8 = false;
		l9 = false;
		l10 = false;
		l11 = false;
		l12 = false;
		l13 = false;
		l14 = false;
		l15 = false;
		l16 = false;
	

		// Only Button.enabled is switched on; a tile not unlocked keeps whatever state the scene
		// gave it. Example: LevelOpenSuv_lvl2 = 1 enables levels[2], while 0 or 2 leaves it
		// unchanged. The Boos keys map to indices 11 to 14, Suv to 1 to 4 and Zoom to 6 to 9.
		if (booslvl1 == 1) {
			levels [11].GetComponent<Button> ().enabled = true;
		
		}
		if (booslvl2 == 1) {
			levels [12].GetComponent<Button> ().enabled = true;

		}
		if (booslvl3 == 1) {
			levels [13].GetComponent<Button> ().enabled = true;

		}
		if (booslvl4 == 1) {
			levels [14].GetComponent<Button> ().enabled = true;

		}
		if (booslvl5 == 1) {

		}
		if (suvlvl1 == 1) {
			levels [1].GetComponent<Button> ().enabled = true;

		}
		if (suvlvl2 == 1) {
			levels [2].GetComponent<Button> ().enabled = true;

		}
		if (suvlvl3 == 1) {
			levels [3].GetComponent<Button> ().enabled = true;

		}
		if (suvlvl4 == 1) {
			levels [4].GetComponent<Button> ().enabled = true;

		}
		if (suvlvl5 == 1) {

		}
		if (zoomlvl1 == 1) {
			levels [6].GetComponent<Button> ().enabled = true;

		}
		if (zoomlvl2 == 1) {
			levels [7].GetComponent<Button> ().enabled = true;

		}
		if (zoomlvl3 == 1) {
			levels [8].GetComponent<Button> ().enabled = true;

		}
		if (zoomlvl4 == 1) {
			levels [9].GetComponent<Button> ().enabled = true;

		}
		if (zoomlvl5 == 1) {
		}



		// The Java class must expose a static instance method returning an object that answers
		// CreateExitDialog and ShowExitDialog; the dialog is created once here and only shown
		// later from Update.
		if (Application.platform == RuntimePlatform.Android) {
			
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			
			exitClassObject.Call ("CreateExitDialog");
		}
	

	}


	void Update ()
	{
		// Forced back to 1 every frame, so any change to timeScale while this screen is open lasts
		// at most one frame.
		Time.timeScale = 1;

		if (Input.GetKeyDown (KeyCode.Escape)) {




		}

		// Release rather than press shows the dialog; the platform check matches the one in Start,
		// so exitClassObject is only used where it was assigned.
		if (Input.GetKeyUp (KeyCode.Escape)&& Application.platform== RuntimePlatform.Android) {

			exitClassObject.Call ("ShowExitDialog");
		}

		// Needs Camera.main to exist; Physics.Raycast only hits 3D colliders, so only tiles and
		// controls carrying one can be picked on this path.
		check = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
		if (check) 
	{
			// Only the frame of the left-button press acts; the close, start, tile-name and back
			// checks below all test the same hit, in that order.
			if (Input.GetMouseButtonDown (0)) {

				// Close hides every preview panel, forgets the choice and returns to the level grid;
				// the ms panels are not hidden on this path, only in close_func.
				if (hit.collider.gameObject == close) {
					print ("jjjjjjjjjjj");
					l1 = l2 = l3 = l4 = l5 = l6 = l7 = l8 = l9 = l10 = l11 = l12 = l13 = l14 = l15 = l16 = false;

					m1.SetActive (false);
					m2.SetActive (false);
					m3.SetActive (false);
					m4.SetActive (false);
					m5.SetActive (false);
					m6.SetActive (false);
					m7.SetActive (false);
					m8.SetActive (false);
					m9.SetActive (false);
					m10.SetActive (false);
					m11.SetActive (false);
					m12.SetActive (false);
					m13.SetActive (false);
					m14.SetActive (false);
					m15.SetActive (false);
					m16.SetActive (false);

					start.SetActive (false);
					close.SetActive (false);

					lvl.SetActive (true);
					back.SetActive (true);

				}
				// Only the chosen tile's flag is set, as close clears them all, so the chain loads
				// that tile's level.
				if (hit.collider.gameObject == start) {
					// Shown whether or not a flag is set; with no flag set the chain below loads
					// nothing.
					loading.SetActive(true);

					// Because this is an else-if chain, if several flags were set the
					// lowest-numbered one wins; for example, with l3 and l7 both true, level3
					// loads.
					if (l1 == true) {
						
						Application.LoadLevel ("level1");
					} else if (l2 == true) {

						Application.LoadLevel ("level2");
					} else if (l3 == true) {

						Application.LoadLevel ("level3");
					} else if (l4 == true) {

						Application.LoadLevel ("level4");
					} else if (l5 == true) {

						Application.LoadLevel ("level5");
					} else if (l6 == true) {

						Application.LoadLevel ("level6");
					} else if (l7 == true) {

						Application.LoadLevel ("level7");
					} else if (l8 == true) {

						Application.LoadLevel ("level8");
					} else if (l9 == true) {

						Application.LoadLevel ("level9");
					} else if (l10 == true) {

						Application.LoadLevel ("level10");
					} else if (l11 == true) {

						Application.LoadLevel ("level11");
					} else if (l12 == true) {

						Application.LoadLevel ("level12");
					} else if (l13 == true) {

						Application.LoadLevel ("level13");
					} else if (l14 == true) {

						Application.LoadLevel ("level14");
					} else if (l15 == true) {

						Application.LoadLevel ("level15");
					} else if (l16 == true) {

						Application.LoadLevel ("level16");
					}

				}
			
				if (hit.collider != null) {

					// A click on back skips tile matching and reaches the build-index check
					// further down.
					if (hit.collider.gameObject != back) {

						// Tiles are recognised by collider name, so a tile object must keep its
						// "leveln" name in the scene to stay selectable.
						if (hit.collider.name == "level1") {
							lvl.SetActive (false);
							back.SetActive (false);

							m1.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);

							l1 = true;
						} else if (hit.collider.name == "level2") {

							lvl.SetActive (false);
							back.SetActive (false);

							m2.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l2 = true;
						} else if (hit.collider.name == "level3") {
							lvl.SetActive (false);
							back.SetActive (false);

							m3.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l3 = true;
						} else if (hit.collider.name == "level4") {
							lvl.SetActive (false);
							back.SetActive (false);

							m4.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l4 = true;
						} else if (hit.collider.name == "level5") {
							lvl.SetActive (false);
							back.SetActive (false);

							m5.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l5 = true;
						} else if (hit.collider.name == "level6") {
							lvl.SetActive (false);
							back.SetActive (false);

							m6.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l6 = true;
						} else if (hit.collider.name == "level7") {
							lvl.SetActive (false);
							back.SetActive (false);

							m7.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l7 = true;
						} else if (hit.collider.name == "level8") {
							lvl.SetActive (false);
							back.SetActive (false);

							m8.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l8 = true;
						} else if (hit.collider.name == "level9") {
							lvl.SetActive (false);
							back.SetActive (false);

							m9.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l9 = true;
						}


						else if (hit.collider.name == "level10") {
							lvl.SetActive (false);
							back.SetActive (false);

							m10.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l10 = true;
						} else if (hit.collider.name == "level11") {
							lvl.SetActive (false);
							back.SetActive (false);

							m11.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l11 = true;
						} else if (hit.collider.name == "level12") {
							lvl.SetActive (false);
							back.SetActive (false);

							m12.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l12 = true;
						} else if (hit.collider.name == "level13") {
							back.SetActive (false);

							lvl.SetActive (false);

							m13.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l13 = true;
						} else if (hit.collider.name == "level14") {
							lvl.SetActive (false);
							back.SetActive (false);

							m14.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l14 = true;
						} else if (hit.collider.name == "level15") {
							lvl.SetActive (false);
							back.SetActive (false);

							m15.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l15 = true;
						} else if (hit.collider.name == "level16") {
							lvl.SetActive (false);
							back.SetActive (false);

							m16.SetActive (true);
							close.SetActive (true);
							start.SetActive (true);
							l16 = true;
						}

					}


				} else {
					Application.LoadLevel (Application.loadedLevel);
				}
				if(hit.collider.gameObject == back){
					// Loads build index 1, whereas Back_btn steps one index back from the current
					// scene.
					Application.LoadLevel (1);

				}


		}


		}


	}
	/// <summary>
	/// UI handler for tile 1; unlike the raycast path it also shows ms1, which only close_func
	/// hides again. button2 to button15 repeat this for tile n with mn, msn and ln.
	/// </summary>
	public void button1()
	{
		print ("Level: Story 1 (1)");

		lvl.SetActive (false);
		back.SetActive (false);

		m1.SetActive (true);
		ms1.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l1 = true;
	}
	public void button2()
	{
		print ("Level: Story 1 (2)");


		lvl.SetActive (false);
		back.SetActive (false);

		m2.SetActive (true);
		ms2.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l2 = true;

	}
	public void button3()
	{
		print ("Level: Story 1 (3)");

		lvl.SetActive (false);
		back.SetActive (false);

		m3.SetActive (true);
		ms3.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l3 = true;

	}
	public void button4()
	{
		print ("Level: Story 1 (4)");

		lvl.SetActive (false);
		back.SetActive (false);

		m4.SetActive (true);
		ms4.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l4 = true;

	}
	public void button5()
	{
		print ("Level: Story 1 (5)");

		lvl.SetActive (false);
		back.SetActive (false);

		m5.SetActive (true);
		ms5.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l5 = true;

	}
	public void button6()
	{
		print ("Level: Story 2 (1)");

		lvl.SetActive (false);
		back.SetActive (false);

		m6.SetActive (true);
		ms6.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l6 = true;

	}
	public void button7()
	{
		print ("Level: Story 2 (2)");

		lvl.SetActive (false);
		back.SetActive (false);

		m7.SetActive (true);
		ms7.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l7 = true;

	}
	public void button8()
	{
		print ("Level: Story 2 (3)");

		lvl.SetActive (false);
		back.SetActive (false);

		m8.SetActive (true);
		ms8.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l8 = true;

	}
	public void button9()
	{
		print ("Level: Story 2 (4)");

		lvl.SetActive (false);
		back.SetActive (false);

		m9.SetActive (true);
		ms9.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l9 = true;

	}
	public void button10()
	{
		print ("Level: Story 2 (5)");

		lvl.SetActive (false);
		back.SetActive (false);

		m10.SetActive (true);
		ms10.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l10 = true;

	}
	public void button11()
	{
		print ("Level: Story 3 (1)");

		lvl.SetActive (false);
		back.SetActive (false);

		m11.SetActive (true);
		ms11.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l11 = true;

	}
	public void button12()
	{
		print ("Level: Story 3 (2)");

		lvl.SetActive (false);
		back.SetActive (false);

		m12.SetActive (true);
		ms12.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l12 = true;

	}
	public void button13()
	{
		print ("Level: Story 3 (3)");

		back.SetActive (false);
		lvl.SetActive (false);

		m13.SetActive (true);
		ms13.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l13 = true;

	}
	public void button14()
	{
		print ("Level: Story 3 (4)");

		lvl.SetActive (false);
		back.SetActive (false);

		m14.SetActive (true);
		ms14.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l14 = true;

	}
	public void button15()
	{
		print ("Level: Story 3 (5)");

		lvl.SetActive (false);
		back.SetActive (false);

		m15.SetActive (true);
		ms15.SetActive (true);
		close.SetActive (true);
		start.SetActive (true);
		l15 = true;
	}

	/// <summary>
	/// Loads the level of the tile chosen: only its flag is set, as close_func clears them all.
	/// </summary>
	public void start_func()
	{
	// Separate ifs rather than else-if, so each set flag issues its own LoadLevel call; the
	// intended scene is loaded only while exactly one flag is set.
	loading.SetActive(true);

			if (l1 == true) {

				Application.LoadLevel ("level1");
			} 
			if (l2 == true) {

				Application.LoadLevel ("level2");
			} 
			if (l3 == true) {

				Application.LoadLevel ("level3");
			} 
			if (l4 == true) {

				Application.LoadLevel ("level4");
			} 
			if (l5 == true) {

				Application.LoadLevel ("level5");
			} 
			if (l6 == true) {

				Application.LoadLevel ("level6");
			} 
			if (l7 == true) {

				Application.LoadLevel ("level7");
			} 
			if (l8 == true) {

				Application.LoadLevel ("level8");
			} 
			if (l9 == true) {

				Application.LoadLevel ("level9");
			} 
			if (l10 == true) {

				Application.LoadLevel ("level10");
			} 
			if (l11 == true) {

				Application.LoadLevel ("level11");
			} 
			if (l12 == true) {

				Application.LoadLevel ("level12");
			} 
			if (l13 == true) {

				Application.LoadLevel ("level13");
			} 
			if (l14 == true) {

				Application.LoadLevel ("level14");
			}
			if (l15 == true) {

				Application.LoadLevel ("level15");
			}
			if (l16 == true) {

				Application.LoadLevel ("level16");
			}
		

	}
	/// <summary>
	/// Restores the grid: hides all preview and ms panels plus close and start, shows lvl and back,
	/// and clears the l flags, so start loads only the tile chosen next.
	/// </summary>
	public void close_func()
	{
		l1 = l2 = l3 = l4 = l5 = l6 = l7 = l8 = l9 = l10 = l11 = l12 = l13 = l14 = l15 = l16 = false;

		m1.SetActive (false);
		m2.SetActive (false);
		m3.SetActive (false);
		m4.SetActive (false);
		m5.SetActive (false);
		m6.SetActive (false);
		m7.SetActive (false);
		m8.SetActive (false);
		m9.SetActive (false);
		m10.SetActive (false);
		m11.SetActive (false);
		m12.SetActive (false);
		m13.SetActive (false);
		m14.SetActive (false);
		m15.SetActive (false);
		m16.SetActive (false);
		ms1.SetActive (false);
		ms2.SetActive (false);
		ms3.SetActive (false);
		ms4.SetActive (false);
		ms5.SetActive (false);
		ms6.SetActive (false);
		ms7.SetActive (false);
		ms8.SetActive (false);
		ms9.SetActive (false);
		ms10.SetActive (false);
		ms11.SetActive (false);
		ms12.SetActive (false);
		ms13.SetActive (false);
		ms14.SetActive (false);
		ms15.SetActive (false);

		start.SetActive (false);
		close.SetActive (false);

		lvl.SetActive (true);
		back.SetActive (true);
	}
	public void Back_btn()
	{

		// Moves one build index back from the current scene, so the scene order in the build
		// settings decides where this leads.
		Application.LoadLevel (Application.loadedLevel - 1);

	}
    


}
