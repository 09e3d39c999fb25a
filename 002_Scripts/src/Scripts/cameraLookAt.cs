/*
 * On start, finds the object named who, optionally plays one of its animations, and points the
 * Camera object's SmoothFollowWhaleDog at it with this script's height and distance.
 */
using UnityEngine;

public class cameraLookAt : MonoBehaviour {
	private GameObject myCamera;
	public float customHeight=20;
	public float customDistance=20;
	private SmoothFollowWhaleDog smoothFollow;
	public string who;
	GameObject whoObj;
	public bool animate;
	public string animationName;

	// Use this for initialization
	void Start () {
		// Looked up by name, so the scene needs an object named Camera.
		myCamera = GameObject.Find("Camera");
		smoothFollow = myCamera.GetComponent<SmoothFollowWhaleDog>();
		whoObj= GameObject.Find(who);
		if (animate == true){
			whoObj.animation.Play(animationName);
		}
		smoothFollow.target=whoObj.transform;
		smoothFollow.height = customHeight;
		smoothFollow.distance = customDistance;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
