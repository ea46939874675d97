/*
 * On Awake, activates one entry of Cars using static indexes set beforehand: the player instance
 * shows PlayerIndex, and the AI instance shows EnemyIndex except in time trials.
 */
using System;
using UnityEngine;

[Serializable]
public class CarActivator : MonoBehaviour
{
    public GameObject[] Cars;
    public static int PlayerIndex;
    public static int EnemyIndex;
    public bool isAI;

    public virtual void Awake()
    {
        if (isAI)
        {
            if (GameManager.GameType != "TimeTrial")
                Cars[EnemyIndex].SetActive(true);
        }
        else
        {
            Cars[PlayerIndex].SetActive(true);
        }
    }

    public virtual void Update()
    {
    }
}
