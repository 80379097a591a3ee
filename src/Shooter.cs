/*
 * Drives one NavMesh unit in a battle. Each frame it picks the nearest object tagged attackTag and
 * the nearest tagged attackCastleTag, and it chases and damages the first when it is within
 * minAttackDistance. Units that are not helpers also walk to the second and drain the player's
 * life in PlayerHealthSystem, while helpers with no target in range follow the object tagged
 * Player. Damage to another unit is written straight into that unit's Shooter.lives. When lives
 * drop below 1, a non-helper credits a score through ScoreMeter.addScore and bumps a
 * TimeController counter, and every unit spawns dieEffect under GameManager and destroys itself.
 */
using UnityEngine;
using UnityEngineInternal;
using UnityEngine.UI;


public class Shooter :MonoBehaviour 
{

	GameObject[] Targets;
	public GameObject dieEffect;
	[HideInInspector]
	public string targetName;
	public string attackTag;
	public string attackCastleTag;
	/// <summary>
	/// Only targets nearer than this are chased; a farther currentTarget is kept but ignored.
	/// </summary>
	public float minAttackDistance;
	public float castleStoppingDistance;
	/// <summary>
	/// Per-second rate: against another unit it removes damage times Time.deltaTime from that
	/// unit's lives, and against the player it is scaled by 0.005.
	/// </summary>
	public float damage;

	[Space(10)]
	public bool isMayPlayerisTank;
	public bool amIPlayerHelper;
	public bool amIPolice;
	[HideInInspector]
	public	bool isPlayerHitted;

	/// <summary>
	/// Hit points; below 1 the unit dies, and at 1 or less it stops issuing new path destinations.
	/// </summary>
	public float lives;
	[Space(10)]
	private float startLives;
	GameObject health;
	GameObject healthbar;
	GameObject gameManager;
	private NavMeshAgent agent;
	[HideInInspector]
	public Transform currentTarget;
	[HideInInspector]
	public Transform castleAttackPosition;
	private Animator[] animators;

	GameObject castle;




	/// <summary>
	/// Start expects children named Health and Health/Healthbar, the latter holding a Slider, and a
	/// GameObject named GameManager in the scene; the bar's max is the starting lives.
	/// </summary>
	void Start ()
	{		
		agent = gameObject.GetComponent<NavMeshAgent> ();
		animators = gameObject.GetComponentsInChildren<Animator> ();
		health=transform.Find("Health").gameObject;
		healthbar = health.transform.Find("Healthbar").gameObject;
		health.SetActive (false);
		healthbar.GetComponent<Slider>().maxValue=lives;
		startLives = lives;

		findClosestCastle ();

		gameManager = GameObject.Find ("GameManager");
		targetName = null;
		isPlayerHitted = false;

	}


