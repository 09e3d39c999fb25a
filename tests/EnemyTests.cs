// Jobs E1-E11: the enemies and their spawners.
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Helpers for the enemy tests. Krog and Body build the actors, Plays reads a clip, and Ram runs
/// one dash and then puts Krog back where he stood.
/// </summary>
static class E
{
	// Krog in a fresh level, his box standing on his feet (the enemies cast at 1-2 units above them).
	public static ClickToMove Krog()
	{
		// With run: 0 no time passes before the test adds its enemies, so each enemy's first
		// frames run with Krog already in place.
		var k = Scene.LevelWithKrog("MenuScreen", run: 0);
		var b = (BoxCollider)k.collider;
		// A centre of y 1.5 and a height of 3 make the box span from 1.5 - 1.5 = 0 (his feet) to
		// 3, which covers the 1 to 2 units the enemies cast at.
		b.center = new Vector3(0, 1.5f, 0);
		b.size = new Vector3(2, 3, 3);
		return k;
	}
	// An enemy's body (Scene.Body) and, given a reach, a trigger of that size.
	public static GameObject Body(string name, Vector3 at, float reach = 0, string tag = null)
	{
		var g = Scene.Body(name, at);
		// With no reach the body gets no trigger at all. Reach is the full edge length of the
		// trigger cube, so a reach of 30 spans 15 units each side.
		if (reach > 0) g.Box(Vector3.one * reach, true);
		if (tag != null) g.tag = tag;
		return g;
	}
	/// <summary>
	/// There are two overloads so a test can ask a GameObject or a component such as ClickToMove
	/// whether a clip plays.
	/// </summary>
	public static bool Plays(this GameObject g, string clip) => g.animation.IsPlaying(clip);
	public static bool Plays(this Component c, string clip) => c.animation.IsPlaying(clip);
	// A dash into g (Scene.Ram for 0.2 s, Krog touching g); then he steps back and 1.3 s pass.
	public static void Ram(ClickToMove k, GameObject g)
	{
		// The start position is saved so that every Ram begins from the same spot, even when a
		// test rams one enemy several times.
		var p = k.transform.position;
		// The aim lies 1.8 units on the -z side of g, so for g at (0,0,15) Krog dashes at
		// (0,0,13.2) with speed 10.
		Scene.Ram(k, g.transform.position + Vector3.back * 1.8f, 10);
		k.transform.position = p;
		// The velocity is cleared so that what is left of the dash does not carry Krog on during
		// the wait that follows.
		k.rigidbody.velocity = Vector3.zero;
		// Callers assert straight after Ram that a rammed enemy is gone (for example E3), so its
		// death has to finish within these 1.3 s.
		Host.Run(1.3f);
	}
}

/// <summary>
/// Each test builds its own level from E.Krog, advances simulated time with Host.Run, Frame or
/// Scene.Until, and then checks health, clips and clone counts. Krog starts with 8 health, and one
/// blow takes him to 7.
/// </summary>
public class EnemyTests
{
	[Fact]
	public void E1_BasicEnemy()
	{
		var k = E.Krog();
		// The box is 10 high and centred at y -5, so its top is y 0. The grunt starts at y 2 and
		// must settle within 0.1 of that top.
		Scene.Obj("Ground", new Vector3(0, -5, 0)).Box(new Vector3(100, 10, 100));
		// The melee attack's clones of this resource are counted by name at the end, so it is
		// registered under exactly "hurtBubble".
		var bubble = Scene.Prefab("hurtBubble");
		bubble.AddComponent<SphereCollider>().isTrigger = true;
		bubble.AddComponent<hurtBubbleController>();
		Host.Resource("hurtBubble", bubble);
		var g = Scene.Actor("Grunt", new Vector3(0, 2, 15));  // north of Krog: it attacks along -z
		g.AddComponent<AudioSource>();
		g.AddComponent<SphereCollider>();
		g.AddComponent<movementController>();
		g.AddComponent<stayGrounded>();
		g.AddComponent<healthController>();
		g.Add<meleeAttackController>(m => m.bubbleDistanceForward = 1);
		// Krog is still at the start, and the grunt is expected to stay idle.
		Host.Run(0.5f);
		Assert.True(g.Plays("idle"));
		Assert.InRange(g.transform.position.y, 0, 0.1f);

		// This puts Krog 9 units south of the grunt, which should make it start walking towards
		// him.
		k.transform.position = new Vector3(0, 0, 6);
		Host.Run(0.5f);
		Assert.True(g.Plays("walk"));
		// A forward z below -0.99 means the grunt faces almost straight along -z towards Krog, and
		// a z below 14.5 shows it has already moved at least half a unit.
		Assert.True(g.transform.forward.z < -0.99f && g.transform.position.z < 14.5f);
		Scene.Until(() => k.Health < 8, 4);
		Assert.True(g.Plays("attack"));
		Assert.Equal(7, k.Health);
		Assert.True(k.Plays("hit"));
		// One more frame lets the destroy of the bubble that hit take effect before it is counted.
		Host.Frame();
		Assert.Equal(0, Scene.Count("hurtBubble(Clone)"));  // the bubble that hit is gone
	}

