/*
 * Sets up culture and registry storage, reads command-line flags, then runs the service window
 * with an authorized flag that stays false unless an "AUTHORIZED" argument is given and the parent
 * process is one returned for "UDCP".
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Manual.Common;

namespace JaltaVan.Deco.UDCP.Manual.ServiceWindow
{
    static class Program
    {
        private const string _RegistryLocation = @"SOFTWARE\JaltaVan\UDCP - Manual";

        private static bool Authorized;

        [STAThread]
        static void Main(string[] args)
        {
            Culture.Init();
            Program.Authorized = false;

            RegistryIO.Init(Program._RegistryLocation);
            UDCP.NoLog();

            for (int i = 0; i < args.Length; i++)
            {
                // Matching ignores case and surrounding spaces, so " authorized" also counts.
                if (args[i].ToUpper().Trim() == "AUTHORIZED")
                {
                    // Only the driver, which has checked the service password, opens the window authorized.
                    Process Parent = ParentProcess.FindParentProcess();
                    Program.Authorized = Array.Exists(UDCPConfig.GetProcessesByName("UDCP"), Driver => Driver.Id == Parent.Id);
                }
                else
                    if (args[i].ToUpper().Trim() == "INSTALLMODE")
                    {
                        CFGManual.InstallMode = true; 
                        
                    }
            }
            // Runs after the loop, so an "INSTALLMODE" flag is already set when configuration is
            // initialised.
            UDCPConfig.Init(CFGManual.DispenserFamily);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ServiceWindow(Program.Authorized));
        }
    }
}
