/*
 * On Start, overwrites the saved Money and Diamonds balances with the inspector values.
 */
using UnityEngine;

[System.Serializable]
public class cheat : MonoBehaviour {

	public int Money = 0;
	public int Diamonds= 0;

	public virtual void Start() {
		
		PlayerPrefs.SetInt( "Money", Money );
		PlayerPrefs.SetInt( "Diamonds", Diamonds );
		
	}
	
    
    public virtual void Main() {
    }
}
