using System.IO;

/// <summary>
/// Sent when a client enters the room: the id the room gives the client's player.
/// </summary>
internal sealed class RoomConnectedPayload : AttackEvent
{
	public int playerId;

	public RoomConnectedPayload(int playerId)
	{
		this.playerId = playerId;
	}

	public RoomConnectedPayload(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		MemoryStream stream = new MemoryStream();
		new BinaryWriter(stream).Write(playerId);
		return stream.ToArray();
	}

	public override void Deserialize(byte[] data)
	{
		playerId = new BinaryReader(new MemoryStream(data)).ReadInt32();
	}
}
