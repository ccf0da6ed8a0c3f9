/*
 * These tests drive the service window inside this process. Each test runs in InProcess.RunUi and,
 * where it needs known values, first writes settings through CFGManual and Canisters. It then
 * opens the window and reads or sets its private controls and fields through reflection. Finally
 * it checks either the controls or what the window wrote back to the driver keys and
 * configuration. The Collection attribute keeps these tests from running in parallel with others
 * in the same collection, since they share one settings store.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Manual.Common;
using JaltaVan.Deco.UDCP.Manual.ServiceWindow;
using Xunit;

namespace JaltaVan.Deco.UDCP.Tests
{
    /// <summary>
    /// The service window created as its Program.Main creates it, in this process.
    /// </summary>
    [Collection("InProcess")]
    public class WindowTests
    {
        /// <summary>
        /// Show raises the form's Load event the first time, so the controls are filled from the
        /// stored settings before the test reads them; callers dispose the window through using.
        /// </summary>
        private static ServiceWindow Open(bool Authorized)
        {
            var Window = new ServiceWindow(Authorized);
            Window.Show();
            return Window;
        }

        /// <summary>
        /// Reads a private instance field by name. A misspelt name makes GetField return null, so
        /// the call throws NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        private static T Get<T>(ServiceWindow Window, string Name)
        {
            return (T)typeof(ServiceWindow).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
        }

        /// <summary>
        /// Seeds values that the load, save and canister-count tests check or change. Canister 0
        /// gets a fractional level of 123.4 to exercise rounding, and canisters 1 and 2 start at
        /// 10000 so that small and large edits can be told apart.
        /// </summary>
        private static void StoreSettings()
        {
            CFGManual.Password.Value = "pw";
            CFGManual.CanisterCount.Value = 4;
            CFGManual.Pumps.Value = 2;
            CFGManual.Pump1Char.Value = "L";
            CFGManual.Pump2Size.Value = 40M;
            CFGManual.MRDNotation.Value = 1;
            CFGManual.MinDoseFraction.Value = 0.5M;
            CFGManual.MinDoseAmount.Value = 1M;
            CFGManual.ShotFormat.Value = "0.0 Drops";
            CFGManual.ShotCorrection.Value = 1.5M;
            CFGManual.MessageTrigger.Value = 3;
            CFGManual.ShowStrokes.Value = false;
            CFGManual.ShowCanisters.Value = true;
            // Writing through a Canisters instance persists the values, as the save test shows by
            // reading them back through a fresh instance.
            var Cans = new Canisters();
            Cans[0].ml.Value = 123.4M;
            Cans[1].Colorant.Value = "RED";
            Cans[1].ml.Value = 10000M;
            Cans[2].ml.Value = 10000M;
        }

        [Fact]
        public void LoadFillsControlsAndGrid()
        {
            InProcess.RunUi(() =>
            {
                StoreSettings();
                using (var Window = Open(true))
                {
                    Assert.Equal("pw", Get<TextBox>(Window, "txtPassword").Text);
                    Assert.Equal(4M, Get<NumericUpDown>(Window, "numCanisterCount").Value);
                    Assert.Equal(2M, Get<NumericUpDown>(Window, "numPumps").Value);
                    Assert.Equal("L", Get<TextBox>(Window, "txtPump1Char").Text);
                    Assert.Equal(40M, Get<NumericUpDown>(Window, "numPump2Size").Value);
                    // MRDNotation is shown as the combo box's selected index, so the stored 1
                    // selects the second entry.
                    Assert.Equal(1, Get<ComboBox>(Window, "cmbMRDNotation").SelectedIndex);
                    Assert.Equal(0.5M, Get<NumericUpDown>(Window, "numMinDoseFraction").Value);
                    Assert.Equal(1M, Get<NumericUpDown>(Window, "numMinDoseAmount").Value);
                    Assert.Equal("0.0 Drops", Get<TextBox>(Window, "txtShotFormat").Text);
                    Assert.Equal(1.5M, Get<NumericUpDown>(Window, "numShotCorrection").Value);
                    // MessageTrigger picks one of the numbered radio buttons: the stored 3 checks
                    // chkMessageTrigger3.
                    Assert.True(Get<RadioButton>(Window, "chkMessageTrigger3").Checked);
                    Assert.False(Get<RadioButton>(Window, "chkShowStrokes").Checked);
                    Assert.True(Get<RadioButton>(Window, "chkShowCanisters").Checked);
                    // StoreSettings sets no language, so the combo box shows Default.
                    Assert.Equal("Default", Get<ComboBox>(Window, "cmbLanguages").Text);
                    Assert.Equal(UDCPConfig.CommandPath.Value, Get<TextBox>(Window, "txtFileExchangeFolder").Text);
                    Assert.Equal("100", Get<Label>(Window, "lblDispenserFamily").Text);
                    Assert.Equal(Path.GetFileName(UDCPConfig.Driver.Value), Get<Label>(Window, "lblDriver").Text);

                    DataTable Table = Get<DataTable>(Window, "CanistersTable");
                    Assert.Equal(4, Table.Rows.Count);
                    // The grid shows the level rounded to a whole number: 123.4 appears as 123.
                    Assert.Equal(123M, Table.Rows[0]["Content"]);
                    Assert.Equal("RED", Table.Rows[1]["Colorant"]);
                }
            });
        }

        [Fact]
        public void OkStoresSettingsAndCanisters()
        {
            InProcess.RunUi(() =>
            {
                StoreSettings();
                using (var Window = Open(true))
                {
                    Get<TextBox>(Window, "txtPassword").Text = "new";
                    Get<NumericUpDown>(Window, "numPumps").Value = 1;
                    Get<TextBox>(Window, "txtShotFormat").Text = "0.000 ml";
                    Get<RadioButton>(Window, "chkMessageTrigger0").Checked = true;
                    // Unchecking the volumes button and checking the strokes button must save
                    // ShowStrokes, which is read back below as the integer 1.
                    Get<RadioButton>(Window, "chkShowVolumes").Checked = false;
                    Get<RadioButton>(Window, "chkShowStrokes").Checked = true;
                    Get<NumericUpDown>(Window, "numMinDoseFraction").Value = 0.75M;
                    Get<NumericUpDown>(Window, "numPump1Size").Value = 90M;
                    DataTable Table = Get<DataTable>(Window, "CanistersTable");
                    Table.Rows[1]["Content"] = 500M;
                    Table.Rows[2]["Content"] = 9999M;
                    Table.Rows[2]["Enabled"] = false;
                    // Clicking OK saves the settings; the checks run after the window is disposed.
                    Get<Button>(Window, "btnOk").PerformClick();
                }
                Assert.Equal("new", RegistryIO.ReadDriverKey("Password"));
                Assert.Equal(1, RegistryIO.ReadDriverKey("Pumps"));
                Assert.Equal(0, RegistryIO.ReadDriverKey("MessageTrigger"));
                Assert.Equal(1, RegistryIO.ReadDriverKey("ShowStrokes"));
                // Decimals are stored as text and read back from it.
                Assert.Equal(0.75M, Convert.ToDecimal(RegistryIO.ReadDriverKey("MinDoseFraction")));
                Assert.Equal(90M, Convert.ToDecimal(RegistryIO.ReadDriverKey("Pump1Size")));
                // The shot unit and digit count are derived from the format text "0.000 ml": the
                // unit is ml and the three zeros after the point give 3 digits.
                Assert.Equal("ml", CFGManual.ShotUnit);
                Assert.Equal(3, CFGManual.ShotNumDigits);
                // Shown rounded, 123.4 stays; a change by 1 or less keeps the level, a larger one replaces it.
                var Cans = new Canisters();
                Assert.Equal(123.4M, Cans[0].ml.Value);
                Assert.Equal(500M, Cans[1].ml.Value);
                // Row 2 went from 10000 to 9999, a change of exactly 1, so the stored 10000 is
                // kept while the Enabled flag is still saved.
                Assert.Equal(10000M, Cans[2].ml.Value);
                Assert.False(Cans[2].Enabled.Value);
            });
        }

        [Fact]
        public void CanisterCountAddsAndRemovesRows()
        {
            InProcess.RunUi(() =>
            {
                StoreSettings();
                using (var Window = Open(true))
                {
                    DataTable Table = Get<DataTable>(Window, "CanistersTable");
                    // Raising the count from 4 to 6 appends rows 5 and 6 to the same table
                    // instance.
                    Get<NumericUpDown>(Window, "numCanisterCount").Value = 6;
                    Assert.Equal(6, Table.Rows.Count);
                    // This is the complete default item array of an added row, compared in column
                    // order; its first value is the row number 6.
                    Assert.Equal(new object[] { 6, true, 10000M, 0M, 0M, 10000M, "WT6" }, Table.Rows[5].ItemArray);
                    // Lowering the count to 3 drops rows from the end, so the last remaining row
                    // still has Nr 3.
                    Get<NumericUpDown>(Window, "numCanisterCount").Value = 3;
                    Assert.Equal(3, Table.Rows.Count);
                    Assert.Equal(3, Table.Rows[2]["Nr"]);
                }
            });
        }

        [Fact]
        public void InstallDriverToANewFolder()
        {
            InProcess.RunUi(() =>
            {
                // Install is expected to create this folder.
                string Folder = Path.Combine(InProcess.Dir, "NewCommands");
                using (var Window = Open(true))
                {
                    Get<TextBox>(Window, "txtFileExchangeFolder").Text = Folder;
                    // Install takes its folder from the text box, creates the folder, stores it as
                    // CommandPath and marks the driver as installed.
                    Get<Button>(Window, "btnInstall").PerformClick();
                }
                Assert.True(Directory.Exists(Folder));
                Assert.Equal(Folder, UDCPConfig.CommandPath.Value);
                Assert.True(UDCPConfig.Installed);
            });
        }

        [Fact]
        public void UnauthorizedShowsAccessDeniedOnly()
        {
            InProcess.RunUi(() =>
            {
                using (var Window = Open(false))
                {
                    Assert.True(Get<Panel>(Window, "pnlAccessDenied").Visible);
                    Assert.False(Get<Panel>(Window, "pnlAuthorized").Visible);
                    Assert.False(Get<Button>(Window, "btnCancel").Visible);
                }

                // Started with Authorized by another program than the driver, Program.Main still denies access.
                bool Denied = false;
                // Check is declared before it is assigned so the lambda can unsubscribe itself,
                // which makes it run only once.
                EventHandler Check = null;
                Check = (Sender, Args) =>
                {
                    Application.Idle -= Check;
                    // The window opened earlier was already disposed, so the window started by
                    // Main is expected to be the only open form.
                    var Window = (ServiceWindow)Application.OpenForms[0];
                    Denied = Get<Panel>(Window, "pnlAccessDenied").Visible;
                    Window.Close();
                };
                // The handler is subscribed before Main runs, so it fires from the message loop
                // Main enters. Closing the window lets Invoke return before Denied is checked.
                Application.Idle += Check;
                // Main is non-public and static, so it is reached through reflection and given the
                // argument array containing Authorized.
                typeof(ServiceWindow).Assembly.GetType("JaltaVan.Deco.UDCP.Manual.ServiceWindow.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "Authorized" } });
                Assert.True(Denied);
            });
        }

        [Fact]
        public void WindowPlaceIsKept()
        {
            InProcess.RunUi(() =>
            {
                using (var Window = Open(true))
                {
                    // Closing the window saves its position and size; Left 120 and Height 600 are
                    // read back as integers.
                    Window.SetBounds(120, 80, 700, 600);
                    Window.Close();
                }
                Assert.Equal(120, RegistryIO.ReadDriverKey("ServiceWindowLeft"));
                Assert.Equal(600, RegistryIO.ReadDriverKey("ServiceWindowHeight"));
                using (var Window = Open(true))
                {
                    // A reopened window restores all four saved bounds.
                    Assert.Equal(new System.Drawing.Rectangle(120, 80, 700, 600), Window.Bounds);
                    // A left edge of 50000 lies off screen, so the next opening falls back to the
                    // location (0, 0).
                    Window.Left = 50000;
                    Window.Close();
                }
                using (var Window = Open(true))
                {
                    Assert.Equal(new System.Drawing.Point(0, 0), Window.Location);
                }
            });
        }
    }
}