	[Fact]
	public void E2_EnemyHitAndDeath()
	{
		var k = E.Krog();
		// At attack level 2 one dash takes 2 health: a goes from 3 to 1 and survives, while b goes
		// from 2 to 0 and dies.
		PlayerPrefs.SetInt("krogAttackLevel", 2);
		var drop = Scene.Prefab("Drop");
		// Builds a foe on Krog's path along +z with the given health; it leaves a Drop clone when
		// it dies.
		healthController Foe(float z, float hp)
		{
			var g = E.Body("Foe", new Vector3(0, 0, z));
			g.AddComponent<movementController>();
			return g.Add<healthController>(h => { h.health = hp; h.spawnOnDeath = drop; });
		}
		var a = Foe(6, 3);
		var b = Foe(9, 2);
		Host.Run(1.1f);
		// Two clicks on the same point make the double click that starts a dash (see K2).
		var p = Host.ScreenPoint(new Vector3(0, 0, 20));
		Host.Click(p);
		Host.Click(p);
		Assert.True(ClickToMove.Dashing);
		Host.Run(0.3f);
		Assert.Equal(1, a.health);
		Assert.True(a.Plays("hit"));
		Assert.True(b.Plays("die"));
		Host.Run(1);
		// A destroyed UnityEngine.Object converts to false, so b is gone and a is still there.
		Assert.False(b);
		Assert.Equal(1, Scene.Count("Drop(Clone)"));
		Assert.True(a);
	}

	[Fact]
	public void E3_LocomanSoldier()
	{
		var k = E.Krog();
		// Sets the attack clip to 1.5 s; the Until below gives the attack up to 3 s to land.
		Host.ClipLength("attack", 1.5f);
		var g = E.Body("Locoman", new Vector3(0, 0, 15), 30);
		g.Add<LocomenBasic>(l => l.HitParticle = Scene.Prefab("Spark"));
		Host.Run(0.4f);
		Assert.True(g.Plays("walk"));
		// The one Locoman in the level is counted in Krog's total.
		Assert.Equal(1, k.trackEnemyTotal);
		Scene.Until(() => k.Health < 8, 3);
		// One more frame lets the hit spark appear before it is counted.
		Host.Frame();
		Assert.Equal(7, k.Health);
		Assert.True(k.Plays("hit"));
		Assert.Equal(1, Scene.Count("Spark(Clone)"));
		// A single ram kills this Locoman and adds one to trackEnemy.
		E.Ram(k, g);
		Assert.Equal(1, k.trackEnemy);
		Assert.False(g);
	}

