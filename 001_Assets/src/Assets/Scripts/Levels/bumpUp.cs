/*
 * Waits 0.1 seconds after Start, then sets this object's height to 12.7 while keeping x and z.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bumpUp : MonoBehaviour
{
	
	public IEnumerator Start () {
		yield return new WaitForSeconds(0.1f);
		Vector3 pos = transform.position;
		pos.y = 12.7f;
		transform.position = pos;
	}
	
	public void Update () {}
}
