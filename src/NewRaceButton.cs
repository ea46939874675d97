/*
 * Stores the chosen level in GameManager, then loads NextLevel, or the Tournament scene when the
 * game type is Mission.
 */
using UnityEngine;

public class NewRaceButton : MonoBehaviour {

	public string myLevel = string.Empty;
	public bool isEgypt;
	public string NextLevel = "Loading";
	public GameObject PromptLabel;
	void Awake()
	{
	}
	
	void OnClick ()
	{
		GameManager.myLevel = myLevel;
		if (GameManager.GameType != "Mission")
			Application.LoadLevel(NextLevel);
		else
			Application.LoadLevel("Tournament");
		
	}
}