	[Fact]
	public void E4_PatrollingLocoman()
	{
		var k = E.Krog();
		Host.ClipLength("attack", 1.5f);
		// Two waypoints 10 apart along z at x 20; the patrol starts on the first.
		GameObject a = Scene.Obj("wp0", new Vector3(20, 0, 0)), b = Scene.Obj("wp1", new Vector3(20, 0, 10));
		var g = E.Body("Patrol", a.transform.position, 8);
		var l = g.Add<LocomenPathing>(p => { p.path = new[] { a, b }; p.HitParticle = Scene.Prefab("Spark"); });
		// After 2.5 s the patrol is still on its first leg (n is 0), somewhere between z 3 and 6
		// of the 10-unit leg.
		Host.Run(2.5f);
		Assert.True(g.Plays("walk"));
		Assert.Equal(0, l.n);
		Assert.InRange(g.transform.position.z, 3, 6);

		// This puts Krog 5 units south of wherever the patrol has got to.
		k.transform.position = g.transform.position + new Vector3(0, 0, -5);
		Scene.Until(() => k.Health < 8, 3);
		Assert.True(g.Plays("attack"));
		Assert.Equal(7, k.Health);
		// The patrol survives two rams and dies on the third, so it takes three dashes where the
		// basic Locoman in E3 takes one.
		E.Ram(k, g);
		E.Ram(k, g);
		Assert.True(g);
		E.Ram(k, g);
		Assert.Equal(1, k.trackEnemy);
		Assert.False(g);
	}

	[Fact]
	public void E5_GardenFood()
	{
		var k = E.Krog();
		Scene.Obj("j_jaw_mid").transform.parent = k.transform;
		var obj = Scene.Obj("ObjectiveText").AddComponent<Objectives>();
		var lev = Scene.Obj("Level00_CastleGarden").AddComponent<level00vars>();
		var arrow = Scene.Obj("guideArrow");
		arrow.AddComponent<MeshRenderer>();
		var guide = arrow.Add<Tutorial_Arrows>(t =>
		{
			// Every arrow target is set to Krog, so the guide always has a live transform to point
			// at.
			t.followTarget = t.currentTarget = t.firstTarget = t.returnTarget = t.foodTarget = k.transform;
			t.guideText = Scene.Obj("Guide").AddComponent<GUIText>();
		});
		// A 1-unit trigger body is turned into a prefab; LocomenFood spawns it as
		// LocoInMouth(Clone) when the food is eaten.
		var mouth = Host.Prefab(Scene.Body("LocoInMouth", default, 1, true));
		mouth.AddComponent<LocomenInMouth>();
		var food = E.Body("LocoFood", default, 12);
		food.Add<LocomenFood>(f => { f.locoHealth = 1; f.HitParticle = Scene.Prefab("Spark"); f.mouthLoco = mouth; });
		// The food becomes a prefab for the tunnel, which spawns the LocoFood(Clone) that is found
		// and rammed below.
		Host.Prefab(food);
		var tunnel = Scene.Obj("Tunnel", new Vector3(0, 0, 6));
		tunnel.AddComponent<MeshRenderer>();
		// The 12-unit trigger centred at z 6 spans z 0 to 12, so it takes in Krog's box near the
		// origin.
		tunnel.Box(Vector3.one * 12, true);
		tunnel.Add<tunnelSpawner>(t => t.locoFood = food);
		// The 4-unit trigger centred at (40,0,0) spans z -2 to 2, so Krog at z -1 below stands
		// inside it.
		var mrs = E.Body("MrsKrog", new Vector3(40, 0, 0), 4, "Objective");
		mrs.Add<mrsKrogbehavior>(m => m.mySpeech = Scene.Prefab("Speech"));
		mrs.Box(new Vector3(4, 80, 4), true);  // reaches the dropped figure (y 37.98)
		var singer = E.Body("Singer", new Vector3(-40, 0, 0), 12);
		singer.Add<LocomenFood>(f => { f.singer = true; f.song = new AudioClip(); });
		Host.Run(3);
		// Three seconds with a 1 s clip give three plays.
		Assert.Equal(3, singer.audio.played.Count);  // once per 1 s sing clip
		var loco = GameObject.Find("LocoFood(Clone)");
		Assert.NotNull(loco);
		// Eating the food puts a Locoman in Krog's mouth, counts as the first objective step and
		// spawns the mouth prefab.
		E.Ram(k, loco);
		Assert.False(loco);
		Assert.True(lev.locoInMouth);
		Assert.Equal(1, obj.progress);
		Assert.Equal(1, Scene.Count("LocoInMouth(Clone)"));

		k.transform.position = new Vector3(40, 0, -1);
		// Reaching Mrs Krog with food drops it (dropCount 1), clears the mouth, makes her hop and
		// moves the objective to 2.
		Host.Frames(5);
		Assert.Equal(1, lev.dropCount);
		Assert.False(lev.locoInMouth);
		Assert.True(mrs.Plays("hop"));
		Assert.Equal(2, obj.progress);
		// Progress 4 makes Mrs Krog leave and spawns her speech on the next frame.
		obj.progress = 4;
		Host.Frame();
		Assert.False(mrs);
		Assert.Equal(1, Scene.Count("Speech(Clone)"));
		Host.Run(5);
		// Five seconds later no LocoFood clone is left in the level.
		Assert.Equal(0, Scene.Count("LocoFood(Clone)"));
	}

