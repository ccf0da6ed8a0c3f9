/*
 * Runs UDCPLib inside the test process with TestDriver in place of a driver program, so the
 * parser, folder watcher, auto-clean, install checks, translations, logging, settings variables
 * and grid columns are exercised directly. A static constructor sets up once, in order:
 * InProcess's registry and config, the Canisters, the driver, the watcher on Folder, then the
 * parser. Commands still travel through a DriverRun command folder, and TestDriver answers them at
 * once through UDCP.Callback. Its AutoClean can be held open to test aborts. Tests in one xUnit
 * collection run one after another, which keeps tests sharing this process-wide state from
 * overlapping.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using JaltaVan.Deco.UDCP.Components;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Interface;
using JaltaVan.Deco.UDCP.Logging;
using JaltaVan.Deco.UDCP.Manual.Common;
using Xunit;

namespace JaltaVan.Deco.UDCP.Tests
{
    /// <summary>
    /// A driver program's part, handed to the library through UDCP.SetDriver: it answers at once,
    /// and its auto-clean runs until it is aborted when FinishAutoClean is off.
    /// </summary>
    internal sealed class TestDriver : IUDCPInterface
    {
        /// <summary>
        /// Set on each AutoClean call so tests can wait for a clean to start; being auto-reset,
        /// each successful wait consumes one start.
        /// </summary>
        internal readonly AutoResetEvent AutoCleanStarted = new AutoResetEvent(false);
        /// <summary>
        /// When false, AutoClean returns without reporting, leaving the clean open until
        /// AbortAutoClean. It is volatile because the test thread changes it while another thread
        /// may call AutoClean.
        /// </summary>
        internal volatile bool FinishAutoClean = true;
        /// <summary>
        /// Counts AbortAutoClean calls, which the test expects to be exactly one.
        /// </summary>
        internal int AutoCleanAborts;

        public int CanisterCount { get { return 4; } }
        public decimal PurgeAmount { get { return 0; } }
        public void GetConfig() { }
        /// <summary>
        /// Reports the first dispense command's amount as dispensed with result 0, with no delay.
        /// </summary>
        public void Dispense() { UDCP.Callback.OnDispense(0, UDCP.Callback.CMD.GetDispenseCommand(0).Amount); }
        public void Reset() { UDCP.Callback.OnReset(0); }
        public void HardReset() { }
        public void GetFeatures() { }
        public void GetCanisterSize() { }
        public void GetPumpCount() { }
        public void GetCanisterCount() { }
        public void GetVersionInfo() { }
        public void Purge() { }
        public void Clean() { }
        public void FillCanister_Prepare() { }
        public void ShowServiceWindow() { }
        public void Abort() { }
        public void Confirm() { }

        public void AutoClean()
        {
            AutoCleanStarted.Set();
            // Reports result 0 together with the cleaner's canister flags, which lets the library
            // clear the dirty canisters.
            if (FinishAutoClean) UDCP.Callback.OnAutoClean(0, UDCP.Callback.AutoCleaner.Canisters);
        }

        public void AbortAutoClean()
        {
            AutoCleanAborts++;
            // Reports result 5, ending the clean that was left open.
            UDCP.Callback.OnAutoClean(5, UDCP.Callback.AutoCleaner.Canisters);
        }
    }

    /// <summary>
    /// UDCPLib's calls for other drivers, in this process with a driver of the test's own.
    /// </summary>
    [Collection("InProcess")]
    public class LibraryTests
    {
        private static readonly TestDriver Driver = new TestDriver();
        private static readonly Canisters Cans;
        /// <summary>
        /// Two command folders; InstallServerAndRunningApp moves the watcher to OtherFolder and
        /// back again.
        /// </summary>
        private static readonly DriverRun Folder = new DriverRun(), OtherFolder = new DriverRun();

        static LibraryTests()
        {
            // InProcess.Init runs first, so that its one-time registry and config setup is done
            // before Canisters is built and the driver, watcher and parser are set.
            InProcess.Init();
            Cans = new Canisters();
            UDCP.SetDriver(Driver);
            Watch(Folder);
            UDCP.InitParser();
        }

        /// <summary>
        /// Points the command path and the folder watcher at a folder.
        /// </summary>
        private static void Watch(DriverRun Run)
        {
            UDCPConfig.CommandPath.Value = Run.Commands;
            UDCPConfig.ChangeRunningApp();
        }

        [Fact]
        public void AutoCleanAfterDispenseAndItsAborts()
        {
            // Back to Folder and the internal culture, whatever an earlier test left behind.
            Watch(Folder);
            Culture.SetInternalCulture();
            // Canister 1 (index 0) is enabled so that @CNX 1 can dispense.
            Cans[0].Enabled.Value = true;

            // A dispense leaves canister 1 dirty; the clean runs after the delay and clears it.
            UDCP.Callback.AutoCleaner.SwitchOn(300);
            Assert.Equal("0", DriverRun.Value(Folder.Send("@CNX 1 1"), "Result"));
            Assert.True(Driver.AutoCleanStarted.WaitOne(5000));
            // The cleaner marks canister 1 (index 0) as the one to clean.
            Assert.True(UDCP.Callback.AutoCleaner.Canisters[0]);
            DriverRun.WaitFor(() => !Cans[0].Dirty.Value, 5);

            // A new command while the clean waits cancels it; the next one starts from that command.
            UDCP.Callback.AutoCleaner.SwitchOn(2500);
            // Worked timing: the dispense starts a 2500 ms delay. At about 1500 ms the RESET
            // cancels it and starts a new 2500 ms delay. The 1800 ms wait then passes the first
            // deadline with no start, and the 3000 ms wait catches the clean at about 4000 ms.
            Folder.Send("@CNX 1 1");
            Thread.Sleep(1500);
            Folder.Send("@EXT RESET");
            Assert.False(Driver.AutoCleanStarted.WaitOne(1800));
            Assert.True(Driver.AutoCleanStarted.WaitOne(3000));

            // A new command while the clean runs aborts it through the driver.
            Driver.FinishAutoClean = false;
            // The clean now starts 100 ms after the dispense and stays open, because
            // FinishAutoClean is off.
            UDCP.Callback.AutoCleaner.SwitchOn(100);
            Folder.Send("@CNX 1 1");
            Assert.True(Driver.AutoCleanStarted.WaitOne(5000));
            // RESET arrives while the clean is open; the library calls AbortAutoClean once, which
            // reports 5, and the reset itself still ends with 0.
            Assert.Equal("0", DriverRun.Value(Folder.Send("@EXT RESET"), "Result"));
            Assert.Equal(1, Driver.AutoCleanAborts);
            // Restored so that later cleans finish again.
            Driver.FinishAutoClean = true;

            // Switched off, a dirty canister is not cleaned.
            UDCP.Callback.AutoCleaner.SwitchOff();
            Folder.Send("@CNX 1 1");
            Assert.False(Driver.AutoCleanStarted.WaitOne(1500));
        }

        [Fact]
        public void InstallServerAndRunningApp()
        {
            // Before a server is named, neither flag is set.
            Assert.False(UDCPConfig.ServerRunning);
            Assert.False(UDCPConfig.LaunchedByServer);

            string InstallFolder = Path.Combine(InProcess.Dir, "Installed");
            // Installed holds only while DispenserFamily and ClientUDCPVersion match the install:
            // family 200 or version 2 each make it false, and both are set back afterwards.
            UDCPConfig.InstallUDCPDriver(InstallFolder, "100");
            Assert.True(UDCPConfig.Installed);
            UDCPConfig.DispenserFamily.Value = "200";
            Assert.False(UDCPConfig.Installed);
            UDCPConfig.DispenserFamily.Value = "100";
            UDCPConfig.ClientUDCPVersion.Value = "2";
            Assert.False(UDCPConfig.Installed);
            UDCPConfig.ClientUDCPVersion.Value = "1";

            // The test host's parent, read from /proc, recorded as the server.
            string Stat = File.ReadAllText("/proc/self/stat");
            // /proc/self/stat reads "pid (name) state ppid ...", and the name may contain spaces
            // or parentheses. The text is cut two characters after the last ')', which leaves
            // "state ppid ...", so field 1 is the parent's pid.
            int Parent = int.Parse(Stat.Substring(Stat.LastIndexOf(')') + 2).Split(' ')[1]);
            UDCPConfig.Server.Value = Process.GetProcessById(Parent).ProcessName + ".exe";
            Assert.True(UDCPConfig.ServerRunning);
            Assert.True(UDCPConfig.LaunchedByServer);

            // The watcher follows the command path to the other folder.
            Watch(OtherFolder);
            // A command in OtherFolder is answered after the switch, and Folder is restored for
            // the other tests.
            Assert.Equal("0", DriverRun.Value(OtherFolder.Send("@EXT RESET"), "Result"));
            Watch(Folder);
        }

        [Fact]
        public void TranslationLanguages()
        {
            // A new language column starts with the default text, so row 40 reads Place the can.
            // before it is changed.
            Translation.AddLanguage("Dutch");
            DataRow Row = Translation.Translations.Select("TransID = 40")[0];
            Assert.Equal("Place the can.", Row["Dutch"]);
            Row["Dutch"] = "Plaats het blik.";
            Translation.SetLanguage("Dutch");
            Assert.Equal("Plaats het blik.", Translation.Get(40));
            // An unknown ID gives an empty string.
            Assert.Equal("", Translation.Get(9999));

            Translation.Save();
            var Saved = new DataSet();
            Saved.ReadXml(Path.Combine(InProcess.Dir, "Translations.xml"));
            // Saved with its schema, so the table and its column types survive even when it is empty.
            Assert.Equal(typeof(long), Saved.Tables["Translations"].Columns["TransID"].DataType);
            // TransID is compared with a quoted value, which DataTable.Select converts to the
            // column's long type.
            Assert.Equal("Plaats het blik.", Saved.Tables["Translations"].Select("TransID = '40'")[0]["Dutch"]);

            Translation.SetLanguage("Klingon");
            // An unknown language falls back to the default text.
            Assert.Equal("Place the can.", Translation.Get(40));
            // Deleting Default is refused, while Dutch is removed.
            Translation.DeleteLanguage("Default");
            Translation.DeleteLanguage("Dutch");
            Assert.True(Translation.Translations.Columns.Contains("Default"));
            Assert.False(Translation.Translations.Columns.Contains("Dutch"));
        }

        [Fact]
        public void LogLevelAndRotation()
        {
            string LogFile = Path.Combine(InProcess.Dir, "rotation.log");
            // Log file, 400 size limit and level 1 are written before StartLog opens the log with
            // them.
            RegistryIO.WriteDriverKey("LogFile", LogFile);
            RegistryIO.WriteDriverKey("LogSize", 400);
            RegistryIO.WriteDriverKey("LogLevel", 1);
            try
            {
                UDCP.StartLog();
                // An entry with level 2, above the set level 1, is left out.
                Log.Write(new LogEntry(2, "TEST", "LEFT OUT", ""));
                Log.Write(new LogEntry(1, "TEST", "KEPT", ""));
                string Text = ReadShared(LogFile);
                Assert.Contains("KEPT", Text);
                Assert.DoesNotContain("LEFT OUT", Text);

                // Five 80-character entries pass the 400 limit, so the log rotates: the old text
                // with KEPT moves to the .bak file and the new log starts without it.
                for (int i = 0; i < 5; i++)
                    Log.Write(new LogEntry(1, "TEST", "FILL", new string('x', 80)));
                Assert.Contains("KEPT", ReadShared(Path.ChangeExtension(LogFile, ".bak")));
                Assert.DoesNotContain("KEPT", ReadShared(LogFile));
            }
            finally
            {
                // NoLog is called in finally so that even a failure here stops logging into this
                // file before later tests run.
                UDCP.NoLog();
            }
        }

        private static string ReadShared(string FileName)
        {
            // FileShare.ReadWrite lets the file be read while the logger keeps it open for
            // writing.
            using (var Reader = new StreamReader(new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return Reader.ReadToEnd();
        }

        [Fact]
        public void SettingsVariables()
        {
            // A fresh name on every run, so values stored by earlier runs cannot satisfy the
            // checks.
            string Name = "Test" + Guid.NewGuid().ToString("N");
            var List = new DriverArrayVariable(Name + "List");
            // Adding Port again replaces its value in place. Portal, whose name starts with Port,
            // stays a separate entry, and entries read back as "name = value".
            List.Add("Portal", "1");
            List.Add("Port", "3");
            List.Add("Speed", "12");
            List.Add("Port", "4");
            Assert.Equal(new[] { "Portal = 1", "Port = 4", "Speed = 12" }, List.Value);
            // A new instance on the same name reads the stored entry.
            Assert.Equal("4", new DriverArrayVariable(Name + "List").ReadEntry("Port"));
            // An IniVariable with nothing stored prints as an empty string.
            Assert.Equal("", new IniVariable<string>(Name + "Missing").ToString());

            new DriverVariable<int>(Name + "Stored").Value = 7;
            // A stored value wins over the default given to a later instance.
            Assert.Equal(7, new DriverVariable<int>(Name + "Stored", 5).Value);
            Assert.Equal(7, RegistryIO.ReadDriverKey(Name + "Stored"));
            // With nothing stored the default is used and is also written to the registry.
            Assert.Equal(5, new DriverVariable<int>(Name + "New", 5).Value);
            Assert.Equal(5, RegistryIO.ReadDriverKey(Name + "New"));
        }

        [Fact]
        public void GridColumnsCommitEdits()
        {
            // RunUi runs the grid on an STA thread of its own and rethrows here any failure from
            // it.
            InProcess.RunUi(() =>
            {
                var Table = new DataTable("Cans");
                Table.Columns.Add("Amount", typeof(decimal));
                Table.Columns.Add("Name", typeof(string));
                Table.Rows.Add(1M, "WT1");
                Table.Rows.Add(DBNull.Value, "WT2");
                var Amount = new DataGridNumericUpDownColumn { MappingName = "Amount" };
                var Name = new DataGridMyTextBoxColumn { MappingName = "Name" };
                var Style = new DataGridTableStyle { MappingName = "Cans" };
                Style.GridColumnStyles.AddRange(new DataGridColumnStyle[] { Amount, Name });
                var Grid = new DataGrid { Dock = DockStyle.Fill };
                Grid.TableStyles.Add(Style);
                using (var Form = new Form())
                {
                    Form.Controls.Add(Grid);
                    Grid.DataSource = Table;
                    Form.Show();

                    // Each edit selects the cell, sets the column's editor and ends the edit with
                    // abort false, which commits the value to the row.
                    Grid.CurrentCell = new DataGridCell(0, 0);
                    Amount.Value = 7.5M;
                    Grid.EndEdit(Amount, 0, false);
                    Grid.CurrentCell = new DataGridCell(0, 1);
                    Name.Text = "RED";
                    Grid.EndEdit(Name, 0, false);

                    // A database null is edited from 0; a read-only grid shows no editor.
                    Grid.CurrentCell = new DataGridCell(1, 0);
                    Amount.Value = 2M;
                    Grid.EndEdit(Amount, 1, false);
                    Grid.ReadOnly = true;
                    Grid.CurrentCell = new DataGridCell(0, 0);
                    Assert.False(Amount.NumericUpDown.Visible);
                }
                // Checked after the form is disposed: the edits reached the DataTable itself.
                Assert.Equal(7.5M, Table.Rows[0]["Amount"]);
                Assert.Equal("RED", Table.Rows[0]["Name"]);
                Assert.Equal(2M, Table.Rows[1]["Amount"]);
            });
        }
    }
}
