using System;
using System.IO;

using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Files
{
    public static class FolderWatcher
    {
        private static FileSystemWatcher objFSW;

        /// <summary>
        /// The slave sub-folder as defined in the ini file.
        /// This is the data source path as far as the slave is concerned.
        /// The master never uses this sub-folder, but uses the backup folder.
        /// </summary>
        public static string Path
        {
            get
            {
                if (objFSW != null) return objFSW.Path;

                return null;
            }

            set
            {
                // FileSystemWatcher throws when the folder does not exist.
                if (objFSW != null) objFSW.Path = value;
            }
        }

        static FolderWatcher()
        {
            objFSW = new FileSystemWatcher();
            // no recursion of sub folders
            objFSW.IncludeSubdirectories = false;
            // LastAccess is included, so merely reading a file can also raise Changed.
            objFSW.NotifyFilter = NotifyFilters.FileName
                                | NotifyFilters.DirectoryName
                                | NotifyFilters.LastWrite
                                | NotifyFilters.LastAccess;
        }
        /// <summary>
        /// The first connection module calling this method will send the correct 'database folder' the Driver.
        /// From that point and on the Driver can be watched to send signals to the Driver and receive results
        /// from the Driver.
        /// </summary>
        internal static void Start(string IPath, string IFilter,
                    FileSystemEventHandler evtFileChanged,
                    FileSystemEventHandler evtFileCreated,
                    FileSystemEventHandler evtFileDeleted,
                    RenamedEventHandler evtFileRenamed)
        {
            try
            {
                objFSW.Path = IPath;
                objFSW.Filter = IFilter;

                // Handlers are added, not replaced. Each call to Start attaches another set.
                objFSW.Changed += new FileSystemEventHandler(evtFileChanged);
                objFSW.Created += new FileSystemEventHandler(evtFileCreated);
                objFSW.Deleted += new FileSystemEventHandler(evtFileDeleted);
                objFSW.Renamed += new RenamedEventHandler(evtFileRenamed);

                // Enabled last, so no events arrive before the path, filter and handlers are in
                // place.
                objFSW.EnableRaisingEvents = true;   // start init watching
            }
            catch (Exception e)
            {
                Log.Write.Invoke(new LogEntry(LogLevel.High, "FOLDER", "INIT", "Error: " + e.Message));
                // Logged at level 1, then rethrown with the original exception as inner.
                throw new Exception("Fatal Error", e);
            }
        }
    }
}
