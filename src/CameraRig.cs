using UnityEngine;

/// <summary>
/// On the main camera's parent. The same "CarView" message opens and closes the car view, so it
/// plays the clip forward or in reverse in turn.
/// </summary>
public class CameraRig : MonoBehaviour {

	public bool isCarView;

	void CarView ()
	{
		if (!isCarView)
		{
			animation["CarView"].speed = 1;
			animation.Play("CarView");
		}
		else
		{
			animation["CarView"].normalizedTime = 1;
			animation["CarView"].speed = -1;
			animation.Play("CarView");
		}
		isCarView = !isCarView;
	}

	void TireView ()
	{
		animation["TireView"].speed = 1;
		animation.Play("TireView");
	}
}
