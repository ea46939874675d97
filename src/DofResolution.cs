/// <summary>
/// Serializable resolution levels; the numbers grow from 2 to 4 as resolution drops.
/// </summary>
[System.Serializable]
public enum DofResolution {

    High = 2,

    Medium = 3,

    Low = 4,
}
