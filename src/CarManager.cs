/*
 * Keeps one car model and its matching spec panel visible on the selection screen. OnEnable and
 * CarOn show the car saved under SelectedIndex in PlayerPrefs. SelectIt shows a given index and
 * records it only in this component's field, not in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class CarManager : MonoBehaviour
{
    public GameObject[] CarInUse;
    private int CarToSelect;
    private int SelectedIndex;
    public GameObject[] CarSpecs;

    public virtual void Awake()
    {
        CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
    }

    public virtual void SelectIt(int myIndex)
    {
        // Every model and spec panel is hidden first, so only the chosen pair stays active
        // afterwards.
        for (var g = 0; g < CarInUse.Length; g++)
            CarInUse[g].SetActive(false);
        for (var h = 0; h < CarSpecs.Length; h++)
            CarSpecs[h].SetActive(false);
        Debug.Log("Called");
        // CarInUse and CarSpecs are indexed in parallel, so both need an entry at every index
        // passed in.
        CarInUse[myIndex].SetActive(true);
        CarSpecs[myIndex].SetActive(true);
        SelectedIndex = myIndex;
    }

    public virtual void OnEnable()
    {
        CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
        for (var g = 0; g < CarInUse.Length; g++)
            CarInUse[g].SetActive(false);
        for (var h = 0; h < CarSpecs.Length; h++)
            CarSpecs[h].SetActive(false);
        CarInUse[CarToSelect].SetActive(true);
        CarSpecs[CarToSelect].SetActive(true);
    }

    public virtual void CarOn()
    {
        CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
        for (var g = 0; g < CarInUse.Length; g++)
            CarInUse[g].SetActive(false);
        for (var h = 0; h < CarSpecs.Length; h++)
            CarSpecs[h].SetActive(false);
        CarInUse[CarToSelect].SetActive(true);
        CarSpecs[CarToSelect].SetActive(true);
    }
}
