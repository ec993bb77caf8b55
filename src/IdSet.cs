/// <summary>
/// Holds three unsigned 32-bit identifiers as public fields and contains no logic.
/// </summary>
internal sealed class IdSet

{

    public uint FirstId;



    public uint SecondId;



    public uint ThirdId;

}
