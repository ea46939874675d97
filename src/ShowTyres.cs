/*
 * A tab button that shows the tyre content, hides the vinyl content and deselects the paired
 * ShowVinyls so that tab can be clicked again.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowTyres : MonoBehaviour
{
	public GameObject myContent;

	public bool isSelected;

	public GameObject VinylsContent;

	public ShowVinyls showVinyl;

	public virtual void OnEnable()
	{
		isSelected = false;
	}

	public virtual void OnClick()
	{
		// Repeat clicks are ignored until DeselectMe or OnEnable clears the flag.
		if (!isSelected)
		{
			myContent.SetActive(true);
			VinylsContent.SetActive(false);
			showVinyl.DeselectMe();
			isSelected = true;
		}
	}

	public virtual void DeselectMe()
	{
		isSelected = false;
	}
}
