using System;
using System.IO;

namespace alllogfile
{
	/// <summary>
	/// Reads settings from an ini file: [Section] headers followed by key=value lines.
	/// </summary>
	public class IniFile
	{
		private string path;

		public IniFile(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// Returns the value of the key in the section, or an empty string when either is missing.
		/// Section and key names are compared without regard to case.
		/// </summary>
		public string GetSetting(string section, string key)
		{
			string current = null;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
					current = line.Substring(1, line.Length - 2).Trim();
				else if (line.Contains("=") && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return line.Substring(line.IndexOf('=') + 1).Trim();
			}
			return "";
		}
	}
}
