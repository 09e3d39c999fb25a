using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]

public class LocoBase: MonoBehaviour
{
	
	
	public Mesh [] baseMeshes;
	public  int whichMesh = 0;
	
	// Use this for spawning base
	bool activeSpawning=true;
	
	public int hatchSpeedmin = 1;
	
	public int hatchSpeedmax = 10;
	
	public int hatchSpeed;
	
	int hatchTime;
	
	public GameObject hatchSoldier;
	
	GameObject playerTarget;
	
	// pulse affection
	public GameObject hitParticle;
	
	public GameObject breakingParticles;
	ClickToMove krog;
	
	// Use this for random base creation
	public GameObject [] hatchObjects;
	
	public int hatchSelection;
	
	public string state = "nothing";
	
	
	// Locomons build base of random or selection types plants
	
	public Vector3 offset = new Vector3(0,0,0);
	
	// Use this for initialization
	void Start () 
	{
		
		// Random.Range with ints excludes the max, so with the defaults the first delay is 1 to 9
		// seconds.
		hatchSpeed= Random.Range (hatchSpeedmin, hatchSpeedmax);
		
		// Stored as whole seconds, so the next spawn can come up to a second earlier than
		// hatchSpeed.
		hatchTime = (int)Time.time;
		
		playerTarget = GameObject.FindGameObjectWithTag ("Player");
		
		krog = (ClickToMove)playerTarget.GetComponent(typeof(ClickToMove)); 
	
	}
	
	
	
	// if the pulse hits the base, the base is compressed for a short time
	
	
	void  OnCollisionStay ( Collision who )
	{
		
		// Only reacts when no shrink or grow is running, so hits during the squash are ignored.
		if (who.gameObject.tag == "Player" && ClickToMove.Dashing == true && state =="nothing") 
		{

			StartCoroutine(GetAttacked());
			
			// Consumes the shared dash flag, so one dash counts as one hit.
			ClickToMove.Dashing = false;
			
			
		}
		
	}
	
	// The Base's get smaller or bigger form the impact
	
	void FixedUpdate()
	{
		
		if (state == "shrink") 
		{
			// The target 0.88 lies below the 0.9 threshold. Lerping straight to 0.9 would only
			// approach it and never switch to grow.
			if (transform.localScale.x> 0.9f) transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (0.88f, 0.88f, 0.88f ),Time.deltaTime*20);
				
			
			if (transform.localScale.x<= 0.9f) state = "grow";
			
				
		}
		
		if (state == "grow") 
		{
			// Likewise 1.1 overshoots 1 so the check below is reached. The scale can end slightly
			// above 1.
			if (transform.localScale.x < 1) transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (1.1f, 1.1f, 1.1f ),Time.deltaTime*20);
			

			if (transform.localScale.x>= 1) state = "nothing";
				
						
					
			
			
		}
		
		
	}
	
	
	// This is the coroutine which manages the base
	
	public virtual IEnumerator GetAttacked()
	{
		
		bool laser = true;
		
		// The hit particle is only shown when no object tagged target exists.
		if (GameObject.FindWithTag ("target")!= null ) laser = false;
		
		hitParticle.SetActive (laser);
		
		
		
		
		
		yield return new WaitForSeconds(0.3f);
		
		hitParticle.SetActive (false);
		
		state = "shrink";
		
		
	}
	
	 // While the base is in trigger with the player
	
	void  OnTriggerStay ( Collider whoTrigger )
	{
		
		
		if (whoTrigger.gameObject.tag == "Player" && activeSpawning == true) 
		{
				
				
			// Spawn a soldier every n seconds
		
		 	if (Time.time-hatchTime> hatchSpeed)
			{
				
				SpawnLocoman();
								
				
				//Randomizes a new soldier time between 1 and 15 seconds		
							
				hatchSpeed= Random.Range (hatchSpeedmin, hatchSpeedmax);
			
				hatchTime = (int)Time.time;
				
				

			}
		}
	}
	
	// With this function the base can spawn objects and creatures
	//Coordinates the randomisation of the creatures and their position
	
	
	public virtual void  SpawnLocoman(){
		
		
		 // hatchObjects needs at least one entry. The int range excludes the length, so the index
		 // stays in bounds.
		 hatchSelection = Random.Range(0,hatchObjects.Length);
			
			
					
					
			
					GameObject SoldierLoco=(GameObject) Instantiate (hatchObjects[hatchSelection], transform.position + transform.forward*2 ,
					
					Random.rotation );
			
				
				
			
				
	}
	
	// RANDOM POSITION GENERATOR
	
	
	public virtual Vector3 RandomPosition(float min, float max){
        float x = Random.Range(min,max); 
        return new Vector3(x,0,x); 
	} 
	
	
	
	
	
	
	void Main () {}
}
