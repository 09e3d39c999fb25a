// Starts Krog's title menu on the engine stand-in, clicks the menu items named on the command line
// (default menuContinue) and prints what the menu drew and which level the game loaded.
using System;
using System.Linq;
using UnityEngine;

public static class TitleMenu
{
	public static readonly string[] Levels = { "MenuScreen", "Loader", "Act1_introscene", "Act1_castlegarden", "Act1_castletutorial", "Level02_castle",
		"Act1_cursorfight", "Level03_hostilecursors2", "Random1", "Random2", "Act2_confrontdarkkrog", "Act2_confrontdarkkrog1", "Act2_confrontdarkkrog2", "Act2_final" };
	public static readonly string[] Items = { "menuContinue", "menuSettings", "menuRoam", "menuExit", "menuAbout", "menuRate", "menuPowerups" };

	// The title-menu scene as the scene file holds it: a camera, the 3D menu items in a row, the floor "Plane" and MainMenuItems.
	public static MainMenuItems Build()
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		var plane = new GameObject("Plane");
		plane.AddComponent<BoxCollider>();
		plane.transform.position = new Vector3(0, 0, 5);
		plane.transform.localScale = new Vector3(100, 100, 1);
		for (int i = 0; i < Items.Length; i++)
		{
			var item = new GameObject(Items[i]);
			item.AddComponent<BoxCollider>();
			item.transform.position = new Vector3(-6 + i * 2, -2, 0);
		}
		var fade = Host.Prefab(new GameObject("FadeOut"));
		var menu = new GameObject("MenuItems").AddComponent<MainMenuItems>();
		menu.myCam = cam.camera;
		menu.FadeOut = fade;
		return menu;
	}

	public static void Main(string[] args)
	{
		Host.Reset();
		Host.Levels(Levels);
		Host.StartLevel("MenuScreen");
		Build();
		Host.Run(1.5f);
		foreach (var name in args.Length > 0 ? args : new[] { "menuContinue" })
		{
			Console.WriteLine("> click " + name);
			Host.ClickOn(GameObject.Find(name));
			Console.WriteLine("The menu drew:");
			foreach (var d in Host.Drawn) Console.WriteLine("  " + d);
			Host.Run(1.5f);
		}
		Console.WriteLine("Loaded level: " + Application.loadedLevelName);
	}
}
