/*
 * Wraps one key of the CanisterConfig section of an INI file as a typed value. The file path comes
 * from RegistryIO, with the startup folder as fallback. Reads go to the file until a non-empty
 * entry has been found, and after that the cached value is returned. Writes go to the file only
 * when the cache is not yet in sync or the value differs.
 */
using System;
using System.Windows.Forms;

namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Wrapper object for Apps Controller parameters kept in the
	/// CanisterConfig INI-file in the UDCP installation directory.
	/// </summary>
	public sealed class IniVariable<T> where T: System.IComparable
	{
		#region Fields

		private const string _SectionName = "CanisterConfig";
		private string _Key;
		/// <summary>
		/// True once _Data matches the file; setting it false makes the next read go back to the
		/// file.
		/// </summary>
		private bool _Sync;
		private bool DefaultSet;
		private T _DefaultValue;
		/// <summary>
		/// Static per closed generic type, so each T used runs the static constructor and opens its
		/// own IniFile on the same path.
		/// </summary>
		private static IniFile _IniFile;
		private T _Data = default(T);

		#endregion

		#region Properties

		public bool Sync
		{
			get{return _Sync;}
			set{_Sync = value;}
		}

		public T Value
		{
			get
			{
				object str = null;
				if (!_Sync)
				{
					if (DefaultSet)
					{
						str = _IniFile.GetString(_SectionName, _Key, Convert.ToString(_DefaultValue));
					}
					else
					{
						str = _IniFile.GetString(_SectionName, _Key, "");
					}
					// The assignment records whether a non-empty entry was read; on empty, _Data
					// keeps its earlier value, which is the default or default(T), and the file is
					// read again next time.
					if (_Sync = !String.IsNullOrEmpty(Convert.ToString(str)))
					{
						if (_Data is decimal)
						{
							_Data = (T)Convert.ChangeType(str, TypeCode.Decimal);
						}
						else if (_Data is bool)
						{
							_Data = (T)Convert.ChangeType(str, TypeCode.Boolean);
						}
						else if (_Data is int)
						{
							_Data = (T)Convert.ChangeType(str, TypeCode.Int32);
						}
						else
						{
							// For any other T, the object returned by GetString is cast to T
							// directly.
							_Data = (T)str;
						}
					}
				}
				return _Data;
			}
			set
			{
				// While not in sync the value is always written; once in sync, setting 5 over a
				// cached 5 writes nothing.
				if ((!_Sync || _Data.CompareTo(value) != 0))
				{
					_Data = value;
					_Sync = true;

					// Write it:
					_IniFile.WriteValue(_SectionName, _Key, Convert.ToString(_Data));
				}
			}
		}

		#endregion

		#region Methods

		static IniVariable()
		{
			string FileName = (string)RegistryIO.ReadDriverKey(_SectionName, Application.StartupPath + "\\CanisterConfig.ini");
			_IniFile = new IniFile(FileName);
		}

		public IniVariable(string RegistryKey)
		{
			_Key = RegistryKey;
		}

		public IniVariable(string RegistryKey, T DefaultValue)
		{
			_Key = RegistryKey;
			_DefaultValue = DefaultValue;
			_Data = DefaultValue;
			DefaultSet = true;
		}

		public override string ToString()
		{
			return Convert.ToString(Value);
		}

		public void SetDefault(T DefaultValue)
		{
			// This read pulls any value already in the file, so the default below is written only
			// when the key is missing or empty.
			T dummy = Value;

			if (!_Sync)
			{
				Value = DefaultValue;
			}
		}

		#endregion
	}
}
