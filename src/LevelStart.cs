/*
 * Runs a level's intro: Start launches a cutscene coroutine for levels 6, 13 and 15, plus a timer
 * coroutine that brings in the mission panel after levelStartTime seconds. skip() stops the
 * cutscenes, sets isSkipped so the timer does nothing when its wait ends, and scales Md2 in
 * itself. On both paths, iTween's oncomplete calls enableMission, which turns on the Missions
 * component under Md2. Coroutines are started by name so that skip can stop them by the same
 * names.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelStart : MonoBehaviour {
	public GameObject Md;
	public GameObject Md2;
	/// <summary>
	/// Static, so it outlives a scene load; Start clears it each time a level begins.
	/// </summary>
	public static bool isSkipped = false;

	public GameObject btn_skip;
	public GameObject fighter;
	public GameObject man;
	public GameObject boy;
	public GameObject wolf;
	AudioSource audio;

	public Material[] newMaterial;

	public AudioClip reactSound;
	public AudioClip punchSound;	
	public AudioClip deathSound;
	public float levelStartTime;
	/// <summary>
	/// Set in the Inspector and compared against 6, 13 and 15; it is not read from the scene index.
	/// </summary>
	public int levelNum;
	// Use this for initialization
	void Start () {
		isSkipped = false;
		audio = GetComponent<AudioSource>();
		if (levelNum == 6) {
						StartCoroutine("level6Video");			
				}
		if (levelNum == 13) {			
			StartCoroutine("level13Video");			
		}
		if (levelNum == 15) {
			StartCoroutine("level15Video");		
		}
		// skip does not stop this coroutine, so levelStart checks isSkipped after its wait to
		// avoid scaling Md2 in a second time.
		StartCoroutine("levelStart");

	}
	
	// Update is called once per frame
	void Update () {
	}
	public void skip(){
		btn_skip.SetActive(false);
		StopCoroutine("level6Video");
		StopCoroutine("level13Video");
		StopCoroutine("level15Video");
		isSkipped = true;
		iTween.ScaleTo(Md2, iTween.Hash ("time", 0.5, "x", 1f, "y", 1f, "islocal", true, "easeType", iTween.EaseType.spring, "oncompletetarget", gameObject, "oncomplete", "enableMission"));
	}
	IEnumerator enableMission(){
		yield return new WaitForSeconds (0.0f);
		Md2.GetComponentInChildren<Missions> ().enabled = true;
	}
	IEnumerator levelStart(){
		yield return new WaitForSeconds (levelStartTime);		
		// Level 1 slides Md to local x 0 and never calls enableMission; every other level scales
		// Md2 up over 1 s.
		if (!isSkipped) {
			btn_skip.SetActive(false);
			if (levelNum == 1) {		
				iTween.MoveTo(Md ,iTween.Hash ("x", 0, "time", 1.5f,"islocal", true, "easetype", iTween.EaseType.easeOutBounce)); 
			} else {				
				iTween.ScaleTo(Md2, iTween.Hash ("time", 1f, "x", 1f, "y", 1f, "islocal", true, "easeType", iTween.EaseType.spring, "oncompletetarget", gameObject, "oncomplete", "enableMission"));
			}
			yield return new WaitForSeconds (0.5f);
			// Half a second after the panel starts to appear, this disables the TimeController on
			// the MainCamera-tagged object.
			GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = false; 		
		}
	}
	IEnumerator level6Video(){
		yield return new WaitForSeconds(6.5f);
		Instantiate (man, boy.transform.position, boy.transform.rotation);
		Destroy (boy);
		// GetChild(4) is the wolf's fifth child; all of its materials are replaced with
		// newMaterial.
		wolf.transform.GetChild (4).GetComponent<SkinnedMeshRenderer> ().materials = newMaterial; 
	}
	IEnumerator level13Video(){
		yield return new WaitForSeconds(5f);
		Instantiate (boy, man.transform.position, man.transform.rotation);
		Destroy (man);
	}
	IEnumerator level15Video(){
		yield return new WaitForSeconds(2f);
		// SendMessageUpwards calls SetTar6 on the camera's components and on those of its parents.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar6"); 
		yield return new WaitForSeconds(3f);
		Instantiate (boy, man.transform.position, man.transform.rotation);
		Destroy (man);
	}
}
