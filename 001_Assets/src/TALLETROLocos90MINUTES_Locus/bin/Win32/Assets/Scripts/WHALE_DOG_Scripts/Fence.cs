/*
 * Once the linked button is flipped, sinks this object 3 units per second until y is no longer
 * above -4.
 */
using UnityEngine;

public class Fence : MonoBehaviour {
	public pushButton button;
	
	
	void Update () {
		if (button.flipped==true) {
			if (transform.position.y>-4) {
				Vector3 pos = transform.position;
				pos.y = transform.position.y-(Time.deltaTime*3);
				transform.position = pos;
			}
		}
	}
}
