// Jobs D1-D8 and X1-X3: dialogue, cutscenes and effects.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Setup helpers shared by the dialogue tests. Each one builds scene objects through Scene and
/// returns the piece a test drives or reads back.
/// </summary>
static class Cut
{
	// A level with Krog ("whaledog", ClickToMove, the camera "Camera") and the "DialogWindow" GUIText.
	public static ClickToMove Level(string level = "Act1_castlegarden") => Scene.LevelWithKrog(level, () => Scene.Obj("DialogWindow").AddComponent<GUIText>(), run: 0);
	/// <summary>
	/// Looks the window up by name on every read, so it fails with a NullReferenceException if
	/// Level has not created "DialogWindow".
	/// </summary>
	public static string Text => GameObject.Find("DialogWindow").guiText.text;
	/// <summary>
	/// Builds a named object at (x, 0, 0) with a 4-unit trigger box, the true argument. A test
	/// fires it by moving Krog to the same x. The zones in D1 sit 100 units apart, so their boxes
	/// never overlap.
	/// </summary>
	public static GameObject Zone(string name, float x)
	{
		var z = Scene.Obj(name, new Vector3(x, 0, 0));
		z.Box(new Vector3(4, 4, 4), true);
		return z;
	}
	// The intro cutscene "Cutscene" (playThroughAnimations) with its skip button.
	public static playThroughAnimations Cutscene()
	{
		// Loads "Act1_introscene" first, so a later change of Application.loadedLevelName shows
		// that the cutscene switched levels.
		Scene.Fresh("Act1_introscene");
		var scene = Scene.Actor("Cutscene");
		scene.AddComponent<AudioSource>();
		// The lambda fills in every reference the cutscene uses before it runs, and the configured
		// component is returned to the test.
		return scene.Add<playThroughAnimations>(p =>
		{
			p.krog = Scene.Obj("KrogMesh");
			p.krog.AddComponent<MeshRenderer>();
			p.closeEyes = new Material();
			p.openEyes = new Material();
			p.skipButton = Scene.Texture("skip");
			p.hitParticle = Scene.Prefab("Hit");
			// Uses the cutscene's own transform as the hit spot, so the "Hit(Clone)" that
			// D4_NoAtSkipPromptGoesOn looks for appears on the cutscene object.
			p.hitSpot = scene.transform;
			p.rawr = new AudioClip();
			p.fadeOut = Scene.Prefab("FadeOut");
		});
	}
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so calling this before the
	/// actor exists throws instead of returning false.
	/// </summary>
	public static bool Plays(string who, string clip) => GameObject.Find(who).animation.IsPlaying(clip);
}

public class DialogueTests
{
	[Fact]
	public void D1_TriggerDialogue()
	{
		// Uses the default level "Act1_castlegarden". The returned ClickToMove is moved between
		// the talk zones by setting its position directly.
		var krog = Cut.Level();
		// The prefab copy that the feeder spawns. It is separate from the GUI dialog box further
		// down, whose isBusy flag the DialogTrigger section checks.
		var box = Scene.Prefab("DialogBox");
		box.AddComponent<GUITexture>();
		box.AddComponent<DialogBox>();
		var boxObj = Scene.Obj("DialogBoxObj");  // under a parent: DialogBox.Start reads the parent's DialogFeeder
		boxObj.transform.parent = Scene.Obj("GUI").transform;
		boxObj.AddComponent<GUITexture>();
		var dialogBox = boxObj.AddComponent<DialogBox>();
		// The feeder zone at x = 100 holds three lines. The first shows on entry, a click moves on
		// to the second, and the third runs out on a timer.
		var feeder = Cut.Zone("Feeder", 100).Add<DialogFeeder>(f => { f.dialogText = new[] { "a", "b", "c" }; f.dialogBox = box; });
		// Placed at x = 500, where no zone touches it, so the only thing it does in the test is
		// get destroyed, which opens the defeat talk.
		var blockman = Scene.Actor("Blockman", new Vector3(500, 0, 0));
		blockman.AddComponent<BlockmanBasic>();
		// A solid collider, turned off once the blockman is gone, then the trigger that starts the talk.
		var defeat = Scene.Obj("DefeatTalk", new Vector3(200, 0, 0));
		defeat.Box(Vector3.one);
		defeat.Box(new Vector3(4, 4, 4), true);
		defeat.Add<BlockmanDefeatDialog>(d => { d.dialogText = new[] { "f" }; d.blockTarget = blockman; d.freezePlayer = true; });
		Cut.Zone("Trigger", 300).Add<DialogTrigger>(d => { d.dialogText = new[] { "d", "e" }; d.freezePlayer = true; });
		Cut.Zone("CursorTalk", 400).Add<CursorDialog>(d => d.dialogText = new[] { "g", "h" });
		// The cursor sits at the CursorTalk zone's x, so the cursor dialog acts on it; its
		// departing flag is checked after the talk.
		var cursor = Scene.Obj("placeholder_Cursor", new Vector3(400, 0, 5)).Add<CursorFollow>();
		// Five seconds let every Start run and the level settle before Krog is moved into any
		// zone.
		Host.Run(5);

		// Two frames give the physics trigger time to fire and the first line time to reach the
		// window.
		krog.transform.position = new Vector3(100, 0, 0);
		Host.Frames(2);
		Assert.Equal("a", Cut.Text);
		Assert.True(krog.listening);
		Assert.Equal(1, feeder.transform.childCount);
		// The click advances the text at once, with no waiting. The third line then appears on the
		// timer: 2.1 s is just over one line's time.
		Host.Click(new Vector2(700, 700));  // a click on the dialog box
		Assert.Equal("b", Cut.Text);
		Host.Run(2.1f);
		Assert.Equal("c", Cut.Text);  // the last line shows for its talkTime too
		Assert.True(krog.listening);
		Host.Run(2.1f);
		// When the last line ends, the text is cleared, Krog stops listening, the feeder component
		// removes itself and the spawned box child is gone.
		Assert.Equal("", Cut.Text);
		Assert.False(krog.listening);
		Assert.Null(feeder.GetComponent<DialogFeeder>());
		Assert.Equal(0, feeder.transform.childCount);

		// The defeat talk is expected only once the blockman is gone. The two frames let the
		// destruction take effect before Krog walks in.
		Object.Destroy(blockman);
		Host.Frames(2);
		krog.transform.position = new Vector3(200, 0, 0);
		Host.Frames(2);
		Assert.Equal("f", Cut.Text);
		Assert.True(krog.krogBusy);
		// Timing check: the line is still shown at 1.9 s, and by 2.1 s the whole DefeatTalk object
		// is gone and Krog is no longer busy.
		Host.Run(1.9f);
		Assert.Equal("f", Cut.Text);
		Host.Run(0.2f);
		Assert.Null(GameObject.Find("DefeatTalk"));
		Assert.False(krog.krogBusy);

		// Because freezePlayer is set, Krog is stunned and the GUI dialog box reports busy for
		// both lines. Both flags clear and the Trigger object is destroyed once "e" times out.
		krog.transform.position = new Vector3(300, 0, 0);
		Host.Frames(2);
		Assert.Equal("d", Cut.Text);
		Assert.True(krog.Stunned && dialogBox.isBusy);
		Host.Run(2.1f);
		Assert.Equal("e", Cut.Text);
		Assert.True(krog.Stunned);
		Host.Run(2.1f);
		Assert.Equal("", Cut.Text);
		Assert.Null(GameObject.Find("Trigger"));
		Assert.False(krog.Stunned || dialogBox.isBusy);

		// After "h" runs out, the cursor starts departing and the zone is destroyed. About 4 s
		// later the cursor object itself no longer exists.
		krog.transform.position = new Vector3(400, 0, 0);
		Host.Frames(2);
		Assert.Equal("g", Cut.Text);
		Host.Run(2.1f);
		Assert.Equal("h", Cut.Text);
		Assert.False(cursor.departing);
		Host.Run(2.1f);
		Assert.True(cursor.departing);
		Assert.False(krog.listening);
		Assert.Null(GameObject.Find("CursorTalk"));
		Host.Run(4.1f);
		Assert.Null(GameObject.Find("placeholder_Cursor"));
	}

