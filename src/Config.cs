/*
 * Parses the command line once, on first use, into a key-to-value map that IsSet and GetValue
 * read.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's settings, read once from the command line as -key or -key=value.
/// </summary>
internal static class Config
{
	static Dictionary<string, string> _settings;

	static Dictionary<string, string> settings
	{
		get
		{
			if (_settings == null)
			{
				_settings = new Dictionary<string, string>();
				foreach (string argument in Environment.GetCommandLineArgs())
				{
					if (argument.Length < 2 || argument[0] != '-')
						continue;
					// Only the first '=' splits, so "-mode=a=b" maps mode to "a=b"; a bare
					// "-online" maps to an empty string, and a repeated key keeps its last value.
					int split = argument.IndexOf('=', 1);
					if (split < 0)
						_settings[argument.Substring(1)] = string.Empty;
					else
						_settings[argument.Substring(1, split - 1)] = argument.Substring(split + 1);
				}
			}
			return _settings;
		}
	}

	public static bool IsSet(string key)
	{
		return settings.ContainsKey(key);
	}

	public static string GetValue(string key)
	{
		string value;
		settings.TryGetValue(key, out value);
		return value;
	}
}
