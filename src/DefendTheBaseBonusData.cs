using System.Collections.Generic;
using System.IO;

/// <summary>
/// The hits on the base by tick, each as counts by cube type ID.
/// </summary>
internal sealed class DefendTheBaseBonusData : BinaryPayload
{
	public Dictionary<int, Dictionary<uint, uint>> bonusesByTick = new Dictionary<int, Dictionary<uint, uint>>();

	/// <summary>
	/// The counts are copied, as the caller clears its buffer after the send.
	/// </summary>
	public DefendTheBaseBonusData(Dictionary<int, Dictionary<uint, uint>> bonuses)
	{
		foreach (KeyValuePair<int, Dictionary<uint, uint>> tick in bonuses)
			bonusesByTick[tick.Key] = new Dictionary<uint, uint>(tick.Value);
	}

	public DefendTheBaseBonusData(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(bonusesByTick.Count);
		foreach (KeyValuePair<int, Dictionary<uint, uint>> tick in bonusesByTick)
		{
			writer.Write(tick.Key);
			writer.Write(tick.Value.Count);
			foreach (KeyValuePair<uint, uint> count in tick.Value)
			{
				writer.Write(count.Key);
				writer.Write(count.Value);
			}
		}
	}

	protected override void Read(BinaryReader reader)
	{
		for (int ticks = reader.ReadInt32(); ticks > 0; ticks--)
		{
			Dictionary<uint, uint> counts = new Dictionary<uint, uint>();
			bonusesByTick[reader.ReadInt32()] = counts;
			for (int types = reader.ReadInt32(); types > 0; types--)
				counts[reader.ReadUInt32()] = reader.ReadUInt32();
		}
	}
}
