/*
 * On click, plays the "Button" animation and sends UpdateValue to the myMain object.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeButton : MonoBehaviour {

    public GameObject myMain;	

	public virtual void Start() {

	}
	 	
	 
	public virtual void OnClick () {
		GetComponent<Animation>().Play("Button");
		myMain.SendMessage("UpdateValue");
	}		
    
    public virtual void Main() {
    }
}
