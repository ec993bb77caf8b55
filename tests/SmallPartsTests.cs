using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

public class SmallPartsTests
{
	[Fact]
	public void RentCostGrowsWithTierUpToTheCapAndAddsTheExtra()
	{
		// Tier 0 costs the same as tier 1. Setting the flag with tier 7 gives 6.
		Assert.Equal(1u, RentPriceCalculator.CalculateRentCost(false, 0));
		Assert.Equal(1u, RentPriceCalculator.CalculateRentCost(false, 1));
		Assert.Equal(3u, RentPriceCalculator.CalculateRentCost(false, 3));
		Assert.Equal(6u, RentPriceCalculator.CalculateRentCost(true, 7));
	}

	[Fact]
	public void NameScoreDataRoundTripsThroughItsBytes()
	{
		NameScoreData copy = new NameScoreData(new NameScoreData("pilot", 1234).Serialize());
		Assert.Equal("pilot", copy.Label);
		Assert.Equal(1234, copy.Score);
	}

	[Fact]
	public void NameScoreDataKeepsOnlyTwoScoreBytesAndRejectsTruncatedData()
	{
		// 40000 does not fit in two signed bytes: 40000 - 65536 = -25536.
		Assert.Equal(-25536, new NameScoreData(new NameScoreData("x", 40000).Serialize()).Score);
		// The data ends before the string is complete, so reading runs past the end.
		Assert.Throws<EndOfStreamException>(() => new NameScoreData(new byte[] { 3, 65 }));
	}

	[Fact]
	public void ShortValueCopiesAndClonesWithItsKey()
	{
		IntValue source = new IntValue();
		source.SetKey("speed");
		source.SetValue(70000);
		ShortValue value = new ShortValue();
		value.CopyFrom(source);
		// Narrowed to 16 bits: 70000 - 65536 = 4464.
		Assert.Equal((short)4464, value.GetValue());
		ShortValue clone = (ShortValue)value.Clone();
		Assert.Equal("speed", clone.GetKey());
		Assert.Equal((short)4464, clone.GetValue());
	}

	[Fact]
	public void ShortValueRejectsTextThatIsNoNumberButKeepsTheNewKey()
	{
		StringValue source = new StringValue();
		source.SetKey("name");
		source.SetValue("fast");
		ShortValue value = new ShortValue();
		// The key is taken before the text is parsed, so a failed parse still leaves the new key.
		Assert.Throws<FormatException>(() => value.CopyFrom(source));
		Assert.Equal("name", value.GetKey());
	}

	[Fact]
	public void ArrayElementAccessorCopiesAndClonesAReferenceToTheSameElement()
	{
		int[] numbers = { 1, 2, 3 };
		ArrayElementAccessor source = new ArrayElementAccessor();
		source.SetArray(numbers);
		source.SetIndex(2);
		source.SetKey("third");
		ArrayElementAccessor copy = (ArrayElementAccessor)new ArrayElementAccessor().CopyFrom(source);
		ArrayElementAccessor clone = (ArrayElementAccessor)source.Clone();
		// Copy and clone refer to the same element, numbers[2], so writing 9 through the clone
		// shows through the copy.
		clone.SetBoxedValue(9);
		Assert.Equal(9, copy.GetBoxedValue());
		Assert.Equal("third", copy.GetKey());
		Assert.True(copy.IsSameAs(clone));
	}

	[Fact]
	public void ArrayElementAccessorAcceptsOnlyArrayElementSources()
	{
		Assert.Throws<ArgumentOutOfRangeException>(() => new ArrayElementAccessor().CopyFrom(new ShortValue()));
	}

	[Fact]
	public void PositionKeysWithTheSameOrdinalAreEqualWhateverTheOwner()
	{
		// Equality uses only the ordinal; the owner is ignored. The hash must agree so equal keys
		// fall into the same bucket.
		PositionKey first = new PositionKey(4, new Owner());
		PositionKey second = new PositionKey(4, new Owner());
		Assert.True(first == second);
		Assert.Equal(first.GetHashCode(), second.GetHashCode());
		Assert.True(first != new PositionKey(5, first.GetOwner()));
		// Comparing with null on either side must not throw.
		Assert.False(first == null);
		Assert.True(null != first);
	}

