using System.IO;

/// <summary>
/// Sent when a client enters the room: the id the room gives the client's player.
/// </summary>
internal sealed class RoomConnectedPayload : BinaryPayload
{
	public int playerId;

	public RoomConnectedPayload(int playerId)
	{
		this.playerId = playerId;
	}

	public RoomConnectedPayload(byte[] data) : base(data)
	{
	}

	protected override void Write(BinaryWriter writer)
	{
		writer.Write(playerId);
	}

	protected override void Read(BinaryReader reader)
	{
		playerId = reader.ReadInt32();
	}
}
