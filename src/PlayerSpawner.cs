using UnityEngine;
using System.Collections;

/// <summary>
/// Survival mode: spawns the player's helpers, one per spawnWait, at the points tagged "Player spawn
/// position" in turn.
/// </summary>
public class PlayerSpawner : MonoBehaviour {

	public GameObject[] Helpers;
	public int helperCount;
	public float spawnWait;

	GameObject helperParent;
	GameObject[] spawnObjects;

	void Awake () {
		helperParent = new GameObject ("Helpers");
		spawnObjects = GameObject.FindGameObjectsWithTag ("Player spawn position");
	}

	IEnumerator Start () {
		for (int i = 0; i < helperCount; i++) {
			Transform point = spawnObjects [i % spawnObjects.Length].transform;
			GameObject newHelper = Instantiate (Helpers [Random.Range (0, Helpers.Length)], point.position, point.rotation);
			newHelper.transform.parent = helperParent.transform;
			yield return new WaitForSeconds (spawnWait);
		}
	}
}