	void Update()
	{
		if (!amIPlayerHelper)
		findClosestCastle ();

		findCurrentTarget();

		// Death is checked before the attack logic; Destroy takes effect at the end of the frame,
		// so the rest of Update still runs once for this unit.
		if (lives < 1)
		{
				isPlayerHitted = false;
			if (!amIPlayerHelper) 
			{
				// Helpers never score or count kills; other units credit whoever hit them last
				// through targetName.
				gameManager.GetComponent<ScoreMeter> ().addScore (targetName);
				if (amIPolice)
				{
					TimeController.policeCounter++;
				}
				else 
				{
					TimeController.enemyCounter++;
				}
			}

			if (isMayPlayerisTank)
			{
				// Tanks spawn the effect two units higher, for example at y 3 for a tank standing
				// at y 1.
				Vector3 diePosition = new Vector3 (transform.position.x, transform.position.y + 2, transform.position.z);
				GameObject dieClone = Instantiate (dieEffect, diePosition, transform.rotation);
				dieClone.transform.parent=GameObject.Find("GameManager").transform;
				Destroy(gameObject);
			}
			else
			{
				GameObject dieClone = Instantiate (dieEffect, transform.position, transform.rotation);
				dieClone.transform.parent=GameObject.Find("GameManager").transform;
				Destroy(gameObject);
			}
		} 
		if (lives != startLives)
		{
			health.SetActive (true);
			// Looking at the point mirrored through the unit, away from the camera, turns the bar
			// so that its front faces the camera.
			health.transform.LookAt(2*transform.position-Camera.main.transform.position);
			healthbar.GetComponent<Slider>().value = lives;
		}

		if (currentTarget != null && Vector3.Distance (transform.position, currentTarget.transform.position) < minAttackDistance) 
		{
			if (lives > 1) 
			{
				agent.SetDestination (currentTarget.position);
			}
			// In stopping range the unit turns only about the vertical axis, because
			// targetPosition takes this unit's own height, and then drains the target; for
			// example, damage 20 empties a 100-life target in about 5 seconds.
			if (Vector3.Distance (currentTarget.position, transform.position) <= agent.stoppingDistance)
			{
				Vector3 targetPosition = currentTarget.position;
				targetPosition.y = transform.position.y;
				transform.LookAt (targetPosition);
	
				foreach (Animator animt in animators)
				{
					targetName = currentTarget.name;
					animt.SetBool ("Attacking", true);
				}
				currentTarget.gameObject.GetComponent<Shooter> ().lives -= Time.deltaTime*damage;
			}
			if (Vector3.Distance (currentTarget.position, transform.position) > agent.stoppingDistance)
			{
				foreach (Animator animt in animators)
				{
					animt.SetBool ("canidle", false);
					animt.SetBool ("Attacking", false);
				}
			}

		}
		else if (amIPlayerHelper && TimeController.isGamePaused == false) 
		{

			// Reached only when no target is in range; a helper follows the Player unless
			// TimeController.isGamePaused is set.
			if (lives > 1) 
			{
				agent.SetDestination (GameObject.FindWithTag ("Player").transform.position);
			}
			if (Vector3.Distance (GameObject.FindWithTag ("Player").transform.position, transform.position) <= agent.stoppingDistance)
			{
				foreach (Animator animt in animators)
				{
					animt.SetBool ("canidle", true);
					animt.SetBool ("Attacking", false);
				}
			} 
			else 
			{
				// A helper 100 or more units from the player runs at speed 20 to catch up,
				// otherwise at 10.
				if(Vector3.Distance (GameObject.FindWithTag ("Player").transform.position, transform.position) >= 100)
				{
					agent.speed=20;
				}
				else
				{
					agent.speed=10;
				}
				foreach (Animator animt in animators)
				{
					animt.SetBool ("canidle", false);
					animt.SetBool ("Attacking", false);
				}					
			}
		} 

		// Castle logic runs after the target logic in the same frame, so for non-helpers its
		// animator flags overwrite any set above.
		if (!amIPlayerHelper)
		{
			if (!amIPolice) 
			{
				if (castleAttackPosition != null && Vector3.Distance (transform.position, castleAttackPosition.transform.position) < castleStoppingDistance) 
				{
					if (lives > 1) 
					{
						agent.SetDestination (castleAttackPosition.position);
					}
					// The unit attacks only an active castle point within stopping range;
					// isPlayerHitted stays true while the player is being hit.
					if (Vector3.Distance (castleAttackPosition.position, transform.position) <= agent.stoppingDistance && castleAttackPosition.gameObject.activeSelf) 
					{
						Vector3 targetPosition = castleAttackPosition.transform.position;
						targetPosition.y = transform.position.y;
						transform.LookAt (targetPosition);
						isPlayerHitted = true;

						foreach (Animator animt in animators)
						{
							animt.SetBool ("Attacking", true);
						}
						if (FireController.behiendTheHouse == false)
						{
							// Player life falls by damage times 0.005 per second, so damage 20
							// takes 0.1 per second, and nothing is taken while
							// FireController.behiendTheHouse is true.
							gameManager.GetComponent<PlayerHealthSystem>().Life-= Time.deltaTime*(damage*0.005f);
						}
					}
					else if (!castleAttackPosition.gameObject.activeSelf)
					{
						isPlayerHitted = false;
						foreach (Animator animt in animators)
						{
							animt.SetBool ("canidle", true);
							animt.SetBool ("Attacking", false);
						}
					}
					else if (Vector3.Distance (castleAttackPosition.position, transform.position) > agent.stoppingDistance)
					{
						isPlayerHitted = false;
						foreach (Animator animt in animators)
						{
							animt.SetBool ("canidle", false);
							animt.SetBool ("Attacking", false);
						}
					}

				}
				else 
				{
					foreach (Animator animt in animators)
					{
						animt.SetBool ("canidle", true);
						animt.SetBool ("Attacking", false);
					}
				}
			} 
			else 
			{
				// Police skip a castle point named wolfboysimple, and when they have no castle in
				// range they halt by pathing to their own position.
				if (castleAttackPosition != null && Vector3.Distance (transform.position, castleAttackPosition.transform.position) < castleStoppingDistance && castleAttackPosition.name !="wolfboysimple") 
				{
					if (lives > 1) 
					{
						agent.SetDestination (castleAttackPosition.position);
					}
					if (Vector3.Distance (castleAttackPosition.position, transform.position) <= agent.stoppingDistance && castleAttackPosition.gameObject.activeSelf) 
					{
						Vector3 targetPosition = castleAttackPosition.transform.position;
						targetPosition.y = transform.position.y;
						transform.LookAt (targetPosition);
						isPlayerHitted = true;
						
						foreach (Animator animt in animators)
						{
							animt.SetBool ("Attacking", true);
						}
						if (FireController.behiendTheHouse == false)
						{
							gameManager.GetComponent<PlayerHealthSystem>().Life-= Time.deltaTime*(damage*0.005f);
						}
					}
					else if (!castleAttackPosition.gameObject.activeSelf)
					{
						if (lives > 1) 
						{
							agent.SetDestination (transform.position);
						}
						isPlayerHitted = false;
						foreach (Animator animt in animators)
						{
							animt.SetBool ("canidle", true);
							animt.SetBool ("Attacking", false);
						}
					}
					else if (Vector3.Distance (castleAttackPosition.position, transform.position) > agent.stoppingDistance)
					{
						isPlayerHitted = false;
						foreach (Animator animt in animators)
						{
							animt.SetBool ("canidle", false);
							animt.SetBool ("Attacking", false);
						}
					}
					
				}
				else 
				{
					if (lives > 1) 
					{
						agent.SetDestination (transform.position);
					}
					foreach (Animator animt in animators)
					{
						animt.SetBool ("canidle", true);
						animt.SetBool ("Attacking", false);
					}
				}
			}
		}
	}

