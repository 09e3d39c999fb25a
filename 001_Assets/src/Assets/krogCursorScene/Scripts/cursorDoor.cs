/*
 * Opens once both monitor[0] and monitor[1] compare equal to null, which Unity also reports for
 * destroyed objects: it plays "open" and drops its collider, and if it is named
 * CursorDoorMusicStop it stops the camera's audio; open stops this from repeating.
 */
using UnityEngine;

public class cursorDoor : MonoBehaviour
{

	public GameObject[] monitor;
	public bool open;
	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{ if (monitor[0] == null) if (monitor[1] == null) if (!open){ open = true; animation.Play ("open"); collider.enabled = false;  
	if (this.name == "CursorDoorMusicStop"){ GameObject cameraObj = GameObject.Find ("Camera"); SmoothFollowWhaleDog camScript = (SmoothFollowWhaleDog)cameraObj.GetComponent (typeof(SmoothFollowWhaleDog)); camScript.audio.Stop ();}
	}
	}
}
