/*
 * Shows one image as an immediate-mode label, either centred in the upper part of the screen or as
 * a full-width square. Start checks Wi-Fi reachability, and only when it is reachable downloads a
 * texture from url, using fallBack if the request reports an error. OnGUI uses the same flag to
 * choose between the downloaded texture and fallBack.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CheckForUpdates : MonoBehaviour
{
	public string url;

	public WWW www;

	public Texture2D updateCheck;

	public bool isConnectedToInternet;

	public Texture2D fallBack;

	public bool fullScreen;

	public GUIStyle guiS;

	public virtual IEnumerator Start()
	{
		CheckConnection();
		if (isConnectedToInternet)
		{
			www = new WWW(url);
			yield return www;
			updateCheck = www.texture;
			if (www.error != null) updateCheck = fallBack;
		}
	}

	public virtual void OnGUI()
	{
		if (isConnectedToInternet)
		{
			if (!fullScreen) GUI.Label(new Rect(Screen.width * 0.333f, Screen.height * 0.3f, Screen.width * 0.3333f, Screen.width * 0.3333f), updateCheck);
			// Full-screen mode draws a square as wide as the screen and moves it up by half the
			// extra width, so it is centred vertically. For example, 1024x768 gives y = -128, and
			// the square spans -128 to 896 around the centre at 384.
			if (fullScreen) GUI.Label(new Rect(0, (Screen.width - Screen.height) * -0.5f, Screen.width, Screen.width), updateCheck, guiS);
		}
		if (!isConnectedToInternet)
		{
			if (!fullScreen) GUI.Label(new Rect(Screen.width * 0.333f, Screen.height * 0.3f, Screen.width * 0.3333f, Screen.width * 0.3333f), fallBack);
			if (fullScreen) GUI.Label(new Rect(0, (Screen.width - Screen.height) * -0.5f, Screen.width, Screen.width), fallBack, guiS);
		}
	}

	public virtual void CheckConnection()
	{
		if (iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork)
			isConnectedToInternet = true;
	}

	public virtual void Main()
	{
	}
}
