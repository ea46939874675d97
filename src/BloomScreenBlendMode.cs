/// <summary>
/// Serializable choice of how bloom is blended: screen-style or additive.
/// </summary>
[System.Serializable]
public enum BloomScreenBlendMode {
    Screen,

    Add,
}
