/*
 * Runs a melee enemy as a string state machine against the object tagged Player. OnTriggerStay
 * checks line of sight and picks pursue, attack or attacked from the distance and
 * ClickToMove.Dashing. While the player's Health is above zero, Update acts on the current state.
 * Blows cost the player one Health and dashes cost this enemy krogAttack, while spawn and death
 * raise trackEnemyTotal and trackEnemy.
 */
using UnityEngine;

public class LocomenBasic : MonoBehaviour
{

	public GameObject target;
	
	
	// The particles the Locomens use
	public GameObject HitParticle;
	
	public GameObject SingParticle;


	public float meleeRange = 4;
	
	public int locoHealth ;

	public bool singer;
	
	
	public int LocoSpeed =10;


	public AudioClip GetHit;
	
	public AudioClip GiveHit;
	
	public AudioClip Die;
	
	public AudioClip song;
	
	
	public ClickToMove krog;

	public float playerDistance = 100;
	
	public string state = "idle";
	// Use this for initialization
	public virtual void Start ()
	{
		
		// Each instance gets its own pitch between 0.8 and 1.2, shared by every clip played
		// through this AudioSource.
		audio.pitch = Random.Range (0.8f,1.2f);
		
		// make attack range a bit longer 
		
		meleeRange = 5;
		 
		 
		 // An unset health of 0 would meet the locoHealth <= 0 check in Update at once, so it is
		 // raised to one hit point.
		 if (locoHealth == 0) locoHealth = 1;
		
		target = GameObject.FindGameObjectWithTag ("Player");
		
		// Start needs an object tagged Player carrying ClickToMove, and every later method reads
		// krog.
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove)); 
		
		// count all the enemies in this level + One (So enemies will be killed long before they are all dead)
		
		krog.trackEnemyTotal= krog.trackEnemyTotal+1;
		
		
	
	}
	
	// When the player is close
	
	public virtual void  OnTriggerStay ( Collider whoTriggered ){
		
		RaycastHit hit = new RaycastHit();
		
		if (krog.Health > 0 && locoHealth > 0 && whoTriggered.gameObject.tag == "Player" && state != "attacking"){
			
			
			transform.LookAt(target.transform );
			
			// Ray
			
			if (Physics.Raycast(transform.position+transform.up,transform.forward, out hit)&& hit.transform.tag == "Player") 
					
					{
						
					
						// Distance is only refreshed when the ray cast from one unit above the
						// pivot along forward hits the player first. A distance exactly equal to
						// meleeRange changes no state.
						playerDistance= Vector3.Distance(transform.position, target.transform.position);
												
						// State change
   		   				
						if (playerDistance >meleeRange) state = "pursue";
						if (playerDistance <meleeRange) 
						{
						// A dash inside melee range counts as a hit unless a hit is already being
						// handled or the enemy is dying.
						if (ClickToMove.Dashing ==  true && state != "attacked" && state != "recovering" && state != "dying" ) state = "attacked";
				
						// Only a pursuing enemy switches to attack, so a running attack is not
						// restarted from here.
						if (!ClickToMove.Dashing == true) if (state == "pursue" ) state = "attack";
					
						
						}
					
						}
		
		}				
		
		
	}
	
	// when the player is nor in front of the enemy
	
	void  OnTriggerExit ( Collider whoTriggered ){
		
		if ( whoTriggered.tag == "Player")  
					
					 {
						
		state = "idle";
		}
		
		
		
	}
	// Update is called once per frame
	
	public virtual void  Update (){
		
		
		
		 
		
		if (krog.Health > 0){
		
		
			if (state == "pursue") {
			
				transform.LookAt(target.transform );
			playerDistance= Vector3.Distance(transform.position, target.transform.position);
		
			transform.Translate( Vector3.forward * Time.deltaTime * LocoSpeed);
				if (!animation.IsPlaying ("walk"))animation.Play ("walk");
			
			if (playerDistance < meleeRange+2) state = "attack"; // very nasty cheat to make pursuers dependable attackers!!
			}
			
			if (state == "attack")
			{
				
				if (!animation.IsPlaying ("attack")) 
					animation.CrossFade ("attack");
				
				// The attack clip must run past one second before the blow lands, and it lands in
				// this same Update because the attacking check follows.
				if (animation["attack"].time > 1f ) {
					
					state = "attacking";
					}
				
			}
			
			if (state == "attacking")
			{
				
				// AUDIO
				
				audio.PlayOneShot(GiveHit);
			
				krog.IsBeingHit = true;

				krog.Health = krog.Health-1;
				
				// Spawn the meelee particle
				
			
					GameObject AttackParticle=(GameObject) Instantiate (HitParticle, new Vector3(target.transform.position.x,target.transform.position.y+2,target.transform.position.z)  ,					
					target.transform.rotation );
			
				
				// Rewinding the clip and returning to pursue means the next blow again waits for
				// the attack clip to pass one second.
				animation["attack"].time = 0;
				
				state ="pursue";
				
			}
			
			
			if (state == "attacked") 
			{
				
				// Example: with locoHealth 3 the enemy goes to recovering and loses krogAttack
				// there, while at 1 or less the dash kills it outright.
				if (locoHealth >1)state = "recovering";
				
				if (locoHealth <= 1 &&  !  animation.IsPlaying ("die"))
				{
				
				locoHealth = (int)(locoHealth- krog.krogAttack);
					
			
					GameObject DeathParticle=(GameObject) Instantiate (HitParticle, new Vector3(transform.position.x,transform.position.y+2,transform.position.z)  ,					
					transform.rotation );
			
				
				
					audio.Stop();
									
					audio.PlayOneShot(Die);
										
					animation.Play ("die");
						
				state  = "dying";
				
				}
				}
			
			// Catches health brought to zero or below in recovering, so the enemy also dies
			// outside the attacked branch.
			if (locoHealth <=0) 
			{
				
				animation.Play ("die");
				
				state  = "dying";
			}
			
			if (state == "recovering") 
			{
				
				if (!animation.IsPlaying ("hit")){
					
					
					// Spawn the meelee particle
				
			
					GameObject HitEffect=(GameObject) Instantiate (HitParticle, new Vector3(transform.position.x,transform.position.y+2,transform.position.z)  ,					
					transform.rotation );
			
					animation.Play ("hit");
					
					
					audio.PlayOneShot(GetHit);
					
					// Damage is applied once per hit, because this block waits until hit stops
					// playing. After 0.4 seconds of the hit clip the state returns to pursue.
					locoHealth = (int)(locoHealth- krog.krogAttack);
				}
					
					if (animation["hit"].time > 0.4f ){state = "pursue";}
					
					
					
			}
			
			if (state == "idle") 
			{
			
							
				if (!animation.IsPlaying ("idle") && !singer) animation.Play ("idle");
				
				if (!animation.IsPlaying ("sing") && singer == true)
				{
					
					animation.Play ("sing");
					
					audio.PlayOneShot(song);					
				
				} 
				
				
					
					
					
					
			}
			
			// After 0.4 seconds of the die clip the kill is counted and the enemy destroyed.
			if (state == "dying") {if(animation["die"].time > 0.4f ){
				
				
				// tracking the creature as being dead
														
				krog.trackEnemy = krog.trackEnemy+1;
														
													
				
				Destroy(gameObject);
																	
				}}
			
		}

		
		
	}
	
	
	
	
	// Destroy if the target is taken
	
	
	void  LateUpdate () {
		
		if (target == null) Destroy(gameObject);
		
		}

	void  Main () {}
}
