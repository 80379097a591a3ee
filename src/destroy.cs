using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Removes this object three seconds after it spawns.
		Destroy (gameObject			 , 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
