/*
 * Builds a results screen for six countries. On start it reads each country's score from
 * ScoreMeter, sorts the scores from lowest to highest, writes each score into that country's text
 * label and slider, and tweens each country's slide to a vertical slot by rank. The shared counter
 * holds the next free slot, so the order in which sortData visits the countries decides where each
 * one lands. Four seconds after the tweens start, the coroutine sets Time.timeScale to zero and
 * freezes scaled game time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ScoreScreen : MonoBehaviour
{
    /// <summary>
    /// Score labels; each RectTransform must carry a Text component, which sortData fetches and
    /// overwrites with the country's score.
    /// </summary>
    public RectTransform Pakistan;
    public RectTransform China;
    public RectTransform Rusia;
    public RectTransform UK;
    public RectTransform Srilanka;
    public RectTransform India;

    /// <summary>
    /// Rows that iTween moves to show rank; only their local y changes.
    /// </summary>
    public GameObject PakSlide;
    public GameObject ChinaSlide;
    public GameObject RusiaSlide;
    public GameObject UKSlide;
    public GameObject SrilankaSlide;
    public GameObject IndiaSlide;

    /// <summary>
    /// Each of these must carry a Slider whose value is set to the raw score, so the Slider's min
    /// and max decide how full a given score looks.
    /// </summary>
    public RectTransform PakSlider;
    public RectTransform ChinaSlider;
    public RectTransform RusiaSlider;
    public RectTransform UKSlider;
    public RectTransform SrilankaSlider;
    public RectTransform IndiaSlider;
    /// <summary>
    /// Next rank slot, from 1 for the lowest score up to 6 for the highest; it reaches 7 once all
    /// six countries are placed.
    /// </summary>
    int counter = 1;

    void Start () 
    {
        // Reset here so a reloaded scene starts again at the bottom slot.
        counter = 1;
        StartCoroutine (positionSlides ());
    }

    void Update () 
    {

    }

    /// <summary>
    /// Runs sortData in one go on the first frame, then waits four seconds of scaled time so the
    /// tweens can play before time is frozen.
    /// </summary>
    IEnumerator positionSlides ()
    {
        sortData ();
        yield return new WaitForSeconds (4);
        // A timeScale of zero pauses all scaled-time motion for every object, not just this
        // screen, and it stays zero until some code sets it again.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Reads the six scores, orders them and places each country; a country's slot comes only from
    /// its position in the sorted sequence, not from the size of its score.
    /// </summary>
    void sortData ()
    {
        // Keys must match the case labels below exactly; a key with no matching case would be
        // logged but not placed, and because counter would not advance, its slot would go to the
        // next country.
        Dictionary<string,int> meterData =new Dictionary<string,int>(5);
        meterData.Add ("Pakistan",  ScoreMeter.Pakistan);
        meterData.Add ("China",     ScoreMeter.China);
        meterData.Add ("Rusia",     ScoreMeter.Rusia);
        meterData.Add ("UK",        ScoreMeter.UK);
        meterData.Add ("Srilanka",  ScoreMeter.Srilanka);
        meterData.Add ("India",     ScoreMeter.India);

        // Ascending order puts the lowest score first, so it gets slot 1 (y -152) and the highest
        // gets slot 6 (y 15); the query runs lazily when the foreach below enumerates it.
        var sortedMeterData = from pair in meterData orderby pair.Value ascending select pair;

        // Each pass writes the score to the label and slider, then moves that country's slide to
        // the slot named by counter and advances counter by one.
        foreach (KeyValuePair<string, int> item in sortedMeterData) 
        {
            Debug.LogFormat("{0}: {1}", item.Key, item.Value);
            switch (item.Key) 
            {
                case "Pakistan":
                    Pakistan.GetComponent<Text> ().text=item.Value.ToString();
                    PakSlider.GetComponent<Slider>().value = item.Value;
                    // Slot table by rank: 1 is y -152, 2 is -119, 3 is -86, 4 is -52, 5 is -19 and
                    // 6 is 15, about 33 to 34 units apart; a counter above 6 matches no case and
                    // leaves the slide where it is.
                    switch (counter) 
                    {
                        case 1 :
                            // islocal makes the y target relative to the slide's parent, and with
                            // a speed given, the tween's length depends on how far the slide has
                            // to travel.
                            iTween.MoveTo (PakSlide, iTween.Hash ("y", -152.0f, "speed", 35, "islocal", true));
                            // Advancing counter inside each case is what hands the next slot to
                            // the next country in sorted order.
                            counter=2;
                            break;
                        case 2 :
                            iTween.MoveTo (PakSlide, iTween.Hash ("y", -119.0f, "speed", 35, "islocal", true));
                            counter=3;
                            break;
                        case 3 :
                            iTween.MoveTo (PakSlide, iTween.Hash ("y", -86.0f, "speed", 35, "islocal", true));
                            counter=4;
                            break;
                        case 4 :
                            iTween.MoveTo (PakSlide, iTween.Hash ("y", -52.0f, "speed", 35, "islocal", true));
                            counter=5;
                            break;
                        case 5 :
                            iTween.MoveTo (PakSlide, iTween.Hash ("y", -19.0f, "speed", 35, "islocal", true));
                            counter=6;
                            break;
                        case 6:
                            // Slot 6 is the top row and goes to the last country in sorted order;
                            // counter then becomes 7.
                            iTween.MoveTo (PakSlide, iTween.Hash ("y", 15.0f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;
                    }
                    break;
                // Same steps as Pakistan: for example, with scores Pakistan 2, China 5, Rusia 1,
                // UK 4, Srilanka 3 and India 6, the order is Rusia, Pakistan, Srilanka, UK, China,
                // India, so China is visited fifth, finds counter 5 and moves to y -19.
                case "China":
                    China.GetComponent<Text> ().text=item.Value.ToString();
                    // The Slider clamps the value to its own range, so the label can show a larger
                    // number than the bar.
                    ChinaSlider.GetComponent <Slider> ().value=item.Value;
                    switch (counter) 
                    {
                        case 1 :
                            iTween.MoveTo (ChinaSlide, iTween.Hash ("y", -152.0f, "speed", 35, "islocal", true));
                            counter=2;
                            break;
                        case 2 :
                            iTween.MoveTo (ChinaSlide, iTween.Hash ("y", -119.0f, "speed", 35, "islocal", true));
                            counter=3;
                            break;
                        case 3 :
                            iTween.MoveTo (ChinaSlide, iTween.Hash ("y", -86.0f, "speed", 35, "islocal", true));
                            counter=4;
                            break;
                        case 4 :
                            iTween.MoveTo (ChinaSlide, iTween.Hash ("y", -52.0f, "speed", 35, "islocal", true));
                            counter=5;
                            break;
                        case 5 :
                            iTween.MoveTo (ChinaSlide, iTween.Hash ("y", -19.0f, "speed", 35, "islocal", true));
                            counter=6;
                            break;
                        case 6:
                            iTween.MoveTo (ChinaSlide, iTween.Hash ("y", 15.0f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;
                    }
                    break;
                case "Rusia":
                    Rusia.GetComponent<Text> ().text=item.Value.ToString();
                    RusiaSlider.GetComponent <Slider>().value=item.Value;
                    switch (counter) 
                    {
                        case 1 :
                            iTween.MoveTo (RusiaSlide, iTween.Hash ("y", -152.0f, "speed", 35, "islocal", true));
                            counter=2;
                            break;
                        case 2 :
                            iTween.MoveTo (RusiaSlide, iTween.Hash ("y", -119.0f, "speed", 35, "islocal", true));
                            counter=3;
                            break;
                        case 3 :
                            iTween.MoveTo (RusiaSlide, iTween.Hash ("y", -86.0f, "speed", 35, "islocal", true));
                            counter=4;
                            break;
                        case 4 :
                            iTween.MoveTo (RusiaSlide, iTween.Hash ("y", -52.0f, "speed", 35, "islocal", true));
                            counter=5;
                            break;
                        case 5:
                            iTween.MoveTo (RusiaSlide, iTween.Hash ("y", -19.0f, "speed", 35, "islocal", true));
                            counter=6;
                            break;
                        case 6:
                            iTween.MoveTo (RusiaSlide, iTween.Hash ("y", 15.0f, "speed", 35, "islocal", true));
                            counter = 7;
                             break;
                    }
                    break;
                case "UK":
                    UK.GetComponent<Text> ().text=item.Value.ToString();
                    UKSlider.GetComponent <Slider>().value=item.Value;
                    switch (counter) 
                    {
                        case 1:
                            iTween.MoveTo (UKSlide, iTween.Hash ("y", -152.0f, "speed", 35, "islocal", true));
                            counter=2;
                            break;
                        case 2 :
                            iTween.MoveTo (UKSlide, iTween.Hash ("y", -119.0f, "speed", 35, "islocal", true));
                            counter=3;
                            break;
                        case 3 :
                            iTween.MoveTo (UKSlide, iTween.Hash ("y", -86.0f, "speed", 35, "islocal", true));
                            counter=4;
                            break;
                        case 4:
                            iTween.MoveTo (UKSlide, iTween.Hash ("y", -52.0f, "speed", 35, "islocal", true));
                            counter=5;
                            break;
                        case 5:
                            iTween.MoveTo (UKSlide, iTween.Hash ("y", -19.0f, "speed", 35, "islocal", true));
                            counter=6;
                            break;
                        case 6:
                            iTween.MoveTo (UKSlide, iTween.Hash ("y", 15.0f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;
                    }
                    break;
                case "Srilanka":
                    Srilanka.GetComponent<Text> ().text=item.Value.ToString();
                    SrilankaSlider.GetComponent <Slider>().value=item.Value;
                    switch (counter) 
                    {
                        case 1 :
                            iTween.MoveTo (SrilankaSlide, iTween.Hash ("y", -152.0f, "speed", 35, "islocal", true));
                            counter=2;
                            break;
                        case 2 :
                            iTween.MoveTo (SrilankaSlide, iTween.Hash ("y", -119.0f, "speed", 35, "islocal", true));
                            counter=3;
                            break;
                        case 3 :
                            iTween.MoveTo (SrilankaSlide, iTween.Hash ("y", -86.0f, "speed", 35, "islocal", true));
                            counter=4;
                            break;
                        case 4 :
                            iTween.MoveTo (SrilankaSlide, iTween.Hash ("y", -52.0f, "speed", 35, "islocal", true));
                            counter=5;
                            break;
                        case 5 :
                            iTween.MoveTo (SrilankaSlide, iTween.Hash ("y", -19.0f, "speed", 35, "islocal", true));
                            counter=6;
                            break;
                        case 6:
                            iTween.MoveTo (SrilankaSlide, iTween.Hash ("y", 15.0f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;
                    }
                    break;
                case "India":
                    // India sets its slider before its label; neither write depends on the other,
                    // so the order has no effect.
                    IndiaSlider.GetComponent <Slider>().value=item.Value;
                    India.GetComponent<Text> ().text=item.Value.ToString();
                    switch (counter) 
                    {
                        case 1 :
                            iTween.MoveTo (IndiaSlide, iTween.Hash ("y", -152.0f, "speed", 35, "islocal", true));
                            counter=2;
                            break;
                        case 2 :
                            iTween.MoveTo (IndiaSlide, iTween.Hash ("y", -119.0f, "speed", 35, "islocal", true));
                            counter=3;
                            break;
                        case 3 :
                            iTween.MoveTo (IndiaSlide, iTween.Hash ("y", -86.0f, "speed", 35, "islocal", true));
                            counter=4;
                            break;
                        case 4 :
                            iTween.MoveTo (IndiaSlide, iTween.Hash ("y", -52.0f, "speed", 35, "islocal", true));
                            counter=5;
                            break;
                        case 5 :
                            iTween.MoveTo (IndiaSlide, iTween.Hash ("y", -19.0f, "speed", 35, "islocal", true));
                            counter=6;
                            break;
                        case 6:
                            // Whichever country is visited last lands here, so India reaches slot
                            // 6 only when it is last in the sorted order.
                            iTween.MoveTo (IndiaSlide, iTween.Hash ("y", 15.0f, "speed", 35, "islocal", true));
                            counter = 7;
                            break;
                    }
                    break;
            }
        }
    }
}
