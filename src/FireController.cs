/*
 * Fires a pair of arrows, a visual animationArrow and a physics arrow, both owned by this object,
 * whenever the Attacking animation is in the last 5% of a loop and no shot is pending. The
 * shooting flag blocks further shots for fireRate seconds, and LateUpdate pushes the physics arrow
 * once. A tank also needs its forward ray to hit something within 10 units that is not tagged
 * gunShop.
 */
using UnityEngine;
using System.Collections;


public class FireController : MonoBehaviour
{
	public GameObject arrow;
	public Transform arrowSpawner;
	public GameObject animationArrow;

	public float fireRate;
	public bool amITank;

	private bool shooting;
	private bool addArrowForce;
	private GameObject newArrow;
	private GameObject bullet;
	private float shootingForce;
	private Animator animator;
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;

	/// <summary>
	/// Static, so every FireController shares it. It is set false when a tank fires and true
	/// whenever the tank's ray hits without firing.
	/// </summary>
	public static bool behiendTheHouse = false;

	[HideInInspector]
	public Vector3 frontoffSets,leftoffSets,riteoffSets,backoffSets;

	// Use this for initialization
	void Start ()
	{
		behiendTheHouse = false;
		animator = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update ()
	{

		if (amITank) {
			Vector3 fwd = arrowSpawner.TransformDirection (Vector3.forward * 10);//raycahst
			Debug.DrawRay (arrowSpawner.position + frontoffSets, fwd, Color.red);

			if(Physics.Raycast (arrowSpawner.position + frontoffSets, fwd, out hit, 10)){

				// normalizedTime counts whole loops, so % 1 keeps only the progress in the current
				// loop: 2.96 gives 0.96, which fires.
				if (animator.GetBool ("Attacking") && animator.GetCurrentAnimatorStateInfo (0).normalizedTime % 1 >= 0.95f && !shooting &&hit.collider.tag!= "gunShop") {
					behiendTheHouse = false;
					StartCoroutine (shoot ());
				} else {
					behiendTheHouse = true;
				}

			}
		}else {//find enemy for chrectors not for tanks
			if (animator.GetBool ("Attacking")) {
				if (animator.GetCurrentAnimatorStateInfo (0).normalizedTime % 1 >= 0.95f && !shooting) {
					StartCoroutine (shoot ());
				}
			}
		}
	}

	void LateUpdate ()
	{
		if (addArrowForce && gameObject != null && GetComponent<Shooter> ().currentTarget != null && newArrow != null && arrowSpawner != null) {

			shootingForce = Vector3.Distance (transform.position, GetComponent<Shooter> ().currentTarget.transform.position);
			// The force is in local space and grows with distance and height difference. A target
			// 10 units away and 2 units higher gives y = 10·12 + 2·45 = 210 and z = 10·105 = 1050.
			newArrow.GetComponent<Rigidbody> ().AddForce
			(transform.TransformDirection (new Vector3 (0, shootingForce * 12 + (GetComponent<Shooter> ().currentTarget.transform.position.y - transform.position.y) * 45, shootingForce * 105)));
			addArrowForce = false;
		}
	}

	IEnumerator shoot ()
	{
		shooting = true;
		bullet = Instantiate (animationArrow, arrowSpawner.position, arrowSpawner.rotation);
		bullet.GetComponent<bulletCollision> ().arrowOwner = gameObject;
		newArrow = Instantiate (arrow, arrowSpawner.position, arrowSpawner.rotation);
		newArrow.GetComponent<Arrow> ().arrowOwner = gameObject;
		addArrowForce = true;
		yield return new WaitForSeconds (fireRate);
		shooting = false;
	}
}
