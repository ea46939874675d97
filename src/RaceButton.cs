/*
 * Passes the saved car index and this button's game type through static fields, then loads
 * LevelName.
 */
using UnityEngine;

public class RaceButton : MonoBehaviour {

	// Use this for initialization
	public string GameType = string.Empty;
	private int PlayerIndex;
	public string LevelName = string.Empty;
	void Start () 
	{
		
	}
	
	void OnClick ()
	{
		PlayerIndex = PlayerPrefs.GetInt("SelectedIndex");
		CarActivator.PlayerIndex = PlayerIndex;
		GameManager.GameType = GameType;
		Application.LoadLevel(LevelName);
	}
}
