/*
 * Breakable container. Each barrel adds itself to the player's ClickToMove container total on
 * Start, and every collision passes the other object's tag to Dashed. A dashing player or a
 * projectile breaks it into a hit particle, a broken mesh and one random drop, counts it as broken
 * and destroys the barrel.
 */
using UnityEngine;

public class Barrel : MonoBehaviour {

 public GameObject BrokenMesh;
 public GameObject HitParticle;
 public GameObject[] DroppedItems;
 public GameObject target;
 public ClickToMove krog;
 public GameObject complaint;
 void Start()
{
 // Needs a Player-tagged object at Start, because krog is used by both break paths.
 target = GameObject.FindWithTag("Player"); 
 krog = target.GetComponent<ClickToMove>();
 krog.trackContainersTotal = krog.trackContainersTotal + 1;
}
 void OnCollisionEnter (Collision collision)
{
 Dashed( collision.gameObject.tag );
}
 void OnCollisionStay (Collision collision)
{
 Dashed( collision.gameObject.tag );
}
 public void Dashed ( object isPlayer) 
{
 // Only the Player and Projectile tags act, so contact with any other tagged object does nothing.
 if ( "Player".Equals(isPlayer) )
 Smashed();
 if ( "Projectile".Equals(isPlayer) )
 {
  Instantiate ( HitParticle, new Vector3( transform.position.x, transform.position.y + 1, transform.position.z ), Quaternion.Euler(0,0,0));
  Instantiate ( BrokenMesh, new Vector3( transform.position.x, transform.position.y + 0.5f, transform.position.z ), Quaternion.Euler(0,0,0));
  Instantiate ( DroppedItems[Random.Range(0,DroppedItems.Length)], new Vector3( transform.position.x, transform.position.y + 0.5f, transform.position.z ), Quaternion.Euler(0,0,0));
  krog.trackContainers = krog.trackContainers + 1;
  Destroy (gameObject);
 }
}
 public void Smashed ()
{
 // Dashing is static and is cleared right after the break, so a barrel touched later in the same
 // dash stays whole; the player is also stunned.
 if ( ClickToMove.Dashing == true )
 {
  krog.Stunned = true;
  ClickToMove.Dashing = false;
  Instantiate ( HitParticle, new Vector3( transform.position.x, transform.position.y + 1, transform.position.z ), Quaternion.Euler(0,0,0));
  GameObject oneInstance = (GameObject)Instantiate ( BrokenMesh, new Vector3( transform.position.x, transform.position.y + 0.5f, transform.position.z ), Quaternion.Euler(0,0,0));
  oneInstance.audio.pitch = Random.Range ( 0.6f, 1.4f );
  Instantiate ( DroppedItems[Random.Range(0,DroppedItems.Length)], new Vector3( transform.position.x, transform.position.y + 0.5f, transform.position.z ), Quaternion.Euler(0,0,0));
  krog.trackContainers = krog.trackContainers + 1;
  if ( complaint != null )
  {
   // The integer range excludes 10, so 5 comes up one time in ten. The complaint then spawns only
   // if no activeDialog-tagged object exists and an object named Cursor does.
   int diceRoll = Random.Range ( 0, 10 );
   if ( diceRoll == 5 && GameObject.FindWithTag("activeDialog") == null && GameObject.Find("Cursor"))
   Instantiate ( complaint );
  }
  Destroy ( gameObject );
 }
}
}
