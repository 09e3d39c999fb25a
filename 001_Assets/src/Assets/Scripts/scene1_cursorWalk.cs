/*
 * Runs a short cursor tutorial through state. The first mouse release shows a dialog, and touching
 * checkpoint1 and then checkpoint2 destroys each checkpoint in turn. Reaching checkpoint2 also
 * shows another dialog and opens CursorDoor2. OnTriggerStay records the latest trigger for Update
 * to test, and four seconds after the door opens the component removes itself.
 */
using UnityEngine;

[System.Serializable]
public class scene1_cursorWalk : MonoBehaviour {

	public int state = 0;
	public Collider collided;
	public CursorController cursor;
	public GameObject[] dialogs;
	/// <summary>
	/// Far-future time, so the self-removal check in Update stays false until checkpoint2 is
	/// reached.
	/// </summary>
	public float destroySoon=1000000000000;

	// Use this for initialization
	public virtual void Start () {
		cursor = GetComponent(typeof(CursorController)) as CursorController;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (state == 0 && Input.GetMouseButtonUp(0)) {
			Instantiate(dialogs[0], new Vector3(0, 0, 0), Quaternion.identity);
			state = 1;
		}
		if (state == 1 && collided != null && collided.name == "checkpoint1") {
			state = 2;
			Destroy(collided.gameObject);
		}
		if (state == 2 && collided != null && collided.name == "checkpoint2") {
			state = 3;
			Destroy(collided.gameObject);
			Instantiate(dialogs[1], new Vector3(0, 0, 0), Quaternion.identity);
			state = 2;
			GameObject cursorDoor2 = GameObject.Find("CursorDoor2");
			cursorDoor2.animation.Play("open");
			cursorDoor2.collider.enabled = false;
			destroySoon = Time.time + 4;
		}
		if (Time.time > destroySoon) {
			Destroy(this.gameObject.GetComponent("scene1_cursorWalk"));
		}
	}
	
	public virtual void OnTriggerStay ( Collider other  ) {
		collided = other;
	}
	
	public virtual void Main () {
	}
}