	[Fact]
	public void E6_Blockmen()
	{
		var k = E.Krog();
		// The 1.5 s ranged clip sets the pace of the shots counted below.
		Host.ClipLength("attackranged", 1.5f);
		// Builds a projectile prefab: a solid 1-unit box with a rigidbody and the
		// BlockmanProjectile logic.
		Transform Shot(string name)
		{
			var s = Scene.Prefab(name);
			s.AddComponent<Rigidbody>();
			s.Box(Vector3.one);
			s.Add<BlockmanProjectile>(p => p.HitParticle = Scene.Prefab("Spark"));
			return s.transform;
		}
		var rock = Shot("Rock");
		// Each enemy stands on a different side of Krog, and every one apart from the friendly has
		// a 28-unit trigger around it.
		var basic = E.Body("Basic", new Vector3(0, 0, 15), 28);
		basic.Add<BlockmanBasic>(b => { b.projectile = rock; b.HitParticle = Scene.Prefab("Spark"); });
		var tur = E.Body("Turret", new Vector3(5, 0, 10), 28).Add<BlockmanTurret>(t => t.projectile = Shot("Bolt"));
		var adv = E.Body("Advanced", new Vector3(-15, 0, 0), 28);
		adv.Add<BlockmanAdvanced>(b => { b.projectile = Shot("Block"); b.HitParticle = Scene.Prefab("Spark"); });
		var friend = E.Body("Friendly", new Vector3(0, 0, -15));
		friend.AddComponent<BlockmanFriendly>();
		Host.Run(0.5f);
		Assert.True(basic.Plays("walk"));
		Assert.True(friend.Plays("idle"));
		int held = 0;  // frames at the start of "attackranged": overlapping waits would hold it there
		for (int i = 0; i < 175; i++) { Host.Frame(); foreach (var a in new[] { basic.animation, tur.animation }) if (a["attackranged"].time is > 0 and < .03f) held++; }
		// The window of 1 to 10 still lets each clip start normally across the 175 frames, but
		// fails if a clip sits at its start frame after frame.
		Assert.InRange(held, 1, 10);
		Assert.True(basic.Plays("attackranged"));
		Assert.True(Scene.Count("Rock(Clone)") > 0 && Scene.Count("Bolt(Clone)") > 0 && Scene.Count("Block(Clone)") > 0);
		Assert.True(Vector3.Dot(tur.transform.forward.normalized, -tur.transform.position.normalized) > 0.999f);  // faces Krog (at 0)

		// Basic and Advanced each need two rams; both die, so trackEnemy is 2.
		foreach (var g in new[] { basic, basic, adv, adv }) E.Ram(k, g);
		Assert.Equal(2, k.trackEnemy);
		Assert.False(basic || adv);
		// A normal rock and one scaled up 3 times land on Krog and together take him from 8 to 5.
		Object.Instantiate(rock, k.transform.position, Quaternion.identity);
		((Transform)Object.Instantiate(rock, k.transform.position, Quaternion.identity)).localScale = Vector3.one * 3;
		Host.Frame();
		Assert.Equal(5, k.Health);
	}

