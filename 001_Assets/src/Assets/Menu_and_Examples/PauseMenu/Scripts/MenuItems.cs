/*
 * Drives a 3D main menu that is operated by raycasts: a tap that ends on a collider, or a left
 * mouse release over one, passes the collider's name to CheckClicked. Next and Prev step position
 * through 0–3 and scroll the menu texture a quarter per step. Clicking the item acts on the
 * current position: it either continues the saved game or zooms the menu group in and opens a
 * page. display is the state shared between clicks and OnGUI, which draws the page it names.
 * zoomIn and zoomOut choose where Update eases the menu group.
 */
using System;
using Boo.Lang.Runtime;
using System.Collections;
using UnityEngine;

[Serializable]
public class MenuItems : MonoBehaviour
{
	public Camera myCamera;

	public RaycastHit hit;

	public Ray ray;

	/// <summary>
	/// Selected menu item, kept within 0–3 by the bounds checks in CheckClicked; it decides both
	/// the texture offset and what ClickItem does.
	/// </summary>
	public int position;

	public float positionOffset;

	public GameObject krog;

	/// <summary>
	/// Local position captured in Start and restored by Next/Prev after the settings page has moved
	/// krog out of view.
	/// </summary>
	public Vector3 krogPosition;

	public Transform menuGroup;

	public bool zoomIn;

	public bool zoomOut;

	public bool settings;

	public float menuGroupRot;

	public GUIStyle myStyle;

	public GUIStyle myStyle2;

	public GUIStyle myStyle3;

	public GUIStyle buttonStyle;

	/// <summary>
	/// Name of the GUI page OnGUI draws; when empty, no page is drawn.
	/// </summary>
	public string display;

	public int tempVolume;

	public float tempVolumeFloat;

	public int currentLevel;

	public string newLevel;

	public Texture2D cgLogo;

	public Texture2D bgLogo;

	public Resolution[] resolutions;

	public int resSelection;

	public Texture2D close;

	public float buttonHeight;

	public float buttonWidth;

	public Texture2D aboutGraphic;

	public GUISkin menuGUI;

	public float screenPercent;

	public int rendQuality;

	public string translateQuality;

	public MenuItems()
	{
		display = string.Empty;
		tempVolume = 100;
		buttonHeight = 50;
		buttonWidth = 200;
	}

	public virtual void Start()
	{
		// Update scales its easing by deltaTime, which is zero at a time scale of 0, so the time
		// scale is reset here to let the group move.
		Time.timeScale = 1;
		krogPosition = krog.transform.localPosition;
		resolutions = Screen.resolutions;
		resSelection = resolutions.Length - 1;
	}

