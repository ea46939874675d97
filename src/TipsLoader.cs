/*
 * Shows one random tip from Tips on this object's label, then loads the level named by
 * GameManager.myLevel after a 1.2-second delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class TipsLoader : MonoBehaviour {
	
	public string[] Tips;
	private string myTrack;
	
	// Use this for initialization
	public void  Start ()
	{	
	}
	
	public void  OnEnable (){
	myTrack = GameManager.myLevel;
	
		// Random.Range with ints excludes the upper bound, so the index falls between 0 and
		// Tips.Length - 1.
		int RandomTip = Random.Range(0, Tips.Length);
		for(int i = 0; i < Tips.Length; i++){
			GetComponent<UILabel>().text = Tips[RandomTip];
			}	

		StartCoroutine(LoadLevel());
		
		
	}
	
	public IEnumerator LoadLevel()	
	{
	yield return new WaitForSeconds(1.2f);
	
	Application.LoadLevel(myTrack);
	}
	
	public void  Main (){}
}
