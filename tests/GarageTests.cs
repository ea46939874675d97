using UnityEngine;
using Xunit;

public class GarageTests : Scene
{
	[Fact]
	public void SplashFadesTwiceThenLoadsItsLevel ()
	{
		var background = Obj("background");
		var background2 = Obj("background2", false);
		var screen = Make<splash>(s => {
			s.gameObject.AddComponent<Animation>();
			s.gameObject.AddComponent<SplashFader>();
			s.background = background;
			s.background2 = background2;
			s.LevelName = "Garage";
		});
		var fader = screen.animation;
		Engine.Run(4, 0.1f);
		Assert.Empty(fader.played);
		Engine.Run(0.2f, 0.1f);
		Assert.Equal(new[] { "Fade" }, fader.played);
		Assert.Equal(1, fader["Fade"].speed);
		Engine.Run(2, 0.1f);
		Assert.False(background.activeSelf);
		Assert.True(background2.activeSelf);
		Assert.Equal(-1, fader["Fade"].speed);
		Engine.Run(3.8f, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f, 0.1f);
		Assert.Equal(3, fader.played.Count);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.False(screen);
	}
}
