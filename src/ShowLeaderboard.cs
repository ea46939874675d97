/*
 * On click, reads the saved MenuStatus preference. If it holds "false", the button animates and
 * opens the prompt menu and its disabler; any other value only animates. A missing key is created
 * as "false".
 */
using System;
using UnityEngine;

[Serializable]
public class ShowLeaderboard : MonoBehaviour
{
	#region Variables
	public string msg = string.Empty;

	public GameObject PrompteMenu;

	public GameObject Disabler;
	#endregion

	#region Methods

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		if (PlayerPrefs.HasKey("MenuStatus"))
		{
			if (PlayerPrefs.GetString("MenuStatus") == "false")
			{
				animation.Play("ButtonAnim");
				PrompteMenu.SetActive(true);
				Disabler.SetActive(true);
			}
			else
			{
				animation.Play("ButtonAnim");
			}
		}
		else
		{
			// The first click only creates the key, with no animation or menu, so the prompt
			// appears from the second click on.
			PlayerPrefs.SetString("MenuStatus", "false");
		}
	}
	#endregion
}
