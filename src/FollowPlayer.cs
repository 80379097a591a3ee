using UnityEngine;

/// <summary>
/// Chases the player on the NavMesh and toggles the "Attacking" animator flag when within the
/// agent's stopping distance.
/// </summary>
public class FollowPlayer : MonoBehaviour {

	public GameObject player;
	NavMeshAgent agent;
	float distance;
	bool isInRange;
	
	void Start () {
		
		isInRange=false;
		agent = transform.GetComponent<NavMeshAgent>();
	}
	void Update () {

		if(player!=null)
		{
			agent.SetDestination(player.transform.position);
			
			distance = Vector3.Distance(player.transform.position, transform.position);
			
			// Distant chasers move at double speed, 20 beyond 100 units and 10 otherwise, so they
			// catch up without overrunning when close.
			if(distance >= 100)
			{
				agent.speed = 20;
			}
			else
			{
				agent.speed = 10;
			}

			
			if(distance<=agent.stoppingDistance)
			{
				// isInRange keeps the attack flag from being set again every frame while in range;
				// leaving range clears both.
				if(!isInRange)
				{
					isInRange=true;
					transform.GetComponent<Animator>().SetBool("Attacking",true);
				}
			}
			else
			{
				isInRange=false;
				transform.GetComponent<Animator>().SetBool("Attacking",false);
			}
		}
	}
}
