/*
 * Runs the pre-race intro and countdown. On Start it disables the follow camera, player control
 * and, outside TimeTrial, the enemy AI, then plays two camera animations. StartRace then switches
 * to the follow camera, plays the starter sound and shows the countdown labels. After the
 * countdown it enables the cars, UI and timer, and destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Starter : MonoBehaviour {
	
	public int countMax;
	private int countDown=0;
    public UILabel LabelText;
    public GameObject[] LabelsObjs ;
	public GameObject Enemy;
	public GameObject Player ;
	public GameObject FollowCamera;
	public Camera myCam;
	public RaceTimer UITimer;
	public GameObject[] UIContents;
	public AudioClip StarterSound;
	
	// Use this for initialization
	public void  Start (){
	
		// In TimeTrial the Enemy field keeps its inspector value, and every later Enemy access is
		// guarded by the same check.
		if(GameManager.GameType != "TimeTrial")Enemy = GameObject.FindWithTag("Enemy");
		Player = GameObject.FindWithTag("Player");

        StartCoroutine(StartAnim());
	
	}
	
	public void  Update (){
	
	}
	
	public IEnumerator  StartRace (){
		FollowCamera.GetComponent<Camera>().enabled = true;
        FollowCamera.GetComponent<AudioListener>().enabled = true;
		myCam.enabled = false;

        // This object's listener is removed once the follow camera's listener is on, so the two do
        // not compete.
        Destroy(GetComponent<AudioListener>());
		
		audio.PlayOneShot(StarterSound);
		// With countMax 3, LabelsObjs[3], [2], [1] and [0] each show for one second, so LabelsObjs
		// needs countMax + 1 entries.
		countDown = countMax ;
		while(countDown>-1){
			if (countDown == 0)
            {
                LabelsObjs[countDown].SetActive(true);
      
            }
            else
            {
                LabelsObjs[countDown].SetActive(true);
               
            }
			
			yield return new WaitForSeconds(1);
			LabelsObjs[countDown].SetActive(false);
			countDown--;
			
		}
		
		if(GameManager.GameType != "TimeTrial")Enemy.GetComponent<CarAIControl>().enabled = true;
		for(int i=0;i<UIContents.Length;i++)UIContents[i].SetActive(true);
		Player.GetComponent<CarUserControl>().enabled = true ;
		Player.GetComponent<player_pos_gui>().enabled = true ;
		UITimer.StartNow();
		// Destroying the starter comes last, so every control and the timer are enabled first.
		Destroy(gameObject);
	}
	
	public IEnumerator  StartAnim (){
        if (GameManager.GameType != "TimeTrial")Enemy.GetComponent<CarAIControl>().enabled = false;
		FollowCamera.GetComponent<Camera>().enabled = false;
        FollowCamera.GetComponent<AudioListener>().enabled = false;
		Player.GetComponent<CarUserControl>().enabled = false ;
		// Waits out CamAnimation1, queues CamAnimation2, then waits its length too, so the
		// countdown starts only after both clips have run.
		yield return new WaitForSeconds(animation["CamAnimation1"].length);
		animation.PlayQueued("CamAnimation2") ;
		yield return new WaitForSeconds(animation["CamAnimation2"].length);
		StartCoroutine(StartRace());
	}
	
	public void  Main (){}
}
