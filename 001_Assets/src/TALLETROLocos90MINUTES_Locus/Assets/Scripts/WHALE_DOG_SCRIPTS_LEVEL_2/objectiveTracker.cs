/*
 * Raises the shared objective progress on the object tagged "Objective", never lowering it. Each
 * frame it checks the pool water's alpha, the LocoBase mesh index and the hive's height, while
 * player triggers or dashing collisions on objects with particular names set the early steps.
 */
using UnityEngine;


public class objectiveTracker : MonoBehaviour {
	
	GameObject objectiveGUI;
	Objectives objGUI;
	GameObject LocusWater;
	GameObject locoMesh;
	LocoBase locoBaseM;
	GameObject locusHiveobj;
	LocusHive locusHive;
	
	void Start () {
		objectiveGUI = GameObject.FindGameObjectWithTag("Objective");
		objGUI = objectiveGUI.GetComponent(typeof(Objectives)) as Objectives;
		LocusWater = GameObject.Find("LocusPoolWater");
		locoMesh = GameObject.Find("LocoBase");
		locoBaseM = locoMesh.GetComponent(typeof(LocoBase)) as LocoBase;
		locusHiveobj = GameObject.Find("HiveBase");
		locusHive = locusHiveobj.GetComponent(typeof(LocusHive)) as LocusHive;
	}
	
	void Update () {
		//check locus water, check for procede
		if (LocusWater.renderer.material.color.a<=0) {
			// The < guard keeps a later step that was already reached from being rolled back.
			if (objGUI.progress<5) objGUI.progress=5;
		}

		//locoman
		if (locoBaseM.whichMesh==3) {
			if (objGUI.progress<6) objGUI.progress=6;
		}
		
		//hive collapse
		if (locusHiveobj.transform.localScale.y<1) {
			if (objGUI.progress<7) objGUI.progress=7;
		}
		
		
	}
	
	void OnTriggerEnter (Collider whoTriggered) {
		if (whoTriggered.tag==("Player")) {
			// The result depends on this object's own name, so one script can serve several
			// trigger points.
			if ((name=="TutPoint0")&&(objGUI.progress<1)) objGUI.progress=1;
			if ((name=="LocoplantLeftovers_GreenSpecial")&&(objGUI.progress<2)) objGUI.progress=2;
		}
		
	}
	
	public void Collided (Collision collision) {
		print(name);
		if ((name=="LocoplantLeftovers_GreenSpecial")&&(objGUI.progress<3)) objGUI.progress=3;
	}
	
	void OnCollisionStay(Collision collision) {
		// Stay is handled as well as Enter, so a dash that starts while already touching still
		// counts.
		if ((collision.gameObject.tag==("Player"))&&(ClickToMove.Dashing == true)) Collided(collision);
	}
	
	void OnCollisionEnter(Collision collision) {
		if ((collision.gameObject.tag==("Player"))&&(ClickToMove.Dashing == true)) Collided(collision);
	}
}
