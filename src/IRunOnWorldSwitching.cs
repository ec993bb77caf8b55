/// <summary>
/// Component run during world switches, exposing fade, priority and duration properties.
/// </summary>
public interface IRunOnWorldSwitching : Svelto.ES.IComponent
{
    bool FadeIn { get; }
    int Priority { get; }
    float Duration { get; }
    void Execute(bool isSwitching);
}
