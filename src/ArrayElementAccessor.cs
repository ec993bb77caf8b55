/*
 * Exposes one element of an existing array as a boxed, readable and writable value reference that
 * is found by array and index. Reads and writes go straight to the array through Array.GetValue
 * and SetValue with a long index. CopyFrom, Clone and IsSameAs carry the array, index, tag and key
 * between instances of this kind.
 */
using System;

internal sealed class ArrayElementAccessor : ValueRef

{

    private Array array;



    private long index;



    public Array GetArray()

    {

        return this.array;

    }



    public void SetArray(Array value)

    {

        this.array = value;

    }



    public long GetIndex()

    {

        return this.index;

    }



    public void SetIndex(long value)

    {

        this.index = value;

    }



    /// <summary>
    /// Array.GetValue with a long index needs a one-dimensional array and an index inside its
    /// bounds; otherwise it throws.
    /// </summary>
    public override object GetBoxedValue()

    {

        return this.array.GetValue(this.index);

    }



    public override void SetBoxedValue(object value)

    {

        this.array.SetValue(value, this.index);

    }



    public override ValueKind GetKind()

    {

        return ValueKind.ArrayElement;

    }



    /// <summary>
    /// The key is overwritten before the kind is checked, so a source of another kind still changes
    /// this key before the exception is thrown.
    /// </summary>
    public override ValueRefData CopyFrom(ValueRefData source)

    {

        this.SetKey(source.GetKey());



        ValueKind kind = source.GetKind();

        if ((kind == ValueKind.ArrayElement))

        {

            ArrayElementAccessor other = (ArrayElementAccessor)source;

            this.SetArray(other.GetArray());

            this.SetIndex(other.GetIndex());

            this.SetTag(other.GetTag());

        }

        else

        {

            throw new ArgumentOutOfRangeException();

        }

        return this;

    }



    /// <summary>
    /// The copy shares the same array instance, so writes through either one reach the same
    /// element.
    /// </summary>
    public override ValueRefData Clone()

    {

        ArrayElementAccessor copy = new ArrayElementAccessor();

        copy.SetArray(this.array);

        copy.SetIndex(this.index);

        copy.SetTag(this.GetTag());

        copy.SetKey(this.GetKey());

        return copy;

    }



    /// <summary>
    /// The cast throws if the other value is of another kind. Two references match only when the
    /// index is equal and both point to the same array instance; equal contents in different arrays
    /// do not match.
    /// </summary>
    public override bool IsSameAs(ValueRef value)

    {

        ArrayElementAccessor other = (ArrayElementAccessor)value;

        if ((this.GetIndex() == other.GetIndex()))

        {

            return object.ReferenceEquals(this.GetArray(), other.GetArray());

        }

        return false;

    }

}
