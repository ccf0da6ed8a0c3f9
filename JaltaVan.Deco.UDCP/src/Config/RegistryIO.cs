using System;
using Microsoft.Win32;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Config
{
	/// <summary>
	/// Encapsulates functions to load and save UDCP variables from and to the Windows Registry.
	/// </summary>
	public static class RegistryIO
	{
		/// <summary>
		/// Contains the base key for the SOFTWARE\udcp values in the registry.
		/// </summary>
		private const string UDCPsubKey = "SOFTWARE\\udcp";

		/// <summary>
		/// Contains the base key for the client values in the registry.
		/// </summary>
		private static string _subKey;

        /// <summary>
        /// Gets or sets the name of the base key for the client values.
        /// </summary>
        public static string ClientKey
        {
	        get
	        {
		        return _subKey;
	        }
	        set
	        {
		        _subKey = value;
	        }
        }

        /// <summary>
        /// Contains the base key for the registry Base Key (usually LocalMachine).
        /// </summary>
        private static RegistryKey RegistryBaseKey = Registry.LocalMachine;

        /// <summary>
        /// Initialization method to store the client key in its key container.
        /// </summary>
        /// <param name="ClientKey">Client key name from the ClientConfig class</param>
        public static void Init(string ClientKey)
        {
	        // Must be called before any driver key is read or written; until then _subKey is null
	        // and driver reads and writes do not reach the intended key.
	        _subKey = ClientKey;
        }

        /// <summary>
        /// Contains the method to read a UDCP key from the registry.
        /// If the key does not exist, the default value is written to the registry and returned.
        /// Otherwise the found value is returned.
        /// </summary>
        /// <param name="KeyName">Name of the registry key</param>
        /// <param name="defaultValue">Default value for the key</param>
        public static object ReadUDCPKey(String KeyName, object defaultValue)
        {
	        // A missing key or a value of an unsupported kind both come back as null here, so in
	        // either case the default is written over it.
	        object result = ReadUDCPKey(KeyName);
	        if (result == null)
	        {
		        // The result of the write is ignored; the default is returned even when it could
		        // not be stored.
		        WriteUDCPKey(KeyName, defaultValue);
		        result = defaultValue;
	        }
	        return result;
        }

        /// <summary>
        /// Contains the method to read a UDCP key from the registry.
        /// </summary>
        /// <param name="KeyName">Name of the registry key</param>
        public static object ReadUDCPKey(String KeyName)
        {
	        object result = Read(KeyName, UDCPsubKey);
	        if (result != null)
		        Log.Write(new LogEntry(LogLevel.Low, "REGISTRY", "READ UDCP KEY", KeyName + " = " + LogObjectStr(result)));
	        return result;
        }

        /// <summary>
        /// Contains the method to write data to a UDCP key in the registry. Returns true if successful.
        /// </summary>
        /// <param name="KeyName">Name of the registry key</param>
        /// <param name="Value">Value to be written to the registry</param>
        public static bool WriteUDCPKey(string KeyName, object Value)
        {
	        bool success = Write(KeyName, UDCPsubKey, Value);
	        if (success)
		        Log.Write(new LogEntry(LogLevel.Low, "REGISTRY", "WRITE UDCP KEY", KeyName + " = " + LogObjectStr(Value)));
	        return success;
        }

        /// <summary>
        /// Contains the method to read a key from the Registry. If the key does not exist, the default value is written to the registry.
        /// </summary>
        /// <param name="KeyName">Name of the registry key.</param>
        /// <param name="defaultValue">Default value for the registry key.</param>
        public static object ReadDriverKey(String KeyName, object defaultValue)
        {
	        object result = ReadDriverKey(KeyName);
	        if (result == null)
	        {
		        WriteDriverKey(KeyName, defaultValue);
		        result = defaultValue;
	        }
	        return result;
        }

        /// <summary>
        /// Contains the method to read a key from the Registry.
        /// </summary>
        /// <param name="KeyName">Name of the registry key.</param>
        public static object ReadDriverKey(String KeyName)
        {
	        object result = Read(KeyName, _subKey);
	        if (result != null)
		        Log.Write(new LogEntry(LogLevel.Low, "REGISTRY", "READ KEY", KeyName + " = " + LogObjectStr(result)));
	        return result;
        }

        /// <summary>
        /// Contains the method to write data to the Registry.
        /// </summary>
        /// <param name="KeyName">Key name.</param>
        /// <param name="Value">Data to write to the registry; only data types double, decimal, bool, int and strings or array of strings types are allowed.</param>
        public static bool WriteDriverKey(String KeyName, object Value)
        {
	        bool success = Write(KeyName, _subKey, Value);
	        if (success)
		        Log.Write(new LogEntry(LogLevel.Low, "REGISTRY", "WRITE KEY", KeyName + " = " + Value.ToString()));
	        return success;
        }

        // No logging supported
        internal static object ReadDriverKeyNoLogging(String KeyName, object defaultValue)
        {
            object result = Read(KeyName, _subKey);
            if (result == null)
            {
                bool success = Write(KeyName, _subKey, defaultValue);
                if (!success) throw new Exception("Error reading registry key: " + KeyName);
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Contains the method to read data from the Registry.
        /// </summary>
        /// <param name="KeyName">Key name.</param>
        /// <param name="subKey">Root driver key name; this base key is the bases used for sub keys.</param>
        private static object Read(String KeyName, string subKey)
        {
	        // The key is opened read-only and null is returned when it does not exist; reads never
	        // create the key.
	        RegistryKey key = RegistryBaseKey.OpenSubKey(subKey);
	        if (key == null) return null;

	        try
	        {
		        // Names are matched without regard to case, the same way the registry matches
		        // them, so the value is found whatever its stored casing.
		        foreach (string name in key.GetValueNames())
			        if (name.ToUpper() == KeyName.ToUpper())
			        {
				        switch (key.GetValueKind(KeyName))
				        {
					        case RegistryValueKind.String: return (string)key.GetValue(KeyName);
					        case RegistryValueKind.DWord: return (int)key.GetValue(KeyName);
					        case RegistryValueKind.MultiString: return (string[])key.GetValue(KeyName);
					        // Kinds other than String, DWord and MultiString, such as QWord or
					        // Binary, are treated as absent.
					        default: return null;
				        }
			        }
		        return null;
	        }
	        catch (Exception err)
	        {
		        Log.Write(new LogEntry(LogLevel.High, "REGISTRY IO", "READ KEY", "KeyName=" + KeyName + "Error:" + err.Message));
		        return null;
	        }
	        finally
	        {
		        // Closed after each use, so other processes see the value and this one sees theirs.
		        key.Close();
	        }
        }

        /// <summary>
        /// Contains the method to write data to the Registry.
        /// </summary>
        /// <param name="KeyName">Key name.</param>
        /// <param name="subKey">Root driver key name; this base key is the bases used for sub keys.</param>
        /// <param name="Value">Data to write to the registry; only data types double, decimal, bool, int and strings or array of strings types are allowed.</param>
        private static bool Write(String KeyName, string subKey, object Value)
        {
	        RegistryKey key = null;
	        
	        try
	        {
		        // CreateSubKey opens the key if it exists and creates it otherwise, and returns it
		        // writable; without write rights it throws, and false is returned below.
		        key = RegistryBaseKey.CreateSubKey(subKey);
		        switch (Value.GetType().FullName)
		        {

			        // Doubles and decimals are stored as text; they are formatted with the current
			        // culture, so for example 1.5 may be stored as "1,5".
			        case "System.Double":
			        case "System.Decimal":
			        {
				        key.SetValue(KeyName, Value.ToString(), RegistryValueKind.String);
				        break;
			        }
			        case "System.Int32":
			        {
				        key.SetValue(KeyName, Value, RegistryValueKind.DWord);
				        break;
			        }
			        case "System.String":
			        {
				        key.SetValue(KeyName, Value, RegistryValueKind.String);
				        break;
			        }
			        // Booleans are stored as DWord 1 or 0, so on reading they come back as int and
			        // must be converted by the caller.
			        case "System.Boolean":
			        {
				        if ((bool)Value) key.SetValue(KeyName, 1, RegistryValueKind.DWord); else key.SetValue(KeyName, 0, RegistryValueKind.DWord);
				        break;
			        }
			        case "System.String[]":
			        {
				        key.SetValue(KeyName, Value, RegistryValueKind.MultiString);
				        break;
			        }
			        // Unsupported types are not written and false is returned; nothing is logged
			        // in this case.
			        default:
			        {
				        return false;
			        }
		        }
		        return true;
	        }
	        catch (Exception err)
	        {
		        Log.Write(new LogEntry(LogLevel.High, "REGISTRY IO", "WRITE KEY", "KeyName=" + KeyName + "Error:" + err.Message));
		        return false;
	        }
	        finally
	        {
		        // Closed after each use, so other processes see the value and this one sees theirs.
		        if (key != null) key.Close();
	        }
        }
        /// <summary>
        /// Joins string arrays with ", " so that, for example, {"A","B"} is logged as "A, B".
        /// </summary>
        private static string LogObjectStr(object Value)
        {
	        if (Value.GetType().FullName == "System.String[]")
	        {
		        return String.Join(", ", (string[])Value);
	        }
	        else
		        return Value.ToString();
        }
	}
}
