/*
 * Pulls a floating object down onto the surface below it, stepping adjustSpeed per frame when
 * tween is set and snapping otherwise; it never moves the object up.
 */
using UnityEngine;

[System.Serializable]
public class stayGrounded : MonoBehaviour
{
	
	public float minHeight = 0.2f;
	public float adjustSpeed = 0.2f;
	
	public bool tween = false;
	
	public int layerMask;
	
	public float offset;
	
	
	public void Start ()
	{
		offset = collider.bounds.size.y / 2;
		
		layerMask = 1 << 8;
	}
	
	public void Update ()
	{
		RaycastHit hit = new RaycastHit();
		if( Physics.Raycast(transform.position + new Vector3(0, offset, 0), -Vector3.up, out hit, layerMask) )
		{
			if( hit.distance > minHeight + offset )
			{
				if( tween == true )
				{
					Vector3 pos = transform.position;
					pos.y = pos.y - adjustSpeed;
					transform.position = pos;
				}
				
				if( tween != true )
				{
					Vector3 pos = transform.position;
					// With offset 1 and a hit 3 units down, it drops 1.97, leaving the pivot 0.03
					// above the hit point.
					pos.y = pos.y - ( (hit.distance * 0.99f) - offset);
					transform.position = pos;
				}
			}
		}
	}
}
