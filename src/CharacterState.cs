/// <summary>
/// Serializable movement states numbered 0 to 4, from idle through jumping.
/// </summary>
[System.Serializable]
public enum CharacterState{
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}
