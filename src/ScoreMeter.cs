/*
 * Keeps static per-country kill counts that addScore raises by object name; Start sets them to
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreMeter : MonoBehaviour
{
	public static int Pakistan;
	public static int India;
	public static int Srilanka;
	public static int China;
	public static int Rusia;
	public static int UK;

	private static Dictionary<string, int> dq;

	// Use this for initialization
	void Start()
	{
		Pakistan = 0;
		India = 0;
		Srilanka = 0;
		China = 0;
		UK = 0;
		Rusia = 0;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void addScore(string playerName) 
	{

		// Instantiated objects carry a (Clone) suffix, so those names match spawned countries;
		// Pakistan is matched without it, and any other name changes nothing.
		switch (playerName) {
		case "Pakistan":
			Pakistan++;
			break;
		case "India(Clone)":
			India++;
			break;
		case "Srilanka(Clone)":
			Srilanka++;
			break;
		case "China(Clone)":
			China++;
			break;
		case "Rusia(Clone)":
			Rusia++;
			break;
		case "UK(Clone)":
			UK++;
			break;
		}
			
	}
}