	void findCurrentTarget()
	{
		Targets = GameObject.FindGameObjectsWithTag (attackTag);

		float closestTargetDistance=Mathf.Infinity;
		foreach (GameObject go in Targets) 
		{	
			if (Vector3.Distance(transform.position, go.transform.position) < closestTargetDistance && go != null)
			{
				closestTargetDistance=Vector3.Distance (transform.position, go.transform.position);
				// A nearer object replaces the current target only when there is none or the
				// current one is over 52 units away, so a target at 30 units is kept even if
				// another stands at 10.
				if (currentTarget == null || (currentTarget != null && Vector3.Distance (transform.position, currentTarget.transform.position) > 52f))
				{
					// Objects named Police(Clone), Police1(Clone) or Police2(Clone) are never
					// chosen.
					if (go.name!="Police(Clone)" && go.name!="Police1(Clone)" && go.name!="Police2(Clone)")
					{
						currentTarget= go.transform;
					}
				}
			}
		}
	}

	void findClosestCastle()
	{
		GameObject[] Castles = GameObject.FindGameObjectsWithTag (attackCastleTag);

		float closestCastleDistance = Mathf.Infinity;
		foreach (GameObject go in Castles) 
		{	
			if (Vector3.Distance(transform.position, go.transform.position) < closestCastleDistance && go != null)
			{
				closestCastleDistance=Vector3.Distance (transform.position, go.transform.position);
				// While castle is null, each nearer point replaces castleAttackPosition, so the
				// loop ends on the nearest; if castle is set, it overrides the result.
				if (castle == null || (castle != null && Vector3.Distance (transform.position, castle.transform.position) > 52f))
				{
					castleAttackPosition= go.transform;
				}
			}
		}
		if (castle != null)
		{
			castleAttackPosition = castle.transform;
		}
	}



	/// <summary>
	/// Subtracts the amount at once and records the current castle target's name as targetName, so
	/// castleAttackPosition must not be null here.
	/// </summary>
	public void ApplyDamage(float dam)
	{
		lives -= dam;
		targetName = castleAttackPosition.name;

	}
}
