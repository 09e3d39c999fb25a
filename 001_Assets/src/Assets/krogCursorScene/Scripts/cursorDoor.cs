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
	if (this.name == "CursorDoorMusicStop"){ GameObject camoP = GameObject.Find ("Camera"); SmoothFollowWhaleDog camScriptP = null; camScriptP = (SmoothFollowWhaleDog)camoP.GetComponent (typeof(SmoothFollowWhaleDog)); camScriptP.audio.Stop ();}
	}
	}
}
