/// <summary>
/// Serializable choice between the simple and advanced color correction modes.
/// </summary>
[System.Serializable]
public enum ColorCorrectionMode {

	Simple,

	Advanced,
}
