/*
 * On start, loads and spawns a fade-out prefab, then waits about 1.5 seconds while unloading
 * unused assets. It then stores the next level index in PlayerPrefs under currentLevel and loads a
 * fixed scene by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class finishThisLevel : MonoBehaviour {

	public GameObject fadeOut;
	public int nextLevel;

	public virtual IEnumerator Start () {
		fadeOut = Resources.Load("fadeOut") as GameObject;
		Instantiate(fadeOut, new Vector3(.5f, .5f, 10), Quaternion.identity);
		yield return new WaitForSeconds(1);
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(.5f);
		nextLevel = (Application.loadedLevel + 1);
		PlayerPrefs.SetInt("currentLevel", nextLevel);
		Application.LoadLevel("Act2_confrontdarkkrog");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
}
