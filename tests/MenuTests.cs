// Jobs M1-M11: the menus and the game's flow.
using System.Linq;
using UnityEngine;
using Xunit;

// What OnGUI drew, to click with Scene.ClickGui, and clicks on the 3D items a menu scene holds.
static class Menus
{
	/// <summary>
	/// Keeps only draws of that kind and, when tex is given, whose texture has that name, then
	/// takes the i-th in draw order, so Drawn("Slider", null, 1) is the second slider; ElementAt
	/// throws if too few match.
	/// </summary>
	public static GuiDraw Drawn(string kind, string tex = null, int i = 0) =>
		Host.Drawn.Where(d => d.kind == kind && (tex == null || d.texture?.name == tex)).ElementAt(i);
	/// <summary>
	/// GameObject.Find only sees active objects, so the name must match one that Row or the level
	/// built and that is still active.
	/// </summary>
	public static void On(string name) => Host.ClickOn(GameObject.Find(name));
	// A camera looking down +z and the named items in a row low on the screen, each with a box collider.
	public static Camera Row(params string[] names)
	{
		// The camera sits at z = -10 looking along +z, so items at z = 0 are 10 units in front of
		// it; the MainCamera tag makes it Camera.main.
		var cam = Scene.Obj("Main Camera", new Vector3(0, 0, -10), "MainCamera").AddComponent<Camera>();
		// Item i goes to x = -4 + 2i, so five names land at x = -4, -2, 0, 2, 4, all at y = -4;
		// unit boxes two apart leave a gap of 1 between colliders.
		for (int i = 0; i < names.Length; i++) Scene.Obj(names[i], new Vector3(-4 + 2 * i, -4, 0)).Box(Vector3.one);
		return cam;
	}
}

/// <summary>
/// Every test starts through Scene.Fresh, directly or by way of LevelWithKrog, because Host,
/// PlayerPrefs and ClickToMove's statics outlive a test; the assembly attribute in Scenes.cs runs
/// the tests one at a time for the same reason.
/// </summary>
public class MenuTests
{
	[Fact]
	public void M1_TitleMenu()
	{
		Scene.Fresh();
		TitleMenu.Build();
		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("Plane"));
		Host.Run(1.5f);
		Assert.Equal("MenuScreen", Application.loadedLevelName);

