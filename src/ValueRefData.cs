using System;

/// <summary>
/// A typed value slot with a key. CopyFrom takes another slot's key and value, converted to this
/// slot's kind.
/// </summary>
internal abstract class ValueRefData
{
	private object key;

	public object GetKey()
	{
		return key;
	}

	public void SetKey(object value)
	{
		key = value;
	}

	public abstract object GetBoxedValue();

	public abstract void SetBoxedValue(object boxed);

	public abstract ValueRefData Clone();

	public abstract ValueKind GetKind();

	public virtual ValueRefData CopyFrom(ValueRefData other)
	{
		SetKey(other.GetKey());
		SetBoxedValue(other.GetBoxedValue());
		return this;
	}
}