	[Fact]
	public void D2_SpeechBubbles()
	{
		// Runs on "Act1_castletutorial", and the later level change to "Act1_cursorfight" is
		// checked against that name.
		var krog = Cut.Level("Act1_castletutorial");
		Texture2D cursorFace = Scene.Texture("cursor"), krogFace = Scene.Texture("krog"), censorFace = Scene.Texture("censor"), mazorFace = Scene.Texture("mazor");
		// A five-line conversation, c0 to c4. Each click at (512, 600) moves one line forward.
		var talk = Scene.Prefab("Conversation").Add<speechDialog>(d => { d.speechText = new[] { "c0", "c1", "c2", "c3", "c4" }; d.portrait = cursorFace; });
		var cursor = Scene.Actor("Cursor", new Vector3(10, 0, 0));
		var crate = Scene.Obj("Crate", new Vector3(0, 0, -10));
		Scene.Obj("CursorScene").Box(Vector3.one);
		// The scene gets a solid box, and its script is handed the conversation, both actors, the
		// crate and both portraits.
		GameObject.Find("CursorScene").Add<krogAndcursorScene>(s => { s.conversation = talk.gameObject; s.krog = krog.gameObject; s.cursor = cursor; s.crate = crate; s.krogPortrait = krogFace; s.cursorPortrait = cursorFace; });
		Host.Frames(2);
		Assert.True(Cut.Plays("Cursor", "talk1"));
		Assert.True(Host.Drew("c0") && krog.krogBusy);
		// After the first click Krog and the Cursor face each other along x: Krog's forward is +1
		// and the Cursor's is -1, to two decimals.
		Host.Click(new Vector2(512, 600));
		Assert.Equal(1, krog.transform.forward.x, 2);
		Assert.Equal(-1, cursor.transform.forward.x, 2);
		Host.Click(new Vector2(512, 600));
		Assert.True(Cut.Plays("Cursor", "hit") && Cut.Plays("whaledog", "dash"));
		Host.Click(new Vector2(512, 600));
		Host.Click(new Vector2(512, 600));
		// Four clicks reach the fifth line, and by then Krog's portrait has been drawn at least
		// once.
		Assert.True(Host.Drew("c4"));
		Assert.Contains(Host.Drawn, d => d.texture == krogFace);
		// The fifth click ends the talk. The conversation clone is destroyed and Krog is no longer
		// busy.
		Host.Click(new Vector2(512, 600));
		Assert.Null(GameObject.Find("Conversation(Clone)"));
		Assert.False(krog.krogBusy);

		// Added only so the test can check that the speech removes the cursor's follow behaviour
		// when it starts.
		cursor.AddComponent<CursorFollow>();
		var fade = Scene.Prefab("FadeOut");
		var mazor = Scene.Actor("Mazor", new Vector3(100, 0, 20));
		GameObject trooper1 = Scene.Actor("Trooper1"), trooper2 = Scene.Actor("Trooper2");
		var speech = Scene.Obj("Speech");
		// The object stays inactive, and both of its scripts stay disabled, until Krog reaches the
		// Begin box and it is switched on.
		speech.SetActive(false);
		speech.Add<speechAddon>(a => { a.enabled = false; a.cursor = cursor; a.mazor = mazor; a.censorTrooper1 = trooper1; a.censorTrooper2 = trooper2; a.cursorTarget = crate; a.cam = GameObject.Find("Camera"); a.fadeOut = fade; a.portraitCursor = cursorFace; a.portraitCensor = censorFace; a.portraitMazor = mazorFace; });
		// Eighteen lines, "m0" to "m17". Clicks step through them one at a time.
		var lines = speech.Add<speechDialog>(d => { d.enabled = false; d.speechText = Enumerable.Range(0, 18).Select(i => "m" + i).ToArray(); d.portrait = cursorFace; });
		speech.GetComponent<speechAddon>().speechDialog = lines;
		// A solid Begin box at x = 100. Moving Krog there starts the speech and removes the Begin
		// object.
		Scene.Obj("Begin", new Vector3(100, 0, 0)).Box(Vector3.one).gameObject.AddComponent<level3_beginSpeech>().speech = speech;
		krog.transform.position = new Vector3(100, 0, 0);
		Host.Frames(2);
		Assert.True(speech.active && lines.enabled);
		Assert.Null(cursor.GetComponent<CursorFollow>());
		// Mazor starts the speech parked at y = -10 and later rises to about 3.
		Assert.Equal(-10, mazor.transform.position.y);
		Assert.Null(GameObject.Find("Begin"));
		// The first click hands the camera over to the scene by disabling SmoothFollowWhaleDog.
		Host.Click(new Vector2(512, 600));
		Assert.False(GameObject.Find("Camera").GetComponent<SmoothFollowWhaleDog>().enabled);
		Assert.True(Cut.Plays("Cursor", "talk1") && Cut.Plays("Trooper1", "talk1"));
		Host.Click(new Vector2(512, 600));
		Host.Click(new Vector2(512, 600));
		Assert.True(Host.Drew("m3") && Cut.Plays("Trooper2", "talk3"));
		Assert.Contains(Host.Drawn, d => d.texture == censorFace);
		// Three clicks showed "m3". Fourteen more make 17 clicks in all, which brings up "m17",
		// the last line, and starts Mazor's animation and the fade.
		for (int i = 0; i < 14; i++) Host.Click(new Vector2(512, 600));
		Assert.True(Cut.Plays("Mazor", "betterthanyou"));
		Assert.NotNull(GameObject.Find("FadeOut(Clone)"));
		// At 1.9 s Mazor is near y = 3 and the level has not changed. Another 0.2 s loads
		// "Act1_cursorfight" without any click.
		Host.Run(1.9f);
		Assert.Equal(3, mazor.transform.position.y, 1);
		Assert.Equal("Act1_castletutorial", Application.loadedLevelName);
		Host.Run(0.2f);  // no click needed
		Assert.Equal("Act1_cursorfight", Application.loadedLevelName);
	}