	[Fact]
	public void E7_Censors()
	{
		var k = E.Krog();
		var fx = Scene.Prefab("Spark");
		var c = E.Body("Censor", new Vector3(0, 0, 10), 30);
		var zap = Scene.Obj("Zap");
		zap.transform.parent = c.transform;
		var aim = Scene.Obj("Target");
		aim.Box(Vector3.one * 2, true);
		aim.Add<CensorTarget>(t => t.hitFX = fx);
		var cs = c.Add<Censor>(x => { x.targetingSphere = aim; x.zapSource = zap; x.chargeParticle = x.hitFX = x.deathFX = fx; });
		// The LineRenderer is read only after one frame, once the Censor has set itself up.
		Host.Frame();
		var beam = c.GetComponent<LineRenderer>();
		// The beam comes on within 1 s. It is still on 0.26 s later, when Krog has lost one point,
		// and off 0.06 s after that, so it lasts between 0.26 and 0.32 s.
		Scene.Until(() => beam.enabled, 1);
		Host.Run(0.26f);
		Assert.True(beam.enabled);
		Assert.Equal(7, k.Health);
		Host.Run(0.06f);
		Assert.False(beam.enabled);
		// The first ram leaves the Censor at 2 health. A second ram during its recharge state
		// leaves it at 0.5.
		E.Ram(k, c);
		Assert.Equal(2, cs.Health);
		Scene.Until(() => cs.state == "recharge", 8);
		E.Ram(k, c);
		Assert.Equal(0.5f, cs.Health);

		// Each ChanceOfExisting object may remove itself, and between 15 and 25 of the 30 must
		// remain after one frame.
		for (int i = 0; i < 30; i++) Scene.Obj("Maybe").AddComponent<ChanceOfExisting>();
		var dialog = Scene.Obj("Dialog");
		var d = E.Body("Damaged", new Vector3(30, 0, 0));
		d.Add<damagedCensor>(x => { x.deathFX = fx; x.dialog = dialog; });
		Host.Frame();
		Assert.InRange(Scene.Count("Maybe"), 15, 25);
		// Krog stands 1.8 units south of the damaged Censor, the same offset Ram aims at.
		k.transform.position = new Vector3(30, 0, -1.8f);
		Host.Run(0.5f);
		Assert.True(d.Plays("idle"));
		E.Ram(k, d);
		// One ram destroys the damaged Censor together with its dialog object.
		Assert.False(d || dialog);
	}

	[Fact]
	public void E8_Vines()
	{
		var k = E.Krog();
		var fx = Scene.Prefab("Spark");
		var snap = E.Body("SnapVine", new Vector3(0, 0, 6), 10);
		// Turning the vine 180 degrees makes it face -z, towards Krog at the origin.
		snap.transform.rotation = Quaternion.Euler(0, 180, 0);
		snap.Add<SnapVine>(v => { v.pushAmount = 10; v.pushDamage = 1; v.pushDelay = 0.5f; v.hitParticle = fx; });
		Scene.Until(() => k.Health < 8, 1);
		Assert.True(snap.Plays("attack") && k.Plays("hit"));
		Assert.Equal(7, k.Health);
		// The push is pushAmount along the vine's forward, so it is 10 along -z.
		Assert.Equal(-10, k.rigidbody.velocity.z, 3);

		var smash = E.Body("SmashVine", new Vector3(20, 0, 0), 6);
		var sv = smash.Add<SmashVine>(v => { v.Health = 2; v.pushAmount = 5; v.pushDamage = 1; v.hitParticle = v.getHitParticle = fx; v.smashPos = smash.transform; });
		// The snap vine's push is cleared before Krog is placed 2.5 units south of the smash vine.
		k.rigidbody.velocity = Vector3.zero;
		k.transform.position = new Vector3(20, 0, -2.5f);
		Host.Run(0.5f);
		// The smash takes one more point (7 to 6) and throws Krog up at its pushAmount of 5.
		Assert.Equal(6, k.Health);
		Assert.Equal(5, k.rigidbody.velocity.y, 3);
		E.Ram(k, smash);
		// The ram removes only the SmashVine component; the object itself stays.
		Assert.Null(smash.GetComponent<SmashVine>());

		var wall = E.Body("VineWall", new Vector3(-20, 0, 0));
		wall.AddComponent<VineWall>();
		// A vine wall takes two rams. Only the second disables its collider and shrinks its height
		// scale to 0.64.
		E.Ram(k, wall);
		Assert.True(wall.collider.enabled);
		E.Ram(k, wall);
		Assert.False(wall.collider.enabled);
		Assert.Equal(0.64f, wall.transform.localScale.y, 3);
	}

