/*
 * While a "Player"-tagged collider is inside this trigger, the main camera's SmoothFollowWhaleDog
 * uses ZoomHeight and ZoomDistance. On exit, it gets back the values read in Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ZoomArea : MonoBehaviour {
	public int ZoomHeight;
	public int ZoomDistance;
	private int defaultHeight;
	private int defaultDistance;
	public GameObject theCamera;
	public SmoothFollowWhaleDog smoothFollow;
	
	public void Start () {
		theCamera = GameObject.FindGameObjectWithTag("MainCamera");
		smoothFollow = (theCamera.GetComponent(typeof(SmoothFollowWhaleDog)) as SmoothFollowWhaleDog);
		// The defaults are stored as int, so fractional settings come back truncated. A height of
		// 7.5 is restored as 7.
		defaultHeight = (int)smoothFollow.height;
		defaultDistance = (int)smoothFollow.distance;
	}
	
	public void Update () {
	
	}
	
	public void OnTriggerEnter (Collider other) {
		if ((other.gameObject.tag == "Player")) {
			smoothFollow.height = ZoomHeight;
			smoothFollow.distance = ZoomDistance;
		}
	}
	
	public void OnTriggerExit (Collider other) {
		if ((other.gameObject.tag == "Player")) {
			smoothFollow.height = defaultHeight;
			smoothFollow.distance = defaultDistance;
		}
	}
	
	public void Main () {
	
	}
}
