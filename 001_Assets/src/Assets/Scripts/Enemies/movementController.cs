/*
 * Enemy chase AI. Each frame it measures the distance to the Player-tagged object found in Start.
 * Within aggroRadius it turns toward the player and walks forward until a forward raycast reports
 * something within meleeRange, then hands off to meleeAttackController when that hit is the
 * player. With a healthController, it stops once health reaches zero and idles out of range.
 */
using UnityEngine;

[System.Serializable]
public class movementController : MonoBehaviour
{
	
	public healthController health;
	public meleeAttackController meleeAttack;
	
	public float playerDistance;
	
	public GameObject playerTarget;
	public Vector3 playerCoords;
	
	public string animWalking;
	public string animIdle;
	
	public float aggroRadius;
	public float meleeRange;
	public float speed;
	
	public int layerMask;
	
	public RaycastHit walkCastHit;
	
	
	public movementController ()
	{
		animWalking = "walk";
		animIdle = "idle";
		
		aggroRadius = 10.0f;
		meleeRange = 2.0f;
		speed = 3.0f;
	}
	
	public void Start ()
	{
		if( (meleeAttackController) GetComponent(typeof(meleeAttackController)) )
		 	meleeAttack = (meleeAttackController) GetComponent(typeof(meleeAttackController));
		layerMask = 1 << 8;
		
		// Update reads playerTarget every frame, so a Player-tagged object must exist at Start.
		if( GameObject.FindWithTag("Player") )
			playerTarget = GameObject.FindWithTag("Player");
		
		if( (healthController) GetComponent(typeof(healthController)) )
			health = (healthController) GetComponent(typeof(healthController));
	}
	
	public void Scan ()
	{
		playerDistance = Vector3.Distance (transform.position, playerTarget.transform.position);
	}
	
	public void Update ()
	{
		playerCoords.x = playerTarget.transform.position.x;
		// Keeping the enemy's own height makes LookAt turn it only around the vertical axis.
		playerCoords.y = transform.position.y;
		playerCoords.z = playerTarget.transform.position.z;
		
		if( health )
		{
			if( health.health > 0 )
			{
				Scan ();
			
				if( playerDistance < aggroRadius )
					Chase ();
				else if( !(animation.IsPlaying(animIdle)) )
					animation.Play (animIdle);
			}
		}
		
		else {
			Scan ();
			
			if( playerDistance < aggroRadius )
				Chase ();
		}
	}
	
	public void Chase ()
	{
		transform.LookAt(playerCoords);
		
		if( Physics.Raycast(transform.position + new Vector3(0, 1, 0), transform.forward, out walkCastHit, layerMask) ) {
			// With meleeRange 2, a hit 5 units ahead moves the enemy forward by speed * deltaTime,
			// while a hit within 2 units stops it.
			if( walkCastHit.distance > meleeRange ) {
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				if( (!animation.IsPlaying(animWalking)) )
					animation.Play (animWalking);
			}
			
			if( walkCastHit.distance <= meleeRange && walkCastHit.collider.name == playerTarget.name ) {
				Attack ();
			}
		}
	}
	
	public void Attack ()
	{
		if( meleeAttack != null )
			meleeAttack.StartCoroutine_Auto(meleeAttack.MeleeAttack ());
	}
}
