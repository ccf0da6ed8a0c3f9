/*
 * Adapts the generic UDCP dispenser interface to a manual dispenser. Commands are forwarded to the
 * static Dispenser, and queries are answered by pushing CFGManual values through UDCP.Callback
 * rather than by returning them. Canister configuration lives in one static Canisters object that
 * each new instance replaces. The service window runs as a separate process; once it exits outside
 * install mode, settings and per-canister values are marked unsynced, the message level, shot
 * format and language are reapplied, and the outcome goes to the close callback.
 */
using JaltaVan.Deco.UDCP;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Error;
using JaltaVan.Deco.UDCP.Interface;
using JaltaVan.Deco.UDCP.Manual.Common;
using JaltaVan.Deco.UDCP.Manual.Dispenser;
using JaltaVan.Deco.UDCP.Manual.Error;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace JaltaVan.Deco.UDCP.Manual.Dispenser
{
    internal enum extDlgCode
    {
        PLACE_CAN1 = 40,
        PLACE_CAN2 = 41,
        DISPENSE_MANUAL_CANISTER = 352,
        DISPENSE_MANUAL_COLORANT = 354,
        MANUAL_PURGE = 360,
        MANUAL_CLEAN = 370,
    }

    public class UDCPInterface : IUDCPInterface
    {
        /// <summary>
        /// Shared across instances and replaced by each constructor call, so CanisterConfig returns
        /// the object from the most recent construction, or null before the first.
        /// </summary>
        private static Canisters _CanisterConfig = null;

        public UDCPInterface()
        {
            _CanisterConfig = new Canisters();
        }

        internal static Canisters CanisterConfig
        {
            get
            {
                return _CanisterConfig;
            }
        }

        internal static void Start()
        {
            Dispenser.Start();
        }

        internal static void Close()
        {
            Dispenser.Close();
        }

        /// <summary>
        /// Runs once before the first instance or static member is used, so Errors is initialised
        /// before any other member of this class runs.
        /// </summary>
        static UDCPInterface()
        {
            Errors.Init();
        }

        public int CanisterCount
        {
            get
            {
                return CFGManual.CanisterCount.Value;
            }
        }

        public decimal PurgeAmount
        {
            get
            {
                // Fixed at zero; no purge amount is taken from configuration.
                return 0;
            }
        }

        public void GetConfig()
        {
        }

        /// <summary>
        /// Dispense, HardReset, Purge, Clean and FillCanister_Prepare all make the same
        /// argument-free DoCommand call, so this class does not decide which operation runs.
        /// </summary>
        public void Dispense()
        {
            Dispenser.DoCommand();
        }

        public void Reset()
        {
            Dispenser.Reset();
        }

        public void HardReset()
        {
            Dispenser.DoCommand();
        }

        /// <summary>
        /// Results go out through the callback; the caller receives nothing from the method itself.
        /// </summary>
        public void GetFeatures()
        {
            UDCP.Callback.OnGetFeatures(CFGManual.FeatureCode.Value, CFGManual.FeatureTexts.Value);
        }

        public void GetCanisterSize()
        {
            UDCP.Callback.OnGetCanisterSize();
        }

        public void GetPumpCount()
        {
            UDCP.Callback.OnGetPumpCount(CFGManual.Pumps.Value);
        }

        public void GetCanisterCount()
        {
            UDCP.Callback.OnGetCanisterCount(CFGManual.CanisterCount.Value);
        }

        public void GetVersionInfo()
        {
            UDCP.Callback.OnGetVersion(CFGManual.Version.Value, CFGManual.VersionTexts.Value);
        }

        public void Purge()
        {
            Dispenser.DoCommand();
        }

        public void Clean()
        {
            Dispenser.DoCommand();
        }

        public void FillCanister_Prepare()
        {
            Dispenser.DoCommand();
        }

        public void ShowServiceWindow()
        {
            bool authorized;
            bool installMode;
            int resultCode;

            installMode = CFGManual.InstallMode;
            // Access is granted in install mode, when no password is configured, or when the
            // password sent with the current command matches the configured one.
            authorized = (installMode) || (CFGManual.Password.Value == "") || (UDCP.Callback.CMD.Password == CFGManual.Password.Value);
            Process proc = new Process();
            proc.StartInfo.FileName = Path.Combine(Application.StartupPath, "ServiceWindow.exe");
            proc.EnableRaisingEvents = true;
            if (authorized)
            {
                // Each flag ends with a space so both can share one argument string, e.g.
                // "Authorized InstallMode ".
                proc.StartInfo.Arguments = "Authorized ";
            }
            if (CFGManual.InstallMode)
            {
                proc.StartInfo.Arguments += "InstallMode ";
            }
            if (proc.Start())
            {
                // Blocks the calling thread until the service window closes, so the steps below
                // run only after the user has finished.
                proc.WaitForExit();
            }
            proc.Close();
            // In install mode nothing is refreshed and no close callback is sent.
            if (!CFGManual.InstallMode)
            {
                // Each setting has its Sync flag cleared before its value is applied; the message
                // level, shot format and language are applied immediately after their flags.
                CFGManual.Password.Sync = false;
                CFGManual.CanisterCount.Sync = false;
                CFGManual.MessageLevel.Sync = false;
                UDCP.SetMessageLevel(CFGManual.MessageLevel.Value);
                CFGManual.Pumps.Sync = false;
                CFGManual.MRDNotation.Sync = false;
                CFGManual.Pump1Char.Sync = false;
                CFGManual.Pump2Char.Sync = false;
                CFGManual.Pump3Char.Sync = false;
                CFGManual.Pump1Size.Sync = false;
                CFGManual.Pump2Size.Sync = false;
                CFGManual.Pump3Size.Sync = false;
                CFGManual.Pump1MaxSize.Sync = false;
                CFGManual.Pump2MaxSize.Sync = false;
                CFGManual.Pump3MaxSize.Sync = false;
                CFGManual.MinDoseFraction.Sync = false;
                CFGManual.MinDoseAmount.Sync = false;
                CFGManual.ShotFormat.Sync = false;
                CFGManual.ShotCorrection.Sync = false;
                CFGManual.MessageTrigger.Sync = false;
                CFGManual.ShowStrokes.Sync = false;
                CFGManual.ShowCanisters.Sync = false;
                CFGManual.ParseShotFormat();
                CFGManual.Language.Sync = false;
                Translation.SetLanguage(CFGManual.Language.Value);

                // Covers canister indexes 0 to CanisterCount - 1; e.g. a count of 4 clears the
                // flags of canisters 0 to 3.
                for (int n = 0; n < CFGManual.CanisterCount.Value; n++)
                {
                    _CanisterConfig[n].Enabled.Sync = false;
                    _CanisterConfig[n].size_ml.Sync = false;
                    _CanisterConfig[n].min_ml.Sync = false;
                    _CanisterConfig[n].warn_ml.Sync = false;
                    _CanisterConfig[n].ml.Sync = false;
                    _CanisterConfig[n].Colorant.Sync = false;
                }

                resultCode = (int)UDCPResult.E_OK;
                if (!authorized)
                {
                    // An unauthorized session is reported as access denied (60); an authorized
                    // one as OK (0).
                    resultCode = (int)DspErrors.ACCESS_DENIED;
                }
                UDCP.Callback.OnCloseServiceWindow(resultCode);
            }
        }

        /// <summary>
        /// Abort and Confirm forward straight to the static Dispenser; no state is kept here.
        /// </summary>
        public void Abort()
        {
            Dispenser.Abort();
        }

        public void Confirm()
        {
            Dispenser.Confirm();
        }

        public void AutoClean()
        {
        }

        public void AbortAutoClean()
        {
        }
    }
}
