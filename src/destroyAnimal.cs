using UnityEngine;

public class destroyAnimal : MonoBehaviour {

	// Use this for initialization
	public float destroyTime;
	void Start () {
		
		// destroyTime is in seconds; zero or less removes it this frame.
		Destroy (gameObject			 , destroyTime);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
