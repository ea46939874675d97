/// <summary>
/// Serializable set of anti-aliasing choices: FXAA variants, NFAA, SSAA and DLAA.
/// </summary>
[System.Serializable]
public enum AAMode {

	FXAA2,

	FXAA3Console,

	FXAA1PresetA,

	FXAA1PresetB,

	NFAA,

	SSAA,

	DLAA,
}
