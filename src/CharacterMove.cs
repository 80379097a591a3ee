/*
 * Moves this object back and forth along the child objects of pathsGiven, and removes it when a
 * short forward ray finds a collider named "boxend". Update checks the ray each frame and then
 * calls Move unless the object has just been deactivated. The static fields are reset in Start
 * because static values outlive the object.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour {

	public float speed;
	RaycastHit hit;
	Ray ray;
	public GameObject[] Targets;
	public GameObject pathsGiven;
	
	bool isComplete;
	int counter;

	public Vector3 frontoffSets;
	public bool isCollideWithPoliceCar;
	public GameObject temp;
	public int tag;

	public static float timeSpawn;
		public static bool lifeBarChecker=false;	
	void Start () {
		lifeBarChecker=false;
		timeSpawn=0;
		Targets = new GameObject[pathsGiven.transform.childCount];
		for(int i=0;i<pathsGiven.transform.childCount;i++)
		{
			Targets[i] = pathsGiven.transform.GetChild(i).gameObject;
		}
		counter=0;
	}

	void  Update (){
		
		Vector3 fwd = transform.TransformDirection (Vector3.forward);  
		Debug.DrawRay (transform.position+frontoffSets, fwd, Color.red);
		// The ray starts at position plus frontoffSets and reaches 3 units along the object's
		// forward axis.
		if (Physics.Raycast(transform.position+frontoffSets , fwd, out hit,3)) {
			if(hit.collider.name == "boxend")
			{
				transform.gameObject.SetActive(false);
			}
			else
			{
				
				Move();
				lifeBarChecker=false;
			}

		}

		else
		{
			Move();
		}
		
	}

	/// <summary>
	/// Walks toward Targets[counter] and turns to face it at its own height. Within 0.1 units of
	/// the last target, isComplete is set. The counter then counts down to 0 and back up, so with 3
	/// targets the order is 0,1,2,1,0,1,2.
	/// </summary>
	public void Move()
	{
		if(!isCollideWithPoliceCar)
		{
			transform.position = Vector3.MoveTowards(transform.position,
			                                         Targets[counter].transform.position,
			                                         speed * Time.deltaTime);
			
			
			Vector3 targetPostition = new Vector3(Targets[counter].transform.position.x, 
			                                      transform.position.y, 
			                                      Targets[counter].transform.position.z ) ;
			transform.LookAt( targetPostition );	
			
			
			
			if (Vector3.Distance(Targets[counter].transform.position, transform.position) < 0.1f && !isComplete){
				if(counter == Targets.Length-1)
				{
					isComplete = true;
				}
				else
				{
					counter++;
				}
				
			} else if (isComplete && Vector3.Distance(Targets[counter].transform.position, transform.position) < 0.1f) {
				
				counter--;
				if(counter == 0)
				{
					isComplete = false;
				}
			}
		}
	}
	
}
