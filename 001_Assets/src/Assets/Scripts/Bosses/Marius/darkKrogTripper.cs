/*
 * Boss intro trigger. When the player touches this object, the collision message runs as a
 * coroutine that ends the dash, locks the player through krogBusy and swaps the camera's audio for
 * boss music. It then shows darkKrog roaring and taunting, returns the camera, spawns two vine
 * bursts, and after four seconds frees the player and removes darkKrog. theCam, darkKrog and the
 * clips come from the inspector, and krog is found in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class darkKrogTripper : MonoBehaviour
{
	
	public GameObject darkKrog;
	
	public ClickToMove krog;
	public GameObject theCam;
	public GameObject target;
	
	public AudioClip roar;
	public GameObject fadeOut;
	public AudioClip bossMusic;
	
	public GameObject vineBurst;
	
	
	public void Start ()
	{
		vineBurst = Resources.Load ("Traps/VineBurst/VineBurst") as GameObject;
		
		if( GameObject.FindWithTag("Player") != null )
		{
			target = GameObject.FindWithTag("Player");
			krog = (ClickToMove) target.GetComponent(typeof(ClickToMove));
		}
	}
	
	public void Update () {}
	
	public IEnumerator OnCollisionStay (Collision other)
	{
		if( other.gameObject.tag == "Player" )
		{
			// Disabling the collider first stops later contact frames from starting the sequence
			// again.
			collider.enabled = false;
			
			ClickToMove.Dashing = false;
			krog.krogBusy = true;
			theCam.audio.Stop ();
			theCam.audio.volume = 0;
			audio.PlayOneShot(bossMusic);
			theCam.SendMessage("ChangeTarget", darkKrog.transform);
			yield return new WaitForSeconds (0.4f);
			audio.PlayOneShot(roar);
			darkKrog.animation.Play ("taunt");
			yield return new WaitForSeconds (2.5f);
			theCam.SendMessage("ChangeTarget", krog.transform);
			yield return new WaitForSeconds (1);
			Instantiate(vineBurst, transform.position, Quaternion.Euler(0,0,0));
			yield return new WaitForSeconds (0.1f);
			// The second burst lands 16 units back along z from the first.
			Instantiate(vineBurst, new Vector3(transform.position.x, transform.position.y, transform.position.z - 16), Quaternion.Euler(0,0,0));
			collider.enabled = false;
			yield return new WaitForSeconds (4);
			
			krog.krogBusy = false;
			Destroy(darkKrog);
		}
	}
}
