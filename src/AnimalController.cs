using UnityEngine;

public class AnimalController : MonoBehaviour {
	public int lives;
	public GameObject dieEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame: once lives fall below 1, the kill is counted, the player gains 0.4
		// bloodLife, and the effect replaces the animal.
		if (lives < 1) {
			TimeController.animalCounter ++;
			PlayerHealthSystem.bloodLife += 0.4f;
			GameObject dieeffect = Instantiate (dieEffect, transform.position, transform.rotation);
			dieeffect.transform.parent = GameObject.Find ("GameManager").transform;
			

			Destroy (this.gameObject);
		
		}
	
	}
}
