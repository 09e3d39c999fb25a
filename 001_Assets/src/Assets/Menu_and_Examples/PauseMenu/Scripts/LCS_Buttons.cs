/*
 * Makes a GUI-texture button act according to its object's name. Both a touch that begins over it
 * and a mouse click call NextLevel or MainMenu, and each of these first disables the component and
 * resets the time scale. From either random scene, NextLevel loads a random scene again; from any
 * other scene it loads the next build index. MainMenu saves the next index under currentLevel,
 * which the menu's continue option reads back.
 */
using System;
using UnityEngine;

[Serializable]
public class LCS_Buttons : MonoBehaviour
{
	public Touch currentTouch;

	public GameObject fadePlane;

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			currentTouch = Input.touches[i];
			if (currentTouch.phase == TouchPhase.Began && guiTexture.HitTest(currentTouch.position))
			{
				if (gameObject.name == "LCS_next") NextLevel();
				if (gameObject.name == "LCS_menu") MainMenu();
			}
		}
	}

	public virtual void OnMouseDown()
	{
		if (gameObject.name == "LCS_next") NextLevel();
		if (gameObject.name == "LCS_menu") MainMenu();
	}

	public virtual void NextLevel()
	{
		enabled = false;
		if (Application.loadedLevelName == "Random1" || Application.loadedLevelName == "Random2")
		LoadRoam();
		if (Application.loadedLevelName != "Random1" && Application.loadedLevelName != "Random2")
		{
			Time.timeScale = 1;
			int nextLevel = Application.loadedLevel + 1;
			Application.LoadLevel(nextLevel);
		}
	}

	public virtual void MainMenu()
	{
		enabled = false;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("currentLevel", Application.loadedLevel + 1);
		Application.LoadLevel("MenuScreen");
	}

	public virtual void LoadRoam()
	{
		Time.timeScale = 1;
		// Range over ints excludes the maximum, so rolls 0–49 and 50–99 give even odds between the
		// two scenes.
		int roll = UnityEngine.Random.Range(0, 100);
		if (roll < 50) Application.LoadLevel("Random1");
		if (roll >= 50) Application.LoadLevel("Random2");
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
