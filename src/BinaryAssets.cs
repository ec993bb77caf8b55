using System.IO;

/// <summary>
/// Data embedded in the game library.
/// </summary>
internal static class BinaryAssets
{
	public static readonly byte[] data = Load("BinaryAssets.bytes");

	static byte[] Load(string name)
	{
		using (Stream stream = typeof(BinaryAssets).Assembly.GetManifestResourceStream(name))
		{
			MemoryStream bytes = new MemoryStream();
			stream.CopyTo(bytes);
			return bytes.ToArray();
		}
	}
}
