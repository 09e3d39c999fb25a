// Jobs B1-B5 and I1-I7: bosses, breakables, items, pools, objectives, props and trip-wires.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Helpers shared by the tests below for building solid props and making Krog dash.
/// </summary>
static class BI
{
	// A Scene.Body with the renderer the breakables and props reach for.
	public static GameObject Solid(string name, Vector3 at, float size = 2, bool trigger = false)
	{
		var g = Scene.Body(name, at, size, trigger);
		g.AddComponent<MeshRenderer>();
		return g;
	}
	// Krog's dash as a player makes it: two quick clicks on one point of the ground.
	public static void Dash(Vector3 at)
	{
		Host.Frame();
		// If the clock is in the last fifth of a second, it first runs 0.3 s ahead. For example,
		// Time.time 4.85 becomes about 5.15 before the clicks.
		if (Time.time % 1 > 0.8f) Host.Run(0.3f);
		var p = Host.ScreenPoint(at);
		// Both clicks go to the same screen point p, the point that Host.ScreenPoint gives for the
		// world point at.
		Host.Click(p);
		Host.Click(p);
	}
}

public class BossItemTests
{
	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	/// <summary>
	/// One boss fight, then the DarkKrogHead and DKrog chaser checked separately in the same scene.
	/// </summary>
	[Fact]
	public void B1_DarkKrog()
	{
		var k = Scene.LevelWithKrog();
		var fight = Scene.Obj("DKFight").Add<DKFight>(f => f.targets = new[] { k.transform, k.transform });
		var sphere = Scene.Obj("Target");
		sphere.Box(V(2, 2, 2), true);
		sphere.Add<CensorTarget>(c => c.hitFX = Scene.Prefab("Zapped"));
		var dk = BI.Solid("DarkKrog", V(0, 0, 8), 30, true);
		var zap = Scene.Obj("Zap");
		zap.transform.parent = dk.transform;
		var beam = Scene.Obj("Beam").AddComponent<LineRenderer>();
		var boss = dk.Add<DarkKrog>(d => { d.targetingSphere = sphere; d.zapSource = zap; d.lineRenderer = beam; d.chargeParticle = Scene.Prefab("Charge"); d.hitFX = Scene.Prefab("Hurt"); d.deathFX = Scene.Prefab("Dead"); });
		// When the boss first reaches "recharge", Krog is expected at 5 health. The CensorTarget
		// is expected to have spawned exactly three Zapped clones.
		Assert.True(Scene.Until(() => boss.state == "recharge"));
		Assert.Equal(5, k.Health);
		Assert.Equal(3, Scene.Count("Zapped(Clone)"));
		Assert.Equal(1, typeof(DKFight).GetField("target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(fight));
		// Each ram at (0,0,7) hits the boss. After the first, Health is 1 and "hit" plays. After
		// the second and one more frame, the boss object is gone. Assert.False on a GameObject
		// tests it through the Object-to-bool conversion, which is false once the object is
		// destroyed.
		Scene.Ram(k, V(0, 0, 7), 1);
		Assert.Equal(1, boss.Health);
		Assert.True(dk.animation.IsPlaying("hit"));
		Assert.True(Scene.Until(() => boss.state == "recharge"));
		Scene.Ram(k, V(0, 0, 7), 1);
		Host.Frame();
		Assert.False(dk);
		Assert.Equal(1, Scene.Count("Dead(Clone)"));

		// Krog is moved to x 30, above the head at (30,0,0). The head is expected to reach
		// "attack2" within a second and end with z between 5 and 7.
		k.transform.position = V(30, 22, 12);
		var head = BI.Solid("DarkKrogHead", V(30, 0, 0)).Add<DarkKrogHead>();
		Host.Run(0.2f);
		Assert.True(head.animation.IsPlaying("attack1"));
		Assert.True(Scene.Until(() => head.state == "attack2", 1));
		Assert.InRange(head.transform.position.z, 5, 7);
		var chaser = BI.Solid("DKrog", V(60, 22, 12));
		chaser.AddComponent<Rigidbody>();
		var dkrog = chaser.Add<DKrog>();
		// The chaser starts at x 60. After one second of "run" it is expected between x 52 and 54,
		// so roughly 6 to 8 units per second toward Krog at x 30. Its jump then ends near Krog's x
		// 30, z 12.
		Host.Run(1);
		Assert.Equal("run", dkrog.state);
		Assert.InRange(chaser.transform.position.x, 52, 54);
		Assert.True(Scene.Until(() => dkrog.state == "jumping", 2));
		Assert.True(Scene.Until(() => dkrog.state != "jumping", 2));
		Assert.InRange(chaser.transform.position.x, 29, 31);
		Assert.InRange(chaser.transform.position.z, 11, 13);
	}

	[Fact]
	public void B2_ColourWalls()
	{
		var k = Scene.LevelWithKrog();
		ClickToMove.krogColor = "green";
		var smash = new AudioClip();
		var wall = BI.Solid("Wall", V(0, 0, 8), 4);
		wall.Add<DestructibleWall>(w => { w.thisColor = "green"; w.BreakSound = smash; });
		var green = BI.Solid("GreenWall", V(12, 0, 6), 4);
		green.Add<DestructibleWall_Green>(w => w.BreakSound = smash);
		var blue = BI.Solid("BlueWall", V(-12, 0, 6), 4);
		blue.Add<DestructibleWall_Blue>(w => { w.thisColor = "blue"; w.BreakSound = smash; });
		Host.Frame();
		BI.Dash(V(0, 0, 16));
		// 0.4 s after the dash Krog is stunned, his dash has ended and the wall plays
		// "brokethrough" with its collider off. The following 0.6 s lets the stun run out before
		// the next dash.
		Host.Run(0.4f);
		Assert.True(k.Stunned);
		Assert.False(ClickToMove.Dashing);
		Assert.False(wall.collider.enabled);
		Assert.True(wall.animation.IsPlaying("brokethrough"));
		Assert.Contains(smash, wall.audio.played);
		Host.Run(0.6f);
		BI.Dash(V(20, 0, 6));
		Host.Run(0.4f);
		Assert.False(green.collider.enabled);
		Assert.True(green.animation.IsPlaying("brokethrough"));
		Host.Run(0.6f);
		// Krog goes back to the origin before the blue dash so the path to the wall at x -12
		// starts from a known point.
		k.transform.position = Vector3.zero;
		ClickToMove.krogColor = "blue";
		BI.Dash(V(-20, 0, 6));
		Host.Run(0.4f);
		Assert.False(blue.collider.enabled);
	}

	[Fact]
	public void B3_DarkKrogAmbush()
	{
		var k = Scene.LevelWithKrog();
		var cam = GameObject.Find("Camera");
		var follow = cam.GetComponent<SmoothFollowWhaleDog>();
		AudioClip music = new AudioClip(), roar = new AudioClip();
		var see = BI.Solid("SeeDarkKrog", V(0, 0, 1), 4);
		see.Add<seeDarkKrog>(s => { s.darkKrog = Scene.Prefab("DarkKrog"); s.bossMusic = music; });
		// Two frames after Krog overlaps the trigger, the camera follows the spawned DarkKrog
		// clone, Krog is busy and the boss music plays. Within the next 2.1 s the camera returns
		// to Krog and the clone is gone.
		Host.Frames(2);
		Assert.Equal("DarkKrog(Clone)", follow.target.name);
		Assert.True(k.krogBusy);
		Assert.Contains(music, see.audio.played);
		Host.Run(2.1f);
		Assert.Same(k.transform, follow.target);
		Assert.False(k.krogBusy || Scene.Count("DarkKrog(Clone)") > 0);

		var dark = BI.Solid("DarkKrog", V(0, 0, 40));
		var trip = BI.Solid("Tripper", V(0, 0, 10), 4);
		trip.Add<darkKrogTripper>(t => { t.darkKrog = dark; t.theCam = cam; t.roar = roar; t.bossMusic = music; });
		// Holding the mouse on the ground point (0,0,30) for one second walks Krog forward. The
		// assert below expects him halted between z 5 and 9, around the tripper at z 10, and busy.
		Host.Press(Host.ScreenPoint(V(0, 0, 30)));
		Host.Run(1);
		Host.Release();
		Host.Frame();
		Assert.InRange(k.transform.position.z, 5, 9);
		Assert.True(k.krogBusy);
		Assert.Same(dark.transform, follow.target);
		Assert.Contains(music, trip.audio.played);
		// Timeline from the trip: the taunt and the roar by 0.5 s, the camera back on Krog by 3 s,
		// and by 8.2 s two VineBurst clones, Krog free and DarkKrog destroyed.
		Host.Run(0.5f);
		Assert.True(dark.animation.IsPlaying("taunt"));
		Assert.Contains(roar, trip.audio.played);
		Host.Run(2.5f);
		Assert.Same(k.transform, follow.target);
		Host.Run(5.2f);
		Assert.Equal(2, Scene.Count("VineBurst(Clone)"));
		Assert.False(k.krogBusy || dark);
	}

	[Fact]
	public void B4_MazorBattle()
	{
		var k = Scene.LevelWithKrog();
		var cam = GameObject.Find("Camera");
		var follow = cam.GetComponent<SmoothFollowWhaleDog>();
		var cursor = Scene.Obj("Cursor");
		var mazor = Scene.Obj("Mazor", V(0, 0, 30));
		mazor.AddComponent<mazorActions>();
		var shield = Scene.Prefab("MazorShield");
		shield.AddComponent<MeshRenderer>();
		shield.AddComponent<mazorShield>();
		Host.Resource("Effects/MazorShield", shield);
		var censor = Scene.Obj("Censor1", V(10, 5, 30));
		censor.AddComponent<AudioSource>();
		censor.AddComponent<cursorLaser>();
		var dark = Scene.Obj("DarkKrog", V(0, 0, 20));
		var level = BI.Solid("LevelAnimation", V(0, 0, 100));
		var show = level.Add<animationController>(a => { a.dialog = new[] { Scene.Prefab("Dialog1") }; a.cursor = cursor; a.camController = cam; a.mazor = mazor; a.darkKrog = dark.transform; a.censor1 = censor; a.mazorSpeech = Scene.Prefab("MazorSpeech"); });
		var crate = BI.Solid("Crate", V(20, 0, 0));
		crate.Add<tomorCrate>(c => { c.levelAnimation = level; c.dialog = Scene.Prefab("CrateDialog"); });
		var floor = BI.Solid("Floor", V(-20, 0, 0));
		floor.Add<startEncounter>(e => e.animatedObj = level);

		// The click at screen point (300, 600) starts the level show. Its stages are then read
		// from the playing clip, from show.state and from the camera's follow target.
		Host.Click(V(300, 600, 0));
		Assert.True(level.animation.IsPlaying("01_start"));
		Assert.Equal(1, Scene.Count("Dialog1(Clone)"));
		Assert.Same(mazor.transform, follow.target);
		Host.Run(1);
		Assert.True(level.animation.IsPlaying("02_idle"));
		Assert.Same(cursor.transform, follow.target);
		// Placing Krog at the crate at (20,0,0) brings up the crate dialog and "03_GrabCrate".
		// Moving him onto the floor trigger at (-20,0,0) then drives show.state from 2 to 6.
		k.transform.position = V(20, 0, 2);
		Host.Run(1.1f);
		Assert.Equal(1, Scene.Count("CrateDialog(Clone)"));
		Assert.True(level.animation.IsPlaying("03_GrabCrate"));
		Assert.True(Scene.Until(() => show.state == 2, 2));
		k.transform.position = V(-20, 0, 1);
		Assert.True(Scene.Until(() => show.state == 6, 2));
		// With enabled false the follow script no longer repositions the camera in LateUpdate,
		// leaving it where the show puts it.
		Assert.False(follow.enabled);
		// The show's events are sent by name with SendMessage instead of waiting for the clip. One
		// frame later the censor's renderer is on and one sound has played. Its beam's second
		// point sits on DarkKrog, and one MazorShield clone exists.
		level.SendMessage("Censor1Attack");
		level.SendMessage("MazorShield");
		Host.Frame();
		Assert.True(censor.renderer.enabled);
		Assert.Single(censor.audio.played);
		Assert.Equal(dark.transform.position, censor.GetComponent<LineRenderer>().positions[1]);
		Assert.Equal(1, Scene.Count("MazorShield(Clone)"));
		Host.Run(1);
		Assert.False(censor.renderer.enabled);
		// After the laser turns off, state 8 brings Mazor's speech and removes the shield. About
		// five seconds later the level changes to Act2_final.
		Assert.True(Scene.Until(() => show.state == 8, 3));
		Assert.Equal(1, Scene.Count("MazorSpeech(Clone)"));
		Assert.Equal(0, Scene.Count("MazorShield(Clone)"));
		Host.Run(5.1f);
		Assert.Equal("Act2_final", Application.loadedLevelName);
	}

	[Fact]
	public void B5_Breakables()
	{
		var k = Scene.LevelWithKrog();
		Scene.Obj("ObjectiveText").AddComponent<Objectives>();
		var lev = Scene.Obj("Level00_CastleGarden").AddComponent<level00vars>();
		AudioClip small = new AudioClip(), big = new AudioClip();
		// Builds one stage of the breakable wall: a trigger body at (0,0,-10) carrying the wall
		// script with both crash sounds. Stages are chained stage1, then stage2, then stage3, with
		// the later two kept as prefabs.
		GameObject Stage(string name)
		{
			var g = BI.Solid(name, V(0, 0, -10), 4, true);
			g.Add<wall>(w => { w.smallCrash = small; w.bigCrash = big; w.darkKrog = Scene.Prefab("DarkKrog"); });
			return g;
		}
		var stage3 = Host.Prefab(Stage("stage3"));
		var stage2 = Host.Prefab(Stage("stage2"));
		stage2.GetComponent<wall>().stage3 = stage3;
		Stage("stage1").GetComponent<wall>().stage2 = stage2;
		// dropCount chooses the outcome. At 1, stepping into stage1 removes it and a stage2 clone
		// plays the small crash. At 2, a stage3 clone plays the big crash, a DarkKrog appears
		// after 1.1 s and the objective reaches 4.
		lev.dropCount = 1;
		k.transform.position = V(0, 0, -10);
		Host.Frames(2);
		Assert.Equal(0, Scene.Count("stage1"));
		Assert.Contains(small, GameObject.Find("stage2(Clone)").audio.played);
		Assert.True(k.krogBusy);
		k.transform.position = Vector3.zero;
		Host.Run(1);
		Assert.False(k.krogBusy);
		lev.dropCount = 2;
		k.transform.position = V(0, 0, -10);
		Host.Frames(2);
		Assert.Contains(big, GameObject.Find("stage3(Clone)").audio.played);
		Host.Run(1.1f);
		Assert.Equal(1, Scene.Count("DarkKrog(Clone)"));
		Assert.Equal(4, GameObject.Find("ObjectiveText").GetComponent<Objectives>().progress);

		k.transform.position = Vector3.zero;
		Host.Run(5);
		var piece = BI.Solid("WallPiece", V(0, 0, 6));
		piece.Add<WallBreak>(w => w.brokenFX = Scene.Prefab("Rubble"));
		var drops = new[] { Scene.Prefab("Mote"), Scene.Prefab("Potion") };
		var barrel = BI.Solid("Barrel", V(0, 0, 10));
		barrel.Add<Barrel>(b => { b.BrokenMesh = Scene.Prefab("BrokenBarrel", audio: true); b.HitParticle = Scene.Prefab("Splinters"); b.DroppedItems = drops; });
		Host.Frame();
		Assert.Equal(1, k.trackContainersTotal);
		BI.Dash(V(0, 0, 20));
		Host.Run(0.3f);
		// One dash toward (0,0,20) passes the wall piece at z 6 and the barrel at z 10; both are
		// expected destroyed. Krog ends stunned and the container count rises from 0 to 1 of the 1
		// counted at start.
		Assert.False(piece || barrel);
		Assert.True(k.Stunned);
		Assert.Equal(1, k.trackContainers);
		Assert.NotEqual(0, Scene.Count("Rubble(Clone)"));
		// The three counts are whole numbers, so a product of 1 means each is exactly 1. For
		// example, one broken barrel, one splinter burst and one potion; a missing or doubled item
		// would give 0 or 2.
		Assert.Equal(1, Scene.Count("BrokenBarrel(Clone)") * Scene.Count("Splinters(Clone)") * Scene.Count("Potion(Clone)"));
	}

	[Fact]
	public void I1_Eating()
	{
		var k = Scene.LevelWithKrog();
		// Health starts at 3 so both gains are visible. Eating the food gives 5 (+2) and the green
		// leftovers give 8 (+3). The leftovers also store colour index 1 under the "krogColor"
		// pref.
		k.Health = 3;
		var sound = Scene.Prefab("EatSound");
		sound.AddComponent<EatSoundPlayer>();
		var food = BI.Solid("Food", V(0, 0, 8));
		food.AddComponent<Rigidbody>();
		food.Add<Edible>(e => e.EatSound = sound);
		var leftovers = BI.Solid("LocoplantLeftovers_Green", V(12, 0, 0));
		leftovers.Add<EatColor>(e => { e.EatSound = sound; e.ColorIndex = 1; e.ChangeColor = "green"; });
		Host.Frame();
		BI.Dash(V(0, 0, 16));
		Host.Run(0.2f);
		Assert.True(k.animation.IsPlaying("food"));
		Host.Run(0.4f);
		Assert.Equal(5, k.Health);
		Assert.False(food);
		Assert.Equal(1, Scene.Count("EatSound(Clone)"));
		Host.Run(1);
		Assert.Equal(0, Scene.Count("EatSound(Clone)"));
		k.transform.position = Vector3.zero;
		BI.Dash(V(20, 0, 0));
		Host.Run(0.3f);
		Assert.True(k.animation.IsPlaying("eat"));
		Host.Run(0.4f);
		Assert.Equal(8, k.Health);
		Assert.Equal("green", ClickToMove.krogColor);
		Assert.Equal("green", k.renderer.sharedMaterial.name);
		Assert.Equal(1, PlayerPrefs.GetInt("krogColor"));
		Assert.False(leftovers);

		// Leftovers with colorChange false hurt instead of feeding. Ramming them plays "hit" and
		// Krog's HurtSound.
		var black = BI.Solid("LocoplantLeftovers_Black", V(0, 0, -30));
		black.Add<EatColor>(e => { e.EatSound = sound; e.colorChange = false; });
		Host.Run(1);
		Scene.Ram(k, V(0, 0, -30));
		Assert.True(k.animation.IsPlaying("hit"));
		Assert.Contains(k.HurtSound, k.audio.played);
	}

	[Fact]
	public void I2_Motes()
	{
		Scene.Fresh("Act1_castlegarden");
		var puff = Scene.Prefab("MoteDissipate", audio: true);
		Host.Resource("Motes/MoteDissipate", puff);
		// The mote is built inside the level-load callback so it exists again after every load of
		// Act1_castlegarden. The second load checks that a collected mote stays away.
		Host.OnLevel("Act1_castlegarden", () =>
		{
			Scene.Krog();
			var m = BI.Solid("Mote", V(0, 0, 8.5f));
			m.AddComponent<ParticleSystem>();
			m.AddComponent<Mote>();
		});
		PlayerPrefs.SetInt("whitemote", 4);
		Application.LoadLevel("Act1_castlegarden");
		Host.Run(1);
		var k = GameObject.FindWithTag("Player").GetComponent<ClickToMove>();
		var mote = GameObject.Find("mote");
		// The ID is the object name, then its position, then the level name. Here "mote" + "(0.0,
		// 0.0, 8.5)" (Vector3's one-decimal text) + "Act1_castlegarden". Collecting the mote
		// stores 1 under "collectedMotes" followed by this ID.
		Assert.Equal("mote(0.0, 0.0, 8.5)Act1_castlegarden", mote.GetComponent<Mote>().thisID);
		BI.Dash(V(0, 0, 16));
		Host.Run(0.2f);
		// The white-mote count goes from the preset 4 to 5, and the GUI draws "x 5". The dissipate
		// effect is parented to Krog.
		Assert.Equal(5, PlayerPrefs.GetInt("whitemote"));
		Assert.Equal(1, PlayerPrefs.GetInt("collectedMotes" + "mote(0.0, 0.0, 8.5)Act1_castlegarden"));
		Assert.Same(k.transform, GameObject.Find("MoteDissipate(Clone)").transform.parent);
		Assert.True(Host.Drew("x 5"));
		Host.Run(2.2f);
		Assert.False(mote);
		Application.LoadLevel("Act1_castlegarden");
		Host.Frames(2);
		Assert.Null(GameObject.Find("mote"));
	}

	[Fact]
	public void I3_PotionAndMushroom()
	{
		var k = Scene.LevelWithKrog();
		var sound = Scene.Prefab("EatSound");
		var potion = BI.Solid("Potion", V(0, 0, 10));
		potion.Add<Potion_Speed>(p => p.EatSound = sound);
		var shadow = Scene.Obj("Shadow", V(0, 3.84f, 0), "PlayerShadow");
		var shroom = BI.Solid("Mushroom", V(0, 0, 20));
		shroom.Add<MushroomShrink>(m => m.EatSound = sound);
		Host.Frame();
		Scene.Ram(k, V(0, 0, 10));
		// The speed potion raises krogSpeed from 16 to 23. It stays hidden, with its collider off,
		// until the boost ends within 5.5 s, after which the object is destroyed.
		Assert.Equal(23, k.krogSpeed);
		Assert.False(potion.renderer.enabled || potion.collider.enabled);
		Assert.Equal(1, Scene.Count("EatSound(Clone)"));
		Host.Run(5.5f);
		Assert.Equal(16, k.krogSpeed);
		Assert.False(potion);
		Scene.Ram(k, V(0, 0, 20));
		Host.Run(1);
		// The mushroom halves Krog's scale, sets speed 6 and lifts the PlayerShadow object above y
		// 1000. A ram at the origin restores scale 1 and speed 16. The shadow returns to exactly
		// 3.84071, not the 3.84 it was placed at.
		Assert.Equal(0.5f, k.transform.localScale.x, 2);
		Assert.Equal(6, k.krogSpeed);
		Assert.True(shadow.transform.position.y > 1000);
		Scene.Ram(k, V(0, 0, 0));
		Host.Run(0.2f);
		Assert.Equal(1, k.transform.localScale.x);
		Assert.Equal(16, k.krogSpeed);
		Assert.Equal(3.84071f, shadow.transform.position.y);
		Assert.False(shroom);
	}

	[Fact]
	public void I4_PoolsAndHive()
	{
		Scene.Fresh("Act1_castlegarden");
		Host.ClipLength("drinkpool", 3.5f);
		var k = Scene.Krog();
		var pool = BI.Solid("LocusPool", Vector3.zero, 4);
		pool.Box(V(8, 2, 8), true);
		pool.Add<LocusPool>(p => { p.hatchPlant = Scene.Prefab("LocoPlant"); p.hatchSpeedmax = 2; });
		Scene.Obj("LocusPoolWater").AddComponent<LocoPoolWaterHide>();
		var nest = BI.Solid("LocoBase", V(0, 0, 2), 3);
		nest.Box(V(10, 2, 10), true);
		var flash = Scene.Obj("Flash");
		var locoBase = nest.Add<LocoBase>(b => { b.hitParticle = flash; b.hatchObjects = new[] { Scene.Prefab("Locoman") }; b.hatchSpeedmax = 2; });
		Material plain = new Material(), cracked = new Material();
		var hive = BI.Solid("HiveBase", V(0, 0, 30), 4);
		hive.Add<LocusHive>(h => { h.regularMat = plain; h.crackedMat2 = cracked; });
		var top = BI.Solid("HiveTop", V(0, 6, 30), 1);
		top.AddComponent<LocusHive>();
		Host.Run(1.1f);
		Assert.Equal(1, k.numberOfPools);
		Assert.Same(plain, hive.renderer.material);
		// Ramming the hive before any pool is drained leaves its height scale at 1.
		Scene.Ram(k, V(0, 0, 30));
		Assert.Equal(1, hive.transform.localScale.y);

		k.transform.position = Vector3.zero;
		Host.Frames(2);
		Assert.True(k.buttonScript.inPool);
		// The press at screen point (700, 550) is held for 3 s while Krog stands in the pool.
		// Afterwards the drink count is 1, the pool is hidden, LocusPoolWater is gone, the hive
		// shows its cracked material and Locomen have hatched.
		Host.Press(new Vector2(700, 550));
		Host.Run(3);
		Host.Release();
		Host.Frame();
		Assert.Equal(1, k.drankPools);
		Assert.False(pool.renderer.enabled);
		Assert.Null(GameObject.Find("LocusPoolWater"));
		Assert.Same(cracked, hive.renderer.material);
		Assert.True(Scene.Count("Locoman(Clone)") > 1);
		// Hitting the nest shows its hit flash, which is off again 0.4 s later.
		Scene.Ram(k, V(0, 0, 2), 1);
		Assert.True(flash.active);
		Host.Run(0.4f);
		Assert.False(flash.active);
		Assert.NotEqual("nothing", locoBase.state);

		// After a pool is drained, the same ram squashes the hive to height scale 0.1 at y -2.7.
		// Within a second its top drops to y -0.5.
		Scene.Ram(k, V(0, 0, 30));
		Assert.Equal(0.1f, hive.transform.localScale.y);
		Assert.Equal(-2.7f, hive.transform.position.y, 3);
		Host.Run(1);
		Assert.Equal(-0.5f, top.transform.position.y, 3);
	}

	[Fact]
	public void I5_ObjectivesAndGuides()
	{
		var k = Scene.LevelWithKrog();
		var text = Scene.Obj("Objectives2b").AddComponent<GUIText>();
		text.gameObject.AddComponent<objectives2b>();
		var objectives = Scene.Obj("ObjectiveText", default, "Objective").AddComponent<Objectives>();
		var water = BI.Solid("LocusPoolWater", V(50, 0, 0));
		var nest = BI.Solid("LocoBase", V(50, 0, 20)).AddComponent<LocoBase>();
		var hive = BI.Solid("HiveBase", V(50, 0, 40));
		hive.AddComponent<LocusHive>();
		BI.Solid("TutPoint0", V(0, 0, 10), 2, true).AddComponent<objectiveTracker>();
		var special = BI.Solid("LocoplantLeftovers_GreenSpecial", V(0, 0, 20));
		special.Box(V(6, 2, 6), true);
		special.AddComponent<objectiveTracker>();
		var guide = Scene.Obj("GuideText").AddComponent<GUIText>();
		Transform home = Scene.Obj("MrsKrog", V(-30, 0, 20)).transform, loco = Scene.Obj("Loco", V(0, 0, 30)).transform;
		var arrow = BI.Solid("guideArrow", default).Add<Tutorial_Arrows>(a => { a.followTarget = k.transform; a.firstTarget = loco; a.returnTarget = home; a.guideText = guide; });
		var radial = BI.Solid("RadialArrow", default).Add<RadialArrow>(r => { r.target = loco.gameObject; r.myMaterials = new[] { new Material(), new Material() }; });
		k.numberOfPools = 2;
		k.guidesEnabled = true;
		// With two pools the objective text reads "0/2". The arrow yaw is 0 because the Locoman at
		// (0,0,30) lies straight along +z from Krog at the origin.
		Host.Run(0.6f);
		Assert.Equal("Drain the Loco Pools: 0/2", text.text);
		Assert.Equal("Hunt down a Locoman", guide.text);
		Assert.Equal(0, arrow.transform.eulerAngles.y, 1);
		Assert.Same(radial.myMaterials[0], radial.renderer.material);
		Assert.Equal(V(0, 0, 1), radial.transform.forward);

		k.transform.position = V(0, 0, 10);
		Host.Frame();
		// Each event raises progress by the amount shown. Reaching TutPoint0 gives 1 and entering
		// the special leftovers area gives 2. Ramming them gives 3, clearing the water's alpha
		// jumps to 5, and the nest's third mesh gives 6. Squashing the hive gives 7.
		Assert.Equal(1, objectives.progress);
		k.transform.position = V(0, 0, 20);
		Host.Frame();
		Assert.Equal(2, objectives.progress);
		Scene.Ram(k, V(0, 0, 20));
		Assert.Equal(3, objectives.progress);
		water.renderer.material.color = new Color(1, 1, 1, 0);
		Host.Frame();
		Assert.Equal(5, objectives.progress);
		nest.whichMesh = 3;
		Host.Frame();
		Assert.Equal(6, objectives.progress);
		k.drankPools = 2;
		Host.Frame();
		Assert.Equal("Destroy the Loco hive", text.text);
		hive.transform.localScale = V(1, 0.1f, 1);
		Host.Frame();
		Assert.Equal(7, objectives.progress);
		Assert.Equal("Eat the hive bud & Find the exit", text.text);

		arrow.progress = 1;
		Host.Run(1);
		Assert.Equal(2, arrow.progress);
		Assert.Equal("Return the Locoman to Mrs. Krog", guide.text);
		// Krog is now at (0,0,20) and Mrs Krog at (-30,0,20). The direction is (-30,0,0), straight
		// along -x, which is a yaw of 270 degrees.
		Assert.Equal(270, arrow.transform.eulerAngles.y, 0);
		k.guidesEnabled = false;
		Host.Frame();
		Assert.False(radial.renderer.enabled);
	}

	[Fact]
	public void I6_Props()
	{
		var k = Scene.LevelWithKrog();
		var button = BI.Solid("Button", V(0, 0, 1), 1).AddComponent<pushButton>();
		Scene.Obj("sparkle").transform.parent = button.transform;
		var fence = Scene.Obj("Fence").Add<Fence>(f => f.button = button);
		BI.Solid("Block", V(0, 0, -1), 1).AddComponent<pushBlock>();
		BI.Solid("Stairs", V(1, 0, 0), 1).AddComponent<ReduceGravOnStairs>();
		var grass = BI.Solid("Grass", V(-1, 0, 0), 1, true).AddComponent<touchNudge>();
		var pillar = BI.Solid("Pillar", V(0, 0, 1), 1, true).AddComponent<FadeWhenBehind>();
		var top = BI.Solid("PillarTop", V(0, 9, 1)).Add<CopyShader>(c => c.matchThis = pillar.gameObject);
		var shadow = Scene.Obj("Shadow", V(10, 5, 10)).AddComponent<Shadow_AlignToGround>();
		BI.Solid("Ground", V(10, -1, 10), 4);
		// One second with Krog at the origin among all the props. The button is pressed and its
		// sparkle removed, and speed and mass take the 8 and 30 seen here. The grass bends, and
		// the pillar and its top fade to alpha 0.6.
		Host.Run(1);
		Assert.True(button.flipped);
		Assert.Null(GameObject.Find("sparkle"));
		Assert.Equal(1.6f, button.transform.position.z, 2);
		Assert.InRange(fence.transform.position.y, -3, -2.9f);
		Assert.Equal(8, k.krogSpeed);
		Assert.Equal(30, k.rigidbody.mass);
		Assert.Equal(0.66f, grass.transform.localScale.y, 2);
		Assert.Equal(0.6f, pillar.renderer.material.color.a, 2);
		Assert.Equal(0.6f, top.renderer.material.color.a, 2);
		Assert.Equal(0.9f, shadow.transform.position.y, 2);

		// Moving Krog far away at (20,0,0) puts the values back. Speed is 16, mass 200, grass
		// height 1 and pillar alpha 1, while the fence keeps sinking to y -4.
		k.transform.position = V(20, 0, 0);
		Host.Run(1);
		Assert.Equal(-4, fence.transform.position.y, 0);
		Assert.Equal(16, k.krogSpeed);
		Assert.Equal(200, k.rigidbody.mass);
		Assert.Equal(1, grass.transform.localScale.y, 2);
		Assert.Equal(1, pillar.renderer.material.color.a);
		Scene.Ram(k, V(-1, 0, 0));
		Assert.Equal(0, grass.transform.localScale.y, 2);
		// CopyShader's object follows the pillar it matches: destroying the pillar removes it
		// within two frames.
		Object.Destroy(pillar.gameObject);
		Host.Frames(2);
		Assert.False(top);
	}

	[Fact]
	public void I7_TripWires()
	{
		var k = Scene.LevelWithKrog();
		var tips = Scene.Obj("Tips").AddComponent<GUITexture>();
		tips.gameObject.Add<Level02script2>(l => l.myScript = Scene.Textures(18, "tip"));
		var dialog = Scene.Prefab("TutorialDialog");
		BI.Solid("Wire", V(0, 0, 10), 2, true).Add<tripWire>(t => t.tutorialDialog = dialog);
		BI.Solid("Wire3", V(0, 0, 20)).Add<trip3>(t => t.tutorialDialog = dialog);
		BI.Solid("Wire2", V(0, 0, 30), 2, true).Add<trip2>(t => t.tutorialDialog = tips.gameObject);
		BI.Solid("Wire4", V(0, 0, 40), 2, true).Add<trip4>(t => t.tutorialDialog = tips.gameObject);
		BI.Solid("Wire5", V(0, 0, 50), 2, true).Add<trip5>(t => t.tutorialDialog = tips.gameObject);
		BI.Solid("Wire6", V(0, 0, 60), 2, true).Add<trip6>(t => t.tutorialDialog = tips.gameObject);
		BI.Solid("Trip", V(0, 0, 70)).Add<tripTrap>(t => t.trap = Scene.Prefab("Trap"));
		BI.Solid("Pit", V(0, 0, 80), 4).AddComponent<Falltoyourdeath>();
		Host.Frame();
		// Krog enters each of the first two wires twice, with a step back to z 0 between. Only two
		// dialogs appear in all, so each wire fires once, and the first wire's object is removed.
		foreach (var z in new[] { 10, 0, 10, 20, 0, 20 })
		{
			k.transform.position = V(0, 0, z);
			Host.Frames(2);
		}
		Assert.Equal(2, Scene.Count("TutorialDialog(Clone)"));
		Assert.Null(GameObject.Find("Wire"));
		// Each tip wire shows the tips texture with its own index: 2, 9, 11 and 13 of the 18
		// textures. Afterwards all four wire objects are gone.
		foreach (var (z, tip) in new[] { (30, 2), (40, 9), (50, 11), (60, 13) })
		{
			k.transform.position = V(0, 0, z);
			Host.Frames(2);
			Assert.True(tips.enabled);
			Assert.Equal("tip" + tip, tips.texture.name);
		}
		Assert.Equal(0, Scene.Count("Wire2") + Scene.Count("Wire4") + Scene.Count("Wire5") + Scene.Count("Wire6"));
		k.transform.position = V(0, 0, 70);
		Host.Frames(2);
		Assert.Equal(1, Scene.Count("Trap(Clone)"));
		Assert.Null(GameObject.Find("Trip"));
		// Entering the pit at z 80 sets Health to 0 and plays "die". The game-over screen appears
		// within 2.1 s.
		k.transform.position = V(0, 0, 80);
		Host.Frames(2);
		Assert.Equal(0, k.Health);
		Assert.True(k.animation.IsPlaying("die"));
		Host.Run(2.1f);
		Assert.Equal(1, Scene.Count("GameOverScreen(Clone)"));
	}

	// The harmless mistake: a dash into a colour wall in the wrong colour stuns Krog and leaves the wall standing.
	[Fact]
	public void B2_WrongColourDashOnlyStuns()
	{
		// No colour is set on the green wall, and the blue wall needs blue. The asserts expect
		// both dashes to only stun Krog and leave the walls standing.
		var k = Scene.LevelWithKrog();
		var green = BI.Solid("GreenWall", V(0, 0, 8), 4);
		green.Add<DestructibleWall_Green>();
		var blue = BI.Solid("BlueWall", V(12, 0, 6), 4);
		blue.Add<DestructibleWall_Blue>(w => w.thisColor = "blue");
		Host.Frame();
		// The green wall gets no colour here. The dash stuns Krog, and the stun is over one second
		// later.
		BI.Dash(V(0, 0, 16));
		Host.Run(0.4f);
		Assert.True(k.Stunned);
		Host.Run(0.6f);
		Assert.False(k.Stunned);
		k.transform.position = Vector3.zero;
		BI.Dash(V(20, 0, 6));
		Host.Run(0.4f);
		Assert.True(k.Stunned);
		// The blue wall stands at x 12. Krog is expected to stop between x 6 and 10, short of it,
		// with both colliders still on and no break sound played.
		Assert.InRange(k.transform.position.x, 6, 10);
		Assert.True(green.collider.enabled && blue.collider.enabled);
		Assert.Empty(green.audio.played.Concat(blue.audio.played));
	}
}
