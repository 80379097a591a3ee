using UnityEngine;

/// <summary>
/// Chases target every frame. isInRange sets the attack bools once per arrival in range, and leaving
/// range clears Attacking every frame.
/// </summary>
public class Tutorial : MonoBehaviour {
	public GameObject target;
	NavMeshAgent agent;
	float distance;
	bool isInRange; 
	// Use this for initialization
	void Start () {
		isInRange = false;
		agent = transform.GetComponent<NavMeshAgent> ();	
	}	
	// Update is called once per frame
	void Update () {
		if (target) {
			agent.SetDestination (target.transform.position);
			distance = Vector3.Distance (target.transform.position, transform.position);
			if(distance <= agent.stoppingDistance){
				if(isInRange == false){
					isInRange = true;
					transform.GetComponent<Animator>().SetBool("canidle",false);
					transform.GetComponent<Animator>().SetBool("Attacking",true);
				}
			}
			else{
				isInRange = false;
			transform.GetComponent<Animator>().SetBool("Attacking",false);}
		}
	}
}
