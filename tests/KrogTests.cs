// Jobs K1-K10: Krog himself, his HUD and the camera.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared helpers for the Krog tests: screen points on the ground around Krog, vector comparison
/// and reading the shown texture.
/// </summary>
static class K
{
	// Where the ground dx, dz from Krog shows on screen.
	public static Vector2 Ground(ClickToMove k, float dx, float dz) => Host.ScreenPoint(k.transform.position + new Vector3(dx, 0, dz));
	/// <summary>
	/// Two vectors count as equal when they are less than 0.01 apart. The message shows both.
	/// </summary>
	public static void Near(Vector3 want, Vector3 got) => Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got);
	/// <summary>
	/// Returns the texture the object's GUITexture currently shows.
	/// </summary>
	public static Texture Shown(GameObject g) => g.guiTexture.texture;
}

public class KrogTests
{
	[Fact]
	public void K1_WalkByClick()
	{
		var k = Scene.LevelWithKrog();
		Host.Press(K.Ground(k, 10, 0));
		Host.Frames(10);
		K.Near(new Vector3(3.2f, 0, 0), k.transform.position);  // 10 frames at speed 16 towards +x
		K.Near(Vector3.right, k.transform.forward);
		Assert.True(k.animation.IsPlaying("walkfast"));
		// While he walks, the light blade marks the walk target.
		K.Near(ClickToMove.targetPosition, k.lightBlade.transform.position);
		Assert.Equal(10 - 0.32f, Vector3.Distance(ClickToMove.targetPosition, k.transform.position), 3);
		// Once the press is released he stops at once and does not move over the next 5 frames.
		Host.Release();
		Host.Frames(5);
		K.Near(new Vector3(3.2f, 0, 0), k.transform.position);
	}

	[Fact]
	public void K1_ClickNearKrogNeitherTurnsNorMovesHim()
	{
		var k = Scene.LevelWithKrog();
		Host.Click(K.Ground(k, 2, 0));  // within 3 units: no turn
		Host.Frames(5);
		K.Near(Vector3.zero, k.transform.position);
		K.Near(Vector3.forward, k.transform.forward);
		// The click places no target, so the light blade stays at y -1000.
		Assert.Equal(-1000, k.lightBlade.transform.position.y);
		Host.Click(K.Ground(k, 5, 0));  // 3 to 6 units: turns him, no step
		K.Near(Vector3.zero, k.transform.position);
		K.Near(Vector3.right, k.transform.forward);
		Assert.False(ClickToMove.Dashing);
	}

	[Fact]
	public void K2_DashOnDoubleClick()
	{
		var k = Scene.LevelWithKrog(run: 1.92f);
		var p = K.Ground(k, 0, 10);
		Host.Click(p);  // released at 1.96 s
		// The 0.04 s leaves the two clicks 0.06 s apart, from 1.96 s to 2.02 s.
		Host.Run(.04f);
		Host.Press(p);  // down again at 2.02 s: quick, though the two fall in different whole seconds
		Host.Frame();
		Host.Release();
		Assert.True(ClickToMove.Dashing);
		Assert.True(k.animation.IsPlaying("dash"));
		// Exactly one sound played, and it is one of those in DashSound.
		Assert.Contains(k.audio.played.Single(), k.DashSound);
		// The dash moves Krog at speed 50 along the clicked direction.
		K.Near(Vector3.forward * 50, k.rigidbody.velocity);
		// The dash is still on after 0.16 s and over by 0.22 s.
		Host.Run(0.16f);
		Assert.True(ClickToMove.Dashing);
		Host.Run(0.06f);
		Assert.False(ClickToMove.Dashing);
	}

	[Fact]
	public void K2_SlowOrScatteredClicksDoNotDash()
	{
		var k = Scene.LevelWithKrog();
		Host.Click(K.Ground(k, 0, 10));
		// A second click on the same point 1.5 s later is too slow to count as a double click.
		Host.Run(1.5f);
		Host.Click(K.Ground(k, 0, 10));  // a second later
		Host.Click(K.Ground(k, 10, 0));  // at once, but elsewhere
		Assert.False(ClickToMove.Dashing);
		Assert.False(k.animation.IsPlaying("dash"));
		Assert.Empty(k.audio.played);
	}

