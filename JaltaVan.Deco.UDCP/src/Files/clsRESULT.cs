using System;
using System.IO;

using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Error;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Files
{
    /// <summary>
    /// One shared result state. Fields persist between writes, so callers reset or set them before
    /// Write.
    /// </summary>
    public static class clsRESULT
    {
        // Constants for Write Method Parameters
        internal const int NO_OUTPUT = -1;
        internal const bool NO_FEATURES = false;
        internal const bool FEATURES = true;
        internal const bool NO_VERSION = false;
        internal const bool VERSION = true;
        // Result codes given by the command parser
        internal const int SUCCESS = (int)UDCPResult.E_OK;
        internal const int PARAMETERS_COUNT = (int)UDCPResult.E_INVALID_NR_OF_PARAMETERS;
        internal const int NO_EXECUTABLE_ACTION_FOUND = (int)UDCPResult.E_COMMAND_MISSING;
        internal const int PARAMETER_OUT_OF_RANGE = (int)UDCPResult.E_PARAM_VALUE_RANGE;
        internal const int OVERDOSE = (int)UDCPResult.CANISTER_EMPTY;
        internal const int CANISTER_NOT_ENABLED = (int)UDCPResult.CANISTER_DISABLED;
        private static int _ResultCode, _Output;
        private static bool _WriteFeatures, _WriteVersion;
        private static string[] _VersionInfo, _FeatureTexts, _ErrorTexts;

        /// <summary>
        /// The Result object contains all role variables about Result.dat
        /// </summary>
        internal static int ResultCode { get { return _ResultCode; } set { _ResultCode = value; } }
        internal static int Output { get { return _Output; } set { _Output = value; } }
        internal static bool WriteFeatures { get { return _WriteFeatures; } set { _WriteFeatures = value; } }
        internal static bool WriteVersion { get { return _WriteVersion; } set { _WriteVersion = value; } }
        internal static string[] VersionInfo { get { return _VersionInfo; } set { _VersionInfo = value; } }
        internal static string[] FeatureTexts { get { return _FeatureTexts; } set { _FeatureTexts = value; } }
        internal static string[] ErrorTexts { get { return _ErrorTexts; } set { _ErrorTexts = value; } }

        /// <summary>
        /// Set Result object to default values (0=OK, no features, no version & no output).
        /// This temporary result object can be used consecutively to generate a Result.dat file. Some
        /// times results have to be postponed, for example a delayed (autoclean) Result.dat write operation.
        /// </summary>
        internal static void SetToDefault()
        {
            _ResultCode = SUCCESS;
            // NO_OUTPUT (-1) makes Write leave out the Output line.
            _Output = clsRESULT.NO_OUTPUT;
            _WriteFeatures = clsRESULT.NO_FEATURES;
            _WriteVersion = clsRESULT.NO_VERSION;
        }

        /// <summary>
        /// Write Result.dat File with a result code only.
        /// </summary>
        internal static void Write(int Result)
        {
            Write(Result, NO_OUTPUT, NO_FEATURES, NO_VERSION);
        }

        /// <summary>
        /// Write Result.dat File with a result code and an output value.
        /// </summary>
        internal static void Write(int Result, int Output)
        {
            Write(Result, Output, NO_FEATURES, NO_VERSION);
        }

        /// <summary>
        /// Write Result.dat File to the correct address.
        /// </summary>
        internal static void Write(int Result, int Output, bool Features, bool Version)
        {
            // VersionInfo and FeatureTexts are not touched here and keep their earlier values.
            _ResultCode = Result;
            _Output = Output;
            _WriteFeatures = Features;
            _WriteVersion = Version;
            Write();
        }

        /// <summary>
        /// Write Result.dat File to the correct address. This method doesn't accept any arguments
        /// and is used to postponed Result.dat file pending Bartender communication (autoclean).
        /// The result is that a result is written. This file is generated with a SetToDefault and various
        /// sets and write steps. The write is typical done in an event handler after a delayed (autoclean).
        /// </summary>
        internal static void Write()
        {
            // A nonzero result is pushed before GetErrors is called below, so it appears in the
            // Errorlog section.
            if (_ResultCode == SUCCESS)
                Log.Write.Invoke(new LogEntry(LogLevel.Info, "COMMAND", "FINISHED", UDCP.Callback.CMD.Command.ToString()));
            else
                ErrorQueue.Push(_ResultCode);

            // Overwrites any existing file, written in UTF-8.
            using (System.IO.StreamWriter objSW = new StreamWriter(UDCPFileIO.GetUDCPFile(UDCPFileIO.enumFiles.RESULT_DAT)))
            {
                objSW.WriteLine("[General]");
                objSW.WriteLine("Result=" + _ResultCode.ToString());

                if (_Output != clsRESULT.NO_OUTPUT)
                {
                    objSW.WriteLine("Output=" + _Output.ToString());
                }

                if (_WriteFeatures && _FeatureTexts != null)
                {
                    objSW.WriteLine("[Features]");
                    int i = 0;
                    while (i <= _FeatureTexts.GetUpperBound(0))
                    {
                        // Lines are numbered from 1: Text1, Text2, ...
                        objSW.WriteLine("Text" + (i + 1).ToString() + " = " + _FeatureTexts[i++]);
                    }
                }

                if (_WriteVersion)
                {
                    objSW.WriteLine("[Version]");
                    if (_VersionInfo != null)
                    {
                        int i = 0, Line = 1;
                        for (; i <= _VersionInfo.GetUpperBound(0); i++)
                        {
                            // Empty strings are skipped and Line counts only written lines: {"A",
                            // "", "B"} gives Text1 = A, Text2 = B.
                            if (_VersionInfo[i] != "")
                            {
                                objSW.WriteLine("Text" + Line.ToString() + " = " + _VersionInfo[i]);
                                Line++;
                            }
                        }
                    }
                }

                // Canister contents are written in every result file.
                objSW.WriteLine("[CanisterContents]");
                objSW.Write(ICanisters.GetCansStr());

                if (_WriteFeatures)
                {
                    //fill the error list and error array from the queue
                    objSW.WriteLine("[Errorlog]");
                    _ErrorTexts = ErrorQueue.GetErrors();
                    int i = 0;
                    // At most ten error lines, stopping at the first null entry.
                    while ((i < ErrorQueue.MAXERRORQUEUE) && (_ErrorTexts[i] != null))
                    {
                        objSW.WriteLine(_ErrorTexts[i++]);
                    }
                }

                objSW.Close();
            }

            // The flag is set only after the file is closed, so the host sees a complete file.
            UDCPFileIO.SetResultFlag();
        }
    }
}
