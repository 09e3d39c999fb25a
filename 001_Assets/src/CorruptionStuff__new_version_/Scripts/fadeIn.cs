/*
 * Fades this object's GUITexture out and then destroys the object. After a one-second wait, alpha
 * drops by five per second, so a full alpha of 1 is gone in 0.2 seconds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class fadeIn : MonoBehaviour {
	public float guiAcolor;
	public bool we;
	
	public System.Collections.IEnumerator Start () {
		guiAcolor = 1;
		yield return new WaitForSeconds(1);
		we = true;
	}
	
	public void Update () {
		if ((we == true)) {
			var color = guiTexture.color;
			color.a = guiTexture.color.a - (Time.deltaTime * 5);
			guiTexture.color = color;
		}
		if ((guiTexture.color.a <= 0)) {
			Destroy(gameObject);
		}
	}
	
	public void Main () {
	
	}
}
