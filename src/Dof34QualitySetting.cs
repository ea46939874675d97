/// <summary>
/// Serializable depth-of-field coverage: background only (1) or background and foreground (2).
/// </summary>
[System.Serializable]
public enum Dof34QualitySetting {
    OnlyBackground = 1,

    BackgroundAndForeground = 2,
}
