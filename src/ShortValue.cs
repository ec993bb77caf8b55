/*
 * Holds a single short value within the ValueRefData family and fills it from boxed objects or
 * from another value of any supported kind. Numeric inputs are narrowed by unchecked casts, so
 * out-of-range integers wrap and fractions are dropped instead of failing. Objects and strings go
 * through Convert.ToInt16, which throws on values outside the short range and on text it cannot
 * parse.
 */
using System;

internal sealed class ShortValue : ValueRefData
{
    private short value;

    public short GetValue()
    {
        return value;
    }

    public void SetValue(short value)
    {
        this.value = value;
    }

    public override object GetBoxedValue()
    {
        return GetValue();
    }

    public override void SetBoxedValue(object boxed)
    {
        // Each test needs the exact boxed type. Integers narrow by dropping high bits: int 40000
        // becomes -25536, ushort 65535 becomes -1, and uint 70000 becomes 4464.
        if (boxed is int)
        {
            SetValue((short)(int)boxed);
            return;
        }
        if (boxed is long)
        {
            SetValue((short)(long)boxed);
            return;
        }
        if (boxed is ushort)
        {
            SetValue((short)(ushort)boxed);
            return;
        }
        if (boxed is uint)
        {
            SetValue((short)(uint)boxed);
            return;
        }
        if (boxed is ulong)
        {
            SetValue((short)(ulong)boxed);
            return;
        }
        if (boxed is float)
        {
            // Floating values truncate toward zero, so 3.9f becomes 3 and -2.7 becomes -2.
            SetValue((short)(float)boxed);
            return;
        }
        if (boxed is double)
        {
            SetValue((short)(double)boxed);
            return;
        }
        // Every other type, including a boxed short, byte or string, goes through Convert.ToInt16,
        // and a null gives 0.
        SetValue(Convert.ToInt16(boxed));
    }

    public override ValueRefData Clone()
    {
        // The copy carries both the value and the key, so later changes to either object do not
        // affect the other.
        ShortValue copy = new ShortValue();
        copy.SetValue(value);
        copy.SetKey(GetKey());
        return copy;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Short;
    }

    public override ValueRefData CopyFrom(ValueRefData other)
    {
        // The key is copied before the kind is checked, so an unsupported kind throws after the
        // key has already changed.
        SetKey(other.GetKey());

        switch (other.GetKind())
        {
            case ValueKind.Bool:
                // true becomes 1 and false becomes 0.
                SetValue(Convert.ToByte(((BoolValue)other).GetValue()));
                break;
            case ValueKind.Byte:
                SetValue(((ByteValue)other).GetValue());
                break;
            case ValueKind.SByte:
                SetValue(((SByteValue)other).GetValue());
                break;
            case ValueKind.Short:
                SetValue(((ShortValue)other).GetValue());
                break;
            case ValueKind.Int:
                SetValue((short)((IntValue)other).GetValue());
                break;
            case ValueKind.Long:
                SetValue((short)((LongValue)other).GetValue());
                break;
            case ValueKind.Object:
                SetValue(Convert.ToInt16(((ObjectValue)other).GetValue()));
                break;
            case ValueKind.UShort:
                SetValue((short)((UShortValue)other).GetValue());
                break;
            case ValueKind.UInt:
                SetValue((short)((UIntValue)other).GetValue());
                break;
            case ValueKind.ULong:
                SetValue((short)((UInt64Parameter)other).GetValue());
                break;
            case ValueKind.Float:
                SetValue((short)((FloatValue)other).GetValue());
                break;
            case ValueKind.Double:
                SetValue((short)((DoubleValue)other).GetValue());
                break;
            case ValueKind.Enum:
                SetValue((short)(int)((EnumValue)other).GetValue());
                break;
            case ValueKind.String:
                SetValue(Convert.ToInt16(((StringValue)other).GetValue()));
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // Returning this lets the call be chained.
        return this;
    }
}
