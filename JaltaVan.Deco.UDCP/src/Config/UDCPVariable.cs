using System;
using System.ComponentModel;
using Microsoft.Win32;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Config
{
    /// <summary>
    /// Contains information about a single variable in the driver section of the
    /// registry. The variable type is defined by the template type.
    /// </summary>
    public sealed class UDCPVariable<T> where T:IComparable
    {
        /// <summary>
        /// _Sync true means _Data holds the stored value. The registry is read only while it is
        /// false.
        /// </summary>
        private bool _Sync, DefaultSet;
        private string _RegistryKey;
        private T _Data = default(T), _DefaultValue = default(T);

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
        }

        public T Value
        {
            get
            {
                object Data = null;

                if (!_Sync)
                {
                    if (DefaultSet)
                        Data = RegistryIO.ReadUDCPKey(_RegistryKey, _DefaultValue);
                    else
                        Data = RegistryIO.ReadUDCPKey(_RegistryKey);

                    // _Sync becomes true only when the registry returned a value. On null, _Data
                    // keeps its default or last value, and the next read tries again.
                    if (_Sync = (Data != null))
                    {
                        // decimal, bool and int are converted from whatever type the registry
                        // returned. Any other T is cast directly, so the stored type must already
                        // match.
                        if (_Data is decimal)
                            _Data = (T)Convert.ChangeType(Data, TypeCode.Decimal);
                        else if (_Data is bool)
                            _Data = (T)Convert.ChangeType(Data, TypeCode.Boolean);
                        else if (_Data is int)
                            _Data = (T)Convert.ChangeType(Data, TypeCode.Int32);
                        else
                            _Data = (T)Data;
                    }
                }
                return _Data;
            }
            set
            {
                // The registry is written only when not yet in sync or when the value changed, so
                // setting an equal value is a no-op.
                if (!_Sync || _Data.CompareTo(value) != 0)
                {
                    _Data = value;
                    _Sync = true;
                    RegistryIO.WriteUDCPKey(_RegistryKey, _Data);
                }
            }
        }

        public UDCPVariable(string RegistryKey)
        {
            _RegistryKey = RegistryKey;
        }

        public UDCPVariable(string RegistryKey, T DefaultValue)
        {
            _RegistryKey = RegistryKey;
            _DefaultValue = DefaultValue;
            _Data = DefaultValue;
            DefaultSet = true;
        }

        public override string ToString()
        {
            return _Data.ToString();
        }

        public void SetDefault(T DefaultValue)
        {
            // Reading Value first tries the registry. The default is written only when nothing is
            // stored, so an existing setting is never overwritten.
            T Test = Value;
            if (!_Sync)
                Value = DefaultValue;
        }
    }
}
