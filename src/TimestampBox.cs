/// <summary>
/// Wraps a single unsigned 64-bit timestamp in a reference type with one public field.
/// </summary>
internal sealed class TimestampBox

{

    public ulong Timestamp;

}
