/*
 * Patrols an enemy back and forth along the path array and switches its target to the player while
 * the player is inside its trigger. FixedUpdate acts only while the player's squared distance is
 * under AggroRadius*5; it then aims at target and calls Pursue. Pursue walks toward the target,
 * advances the patrol index or starts AttackPlayer. Dashing contact starts WasAttacked, which
 * stuns the enemy, costs one Health per hit and destroys it on the last point. Start and death
 * raise trackEnemyTotal and trackEnemy on the player's ClickToMove.
 */
using UnityEngine;
using System.Collections;

public class LocomenPathing : MonoBehaviour
{
//config
	public GameObject target; 
						   
	public GameObject HitParticle;

	public GameObject SingParticle;
	
	public int MeleeRange = 20;   			
	
	public bool Stunned; 					
	
	public int Health = 3;

	public bool CanAttack = true;
	
	public bool Passive;
	
	public bool Singer;
	
	public int AggroRadius = 400; 
	
	public int LocoSpeed = 5;
	
	// audio
	
	public AudioClip GetHit;
	
	public AudioClip GiveHit;
	
	public AudioClip Die;
	
	public AudioClip Song;

	// calculated  values
	
	public int DistanceFromTarget ;
	
	public Vector3 targetDir ;
	
	
	// by path points
	
	public GameObject[] path;
	
	public bool isPaused;
	
	public int n;
	
	public bool countingDirection ; // direction of moving around path
	
	public GameObject playerTarget;
	
	public int DistanceFromPlayer; 										// Distance to player
	
	public GameObject playertarget;								
	public ClickToMove krog;

	 virtual public void  Start () {

		playerTarget = GameObject.FindWithTag ("Player");
		krog= (ClickToMove)playerTarget.GetComponent(typeof(ClickToMove));
		   
		// path needs at least one entry, and n picks the starting patrol point.
		target = path[n];
		
		// count all the enemies in this level + One (So enemies will be killed long before they are all dead)
		
		krog.trackEnemyTotal= krog.trackEnemyTotal+1;
		
		
	}

void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "Player" && ClickToMove.Dashing == true) {

			StartCoroutine(WasAttacked());
		
		}

	}

void OnCollisionStay (Collision collision) {
		if (collision.gameObject.tag == "Player" && ClickToMove.Dashing == true) {

			StartCoroutine(WasAttacked());
			
		}
		
	}
	
							 // Use FixedUpdate() instead Update() for kinematic rigidBody
	virtual public void FixedUpdate() {
		
		if (playerTarget != null) {
			
			// DistanceFromPlayer() calculations only ever 4 frames maximum for teh AGGRO RADIUS

			       				         if ( Time.frameCount%4 == 0){
							  // This is a squared distance truncated to int and refreshed every
							  // fourth physics step. With the default AggroRadius of 400 the limit
							  // is 2000, about 44.7 units.
							  DistanceFromPlayer =(int)(playerTarget.transform.position - transform.position).sqrMagnitude;
							  }

							if (DistanceFromPlayer<AggroRadius*5) {
								
							// Also squared: the default MeleeRange of 20 is about 4.5 units, and
							// the patrol threshold of 3 is about 1.7 units.
							DistanceFromTarget =(int)(target.transform.position- transform.position).sqrMagnitude;
								
							targetDir = target.transform.position -transform.transform.position;
								
							
							if (Passive == true && !animation.IsPlaying ("sing")){
							 if 						(Singer == true){animation.Play ("sing");
								
								// Sing melody
	
								audio.PlayOneShot(Song);
							
								// Spawn music note particle
							
			
								GameObject SingEffect=(GameObject) Instantiate (SingParticle, transform.position ,
								transform.rotation );
										
										}
								}
							
								if  (Passive == true && !animation.IsPlaying ("idle") && !Singer) animation.Play ("idle");
							
								
								
							if (Health > 0) Pursue();
							
							// Lets a dash count within MeleeRange-2 squared units of the player
							// even without collision contact.
							if (ClickToMove.Dashing == true && DistanceFromTarget < (MeleeRange- 2) && target.gameObject.tag == "Player") StartCoroutine(WasAttacked());


									
					}}
			
}
						 


void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Player") target = collision.gameObject;
	}

	void OnTriggerExit (Collider collision) {
		// Leaving the trigger resumes the patrol at the current path index.
		if (collision.gameObject.tag == "Player") target = path[n];
	}
	

