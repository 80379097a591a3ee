/*
 * Types a mission briefing into a UI Text one character at a time, with a click sound for each
 * letter. Start picks a sentence by scene index and starts typing it at 0.1 s per letter. Each
 * MissionCorutine step waits, plays the clip, appends one character through missionOne, then
 * starts a fresh copy of itself. The chain ends once missionOne sets isMissionTyping, which also
 * schedules DeActiveUIlable to hide the text 2 s later. The overload with no parameters types
 * mission2 the same way after resetting the index and text, and hides it after 5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Missions : MonoBehaviour {
	public AudioClip clip;
	/// <summary>
	/// Position of the next character to type; both typers share it, and only the overload with no
	/// parameters resets it to 0.
	/// </summary>
	private int letterIndex;
	public RectTransform missionText;
	public AudioSource audioSource;
	public bool isMissionTyping = false;
	/// <summary>
	/// Stays empty outside scenes 3 to 17, in which case Start types nothing.
	/// </summary>
	private string mission1 = string.Empty;
    private string mission2 = "Criminal is Breaking Out his Gang Members";

    // Use this for initialization
    void Start()
    {
        // Scene indices 3 to 17 each have their own sentence; any other scene leaves the text as
        // it is.
        if (Application.loadedLevel == 3)
        {

            mission1 = "Find and pick gun, kill and eat animal for survival.";
            StartMissionMessage(0.1f,mission1);
        }
        else if (Application.loadedLevel == 4)
        {
            mission1 = "zombies everywhere in the city, kill dead man.";
            StartMissionMessage(0.1f, mission1);
        }
        else if (Application.loadedLevel == 5)
        {            
            mission1 = "go inside the building, kill zombies and clear virus from the city.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 6)
        {            
            mission1 = "kill zombies and run out side the black shadows for survival.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 7)
        {            
            mission1 = "Find animal in the city, hunt animal for food.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 8)
        {            
            mission1 = "zombies attack on your patner dog, kill zombies";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 9)
        {            
			mission1 = "Find medical box for dog, save dog's life.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 10)
        {            
			mission1 = "kill zombies and capture one live zombie for research.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 11)
        {            
			mission1 = "in this dangerous city, vampire also exist, kill all of them";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 12)
        {            
			mission1 = "bad news, vampire kill the dog, kill all the vampire and clear the city.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 13)
        {            
			mission1 = "For antibiotic, find antibiotic serum and save the city. kill zombie those are in your way";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 14)
        {            
			mission1 = "virus spread fast, zombies team attack, run inside your house, save your life";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 15)
        {            
			mission1 = "zombies attack on your house, face and kill all of them.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 16)
        {            
			mission1 = "zombies break house door, kill them and hide into the room.";
            StartMissionMessage(0.1f, mission1);
        }
		else if (Application.loadedLevel == 17)
        {            
			mission1 = "you are genious, you make antibiotic for zombie, you save zombie life, but other zombie kill you, you are only the legend.";
            StartMissionMessage(0.1f, mission1);
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void StartMissionMessage(float showtime,string str){
		// Ends any typing chain still running on this component before a new one starts.
		StopAllCoroutines();
		missionText.GetComponent<Text> ().gameObject.SetActive (true);
		// The typing coroutines run only while this is false, so it must be cleared or nothing
		// would be typed.
		isMissionTyping = false;
		StartCoroutine (MissionCorutine (showtime,str));
	}

	public void StartMissionMessage(){
		letterIndex = 0;
		missionText.GetComponent<Text> ().text = "";
		missionText.GetComponent<Text> ().gameObject.SetActive (true);
		isMissionTyping = false;
		StartCoroutine (MissionCorutine2 (mission2));
	}
	
	IEnumerator MissionCorutine(float  t,string str){
		
		// The flag is checked on entry, before the wait, so a chain whose string has finished ends
		// at once.
		if (isMissionTyping == false) {
			yield return new WaitForSeconds(t);
			audioSource.GetComponent<AudioSource>().PlayOneShot(clip);
			missionOne(str);		
			// Each step starts a new coroutine instead of looping; StopAllCoroutines is what
			// cancels whichever step is current.
			StartCoroutine(MissionCorutine(t,str));
		}
	}

	IEnumerator MissionCorutine2(string str){
		
		if (isMissionTyping == false) {
			yield return new WaitForSeconds(0.1f);
			audioSource.GetComponent<AudioSource>().PlayOneShot(clip);
			missionTwo(str);		
			// Same chain as MissionCorutine but with a fixed 0.1 s step.
			StartCoroutine(MissionCorutine2(str));
		}
	}

	public void missionOne(string st){
		
		// For a 10-character string, ten calls append letters, and the eleventh sets the flag and
		// schedules the hide, so typing takes about 1.1 s at 0.1 s per step.
		if (letterIndex < st.Length) {
			missionText.GetComponent<Text>().text=missionText.GetComponent<Text>().text+mission1[letterIndex];
			letterIndex++;
		} else {
			isMissionTyping = true;
			// Invoke waits in scaled time, so the hide is delayed while timeScale is 0.
			Invoke("DeActiveUIlable",2f);
		}
	}
	
	public void missionTwo(string st){
		
		if (letterIndex < st.Length) {
			missionText.GetComponent<Text>().text=missionText.GetComponent<Text>().text+mission2[letterIndex];
			letterIndex++;
		} else {
			isMissionTyping = true;
			// The second message stays on screen for 5 s after its last letter, against 2 s for
			// the first.
			Invoke("DeActiveUIlable",5f);
		}
	}

	void DeActiveUIlable(){
		// The next StartMissionMessage call makes the text active again.
		missionText.gameObject.SetActive (false);
	}
}
