/*
 * Plays one-shot coin and diamond sounds at the main camera's position. Start stores this
 * component in the static instance field so other code can reach it.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager : MonoBehaviour
{
	public AudioClip[] CoinClip;

	public AudioClip DiamondClip;

	[NonSerialized]
	public static SoundManager instance = null;

	public virtual void Start()
	{
		instance = this;
	}

	public virtual void PlayingSound()
	{
		// Random.Range with ints excludes the upper bound, so any clip can be chosen; an empty
		// CoinClip array throws.
		AudioSource.PlayClipAtPoint(CoinClip[UnityEngine.Random.Range(0, CoinClip.Length)], Camera.main.transform.position);
	}

	public virtual void PlayingDiamond()
	{
		AudioSource.PlayClipAtPoint(DiamondClip, Camera.main.transform.position);
	}
}
