/// <summary>
/// Holds a single byte array in a public field, without copying or checks.
/// </summary>
internal sealed class RawDataHolder {
  public byte[] data;
}
