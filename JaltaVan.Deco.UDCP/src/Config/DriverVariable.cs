using System;

namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Contains internal ClientVariable which contain a value and a datatype.
	/// Note that the value is synchronized with the Registry and is a slowing factor!
	/// </summary>
	public sealed class DriverVariable<T> where T : IComparable
	{
		/// <summary>
		/// Contains the registry key for this variable.
		/// </summary>
		private string _RegistryKey;

		/// <summary>
		/// Contains read/write access to the _Sync variable which determines if the
		/// registry IO needs to be performed each time the Value property is accessed.
		/// </summary>
		public bool Sync
		{
			get
			{
				return _Sync;
			}
			set
			{
				_Sync = value;
			}
		}

		/*****************************Private vars****************************/

		/// <summary>
		/// Contains TRUE if the this DriverVariable has been synchronized
		/// with the Registry.
		/// </summary>
		private bool _Sync;

		/// <summary>
		/// Contains TRUE if a default value was given.
		/// </summary>
		private bool DefaultSet;

		/// <summary>
		/// Contains the default value.
		/// </summary>
		private T _DefaultValue;

		/// <summary>
		/// Contains the internal raw data.
		/// </summary>
		private T _Data = default(T);

		/// <summary>
		/// Contains the value of this variable.
		/// </summary>
		public T Value
		{
			get
			{
				Object obj = null;
				// if not synchronized (shared between apps)
				if (_Sync == false)
				{
					// With a default, a missing key is created with the default; without one, a
					// missing key leaves _Sync false and returns the last cached data.
					if (DefaultSet)
						obj = RegistryIO.ReadDriverKey(_RegistryKey, _DefaultValue);
					else
						obj = RegistryIO.ReadDriverKey(_RegistryKey);
					// The conversions below test the runtime type of _Data, so for reference types
					// left at their null default the stored object is cast directly.
					_Sync = (obj != null);
					if (_Sync)
					{
						// special case for Decimals
						if (_Data is decimal)
							_Data = (T)Convert.ChangeType(obj, TypeCode.Decimal);
						else if (_Data is bool)
							_Data = (T)Convert.ChangeType(obj, TypeCode.Boolean);
						else
							if (_Data is int)
							_Data = (T)Convert.ChangeType(obj, TypeCode.Int32);
						else
							_Data = (T)obj;
					}
				}
				return _Data;
			}
			set
			{
				// synchronize if (!_Sync) or data has changed
				if ((_Sync == false) || (_Data.CompareTo(value) != 0))
				{
					_Data = value;
					_Sync = true;
					RegistryIO.WriteDriverKey(_RegistryKey, _Data);
				}
			}
		}
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="RegistryKey">Registry key for this variable</param>
		public DriverVariable(string RegistryKey)
		{
			this._RegistryKey = RegistryKey;
		}


        /// <summary>
        /// ctor with default value
        /// </summary>
        /// <param name="RegistryKey">Registry key for this variable</param>
        /// <param name="DefaultValue">Value of the variable</param>
        public DriverVariable(string RegistryKey, T DefaultValue)
		{
			this._RegistryKey = RegistryKey;
			this._DefaultValue = DefaultValue;
			// The default is also the initial cached value, so Value returns it even before any
			// registry read succeeds.
			_Data = DefaultValue;
			DefaultSet = true;
		}

		/// <summary>
		/// _Data type converted to string using ToString().
		/// </summary>
		public override String ToString()
		{
			return Value.ToString();
		}

		/// <summary>
		/// Writes the default value to the registry if the registry is not yet filled.
		/// </summary>
		public void SetDefault(T DefaultValue)
		{
			// The read is needed to set _Sync; a write happens only when the key was missing and
			// no default existed in this instance.
			Object obj = this.Value; // read from registry, assign to _Sync variable
			if (!_Sync)
				Value = DefaultValue; // write to registry, assign to _Sync variable
		}

	}
}
