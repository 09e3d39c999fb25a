/*
 * Runs an ending cutscene once, from Start. It finds the camera, the pawns, Mazor, the cursor and
 * their placement markers, then spawns a fadeOut prefab loaded from Resources. After two seconds
 * it sets the camera's distance and height, lowers both pawns, moves Mazor and the cursor onto
 * their markers and removes CursorController from the cursor. It then spawns the fadeIn prefab and
 * mazorDialog, and destroys the fade-out instance last, so the fade-in already exists when the
 * fade-out is removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class tomorFinish : MonoBehaviour {

	public GameObject fadeIn;
	public GameObject finObj;
	public GameObject fadeOut;
	public GameObject foutObj;
	public GameObject mazorDialog;
	public GameObject mazorObj;
	public GameObject mazorPos;
	public GameObject cursorObj;
	public GameObject cursorPos;
	public GameObject darkPawn;
	public GameObject krogPawn;
	public SmoothFollowWhaleDog cam;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		GameObject cameraObject = GameObject.Find("Camera");
		cam = cameraObject.GetComponent(typeof(SmoothFollowWhaleDog)) as SmoothFollowWhaleDog;
		krogPawn = GameObject.Find("krogPawn");
		darkPawn = GameObject.Find("darkPawn");
		
		mazorObj = GameObject.Find("Mazor");
		mazorPos = GameObject.Find("mazor_position");
		
		cursorObj = GameObject.Find("CursorPlayer");
		cursorPos = GameObject.Find("cursor_position");
		
		fadeOut = Resources.Load("fadeOut") as GameObject;
		fadeIn = Resources.Load("fadeIn") as GameObject;
		foutObj = (GameObject) Instantiate(fadeOut, new Vector3(.5f, .5f, .5f), Quaternion.identity);
		// Every scene change below waits these two seconds behind the fade-out.
		yield return new WaitForSeconds(2);
		cam.distance = 13.5f;
		cam.height = 7.7f;
		Vector3 krogPawnPos = krogPawn.transform.localPosition;
		krogPawnPos.y = -0.2615187f;
		krogPawn.transform.localPosition = krogPawnPos;
		Vector3 darkPawnPos = darkPawn.transform.localPosition;
		darkPawnPos.y = -0.2615187f;
		darkPawn.transform.localPosition = darkPawnPos;
		mazorObj.transform.position = mazorPos.transform.position;
		mazorObj.transform.rotation = mazorPos.transform.rotation;
		
		cursorObj.transform.position = cursorPos.transform.position;
		cursorObj.transform.rotation = cursorPos.transform.rotation;
		
		// Removing the component leaves the cursor object where it was placed, at its marker.
		Destroy(cursorObj.GetComponent(typeof(CursorController)) as CursorController);
		
		finObj = (GameObject) Instantiate(fadeIn, new Vector3(0, 0, 0), Quaternion.identity);
		Instantiate(mazorDialog, Vector3.zero, Quaternion.identity);
		
		Destroy(foutObj);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
}
