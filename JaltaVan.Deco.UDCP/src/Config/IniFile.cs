using System;
using System.Collections.Generic;
using System.IO;

namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Reads and writes the entries of an INI file the way the Windows profile-string calls do:
	/// a missing file, section or key gives the default back, a write creates what is missing and
	/// keeps the other entries, and section and key names match without regard to case.
	/// </summary>
	public sealed class IniFile
	{
		#region Fields

		/// <summary>
		/// One lock for all files, since writes come from the command thread and the folder
		/// watcher's threads.
		/// </summary>
		private static readonly object _Lock = new object();
		private string _FileName;

		#endregion

		#region Methods

		public IniFile(string FileName)
		{
			_FileName = FileName;
		}

		/// <summary>
		/// Returns the value of Key in Section, or Default when the file, section or key is missing.
		/// </summary>
		public string GetString(string Section, string Key, string Default)
		{
			lock (_Lock)
			{
				List<string> Lines = ReadLines();
				int Line = FindKey(Lines, FindSection(Lines, Section), Key);
				if (Line < 0)
				{
					return Default;
				}
				return Lines[Line].Substring(Lines[Line].IndexOf('=') + 1).Trim();
			}
		}

		/// <summary>
		/// Stores Value under Key in Section, creating the file, section or key when missing.
		/// </summary>
		public void WriteValue(string Section, string Key, string Value)
		{
			lock (_Lock)
			{
				List<string> Lines = ReadLines();
				string Entry = Key + "=" + Value;
				int SectionLine = FindSection(Lines, Section);
				if (SectionLine < 0)
				{
					Lines.Add("[" + Section + "]");
					Lines.Add(Entry);
				}
				else
				{
					int Line = FindKey(Lines, SectionLine, Key);
					if (Line >= 0)
					{
						Lines[Line] = Entry;
					}
					else
					{
						// A new key goes after the last entry of its section.
						int End = SectionLine + 1;
						while (End < Lines.Count && !Lines[End].Trim().StartsWith("["))
						{
							End++;
						}
						while (End > SectionLine + 1 && Lines[End - 1].Trim() == "")
						{
							End--;
						}
						Lines.Insert(End, Entry);
					}
				}
				File.WriteAllLines(_FileName, Lines.ToArray());
			}
		}

		private List<string> ReadLines()
		{
			if (!File.Exists(_FileName))
			{
				return new List<string>();
			}
			return new List<string>(File.ReadAllLines(_FileName));
		}

		/// <summary>
		/// Returns the line of the section header, or -1.
		/// </summary>
		private static int FindSection(List<string> Lines, string Section)
		{
			for (int i = 0; i < Lines.Count; i++)
			{
				string Line = Lines[i].Trim();
				if (Line.StartsWith("[") && Line.EndsWith("]")
					&& String.Compare(Line.Substring(1, Line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the line of the key within the section that starts at SectionLine, or -1.
		/// </summary>
		private static int FindKey(List<string> Lines, int SectionLine, string Key)
		{
			if (SectionLine < 0)
			{
				return -1;
			}
			for (int i = SectionLine + 1; i < Lines.Count && !Lines[i].Trim().StartsWith("["); i++)
			{
				int Equals = Lines[i].IndexOf('=');
				if (Equals > 0 && String.Compare(Lines[i].Substring(0, Equals).Trim(), Key, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		#endregion
	}
}
