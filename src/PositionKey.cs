/// <summary>
/// Pairs a fixed owner with a changeable integer ordinal; equality, hashing and text all use only
/// the ordinal, so keys with different owners but the same ordinal compare equal.
/// </summary>
internal sealed class PositionKey
{
    readonly Owner owner;
    int ordinal;

    public PositionKey(int ordinal, Owner owner)
    {
        this.ordinal = ordinal;
        this.owner = owner;
    }

    public Owner GetOwner()
    {
        return owner;
    }

    public int GetOrdinal()
    {
        return ordinal;
    }

    public void SetOrdinal(int value)
    {
        ordinal = value;
    }

    public override bool Equals(object obj)
    {
        // A null or an object of any other type fails this test and yields false.
        if(obj is PositionKey)
        {
            return HasSameOrdinal((PositionKey)obj);
        }
        return false;
    }

    public bool HasSameOrdinal(PositionKey other)
    {
        return other.ordinal == ordinal;
    }

    public static bool operator ==(PositionKey left, PositionKey right)
    {
        // object.Equals returns true for two nulls and false for one null before calling the
        // overridden Equals, so a null operand is never dereferenced.
        return object.Equals(left, right);
    }

    public static bool operator !=(PositionKey left, PositionKey right)
    {
        return !(left == right);
    }

    public override int GetHashCode()
    {
        // Equal ordinals give equal hash codes, matching Equals, and the hash changes whenever
        // SetOrdinal does.
        return ordinal.GetHashCode();
    }

    public override string ToString()
    {
        return ordinal.ToString();
    }
}
