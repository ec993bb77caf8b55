/// <summary>
/// The four corners of a rectangle, numbered clockwise starting from top-left.
/// </summary>
public enum CornerDirection
{
    TopLeft = 0,
    TopRight = 1,
    BottomRight = 2,
    BottomLeft = 3,
}