	[Fact]
	public void D3_Villagers()
	{
		Cut.Level();
		// Makes a speech prefab named after its line, with the lines line and line + "!". It
		// chains to then when given.
		GameObject Talk(string line, GameObject then = null) => Scene.Prefab(line).Add<speechDialog>(d => { d.speechText = new[] { line, line + "!" }; d.additionalSpeech = then; }).gameObject;
		// Binor's talk chains to this token. The tracker's grandState rises once the talk ends.
		var token = Scene.Prefab("Token");
		token.AddComponent<updateState>();
		var viyor = Scene.Prefab("Viyor");
		viyor.AddComponent<viyorRunIn>();
		var comes = Scene.Prefab("ViyorComes");
		comes.Add<spawnViyor>(s => s.viyorRunIn = viyor);
		Scene.Obj("viyor_position", new Vector3(20, 0, 0));
		var binor = Scene.Obj("Binor", new Vector3(-5, 0, 5));
		binor.Box(Vector3.one * 2);
		binor.Add<clickInteract>(c => c.myDialog1 = Talk("binor", token));
		var tomor = Scene.Obj("Tomor", new Vector3(5, 0, 5));
		tomor.Box(Vector3.one * 2);
		tomor.Add<clickInteract>(c => c.myDialog1 = Talk("tomor0"));
		var addon = tomor.Add<tomorAddon>(t => t.dialogs = new[] { Talk("tomor0"), Talk("tomor1") });
		// The tracker starts at state 4, knows Tomor's addon and lists the ViyorComes prefab as
		// its speech.
		var tracker = Scene.Obj("GameController", default, "GameController").Add<dialogTracker>(d => { d.grandState = 4; d.tomorScript = addon; d.sparkles = Scene.Prefab("Sparkles"); d.speeches = new[] { comes }; });
		// Waits 1.5 s so that every Start has run before the first click on Binor.
		Host.Run(1.5f);
		Host.ClickOn(binor);
		Assert.Equal("binor", Host.Drawn.Last().text);
		Host.Click(new Vector2(512, 600));
		Assert.Equal("binor!", Host.Drawn.Last().text);
		// The second click closes Binor's talk. One frame later the token has raised grandState to
		// 5, and after 2.1 s more it is 6 and sparkles have spawned.
		Host.Click(new Vector2(512, 600));
		Host.Frame();
		Assert.Equal(5, tracker.grandState);
		Host.Run(2.1f);
		Assert.Equal(6, tracker.grandState);
		Assert.NotNull(GameObject.Find("Sparkles(Clone)"));
		// At this state, clicking Tomor shows "tomor1", the addon's second dialog, not the
		// "tomor0" line clickInteract holds.
		Host.ClickOn(tomor);
		Assert.Equal("tomor1", Host.Drawn.Last().text);
		Host.Run(3);
		// Three seconds after that, the spawned Viyor has run in to about z = 26.
		Assert.Equal(26, GameObject.Find("Viyor(Clone)").transform.position.z, 0);
	}

