/*
 * Calls LoadThird on the LevelGenerator's ThreebGenerator once, the first frame this object's
 * collider is found disabled.
 */
using UnityEngine;

[System.Serializable]
public class loadPart3 : MonoBehaviour
{
	
	public GameObject levGenObj;
	public ThreebGenerator levGen;
	public bool triggerOnce = false;
	
	public void Start ()
	{
		if( GameObject.Find("LevelGenerator") != null )
		{
			levGenObj = GameObject.Find ("LevelGenerator");
			levGen = (ThreebGenerator) levGenObj.GetComponent (typeof(ThreebGenerator));
		}
	}
	
	
	public void Update ()
	{
		if( !gameObject.collider.enabled && !triggerOnce )
		{
			// Latched so later frames skip the load.
			triggerOnce = true;
			levGen.LoadThird ();
		}
	}
}
