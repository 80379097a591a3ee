/*
 * Pressing Return spawns a copy of bullet at spawner, moving along this object's forward axis at
 * 100 units per second.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour {

	public Transform spawner;
	public Transform bullet;
	private float timetofire;
	// Use this for initialization
	void Start () {
		timetofire = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("return") && (timetofire + 0.5f) < Time.time)
		{  
			GameObject newBullet = Instantiate(bullet.gameObject, spawner.transform.position, spawner.transform.rotation);

			newBullet.GetComponent<Rigidbody>().velocity = transform.forward * 100;
			// Restarts the half-second cooldown.
			timetofire = Time.time;
		}
	}
}