public virtual void Pursue () {
	
		Passive = false;	
		
		MoveToPlayer();

	}
	
	public virtual void MoveToPlayer(){
		
	
		// Rotation and movement
		transform.rotation = Quaternion.LookRotation(targetDir);
	
		// Walk forward
		if (DistanceFromTarget > MeleeRange && target.gameObject.tag == "Player"){
						
						Passive = false;
						
						Stunned = false;
							
			transform.Translate (Vector3.forward * Time.deltaTime * LocoSpeed );
				
			if             (!animation.IsPlaying ("walk")) animation.Play ("walk");}
			
			if (DistanceFromTarget > 2 && target.gameObject.tag != "Player"){
						
						Passive = false;
						
						Stunned = false;
							
							transform.Translate (Vector3.forward * Time.deltaTime * LocoSpeed );
				
				if             (!animation.IsPlaying ("walk")) animation.Play ("walk");}
				
				
				// This is started on every physics step while in range, and CanAttack decides
				// which of these coroutines lands the blow.
				if (DistanceFromTarget < MeleeRange +2 && target.gameObject.tag == "Player") StartCoroutine(AttackPlayer());
		
		 
			if (DistanceFromTarget < 3 && target.gameObject.tag != "Player") 
		
		{	
			
			// Example with 3 points moving forward from n 2: n becomes 3, is pulled back to 2 with
			// the direction reversed, and the next arrival steps to 1, so each end is targeted
			// twice in a row.
			if (!countingDirection) n++;										
			if (countingDirection == true)  n--; 															 
			
			if (n > path.Length-1) {n--; countingDirection = true;}
			if (n < 0) {n++; countingDirection = false;}
			
			target = path[n];	
			
		}
		 
		
	}
	
	 public virtual IEnumerator AttackPlayer () {
		if (!Passive) { if (!animation.IsPlaying ("attack")) 
				animation.CrossFade ("attack");
				
				// There is no blow until the attack clip passes one second. Then, if CanAttack is
				// set, the player loses one Health and GettingHit is started, and after 0.4
				// seconds the clip is rewound.
				if (animation["attack"].time > 1f ) {
					
					if (CanAttack == true) {
						
						
						// AUDIO
						audio.PlayOneShot(GiveHit);
						// Damage
						krog.StartCoroutine(krog.GettingHit());
					krog.Health = krog.Health-1;
					
					// Spawn the particle
				
			
					GameObject HitEffect=(GameObject) Instantiate (HitParticle, new Vector3(target.transform.position.x,target.transform.position.y+2,target.transform.position.z)  ,					
					target.transform.rotation );
			
					
							CanAttack = false;}

					
					// reset
					yield return new WaitForSeconds(0.4f);
					
					animation["attack"].time = 0;
					
					CanAttack = true;}}
		
		
		}
	
	 public virtual IEnumerator WasAttacked()
	{
		
		// Stunned blocks repeat hits from the per-step collision and dash checks until the stun
		// ends.
		if (!Stunned){

					Stunned = true;
			
					// Spawn the particle
				
			
					GameObject HitEffect=(GameObject) Instantiate (HitParticle, new Vector3(transform.position.x,transform.position.y+2,transform.position.z)  ,					
					transform.rotation );
			
		
		if (Health <= 1)
		{
				// Health 0 also stops FixedUpdate from calling Pursue while the death plays out.
				Health = 0;
				
			if  (!animation.IsPlaying("die"))
			{
				
				// AUDIO
						audio.PlayOneShot(Die);
						
				animation.Play ("die");
					
			}
			
			// Disabling the collider stops further collision callbacks during the 0.3-second wait
			// before the kill is counted and the object destroyed.
			this.collider.enabled = false;
			yield return new WaitForSeconds(0.3f);
				
						krog.trackEnemy = krog.trackEnemy+1;
						
						Destroy(gameObject);}
		
		if  (Health >1) 
		{
								
				
					if (!animation.IsPlaying("hit"))
					{
						
						animation.Play ("hit");
						
						
						// AUDIO
						audio.PlayOneShot(GetHit);
						
						}
				
					// Example: Health 3 drops to 2 here and the next hit takes it to 1. The hit
					// after that takes the dying branch.
					Health--;
			// disabled after strike		
						
						yield return new WaitForSeconds(1.2f);

						// After the 1.2-second stun the enemy can be hit again. Its speed is then
						// re-rolled with Random.Range(int,int), whose top is exclusive, so a speed
						// of 5 becomes 4 to 7.
						Stunned = false;
						
						// bring variety in movement
						
						LocoSpeed = Random.Range (LocoSpeed-1, LocoSpeed+3);
					}
				}
			}
	void  Main () {}
		
}
