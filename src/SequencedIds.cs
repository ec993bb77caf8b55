/// <summary>
/// Holds two unsigned ids and an isValid flag, all set together by the constructor.
/// </summary>
internal struct SequencedIds {
    public uint firstId;
    public uint secondId;
    public bool isValid;
    public SequencedIds(uint first, uint second, bool valid) {
        firstId = first;
        secondId = second;
        isValid = valid;
    }
}
