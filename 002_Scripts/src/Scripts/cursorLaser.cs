/*
 * Draws a brief laser beam with a LineRenderer when another object sends Laser with a target,
 * plays a shot sound, and hides the beam after half a second.
 */
using UnityEngine;
[RequireComponent (typeof(LineRenderer))]

public class cursorLaser : MonoBehaviour {
	LineRenderer lineRenderer;
	public AudioClip cursorAttack;
	bool attacking;
	float attackDuration=0.5f;
	
	// Use this for initialization
	void Start () {
		cursorAttack = Resources.Load("Sounds/CursorShootLong") as AudioClip;
		lineRenderer = gameObject.GetComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(Color.white, Color.yellow);
		lineRenderer.SetWidth(0.7f, 0.3f);
		lineRenderer.renderer.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (lineRenderer.renderer.enabled){
			lineRenderer.SetPosition(0,this.transform.position);
			lineRenderer.SetWidth(Random.Range(0.1f,0.5f),Random.Range(0.5f,2f));

			// attackDuration holds the end time set in Laser; a beam fired at 10.0 s hides at 10.5
			// s.
			if (Time.time > attackDuration){
				lineRenderer.renderer.enabled=false;
				attacking=false;
			}
		}
	}

	void Laser(Transform target){
		// Calls that arrive while a beam is showing are ignored, so the sound and the end time are
		// not reset.
		if (attacking==false){
			attacking=true;
			lineRenderer.renderer.enabled=true;
			audio.PlayOneShot(cursorAttack,1f);
			lineRenderer.SetPosition(0,this.transform.position);
			lineRenderer.SetPosition(1,target.position);
			lineRenderer.SetWidth(Random.Range(0.1f,0.5f),Random.Range(0.5f,2f));
			attackDuration= Time.time+0.5f;
		}
	}

}
