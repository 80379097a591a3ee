/*
 * Spawns police prefabs one at a time at tagged spawn points, after an initial delay, until
 * policeCount runs out, and keeps them under a Police parent object. A point closer than 20 units
 * to the player is swapped for a neighbour. The next point is then chosen in order or at random.
 */
using UnityEngine;
using System.Collections;

public class PoliceSpawner : MonoBehaviour {

	public GameObject Player;
	public GameObject[] Police;

	public int startEnemyCount;
	public float spawnWait;
	public int waveWait;
	public int startWait;
	public int extraEnemiesPerWave;
	public bool randomSpawnPositions;
	public int policeCount;

	GameObject policeParent;

	GameObject[] spawnObjects;
	private int currentSpawnPosition;

	void Awake()
	{
		policeParent = new GameObject ("Police");
		spawnObjects = GameObject.FindGameObjectsWithTag("Police spawn position");
	}

	private void Start()
	{
		currentSpawnPosition = 0;
		StartCoroutine (SpawnWaves());
	}

	private IEnumerator SpawnWaves()
	{
		yield return new WaitForSeconds(startWait);
		while (policeCount > 0) 
		{
			int random = Random.Range (0, Police.Length);
			// When the player is missing or within 20 units, a neighbour is used: the next point,
			// or the one before when this is the last; e.g. with 3 points and index 2 too close,
			// index 1 is used.
			if (Player!=null && Vector3.Distance (spawnObjects [currentSpawnPosition].transform.position, Player.transform.position) > 20) 
			{
				GameObject newPolice = Instantiate (Police [random], spawnObjects[currentSpawnPosition].transform.position, spawnObjects[currentSpawnPosition].transform.rotation);
				newPolice.transform.parent = policeParent.transform;
			}
			else if(currentSpawnPosition != spawnObjects.Length - 1)
			{
				GameObject newEnemy = Instantiate (Police [random], spawnObjects[currentSpawnPosition + 1].transform.position, spawnObjects[currentSpawnPosition + 1].transform.rotation);
				newEnemy.transform.parent = policeParent.transform;
			}
			else 
			{
				GameObject newEnemy = Instantiate (Police [random], spawnObjects[currentSpawnPosition - 1].transform.position, spawnObjects[currentSpawnPosition - 1].transform.rotation);
				newEnemy.transform.parent = policeParent.transform;
			}
			if (randomSpawnPositions) 
			{
				// The maximum is exclusive here, so any spawn point, the last too, can be picked
				// at random.
				currentSpawnPosition = Random.Range(0, spawnObjects.Length);
			}
			yield return new WaitForSeconds (spawnWait);
			//Go to next spawn position
			if(!randomSpawnPositions)
			{
				if (currentSpawnPosition != spawnObjects.Length - 1) {
					currentSpawnPosition++;
				} else {
					currentSpawnPosition = 0;
				}
			}
			// Each loop spawns one unit, so policeCount counts units, and spawnWait plus waveWait
			// is the gap between spawns.
			policeCount -= 1;
			yield return new WaitForSeconds (waveWait);

		}
	
	}

	/// <summary>
	/// Sets a new count and starts another SpawnWaves, which waits startWait again before its first
	/// spawn.
	/// </summary>
	public void reSpawnEnemies(int count)
	{
		policeCount = count;
		StartCoroutine (SpawnWaves());
	}
}