	[Fact]
	public void K3_StatsAndColour()
	{
		// The upgrade levels are set before Krog is built, so he reads them at start: speed level
		// 2 gives 18 and health level 3 gives 12.
		var k = Scene.LevelWithKrog(before: () => { PlayerPrefs.SetInt("krogSpeedLevel", 2); PlayerPrefs.SetInt("krogHealthLevel", 3); });
		Assert.Equal(18, k.krogSpeed);
		Assert.Equal(12, k.Health);
		// Colour 2 sets the blue material, stores 2 under krogColor and parents a colour effect
		// with that tint to Krog.
		k.ChangeColor(2);
		Assert.Equal("blue", k.renderer.sharedMaterial.name);
		Assert.Equal(2, PlayerPrefs.GetInt("krogColor"));
		Assert.Equal(k.transform, k.colorFX.transform.parent);
		Assert.Equal(new Color(0.11f, 0.164f, 0.58f), k.colorFX.GetComponent<ParticleSystem>().startColor);

		// On Level02_castle Krog comes back with base stats (speed 16, max health 8, attack level
		// reset to 1) but keeps the stored blue colour.
		PlayerPrefs.SetInt("krogAttackLevel", 6);
		Host.OnLevel("Level02_castle", () => Scene.Krog());
		Application.LoadLevel("Level02_castle");
		Host.Frames(2);
		k = GameObject.Find("whaledog").GetComponent<ClickToMove>();
		Assert.Equal("blue", k.renderer.sharedMaterial.name);
		Assert.Equal(16, k.krogSpeed);
		Assert.Equal(8, k.MaxHealth);
		Assert.Equal(1, PlayerPrefs.GetInt("krogAttackLevel"));
	}

	[Fact]
	public void K4_Hurt()
	{
		var k = Scene.LevelWithKrog();
		k.Health--;  // a blow, as a Locoman or a barrel deals it
		k.IsBeingHit = true;
		k.Stunned = true;
		// The press comes while Krog is stunned; the assertions below check whether and when he
		// answers it.
		Host.Press(K.Ground(k, 10, 0));
		Host.Frame();
		Assert.True(k.edgeFlash.active);
		Assert.True(k.animation.IsPlaying("hit"));
		Assert.Equal(k.HurtSound, k.audio.played.Single());
		// The red edge flash is gone within 0.16 s.
		Host.Run(0.16f);
		Assert.False(k.edgeFlash.active);
		// Krog stays still for 0.44 s and is walking towards +x by 0.54 s.
		Host.Run(0.28f);
		Assert.Equal(Vector3.zero, k.transform.position);
		Host.Run(0.1f);
		Assert.True(k.transform.position.x > 0);
	}

	[Fact]
	public void K5_DrinkFromPool()
	{
		// The drink clip is set to 4 s before Krog is built.
		var k = Scene.LevelWithKrog(before: () => Host.ClipLength("drinkpool", 4));
		var button = k.actionGUI;
		var images = k.buttonScript.buttonImages;
		// Outside a pool the action button is hidden.
		Host.Frame();
		Assert.False(button.guiTexture.enabled);
		k.buttonScript.inPool = true;  // Krog stands in a pool (LocusPool sets this)
		Host.Frame();
		Assert.Equal(images[1], K.Shown(button));
		var at = new Vector2(512 + 76.8f + 128, 384 + 76.8f + 128);  // the middle of the button
		Host.Press(at);
		Host.Frame();
		Assert.True(k.animation.IsPlaying("drinkpool"));
		// drinkStart records the time of the frame the press began on.
		Assert.Equal(Time.time, k.buttonScript.drinkStart);
		Assert.Equal(images[2], K.Shown(button));
		// Let go after 1 s, the drink stops and does not count as drunk.
		Host.Run(1);
		Host.Release();
		Host.Frame();
		Assert.False(k.animation.IsPlaying("drinkpool"));
		Assert.False(k.poolDrank);

		Host.Press(at);
		// Held for 3 s, the drink completes: Krog is no longer busy and the button shows the first
		// image again.
		Host.Run(3);
		Assert.True(k.poolDrank);
		Assert.False(k.krogBusy);
		Assert.Equal(images[1], K.Shown(button));
		Host.Release();
		k.buttonScript.inPool = false;
		Host.Frame();
		Assert.False(button.guiTexture.enabled);

		var hold = Scene.Obj("DrinkButton");  // the older hold-to-drink button
		hold.AddComponent<GUITexture>();
		var mario = hold.Add<Mario_4_Controller>();
		Host.Frame();
		mario.inPool = true;
		Host.Press(new Vector2(50, 50));
		// The older button starts the drink only when held for somewhere between 0.7 and 0.9 s,
		// and letting go stops it.
		Host.Run(0.7f);
		Assert.False(k.animation.IsPlaying("drinkpool"));
		Host.Run(0.2f);
		Assert.True(k.animation.IsPlaying("drinkpool"));
		Host.Release();
		Host.Frame();
		Assert.False(k.animation.IsPlaying("drinkpool"));

		// With TapOnMe, a touch that begins on Krog starts the drink.
		GameObject.Find("Camera").Add<TapOnMe>(t => t.inPool = true);
		Host.Touches(new Touch { phase = TouchPhase.Began, position = K.Ground(k, 0, 0) });
		Host.Frame();
		Assert.True(k.animation.IsPlaying("drinkpool"));
	}