	[Fact]
	public void D4_IntroAndCredits()
	{
		Scene.Fresh("Act1_introscene");
		var fade = Scene.Prefab("FadeOut");
		var intro = Scene.Obj("Intro");
		intro.Add<Animation>(a => a.clip = new AnimationClip { name = "intro" });
		var audio = intro.AddComponent<AudioSource>();
		var noises = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		intro.Add<introScene>(i => { i.noises = noises; i.fadeOut = fade; });
		// After 1.1 s the first part plays. A click jumps to part2 and plays the first noise, and
		// one second later part3 starts.
		Host.Run(1.1f);
		Assert.True(Cut.Plays("Intro", "part1"));
		Host.Click(Vector2.zero);
		Assert.True(Cut.Plays("Intro", "part2"));
		Assert.Equal(noises[0], audio.played.Last());
		Host.Run(1);
		Assert.True(Cut.Plays("Intro", "part3"));
		// Twelve more seconds end the intro by loading "Act1_castlegarden".
		Host.Run(12);
		Assert.Equal("Act1_castlegarden", Application.loadedLevelName);

		var text = Scene.Obj("Credits").AddComponent<GUIText>();
		var font = new Font();
		text.gameObject.Add<credits>(c => c.candela = font);
		// One frame puts up the first credit text. By 6.5 s the font's alpha is 0, and 0.6 s later
		// the next text shows at alpha 1.
		Host.Frame();
		Assert.Equal("Example Studio & Sample Games presents Krog", text.text);
		Host.Run(6.5f);
		Assert.Equal(0, font.material.color.a);
		Host.Run(0.6f);
		Assert.Equal("Concept by Alex Doe", text.text);
		Assert.Equal(1, font.material.color.a);

		// Only the skip texture is kept. The test clicks it by finding the last draw call that
		// used that texture.
		var skip = Cut.Cutscene().skipButton;
		Host.Run(1.5f);
		Assert.True(Cut.Plays("Cutscene", "scene2"));
		// Clicking the skip button opens the prompt. "Yes" loads "Act1_castlegarden" at once, even
		// though the cutscene is still on scene2.
		Host.ClickGui(Host.Drawn.Last(d => d.texture == skip));
		Assert.True(Host.Drew("Skip this scene?"));
		Host.ClickGui("Yes");
		Assert.Equal("Act1_castlegarden", Application.loadedLevelName);
	}

