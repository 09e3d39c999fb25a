using UnityEngine;
using System.Collections;

public partial class inGamePause : MonoBehaviour {
	void Home()
	{
		if ( GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * 0.3f, Screen.width * 0.12f), "Resume"))
		{
			// timeScale is 0 while paused, so Time.time and Time.deltaTime are frozen: restart time here,
			// then Update sees Time.time > delay && state on the next frame and removes the pause
			Time.timeScale = 1;
			state = true;
			delay = Time.time;
			UnFreezeKrog();
		}
		if ( GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.width * 0.12f), "Upgrades"))
		{
			InitializeStats();
			menu = "upgrade";
		}
	}
}