	public virtual void Update()
	{
		if (zoomIn)
		{
			Vector3 groupPosition = menuGroup.position;
			// Lerping by deltaTime*2 closes a fixed share of the remaining gap each frame, so the
			// group eases toward z 7, y 2 and a 5-degree tilt without landing exactly. At 60 fps
			// each frame covers about 3.3% of the gap.
			groupPosition.z = Mathf.Lerp(groupPosition.z, 7, Time.deltaTime * 2);
			groupPosition.y = Mathf.Lerp(groupPosition.y, 2, Time.deltaTime * 2);
			menuGroup.position = groupPosition;
			menuGroupRot = Mathf.Lerp(menuGroupRot, 5, Time.deltaTime * 2);
			menuGroup.rotation = Quaternion.Euler(menuGroupRot, 0, 0);
		}
		// With neither flag set, the group eases back to the origin with no tilt. zoomOut eases it
		// toward z 20 with a -3-degree tilt and leaves y unchanged.
		if (!zoomIn && !zoomOut)
		{
			Vector3 groupPosition = menuGroup.position;
			groupPosition.z = Mathf.Lerp(groupPosition.z, 0, Time.deltaTime * 2);
			groupPosition.y = Mathf.Lerp(groupPosition.y, 0, Time.deltaTime * 2);
			menuGroup.position = groupPosition;
			menuGroupRot = Mathf.Lerp(menuGroupRot, 0, Time.deltaTime * 2);
			menuGroup.rotation = Quaternion.Euler(menuGroupRot, 0, 0);
		}
		if (zoomOut)
		{
			Vector3 groupPosition = menuGroup.position;
			groupPosition.z = Mathf.Lerp(groupPosition.z, 20, Time.deltaTime * 2);
			menuGroup.position = groupPosition;
			menuGroupRot = Mathf.Lerp(menuGroupRot, -3, Time.deltaTime * 2);
			menuGroup.rotation = Quaternion.Euler(menuGroupRot, 0, 0);
		}
		// On iPhone, only single-finger touches are handled, and only when they end; a tap that
		// ends over no collider is just logged.
		if (Application.platform == RuntimePlatform.IPhonePlayer && Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			ray = myCamera.ScreenPointToRay(Input.touches[0].position);
			if (touch.phase == TouchPhase.Ended && Physics.Raycast(ray.origin, ray.direction, out hit))
			CheckClicked(hit.collider.name);
			else
			if (touch.phase == TouchPhase.Ended && !Physics.Raycast(ray.origin, ray.direction, out hit))
			Debug.Log("tap cancelled");
		}
		if (Application.platform != RuntimePlatform.IPhonePlayer && Input.GetMouseButtonUp(0))
		{
			ray = myCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray.origin, ray.direction, out hit))
			CheckClicked(hit.collider.name);
		}
	}

	public virtual void OnGUI()
	{
		// Each page is redrawn on every GUI pass for as long as display holds its name; "quit"
		// exits the application instead of drawing anything.
		string page = display;
		if (page == "settings") Settings();
		else if (page == "quest") Quest();
		else if (page == "deleteConfirm") DeleteConfirm();
		else if (page == "about") About();
		else if (page == "quit") Application.Quit();
		// Both answers on the link prompt clear display; Yes also opens the link.
		if (display == "website")
		{
			GUI.Label(new Rect(0, Screen.height * 0.4f, Screen.width, 50), "Open www.game-homepage.example?", myStyle);
			if (GUI.Button(new Rect(Screen.width * 0.33f, Screen.height * 0.5f, buttonWidth * 0.6f, buttonHeight), "Yes", buttonStyle))
			{
				display = string.Empty;
				Application.OpenURL("http://www.studio-homepage.example");
			}
			if (GUI.Button(new Rect(Screen.width * 0.66f - buttonWidth * 0.6f, Screen.height * 0.5f, buttonWidth * 0.6f, buttonHeight), "No", buttonStyle))
			display = string.Empty;
		}
	}

	public virtual void Quest()
	{
		GUI.Label(new Rect(0, Screen.height * 0.4f, Screen.width, Screen.width * 0.07f), "Daily Quests will be available \nas part of the next update!", myStyle);
	}

	public virtual void About()
	{
		GUI.Label(new Rect(Screen.width * 0.167f, Screen.height * 0.1f, Screen.width * 0.66f, Screen.width * 0.33f), aboutGraphic, myStyle2);
	}

	public virtual void Cheat()
	{
		// The text field keeps newLevel between passes and limits it to 50 characters; Load passes
		// it to LoadLevel as a scene name.
		newLevel = GUI.TextField(new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.width * 0.05f), newLevel, 50, myStyle);
		if (GUI.Button(new Rect(Screen.width * 0.3333f, Screen.height * 0.333f, Screen.width * 0.333f, Screen.width * 0.05f), "Load", buttonStyle))
		Application.LoadLevel(newLevel);
	}

	/// <summary>
	/// Spawns the fadeOut prefab from Resources, waits one second, and then loads the saved
	/// currentLevel build index. If that value is below 1 it loads the intro scene instead; GetInt
	/// returns 0 for a missing key, so a fresh install or deleted save goes to the intro.
	/// </summary>
	public virtual IEnumerator ContinueGame()
	{
		GameObject fadeOff = Resources.Load("fadeOut") as GameObject;
		Instantiate(fadeOff, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
		yield return new WaitForSeconds(1);
		currentLevel = PlayerPrefs.GetInt("currentLevel");
		if (RuntimeServices.EqualityOperator(currentLevel, null) || currentLevel < 1)
		Application.LoadLevel("Act1_introscene");
		if (currentLevel > 0)
		Application.LoadLevel(currentLevel);
	}

	/// <summary>
	/// Next and Prev close any open page, cancel the zoom, put krog back, and scroll the texture.
	/// Krog opens the link prompt only when no page is open.
	/// </summary>
	public virtual void CheckClicked(string name)
	{
		string clicked = name;
		if (clicked == "Click_Item") ClickItem();
		else if (clicked == "Click_Next")
		{
			if (position < 3)
			{
				display = string.Empty;
				zoomIn = false;
				krog.transform.localPosition = krogPosition;
				position++;
				PositionToOffset();
				renderer.material.SetTextureOffset("_MainTex", new Vector2(0, positionOffset));
			}
		}
		else if (clicked == "Click_Prev")
		{
			if (position > 0)
			{
				display = string.Empty;
				zoomIn = false;
				krog.transform.localPosition = krogPosition;
				position--;
				PositionToOffset();
				renderer.material.SetTextureOffset("_MainTex", new Vector2(0, positionOffset));
			}
		}
		else if (clicked == "Click_Krog")
		{
			if (display == string.Empty)
			display = "website";
		}
		else if (clicked == "Click_Quit") Application.Quit();
	}

	/// <summary>
	/// Maps position to a vertical texture offset in quarter steps; for example, 2 gives -0.5. Any
	/// other value leaves the offset unchanged.
	/// </summary>
	public virtual void PositionToOffset()
	{
		int current = position;
		if (current == 0) positionOffset = 0;
		else if (current == 1) positionOffset = -0.25f;
		else if (current == 2) positionOffset = -0.5f;
		else if (current == 3) positionOffset = -0.75f;
	}

	public virtual void ClickItem()
	{
		int current = position;
		// Position 0 zooms out and continues the game. Positions 1–3 zoom in and open the quest,
		// settings or about page.
		if (current == 0)
		{
			zoomOut = true;
			StartCoroutine_Auto(ContinueGame());
			display = string.Empty;
		}
		else if (current == 1)
		{
			zoomIn = true;
			display = "quest";
		}
		else if (current == 2)
		{
			zoomIn = true;
			Vector3 hiddenPosition = krog.transform.position;
			// Moves krog up to y 1000, out of view, while settings is open; Next and Prev bring it
			// back from krogPosition.
			hiddenPosition.y = 1000;
			krog.transform.position = hiddenPosition;
			display = "settings";
		}
		else if (current == 3)
		{
			zoomIn = true;
			display = "about";
		}
	}

	public virtual void Settings()
	{
		// The slider changes only tempVolume, truncated to 1–100. Save applies it as a 0–1
		// fraction (75 gives 0.75) and stores it under volume.
		GUI.Label(new Rect(Screen.width * 0.33f, Screen.height * 0.18f, Screen.width * 0.2f, 50), tempVolume + "% volume", myStyle);
		if (GUI.Button(new Rect(Screen.width * 0.53f, Screen.height * 0.18f, Screen.width * 0.13f, 50), "Save", buttonStyle))
		{
			tempVolumeFloat = tempVolume;
			AudioListener.volume = tempVolumeFloat / 100;
			PlayerPrefs.SetInt("volume", tempVolume);
		}
		tempVolume = (int)GUI.HorizontalSlider(new Rect(Screen.width * 0.35f, Screen.height * 0.28f, Screen.width * 0.33f, 50), tempVolume, 1, 100);
		GUI.Label(new Rect(Screen.width * 0.33f, Screen.height * 0.37f, Screen.width * 0.33f, 50), "Delete saved game data", myStyle);
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.09f, Screen.height * 0.47f, Screen.width * 0.18f, 50), "Delete data", buttonStyle))
		display = "deleteConfirm";
	}

	public virtual void DeleteConfirm()
	{
		// YES wipes the save; NO returns to settings without changes.
		GUI.Label(new Rect(0, Screen.height * 0.2f, Screen.width, 200), "Are you sure? \n \n This will delete your save game, \n progress, and all of your currency.", myStyle);
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width * 0.2f, Screen.height * 0.45f, Screen.width * 0.15f, 50), "YES", buttonStyle))
		DeleteSaveGame();
		if (GUI.Button(new Rect(Screen.width / 2 + Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.15f, 50), "NO", buttonStyle))
		display = "settings";
	}

	public virtual void DeleteSaveGame()
	{
		// Clears every saved key and then writes back the defaults: volume 100 and the three krog
		// levels at 1. currentLevel is removed, so continuing afterwards loads the intro scene.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("volume", 100);
		PlayerPrefs.SetInt("krogAttackLevel", 1);
		PlayerPrefs.SetInt("krogSpeedLevel", 1);
		PlayerPrefs.SetInt("krogHealthLevel", 1);
		display = "settings";
	}

	public virtual void Main()
	{
	}
}
