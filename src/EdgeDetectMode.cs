/// <summary>
/// Serializable edge-detection methods numbered 0 to 4, using depth, normals or luminance.
/// </summary>
[System.Serializable]
public enum EdgeDetectMode {
    TriangleDepthNormals = 0,

    RobertsCrossDepthNormals = 1,

    SobelDepth = 2,

    SobelDepthThin = 3,

    TriangleLuminance = 4,
}
