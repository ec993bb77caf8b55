using System.IO;
using UnityEngine;

/// <summary>
/// A payload that Write puts field by field on a BinaryWriter and Read takes back in the same order.
/// </summary>
internal abstract class BinaryPayload : AttackEvent
{
	protected BinaryPayload()
	{
	}

	protected BinaryPayload(byte[] data) : base(data)
	{
	}

	protected abstract void Write(BinaryWriter writer);

	protected abstract void Read(BinaryReader reader);

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		Write(new BinaryWriter(stream));
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		Read(new BinaryReader(new MemoryStream(data)));
	}

	protected static void WriteVector(BinaryWriter writer, Vector3 vector)
	{
		writer.Write(vector.x);
		writer.Write(vector.y);
		writer.Write(vector.z);
	}

	protected static Vector3 ReadVector(BinaryReader reader)
	{
		return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}

	/// <summary>
	/// The length, then each value.
	/// </summary>
	protected static void WriteInts(BinaryWriter writer, int[] values)
	{
		writer.Write(values.Length);
		for (int i = 0; i < values.Length; i++)
		{
			writer.Write(values[i]);
		}
	}

	protected static int[] ReadInts(BinaryReader reader)
	{
		int[] values = new int[reader.ReadInt32()];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = reader.ReadInt32();
		}
		return values;
	}
}
