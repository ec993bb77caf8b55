/// <summary>
/// Two console kinds, Depot and TechTree, numbered 0 and 1.
/// </summary>
public enum ConsoleType
{
    Depot = 0,
    TechTree = 1,
}
