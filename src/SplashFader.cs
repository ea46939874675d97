using UnityEngine;

/// <summary>
/// Beside splash: the "Fade" clip fades the screen out, and played in reverse fades it back in.
/// </summary>
public class SplashFader : MonoBehaviour {

	void fadeOut ()
	{
		animation["Fade"].speed = 1;
		animation.Play("Fade");
	}

	void fadeIn ()
	{
		animation["Fade"].normalizedTime = 1;
		animation["Fade"].speed = -1;
		animation.Play("Fade");
	}
}
