/*
 * Holds an array of checkpoint transforms and runs no code of its own.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public Transform[] CheckPoints;
}
