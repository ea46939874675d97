/*
 * Each flag is checked separately, so one button can pause, resume, go to Garage or restart the
 * scene.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public GameObject PauseMenu;
	public bool isPause;
	public bool isResume;
	public bool isMain;
	public bool isRestart;
	public GameObject fullScreenAd;
	void Start () 
	{
		// The ad object is found by name once, so it must exist when Start runs.
		fullScreenAd = GameObject.Find("Interstitial Ad");
	}
	
	void OnClick ()
	{
		if (isPause)
		{
			fullScreenAd.SendMessage("ShowBanner");
			Time.timeScale = 0;
			PauseMenu.SetActive(true);
			AudioListener.pause = true;
			
		}
		if (isResume)
		{
			
			Time.timeScale = 1;
			PauseMenu.SetActive(false);
			AudioListener.pause = false;
			
		}
		if (isMain)
		{
			fullScreenAd.SendMessage("ShowBanner");
			// Time scale and audio pause are global and outlast a scene load, so they are reset
			// before loading.
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.LoadLevel("Garage");
		}
		if (isRestart)
		{
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
