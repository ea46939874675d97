/*
 * Shows the saved Money and Diamonds counts in two labels, at Start and on each UpdateCredits
 * call.
 */
using UnityEngine;

public class CreditManager : MonoBehaviour {

	public UILabel CreditsLabel;
	public UILabel DiamondsLabel;

	void Start ()
	{
		UpdateCredits();
	}

	public void UpdateCredits ()
	{
		CreditsLabel.text = PlayerPrefs.GetInt("Money").ToString();
		DiamondsLabel.text = PlayerPrefs.GetInt("Diamonds").ToString();
	}
}