	[Fact]
	public void E9_ThrownRock()
	{
		var k = E.Krog();
		// The rock starts 10 units up and 20 units north of Krog and moves at speed 15.
		var rock = Scene.Obj("Rock", new Vector3(0, 10, 20));
		rock.Box(Vector3.one, true);
		rock.Add<throwingRock>(r => { r.speed = 15; r.hitParticle = Scene.Prefab("Burst"); });
		Host.Run(0.5f);
		// Krog steps 10 units aside half a second in; the rock still reaches him before it is
		// destroyed.
		k.transform.position = new Vector3(10, 0, 0);
		Scene.Until(() => !rock, 3);
		Assert.False(rock);
		Assert.Equal(1, Scene.Count("Burst(Clone)"));
		Assert.True(k.Plays("hit"));
		// Krog plays his hit clip but keeps all 8 health.
		Assert.Equal(8, k.Health);
	}

	[Fact]
	public void E10_Corruption()
	{
		var k = E.Krog();
		var puddle = Scene.Prefab("Puddle");
		puddle.Box(Vector3.one * 6, true);
		puddle.AddComponent<corruptionAoE>();
		// The puddle is registered at the resource path from which the corrupted Locoman's puddle
		// is loaded on death.
		Host.Resource("Debuffs/corruptionAoEtrap", puddle);
		var g = E.Body("Corrupted", new Vector3(0, 0, 3), 20);
		g.Add<LocomenBasic>(l => l.HitParticle = Scene.Prefab("Spark"));
		g.AddComponent<corruptedLocoman>();
		Host.Run(0.2f);
		// Killing the corrupted Locoman leaves one puddle and puts a corruptionDoT on Krog.
		E.Ram(k, g);
		Assert.False(g);
		Assert.Equal(1, Scene.Count("Puddle(Clone)"));
		Assert.NotNull(k.GetComponent<corruptionDoT>());
		// Ten units south, Krog is outside the 6-unit puddle. Over 3 s he loses 1.5 health (8 to
		// 6.5) and the DoT removes itself.
		k.transform.position = new Vector3(0, 0, -10);
		Host.Run(3);
		Assert.Equal(6.5f, k.Health);
		Assert.Null(k.GetComponent<corruptionDoT>());
	}

