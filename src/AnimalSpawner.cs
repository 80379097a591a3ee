/*
 * Spawns animals one at a time at spawn points found by tag, giving each its own path copy and
 * parenting both under an "Animals" object. The SpawnWaves coroutine runs while animalCount is
 * positive: it spawns an animal, waits spawnWait seconds, then lowers the count. Spawn points are
 * visited in order and wrap back to 0, or are picked at random when randomSpawnPositions is set.
 * Update starts a new wave of 5 once the count is used up and no object tagged "animal" is left.
 */
using UnityEngine;
using System.Collections;

public class AnimalSpawner : MonoBehaviour
{
	public GameObject Player;
	public GameObject[] animals;
	public SWS.PathManager[] Paths;

	public int animalCount;
	public float spawnWait;
	public bool randomSpawnPositions;

	GameObject animalParent;
	GameObject[] spawnObjects;

	private int currentSpawnPosition;

	// Use this for initialization
	void Awake ()
	{
		animalParent = new GameObject ("Animals");
		// This runs once in Awake, so only the spawn points present at that moment are used;
		// currentSpawnPosition indexes this array.
		spawnObjects = GameObject.FindGameObjectsWithTag ("Animal spawn position");
	}

	void Start ()
	{
		currentSpawnPosition = 0;		
		StartCoroutine (SpawnWaves ());
	}

	void Update ()
	{
		if (!GameObject.FindWithTag ("animal") && animalCount <= 0) {
			// Setting animalCount to 5 makes this check fail on the next frame, so each empty
			// field starts only one new coroutine.
			reSpawnEnemies (5);
		}
	}

	IEnumerator SpawnWaves ()
	{
		yield return new WaitForSeconds (0);

		while (animalCount > 0) {
			
			int random = Random.Range (0, animals.Length);

			// If the player is missing or within 20 units of the chosen point, the animal goes to
			// the next point instead, or to the previous one when the chosen point is the last.
			// With 4 points, index 3 falls back to 2.
			if (Player != null && Vector3.Distance (spawnObjects [currentSpawnPosition].transform.position, Player.transform.position) > 20) {

				GameObject newEnemy = Instantiate (animals [random], spawnObjects [currentSpawnPosition].transform.position, spawnObjects [currentSpawnPosition].transform.rotation);
				// Every path is a copy of Paths[0] placed at the point the animal was placed at.
				SWS.PathManager newPath = Instantiate (Paths [0], spawnObjects [currentSpawnPosition].transform.position, spawnObjects [currentSpawnPosition].transform.rotation);
				newEnemy.GetComponent<SWS.splineMove> ().pathContainer = newPath;

				newEnemy.transform.parent = animalParent.transform;
				newPath.transform.parent = animalParent.transform;

			} else if (currentSpawnPosition != spawnObjects.Length - 1) {
				GameObject newEnemy = Instantiate (animals [random], spawnObjects [currentSpawnPosition + 1].transform.position, spawnObjects [currentSpawnPosition + 1].transform.rotation);
				SWS.PathManager newPath = Instantiate (Paths [0], spawnObjects [currentSpawnPosition + 1].transform.position, spawnObjects [currentSpawnPosition + 1].transform.rotation);
				newEnemy.GetComponent<SWS.splineMove> ().pathContainer = newPath;

				newEnemy.transform.parent = animalParent.transform;
				newPath.transform.parent = animalParent.transform;

			} else {
				GameObject newEnemy = Instantiate (animals [random], spawnObjects [currentSpawnPosition - 1].transform.position, spawnObjects [currentSpawnPosition - 1].transform.rotation);
				SWS.PathManager newPath = Instantiate (Paths [0], spawnObjects [currentSpawnPosition - 1].transform.position, spawnObjects [currentSpawnPosition - 1].transform.rotation);
				newEnemy.GetComponent<SWS.splineMove> ().pathContainer = newPath;

				newEnemy.transform.parent = animalParent.transform;
				newPath.transform.parent = animalParent.transform;
			}

			if (randomSpawnPositions) {
				// Integer Random.Range excludes its upper bound, so with 4 points this picks 0, 1,
				// 2 or 3.
				currentSpawnPosition = Random.Range (0, spawnObjects.Length);
			}

			yield return new WaitForSeconds (spawnWait);

			if (!randomSpawnPositions) {
				if (currentSpawnPosition != spawnObjects.Length - 1) {
					currentSpawnPosition++;
				} else {
					currentSpawnPosition = 0;
				}
			}

			// The count drops only after the wait, so Update cannot restart spawning until the
			// last wait has ended.
			animalCount--;
			yield return new WaitForSeconds (0);
		}
	}

	//respawn
	public void reSpawnEnemies (int count)
	{
		animalCount = count;
		StartCoroutine (SpawnWaves ());
	}
}
