/*
 * Runs a race clock once StartNow is called, writing minutes, seconds and tenths to a label every
 * frame and keeping whole milliseconds. StopTimer halts the clock and saves a best time for each
 * game mode.
 */
using UnityEngine;

public class RaceTimer : MonoBehaviour
{
	public float timecount;
	private float starttime;
	private string timeCounter;
	public bool start;
	public int TimeMiliSec;
	public UILabel myTimerLabel;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void StartNow ()
	{
		start = true;
		starttime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
		{
			if(start)
			{
				timecount = Time.time - starttime;
      			int minutes = (int)Mathf.Floor(timecount / 60);
      			int seconds = (int)(timecount % 60);
       			int tenths = (int)(timecount * 10 % 10);
				
				TimeMiliSec = (int)(timecount * 1000);
				
				// For 75.34 seconds, the values 1, 15 and 3 give 01:15:03, with TimeMiliSec at
				// 75340.
				timeCounter = string.Format("{0:00}:{1:00}:{2:00}",minutes, seconds, tenths);
				
				myTimerLabel.text = timeCounter;
			}
		
				
		}
	
		void StopTimer()
		{
			start = false;
			
			if (GameManager.GameType == "Mission")
			{
				if (PlayerPrefs.HasKey("MissionTime"))
				{
					int MissionRecord = PlayerPrefs.GetInt("MissionTime");
					
					if (TimeMiliSec < MissionRecord)
						PlayerPrefs.SetInt("MissionTime",TimeMiliSec);
				}
				else
					PlayerPrefs.SetInt("MissionTime", TimeMiliSec);
			}
			else
			{
				// GetInt returns 0 when the key is missing, so a first run fails the comparison
				// and falls to the HasKey branch.
				int TrialRecord = PlayerPrefs.GetInt("TrialTime");
					
				if (TimeMiliSec < TrialRecord)
					PlayerPrefs.SetInt("TrialTime",TimeMiliSec);
				else if (!PlayerPrefs.HasKey("TrialTime"))
					PlayerPrefs.SetInt("TrialTime",TimeMiliSec);
			}
		}
}
