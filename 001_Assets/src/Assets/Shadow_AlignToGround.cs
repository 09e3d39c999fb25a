/*
 * Each frame, moves the object onto whatever lies straight below it, 0.1 under the hit point. If
 * the ray hits nothing, the object stays put.
 */
using UnityEngine;

[System.Serializable]
public class Shadow_AlignToGround : MonoBehaviour {
	public Ray ray;
	public RaycastHit hit;
	
	public void Start () {
	
	}
	
	public void Update () {
		if (Physics.Raycast(transform.position, Vector3.down, out hit)) {
			var position = transform.position;
			position.y = hit.point.y - 0.1f;
			transform.position = position;
		}
	}
	
	public void Main () {
	
	}
}
