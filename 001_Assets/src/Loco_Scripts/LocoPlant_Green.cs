using UnityEngine;
using System.Collections;

public class LocoPlant_Green :MonoBehaviour {
	public  GameObject LocoNoHelm;
	public  GameObject Leftovers;
	public bool Budded;
	public bool openAutomatically;
	
	
	// Use this for initialization
	void Start () {
		
		
		
		// With openAutomatically the plant buds by itself at start, without the player.
		if (openAutomatically == true) StartCoroutine (Bud ());
	
	}
	
	// if the player gets close to a plant
	public virtual void OnTriggerEnter (Collider other ) {
		
		
		
		 if (other.gameObject.tag == "Player" && Budded == false && !animation.IsPlaying ("budding")){
			 	
			 StartCoroutine(Bud());
			
			
				
		
			
		}
		
	}
	
	
	//  when the player is long enough inside the trigger OR IF THE PLANT STARTS AUTOMATICALLY	
	public virtual void OnTriggerStay (Collider other ) {
		
		
		
		 // Repeats the enter check on every physics step the player stays inside.
		 if (other.gameObject.tag == "Player" && Budded == false && !animation.IsPlaying ("budding")){
			 	
			 StartCoroutine(Bud());
			
			
				
		
			
		}
		
	}
	
	
	// if the plant buds
	
	public virtual IEnumerator Bud() {
		
		// StartCoroutine runs this part at once, so Budded is set before the next trigger callback
		// checks it.
		if  (!animation.IsPlaying("budding")){
			
			animation.Play ("budding");
			
		Budded = true;
		
		}
		yield return new WaitForSeconds(2);
		
		 Instantiate(LocoNoHelm,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),transform.rotation);

			Instantiate(Leftovers,transform.position,transform.rotation);
		
		
			Destroy(gameObject);
		
		
		
		
	}
	
	
	
	
	
	
	void Main () {}
}
