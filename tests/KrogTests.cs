// Jobs K1-K10: Krog himself, his HUD and the camera.
using System.Linq;
using UnityEngine;
using Xunit;

static class K
{
	// Krog in a level as it holds him (after the level's saved state is set), past the first second in which ClickToMove waits.
	public static ClickToMove Krog(System.Action saved = null)
	{
		Scene.Fresh("Act1_castlegarden");
		saved?.Invoke();
		var k = Scene.Krog();
		Host.Run(1.2f);
		return k;
	}
	// Where the ground dx, dz from Krog shows on screen.
	public static Vector2 Ground(ClickToMove k, float dx, float dz) => Host.ScreenPoint(k.transform.position + new Vector3(dx, 0, dz));
	public static Texture2D[] Textures(params string[] names) => names.Select(n => new Texture2D { name = n }).ToArray();
	public static void Near(Vector3 want, Vector3 got) => Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got);
	public static Texture Shown(GameObject g) => g.guiTexture.texture;
}

public class KrogTests
{
	[Fact]
	public void K1_WalkByClick()
	{
		var k = K.Krog();
		Host.Press(K.Ground(k, 10, 0));
		Host.Frames(10);
		K.Near(new Vector3(3.2f, 0, 0), k.transform.position);  // 10 frames at speed 16 towards +x
		K.Near(Vector3.right, k.transform.forward);
		Assert.True(k.animation.IsPlaying("walkfast"));
		K.Near(ClickToMove.targetPosition, k.lightBlade.transform.position);
		Assert.Equal(10 - 0.32f, Vector3.Distance(ClickToMove.targetPosition, k.transform.position), 3);
		Host.Release();
		Host.Frames(5);
		K.Near(new Vector3(3.2f, 0, 0), k.transform.position);
	}

	[Fact]
	public void K1_ClickNearKrogNeitherTurnsNorMovesHim()
	{
		var k = K.Krog();
		Host.Click(K.Ground(k, 2, 0));  // within 3 units: no turn
		Host.Frames(5);
		K.Near(Vector3.zero, k.transform.position);
		K.Near(Vector3.forward, k.transform.forward);
		Assert.Equal(-1000, k.lightBlade.transform.position.y);
		Host.Click(K.Ground(k, 5, 0));  // 3 to 6 units: turns him, no step
		K.Near(Vector3.zero, k.transform.position);
		K.Near(Vector3.right, k.transform.forward);
		Assert.False(ClickToMove.Dashing);
	}

	[Fact]
	public void K2_DashOnDoubleClick()
	{
		var k = K.Krog();
		var p = K.Ground(k, 0, 10);
		Host.Click(p);
		Host.Press(p);
		Host.Frame();
		Host.Release();
		Assert.True(ClickToMove.Dashing);
		Assert.True(k.animation.IsPlaying("dash"));
		Assert.Contains(k.audio.played.Single(), k.DashSound);
		K.Near(Vector3.forward * 50, k.rigidbody.velocity);
		Host.Run(0.16f);
		Assert.True(ClickToMove.Dashing);
		Host.Run(0.06f);
		Assert.False(ClickToMove.Dashing);
	}

	[Fact]
	public void K3_StatsAndColour()
	{
		var k = K.Krog(() => { PlayerPrefs.SetInt("krogSpeedLevel", 2); PlayerPrefs.SetInt("krogHealthLevel", 3); });
		Assert.Equal(18, k.krogSpeed);
		Assert.Equal(12, k.Health);
		k.ChangeColor(2);
		Assert.Equal("blue", k.renderer.sharedMaterial.name);
		Assert.Equal(2, PlayerPrefs.GetInt("krogColor"));
		Assert.Equal(k.transform, k.colorFX.transform.parent);
		Assert.Equal(new Color(0.11f, 0.164f, 0.58f), k.colorFX.GetComponent<ParticleSystem>().startColor);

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
		var k = K.Krog();
		k.Health--;  // a blow, as a Locoman or a barrel deals it
		k.IsBeingHit = true;
		k.Stunned = true;
		Host.Press(K.Ground(k, 10, 0));
		Host.Frame();
		Assert.True(k.edgeFlash.active);
		Assert.True(k.animation.IsPlaying("hit"));
		Assert.Equal(k.HurtSound, k.audio.played.Single());
		Host.Run(0.16f);
		Assert.False(k.edgeFlash.active);
		Host.Run(0.28f);
		Assert.Equal(Vector3.zero, k.transform.position);
		Host.Run(0.1f);
		Assert.True(k.transform.position.x > 0);
	}

	[Fact]
	public void K5_DrinkFromPool()
	{
		var k = K.Krog(() => Host.ClipLength("drinkpool", 4));
		var button = k.actionGUI;
		var images = k.buttonScript.buttonImages;
		Host.Frame();
		Assert.False(button.guiTexture.enabled);
		k.buttonScript.inPool = true;  // Krog stands in a pool (LocusPool sets this)
		Host.Frame();
		Assert.Equal(images[1], K.Shown(button));
		var at = new Vector2(512 + 76.8f + 128, 384 + 76.8f + 128);  // the middle of the button
		Host.Press(at);
		Host.Frame();
		Assert.True(k.animation.IsPlaying("drinkpool"));
		Assert.Equal(Time.time, k.buttonScript.drinkStart);
		Assert.Equal(images[2], K.Shown(button));
		Host.Run(1);
		Host.Release();
		Host.Frame();
		Assert.False(k.animation.IsPlaying("drinkpool"));
		Assert.False(k.poolDrank);

		Host.Press(at);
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
		Host.Run(0.7f);
		Assert.False(k.animation.IsPlaying("drinkpool"));
		Host.Run(0.2f);
		Assert.True(k.animation.IsPlaying("drinkpool"));
		Host.Release();
		Host.Frame();
		Assert.False(k.animation.IsPlaying("drinkpool"));

		GameObject.Find("Camera").Add<TapOnMe>(t => t.inPool = true);
		Host.Touches(new Touch { phase = TouchPhase.Began, position = K.Ground(k, 0, 0) });
		Host.Frame();
		Assert.True(k.animation.IsPlaying("drinkpool"));
	}
}
