using UnityEngine;

public class LeaderboardButton : MonoBehaviour 
{

	/// <summary>
	/// Only stored; the click handler does nothing with it.
	/// </summary>
	public string msg = "showLeaderBoardsUI";
	// Use this for initialization
	void Start () 
	{
	}
	
	void OnClick () 
	{
	
	}
}
