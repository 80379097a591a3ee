/*
 * Moves the projectile forward ten units each frame and removes it after five seconds. When it
 * touches a Player or Knight other than arrowOwner, it shakes the camera and destroys itself.
 */
using UnityEngine;

public class bulletCollision : MonoBehaviour 
{
	
	GameObject scene;
	GameObject Playercam;
	[HideInInspector]
	public GameObject arrowOwner;



	void Start () 
	{
	scene = GameObject.Find("Pakistan");


		Destroy (gameObject, 5f);
	}

	void Update()
	{
		transform.Translate (Vector3.forward * 10);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Knight")
		{
			if (other.gameObject!=arrowOwner)
			{
				CameraShake.Shakeduration=0.1f;
				Destroy(gameObject);
			}
		}
	}

}
