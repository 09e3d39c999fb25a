/*
 * Keeps a guide arrow two units above followTarget on each late frame, turns it toward the target
 * for the current tutorial step and sets the hint text. progress is raised from outside, since
 * LocomenFood.GetEaten and LocomenInMouth.OnTriggerStay each add one, and also by this script.
 * Every odd step starts an "outin" fade; when the arrow's alpha reaches zero, progress moves on to
 * the next even step and the arrow fades back in.
 */
using UnityEngine;

[System.Serializable]
public class Tutorial_Arrows : MonoBehaviour {

	public Transform returnTarget;
	public Transform foodTarget;
	public int progress;
	public Transform followTarget;
	public Transform entranceTarget;
	public float compareTime;
	/// <summary>
	/// Fade mode is one of "no", "out", "outin" or "in". Alpha changes by 0.06 per LateUpdate, so a
	/// full fade from 1 takes 17 frames (1 - 0.06 × 17 = -0.02).
	/// </summary>
	public string fading = "no";
	public float startTime;
	public float fadeDuration = 1;
	public GUIText guideText;
	public Transform currentTarget;
	public float distToTarget;
	public Transform firstTarget;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void LateUpdate () {
		
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		if (fading == "out") {
			if (this.renderer.material.color.a > 0) {
				float alphaOut = this.renderer.material.color.a - .06f;
				Color fadeOut = this.renderer.material.color;
				fadeOut.a = alphaOut;
				this.renderer.material.color = fadeOut;
			}
			if (this.renderer.material.color.a <= 0) fading = "no";
		}
		
		if (fading == "outin") {
			if (this.renderer.material.color.a > 0) {
				float alphaOut = this.renderer.material.color.a - .06f;
				Color fadeOut = this.renderer.material.color;
				fadeOut.a = alphaOut;
				this.renderer.material.color = fadeOut;
			}
			if (this.renderer.material.color.a <= 0) {
				fading = "in";
				// This is where an odd step becomes even; for example, 1 becomes 2 and the return
				// hint shows while the arrow fades back in.
				progress += 1;
			}
		}
		
		if (fading == "in") {
			if (this.renderer.material.color.a < 1) {
				float alphaIn = this.renderer.material.color.a + .06f;
				Color fadeIn = this.renderer.material.color;
				fadeIn.a = alphaIn;
				this.renderer.material.color = fadeIn;
			}
			if (this.renderer.material.color.a >= 1) fading = "no";
		}
		
		this.transform.position = new Vector3(followTarget.position.x, followTarget.position.y + 2, followTarget.position.z);
		transform.LookAt(currentTarget);
		
		if (progress == 0) {
			// At exactly four seconds neither line runs, so the text keeps its earlier value.
			if (Time.time < 4) guideText.text = "Hunt down a Locoman";
			if (Time.time > 4) guideText.text = "Double tap to attack";
			currentTarget = firstTarget;
		}
		
		if (progress == 1) fading = "outin";
		
		if (progress == 2) {
			guideText.text = "Return the Locoman to Mrs. Krog";
			currentTarget = returnTarget;
		}
		
		if (progress == 3) fading = "outin";
		
		if (progress == 4) {
			guideText.text = "Great, go get another!";
			currentTarget = foodTarget;
		}
		
		if (progress == 5) fading = "outin";
		
		if (progress == 6) {
			guideText.text = "Mrs. Krog is going to love this.";
			currentTarget = returnTarget;
		}
		
		if (progress == 7) {
			fading = "outin";
			guideText.text = "";
		}
		
		if (progress == 8) currentTarget = foodTarget;
		
		if (progress == 9) fading = "outin";
		
		// After step 9 only the target changes; the text keeps its last value.
		if (progress > 9) currentTarget = entranceTarget;
		
		// Setting the quaternion's x and z parts to zero leaves only a turn about the vertical
		// axis, so the arrow does not tilt up or down toward its target.
		Quaternion rotX = transform.localRotation;
		rotX.x = 0;
		transform.localRotation = rotX;
		Quaternion rotZ = transform.localRotation;
		rotZ.z = 0;
		transform.localRotation = rotZ;
	}
	
	public virtual void FadeOut () {
	}
	
	public virtual void FadeIn () {
	}
	
	public virtual void Main () {
	}
}