		Host.ClickOn(GameObject.Find("menuSettings"));
		Host.ClickGui(Menus.Drawn("Slider"), .01f);  // the slider's left end: its least, 1
		Host.ClickGui("Accept");
		// The slider's value is stored as a whole percent and the listener gets a hundredth of it:
		// 1 gives 0.01 here, 50 gives 0.5 in M2 and 100 gives 1 in M3.
		Assert.Equal(1, PlayerPrefs.GetInt("volume"));
		Assert.Equal(0.01f, AudioListener.volume, 3);

		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("menuAbout"));
		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("menuExit"));
		// Single() also checks that the exit click opened exactly one URL.
		Assert.Equal("http://www.gamesite.example/", Host.OpenedUrls.Single());
		Assert.True(Host.Quitted);

		Host.ClickGui("Reset Game Data");
		// After Reset Game Data, the volume key no longer exists.
		Assert.False(PlayerPrefs.HasKey("volume"));
		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("menuContinue"));
		Host.Run(1.5f);
		Assert.Equal("gray", ClickToMove.krogColor);
		Assert.Equal("Act1_introscene", Application.loadedLevelName);
	}

	[Fact]
	public void M2_CarouselMenu()
	{
		Scene.Fresh();
		var cam = Menus.Row("Click_Item", "Click_Next", "Click_Prev", "Click_Krog", "Click_Quit");
		var carousel = Scene.Obj("Carousel");
		carousel.AddComponent<MeshRenderer>();
		// Add sets the camera, krog and menuGroup fields while the object is inactive, so
		// MenuItems already has them when it wakes.
		carousel.Add<MenuItems>(m => { m.myCamera = cam; m.krog = Scene.Obj("krog"); m.menuGroup = Scene.Obj("MenuGroup").transform; });
		var page = carousel.renderer.material;
		Menus.On("Click_Next");
		// Each Next lowers the page texture's y offset by 0.25: 0 → -0.25 → -0.5; the two Prev
		// clicks below bring it back to 0.
		Assert.Equal(-.25f, page.mainTextureOffset.y);
		Menus.On("Click_Next");
		Assert.Equal(-.5f, page.mainTextureOffset.y);
		Menus.On("Click_Item");
		// With no fraction given, this slider click is expected to leave volume at 50 and the
		// listener at 0.5.
		Host.ClickGui(Menus.Drawn("Slider"));
		Host.ClickGui("Save");
		Assert.Equal(50, PlayerPrefs.GetInt("volume"));
		Assert.Equal(.5f, AudioListener.volume);
		Host.ClickGui("Delete data");
		// The frame between the two clicks lets the confirm dialog draw its YES button before it
		// is clicked.
		Host.Frame();
		Host.ClickGui("YES");
		// After YES, volume returns to 100 and the three krog levels return to 1.
		Assert.Equal(new[] { 100, 1, 1, 1 }, new[] { "volume", "krogAttackLevel", "krogSpeedLevel", "krogHealthLevel" }.Select(k => PlayerPrefs.GetInt(k)));

		Menus.On("Click_Prev");
		Menus.On("Click_Prev");
		Assert.Equal(0, page.mainTextureOffset.y);
		Menus.On("Click_Krog");
		Host.ClickGui("Yes");
		Menus.On("Click_Quit");
		Assert.Equal("http://www.studio-homepage.example", Host.OpenedUrls.Single());
		Assert.True(Host.Quitted);
		Menus.On("Click_Item");
		Host.Run(.9f);
		// The item click's level load lands between 0.9 s and 1.1 s.
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Host.Run(.2f);
		Assert.Equal("Act1_introscene", Application.loadedLevelName);
	}

	[Fact]
	public void M3_GuiButtonMenu()
	{
		Scene.Fresh();
		// The screen starts at 800×600, so the check after Accept shows the change to 1920×1080.
		Host.ScreenSize(800, 600);
		// Continue is expected to load build index 3, the level saved here.
		PlayerPrefs.SetInt("currentLevel", 3);
		// The builder is registered for MenuScreen; the test restarts that level before each
		// button click, so the button objects must be rebuilt each time.
		Host.OnLevel("MenuScreen", () =>
		{
			Menus.Row("menuNew", "menuSettings", "menuContinue", "menuRoam");
			var fade = Scene.Prefab("FadeOut");
			// menuNew and menuSettings both get guiB_start and share one FadeOut prefab.
			foreach (var n in new[] { "menuNew", "menuSettings" }) GameObject.Find(n).Add<guiB_start>(b => b.FadeOut = fade);
			GameObject.Find("menuContinue").Add<guiB_continue>(b => b.FadeOut = fade);
			GameObject.Find("menuRoam").Add<guiB_roam>(b => b.FadeOut = fade);
		});
		Host.StartLevel("MenuScreen");
		Menus.On("menuSettings");
		Host.ClickGui(Menus.Drawn("Slider"), .99f);  // both sliders at their right end: "Max" and 100
		Host.ClickGui(Menus.Drawn("Slider", null, 1), .99f);
		Host.ClickGui("Accept");
		Assert.Equal(new[] { 1920, 1080 }, new[] { Screen.width, Screen.height });
		Assert.Equal(100, PlayerPrefs.GetInt("volume"));
		Assert.Equal(1, AudioListener.volume);

		Menus.On("menuContinue");
		Host.Run(2.1f);
		Assert.Equal(3, Application.loadedLevel);
		Host.StartLevel("MenuScreen");
		Menus.On("menuNew");
		Host.Run(1.9f);
		// At 1.9 s New has not written anything yet. By 2.1 s it has set currentLevel to 1 and
		// eggsRescued to 0; the default of -1 tells a written 0 apart from a missing key.
		Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
		Host.Run(.2f);
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("currentLevel"), PlayerPrefs.GetInt("eggsRescued", -1) });
		Assert.Equal(1, Application.loadedLevel);
		Host.StartLevel("MenuScreen");
		Menus.On("menuRoam");
		Host.Run(2.1f);
		Assert.StartsWith("Random", Application.loadedLevelName);
	}

	[Fact]
	public void M4_LevelComplete()
	{
		Scene.Fresh("Loader");
		// With a saved currentLevel of 5, the heading is expected to read "Level 3 complete!".
		PlayerPrefs.SetInt("currentLevel", 5);
		Scene.Obj("Loader").Add<loader>(l => l.gameLevels = new string[19]);
		// At 9.9 s, "Please wait" is drawn and Continue is not; Continue is clicked after another
		// 0.2 s, so it appears in between.
		Host.Run(9.9f);
		Assert.True(Host.Drew("Level 3 complete!") && Host.Drew("Please wait") && !Host.Drew("Continue"));
		// The first button with null text is an image button; clicking it sets promptedToRate and
		// opens one URL.
		Host.ClickGui(Host.Drawn.First(d => d.kind == "Button" && d.text == null));
		Assert.Equal(1, PlayerPrefs.GetInt("promptedToRate"));
		Assert.Equal("http://www.studio.example/krog/fbshare.html", Host.OpenedUrls.Single());
		Host.Run(.2f);
		Host.ClickGui("Continue");
		Assert.Equal("Act1_castletutorial", Application.loadedLevelName);

		// the level-complete buttons: GUI textures at the bottom left
		System.Action buttons = () =>
		{
			// LCS_next covers pixels x 0–100 and LCS_menu covers x 200–300, so the clicks at (50,
			// 50) and (250, 50) land in the middle of each.
			foreach (var (n, x) in new[] { ("LCS_next", 0), ("LCS_menu", 200) })
			{
				var b = Scene.Obj(n);
				b.AddComponent<GUITexture>().pixelInset = new Rect(x, 0, 100, 100);
				b.AddComponent<LCS_Buttons>();
			}
		};
		Host.OnLevel("Act1_castlegarden", buttons);
		Host.OnLevel("Random2", buttons);
		Host.StartLevel("Act1_castlegarden");
		Host.Click(new Vector2(50, 50));
		Assert.Equal("Act1_castletutorial", Application.loadedLevelName);
		Host.StartLevel("Act1_castlegarden");
		Host.Click(new Vector2(250, 50));
		// The menu button is expected to leave currentLevel at 4 and return to MenuScreen.
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Host.StartLevel("Random2");
		// Time is stopped before the click, so the check on timeScale afterwards shows that the
		// next button restarts it.
		Time.timeScale = 0;
		Host.Click(new Vector2(50, 50));
		Assert.StartsWith("Random", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	// Krog in a level on a 1280×720 screen, and his HUD's pause button pressed.
	static ClickToMove Paused(System.Action saved = null)
	{
		// run: 0 lets no time pass after Krog is built; before lets a caller seed prefs and
		// resources first.
		var k = Scene.LevelWithKrog(before: saved, run: 0);
		Host.ScreenSize(1280, 720);
		// One frame at the new size lays out the HUD before its buttons are searched.
		Host.Frame();
		// The pause button is the first button with empty text, "", as opposed to the null-text
		// image buttons.
		Host.ClickGui(Host.Drawn.First(d => d.kind == "Button" && d.text == ""));
		Host.Frame();
		return k;
	}

	[Fact]
	public void M5_Pause()
	{
		var k = Paused();
		var hud = k.GetComponent<InGameGUI>();
		var pause = k.GetComponent<inGamePause>();
		// Pausing is expected to turn ClickToMove off, set the HUD's paused flag and add an
		// inGamePause component.
		Assert.True(!k.enabled && hud.paused && pause != null);
		Assert.Equal(0, Time.timeScale);
		Host.Run(2);  // the panel slides in while time is stopped, its share buttons clear of Resume and Upgrades
		// The 0-decimal precision compares leftPos and desiredLeft rounded to whole numbers.
		Assert.Equal(pause.desiredLeft, pause.leftPos, 0);
		var share = Host.Drawn.Where(d => d.kind == "Button" && d.text == null).ToList();
		foreach (var (button, url) in new[] { (share[0], "fbshare"), (share[1], "twshare") })
		{
			// promptedToRate is reset before each click, so each check proves that this click set
			// it.
			PlayerPrefs.SetInt("promptedToRate", 0);
			Host.ClickGui(button);
			Assert.Equal(1, PlayerPrefs.GetInt("promptedToRate"));
			Assert.Equal("http://www.krog-share.example/krog/" + url + ".html", Host.OpenedUrls.Last());
		}
		Assert.Equal(2, Host.OpenedUrls.Count);
		Host.ClickGui("Resume");
		Host.Frame();
		// One frame after Resume, the inGamePause component is removed and movement is back on.
		Assert.True(k.enabled && !hud.paused && k.GetComponent<inGamePause>() == null);
		Assert.Equal(1, Time.timeScale);

		// PauseMenuItems: 3D items in front of the camera, under one parent
		var menu = Scene.Obj("PauseMenu");
		var cam = Camera.main.transform;
		// The item is 5 units along the camera's forward direction, so a click ray from the camera
		// meets its box.
		var item = Scene.Obj("resume", cam.position + cam.forward * 5);
		item.Box(Vector3.one);
		item.transform.parent = menu.transform;
		item.AddComponent<PauseMenuItems>();
		Host.Frame();
		Assert.True(k.krogBusy && Time.timeScale < .001f);
		Host.ClickOn(item);
		Host.Frame();
		// !menu uses Unity's destroyed-object check: clicking the child takes down the whole
		// PauseMenu parent.
		Assert.True(!menu && !k.krogBusy);
		Assert.Equal(1, Time.timeScale);

		Scene.Obj("Settings").AddComponent<SettingsMenu>();
		Host.Frame();
		Host.ClickGui("Settings");
		Host.Frame();
		Host.ClickGui(Menus.Drawn("Slider"), .99f);
		Host.ClickGui("Accept");
		Assert.Equal(new[] { 1920, 1080 }, new[] { Screen.width, Screen.height });
		Host.Frame();
		Host.ClickGui("Exit to Menu");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void M6_UpgradesWhilePaused()
	{
		Paused(() =>
		{
			// Ten white motes and attack level 1 are saved before Krog wakes; the resource gives
			// the add buttons a texture named "add" that Drawn can find.
			PlayerPrefs.SetInt("whitemote", 10);
			PlayerPrefs.SetInt("krogAttackLevel", 1);
			Host.Resource("Textures_UI/upgradeUI_add", Scene.Texture("add"));
		});
		Assert.True(Host.Drew("x 10"));
		Host.ClickGui("Upgrades");
		Host.Frame();
		Host.ClickGui(Menus.Drawn("Button", "add"));
		// One click spends 5 motes (10 → 5) and raises attack from 1 to 2.
		Assert.Equal(new[] { 5, 2, 1 }, new[] { "whitemote", "krogAttackLevel", "hasUpgraded" }.Select(p => PlayerPrefs.GetInt(p)));
		Host.Frame();
		Assert.Equal(2, Host.Drawn.Count(d => d.texture?.name == "add"));  // health and speed: 5 motes are too few for attack 2
		Host.ClickGui("< Back");
		Host.Frame();
		// Back on the pause panel, the mote count now reads x 5.
		Assert.True(Host.Drew("Upgrades") && Host.Drew("x 5"));
	}

	[Fact]
	public void M7_UpgradeShop()
	{
		Scene.Fresh();
		PlayerPrefs.SetFloat("KrogAttack", 1);
		PlayerPrefs.SetInt("redmote", 8);
		var sparks = Scene.Prefab("MoteDissipate");
		sparks.AddComponent<ParticleSystem>();
		// The purchase spawns this prefab from the Motes/MoteDissipate resource; its clone's
		// startColor is checked below.
		Host.Resource("Motes/MoteDissipate", sparks);
		Scene.Obj("Upgrades").Add<upgradeMainMenu>(u => u.instHere = Scene.Obj("Here").transform);
		Host.Frame();
		Host.ClickGui(Menus.Drawn("Button", "upgradeHeader_krog"));
		Host.Frame();
		Host.ClickGui(Menus.Drawn("Button", "upgrade"));
		Host.Frame();
		Host.ClickGui("Yes");
		Assert.Equal(2, PlayerPrefs.GetFloat("KrogAttack"));
		// The 8 red motes are all spent on raising KrogAttack from 1 to 2, so the next try below
		// reports too few.
		Assert.Equal(0, PlayerPrefs.GetInt("redmote"));
		Assert.Equal(Color.red, GameObject.Find("MoteDissipate(Clone)").GetComponent<ParticleSystem>().startColor);
		Host.Frame();
		Host.ClickGui(Menus.Drawn("Button", "upgrade"));
		Host.Frame();
		Assert.True(Host.Drew("You do not have enough motes!"));
		Host.ClickGui("Upgrade Menu");
		Host.Frame();
		Host.ClickGui(Menus.Drawn("Button", "upgradeHeader_trooper"));
		Host.Frame();
		Assert.True(Host.Drew("locked"));
		Host.ClickGui("Exit Upgrades");
		Assert.Equal("Loader", Application.loadedLevelName);
	}

	[Fact]
	public void M8_GameOver()
	{
		Scene.Fresh("Act1_castlegarden");
		var screen = Scene.Prefab("GameOverScreen");
		screen.AddComponent<GameOver>();
		Host.Resource("GameOverScreen", screen);
		var k = Scene.Krog();
		// A frame before Health is set lets Krog wake first; the frame after it starts the die
		// animation.
		Host.Frame();
		k.Health = 0;
		Host.Frame();
		Assert.True(k.animation.IsPlaying("die"));
		Host.Run(1.9f);
		Assert.False(GameObject.Find("GameOverScreen(Clone)"));
		Host.Run(.2f);
		// The screen appears between 1.9 s and 2.1 s after death, and time stays stopped while it
		// shows.
		Assert.True(GameObject.Find("GameOverScreen(Clone)") && Host.Drew("Krog was defeated!"));
		Assert.Equal(0, Time.timeScale);
		Host.ClickGui("Try again");
		Assert.Equal("Act1_castlegarden", Application.loadedLevelName);
		// !k holds because the reload destroyed Krog.
		Assert.True(!k);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void M9_SavingAndLeaving()
	{
		Scene.Fresh("Act1_castlegarden");
		Scene.Obj("Saver").AddComponent<LevelSaver>();
		Scene.Obj("Finish").AddComponent<finishThisLevel>();
		Host.Frame();
		// In castlegarden the saver stores 3 on the first frame.
		Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
		Host.Run(1.45f);
		Assert.Equal("Act1_castlegarden", Application.loadedLevelName);
		Host.Run(.1f);
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		// The finish fires between 1.45 s and 1.55 s: it sets currentLevel to 4 and loads
		// Act2_confrontdarkkrog.
		Assert.Equal("Act2_confrontdarkkrog", Application.loadedLevelName);

		// Krog in level 3 (castlegarden), touching a box that the piece goes on
		ClickToMove k = null;
		// Each Piece restarts castlegarden, clears all prefs, puts a new Krog in k and builds a
		// 1×1×1 box at the origin inside Krog's 2×2×3 box, so the contact happens on the next
		// frame.
		GameObject Piece(bool trigger = false)
		{
			Host.StartLevel("Act1_castlegarden");
			PlayerPrefs.DeleteAll();
			k = Scene.Krog();
			var g = Scene.Obj("Piece");
			g.Box(Vector3.one, trigger);
			g.AddComponent<AudioSource>();
			return g;
		}
		Piece().AddComponent<SaveAndFinish>();
		k.trackEnemy = 2; k.trackEnemyTotal = 4; k.trackContainers = 1; k.trackContainersTotal = 4;
		Host.Frame();
		// 2 of 4 enemies gives .5, and 1 of 4 containers gives .25.
		Assert.Equal(new[] { .5f, .25f }, new[] { PlayerPrefs.GetFloat("enemyPercent"), PlayerPrefs.GetFloat("containerPercent") });
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("Loader", Application.loadedLevelName);

		// Each assembly holds a class named nextLevel, so each is looked up with its
		// assembly-qualified name; this one counts enemiesDefeated from trackEnemy.
		Piece().AddComponent(System.Type.GetType("nextLevel, Krog.Assets"));
		k.trackEnemy = 3;
		Host.Frame();
		Assert.Equal(new[] { 4, 3 }, new[] { PlayerPrefs.GetInt("currentLevel"), PlayerPrefs.GetInt("enemiesDefeated") });
		Host.Run(.12f);
		Assert.Equal("Loader", Application.loadedLevelName);

		// This variant is given a trigger box, and it loads Act2_confrontdarkkrog1.
		Piece(true).AddComponent(System.Type.GetType("nextLevel, Krog.Scripts"));
		Host.Frame();
		Assert.Equal("Act2_confrontdarkkrog1", Application.loadedLevelName);

		GameObject Block() => Piece().Add<fallOnTouch>(f => { f.fadeOut = Scene.Prefab("FadeOut"); f.musicMaker = Scene.Obj("Music"); f.musicMaker.AddComponent<AudioSource>(); }).gameObject;
		var block = Block();
		Host.Run(.5f);
		// After 0.5 s the block is below y = -4 and has played one sound; the level changes by
		// 1.05 s.
		Assert.True(block.transform.position.y < -4 && block.audio.played.Count == 1);
		Host.Run(.55f);
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("Loader", Application.loadedLevelName);
		// a block in a later level falls too
		Block();
		Host.Run(1.05f);
		Assert.Equal("Loader", Application.loadedLevelName);

		var end = Piece();
		var victory = new AudioClip();
		end.Add<EndOfLevel>(e => { e.loadScreen = Scene.Prefab("LoadScreen"); e.victoryClip = victory; });
		// Two frames are enough for the victory clip to play once, for LoadScreen to be
		// instantiated and for Krog to be marked busy.
		Host.Frames(2);
		Assert.True(end.audio.played.Single() == victory && GameObject.Find("LoadScreen(Clone)") && k.krogBusy);

		Host.StartLevel("Act2_confrontdarkkrog1");
		// The "cue" clip is given a 7 s length; the four sounds play across it, the first by 1.4 s
		// and all four by 7.1 s, when part 2 loads.
		Host.ClipLength("cue", 7);
		var scene = Scene.Obj("Scene");
		scene.Add<Animation>(a => a.clip = new AnimationClip { name = "cue" });
		var audio = scene.AddComponent<AudioSource>();
		scene.Add<continueLevel>(c => c.sounds = new AudioClip[4]);
		Host.Run(1.4f);
		Assert.Single(audio.played);
		Host.Run(5.7f);
		Assert.Equal(4, audio.played.Count);
		Assert.Equal("Act2_confrontdarkkrog2", Application.loadedLevelName);
	}

	[Fact]
	public void M10_BuildingLevels()
	{
		Scene.Fresh("Random1");
		// Counts clones by name prefix, so Clones("T") adds up every T list: 2, then 4, then 6.
		int Clones(string name) => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name.StartsWith(name) && t.name.EndsWith("(Clone)"));
		// two prefabs in each prefab list, named after the list
		void Lists(Component c, string prefix)
		{
			// Fills every public GameObject[] field by reflection, e.g. oneByTwo with prefix "T"
			// gets ToneByTwoa and ToneByTwob.
			foreach (var f in c.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject[])))
				f.SetValue(c, new[] { Scene.Prefab(prefix + f.Name + "a"), Scene.Prefab(prefix + f.Name + "b") });
		}
		Scene.Obj("Generator").Add<RandomLevelGenerator01>(g => Lists(g, "R"));
		Scene.Obj("LevelGenerator").Add<ThreebGenerator>(g => Lists(g, "T"));
		var part2 = Scene.Obj("Part2");
		// Box returns the collider; .gameObject gets back the object that the loader script goes
		// on.
		part2.Box(Vector3.one).gameObject.AddComponent<loadPart2>();
		var part3 = Scene.Obj("Part3");
		part3.Box(Vector3.one).gameObject.AddComponent<loadPart3>();
		var bump = Scene.Obj("Bump").AddComponent<bumpUp>();
		Host.Frame();
		// Each of the ten R lists yields exactly one clone, one of its two prefabs.
		Assert.All(new[] { "oneByOne", "oneByTwo", "oneByThree", "oneByFour", "oneByFive", "twoByOne", "twoByTwo", "twoByThree", "twoByFour", "twoByFive" }, n => Assert.Equal(1, Clones("R" + n)));
		Assert.Equal(new[] { 1, 1, 2 }, new[] { Clones("ToneByOne"), Clones("TtwoByOne"), Clones("T") });
		part2.collider.enabled = false;
		Host.Frames(3);
		// Three frames after part2's collider is turned off, the T lists for twos have one clone
		// each.
		Assert.Equal(new[] { 1, 1, 4 }, new[] { Clones("ToneByTwo"), Clones("TtwoByTwo"), Clones("T") });
		part3.collider.enabled = false;
		Host.Frames(3);
		Assert.Equal(new[] { 1, 1, 6 }, new[] { Clones("ToneByThree"), Clones("TtwoByThree"), Clones("T") });
		Host.Run(.1f);
		// Within 0.1 s, bumpUp has moved its object to y = 12.7.
		Assert.Equal(12.7f, bump.transform.position.y);
	}

	[Fact]
	public void M11_NewsPanel()
	{
		var file = System.IO.Path.GetTempFileName();
		// A temp file with four bytes is served through its file URI.
		System.IO.File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71 });
		var fallBack = new Texture2D();
		Texture News()
		{
			Scene.Obj("News").Add<CheckForUpdates>(c => { c.url = new System.Uri(file).AbsoluteUri; c.fallBack = fallBack; });
			Host.Frame();
			// The first Label drawn carries the news texture.
			return Menus.Drawn("Label").texture;
		}
		Scene.Fresh();
		Assert.Equal(new System.Uri(file).AbsoluteUri, News().name);  // the texture downloaded from the file
		Scene.Fresh();
		Host.Reachability(iPhoneNetworkReachability.NotReachable);
		// With no network, the panel uses the very fallBack instance.
		Assert.Same(fallBack, News());
		System.IO.File.Delete(file);
	}
}
