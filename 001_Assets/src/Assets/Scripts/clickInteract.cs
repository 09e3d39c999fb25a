using UnityEngine;
using System.Collections;

public class clickInteract : MonoBehaviour {

	public int state = 0;
	public GameObject myDialog1;

	// Clicking the villager shows its current dialog once; tomorAddon.ChangeDialog sets state back to 0 with the next one
	void OnMouseUp () {
		if (state == 0 && myDialog1 != null) {
			GameObject dialog = (GameObject)Instantiate(myDialog1, new Vector3(0, 0, 0), Quaternion.identity);
			dialog.SetActive(true);
			state += 1;
		}
	}
}
