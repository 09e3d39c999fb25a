/*
 * A continue button that fades out when released and, two seconds later, either resumes the saved
 * level or starts a fresh game when no level is saved.
 */
using UnityEngine;
using System.Collections;

public class guiB_continue : MonoBehaviour {

public Touch currentTouch;
public GameObject FadeOut;
public int currentLevel;

void Start() {

	// GetInt returns 0 when the key is missing, and DoThis treats 0 as no saved game.
	currentLevel = PlayerPrefs.GetInt("currentLevel");

	collider.enabled = true;

}

void Update() {

 }
 
void OnMouseUp() {
 
 	StartCoroutine(DoThis());
 
 }
 
 
 
 IEnumerator DoThis() {

	// A fresh game resets the color, saves level 1 and zero eggs, then loads build index 1.
	if(currentLevel == 0) {
	collider.enabled = false;
	Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
	yield return new WaitForSeconds(2.0f);
	ClickToMove.krogColor = "gray";
	PlayerPrefs.SetInt("currentLevel", 1);
	PlayerPrefs.SetInt("eggsRescued", 0);
	Application.LoadLevel(1);
	}
	
	if(currentLevel != 0) {
		collider.enabled = false;
		Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(currentLevel);
		}
}
}