	[Fact]
	public void UnitCounterTableSumsCountsPerUnitAndKey()
	{
		UnitCounterTable table = new UnitCounterTable();
		table.AddUnit(1);
		table.AddCount(1, 7u, 2);
		table.AddCount(1, 7u, 3);
		// Counts for the same unit and key add up: 2 + 3 = 5.
		Assert.Equal(5, table.GetCounts(1)[7u]);
		table.RemoveUnit(1);
		Assert.False(table.HasUnit(1));
	}

	[Fact]
	public void UnitCounterTableRejectsUnknownAndRepeatedUnits()
	{
		UnitCounterTable table = new UnitCounterTable();
		// A unit must be added before counts. Adding it twice throws.
		Assert.Throws<KeyNotFoundException>(() => table.AddCount(2, 1u, 1));
		table.AddUnit(2);
		Assert.Throws<ArgumentException>(() => table.AddUnit(2));
	}

	[Fact]
	public void XmlConfigReaderFindsTheChecksumOfAPathAndNothingWithoutTheFile()
	{
		string file = StringPool.GetString(-685556286);
		string checksum;
		// A leftover file is deleted first so the missing-file case really has no file. The
		// finally block removes it again for other tests.
		File.Delete(file);
		Assert.False(XmlConfigReader.TryGetXmlValue("game.dll", out checksum));
		File.WriteAllText(file, "<easyanticheatsignatures><hashalgorithm>sha1</hashalgorithm><sha1><file path=\"game.dll\">abc</file><file path=\"empty.dll\"></file></sha1></easyanticheatsignatures>");
		try
		{
			Assert.True(XmlConfigReader.TryGetXmlValue("game.dll", out checksum));
			Assert.Equal("abc", checksum);
			// An element with no text counts as not found.
			Assert.False(XmlConfigReader.TryGetXmlValue("empty.dll", out checksum));
			Assert.False(XmlConfigReader.TryGetXmlValue("other.dll", out checksum));
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void IntEventSourceReportsToTheListenersAttachedAtThatMoment()
	{
		IntEventSource source = new IntEventSource();
		List<string> seen = new List<string>();
		Action<int, uint> onFailure = (id, code) => seen.Add("failure " + id + " " + code);
		source.SubscribeToSuccess(id => seen.Add("success " + id));
		source.SubscribeToFailure(onFailure);
		source.ReportSuccess(1);
		source.ReportFailure(2, 500u);
		// Once unsubscribed, failure 3 is not seen. Timeout 4 has no listener at all.
		source.UnsubscribeFromFailure(onFailure);
		source.ReportFailure(3, 500u);
		source.ReportTimeout(4);
		Assert.Equal(new[] { "success 1", "failure 2 500" }, seen);
	}

	[Fact]
	public void WrappedExceptionPrintsItsMessageAndHeaderedTraceOnly()
	{
		WrappedException wrapped = new WrappedException("broken", new InvalidOperationException("inner"));
		string text = wrapped.ToString();
		Assert.StartsWith("broken" + Environment.NewLine + Environment.NewLine + StringPool.GetString(-685622563), text);
		// The inner exception's message is not printed.
		Assert.DoesNotContain("inner", text);
	}

	[Fact]
	public void LocalizedEntryStripsOnePooledPrefix()
	{
		string prefix = StringPool.GetString(-685626664);
		Assert.Equal("title", LocalizedEntry.StripPrefix(prefix + "title"));
		Assert.Equal("title", new LocalizedEntry("title", 1f, null).Key);
		// Null input throws instead of passing through.
		Assert.Throws<NullReferenceException>(() => LocalizedEntry.StripPrefix(null));
	}

	[Fact]
	public void AppendFromAddsTheTailOfTheValue()
	{
		// Appending starts at index 2, so "cdef" is added. A start of 4 lies past the end of
		// "abc".
		Assert.Equal("ab-cdef", StringBuilderExtensions.AppendFrom(new StringBuilder("ab-"), "xxcdef", 2).ToString());
		Assert.Throws<ArgumentOutOfRangeException>(() => StringBuilderExtensions.AppendFrom(new StringBuilder(), "abc", 4));
	}
}
