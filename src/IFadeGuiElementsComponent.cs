/// <summary>
/// Component exposing a fade speed, plus a getter and setter for the current alpha.
/// </summary>
public interface IFadeGuiElementsComponent : Svelto.ES.IComponent
{
    float GetFadeAwaySpeed();
    float GetCurrentAlpha();
    void SetCurrentAlpha(float alpha);
}