	[Fact]
	public void K6_Hud()
	{
		var k = Scene.LevelWithKrog(before: () =>
		{
			// Seven white motes and the two UI textures are set up before the level starts.
			PlayerPrefs.SetInt("whitemote", 7);
			foreach (var t in new[] { "gameUI_healthBar", "upgradeAvailable" }) Host.Resource("Textures_UI/" + t, Scene.Texture(t));
		});
		Scene.Obj("HUD").Add<GameHUD>(h => h.healthPieImages = Scene.Textures("pie1", "pie2", "pie3", "pie4", "pie5", "pie6"));
		// Three health shows the third pie image.
		k.Health = 3;
		Host.Run(1);
		string[] drawn() => Host.Drawn.Select(d => d.texture?.name).ToArray();
		Assert.True(Host.Drew("x 7"));
		Assert.Contains("upgradeAvailable", drawn());
		Assert.Contains("pie3", drawn());
		Assert.InRange(Host.Drawn.Single(d => d.texture?.name == "gameUI_healthBar").rect.x, -302, -296);  // 3/8 of the bar shows
		PlayerPrefs.SetInt("hasUpgraded", 1);
		// Once hasUpgraded is set and the motes are refreshed, the upgrade notice disappears.
		k.SendMessage("UpdateMotes");
		Host.Frame();
		Assert.DoesNotContain("upgradeAvailable", drawn());
		// At zero health the HUD draws nothing at all.
		k.Health = 0;
		Host.Frame();
		Assert.Empty(Host.Drawn);
	}

	[Fact]
	public void K7_ScreenLayout()
	{
		Scene.Fresh();
		Host.Run(6.5f);  // the level with the loading overlay comes some seconds into the game
		Host.OnLevel("Act1_castlegarden", () => Scene.Obj("LoadingScreen").Add<LoadingScreen>(l => l.shouldHide = true));
		Application.LoadLevel("Act1_castlegarden");
		Host.Frame();
		var loading = GameObject.Find("LoadingScreen");
		// With a screen 500 high, percentageY 50 gives an offset of 0.5 × 500 = 250.
		Host.ScreenSize(1000, 500);
		var title = Scene.Obj("Title");
		title.AddComponent<GUIText>();
		title.Add<TextAligner>(a => a.percentageY = 50);
		Host.Frame();
		Assert.Equal(250, title.guiText.pixelOffset.y);

		Host.ScreenSize(800, 600);
		var back = Scene.Obj("Background");
		back.AddComponent<GUITexture>();
		back.Add<CenterGUI>(c => c.fill = c.aCenter = true);
		var menu = Scene.Obj("MenuBackground");
		menu.AddComponent<GUITexture>();
		menu.Add<menuCenter>();
		var window = Scene.Obj("DialogWindow");
		window.AddComponent<GUIText>();
		var box = Scene.Obj("DialogBoxObj");
		box.transform.parent = Scene.Obj("Dialog").transform;
		box.AddComponent<GUITexture>();
		box.Add<DialogBox>();
		Host.Frame();
		// Fill with centring makes the inset cover the whole 800 × 600 screen, centred on the
		// object.
		Assert.Equal(new Rect(-400, -300, 800, 600), back.guiTexture.pixelInset);
		Assert.Equal(-399.9f, menu.guiTexture.pixelInset.x, 3);  // 4:3 of the height, centred
		// The menu keeps the full 600 height.
		Assert.Equal(600, menu.guiTexture.pixelInset.height);
		// The dialog box stays hidden while the window text is empty, and appears once the window
		// has text.
		Assert.False(box.guiTexture.enabled);
		window.guiText.text = "Hello";
		Host.Frame();
		Assert.True(box.guiTexture.enabled);
		// The loading screen hides between 0.9 and 1.0 s later.
		Host.Run(0.9f);
		Assert.True(loading.active);
		Host.Run(0.1f);
		Assert.False(loading.active);
	}

