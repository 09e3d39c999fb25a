/*
 * Raycasts from this object's camera at each touch as it begins. A hit on a "Player"-tagged object
 * becomes a DrinkPool call on the player's ClickToMove, but only while inPool is set and krogBusy
 * is clear.
 */
using UnityEngine;

[System.Serializable]
public class TapOnMe : MonoBehaviour {
	public bool inPool;
	
	public void Start () {
	
	}
	
	public void Update () {
		var hit = new RaycastHit();
		for (var i = 0; i < Input.touchCount; i++) {
			if ((Input.GetTouch(i).phase == TouchPhase.Began)) {
				var ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit)) {
					if ((hit.transform.gameObject.tag == "Player")) {
						KrogAction();
					}
				}
			}
		}
	}
	
	public void KrogAction () {
		if ((inPool == true)) {
			var myObj = GameObject.FindWithTag("Player");
			var myScript = (myObj.GetComponent(typeof(ClickToMove)) as ClickToMove);
			if (!(myScript.krogBusy)) {
				myScript.DrinkPool();
			}
		}
	}
	
	public void Main () {
	
	}
}
