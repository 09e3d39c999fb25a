/*
 * Enemy that idles until the player enters its trigger, then chooses a ranged or melee attack by
 * squared distance. DoingSomething is the shared busy flag: AttackPlayerMissile sets it, and Shoot
 * clears it. PushBack, WasAttacked and OnTriggerExit also clear it. Shoot fires from Update once
 * the attackranged clip passes one second. Stunned blocks new actions while WasAttacked runs. On
 * Start it adds itself to the player's enemy total, and on death it adds to the kill count.
 */
using System.Collections;
using UnityEngine;

public class BlockmanAdvanced : MonoBehaviour {
 public GameObject target;
 public GameObject HitParticle;
 /// <summary>
 /// Compared with squared distance, so 40 means about 6.3 units. At exactly 40, neither attack
 /// starts.
 /// </summary>
 public int MeleeRange = 40;
 public bool Stunned;
 public int Health = 3;
 public bool CanAttack = true;
 public bool Passive = true;
 public AudioClip GetHit;
 public AudioClip meleeSound;
 public AudioClip missileSound;
 public AudioClip Die;
 public int DistanceFromPlayer;
 public Vector3 targetDir;
 public Transform projectile;
 public ClickToMove krog;
 public float recoveryTime = 1;
 public float oldMass;
 public float pushForce;
 public bool requiresLOS = true;
 public bool Attacking;
 public bool DoingSomething;
 void Start()
{
 Health = 3;
 // Only unscaled or small enemies get a random size. Anything already at least 2 keeps its scale.
 if ( transform.localScale.x < 2 )
 {
  float randomScale = Random.Range ( 1.5f, 2.0f );
  transform.localScale = new Vector3 ( randomScale, randomScale, randomScale );
 }
 // Push strength grows with size, for example scale 1.6 gives 3000.
 pushForce = 1875 * transform.localScale.x;
 target = GameObject.FindGameObjectWithTag("Player");
 krog = target.GetComponent<ClickToMove>(); 
 krog.trackEnemyTotal = krog.trackEnemyTotal + 1; 
}
 public IEnumerator PushBack ()
{
 if ( !animation.IsPlaying("attackmelee") && Health > 0 && !DoingSomething && !Stunned && !animation.IsPlaying("hit"))
 {
  animation.Play( "attackmelee" ) ;
  DoingSomething = true;             
  krog.StartCoroutine ( krog.GettingHit() );
  audio.PlayOneShot( meleeSound );
  targetDir = target.transform.position - transform.transform.position;
  this.transform.rotation = Quaternion.LookRotation(targetDir);
  // Random wind-up of 0 to 0.5 s. The push is skipped if the enemy died or was hit meanwhile.
  yield return new WaitForSeconds ( Random.Range ( 0.0f, 0.5f ));
  if ( Health > 0 && !animation.IsPlaying("hit"))
  {
   // The target's mass is set to 1 around AddForce and then put back.
   oldMass = target.rigidbody.mass;
   target.rigidbody.mass = 1;
   target.rigidbody.AddForce(rigidbody.transform.forward * pushForce);
   target.rigidbody.mass = oldMass;
   yield return new WaitForSeconds ( 1 );
  }
  DoingSomething = false;
 }
}
 void LateUpdate()
{
 // Removes the enemy once the player object is gone.
 if ( target == null) 
 Destroy ( gameObject );
}
 void Update ()
{
 if ( krog != null)
 {
  if ( Passive == false && target != null )
  {
   DistanceFromPlayer = (int)( target.transform.position - transform.position).sqrMagnitude;
   // The projectile is released when the ranged clip passes one second. Attacking stops Shoot from
   // being started again each frame until it resets the clip.
   if ( animation["attackranged"].time > 1 && Attacking == false)
   {
    Attacking = true;
    StartCoroutine( Shoot() );
   }
   if ( !DoingSomething && Health > 0 )
   {
    if ( DistanceFromPlayer > MeleeRange )
    AttackPlayerMissile();
    if ( DistanceFromPlayer < MeleeRange )
    StartCoroutine(PushBack());
   }
  }
  if ( krog.Health > 0 && !DoingSomething && !Stunned && Health > 0 && Passive == true && !animation.IsPlaying("idle") )
  animation.Play ( "idle" );
 }
}
 void OnCollisionStay (Collision collision)
{
 if ( collision.gameObject.tag == "Player" && !Stunned)
 {
  if ( ClickToMove.Dashing == true )
  StartCoroutine ( WasAttacked() );
 // Runs on every frame of contact. PushBack's own guard stops attacks from overlapping.
 StartCoroutine(PushBack());
 }
}
 void OnTriggerStay (Collider whoTriggered)
{
 if ( whoTriggered.gameObject.tag == "Player" && krog.Health > 0 )
 {
  Passive = false;
  if ( !DoingSomething && !Stunned )
  {
   // Checks only on even frames, which halves the raycasts.
   if ( Time.frameCount % 2 == 0 )
   {
    RaycastHit hit;
    Vector3 behindCheck = target.transform.position - transform.transform.position;
    DistanceFromPlayer = (int)( target.transform.position - transform.position).sqrMagnitude;
    // Line of sight is cast from one unit up toward the player. It counts only if the first thing
    // hit is tagged Player.
    if ( requiresLOS && Physics.Raycast ( transform.position + transform.up, behindCheck, out hit) && hit.transform.tag == "Player")
    {
     if ( DistanceFromPlayer > MeleeRange )
     AttackPlayerMissile();
     if ( DistanceFromPlayer < MeleeRange )
     StartCoroutine(PushBack());
    }
    if ( !requiresLOS )
    {
     if ( DistanceFromPlayer > MeleeRange )
     AttackPlayerMissile();
     if ( DistanceFromPlayer < MeleeRange )
     StartCoroutine(PushBack());           
    }
   }
  }
 }
}
 void OnTriggerExit (Collider whoTriggered)
{
  if ( whoTriggered.gameObject.tag == "Player" )
  {
   // Leaving the trigger clears the busy flag, so the enemy can act again right away on re-entry.
   Passive = true;
   DoingSomething = false;
  }
}
 public void AttackPlayerMissile ()
{
 // Only sets up the ranged attack. The projectile itself comes from Shoot, which Update starts.
 DoingSomething = true;
 targetDir = target.transform.position - transform.transform.position;
 this.transform.rotation = Quaternion.LookRotation(targetDir);
 if ( !animation.IsPlaying("attackranged"))
 {
  audio.Stop();
  animation.Play("attackranged");            
  audio.PlayOneShot(missileSound);
 }
}
 public IEnumerator Shoot ()
{
 int shootForce = 8000;
 // Spawns one unit up and two forward-lengths ahead, scaled to 40% of the enemy. It is launched
 // forward and upward at 8000 and 6400.
 Transform clone = (Transform)Instantiate(projectile, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z) + transform.forward + transform.forward, transform.rotation);
 clone.transform.localScale =  transform.localScale * 0.4f;
 clone.rigidbody.AddForce(transform.forward       * (shootForce));
 clone.rigidbody.AddForce(transform.up            * (shootForce * 0.8f));
 yield return new WaitForSeconds(1.4f);
 animation["attackranged"].time = 0;
 Attacking = false;
 DoingSomething = false;
}
 public IEnumerator WasAttacked()
{
 if ( !Stunned )
 {
  Stunned = true;
  DoingSomething = true;
  // For example, Health 3 and krogAttack 1 leave 2. Three plain hits kill at the default health.
  Health = (int)(Health -  krog.krogAttack);
  GameObject HitEffect2 = Instantiate(HitParticle, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), transform.rotation ) as GameObject;
  if ( Health <= 0 )
  {
   Health = 0;
   if ( !animation.IsPlaying("die") )
   {
    audio.PlayOneShot(Die);
    animation.Play("die");
   }
   krog.trackEnemy = krog.trackEnemy + 1;
   // Stunned stays true on death, so no further hits register before the destroy.
   yield return new WaitForSeconds ( recoveryTime * 0.8f );
   Destroy(gameObject);
  }
  if ( Health > 0 )
  {
   if ( !animation.IsPlaying("hit"))
   {
    animation.Play("hit");            
    audio.PlayOneShot(GetHit);
   }
   // After recoveryTime the enemy can act and be hit again.
   yield return new WaitForSeconds ( recoveryTime );
   DoingSomething = false;
   Stunned = false;
  }
 }
}
}
