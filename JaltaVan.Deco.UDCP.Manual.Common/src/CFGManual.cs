using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Manual.Common
{
    /// <summary>
    /// Static holder for the manual dispenser settings, with version, feature and environment texts
    /// collected once in the static constructor.
    /// </summary>
    public static class CFGManual
    {
        /// <summary>
        /// Family Code of Manual dispensers
        /// </summary>
        private const string _DispenserFamily = "100";

        /// <summary>
        /// Configuration Version
        /// </summary>
        /// <remarks>
        /// Version number [1.0 - 999.9999] times 10.000
        /// </remarks>
        private const int _Version = 11000;

        /// <summary>
        /// Dispenser Family Code
        /// </summary>
        public static string DispenserFamily = _DispenserFamily;

        /// <summary>
        /// Application Installation Mode.
        /// </summary>
        private static bool _InstallMode = false;
        public static bool InstallMode
        {
            get
            {
                return _InstallMode;
            }
            set
            {
                // The log entry is written only when the mode switches on, and setting the same
                // value again logs nothing.
                if (_InstallMode != value)
                {
                    _InstallMode = value;
                    if (_InstallMode)
                    {
                        Log.Write(new LogEntry(LogLevel.Info, "CONFIG", "INFO", "Application Install Mode."));
                    }
                }
            }
        }

        /// <summary>
        ///  Password for service.
        /// </summary>
        public static DriverVariable<string> Password = new DriverVariable<string>("Password", "");

        /// <summary>
        /// Secret Feature Code for Unlock of optional colorant lines.
        /// </summary>
        /// <remarks>
        /// Code  - [100-250] * 10.000
        /// SS
        /// 1000000 colorant line1
        /// 2000000 colorant line2
        /// 3000000 colorant line3
        /// 4000000 colorant line4
        /// 5000000 colorant line5
        /// 6000000 colorant line6
        /// 7000000 colorant line7
        /// 8000000 colorant line8
        /// </remarks>
        public static DriverVariable<int> FeatureCode = new DriverVariable<int>("FeatureCode", 0);

        /// <summary>
        /// Driver Version.
        /// </summary>
        public static DriverVariable<int> Version = new DriverVariable<int>("Version", _Version);

        /// <summary>
        /// Driver Version Information
        /// </summary>
        public static DriverArrayVariable VersionTexts;

        /// <summary>
        /// Feature Text Information
        /// </summary>
        public static DriverArrayVariable FeatureTexts;

        /// <summary>
        /// Environment Information
        /// </summary>
        public static DriverArrayVariable EnvironmentInfo;

        /// <summary>
        /// Number of selectable canister positions.
        /// </summary>
        public static DriverVariable<int> CanisterCount = new DriverVariable<int>("CanisterCount", 32);

        /// <summary>
        /// Message Output Level
        /// NoMsg, FatalOnly, Fatal+Warning, Plus Info; 0,1,2,3
        /// Level 0 = No information may be shown to operator.
        /// Level 1 = Only Fatal (fatal account CAT + ANON) exceptions to be shown.
        /// Level 2 = Only Fatal and Warning (non-fatal account WARN) exceptions to be shown.
        /// Level 3 = All Fatal, Warning and Information (account INFO) exceptions to be shown.
        /// </summary>
        public static DriverVariable<int> MessageLevel = new DriverVariable<int>("MessageLevel", 3);

        /// <summary>
        /// Number of pumps
        /// </summary>
        public static DriverVariable<int> Pumps = new DriverVariable<int>("Pumps", 3);

        /// <summary>
        /// Pump Series Identifier
        /// </summary>
        public static DriverVariable<string> Pump1Char = new DriverVariable<string>("Pump1Char", "Large");

        /// <summary>
        /// Pump Series Identifier
        /// </summary>
        public static DriverVariable<string> Pump2Char = new DriverVariable<string>("Pump2Char", "Medium");

        /// <summary>
        /// Pump Series Identifier
        /// </summary>
        public static DriverVariable<string> Pump3Char = new DriverVariable<string>("Pump3Char", "Small");

        public static DriverVariable<int> MRDNotation = new DriverVariable<int>("MRDNotation", 0);

        /// <summary>
        /// MRDNotation values; Postfix puts the count before the pump symbol
        /// </summary>
        public enum MRDNotationType
        {
            Postfix = 0
        }

        /// <summary>
        /// V0 for each pump
        /// </summary>
        public static DriverVariable<decimal> Pump1Size = new DriverVariable<decimal>("Pump1Size", 96M);

        /// <summary>
        /// V0 for each pump
        /// </summary>
        public static DriverVariable<decimal> Pump2Size = new DriverVariable<decimal>("Pump2Size", 48M);

        /// <summary>
        /// V0 for each pump
        /// </summary>
        public static DriverVariable<decimal> Pump3Size = new DriverVariable<decimal>("Pump3Size", 1M);

        /// <summary>
        /// Maximum available V0
        /// </summary>
        /// <remarks>
        /// Shot size Vsi is user selectable between
        /// Vi0 /10 and Vi0(actually Vimax0)
        /// </remarks>
        public static DriverVariable<decimal> Pump1MaxSize = new DriverVariable<decimal>("Pump1MaxSize", 100M);

        /// <summary>
        /// Maximum available V0
        /// </summary>
        /// <remarks>
        /// Shot size Vsi is user selectable between
        /// Vi0 /10 and Vi0(actually Vimax0)
        /// </remarks>
        public static DriverVariable<decimal> Pump2MaxSize = new DriverVariable<decimal>("Pump2MaxSize", 100M);

        /// <summary>
        /// Maximum available V0
        /// </summary>
        /// <remarks>
        /// Shot size Vsi is user selectable between
        /// Vi0 /10 and Vi0(actually Vimax0)
        /// </remarks>
        public static DriverVariable<decimal> Pump3MaxSize = new DriverVariable<decimal>("Pump3MaxSize", 100M);

        /// <summary>
        /// Minimum fraction of V0 allowed
        /// </summary>
        /// <remarks>
        /// Vi(min) = MinFrac * Vi0, should be less than 10%
        /// Vimax0=Vi0/MinFract, maximum default shot size
        /// </remarks>
        public static DriverVariable<decimal> MinDoseFraction = new DriverVariable<decimal>("MinDoseFraction", 0.25M);

        /// <summary>
        /// Minimum dose size allowed (absolute, stroke size not a factor)
        /// </summary>
        /// <remarks>
        /// Will correct dispense amounts to ensure all doses equal or larger than this value.
        /// </remarks>
        public static DriverVariable<decimal> MinDoseAmount = new DriverVariable<decimal>("MinDoseAmount", 0.5M);

        /// <summary>
        /// Unit text shown after the shot value.
        /// </summary>
        public static string ShotUnit;

        /// <summary>
        /// Number of decimals to use in shot format.
        /// </summary>
        public static int ShotNumDigits;

        /// <summary>
        /// String format for converting shot value to text. Machine local decimal separator.
        /// </summary>
        public static DriverVariable<string> ShotFormat = new DriverVariable<string>("ShotFormat", "0.00 Shots");

        /// <summary>
        /// Message Flow; Trigger for dispatching DOS
        /// Accepted value   Trigger   CS_DOS   Repeat       Reference       Delay
        /// 0 or Missing     ALL       YES      YES          REF             n/a  
        /// -1               ALL       YES      YES          REF             n/a  
        /// 1                BROADCAST YES      NO           DOS             n/a  
        /// 2                RFID      YES      YES          REF             n/a  
        /// 3                ALL       YES      YES          REF             s1..s2  
        /// 4                WEIGH     YES      No           REF (ref host)  delay  
        /// Where   ALL       = Both RFID and Weigh Scale events are honored  
        /// BROADCAST = Automatic annotated legacy system  
        /// RFID      = Only RFID events are allowed  
        /// WEIGH     = Only Scale events are allowed   
        /// </summary>
        public static DriverVariable<int> MessageTrigger = new DriverVariable<int>("MessageTrigger", 2);

        /// <summary>
        /// If true show stroke numbers, if false show shot numbers in GUI.
        /// </summary>
        public static DriverVariable<bool> ShowStrokes = new DriverVariable<bool>("ShowStrokes", true);

        /// <summary>
        /// If true show canisters in gui
        /// </summary>
        public static DriverVariable<bool> ShowCanisters = new DriverVariable<bool>("ShowCanisters", false);

        /// <summary>
        /// If true round pump counts to whole units (per pump max instructions).
        /// </summary>
        public static DriverVariable<bool> DrawUnitsOnly = new DriverVariable<bool>("DrawUnitsOnly", false);

        /// <summary>
        /// If true leave the pump symbol out (per pump max instructions).
        /// </summary>
        public static DriverVariable<bool> DisplayFullPump = new DriverVariable<bool>("DisplayFullPump", false);

        /// <summary>
        /// If true hide the pump symbols (per pump max instructions).
        /// </summary>
        public static DriverVariable<bool> HidePumpLetters = new DriverVariable<bool>("HidePumpLetters", false);

        /// <summary>
        /// If true mark each instruction with a counter sign (per pump max instructions).
        /// </summary>
        public static DriverVariable<bool> UseCounterNotation = new DriverVariable<bool>("UseCounterNotation", false);

        /// <summary>
        /// ShotCorrection factor for compensation of pump correction differences.
        /// </summary>
        public static DriverVariable<decimal> ShotCorrection = new DriverVariable<decimal>("ShotCorrection", 1M);

        /// <summary>
        /// Select language used in GUI
        /// </summary>
        public static DriverVariable<string> Language = new DriverVariable<string>("Language", "Default");

        /// <summary>
        /// CFG Manual
        /// </summary>
        static CFGManual()
        {
            // Overwrites any stored Version with the compiled constant, so the reported version
            // always matches this build.
            Version.Value = _Version;

            VersionTexts = new DriverArrayVariable("VersionTexts");
            // The version is stored times 10000, so 11000 is shown as "1.1000".
            VersionTexts.Add("Driver version", (Version.Value / 10000M).ToString("##0.0000"));

            // Each file is loaded from the application base folder, and a missing file makes the
            // static constructor throw, which leaves CFGManual unusable.
            AddVersionInfo("UDCP.exe");
            AddVersionInfo("UDCPLib.dll");
            AddVersionInfo("Common.dll");
            AddVersionInfo("ServiceWindow.exe");

            FeatureTexts = new DriverArrayVariable("FeatureTexts");

            // Only the OS culture is recorded here, and it is the locale that ShotFormat's decimal
            // separator depends on.
            EnvironmentInfo = new DriverArrayVariable("EnvironmentInfo");
            EnvironmentInfo.Add("Locale", JaltaVan.Deco.UDCP.Config.Culture.OSCulture);

            // Must run after ShotFormat is initialised so that ShotUnit and ShotNumDigits reflect
            // the default "0.00 Shots"; call it again whenever ShotFormat changes.
            ParseShotFormat();
        }

        /// <summary>
        /// Add Assembly Version Information
        /// </summary>
        /// <param name="FileName"></param>
        private static void AddVersionInfo(string FileName)
        {
            // The path is built from ApplicationBase rather than the working directory, so loading
            // does not depend on where the process was started.
            FileName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, FileName);
            // The file is loaded twice, once for the name and once for the version.
            VersionTexts.Add(System.Reflection.Assembly.LoadFile(FileName).GetName().Name,
                             System.Reflection.Assembly.LoadFile(FileName).GetName().Version.ToString());
        }

        /// <summary>
        /// Parse shot format to shot extension text & number of decimals
        /// </summary>
        public static void ParseShotFormat()
        {
            // Both outputs are reset first, so an empty or null format gives no unit and zero
            // decimals.
            ShotUnit = string.Empty;
            ShotNumDigits = 0;
            if (!string.IsNullOrEmpty(ShotFormat.Value))
            {
                // The unit is the second space-separated word only: "0.00 Shots" gives "Shots",
                // and any further words are ignored.
                string[] Items = ShotFormat.Value.Split(' ');
                if (Items.Length > 1)
                {
                    ShotUnit = Items[1];
                }

                // Decimals are counted after the first '.' in the number part only: "0.00" gives
                // 2, "0" gives 0, and a comma separator gives 0.
                Items = Items[0].Split('.');
                if (Items.Length > 1)
                {
                    ShotNumDigits = Items[1].Length;
                }
            }
        }
    }
}
