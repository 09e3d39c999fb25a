using UnityEngine;

/// <summary>
/// A cursor that walks toward the held mouse point. Every move or freeze sends the camera a
/// "Control" message.
/// </summary>
public class CursorController : MonoBehaviour {
		
	private Vector3 targetPosition;

	public int cursorSpeed = 15;
	
	public bool dontMove = false;
	
	public float Health = 10;
	
	public float MaxHealth = 10;
	
	public float delayControl = 2;
	
	public GameObject cameraObj;
	
	// Use this for initialization
	public void Start () {
		// An object named "Camera" must exist before Freeze runs below. SendMessage then needs a
		// receiver for "Control".
		cameraObj = GameObject.Find("Camera");
		Time.timeScale = 1;
		Freeze(dontMove);
	}
	
	// Update is called once per frame
	public void Update () {

		if(Time.time > delayControl){ //ignores all functions until after the delayControl. Used in case keys or buttons need to be initialized before use
			if(Health > MaxHealth) Health = MaxHealth;
			if(dontMove == false){
				if(Input.GetKey(KeyCode.Mouse0)){ //left mouse button moves Cursor.
					cameraObj.SendMessage("Control", dontMove);
					GetMoving();
					transform.Translate(Vector3.forward * Time.deltaTime * cursorSpeed);
				}
			}
		}
		// While frozen, the camera is told Control(true) every frame.
		if(dontMove == true)
			cameraObj.SendMessage("Control", true);
	}
	
	
	//***Mod for Cutscenes***
	public void Freeze(bool freeze){
		cameraObj.SendMessage("Control", freeze);
        // After this, dontMove always equals freeze.
        if (freeze) dontMove = true;
        if (!freeze && dontMove == true) dontMove = false;
   	}
	
	public void GetMoving() {
		if (!animation.IsPlaying("walk") && !dontMove) {
			animation.Play ("walk");
		}
		Plane playerPlane = new Plane(Vector3.up, transform.position);
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		float hitdist = 0.0f;
		// If the ray misses the plane, the rotation is kept, but Update still moves forward.
		if (playerPlane.Raycast (ray, out hitdist)) {
		    Vector3 targetPoint = ray.GetPoint(hitdist);
		    targetPosition = ray.GetPoint(hitdist);
		    Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
			transform.localRotation = targetRotation;
		    }
	}
}
