/// <summary>
/// Tags the stored type of each value slot, as returned by GetKind overrides.
/// </summary>
internal enum ValueKind
{
	Bool,
	Byte,
	SByte,
	Short,
	Int,
	Long,
	Object,
	UShort,
	UInt,
	ULong,
	Float,
	Double,
	Enum,
	String,
	ArrayElement
}
