using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a wave of enemies, one per spawnWait, at the points tagged "Enemy spawn position";
/// reSpawnEnemies starts another wave.
/// </summary>
public class EnemySpawner : MonoBehaviour {

	public GameObject Player;
	public GameObject[] Enemies;

	public int startEnemyCount;
	public float spawnWait;
	public int waveWait;
	public int startWait;
	public int extraEnemiesPerWave;
	public bool randomSpawnPositions;

	int enemyCount;
	GameObject enemyParent;

	GameObject[] spawnObjects;
	private int currentSpawnPosition;

	void Awake () {
		enemyParent = new GameObject ("Enemies");
		spawnObjects = GameObject.FindGameObjectsWithTag ("Enemy spawn position");
	}

	void Start () {
		currentSpawnPosition = 0;
		enemyCount = startEnemyCount;
		StartCoroutine (SpawnWave (startWait, enemyCount));
	}

	IEnumerator SpawnWave (float wait, int count) {
		yield return new WaitForSeconds (wait);
		for (int i = 0; i < count; i++) {
			int random = Random.Range (0, Enemies.Length);
			// The current point is used only when it is more than 20 units from the player, else
			// the next point, or the previous one at the last index.
			int point = currentSpawnPosition;
			if (Player == null || Vector3.Distance (spawnObjects [point].transform.position, Player.transform.position) <= 20) {
				point = point != spawnObjects.Length - 1 ? point + 1 : point - 1;
			}
			GameObject newEnemy = Instantiate (Enemies [random], spawnObjects [point].transform.position, spawnObjects [point].transform.rotation);
			newEnemy.transform.parent = enemyParent.transform;
			if (randomSpawnPositions) {
				currentSpawnPosition = Random.Range (0, spawnObjects.Length);
			} else {
				currentSpawnPosition = (currentSpawnPosition + 1) % spawnObjects.Length;
			}
			yield return new WaitForSeconds (spawnWait);
		}
	}

	/// <summary>
	/// Starts a new wave after waveWait; a bigger one has extraEnemiesPerWave more than the last.
	/// </summary>
	public void reSpawnEnemies (bool bigger) {
		if (bigger) {
			enemyCount += extraEnemiesPerWave;
		}
		StartCoroutine (SpawnWave (waveWait, enemyCount));
	}
}
