/// <summary>
/// Pause menu controller that is given its widget and told which button was clicked.
/// </summary>
public interface IPauseMenuController
{
    void SetWidget(IPauseMenuWidget widget);
    void Clicked(ButtonType button);
}