	[Fact]
	public void K8_FollowCamera()
	{
		var k = Scene.LevelWithKrog();
		var cam = GameObject.Find("Camera");
		var follow = cam.GetComponent<SmoothFollowWhaleDog>();
		var statue = Scene.Actor("Statue", new Vector3(-40, 0, 10));
		var zoom = Scene.Obj("ZoomArea", new Vector3(30, 0, 0));
		zoom.Box(new Vector3(10, 10, 10), true);
		zoom.Add<ZoomArea>(z => { z.ZoomHeight = 10; z.ZoomDistance = 12; });
		var focus = Scene.Obj("FocusZone", new Vector3(-30, 0, 0));
		focus.Box(new Vector3(10, 10, 10), true);
		focus.Add<cameraFocusShift>(f => f.thisFocus = statue.transform);
		Host.Frame();
		// With no zone active the camera sits 20 above and 20 behind Krog.
		K.Near(new Vector3(0, 20, -20), cam.transform.position);
		k.transform.position = new Vector3(30, 0, 0);
		Host.Frame();
		// Inside the zoom area the camera uses the area's height 10 and distance 12.
		K.Near(new Vector3(30, 10, -12), cam.transform.position);
		k.transform.position = new Vector3(-30, 0, 0);
		Host.Frames(2);
		K.Near(new Vector3(-40, 20, -10), cam.transform.position);  // zoom left, the statue in focus
		k.transform.position = Vector3.zero;
		Host.Frames(2);
		// Back outside the zones, the camera follows Krog again.
		Assert.Equal(k.transform, follow.target);

		Scene.Obj("LookAtStatue").Add<cameraLookAt>(l => { l.who = "Statue"; l.customHeight = 8; l.customDistance = 9; l.animate = true; l.animationName = "wave"; });
		Host.Frame();
		// Looking at the statue at (-40,0,10) with height 8 and distance 9 puts the camera at
		// (-40, 8, 10 - 9).
		K.Near(new Vector3(-40, 8, 1), cam.transform.position);
		Assert.True(statue.animation.IsPlaying("wave"));
		cam.SendMessage("ChangeTarget", k.transform);
		Host.Frame();
		// After ChangeTarget the camera keeps height 8 and distance 9, now measured from Krog at
		// the origin.
		K.Near(new Vector3(0, 8, -9), cam.transform.position);

		var quake = Scene.Obj("Quake");
		quake.Box(new Vector3(4, 4, 4));
		quake.AddComponent<AudioSource>();
		quake.Add<EarthQuaker>(q => q.quakeFX = Scene.Prefab("QuakeFX"));
		Host.Frame();
		// During the quake the follow distance drops to between 19 and 20. The quake removes
		// itself within 1.1 s.
		Assert.InRange(follow.distance, 19, 20);
		Assert.NotNull(GameObject.Find("QuakeFX(Clone)"));
		Host.Run(1.1f);
		Assert.False(quake);

		// After DestroyCamera the camera stays where it was while Krog moves.
		cam.SendMessage("DestroyCamera");
		var stays = cam.transform.position;
		k.transform.position = new Vector3(5, 0, 5);
		Host.Frame();
		K.Near(stays, cam.transform.position);
	}

