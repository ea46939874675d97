/*
 * Mirrors ShowTyres: it shows the vinyl content, hides the tyre content and deselects the paired
 * tyre tab.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowVinyls : MonoBehaviour
{
	public GameObject myContent;

	public bool isSelected;

	public GameObject TyreContent;

	public ShowTyres showTyre;

	public virtual void OnEnable()
	{
		isSelected = false;
	}

	public virtual void OnClick()
	{
		// Once selected, clicks do nothing until ShowTyres calls DeselectMe or the object is
		// re-enabled.
		if (isSelected)
		{
			return;
		}
		myContent.SetActive(true);
		TyreContent.SetActive(false);
		showTyre.DeselectMe();
		isSelected = true;
	}

	public virtual void DeselectMe()
	{
		isSelected = false;
	}
}
