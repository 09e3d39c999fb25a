// Jobs D1-D8 and X1-X3: dialogue, cutscenes and effects.
using System.Linq;
using UnityEngine;
using Xunit;

static class Cut
{
	// A level with Krog ("whaledog", ClickToMove, the camera "Camera") and the "DialogWindow" GUIText.
	public static ClickToMove Level(string level = "Act1_castlegarden")
	{
		Scene.Fresh(level);
		Scene.Obj("DialogWindow").AddComponent<GUIText>();
		return Scene.Krog();
	}
	public static string Text => GameObject.Find("DialogWindow").guiText.text;
	public static GameObject Zone(string name, float x)
	{
		var z = Scene.Obj(name, new Vector3(x, 0, 0));
		z.Box(new Vector3(4, 4, 4), true);
		return z;
	}
	public static Texture2D Tex(string name) => new Texture2D { name = name };
	public static bool Plays(string who, string clip) => GameObject.Find(who).animation.IsPlaying(clip);
}

public class DialogueTests
{
	[Fact]
	public void D1_TriggerDialogue()
	{
		var krog = Cut.Level();
		var box = Host.Prefab(new GameObject("DialogBox"));
		box.AddComponent<GUITexture>();
		box.AddComponent<DialogBox>();
		var boxObj = Scene.Obj("DialogBoxObj");
		boxObj.transform.parent = Scene.Obj("GUI").transform;
		boxObj.AddComponent<GUITexture>();
		var dialogBox = boxObj.AddComponent<DialogBox>();
		var feeder = Cut.Zone("Feeder", 100).Add<DialogFeeder>(f => { f.dialogText = new[] { "a", "b", "c" }; f.dialogBox = box; });
		var blockman = Scene.Obj("Blockman", new Vector3(0, 0, 500));
		blockman.AddComponent<Animation>();
		blockman.AddComponent<BlockmanBasic>();
		var defeat = Scene.Obj("DefeatTalk", new Vector3(200, 0, 0));
		defeat.Box(Vector3.one);
		defeat.Box(new Vector3(4, 4, 4), true);
		defeat.Add<BlockmanDefeatDialog>(d => { d.dialogText = new[] { "f", "" }; d.blockTarget = blockman; d.freezePlayer = true; });
		Cut.Zone("Trigger", 300).Add<DialogTrigger>(d => { d.dialogText = new[] { "d", "e", "" }; d.freezePlayer = true; });
		Cut.Zone("CursorTalk", 400).Add<CursorDialog>(d => d.dialogText = new[] { "g", "h", "" });
		var cursor = Scene.Obj("placeholder_Cursor", new Vector3(400, 0, 5)).Add<CursorFollow>();
		Host.Run(5);

		krog.transform.position = new Vector3(100, 0, 0);
		Host.Frames(2);
		Assert.Equal("a", Cut.Text);
		Assert.True(krog.listening);
		Assert.Equal(1, feeder.transform.childCount);
		Host.Click(new Vector2(700, 700));  // a click on the dialog box
		Assert.Equal("b", Cut.Text);
		Host.Run(2.1f);
		Assert.Equal("", Cut.Text);
		Assert.False(krog.listening);
		Assert.Null(feeder.GetComponent<DialogFeeder>());
		Assert.Equal(0, feeder.transform.childCount);

		Object.Destroy(blockman);
		Host.Frames(2);
		krog.transform.position = new Vector3(200, 0, 0);
		Host.Frames(2);
		Assert.Equal("f", Cut.Text);
		Assert.True(krog.krogBusy);
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("DefeatTalk"));
		Assert.False(krog.krogBusy);

		krog.transform.position = new Vector3(300, 0, 0);
		Host.Frames(2);
		Assert.Equal("d", Cut.Text);
		Assert.True(krog.Stunned && dialogBox.isBusy);
		Host.Run(2.1f);
		Assert.Equal("e", Cut.Text);
		Host.Run(2.1f);
		Assert.Equal("", Cut.Text);
		Assert.Null(GameObject.Find("Trigger"));
		Assert.False(krog.Stunned || dialogBox.isBusy);

		krog.transform.position = new Vector3(400, 0, 0);
		Host.Frames(2);
		Assert.Equal("g", Cut.Text);
		Host.Run(2.1f);
		Assert.Equal("h", Cut.Text);
		Host.Run(2.1f);
		Assert.True(cursor.departing);
		Assert.False(krog.listening);
		Assert.Null(GameObject.Find("CursorTalk"));
		Host.Run(4.1f);
		Assert.Null(GameObject.Find("placeholder_Cursor"));
	}
}
