/*
 * When the player enters the trigger, this plays the budding animation once. Two seconds later it
 * spawns LocoNoHelm half a unit above the plant and Leftovers at the plant's spot, then destroys
 * the plant.
 */
using UnityEngine;
using System.Collections;

public class LocoPlant_Blue :MonoBehaviour {
	
	public  GameObject LocoNoHelm;
	public  GameObject Leftovers;
	public bool Budded;
		
	// if the player gets close to a plant
	public virtual void OnTriggerEnter (Collider other ) {
		
		 if (other.gameObject.tag == "Player"){
			
			if (!animation.IsPlaying ("budding") && Budded == false) 
			{
		
				
				animation.Play ("budding");
			
				// Budded is set before the wait, so a second entry during the two seconds can't
				// start another bud.
				Budded=true;
			
				StartCoroutine(Bud());
			}
			
		
			
		}
		
	}
	
	// if the plant buds
	
	public virtual IEnumerator Bud() {
		
		yield return new WaitForSeconds(2);
		
		 Instantiate(LocoNoHelm,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.rotation);

			Instantiate(Leftovers,transform.position,transform.rotation);
		
		
			Destroy(gameObject);
		
		
		
		
	}
	
	
	
	
	
	
	void Main () {}
}
