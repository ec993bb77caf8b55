/// <summary>
/// Cube groupings, with None as the zero value ahead of five named categories.
/// </summary>
public enum CubeCategory
{
    None = 0,
    Chassis = 1,
    Driving = 2,
    Special = 3,
    Hardware = 4,
    Cosmetic = 5,
}
