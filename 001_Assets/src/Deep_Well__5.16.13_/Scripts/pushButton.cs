/*
 * Presses the button when a "Player"-tagged object touches it. The first contact removes the
 * sparkle child, if there is one, and sets flipped. From then on, FixedUpdate eases the button
 * toward targetPos, 0.6 further along z than where Start found it.
 */
using UnityEngine;

[System.Serializable]
public class pushButton : MonoBehaviour {
	public GameObject target;
	public ClickToMove krog;
	public bool flipped;
	public Vector3 targetPos;
	public GameObject sparkle;
	
	public void Start () {
		if (transform.FindChild("sparkle")) {
			sparkle = transform.FindChild("sparkle").gameObject;
		}
		target = GameObject.FindWithTag("Player");
		krog = (target.GetComponent(typeof(ClickToMove)) as ClickToMove);
		targetPos = new Vector3(transform.position.x, transform.position.y, (transform.position.z + 0.6f));
	}
	
	public void OnCollisionStay (Collision whoTrigger) {
		if ((whoTrigger.gameObject.tag == "Player")) {
			if ((flipped != true)) {
				if (sparkle) {
					Destroy(sparkle);
				}
				flipped = true;
			}
		}
	}
	
	public void FixedUpdate () {
		if ((flipped == true)) {
			transform.position = Vector3.Lerp(transform.position, targetPos, (Time.deltaTime * 10));
		}
	}
	
	public void Main () {
	
	}
}
