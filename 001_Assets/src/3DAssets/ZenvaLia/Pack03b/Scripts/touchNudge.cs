/*
 * Squashes the object vertically while a "Player"-tagged collider is inside its trigger, then lets
 * it spring back, on every platform except iPhone. The trigger callbacks only set the squish and
 * dashSquish flags, choosing between them by ClickToMove.Dashing. Update reads those flags each
 * frame and changes localScale.y against the height saved in Start.
 */
using UnityEngine;

[System.Serializable]
public class touchNudge : MonoBehaviour {
	public bool squish;
	public bool dashSquish;
	public float yScale;
	public bool works;
	
	public touchNudge () {
		works = true;
	}
	
	public void Start () {
		if ((Application.platform == RuntimePlatform.IPhonePlayer)) {
			works = false;
		}
		yScale = transform.localScale.y;
	}
	
	public void Update () {
		if ((Application.platform != RuntimePlatform.IPhonePlayer)) {
			if ((squish == true)) {
				// A normal squish shrinks by 0.01 per frame until the height is a third lower. For
				// example, with yScale 3 it stops once y is no longer above 2.
				if ((transform.localScale.y > (yScale / 1.5f))) {
					var scale = transform.localScale;
					scale.y = transform.localScale.y - 0.01f;
					transform.localScale = scale;
				}
			}
			if (((squish != true) && (dashSquish != true))) {
				if ((transform.localScale.y < yScale)) {
					var scale = transform.localScale;
					scale.y = transform.localScale.y + 0.01f;
					transform.localScale = scale;
				}
			}
			if ((dashSquish == true)) {
				squish = false;
				// A dash squish drops a whole unit per frame toward a tenth of yScale and clears
				// squish. The height only recovers after OnTriggerExit clears dashSquish.
				if ((transform.localScale.y > (yScale / 10))) {
					var scale = transform.localScale;
					scale.y = transform.localScale.y - 1;
					transform.localScale = scale;
				}
			}
		}
	}
	
	public void OnTriggerEnter (Collider other) {
		if ((Application.platform != RuntimePlatform.IPhonePlayer)) {
			if ((other.gameObject.tag == "Player")) {
				if ((ClickToMove.Dashing != true)) {
					squish = true;
				}
				if ((ClickToMove.Dashing == true)) {
					dashSquish = true;
				}
			}
		}
	}
	
	public void OnTriggerExit (Collider other) {
		if ((Application.platform != RuntimePlatform.IPhonePlayer)) {
			if ((other.gameObject.tag == "Player")) {
				squish = false;
				dashSquish = false;
			}
		}
	}
	
	public void Main () {
	
	}
}