	[Fact]
	public void D5_Level2Scenes()
	{
		Scene.Fresh("Act1_castlegarden");
		Scene.Camera();
		var speech = Scene.Obj("Speech").Add<speechDialog>(d => d.speechText = Enumerable.Range(0, 16).Select(i => "s" + i).ToArray());  // updates before the Cursor
		var cursor = Scene.Actor("Cursor");
		var audio = cursor.AddComponent<AudioSource>();
		var roar = new AudioClip();
		// The cursor script reads clicks through the same speechDialog that is being advanced.
		cursor.Add<cursorActions>(c => { c.roar = roar; c.speechDialog = speech; });
		Host.Frame();
		// The first click plays cursor animation "2".
		Host.Click(new Vector2(512, 600));
		Assert.True(Cut.Plays("Cursor", "2"));
		// One click plus nine makes ten. The press that follows is the eleventh and is held for
		// five frames.
		for (int i = 0; i < 9; i++) Host.Click(new Vector2(512, 600));
		Host.Press(new Vector2(512, 600));  // held at count 11
		Host.Frames(5);
		Host.Release();
		// The frame after the release plays animation "5", and the roar is the only clip played.
		Host.Frame();
		Assert.True(Cut.Plays("Cursor", "5"));
		Assert.Equal(roar, audio.played.Single());
		// The last Button drawn opens the prompt, and "Yes" loads "Act1_castletutorial".
		Host.ClickGui(Host.Drawn.Last(d => d.kind == "Button"));
		Host.ClickGui("Yes");
		Assert.Equal("Act1_castletutorial", Application.loadedLevelName);

		var cards = Scene.Textures(18);
		var dialog = Scene.Obj("Card").AddComponent<GUITexture>();
		var smooth = Scene.Camera().GetComponent<SmoothFollowWhaleDog>();
		var mesh = Scene.Obj("WhaleDog").AddComponent<MeshRenderer>();
		var awake = new Material();
		var scene = Scene.Obj("Level2Intro");
		scene.Add<Animation>(a => a.clip = new AnimationClip { name = "cards" });
		scene.AddComponent<AudioSource>();
		// krogNoises and cursorNoises refer to the same array of four null clips.
		scene.Add<Level02script>(l => { l.script = cards; l.dialog = dialog; l.krogNoises = l.cursorNoises = new AudioClip[4]; l.awakeTexture = awake; l.fadeOut = Scene.Prefab("FadeOut"); });
		// After 0.4 s the card GUI is on with the first card, and the camera's follow distance has
		// been set to 18.
		Host.Run(0.4f);
		Assert.True(dialog.enabled && dialog.texture == cards[0]);
		Assert.Equal(18, smooth.distance);
		// Enter is held for one frame only, so a single advance shows cards[1] and starts
		// animation "1".
		Host.Key(KeyCode.KeypadEnter, true);
		Host.Frame();
		Host.Key(KeyCode.KeypadEnter, false);
		Assert.Equal(cards[1], dialog.texture);
		Assert.True(Cut.Plays("Level2Intro", "1"));
		// After 1.1 s the third card is up and the whale dog mesh has switched to the awake
		// material.
		Host.Run(1.1f);
		Assert.Equal(cards[2], dialog.texture);
		Assert.Equal(awake, mesh.material);
		// The callback runs when "Level02_castle" loads, and it builds Krog and the tips object
		// that the next section checks.
		Host.OnLevel("Level02_castle", () =>
		{
			Scene.Krog();
			Scene.Obj("Tips").Add<GUITexture>(t => t.gameObject.Add<Level02script2>(l => l.myScript = cards));
		});
		Host.Run(25);
		Assert.Equal("Level02_castle", Application.loadedLevelName);

		// The tips stay hidden until drankPools becomes 1. Then card 5 shows, card 6 follows after
		// 2.3 s, and all are hidden 2.1 s later.
		var tips = GameObject.Find("Tips").guiTexture;
		Host.Frame();
		Assert.False(tips.enabled);
		GameObject.Find("whaledog").GetComponent<ClickToMove>().drankPools = 1;
		Host.Frame();
		Assert.True(tips.enabled && tips.texture == cards[5]);
		Host.Run(2.3f);
		Assert.True(tips.enabled && tips.texture == cards[6]);
		Host.Run(2.1f);
		Assert.False(tips.enabled);

		// A short card list stays on its last card, by Enter or by time.
		Scene.Obj("WhaleDog").AddComponent<MeshRenderer>();
		dialog = Scene.Obj("Card").AddComponent<GUITexture>();
		scene = Scene.Obj("Short");
		scene.Add<Animation>(a => a.clip = new AnimationClip { name = "cards" });
		scene.AddComponent<AudioSource>();
		// cards[..3] keeps only cards 0 to 2, so Enter or the timer has to stop at the last card
		// rather than run past it.
		scene.Add<Level02script>(l => { l.script = cards[..3]; l.dialog = dialog; l.krogNoises = l.cursorNoises = new AudioClip[4]; });
		// Three Enter presses 0.6 s apart, then 3 s of waiting. The card must still be cards[2].
		for (int i = 0; i < 3; i++) { Host.Run(0.6f); Host.Key(KeyCode.KeypadEnter, true); Host.Frame(); Host.Key(KeyCode.KeypadEnter, false); }
		Host.Run(3);
		Assert.Equal(cards[2], dialog.texture);
	}

	[Fact]
	public void D6_CursorScenes()
	{
		var krog = Cut.Level("Act1_cursorfight");
		var cam = GameObject.Find("Camera");
		// The camera music loops so that the door stopping it can be seen through isPlaying.
		cam.audio.loop = true;
		cam.audio.Play();
		GameObject m1 = Scene.Obj("Monitor1"), m2 = Scene.Obj("Monitor2"), door = Scene.Actor("CursorDoorMusicStop", new Vector3(50, 0, 0)), shut = Scene.Actor("DoorShut", new Vector3(100, 0, 0));
		// The door opens only after both monitors in its list have been destroyed. It plays
		// "open", disables its collider and stops the music.
		door.Box(Vector3.one).gameObject.Add<cursorDoor>(d => d.monitor = new[] { m1, m2 });
		// A 4-unit trigger box. When Krog is inside, the door plays "shut" within 0.7 s and its
		// collider stops being a trigger.
		shut.Box(Vector3.one * 4, true).gameObject.AddComponent<scene1_doorshut>();
		var rock = Scene.Prefab("Rock");
		var turn = Scene.Prefab("SpeechOne");
		turn.AddComponent<turnCursor>();
		var vines = Scene.Obj("VineWall", new Vector3(0, -9, 0));
		var cursor = Scene.Actor("Cursor", new Vector3(200, 0, 0));
		cursor.Box(Vector3.one);
		cursor.AddComponent<AudioSource>();
		cursor.Add<cursorBehavior>(b => { b.dialog = Scene.Obj("Caption").AddComponent<GUITexture>().gameObject; b.debris = Scene.Obj("Debris"); b.vineWall = vines; b.tossinRocks = Scene.Actor("Rocks"); b.throwinRock = rock; b.speechOne = turn; });
		Scene.Obj("Complain").Add<cursorComplain>(c => c.complaint = new[] { rock });
		// After 1.5 s the Complain object has removed itself, a rock clone exists and the Cursor
		// is casting.
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("Complain"));
		Assert.NotNull(GameObject.Find("Rock(Clone)"));
		Assert.True(Cut.Plays("Cursor", "casting"));
		Object.Destroy(m1);
		Object.Destroy(m2);
		Host.Frames(2);
		Assert.True(Cut.Plays("CursorDoorMusicStop", "open") && !door.collider.enabled && !cam.audio.isPlaying);
		krog.transform.position = new Vector3(100, 0, 0);
		Host.Run(0.7f);
		Assert.True(Cut.Plays("DoorShut", "shut") && !shut.collider.isTrigger);
		// Meeting the cursor plays "turnaround2". 2.1 s later Krog is busy, the rocks animate, the
		// debris is gone and the vines have risen from y = -9 to 0.
		krog.transform.position = new Vector3(200, 0, 0);
		Host.Frames(2);
		Assert.True(Cut.Plays("Cursor", "turnaround2"));
		Host.Run(2.1f);
		Assert.True(krog.krogBusy && Cut.Plays("Rocks", "Take 001"));
		Assert.Null(GameObject.Find("Debris"));
		Assert.Equal(0, vines.transform.position.y);
		// Two seconds later Krog is free again and the camera distance is 20.
		Host.Run(2);
		Assert.False(krog.krogBusy);
		Assert.Equal(20, cam.GetComponent<SmoothFollowWhaleDog>().distance);

