/*
 * Reverses a menu transition when clicked: it plays the TimeTrial, Tounament and BackButton clips
 * backwards on the current objects and forwards on the next ones.
 */
using System;
using UnityEngine;

[Serializable]
public class BackButton : MonoBehaviour
{
    public GameObject[] myContents;
    public GameObject[] NextContents;

    public virtual void Start()
    {
    }

    public virtual void OnClick()
    {
        // Setting normalizedTime to 1 with speed -1 starts each clip at its end so it plays back
        // to the start; both arrays need three entries carrying these clips.
        myContents[0].animation["TimeTrial"].normalizedTime = 1;
        myContents[0].animation["TimeTrial"].speed = -1;
        myContents[0].animation.Play("TimeTrial");

        myContents[1].animation["Tounament"].normalizedTime = 1;
        myContents[1].animation["Tounament"].speed = -1;
        myContents[1].animation.Play("Tounament");

        myContents[2].animation["BackButton"].normalizedTime = 1;
        myContents[2].animation["BackButton"].speed = -1;
        myContents[2].animation.Play("BackButton");

        NextContents[0].animation["TimeTrial"].speed = 1;
        NextContents[0].animation.Play("TimeTrial");

        NextContents[1].animation["Tounament"].speed = 1;
        NextContents[1].animation.Play("Tounament");

        NextContents[2].animation["BackButton"].speed = 1;
        NextContents[2].animation.Play("BackButton");
    }
}
