using System;
using System.ComponentModel;
using Microsoft.Win32;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Config
{
    /// <summary>
    /// Contains a list of variables in the Driver section of the Registry. Normally a variable has a single (string) value,
    /// but this object makes it possible to store an array of strings as value for a single variable
    /// </summary>
    public class DriverArrayVariable : IComparable
    {
        private bool _Sync, DefaultSet;
        private string _RegistryKey;
        private string[] _Array = null, _DefaultValue = null;

        /// <summary>
        /// Get method returns the registry value into the object when not Sync.
        /// Retains Data contents when registry is not present an Config.Exception
        /// is thrown. If data retrieved from registry then sets Sync True.
        /// Set method writes object. Does NOT set Data if they are the SAME.
        /// </summary>
        public bool Sync
        {
            get
            {
                return _Sync;
            }
            // Clearing Sync forces the next Value read to reload from the registry.
            set
            {
                _Sync = value;
            }
        }

        public string[] Value
        {
            get
            {
                object Data = null;

                if (!_Sync)
                {
                    if (DefaultSet)
                        Data = RegistryIO.ReadDriverKey(_RegistryKey, _DefaultValue);
                    else
                        Data = RegistryIO.ReadDriverKey(_RegistryKey);

                    // On a null read the previous array is kept, and _Sync stays false so the next
                    // read tries again.
                    if (_Sync = (Data != null))
                        _Array = (string[])Data;
                }
                return _Array;
            }
            set
            {
                // Written only when not in sync or when the content differs according to
                // CompareTo.
                if (!_Sync || CompareTo(value) != 0)
                {
                    _Array = value;
                    _Sync = true;
                    RegistryIO.WriteDriverKey(_RegistryKey, _Array);
                }
            }
        }

        public DriverArrayVariable(string RegistryKey)
        {
            _RegistryKey = RegistryKey;
        }

        public DriverArrayVariable(string RegistryKey, string[] DefaultValue)
        {
            _RegistryKey = RegistryKey;
            _DefaultValue = DefaultValue;
            _Array = DefaultValue;
            DefaultSet = true;
        }

        /// <summary>
        /// Compares the content of this array with the content of the passed array
        /// If the content differs then the comparison is done on the number of elements
        /// in both arrays.
        /// </summary>
        /// <param name="Compare">The array to compare</param>
        /// <returns></returns>
        public int CompareTo(string[] Compare)
        {
            int Comp;

            // A null argument always compares as smaller.
            if (Compare == null) //Must be > all other types
                return 1;

            // Length decides first: 3 elements against 5 gives 2 - 4 = -2.
            Comp = _Array.GetUpperBound(0) - Compare.GetUpperBound(0);
            if (Comp != 0)
                return Comp;

            // With equal lengths, the first differing element decides, using culture-sensitive
            // string comparison. 0 means every element matches.
            for (int i = 0; i <= _Array.GetUpperBound(0) && Comp == 0; Comp = _Array[i].CompareTo(Compare[i]), i++) ;

            return Comp;
        }

        /// <summary>
        /// Compares the content of this array with the content of the passed array
        /// If the content differs then the comparison is done on the number of elements
        /// in both arrays. Overloads IComparable.CompareTo.
        /// </summary>
        /// <param name="Compare">The array to compare</param>
        /// <returns></returns>
        public int CompareTo(object Compare)
        {
            if (Compare == null) //Must be > all other types
                return 1;

            return CompareTo((string[])Compare);
        }

        /// <summary>
        /// Returns the trimmed text after the first '=' of the first element whose key is Entry,
        /// matched as Add matches it. "Speed = 12" gives "12". Returns null when no array is stored
        /// or nothing matches.
        /// </summary>
        public string ReadEntry(string Entry)
        {
            // Reading Value loads _Array from the registry when not yet in sync.
            if (Value != null)
            {
                for (int i = 0; i <= _Array.GetUpperBound(0); i++)
                {
                    if (_Array[i].StartsWith(Entry + " = "))
                    {
                        return _Array[i].Substring(_Array[i].IndexOf('=') + 1).Trim();
                    }
                }
            }
            return null;
        }

        public void Add(String Entry, string Value)
        {
            bool Updated = false, Exists = false;
            // Entries are stored as "key = value", e.g. "Port = 3".
            string NewEntry = Entry + " = " + Value;

            if (this.Value == null) //No value stored yet
            {
                this.Value = new string[] { NewEntry };
                return;
            }

            //Update existing entry
            for (int i = 0; i <= _Array.GetUpperBound(0); i++)
            {
                // Matching on Entry + " = " requires the whole key, so "Port" does not match
                // "Port2 = 1". Every matching element is updated.
                if (_Array[i].StartsWith(Entry + " = "))
                {
                    if (_Array[i] != NewEntry)
                    {
                        _Array[i] = NewEntry; Updated = true;
                    }
                    Exists = true;
                }
            }

            //Add new entry to array
            if (!Exists)
            {
                Array.Resize<String>(ref _Array, _Array.Length + 1);
                _Array[_Array.GetUpperBound(0)] = NewEntry;
                Updated = true;
            }

            // _Array is changed in place, so the Value setter would compare it with itself and
            // skip the write. The registry is written directly instead.
            if (Updated)
            {
                RegistryIO.WriteDriverKey(_RegistryKey, _Array);
                _Sync = true;
            }
        }
    }
}
