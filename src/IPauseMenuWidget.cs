/// <summary>
/// Declares no members; a type implements it only to be marked.
/// </summary>
public interface IPauseMenuWidget
{
}
