using System;
using System.Windows.Forms;
using System.Threading;

using JaltaVan.Deco.UDCP.Manual.Dispenser;
using JaltaVan.Deco.UDCP.Manual.Common;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Manual.Error;

namespace JaltaVan.Deco.UDCP.Manual
{
	/// <summary>
	/// Entry class of the Manual driver application.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Registry section used for all common config objects. Dispenser may add its own registry location though
		/// </summary>
		private const string _RegistryLocation = @"SOFTWARE\JaltaVan\UDCP - Manual";

		/// <summary>
		/// Dispenser Interface class
		/// </summary>
		private static UDCPInterface Driver;

		/// <summary>
		/// The application enters here. Initially a lot of objects are
		/// initialized etc. only if the starter is really a dispenser 
		/// server UDCP can be configured.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Config.Culture.Init();
			RegistryIO.Init(_RegistryLocation);

			// A second start exits at once and does nothing.
			if (!UDCPConfig.AlreadyRunning)
			{
				UDCP.StartLog();

				// check if a different protocol has been configured
				UDCPConfig.Init(CFGManual.DispenserFamily);

				// set the language
				Translation.SetLanguage(CFGManual.Language.Value);

				for (int i=0;i<args.Length;i++)
				{
					// The switch is matched case-insensitively and can appear in any position.
					if (args[i].ToUpper() == "/INSTALL") 
					{
						CFGManual.InstallMode = true;
					}
				}

				// Without a completed install, only the setup window is shown, whatever the
				// arguments.
				if (!UDCPConfig.Installed)
				{
					CFGManual.InstallMode = true;
				}


				// show the setup & start UDCP
				if (CFGManual.InstallMode) 
				{
					Driver = new UDCPInterface();
					Driver.ShowServiceWindow();
				}
				else 
				{
					UDCPInterface.Start();

					Driver = new UDCPInterface();
					UDCP.SetDriver(Driver);
					UDCP.InitParser();

					UDCP.SetMessageLevel(CFGManual.MessageLevel.Value);

					UDCP.StartServerCheck();

					// The main thread parks forever; work runs on the started threads.
					Thread.Sleep(Timeout.Infinite);

				} // if... else ...
			} // if
		} //Main
	} //Program
} //Namespace
