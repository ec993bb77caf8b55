/// <summary>
/// Readable and writable flag for whether something is on the ground.
/// </summary>
public interface IIsGrounded
{
    bool isGrounded { get; set; }
}
