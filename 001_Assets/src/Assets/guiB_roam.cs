/*
 * A button that fades out and, two seconds later, loads one of two scenes at random.
 */
using UnityEngine;
using System.Collections;

public class guiB_roam : MonoBehaviour {

public Touch currentTouch;
public GameObject FadeOut;

void Start() {
	collider.enabled = true;

}

void Update() {

 }
 
void OnMouseUp() {
 
 	StartCoroutine(DoThis());
 
 }
 
 
 
 IEnumerator DoThis() {
	collider.enabled = false;
	Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
	yield return new WaitForSeconds(2.0f);
	int ranNum;
	// The integer Range excludes its maximum, so ranNum is 0 or 1, and each value maps to one
	// scene.
	ranNum = Random.Range(0, 2);
	
	if(ranNum == 0)
		Application.LoadLevel("Random1");
		
	if(ranNum == 1)
		Application.LoadLevel("Random2");
		
}
}
