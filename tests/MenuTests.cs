// Jobs M1-M11: the menus and the game's flow.
using System.Linq;
using UnityEngine;
using Xunit;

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
		Host.Click(new Vector2(362 + 60, 768 - 434));  // the slider at 20% → 1 + 0.2 × 99
		Host.ClickGui("Accept");
		Assert.Equal(20, PlayerPrefs.GetInt("volume"));
		Assert.Equal(0.2f, AudioListener.volume, 3);

		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("menuAbout"));
		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("menuExit"));
		Assert.Equal("http://www.gamesite.example/", Host.OpenedUrls.Single());
		Assert.True(Host.Quitted);

		Host.ClickGui("Reset Game Data");
		Assert.False(PlayerPrefs.HasKey("volume"));
		Host.Run(1.5f);
		Host.ClickOn(GameObject.Find("menuContinue"));
		Host.Run(1.5f);
		Assert.Equal("gray", ClickToMove.krogColor);
		Assert.Equal("Act1_introscene", Application.loadedLevelName);
	}
}
