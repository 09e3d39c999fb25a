/*
 * Shows the GUITexture, or the renderer when there is none, once Time.time passes waitTime. It
 * hides it again after waitTime plus showTime. Start hides a renderer at once, but hides a
 * GUITexture only after eight seconds.
 */
using UnityEngine;

[System.Serializable]
public class showAfterNseconds : MonoBehaviour {
	public float waitTime;
	public float showTime;
	
	public System.Collections.IEnumerator Start () {
		if (guiTexture) {
			yield return new WaitForSeconds(8);
			guiTexture.enabled = false;
		}
		if (!guiTexture) {
			renderer.enabled = false;
		}
	}
	
	public void Update () {
		if ((Time.time > waitTime)) {
			if (guiTexture) {
				guiTexture.enabled = true;
			}
			if (!guiTexture) {
				renderer.enabled = true;
			}
		}
		if ((Time.time > (waitTime + showTime))) {
			if (guiTexture) {
				guiTexture.enabled = false;
			}
			if (!guiTexture) {
				renderer.enabled = false;
			}
		}
	}
	
	public void Main () {
	
	}
}
