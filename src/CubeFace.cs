/// <summary>
/// Six cube faces plus an Other value that lies outside those six.
/// </summary>
public enum CubeFace
{
    Up = 0,
    Down = 1,
    Front = 2,
    Back = 3,
    Right = 4,
    Left = 5,
    Other = 6,
}
