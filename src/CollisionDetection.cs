/*
 * Destroys this object 0.8 seconds after it collides with any collider tagged Bullet.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.tag == "Bullet")
		{
			Destroy(transform.gameObject, 0.8f);
		}
	}
}
