/*
 * Checks the menu scenes: the main menu at index 0, machine selection at index 1 and the two level
 * selection scripts at index 2. Each scene is a camera plus Touch colliders placed along x, so
 * Engine.Click at a given x presses the matching button, while Fill supplies inactive image
 * objects for the panels a script expects. Results are read from the loaded scene index or name,
 * PlayerPrefs, object states and, for ad and platform calls, the console output captured by Log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 5: the main menu, the machine selection and the two level selection screens.
public class MenuTests : GameTest {
	/// <summary>
	/// Buttons sit at x = 0, 2 and 4; each gets a SpriteRenderer because the tests watch its
	/// colour.
	/// </summary>
	MainMenuButtonScript Menu () {
		GameObject camera = Camera ();
		MainMenuButtonScript menu = camera.AddComponent<MainMenuButtonScript> ();
		menu.playButton = Touch ("play", camera, 0);
		menu.moreButton = Touch ("more", camera, 2);
		menu.exitButton = Touch ("exit", camera, 4);
		foreach (GameObject button in new GameObject[] { menu.playButton, menu.moreButton, menu.exitButton }) {
			button.AddComponent<SpriteRenderer> ();
		}
		return menu;
	}

	/// <summary>
	/// Loading the menu logs an interstitial and a banner request. A click on play greys it for
	/// under 0.2 s, and the scene moves from index 0 to index 2 between 0.48 and 0.5 s after the
	/// click.
	/// </summary>
	[Fact]
	public void MainMenuPlayGreysTheButtonAndLoadsTwoScenesOn () {
		MainMenuButtonScript menu = null;
		string log = Log (() => Load (0, () => menu = Menu ()));
		Assert.Contains ("Chartboost.showInterstitial Default: shown", log);
		Assert.Contains ("GoogleMobileAdsDemoScript.RequestBanner", log);
		Engine.Click (0, 0);
		Engine.Step ();
		Assert.Equal (Color.gray, menu.playButton.GetComponent<SpriteRenderer> ().color);
		Engine.Run (0.2f);
		Assert.Equal (Color.white, menu.playButton.GetComponent<SpriteRenderer> ().color);
		Engine.Run (0.28f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.02f);
		Assert.Equal (2, Application.loadedLevel);
	}

	/// <summary>
	/// On Android, the more click at x = 2, the exit click at x = 4 and the Escape key-up between
	/// them log the ad and exit dialog calls below, and none of them changes the scene.
	/// </summary>
	[Fact]
	public void MainMenuMoreExitAndTheAndroidBackKey () {
		Application.platform = RuntimePlatform.Android;
		string log = Log (() => {
			Load (0, () => Menu ());
			Engine.Click (2, 0);
			Engine.Step ();
			Engine.Click (4, 0);
			Engine.KeyUp (KeyCode.Escape);
			Engine.Step ();
		});
		Assert.Contains ("AndroidJavaObject com.unity.exitdialog.MainActivity.CreateExitDialog", log);
		Assert.Contains ("AdNetwork.moreAppsLink", log);
		Assert.Contains ("AdNetwork.SendFeedbackMail", log);
		Assert.Contains ("GoogleMobileAdsDemoScript.ShowInterstitial: shown", log);
		Assert.Contains ("AndroidJavaObject com.unity.exitdialog.MainActivity.ShowExitDialog", log);
		Assert.Equal (0, Application.loadedLevel);
	}

	/// <summary>
	/// With 500 cash, two left clicks reach a machine priced 1000; Select there keeps index 1 and
	/// shows the lock, price and third-machine objects. After one right click Select loads index 2.
	/// </summary>
	[Fact]
	public void MachineSelectionLocksMachinesAboveTheCash () {
		PlayerPrefs.SetInt ("myCash", 500);
		excavatorselectionscript selection = null;
		Load (1, () => {
			GameObject camera = Camera ();
			selection = Fill (camera.AddComponent<excavatorselectionscript> ());
			selection.left = Touch ("left", camera, 0);
			selection.right = Touch ("right", camera, 2);
			Touch ("Select", camera, 4);
			selection.prices = Make ("prices").AddComponent<TextMesh> ();
			selection.totalSCore = Make ("total").AddComponent<TextMesh> ();
		});
		Assert.Equal ("500", selection.totalSCore.text);
		Engine.Click (0, 0);
		Engine.Step ();
		Engine.Click (0, 0);
		Engine.Step ();
		Engine.Click (4, 0);
		Engine.Step ();
		Assert.Equal ("1000 $", selection.prices.text);
		Assert.True (selection.textLocked.activeSelf && selection.prizeObj.activeSelf && selection.three.activeSelf);
		Assert.Equal (1, Application.loadedLevel);
		Engine.Click (2, 0);
		Engine.Step ();
		Engine.Click (4, 0);
		Engine.Step ();
		Assert.Equal (2, Application.loadedLevel);
	}

	/// <summary>
	/// Back at x = 0 loads index 0.
	/// </summary>
	[Fact]
	public void MachineSelectionBackLoadsTheSceneBefore () {
		Load (1, () => {
			GameObject camera = Camera ();
			excavatorselectionscript selection = Fill (camera.AddComponent<excavatorselectionscript> ());
			selection.prices = Make ("prices").AddComponent<TextMesh> ();
			selection.totalSCore = Make ("total").AddComponent<TextMesh> ();
			Touch ("Back", camera, 0);
		});
		Engine.Click (0, 0);
		Engine.Step ();
		Assert.Equal (0, Application.loadedLevel);
	}

	/// <summary>
	/// Fifteen tiles start with disabled Buttons and a lock child each, so the tests can see which
	/// tiles the script opens.
	/// </summary>
	LevelSelection1 Tiles () {
		Camera ();
		LevelSelection1 tiles = Fill (Make ("tiles").AddComponent<LevelSelection1> ());
		tiles.levels = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			tiles.levels [i] = Make ("tile" + i);
			tiles.levels [i].AddComponent<Button> ().enabled = false;
			tiles.levels [i].AddComponent<Image> ();
			Make ("lock", tiles.levels [i]);
		}
		return tiles;
	}

	/// <summary>
	/// With LevelOpen 3, tiles 0 to 2 are enabled without locks and tile 3 stays locked. button4
	/// shows loading, hides tile 4's image and after a Step loads index 7 (level5).
	/// </summary>
	[Fact]
	public void TileSelectionOpensTheSavedTilesAndLoadsATile () {
		PlayerPrefs.SetInt ("LevelOpen", 3);
		LevelSelection1 tiles = null;
		Load (2, () => tiles = Tiles ());
		for (int i = 0; i < 4; i++) {
			Assert.Equal (i < 3, tiles.levels [i].GetComponent<Button> ().enabled);
			Assert.Equal (i >= 3, tiles.levels [i].transform.GetChild (0).gameObject.activeSelf);
		}
		tiles.button4 ();
		Assert.True (tiles.loading.activeSelf);
		Assert.False (tiles.levels [4].GetComponent<Image> ().enabled);
		Engine.Step ();
		Assert.Equal (7, Application.loadedLevel);
	}

	/// <summary>
	/// Without a LevelOpen set by the test, loading stores 1. A saved 16 is capped to 15, the tile
	/// count; button(6) stores 6 in the static levelNum, and the Android Escape key goes back to
	/// index 0.
	/// </summary>
	[Fact]
	public void TileSelectionKeepsLevelOpenWithinTheTilesAndGoesBack () {
		LevelSelection1 tiles = null;
		Load (2, () => tiles = Tiles ());
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		PlayerPrefs.SetInt ("LevelOpen", 16);
		Load (2, () => tiles = Tiles ());
		Assert.Equal (15, tiles.levelOpen);
		tiles.button (6);
		Assert.Equal (6, LevelSelection1.levelNum);
		Assert.True (tiles.loading.activeSelf);
		Application.platform = RuntimePlatform.Android;
		Engine.KeyUp (KeyCode.Escape);
		Engine.Step ();
		Assert.Equal (0, Application.loadedLevel);
	}

	/// <summary>
	/// Index 2 is itself level0, so two Steps later the scene has not changed yet while the bar
	/// reads 0.5; the next Step loads level2.
	/// </summary>
	[Fact]
	public void LoadingBarLoadsTheChosenLevel () {
		LevelSelection1.levelNum = 2;
		Image fill = null;
		Load (2, () => {
			fill = Make ("bar").AddComponent<Image> ();
			fill.gameObject.AddComponent<RectTransform> ();
			fill.gameObject.AddComponent<loadingbar> ();
		});
		Engine.Step ();
		Engine.Step ();
		Assert.Equal ("level0", Application.loadedLevelName);
		Assert.Equal (0.5f, fill.fillAmount);
		Engine.Step ();
		Assert.Equal ("level2", Application.loadedLevelName);
	}

	/// <summary>
	/// level40 would be index 42, past the 23-entry build list, so the load is logged as failing,
	/// the scene stays at index 2 and the bar stays empty.
	/// </summary>
	[Fact]
	public void LoadingBarStaysEmptyForALevelNotBuilt () {
		LevelSelection1.levelNum = 40;
		Image fill = null;
		string log = Log (() => Load (2, () => {
			fill = Make ("bar").AddComponent<Image> ();
			fill.gameObject.AddComponent<RectTransform> ();
			fill.gameObject.AddComponent<loadingbar> ();
		}));
		Engine.Run (1);
		Assert.Contains ("'level40' is not in the build list", log);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (0, fill.fillAmount);
	}

	/// <summary>
	/// Seven level touches sit under lvl at x = 2 to 14, and back, close and start at x = -8, -10
	/// and -12. lvl and back start active so the tests can see a preview hide them.
	/// </summary>
	LevelSelection Preview () {
		Camera ();
		LevelSelection selection = Fill (Make ("selection").AddComponent<LevelSelection> ());
		selection.lvl.SetActive (true);
		selection.back.SetActive (true);
		selection.levels = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			selection.levels [i] = Make ("tile");
			selection.levels [i].AddComponent<Button> ().enabled = false;
		}
		for (int i = 1; i <= 7; i++) {
			Touch ("level" + i, selection.lvl, 2 * i);
		}
		GameObject[] touches = { selection.back, selection.close, selection.start };
		for (int i = 0; i < 3; i++) {
			touches [i].AddComponent<Collider> ();
			touches [i].transform.position = new Vector3 (-8 - 2 * i, 0, 5);
		}
		return selection;
	}

	/// <summary>
	/// x = 6 is the level3 touch: it opens preview m3 with close and start and hides lvl and back.
	/// Close at -10 restores lvl, then x = 10 (level5) and start at -12 load the scene named
	/// level5.
	/// </summary>
	[Fact]
	public void PreviewSelectionStartsTheTileChosenAfterAClose () {
		LevelSelection selection = null;
		Load (2, () => selection = Preview ());
		Engine.Click (6, 0);
		Engine.Step ();
		Assert.True (selection.m3.activeSelf && selection.close.activeSelf && selection.start.activeSelf);
		Assert.False (selection.lvl.activeSelf || selection.back.activeSelf);
		Engine.Click (-10, 0);
		Engine.Step ();
		Assert.True (selection.lvl.activeSelf && !selection.m3.activeSelf && !selection.start.activeSelf);
		Engine.Click (10, 0);
		Engine.Step ();
		Engine.Click (-12, 0);
		Engine.Step ();
		Assert.Equal ("level5", Application.loadedLevelName);
	}

	/// <summary>
	/// The two saved flags enable buttons 11 and 9 while 12 stays off. button7 shows ms7,
	/// close_func hides it, and button2 with start_func loads level2; on a fresh load back at x =
	/// -8 goes to index 1.
	/// </summary>
	[Fact]
	public void PreviewSelectionButtonsSavedFlagsAndBack () {
		PlayerPrefs.SetInt ("LevelOpenBoos_lvl1", 1);
		PlayerPrefs.SetInt ("LevelOpenZoom_lvl4", 1);
		LevelSelection selection = null;
		Load (2, () => selection = Preview ());
		Assert.True (selection.levels [11].GetComponent<Button> ().enabled && selection.levels [9].GetComponent<Button> ().enabled);
		Assert.False (selection.levels [12].GetComponent<Button> ().enabled);
		selection.button7 ();
		Assert.True (selection.ms7.activeSelf);
		selection.close_func ();
		Assert.False (selection.ms7.activeSelf);
		selection.button2 ();
		selection.start_func ();
		Engine.Step ();
		Assert.Equal ("level2", Application.loadedLevelName);
		Load (2, () => selection = Preview ());
		Engine.Click (-8, 0);
		Engine.Step ();
		Assert.Equal (1, Application.loadedLevel);
	}
}
