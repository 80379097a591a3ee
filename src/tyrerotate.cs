using UnityEngine;

public class tyrerotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 9 degrees about local X every frame, so spin speed follows frame rate.
        transform.Rotate(9, 0, 0);
	
	}
}
