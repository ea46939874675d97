/// <summary>
/// Serializable three-way HDR bloom setting: Auto, On or Off.
/// </summary>
[System.Serializable]
public enum HDRBloomMode {
    Auto,

    On,

    Off,
}
