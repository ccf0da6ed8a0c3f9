using System;

using JaltaVan.Deco.UDCP.Components;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Error;
using JaltaVan.Deco.UDCP.Maintenance;

namespace JaltaVan.Deco.UDCP.Logging
{
    /// <summary>
    /// A single entry to be written to the activity log
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Entry types, as log levels
        /// </summary>
        public static class Types
        {
            public const int Error = 1;
            public const int Info = 2;
        }

        /// <summary>
        /// Entry severities, as log levels
        /// </summary>
        public static class Severity
        {
            public const int Debug2 = 2;
            public const int Debug3 = 3;
        }

        /// <summary>
        /// Keeps track of time of the method constructor (for performance logging)
        /// </summary>
        private static DateTime _prevLogDate = DateTime.Now; //required for performance logging
        /// <summary>
        /// LogLevel
        ///	Level		Description
        ///	0			None
        ///	1			Important
        ///	2			Debug
        ///	3			Debug + Data
        /// </summary>
        private int _level = 0;

        /// <summary>
        /// Date and time used to write in the logfile
        /// </summary>
        private DateTime _logDate = DateTime.Now;

        /// <summary>
        /// Module Name
        /// </summary>
        private string _module = "Unknown";

        /// <summary>
        /// Action name
        /// </summary>
        private string _action = "Unknown";

        /// <summary>
        /// Data to be logged
        /// </summary>
        private string _data = "Unknown";

        /// <summary>
        /// Constant representing a tab
        /// </summary>
        private const string TAB = "\t";

        /// <summary>
        /// The timestamp is taken here, so the log shows when the entry was built, not when it was
        /// written out.
        /// </summary>
        public LogEntry(int level, string module, string action, string data)
        {
            _level = level;
            _logDate = DateTime.Now;
            _module = module;
            _action = action;
            _data = data;
        }

        /// <summary>
        /// Returns the level of the entry
        /// </summary>
        public int Level
        {
            get
            {
                return _level;
            }
        }

        /// <summary>
        /// Returns a tab delimited string
        /// </summary>
        public string ToString(int level)
        {
            // Tab-separated columns: date, time, milliseconds, level, module, action, data. The
            // date uses the current culture's short format. Time parts are zero-padded, so
            // 9:05:03.007 gives "09:05:03" then "007".
            return _logDate.ToShortDateString()
                    + TAB
                    + _logDate.Hour.ToString("00") + ":" + _logDate.Minute.ToString("00") + ":" + _logDate.Second.ToString("00")
                    + TAB
                    + _logDate.Millisecond.ToString("000")
                    + TAB
                    + _level.ToString()
                    + TAB
                    + _module + TAB
                    + _action + TAB
                    + _data;
        }
    }
}
