/*
 * Keeps both music sources alive across scene loads and switches which one is enabled.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	// Use this for initialization
	public AudioSource MenuSource;
	public AudioSource RaceSource;
	void Start () 
	{
		DontDestroyOnLoad(gameObject);	
	}
	
	void LowVolume()
	{
		MenuSource.enabled = false;
		RaceSource.enabled = true;
	}
	void HighVolume()
	{
		RaceSource.enabled = false;
		// Re-enables the menu source only when it is not already playing.
		if (MenuSource.isPlaying == false)
			MenuSource.enabled = true;
	}
}
