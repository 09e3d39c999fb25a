/*
 * Carried copy of an eaten Locoman, parented to the player's jaw by LocomenFood.GetEaten. Its
 * Start raises level00vars.locoInMouth. Touching an "Objective" object drops it off, clears that
 * flag, counts a drop and advances the tutorial arrow.
 */
using UnityEngine;

[System.Serializable]
public class LocomenInMouth : MonoBehaviour {

	public level00vars lev;
	public bool used;
	public AudioClip thank;
	public Tutorial_Arrows guideArrowS;
	
	// Use this for initialization
	public virtual void Start () {
		GameObject guideArrowObjectS = GameObject.Find ("guideArrow");
		guideArrowS = guideArrowObjectS.GetComponent("Tutorial_Arrows") as Tutorial_Arrows;
		
		GameObject levelChecker = GameObject.Find("Level00_CastleGarden");
		lev = levelChecker.GetComponent(typeof(level00vars)) as level00vars;
		lev.locoInMouth = true;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (used == false) {
			if (!(animation.IsPlaying("Take 001"))) animation.Play("Take 001");
			
			// While the copy is carried, its local height is pinned. If the flag has been cleared
			// elsewhere, the copy is moved far out of sight instead.
			if (lev.locoInMouth == true) {
				Vector3 inMouthPos = transform.localPosition;
				inMouthPos.y = .607617f;
				transform.localPosition = inMouthPos;
			}
			
			if (lev.locoInMouth == false) {
				Vector3 hiddenPos = transform.localPosition;
				hiddenPos.y = 10000;
				transform.localPosition = hiddenPos;
			}
		}
	}
	
	public virtual void OnTriggerStay ( Collider other  ) {
		if (other.gameObject.tag == "Objective" && used == false) {
			other.animation.Play("hop");
			guideArrowS.progress += 1;
			DropOff();
		}
	}
	
	public virtual void DropOff () {
		audio.PlayOneShot(thank);
		// Setting used stops Update from moving the copy and stops OnTriggerStay from delivering
		// it a second time.
		used = true;
		lev.locoInMouth = false;
		transform.parent = null;
		Vector3 dropPos = transform.position;
		dropPos.y = 37.98f;
		transform.position = dropPos;
		lev.dropCount += 1;
	}
	
	public virtual void Main () {
	}
}
