/*
 * Moves this object in two stages as mobs disappear: easing toward firstTarget once only thirdMob
 * remains, then, after thirdMob is gone, walking to secondTarget and turning there.
 */
using UnityEngine;

public class cursorTargetWalk : MonoBehaviour
{

	public GameObject firstMob;
	public GameObject secondMob;
	public GameObject thirdMob;
	public Transform firstTarget;
	public Transform secondTarget;
	
// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{ if (firstMob == null && secondMob == null){
		if (thirdMob != null){
		transform.rotation = Quaternion.Lerp( transform.rotation, Quaternion.Euler(0, 90, 0), Time.deltaTime);
		// Each frame closes a deltaTime fraction of the gap, about 1.7% at 60 fps, so motion slows
		// near the target.
		transform.position = Vector3.Lerp(transform.position, firstTarget.position, Time.deltaTime);
		}
		}
		
	if(thirdMob == null){
		if(Vector3.Distance(transform.position, secondTarget.position) > 1) { 
		transform.LookAt (secondTarget.position);
		// Fixed 0.3 units per frame, so walk speed depends on frame rate.
		transform.Translate (Vector3.forward * 0.3f);
		}	
	
		if(Vector3.Distance(transform.position, secondTarget.position) <= 1)
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler (0, 160, 0), Time.deltaTime * 3);
		}
	}
}
