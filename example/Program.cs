// Plays the host's part for the game's start: builds the first scene in code, as Unity would load it
// from the scene file, and runs frames until splash has loaded the garage.
using System;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		var background = new GameObject("background");
		var background2 = new GameObject("background2");
		background2.SetActive(false);

		var splashObject = new GameObject("splash");
		splashObject.SetActive(false);
		var fader = splashObject.AddComponent<Animation>();
		splashObject.AddComponent<SplashFader>();
		var screen = splashObject.AddComponent<splash>();
		screen.background = background;
		screen.background2 = background2;
		screen.LevelName = "Garage";
		splashObject.SetActive(true);

		int fades = 0;
		while (Application.loadedLevelName != "Garage")
		{
			Engine.Frame(0.1f);
			for (; fades < fader.played.Count; fades++)
				Console.WriteLine("{0,4:0.0} s: {1}, showing {2}", Time.time,
					fader["Fade"].speed > 0 ? "fade out" : "fade in", background2.activeSelf ? "background2" : "background");
		}
		Console.WriteLine("{0,4:0.0} s: level loaded: {1}", Time.time, Application.loadedLevelName);
	}
}
