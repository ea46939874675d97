/// <summary>
/// Bokeh target flags; value 3 equals Background (1) combined with Foreground (2).
/// </summary>
[System.Serializable]
public enum BokehDestination {
    Background = 1,

    Foreground = 2,

    BackgroundAndForeground = 3,
}
