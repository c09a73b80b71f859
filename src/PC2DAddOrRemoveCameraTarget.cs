/// <summary>
/// Two-value choice, Add or Remove, for a camera-target change.
/// </summary>
public enum PC2DAddOrRemoveCameraTarget
{
    Add,
    Remove,
}
