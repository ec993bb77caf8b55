/*
 * Typed value slots: the generic base keeps one value of its type argument, and each sealed
 * subclass fixes that type and reports its ValueKind. Typed callers use GetValue and SetValue,
 * while kind-agnostic callers use the boxed pair, which converts its input.
 */
using System;

/// <summary>
/// A value slot holding a value of one type; a boxed value is converted to that type.
/// </summary>
internal abstract class TypedValue<T> : ValueRefData
{
	private T value;

	public T GetValue()
	{
		return value;
	}

	public void SetValue(T value)
	{
		this.value = value;
	}

	public override object GetBoxedValue()
	{
		return value;
	}

	public override void SetBoxedValue(object boxed)
	{
		// A value already of type T is unboxed as is; anything else goes through
		// Convert.ChangeType. An IntValue given a boxed 5L stores 5, but a long beyond the int
		// range throws OverflowException. Null throws for value-type slots and stores null for
		// string and object slots.
		value = boxed is T ? (T)boxed : (T)Convert.ChangeType(boxed, typeof(T));
	}

	public override ValueRefData Clone()
	{
		// The shallow copy also carries the key held by ValueRefData, and an ObjectValue's
		// referenced object is shared with the copy.
		return (ValueRefData)MemberwiseClone();
	}
}

internal sealed class BoolValue : TypedValue<bool>
{
	public override ValueKind GetKind() { return ValueKind.Bool; }
}

internal sealed class ByteValue : TypedValue<byte>
{
	public override ValueKind GetKind() { return ValueKind.Byte; }
}

internal sealed class SByteValue : TypedValue<sbyte>
{
	public override ValueKind GetKind() { return ValueKind.SByte; }
}

internal sealed class IntValue : TypedValue<int>
{
	public override ValueKind GetKind() { return ValueKind.Int; }
}

internal sealed class LongValue : TypedValue<long>
{
	public override ValueKind GetKind() { return ValueKind.Long; }
}

internal sealed class ObjectValue : TypedValue<object>
{
	public override ValueKind GetKind() { return ValueKind.Object; }
}

internal sealed class UShortValue : TypedValue<ushort>
{
	public override ValueKind GetKind() { return ValueKind.UShort; }
}

internal sealed class UIntValue : TypedValue<uint>
{
	public override ValueKind GetKind() { return ValueKind.UInt; }
}

internal sealed class UInt64Parameter : TypedValue<ulong>
{
	public override ValueKind GetKind() { return ValueKind.ULong; }
}

internal sealed class FloatValue : TypedValue<float>
{
	public override ValueKind GetKind() { return ValueKind.Float; }
}

internal sealed class DoubleValue : TypedValue<double>
{
	public override ValueKind GetKind() { return ValueKind.Double; }
}

internal sealed class EnumValue : TypedValue<int>
{
	public override ValueKind GetKind() { return ValueKind.Enum; }
}

internal sealed class StringValue : TypedValue<string>
{
	public override ValueKind GetKind() { return ValueKind.String; }
}
