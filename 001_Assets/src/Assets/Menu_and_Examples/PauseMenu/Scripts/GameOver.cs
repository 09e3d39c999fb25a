/*
 * Shows a defeat screen that stops game time on Start and offers to restart the current scene or
 * load MenuScreen.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOver : MonoBehaviour
{
	public GUISkin guiCustom2;

	public virtual void Start()
	{
		guiCustom2 = Resources.Load("Textures_UI/introsceneGUI3") as GUISkin;
		// A timeScale of 0 halts time-scaled updates, but OnGUI still runs, so the buttons keep
		// working.
		Time.timeScale = 0;
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiCustom2;
		GUI.Label(new Rect(Screen.width * 0, Screen.height * 0.4f, Screen.width, Screen.width * 0.07f), "Krog was defeated!");
		if (GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.5f, Screen.width * 0.14f, Screen.width * 0.1f), "Try again"))
		{
			// timeScale carries over when a new scene loads, so it is restored first.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.14f, Screen.width * 0.1f), "Menu"))
		{
			Time.timeScale = 1;
			Application.LoadLevel("MenuScreen");
		}
	}

	public virtual void Main()
	{
	}
}
