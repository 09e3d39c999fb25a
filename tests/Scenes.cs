// Scene builders and helpers shared by the tests: the builders make the GameObjects a level's scene file holds, with the game's scripts on them.
using System;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	// A fresh engine with the game's levels in build order, started in the named level; Krog's static dash and colour, which outlive a level, back at their start.
	public static void Fresh(string level = "MenuScreen")
	{
		ClickToMove.Dashing = false;
		ClickToMove.krogColor = "gray";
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
		// The object is switched off while the component is added, so its Awake waits until `set`
		// has filled the fields. The earlier state is then restored, so an object that was already
		// inactive stays inactive and its component does not wake here.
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
		// The effect resource, blade, flash and button are made before ClickToMove is added, so
		// they exist when it looks them up.
		var colorShift = Prefab("ColorShift");
		colorShift.AddComponent<ParticleSystem>();
		Host.Resource("Effects/ColorShift", colorShift);
		var blade = Obj("LightBlade");
		Obj("BladeLight").transform.parent = blade.transform;
		blade.transform.Find("BladeLight").gameObject.AddComponent<Light>();
		Obj("EdgeFlash");
		var button = Obj("ActionButton");
		button.AddComponent<GUITexture>();
		button.Add<ActionButton>(b => b.buttonImages = Textures("noAction", "drink", "drinking"));

		var krog = Obj("whaledog", position, "Player");
		krog.AddComponent<Animation>();
		krog.AddComponent<AudioSource>();
		krog.AddComponent<Rigidbody>();
		krog.AddComponent<MeshRenderer>();
		krog.Box(new Vector3(2, 2, 3));
		var ctm = krog.Add<ClickToMove>(k =>
		{
			// The first material's name matches the "gray" that Fresh restores to krogColor.
			k.KrogColors = new[] { new Material { name = "gray" }, new Material { name = "green" }, new Material { name = "blue" }, new Material { name = "red" } };
			k.DashSound = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
			k.HurtSound = new AudioClip { name = "hurt" };
		});
		// The camera is made after Krog so its follow target is set before it wakes.
		Camera(krog.transform);
		return ctm;
	}

	// A fresh level with Krog in it: what the level holds before him is set up first (saved state, resources), then `run` seconds pass (1.1: past his first second, in which ClickToMove waits).
	public static ClickToMove LevelWithKrog(string level = "Act1_castlegarden", Action before = null, float run = 1.1f)
	{
		Fresh(level);
		// `before` runs after Fresh has reset everything and before Krog exists, so its saved
		// state and resources are in place when his scripts wake.
		before?.Invoke();
		var k = Krog();
		Host.Run(run);
		return k;
	}

	// A blank prefab (out of the scene until instantiated), with an AudioSource if asked.
	public static GameObject Prefab(string name, bool audio = false)
	{
		var g = Host.Prefab(new GameObject(name));
		if (audio) g.AddComponent<AudioSource>();
		return g;
	}

	// A scene object with an Animation, as the scripts that play clips on their object need.
	public static GameObject Actor(string name, Vector3 at = default)
	{
		var g = Obj(name, at);
		g.AddComponent<Animation>();
		return g;
	}

	// An actor with sound and a box collider (an enemy's body, a wall, a prop).
	public static GameObject Body(string name, Vector3 at, float size = 1, bool trigger = false)
	{
		var g = Actor(name, at);
		g.AddComponent<AudioSource>();
		g.Box(Vector3.one * size, trigger);
		return g;
	}

	public static Texture2D Texture(string name) => new Texture2D { name = name };
	public static Texture2D[] Textures(params string[] names) => names.Select(Texture).ToArray();
	// `count` textures named prefix0, prefix1, ...
	public static Texture2D[] Textures(int count, string prefix = "t") => Enumerable.Range(0, count).Select(i => Texture(prefix + i)).ToArray();

	// How many live objects have that name.
	public static int Count(string name) => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);

	// Runs frames, at least one, until done holds or the seconds are over; says whether it holds.
	public static bool Until(Func<bool> done, float seconds = 15)
	{
		// Frames are seconds / Host.Step, truncated. `done` is only tested after a frame, so a
		// condition that already holds still costs one frame.
		for (int n = (int)(seconds / Host.Step); n > 0; n--) { Host.Frame(); if (done()) return true; }
		return false;
	}

	// A dash's contact as DashAttack makes it: Krog at the spot, Dashing set for some frames.
	public static void Ram(ClickToMove k, Vector3 at, int frames = 2)
	{
		k.transform.position = at;
		ClickToMove.Dashing = true;
		Host.Frames(frames);
		// Dashing is static, so it is cleared again at once or later frames would still see a
		// dash.
		ClickToMove.Dashing = false;
	}
}
