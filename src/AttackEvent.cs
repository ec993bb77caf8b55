/// <summary>
/// A network event's payload. A subclass writes its fields in Serialize and reads them back in
/// Deserialize; the byte[] constructor reads a received payload.
/// </summary>
internal class AttackEvent
{
	public AttackEvent()
	{
	}

	public AttackEvent(byte[] data)
	{
		Deserialize(data);
	}

	public virtual byte[] Serialize()
	{
		return new byte[0];
	}

	public virtual void Deserialize(byte[] data)
	{
	}
}