		var player = Scene.Actor("CursorPlayer", new Vector3(300, 0, 0));
		player.Box(Vector3.one, true);
		player.AddComponent<CursorController>();
		var walk = player.Add<scene1_cursorWalk>(w => w.dialogs = new[] { Scene.Prefab("Talk0"), Scene.Prefab("Talk1") });
		var door2 = Scene.Actor("CursorDoor2", new Vector3(500, 0, 0));
		door2.Box(Vector3.one);
		// The click spawns the first talk prefab.
		Host.Click(new Vector2(512, 600));
		Assert.NotNull(GameObject.Find("Talk0(Clone)"));
		// Each checkpoint is placed on the player and is expected to be consumed within three
		// frames.
		foreach (var n in new[] { "checkpoint1", "checkpoint2" })
		{
			Scene.Obj(n, new Vector3(300, 0, 0)).Box(Vector3.one);
			Host.Frames(3);
			Assert.Null(GameObject.Find(n));
		}
		// When both checkpoints are passed, the second talk spawns and CursorDoor2 opens with its
		// collider disabled.
		Assert.NotNull(GameObject.Find("Talk1(Clone)"));
		Assert.True(Cut.Plays("CursorDoor2", "open") && !door2.collider.enabled);
		// After 4.1 s the walk script has removed itself from the player.
		Host.Run(4.1f);
		Assert.Null(player.GetComponent<scene1_cursorWalk>());

		var cards = Scene.Textures(24);
		var caption = Scene.Obj("Level3Caption").AddComponent<GUITexture>();
		GameObject mazor = Scene.Actor("Mazor"), cursor3 = Scene.Actor("Cursor3");
		cursor3.AddComponent<CursorFollow>();
		Scene.Obj("Level3Scene", new Vector3(400, 0, 0)).Box(Vector3.one).gameObject.Add<level3script>(l => { l.mazor = mazor; l.censor1 = Scene.Actor("Censor1"); l.censor2 = Scene.Actor("Censor2"); l.krog = krog.gameObject; l.cursor = cursor3; l.dialog = caption; l.script = cards; l.cameraObj = cam; l.fadeOut = rock; });
		Host.OnLevel("Level03_hostilecursors2", () =>
		{
			Scene.Obj("Caption2").Add<GUITexture>(t => t.gameObject.Add<level3script2>(l => l.script = cards));
			Scene.Obj("Help").Add<GUITexture>(t => t.gameObject.Add<helpDialog>(l => l.myScript = cards));
		});
		// Within 0.5 s of entering the zone, Krog's ClickToMove and cursor3's CursorFollow are
		// removed, caption card 1 shows, and Mazor is parked at y = 10000.
		krog.transform.position = new Vector3(400, 0, 0);
		Host.Run(0.5f);
		Assert.Null(krog.GetComponent<ClickToMove>());
		Assert.Null(cursor3.GetComponent<CursorFollow>());
		Assert.True(caption.enabled && caption.texture == cards[1]);
		Assert.Equal(10000, mazor.transform.position.y);
		// The press is held through the whole wait. Cursor3 starts "talk1", after 5 s Mazor is at
		// y = 2.7, and 8 s later the next level has loaded.
		Host.Press(new Vector2(512, 600));
		Host.Frame();
		Assert.True(Cut.Plays("Cursor3", "talk1"));
		Host.Run(5);
		Assert.Equal(2.7f, mazor.transform.position.y, 3);
		Host.Run(8);
		Host.Release();
		Assert.Equal("Level03_hostilecursors2", Application.loadedLevelName);

