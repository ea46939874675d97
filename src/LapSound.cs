/*
 * Plays a clip and shows a banner the first time the lap label reads the second or the third lap,
 * checking the label text every frame.
 */
using UnityEngine;

public class LapSound : MonoBehaviour 
{
	/// <summary>
	/// Set once the matching lap has fired, so its sound and banner don't repeat.
	/// </summary>
	public bool SecndLap;
	public bool ThirdLap;
	public UILabel myLabel;
	public AudioClip cr;
	public GameObject SecndLapUI;
	public GameObject ThrdLapUI;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (myLabel.text == "2/3" && SecndLap == false)
		{
			audio.PlayOneShot(cr);
			SecndLapUI.SetActive(true);
			SecndLap = true;
			
		}	
		if (myLabel.text == "3/3" && ThirdLap == false)
		{
			audio.PlayOneShot(cr);
			ThrdLapUI.SetActive(true);
			ThirdLap = true;
			
		}
		
	}
}
