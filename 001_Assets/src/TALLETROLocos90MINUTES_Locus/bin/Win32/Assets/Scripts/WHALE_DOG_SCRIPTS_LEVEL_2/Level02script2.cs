/*
 * Shows tutorial tips on this object's GUITexture. Each tip shows one or more myScript textures in
 * order, with a 0.2-second blank between pages, and then sets resetTimer. Update hides the texture
 * once resetTimer has passed. It also starts tipThree once, when the player's drankPools first
 * reaches 1. The other tips are started from outside, for example by trigger objects that call
 * tipTwo, tipSix or tipSeven.
 */
using UnityEngine;
using System.Collections;

public class Level02script2 : MonoBehaviour {
	
	public Texture2D[] myScript;
	
	public GameObject cam;
	public SmoothFollowWhaleDog smoothCam;
	
	public string haveToSay;
	
	public AudioClip[] cursorNoises;
	
	public GameObject locoPool;
	
	
	public ClickToMove krog;
	
	public float resetTimer;
	
	public bool checkedPool;
	
	void Start () {
		GameObject krogObj = GameObject.FindGameObjectWithTag("Player");
		krog = krogObj.GetComponent(typeof(ClickToMove)) as ClickToMove;
		
		//gets camera object
		cam = GameObject.Find("Camera");
		smoothCam = cam.GetComponent(typeof(SmoothFollowWhaleDog)) as SmoothFollowWhaleDog;
		
		// Hidden until a tip turns it on.
		guiTexture.enabled = false;
	}
	
	void Update () {
		// Guards against a scene where no Player-tagged object has a ClickToMove.
		if (krog!=null) {
			// The checkedPool latch makes tipThree run only once, even though drankPools stays at
			// 1 for many frames.
			if ((krog.drankPools==1)&&(checkedPool==false)) {
				checkedPool = true;
				StartCoroutine(tipThree());
			}
		
			if (Time.time>resetTimer) guiTexture.enabled = false;
		}
	}
	
	
	public IEnumerator tipOne () {
		// Holds resetTimer 10 seconds ahead so Update does not hide the tip between pages. This
		// covers tipOne's 2.2 seconds of paging.
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[0];
		yield return new WaitForSeconds(2);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[1];
		// The last page then stays up for 2 seconds before Update hides it.
		resetTimer = Time.time+2;
	}
	
	public IEnumerator tipTwo () {
		// tipTwo pages for 2 + 0.2 + 3 + 0.2 = 5.4 seconds, inside the 10-second hold.
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[2];
		yield return new WaitForSeconds(2);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[3];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[4];
		resetTimer = Time.time+2;
	}
	
	public IEnumerator tipThree () {
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[5];
		yield return new WaitForSeconds(2);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[6];
		resetTimer = Time.time+2;
	}
	
	public void tipFour () {
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[7];
		// Overrides the 10-second value set above, so this single page shows for 3 seconds.
		resetTimer = Time.time+3;
	}
	
	public void tipFive () {
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[8];
		resetTimer = Time.time+4;
		
	}
	
	public IEnumerator tipSix () {
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[9];
		yield return new WaitForSeconds(5);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[10];
		resetTimer = Time.time+4;
	}
	
	public IEnumerator tipSeven () {
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[11];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[12];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		// The final page of this tip is index 17, so myScript needs at least 18 textures.
		guiTexture.texture = myScript[17];
		resetTimer = Time.time+6;
	}
	
	public IEnumerator tipEight () {
		// tipEight pages for 3 × 3 + 3 × 0.2 = 9.6 seconds, just inside the 10-second hold.
		resetTimer = Time.time+10;
		guiTexture.enabled = true;
		guiTexture.texture = myScript[13];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[14];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[15];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(0.2f);
		guiTexture.enabled = true;
		guiTexture.texture = myScript[16];
		resetTimer = Time.time+3;
	}
		
}
