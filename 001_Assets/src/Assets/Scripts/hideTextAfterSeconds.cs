/*
 * Once delay seconds have passed since Start, fades the font's material alpha toward zero, then
 * restores full alpha and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class hideTextAfterSeconds : MonoBehaviour {

	public float delay; 
	public float waitTime;
	public Font myFont;
	
	public virtual void Start () {
		waitTime = Time.time + delay;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (Time.time > waitTime) myFont.material.color = new Color(myFont.material.color.r, myFont.material.color.g, myFont.material.color.b, Mathf.Lerp(myFont.material.color.a, 0, Time.deltaTime *3));
		if (Time.time > waitTime && myFont.material.color.a < 0.1f) {
			// The material is reached through the font rather than this object, so alpha is
			// restored before the object is destroyed.
			myFont.material.color = new Color(myFont.material.color.r, myFont.material.color.g, myFont.material.color.b, 1);
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main () {
	}
}