	[Fact]
	public void E11_Spawners()
	{
		var k = E.Krog();
		GameObject noHelm = Scene.Prefab("NoHelm"), left = Scene.Prefab("Leftovers"), soldier = Scene.Prefab("CaveSoldier");
		soldier.AddComponent<Rigidbody>();
		// Each worker is replaced in its first frame: one by a red soldier and one, with soldier
		// off, by a blue worker.
		Scene.Obj("Worker").Add<factoryLocomanWorker>(f => f.spawn = "red");
		Scene.Obj("Worker").Add<factoryLocomanWorker>(f => { f.spawn = "blue"; f.soldier = false; });
		Scene.Obj("Seed").Add<LocoSpawn_Green>(s => s.hatchPlant = Scene.Prefab("Plant"));
		Scene.Obj("Fresh").Add<LocomenFreshGreen>(s => s.locoSoldier = Scene.Prefab("Soldier"));
		// Three plants with 8-unit triggers stand within 3 units of Krog. The green one at z 30
		// has no trigger and opens by itself.
		E.Body("LocoPlant", new Vector3(3, 0, 0), 8).Add<LocoPlant>(p => { p.LocoNoHelm = noHelm; p.Leftovers = left; });
		E.Body("LocoPlant", new Vector3(-3, 0, 0), 8).Add<LocoPlant_Blue>(p => { p.LocoNoHelm = noHelm; p.Leftovers = left; });
		E.Body("LocoPlant", new Vector3(0, 0, 30)).Add<LocoPlant_Green>(p => { p.LocoNoHelm = noHelm; p.Leftovers = left; p.openAutomatically = true; });
		E.Body("LocoPlant", new Vector3(0, 0, -3), 8).Add<LocoPlant_Red>(p => { p.LocoNoHelm = noHelm; p.Leftovers = left; });
		// The toucher at z 1 overlaps Krog's box and spawns one Egg at once.
		E.Body("Touch", new Vector3(0, 0, 1)).Add<SpawnOnTouch>(s => s.WhatWillISpawn = Scene.Prefab("Egg"));
		E.Body("Pool", new Vector3(-10, 0, 0), 24).Add<SpawningPoolGreen>(s => s.hatchPlant = Scene.Prefab("PoolPlant"));
		E.Body("Mushrooms", new Vector3(10, 0, 0), 24).Add<MushroomSpawn>(s => s.mushroomToSpawn = Scene.Prefab("Mushroom"));
		var cave = E.Body("Cave", new Vector3(0, 0, 8), 20);
		cave.AddComponent<MeshFilter>();
		var door = cave.Add<cavedoor02>(c => { c.hatchSoldier = soldier; c.hitParticle = c.breakingParticles = Scene.Prefab("Rubble"); c.baseMeshes = new[] { new Mesh(), new Mesh(), new Mesh(), new Mesh() }; });
		Host.Frame();
		Assert.Equal(0, Scene.Count("Worker"));
		Assert.Equal(2, Scene.Count("LocomenSoldierRed(Clone)") + Scene.Count("LocomenWorkerBlue(Clone)"));
		Assert.Equal(1, Scene.Count("Egg(Clone)"));
		Assert.True(GameObject.Find("LocoPlant").Plays("budding"));
		Host.Run(1.1f);
		Assert.Equal(1, Scene.Count("Soldier(Clone)"));
		Host.Run(1);
		// The four plants together leave 8 NoHelm and Leftovers clones, and no plant is left.
		Assert.Equal(8, Scene.Count("NoHelm(Clone)") + Scene.Count("Leftovers(Clone)"));
		Assert.Equal(0, Scene.Count("LocoPlant"));
		Host.Run(3);
		Assert.Equal(1, Scene.Count("Plant(Clone)"));
		Host.Run(4.5f);
		Assert.Equal(1, Scene.Count("PoolPlant(Clone)"));
		int n = Scene.Count("CaveSoldier(Clone)");
		Assert.True(n > 0);

		// With Krog 100 units away, the pool and the mushrooms add nothing more and the cave adds
		// no soldiers over 10 s.
		k.transform.position = new Vector3(100, 0, 0);
		Host.Run(10);
		Assert.Equal(1, Scene.Count("PoolPlant(Clone)"));
		Assert.Equal(1, Scene.Count("Mushroom(Clone)"));
		Assert.Equal(n, Scene.Count("CaveSoldier(Clone)"));
		// Three rams break the cave door. It releases at least 6 more soldiers, shows the last
		// base mesh and stops spawning.
		for (int i = 0; i < 3; i++) E.Ram(k, cave);
		Assert.True(Scene.Count("CaveSoldier(Clone)") >= n + 6);
		Assert.Same(door.baseMeshes[3], cave.GetComponent<MeshFilter>().mesh);
		Assert.False(door.activeSpawning);
	}

	// Krog walking (not dashing) into enemies does nothing to them.
	[Fact]
	public void E2_WalkingIntoEnemiesHarmsNone()
	{
		var k = E.Krog();
		var foe = E.Body("Foe", new Vector3(0, 0, 5));
		foe.AddComponent<movementController>();
		var h = foe.Add<healthController>(x => x.health = 2);
		var wall = E.Body("VineWall", new Vector3(0, 0, 10)).AddComponent<VineWall>();
		var block = E.Body("Blockman", new Vector3(0, 0, 15)).AddComponent<BlockmanBasic>();
		Host.Run(1.1f);
		// A held press walks Krog, without dashing, through the foe at z 5, the wall at z 10 and
		// the Blockman at z 15 to beyond z 17.
		Host.Press(Host.ScreenPoint(new Vector3(0, 0, 20)));
		Host.Run(1.5f);
		Host.Release();
		Host.Frame();
		Assert.True(k.transform.position.z > 17);
		Assert.Equal(2, h.health);
		Assert.False(foe.Plays("hit"));
		Assert.Equal(2, wall.Health);
		Assert.Equal(3, block.Health);
		// None of the three is touched: the foe keeps 2 health, the wall 2, the Blockman 3, and
		// trackEnemy stays at 0.
		Assert.Equal(0, k.trackEnemy);
	}
}
