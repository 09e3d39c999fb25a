// Scene builders shared by the tests: each makes the GameObjects a level's scene file holds, with the game's scripts on them.
using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	// A fresh engine with the game's levels in build order, started in the named level.
	public static void Fresh(string level = "MenuScreen")
	{
		Host.Reset();
		Host.Levels(TitleMenu.Levels);
		Host.StartLevel(level);
	}

	public static GameObject Obj(string name, Vector3 position = default, string tag = null)
	{
		var g = new GameObject(name);
		g.transform.position = position;
		if (tag != null) g.tag = tag;
		return g;
	}

	// A component whose serialized fields are set before it wakes, as a scene file sets them.
	public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component
	{
		bool was = g.active;
		g.SetActive(false);
		var c = g.AddComponent<T>();
		set?.Invoke(c);
		g.SetActive(was);
		return c;
	}

	public static Collider Box(this GameObject g, Vector3 size, bool trigger = false)
	{
		var b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}

	// The level camera: "Camera", tagged MainCamera, with the follow script, high above and behind the origin.
	public static GameObject Camera(Transform target = null)
	{
		var cam = Obj("Camera", new Vector3(0, 20, -20), "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.Add<SmoothFollowWhaleDog>(f => f.target = target);
		cam.transform.LookAt(Vector3.zero);
		return cam;
	}

	// Krog as a level holds him: "whaledog" (tag Player) with ClickToMove and what it finds, the camera following him.
	public static ClickToMove Krog(Vector3 position = default)
	{
		var colorShift = Host.Prefab(new GameObject("ColorShift"));
		colorShift.AddComponent<ParticleSystem>();
		Host.Resource("Effects/ColorShift", colorShift);
		var blade = Obj("LightBlade");
		Obj("BladeLight").transform.parent = blade.transform;
		blade.transform.Find("BladeLight").gameObject.AddComponent<Light>();
		Obj("EdgeFlash");
		var button = Obj("ActionButton");
		button.AddComponent<GUITexture>();
		button.Add<ActionButton>(b => b.buttonImages = new[] { new Texture2D(), new Texture2D(), new Texture2D() });

		var krog = Obj("whaledog", position, "Player");
		krog.AddComponent<Animation>();
		krog.AddComponent<AudioSource>();
		krog.AddComponent<Rigidbody>();
		krog.AddComponent<MeshRenderer>();
		krog.Box(new Vector3(2, 2, 3));
		var ctm = krog.Add<ClickToMove>(k =>
		{
			k.KrogColors = new[] { new Material { name = "gray" }, new Material { name = "green" }, new Material { name = "blue" }, new Material { name = "red" } };
			k.DashSound = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
			k.HurtSound = new AudioClip { name = "hurt" };
		});
		Camera(krog.transform);
		return ctm;
	}
}
