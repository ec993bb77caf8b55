// Stand-in for the collections library (Wintellect.PowerCollections): BigList, a list in insertion order, and Set, an unordered set.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	public class BigList<T> : List<T>
	{
	}

	public class Set<T> : HashSet<T>
	{
	}
}
