using System.Text;
using UnityEngine;

/// <summary>
/// Finds a machine's root object from any of its parts.
/// </summary>
internal static class MachineRootFinder
{
	public static GameObject FindRoot(Transform part)
	{
		return part.root.gameObject;
	}

	/// <summary>
	/// The first T on the object or its children, active or not.
	/// </summary>
	public static T FindInChildren<T>(GameObject root)
	{
		T[] found = FindAllInChildren<T>(root);
		return found.Length > 0 ? found[0] : default(T);
	}

	/// <summary>
	/// Every T on the object and its children, active or not.
	/// </summary>
	public static T[] FindAllInChildren<T>(GameObject root)
	{
		return root.GetComponentsInChildren<T>(true);
	}

	/// <summary>
	/// A robot ranking as shown: whole, with thousands separated.
	/// </summary>
	public static string FormatRanking(float ranking)
	{
		return ranking.ToString("N0");
	}

	/// <summary>
	/// The text as the 8-bit characters the overlay takes.
	/// </summary>
	public static byte[] String2Char8(string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	/// <summary>
	/// An info value as it reads back from 8-bit characters.
	/// </summary>
	public static string EncodeInfoValue(string value)
	{
		return Encoding.UTF8.GetString(String2Char8(value));
	}
}
