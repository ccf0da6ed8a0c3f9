using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Manual.Common;
using Microsoft.Win32;

namespace JaltaVan.Deco.UDCP.Tests
{
    /// <summary>
    /// The library and the service window in this process, set up as ServiceWindow's Program.Main
    /// sets them up, with the test's registry (MONO_REGISTRY_PATH) whose driver keys point at a
    /// temporary folder: log, canister file and a copy of the shipped translations.
    /// </summary>
    internal static class InProcess
    {
        internal const string DriverKey = @"SOFTWARE\JaltaVan\UDCP - Manual";
        internal static readonly string Dir = Path.Combine(Path.GetTempPath(), "udcp-inprocess-" + Guid.NewGuid().ToString("N"));

        static InProcess()
        {
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(DriverRun.BinDir, "Translations.xml"), Path.Combine(Dir, "Translations.xml"));
            using (RegistryKey Key = Registry.LocalMachine.CreateSubKey(DriverKey))
            {
                Key.SetValue("LogFile", Path.Combine(Dir, "udcpdriver.log"));
                Key.SetValue("CanisterConfig", Path.Combine(Dir, "CanisterConfig.ini"));
                Key.SetValue("Translations", Path.Combine(Dir, "Translations.xml"));
            }
            RegistryIO.Init(DriverKey);
            UDCP.NoLog();
            UDCPConfig.Init(CFGManual.DispenserFamily);
        }

        /// <summary>
        /// Does nothing itself: the first use of the class sets everything up, once.
        /// </summary>
        internal static void Init()
        {
        }

        /// <summary>
        /// Runs a test body on a UI thread of its own, in the internal culture as Culture.Init sets it.
        /// </summary>
        internal static void RunUi(Action Body)
        {
            Exception Error = null;
            var Ui = new Thread(() => { try { Culture.SetInternalCulture(); Body(); } catch (Exception e) { Error = e; } });
            Ui.SetApartmentState(ApartmentState.STA);
            Ui.Start();
            Ui.Join();
            if (Error != null) ExceptionDispatchInfo.Capture(Error).Throw();
        }
    }
}
