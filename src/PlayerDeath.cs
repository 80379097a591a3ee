using UnityEngine;

public class PlayerDeath : MonoBehaviour
{

	public GameObject dieEffect;
	public GameObject blood;
	public bool simpleBoy;
	public bool wolfBoy;
	public bool wolf;
	public Material[] newMaterials;
	Material[] materials;
	GameObject gameManager;

	void Start ()
	{
		gameManager = GameObject.Find ("GameManager");
	}

	void Update ()
	{

		// At Life 0.6 or below the body renderer gets the new materials, and this repeats every
		// frame while it holds. Child 1 is used for the boys and child 5 for the wolf, so it
		// depends on prefab order.
		if (gameManager.GetComponent<PlayerHealthSystem> ().Life <= 0.6f) {
			if (simpleBoy) {
				transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().materials = newMaterials;
			}
			if (wolfBoy) {
				transform.GetChild (1).GetComponent<SkinnedMeshRenderer> ().materials = newMaterials;
			}
			if (wolf) {
				transform.GetChild (5).GetComponent<SkinnedMeshRenderer> ().materials = newMaterials;
			}
		}
		// Either health value reaching zero kills. The effect spawns at the feet and the blood 3
		// units higher, both parented to GameManager so they outlive this object; then the
		// game-over dialog opens.
		if (gameManager.GetComponent<PlayerHealthSystem> ().Life <= 0 || PlayerHealthSystem.bloodLife <= 0) {
			Vector3 bloodPos = new Vector3 (transform.position.x, transform.position.y + 3f, transform.position.z);
			GameObject effectClone = Instantiate (dieEffect, transform.position, transform.rotation);
			GameObject bloodClone = Instantiate (blood, bloodPos, transform.rotation);
			effectClone.transform.parent = GameObject.Find ("GameManager").transform; 
			bloodClone.transform.parent = GameObject.Find ("GameManager").transform;  
			Destroy (gameObject);
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_GameOver ();
		}
	}
}
