// Stand-in for the Unity engine's host side: the frame loop and the controls a player (or a test) has over it. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, float> clipLengths = new Dictionary<string, float>();
		static GameObject mouseTarget, hovered;
		static bool pressQueued, releaseQueued;

		// A fresh engine: empty scene, prefs, time, input, levels and resources.
		public static void Reset()
		{
			Engine.Reset(); Physics.Reset(); Input.Reset();
			builders.Clear(); clipLengths.Clear();
			Application.levels.Clear(); Application.opened.Clear(); Application.quit = false;
			Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.platform = RuntimePlatform.LinuxPlayer;
			PlayerPrefs.prefs.Clear(); Resources.assets.Clear();
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0; Time.levelLoadedAt = 0; Time.unscaledDeltaTime = 0;
			Screen.width = 1024; Screen.height = 768; Screen.fullScreen = false; AudioListener.volume = 1;
			iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
			GUI.skin = null; GUI.depth = 0; GUI.drawn = new List<GuiDraw>(); GUI.click = null; GUI.typed = null; GUI.enabled = true;
			mouseTarget = hovered = null; pressQueued = releaseQueued = false;
			Random.seed = 0;
		}

		// ---- the game's world ----
		public static void Levels(params string[] names) { Application.levels.Clear(); Application.levels.AddRange(names); }
		public static void OnLevel(string name, Action build) => builders[name] = build;
		public static void StartLevel(string name)
		{
			Application.loadedLevelName = name; Application.loadedLevel = Application.levels.IndexOf(name);
			if (builders.TryGetValue(name, out var b)) b();
		}
		public static GameObject Prefab(GameObject g)
		{
			g.prefab = true;
			Engine.scene.Remove(g);
			foreach (Transform t in g.transform) Prefab(t.gameObject);
			return g;
		}
		public static void Resource(string path, Object asset) => Resources.assets[path] = asset;
		public static void ClipLength(string clip, float seconds) => clipLengths[clip] = seconds;
		internal static float ClipLength(string clip) => clipLengths.TryGetValue(clip, out var l) ? l : 1;
		public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void Platform(RuntimePlatform p) => Application.platform = p;
		public static void Reachability(iPhoneNetworkReachability r) => iPhoneSettings.internetReachability = r;
		public static void Seed(int seed) => Random.seed = seed;

		// ---- what the game did ----
		public static IReadOnlyList<GuiDraw> Drawn => GUI.drawn;
		public static GuiDraw Find(string text) => GUI.drawn.LastOrDefault(d => d.text != null && d.text.Contains(text));
		public static bool Drew(string text) => Find(text) != null;
		public static IReadOnlyList<string> OpenedUrls => Application.opened;
		public static bool Quitted => Application.quit;
		internal static void Print(object message) { var s = message?.ToString() ?? "Null"; Console.WriteLine(s); }

		// ---- input ----
		public static void Press(Vector2 screen) { Input.mouse = screen; pressQueued = true; }
		public static void Release() => releaseQueued = true;
		public static void Click(Vector2 screen) { Press(screen); Frame(); Release(); Frame(); }
		public static Vector2 ScreenPoint(Vector3 world) => Camera.main.WorldToScreenPoint(world);
		public static void ClickOn(GameObject g) => Click(ScreenPoint(g.transform.position));
		// Clicks the middle of the GUI control last drawn with this text.
		public static void ClickGui(string text) => ClickGui(Find(text) ?? throw new InvalidOperationException("GUI drew nothing with text \"" + text + "\""));
		// Clicks a drawn control at its middle height, `across` of its width from the left.
		public static void ClickGui(GuiDraw d, float across = .5f) => Click(new Vector2(d.rect.x + d.rect.width * across, Screen.height - (d.rect.y + d.rect.height / 2)));
		public static void Type(string text) => GUI.typed = text;
		public static void Key(KeyCode key, bool pressed)
		{
			if (pressed && Input.keys.Add(key)) Input.keysDown.Add(key);
			if (!pressed && Input.keys.Remove(key)) Input.keysUp.Add(key);
		}
		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static void Touches(params Touch[] touches) => Input.touchList = touches;

		// ---- the loop ----
		public static void Run(float seconds) { for (int n = (int)Math.Round(seconds / Step); n > 0; n--) Frame(); }
		public static void Frames(int n) { for (; n > 0; n--) Frame(); }

		public static void Frame()
		{
			if (pressQueued) { Input.down[0] = Input.held[0] = true; pressQueued = false; }
			else if (releaseQueued) { Input.up[0] = true; Input.held[0] = false; releaseQueued = false; GUI.click = new Vector2(Input.mouse.x, Screen.height - Input.mouse.y); }
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledDeltaTime = Step;
			Time.frameCount++;

			Phase("FixedUpdate");
			Physics.MoveBodies(Time.deltaTime);
			Physics.Contacts();
			MouseEvents();
			Phase("Update");
			Engine.RunInvokes();
			Engine.RunCoroutines(false);
			foreach (var a in Engine.LiveComponents().OfType<Animation>().ToList()) a.Advance(Time.deltaTime);
			Phase("LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once per frame here; Unity calls OnGUI several times per frame, once for
			// each GUI event such as layout, repaint and input.
			Phase("OnGUI");
			Engine.RunCoroutines(true);
			Engine.RunDestroys();
			if (Engine.pendingLevel != null) LoadPending();

			Input.down = new bool[3]; Input.up = new bool[3];
			Input.keysDown.Clear(); Input.keysUp.Clear();
			GUI.click = null; GUI.typed = null;
		}

		static void Phase(string callback)
		{
			foreach (var c in Engine.LiveComponents().OfType<MonoBehaviour>().ToList())
			{
				if (c.destroyed || !c.enabled || !c.awoken || !c.gameObject.activeInHierarchy) continue;
				if (!c.started) { c.started = true; Engine.Call(c, "Start", null, false); if (c.destroyed || !c.enabled) continue; }
				Engine.Call(c, callback, null, false);
			}
		}

		static GameObject UnderMouse()
		{
			var gui = Engine.LiveComponents().OfType<GUITexture>().Where(g => g.enabled && g.HitTest(Input.mouse)).OrderByDescending(g => g.transform.position.z).FirstOrDefault();
			if (gui != null) return gui.gameObject;
			var cam = Camera.main;
			if (cam == null) return null;
			return Physics.Raycast(cam.ScreenPointToRay(Input.mouse), out var hit) ? hit.collider.gameObject : null;
		}
		static void MouseEvents()
		{
			var under = UnderMouse();
			// Only OnMouseExit, OnMouseDown and OnMouseUp are sent in this stub; Unity also sends
			// OnMouseEnter, OnMouseOver, OnMouseDrag and OnMouseUpAsButton.
			if (hovered != under) { if (hovered) Engine.Send(hovered, "OnMouseExit", null, false, false); hovered = under; }
			if (Input.down[0] && under != null) { mouseTarget = under; Engine.Send(under, "OnMouseDown", null, false, false); }
			if (Input.up[0] && mouseTarget) { Engine.Send(mouseTarget, "OnMouseUp", null, false, false); mouseTarget = null; }
		}

		static void LoadPending()
		{
			var name = Engine.pendingLevel;
			Engine.pendingLevel = null;
			foreach (var g in Engine.scene.Where(g => g.transform.parent == null).ToList()) Engine.DestroyNow(g);
			Engine.destroys.Clear();
			Physics.Reset();
			mouseTarget = hovered = null;
			Time.levelLoadedAt = Time.time;
			StartLevel(name);
		}
	}
}
