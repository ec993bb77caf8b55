/// <summary>
/// Control state for a machine: movement axes, up and down flags, mouse axes, fire values and a
/// light toggle. Only pulseAR can be set; every other member is read-only.
/// </summary>
public interface IMachineControl
{
    float horizontalAxis { get; }
    float forwardAxis { get; }
    bool moveUpwards { get; }
    bool moveDown { get; }
    float mouseX { get; }
    float mouseY { get; }
    float fire1 { get; }
    float fire2 { get; }
    bool pulseAR { get; set; }
    bool toggleLight { get; }
}
