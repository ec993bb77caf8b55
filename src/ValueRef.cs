/// <summary>
/// A value slot that refers to a value stored elsewhere.
/// </summary>
internal abstract class ValueRef : ValueRefData
{
	private object tag;

	public object GetTag()
	{
		return tag;
	}

	public void SetTag(object value)
	{
		tag = value;
	}

	public virtual bool IsSameAs(ValueRef value)
	{
		return ReferenceEquals(this, value);
	}
}