		// On the new level, caption card 0 shows at 4.9 s and card 1 3 s later. After 2.3 s more
		// the caption hides and help card 0 shows, and 4.5 s after that Help is gone.
		GUITexture caption2 = GameObject.Find("Caption2").guiTexture, help = GameObject.Find("Help").guiTexture;
		Host.Run(4.9f);
		Assert.True(caption2.enabled && caption2.texture == cards[0] && !help.enabled);
		Host.Run(3);
		Assert.True(caption2.enabled && caption2.texture == cards[1]);
		Host.Run(2.3f);
		Assert.True(!caption2.enabled && help.enabled && help.texture == cards[0]);
		Host.Run(4.5f);
		Assert.Null(GameObject.Find("Help"));
	}

	[Fact]
	public void D7_TomorsEnding()
	{
		Scene.Fresh("Act2_final");
		var smooth = Scene.Camera().GetComponent<SmoothFollowWhaleDog>();
		// Registers both prefabs with Host under these names, and the test then looks for their
		// "(Clone)" copies.
		foreach (var n in new[] { "fadeOut", "fadeIn" }) Host.Resource(n, Scene.Prefab(n));
		var mark = Scene.Obj("mazor_position", new Vector3(1, 2, 3));
		mark.transform.rotation = Quaternion.Euler(0, 90, 0);
		var cursorMark = Scene.Obj("cursor_position", new Vector3(4, 0, 6));
		GameObject mazor = Scene.Obj("Mazor"), cursor = Scene.Actor("CursorPlayer"), pawn = Scene.Obj("krogPawn", Vector3.up * 5);
		Scene.Obj("darkPawn");
		cursor.AddComponent<CursorController>();
		Scene.Obj("Finish").Add<tomorFinish>(t => t.mazorDialog = Scene.Prefab("MazorDialog"));
		// The first frame creates the fade-out. After 2.1 s it is replaced by the fade-in and the
		// Mazor dialog.
		Host.Frame();
		Assert.NotNull(GameObject.Find("fadeOut(Clone)"));
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("fadeOut(Clone)"));
		Assert.NotNull(GameObject.Find("fadeIn(Clone)"));
		Assert.NotNull(GameObject.Find("MazorDialog(Clone)"));
		// Mazor takes both the position and the rotation of mazor_position. The cursor moves to
		// cursor_position and loses its controller.
		Assert.Equal(mark.transform.position, mazor.transform.position);
		Assert.Equal(mark.transform.rotation, mazor.transform.rotation);
		Assert.Equal(cursorMark.transform.position, cursor.transform.position);
		Assert.Null(cursor.GetComponent<CursorController>());
		// The pawn's local y and the camera's distance 13.5 and height 7.7 are compared with exact
		// float equality.
		Assert.Equal(-0.2615187f, pawn.transform.localPosition.y);
		Assert.True(smooth.distance == 13.5f && smooth.height == 7.7f);
	}

	[Fact]
	public void D8_TimedTexts()
	{
		Scene.Fresh("Act1_castlegarden");
		var font = new Font();
		// The font is handed in so the test can watch its material alpha fade after the 2 s delay.
		Scene.Obj("Tip").AddComponent<GUIText>().gameObject.Add<hideTextAfterSeconds>(h => { h.delay = 2; h.myFont = font; });
		var picture = Scene.Obj("Picture").AddComponent<MeshRenderer>();
		// The picture is hidden for waitTime = 2 s and shown for showTime = 3 s, so it should be
		// visible from 2 s to 5 s.
		picture.gameObject.Add<showAfterNseconds>(p => { p.waitTime = 2; p.showTime = 3; });
		Host.Run(1.9f);
		Assert.Equal(1, font.material.color.a);
		Assert.False(picture.enabled);
		// At 2.2 s the text is partly faded and the picture is on. By 3.2 s the Tip object is gone
		// and the font alpha is back at 1.
		Host.Run(0.3f);
		Assert.InRange(font.material.color.a, 0.1f, 0.9f);
		Assert.True(picture.enabled);
		Host.Run(1);
		Assert.Null(GameObject.Find("Tip"));
		Assert.Equal(1, font.material.color.a);
		// By 5.2 s, past 2 + 3 = 5 s, the picture is hidden again.
		Host.Run(2);
		Assert.False(picture.enabled);
	}

	[Fact]
	public void X1_Fades()
	{
		Scene.Fresh();
		// Gives each fade object the name of its fadeType, so GameObject.Find can tell later
		// whether it removed itself.
		GUITexture Fade(string type)
		{
			var t = Scene.Obj(type).AddComponent<GUITexture>();
			t.gameObject.Add<FadeInOut>(f => f.fadeType = type);
			return t;
		}
		GUITexture fin = Fade("in"), fout = Fade("out"), quick = Scene.Obj("quick").AddComponent<GUITexture>();
		quick.gameObject.AddComponent<fadeIn>();
		// At 0.3 s "in" has alpha in 0.5 to 0.99, "out" has alpha in 0.01 to 0.5, and "out" sits
		// at z = 50.
		Host.Run(0.3f);
		Assert.InRange(fin.color.a, 0.5f, 0.99f);
		Assert.InRange(fout.color.a, 0.01f, 0.5f);
		Assert.Equal(50, fout.transform.position.z);
		// By 0.8 s "in" is destroyed and "out" is at alpha 1, to one decimal. "quick" survives 0.8
		// s but is gone by 1.2 s.
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("in"));
		Assert.Equal(1, fout.color.a, 1);
		Assert.NotNull(GameObject.Find("quick"));
		Host.Run(0.4f);
		Assert.Null(GameObject.Find("quick"));
	}

	[Fact]
	public void X2_ShortLivedAndRandom()
	{
		Scene.Fresh();
		GameObject a = Scene.Prefab("A"), b = Scene.Prefab("B");
		Scene.Obj("Kill").AddComponent<KillAfter3>();
		Scene.Obj("Hurt").AddComponent<HurtSoundPlayer>();
		Scene.Obj("Eek").AddComponent<eekScript>();
		Scene.Obj("R1", new Vector3(1, 2, 3)).Add<InstantiateARandom>(r => r.gameobjSelection = new[] { a, b });
		Scene.Obj("R2", new Vector3(4, 5, 6)).Add<BecomeRandom>(r => r.randomPeices = new[] { a, b });
		// In one frame both random spawners replace themselves with a clone at their own position.
		Host.Frame();
		Assert.True(GameObject.Find("R1") == null && GameObject.Find("R2") == null);
		var spawned = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name.EndsWith("(Clone)"));
		// Expects exactly two clones, in R1-then-R2 order, positioned (1,2,3) and (4,5,6).
		Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) }, spawned.Select(t => t.position));
		// Runs s more seconds, then returns which of the three objects still exist. The times add
		// up across calls.
		string[] left(float s) { Host.Run(s); return new[] { "Hurt", "Eek", "Kill" }.Where(n => GameObject.Find(n) != null).ToArray(); }
		// All three remain at 0.9 s. Hurt is gone by 1.1 s, Eek by 2.1 s and Kill by 3.1 s.
		Assert.Equal(3, left(0.9f).Length);
		Assert.Equal(new[] { "Eek", "Kill" }, left(0.2f));
		Assert.Equal(new[] { "Kill" }, left(1));
		Assert.Empty(left(1));
	}

	[Fact]
	public void X3_MovingScenery()
	{
		Scene.Fresh("Act2_confrontdarkkrog1");
		var water = Scene.Obj("Water").AddComponent<MeshRenderer>();
		water.gameObject.AddComponent<MaterialPanner>();
		var hidden = Scene.Obj("Hidden").AddComponent<MeshRenderer>();
		hidden.gameObject.AddComponent<HideOnStart>();
		Scene.Actor("Loop").AddComponent<LoopTake1>();
		Scene.Actor("Idler").AddComponent<playIdle>();
		var mesh = Scene.Obj("KrogMesh").AddComponent<MeshRenderer>();
		var gray = new Material();
		Scene.Actor("Sleeper").Add<krogSleep>(k => { k.KrogMesh = mesh.gameObject; k.KrogGray2 = gray; });
		Scene.Actor("Dancer");
		Scene.Obj("Cue").Add<playAnimation>(p => { p.who = "Dancer"; p.anim = "dance"; });
		var video = Scene.Obj("Video");
		video.AddComponent<MeshRenderer>();
		video.AddComponent<VideoSurface>();
		var pop = Scene.Obj("Pop", Vector3.up * 5).AddComponent<popUp>();
		// After one frame popUp has dropped from y = 5 to -25, the hidden renderer is off and the
		// sleeper is playing "nap".
		Host.Frame();
		Assert.Equal(-25, pop.transform.position.y);
		Assert.False(hidden.enabled);
		Assert.True(Cut.Plays("Sleeper", "nap"));
		Host.Run(0.2f);
		Assert.True(Cut.Plays("Dancer", "dance"));
		Host.Run(1.3f);
		Assert.True(Cut.Plays("Loop", "Take 001") && Cut.Plays("Idler", "idle") && Cut.Plays("Sleeper", "nap2"));
		Assert.Equal(gray, mesh.material);
		// About 1.5 s in, the water's y offset is checked against 0.75 * 1.52 - 1 = 0.14, to one
		// decimal.
		Assert.Equal(0.75f * 1.52f - 1, water.material.mainTextureOffset.y, 1);
		// At the same point popUp is back at y = 5 and the video is about 16 wide. The video is
		// gone 2.5 s later.
		Assert.Equal(5, pop.transform.position.y, 1);
		Assert.Equal(16, video.transform.localScale.x, 0);
		Assert.NotEqual(0, video.renderer.material.mainTextureOffset.x);
		Host.Run(2.5f);
		Assert.Null(GameObject.Find("Video"));

		// Sets the "seq" clip length to 7 s and registers the fadeOut prefab under that name for
		// continueLevel.
		Host.ClipLength("seq", 7);
		Host.Resource("fadeOut", Scene.Prefab("fadeOut"));
		var seq = Scene.Actor("Seq");
		seq.animation.clip = new AnimationClip { name = "seq" };
		seq.animation.Play("seq");
		var audio = seq.AddComponent<AudioSource>();
		seq.Add<continueLevel>(c => c.sounds = new AudioClip[4]);
		Scene.Obj("Slow").Add<slowAnimation>(s => s.percentageOfNormalSpeed = 0.5f);
		// At 2.8 s time runs at half speed and one sound has played. Twelve seconds later all four
		// sounds have played, the next level has loaded and timeScale is back to 1.
		Host.Run(2.8f);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Single(audio.played);
		Host.Run(12);
		Assert.Equal(4, audio.played.Count);
		Assert.Equal("Act2_confrontdarkkrog2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	// A harmless mistake: "No" at the skip prompt closes it and the cutscene plays on to its end.
	[Fact]
	public void D4_NoAtSkipPromptGoesOn()
	{
		var cut = Cut.Cutscene();
		Host.Run(1.5f);
		Host.ClickGui(Host.Drawn.Last(d => d.texture == cut.skipButton));
		Host.ClickGui("No");
		// The frame after "No" has no prompt, still draws the skip button and keeps playing
		// scene2.
		Host.Frame();
		Assert.False(Host.Drew("Skip this scene?"));
		Assert.Contains(Host.Drawn, d => d.texture == cut.skipButton);
		Assert.True(Cut.Plays("Cutscene", "scene2"));
		// At 10 s from the start the eyes are open and the hit particle exists. One second later
		// the rawr is the only clip played, and 3 s after that the level changes.
		Host.Run(8.5f);
		Assert.Equal(cut.openEyes, cut.krog.renderer.material);
		Assert.NotNull(GameObject.Find("Hit(Clone)"));
		Host.Run(1);
		Assert.Equal(cut.rawr, cut.audio.played.Single());
		Host.Run(3);
		Assert.Equal("Act1_castlegarden", Application.loadedLevelName);
	}
}
