/// <summary>
/// Driven by fixed and per-frame ticks, and also takes a ping value and answers a time query.
/// </summary>
public interface IMachineUpdater
{
    float GetCurrentTime();
    void SetPing(float ping);
    void FixedTick(float deltaTime);
    void Tick(float deltaTime);
    void OnEnable();
}
