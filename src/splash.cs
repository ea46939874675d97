/*
 * Plays a timed splash: background is shown, faded out, swapped for background2, faded in and out,
 * and then LevelName is loaded.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class splash : MonoBehaviour {
	
	
	public GameObject background;
	public GameObject background2;
	public float native_width = 1280;
	public float native_height = 800;
	
	public string LevelName = "";
	
	// Use this for initialization
	public void  Start ()
	{
		StartCoroutine(Show());
	}
	
	// Update is called once per frame
	public void  Update (){
	
	}
	
	public IEnumerator  Show (){
	
	yield return new WaitForSeconds(4);
	
	// SendMessage calls fadeOut or fadeIn on every component of this object that defines it. By
	// default Unity logs an error when no component receives the message.
	gameObject.SendMessage("fadeOut");
	
	yield return new WaitForSeconds(2);
	
	background.SetActive(false);
	background2.SetActive(true);
	gameObject.SendMessage("fadeIn");
	
	yield return new WaitForSeconds(3);
	
	gameObject.SendMessage("fadeOut");
	
	yield return new WaitForSeconds(1);
	
	// The waits add up to 4 + 2 + 3 + 1 = 10 seconds before the level loads.
	Application.LoadLevel(LevelName);

	}
	
	public void  Main (){}
}