	[Fact]
	public void K9_Cursor()
	{
		var k = Scene.LevelWithKrog();
		var follower = Scene.Actor("Cursor", new Vector3(20, 0, 0));
		var follow = follower.Add<CursorFollow>();
		Host.Run(0.5f);
		// It walks from x 20 towards Krog: 5 units in 0.5 s, or 10 per second.
		Assert.Equal(15, follower.transform.position.x, 1);
		Assert.True(follower.animation.IsPlaying("walk"));
		Host.Run(1);
		// It stops about 6 units from Krog and goes idle.
		Assert.InRange(follower.transform.position.x, 5.8f, 6.01f);
		Assert.True(follower.animation.IsPlaying("idle"));
		// Departing, it walks back out to about x 16 within 1 s and is destroyed within another
		// 3.1 s.
		follow.Depart();
		Host.Run(1);
		Assert.Equal(16, follower.transform.position.x, 0);
		Host.Run(3.1f);
		Assert.False(follower);

		Scene.Fresh("Level03_hostilecursors2");
		Scene.Camera();
		var cursor = Scene.Actor("Cursor");
		cursor.Add<CursorController>();
		Host.Press(Host.ScreenPoint(new Vector3(10, 0, 0)));
		// The cursor waits at least 1.9 s before it reacts to the press, then turns to +x and
		// walks.
		Host.Run(1.9f);
		K.Near(Vector3.zero, cursor.transform.position);
		Host.Run(0.5f);
		K.Near(Vector3.right, cursor.transform.forward);
		Assert.True(cursor.animation.IsPlaying("walk"));
		// Freeze holds the cursor still.
		cursor.SendMessage("Freeze", true);
		var at = cursor.transform.position;
		Host.Run(0.5f);
		K.Near(at, cursor.transform.position);

		var mobs = new[] { Scene.Obj("Monitor1"), Scene.Obj("Monitor2"), Scene.Obj("Mob") };
		var actor = Scene.Obj("CursorActor").Add<cursorTargetWalk>(w =>
		{
			w.firstMob = mobs[0]; w.secondMob = mobs[1]; w.thirdMob = mobs[2];
			w.firstTarget = Scene.Obj("Target1", new Vector3(0, 0, 20)).transform;
			w.secondTarget = Scene.Obj("Target2", new Vector3(-20, 0, 0)).transform;
		});
		// The actor waits at the origin until the first two mobs are destroyed, then heads north
		// towards Target1.
		Host.Frame();
		K.Near(Vector3.zero, actor.transform.position);
		Object.Destroy(mobs[0]);
		Object.Destroy(mobs[1]);
		Host.Frames(2);
		Assert.True(actor.transform.position.z > 0);
		// With the third mob gone, it reaches Target2 at (-20,0,0), to within 1 unit, in 2 s.
		Object.Destroy(mobs[2]);
		Host.Run(2);
		Assert.InRange(Vector3.Distance(actor.transform.position, new Vector3(-20, 0, 0)), 0, 1);
	}

	[Fact]
	public void K10_FastForward()
	{
		Scene.Fresh("Act1_castlegarden");
		// The button sits at viewport (0.9, 0.1). On a 1024 × 768 screen that is pixel (921.6,
		// 76.8), where it is pressed.
		var button = Scene.Obj("FastForward", new Vector3(0.9f, 0.1f, 0));
		button.AddComponent<GUITexture>().pixelInset = new Rect(-32, -32, 64, 64);
		var ff = button.Add<fastforward>(f => { f.upButton = new Texture2D(); f.downButton = new Texture2D(); });
		Host.Press(new Vector2(0.9f * 1024, 0.1f * 768));
		Host.Frame();
		Assert.Equal(10, Time.timeScale);
		Assert.Equal(ff.downButton, K.Shown(button));
		float t = Time.time;
		Host.Frames(10);
		// Ten frames add 2 s of game time at scale 10: each frame is 0.02 s unscaled, or 0.2 s
		// scaled.
		Assert.Equal(t + 2, Time.time, 3);
		Host.Release();
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(ff.upButton, K.Shown(button));
		// a touch away from the button leaves the speed; one on it fast-forwards
		Host.Touches(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 76.8f) });
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(ff.upButton, K.Shown(button));
		Host.Touches(new Touch { phase = TouchPhase.Began, position = new Vector2(921.6f, 76.8f) });
		Host.Frame();
		Assert.Equal(10, Time.timeScale);
	}
}
