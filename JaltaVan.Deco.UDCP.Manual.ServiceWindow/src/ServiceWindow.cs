/*
 * A settings window for the manual dispenser driver. The constructor takes an authorization flag
 * and, when it is false, shows an access-denied panel in place of the tabs. It then builds the
 * column styles for the canister and translation grids and creates persisted variables for the
 * window bounds. Load copies values from CFGManual and UDCPConfig into the controls and fills
 * CanistersTable from Canisters. OK writes the controls back to the config and to the canister
 * objects, then closes, and FormClosing stores the window bounds. CurrentCanisterCount keeps the
 * table's row count in step with numCanisterCount and stays -1 until Load has read the config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using JaltaVan.Deco.UDCP.Config;
using JaltaVan.Deco.UDCP.Manual.Common;
using System.IO;

namespace JaltaVan.Deco.UDCP.Manual.ServiceWindow
{
    public partial class ServiceWindow : Form
    {
        /// <summary>
        /// Set once in the constructor. It decides which panel and whether the Cancel button are
        /// visible, and whether OK asks before leaving with no driver installed.
        /// </summary>
        private bool _Authorized;
        /// <summary>
        /// A value of -1 means Load has not yet filled the table, so numCanisterCount_ValueChanged
        /// ignores changes. After Load it equals the number of rows in CanistersTable.
        /// </summary>
        private int CurrentCanisterCount = -1;

        #region  InitDesignedComponents

        /// <summary>
        /// Each column style is matched to a CanistersTable column by MappingName, so the names
        /// must equal the ColumnName values set in the designer or that column is not shown. Size,
        /// Warn and Content allow whole numbers up to 20000, and Min allows up to 2000.
        /// </summary>
        private void InitializeDataGrid()
        {
            this.DataGridCanisterNrColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            this.DataGridCanisterNrColumn.Format = "";
            this.DataGridCanisterNrColumn.FormatInfo = null;
            this.DataGridCanisterNrColumn.HeaderText = "Nr";
            this.DataGridCanisterNrColumn.MappingName = "Nr";
            this.DataGridCanisterNrColumn.Width = 30;
            this.DataGridCanisterNrColumn.ReadOnly = true;

            this.DataGridEnabledColumn = new System.Windows.Forms.DataGridBoolColumn();
            this.DataGridEnabledColumn.AllowNull = false;
            this.DataGridEnabledColumn.HeaderText = "Enabled";
            this.DataGridEnabledColumn.MappingName = "Enabled";
            this.DataGridEnabledColumn.NullValue = "";
            this.DataGridEnabledColumn.Width = 50;

            this.DataGridSizeColumn = new global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn();
            this.DataGridSizeColumn.HeaderText = "Size (ml)";
            this.DataGridSizeColumn.MappingName = "Size";
            this.DataGridSizeColumn.DecimalPlaces = 0;
            this.DataGridSizeColumn.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.DataGridSizeColumn.Increment = 1;
            this.DataGridSizeColumn.Width = 65;

            this.DataGridMinColumn = new global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn();
            this.DataGridMinColumn.HeaderText = "Min (ml)";
            this.DataGridMinColumn.MappingName = "Min";
            this.DataGridMinColumn.DecimalPlaces = 0;
            this.DataGridMinColumn.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.DataGridMinColumn.Increment = 1;
            this.DataGridMinColumn.Width = 65;

            this.DataGridWarnColumn = new global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn();
            this.DataGridWarnColumn.HeaderText = "Warn (ml)";
            this.DataGridWarnColumn.MappingName = "Warn";
            this.DataGridWarnColumn.DecimalPlaces = 0;
            this.DataGridWarnColumn.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.DataGridWarnColumn.Increment = 1;
            this.DataGridWarnColumn.Width = 65;

            this.DataGridContentColumn = new global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn();
            this.DataGridContentColumn.HeaderText = "Content (ml)";
            this.DataGridContentColumn.MappingName = "Content";
            this.DataGridContentColumn.DecimalPlaces = 0;
            this.DataGridContentColumn.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            this.DataGridContentColumn.Increment = 1;
            this.DataGridContentColumn.Width = 65;

            this.DataGridColorantColumn = new global::JaltaVan.Deco.UDCP.Components.DataGridMyTextBoxColumn();
            this.DataGridColorantColumn.HeaderText = "Colorant";
            this.DataGridColorantColumn.MappingName = "Colorant";
            this.DataGridColorantColumn.Width = 70;

            //
            // canisterTableStyle
            //
            this.CanisterTableStyle.GridColumnStyles.Clear();
            // The order of this array is the left-to-right order of the grid's columns.
            this.CanisterTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.DataGridCanisterNrColumn,
            this.DataGridEnabledColumn,
            this.DataGridSizeColumn,
            this.DataGridMinColumn,
            this.DataGridWarnColumn,
            this.DataGridContentColumn,
            this.DataGridColorantColumn});
        }

        /// <summary>
        /// The ID and Default columns are fixed and read-only. TransColumn starts with an empty
        /// mapping and is later pointed at the selected language's column by the language combo and
        /// the add and delete handlers. The table style applies only while the bound table's name
        /// is Translations.
        /// </summary>
        private void InitializeTranslationGrid()
        {
            this.TransGridIDColumn = new DataGridTextBoxColumn();
            this.TransGridIDColumn.Format = "";
            this.TransGridIDColumn.FormatInfo = null;
            this.TransGridIDColumn.HeaderText = "ID";
            this.TransGridIDColumn.MappingName = "TransID";
            this.TransGridIDColumn.Width = 36;
            this.TransGridIDColumn.ReadOnly = true;

            this.TransDefaultColumn = new DataGridTextBoxColumn();
            this.TransDefaultColumn.HeaderText = "Default";
            this.TransDefaultColumn.MappingName = "Default";
            this.TransDefaultColumn.Width = 210;
            this.TransDefaultColumn.ReadOnly = true;

            this.TransColumn = new DataGridTextBoxColumn();
            this.TransColumn.HeaderText = "";
            this.TransColumn.MappingName = "";
            this.TransColumn.Width = 220;

            this.dtaTranslationGridStyle.GridColumnStyles.Clear();
            this.dtaTranslationGridStyle.MappingName = "Translations";
            this.dtaTranslationGridStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.TransGridIDColumn,
            this.TransDefaultColumn,
            this.TransColumn });

            // Rows can be edited but not added or deleted, so the set of translation IDs is fixed
            // here. ApplyDefaultSort orders the rows by the table's primary key, if it has one.
            this.TransView = new DataView(global::JaltaVan.Deco.UDCP.Config.Translation.Translations);
            this.TransView.AllowNew = false;
            this.TransView.AllowDelete = false;
            this.TransView.AllowEdit = true;
            this.TransView.ApplyDefaultSort = true;
            // Binding the combo to Languages makes each item a language row, shown by its
            // LangName.
            this.cmbLanguages.DataSource = global::JaltaVan.Deco.UDCP.Config.Translation.Languages;
            this.cmbLanguages.DisplayMember = "LangName";

            this.dtaTranslations.DataSource = TransView;

        }

        #endregion

        #region InitializeServiceWindow

        public ServiceWindow(bool Authorized)
        {
            _Authorized = Authorized;
            InitializeComponent();

            // The designer places this panel at a small size near the bottom. Here it is moved and
            // resized to cover exactly the area of pnlAuthorized.
            this.pnlAccessDenied.Top = this.pnlAuthorized.Top;
            this.pnlAccessDenied.Left = this.pnlAuthorized.Left;
            this.pnlAccessDenied.Width = this.pnlAuthorized.Width;
            this.pnlAccessDenied.Height = this.pnlAuthorized.Height;

            // Authorize must run after InitializeComponent because it sets the visibility of
            // designer-created controls.
            Authorize();

            // The array index is the stored MessageTrigger value. Load checks the button at that
            // index, and OK saves the index of the first checked button.
            this.chkMessageTrigger = new System.Windows.Forms.RadioButton[] {
                   this.chkMessageTrigger0,
                   this.chkMessageTrigger1,
                   this.chkMessageTrigger2,
                   this.chkMessageTrigger3};

            InitializeTranslationGrid();

            InitializeDataGrid();
            // Bound again once the column styles are in place, so that the grid paints its rows.
            this.CanisterGrid.DataSource = null;
            this.CanisterGrid.DataSource = this.CanisterDataView;

            // The second argument is the current bound. Load reads the stored Value and
            // FormClosing writes it back.
            this.ServiceWindowTop = new DriverVariable<int>("ServiceWindowTop", this.Top);
            this.ServiceWindowLeft = new DriverVariable<int>("ServiceWindowLeft", this.Left);
            this.ServiceWindowWidth = new DriverVariable<int>("ServiceWindowWidth", this.Width);
            this.ServiceWindowHeight = new DriverVariable<int>("ServiceWindowHeight", this.Height);

            // This raises the designer's default upper limit so the counter can reach the canister
            // maximum.
            this.numCanisterCount.Maximum = ICanisters.MAXCANISTERS;
        }

        private void ServiceWindow_Load(object sender, EventArgs e)
        {
            // OnScreen returns an array holding top first and left second.
            int[] TopLeft = JaltaVan.Deco.UDCP.Components.WindowLocator.OnScreen(this.ServiceWindowTop.Value, this.ServiceWindowLeft.Value);
            this.Top = TopLeft[0];
            this.Left = TopLeft[1];
            this.Width = this.ServiceWindowWidth.Value;
            this.Height = this.ServiceWindowHeight.Value;

            this.txtVersionInfo.Lines = CFGManual.VersionTexts.Value;
            this.txtEnvironmentInfo.Lines = CFGManual.EnvironmentInfo.Value;
            this.txtPassword.Text = CFGManual.Password.Value;
            this.txtFileExchangeFolder.Text = UDCPConfig.CommandPath.Value;

            // This is assigned before CurrentCanisterCount, so the ValueChanged it raises still
            // sees -1 and adds no rows. FillCanisterGrid builds the rows at the end of Load.
            this.numCanisterCount.Value = CFGManual.CanisterCount.Value;
            this.CurrentCanisterCount = CFGManual.CanisterCount.Value;
            this.numMessageLevel.Value   = CFGManual.MessageLevel.Value;
            this.numPumps.Value          = CFGManual.Pumps.Value;
            this.cmbMRDNotation.SelectedIndex = CFGManual.MRDNotation.Value;
            this.txtPump1Char.Text       = CFGManual.Pump1Char.Value;
            this.txtPump2Char.Text       = CFGManual.Pump2Char.Value;
            this.txtPump3Char.Text       = CFGManual.Pump3Char.Value;
            this.numPump1Size.Value      = CFGManual.Pump1Size.Value;
            this.numPump2Size.Value      = CFGManual.Pump2Size.Value;
            this.numPump3Size.Value      = CFGManual.Pump3Size.Value;
            this.numPump1MaxSize.Value   = CFGManual.Pump1MaxSize.Value;
            this.numPump2MaxSize.Value   = CFGManual.Pump2MaxSize.Value;
            this.numPump3MaxSize.Value   = CFGManual.Pump3MaxSize.Value;
            this.numMinDoseFraction.Value = CFGManual.MinDoseFraction.Value;
            this.numMinDoseAmount.Value  = CFGManual.MinDoseAmount.Value;
            this.txtShotFormat.Text      = CFGManual.ShotFormat.Value;
            this.numShotCorrection.Value = CFGManual.ShotCorrection.Value;
            // MessageTrigger is used as an array index, so it must be between 0 and 3.
            this.chkMessageTrigger[CFGManual.MessageTrigger.Value].Checked = true;
            this.chkShowStrokes.Checked  = CFGManual.ShowStrokes.Value;
            this.chkShowCanisters.Checked= CFGManual.ShowCanisters.Value;
            // Setting Text on this drop-down list selects the matching language item. That raises
            // SelectedIndexChanged, which maps TransColumn to the language.
            this.cmbLanguages.Text       = CFGManual.Language.Value;

            this.lblServerUDCPVersion.Text = UDCPConfig.ServerUDCPVersion.Value;
            // An empty version string is shown as "Not Set".
            if (this.lblServerUDCPVersion.Text == "")
                this.lblServerUDCPVersion.Text = "Not Set";
            this.lblActiveUDCPVersion.Text = UDCPConfig.ActiveVersion.Value;
            if (this.lblActiveUDCPVersion.Text == "")
                this.lblActiveUDCPVersion.Text = "Not Set";
            // Only the file name is shown, and the full path goes into the tooltip. An empty path
            // gives an empty name, which is shown as "Not Installed".
            this.lblServer.Text = Path.GetFileName(UDCPConfig.Server.Value);
            tTipServiceWindow.SetToolTip(this.lblServer, UDCPConfig.Server.Value);
            if (this.lblServer.Text == "")
                this.lblServer.Text = "Not Installed";
            this.lblDispenserFamily.Text = CFGManual.DispenserFamily;

            ShowUDCPConfig();
            ShowPumpsConfig();

            FillCanisterGrid();
        }

        #endregion

        /// <summary>
        /// Rows are rebuilt from the first CanisterCount canisters, with Nr = index + 1, so
        /// canister 0 is row Nr 1. Values follow the table's column order. Content is rounded to
        /// whole ml with ties away from zero, so 12.5 becomes 13.
        /// </summary>
        private void FillCanisterGrid()
        {
            Canisters cans = new Canisters();
            CanistersTable.Rows.Clear();
            for (int i = 0; i < CFGManual.CanisterCount.Value; i++)
            {
                Canister can = cans[i];
                CanistersTable.Rows.Add(
                    (i + 1),
                    can.Enabled.Value,
                    can.size_ml.Value,
                    can.min_ml.Value,
                    can.warn_ml.Value,
                    Math.Round(can.ml.Value,0,MidpointRounding.AwayFromZero),
                    can.Colorant.Value);
            }
        }

        #region Events

        #region OK/Cancel

        /// <summary>
        /// The settings are written back even when the user answers No to the prompt. In that case
        /// the window only stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool Close = true;
            if (CFGManual.InstallMode && !UDCPConfig.Installed && this._Authorized && MessageBox.Show("The driver is not installed.\nAre you sure you want to leave?","Exit",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
                Close = false;

            CFGManual.Password.Value = txtPassword.Text;
            CFGManual.CanisterCount.Value = Convert.ToInt32(numCanisterCount.Value);
            CFGManual.MessageLevel.Value = Convert.ToInt32(numMessageLevel.Value);
            CFGManual.Pumps.Value = Convert.ToInt32(numPumps.Value);
            CFGManual.MRDNotation.Value = cmbMRDNotation.SelectedIndex;
            CFGManual.Pump1Char.Value = txtPump1Char.Text;
            CFGManual.Pump2Char.Value = txtPump2Char.Text;
            CFGManual.Pump3Char.Value = txtPump3Char.Text;
            CFGManual.Pump1Size.Value = numPump1Size.Value;
            CFGManual.Pump2Size.Value = numPump2Size.Value;
            CFGManual.Pump3Size.Value = numPump3Size.Value;
            CFGManual.Pump1MaxSize.Value = numPump1MaxSize.Value;
            CFGManual.Pump2MaxSize.Value = numPump2MaxSize.Value;
            CFGManual.Pump3MaxSize.Value = numPump3MaxSize.Value;
            CFGManual.MinDoseFraction.Value = numMinDoseFraction.Value;
            CFGManual.MinDoseAmount.Value = numMinDoseAmount.Value;
            CFGManual.ShotFormat.Value = txtShotFormat.Text;
            CFGManual.ShotCorrection.Value = numShotCorrection.Value;

            int i;
            // The loop stops at the first checked trigger. If none is checked, i finishes at 4.
            for (i = 0; i <= this.chkMessageTrigger.GetUpperBound(0); i++)
            {
                if (this.chkMessageTrigger[i].Checked)
                    break;
            }
            CFGManual.MessageTrigger.Value = i;
            CFGManual.ShowStrokes.Value = chkShowStrokes.Checked;
            CFGManual.ShowCanisters.Value = chkShowCanisters.Checked;

            // This runs after ShotFormat is stored so that the parse sees the new text.
            CFGManual.ParseShotFormat();

            CFGManual.Language.Value = cmbLanguages.Text;
            Translation.Save();

            Canisters cans = new Canisters();
            // Rows are matched to canisters by position. This relies on the rows staying in Nr
            // order with one row per canister, which the count handler keeps by adding and
            // removing only at the end. Sorting is disabled on the grid.
            for (i = 0; i < CFGManual.CanisterCount.Value; i++)
            {
                Canister can = cans[i];
                DataRow can_r = CanistersTable.Rows[i];
                can.Enabled.Value = (bool)can_r[canEnabled];
                can.size_ml.Value = (decimal)can_r[canSize];
                can.min_ml.Value = (decimal)can_r[canMin];
                can.warn_ml.Value = (decimal)can_r[canWarn];
                // The content is written back only when it differs by more than 1 ml, so the
                // whole-ml rounding shown in the grid does not overwrite a stored fraction. For
                // example, stored 250.4 is shown as 250 and is kept, while an edit to 240 differs
                // by 10.4 and is saved.
                if (Math.Abs(can.ml.Value - (decimal)can_r[canContent]) > 1)
                    can.ml.Value = (decimal)can_r[canContent];
                can.Colorant.Value = (string)can_r[canColorant];
            }

            if (Close)
                this.Close();
        }

        /// <summary>
        /// This runs on every close, including Cancel, so the window bounds are saved even when
        /// settings are not.
        /// </summary>
        private void ServiceWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.ServiceWindowTop.Value = this.Top;
            this.ServiceWindowLeft.Value = this.Left;
            this.ServiceWindowWidth.Value = this.Width;
            this.ServiceWindowHeight.Value = this.Height;
        }

        /// <summary>
        /// Closes without writing any settings back.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Toggles between the tab panel and the access-denied panel. The Cancel button is hidden
        /// when access is denied.
        /// </summary>
        private void Authorize()
        {
            if (this._Authorized)
            {
                this.pnlAccessDenied.Visible = false;
                this.pnlAuthorized.Visible = true;
                this.btnCancel.Visible = true;
            }
            else
            {
                this.pnlAccessDenied.Visible = true;
                this.pnlAuthorized.Visible = false;
                this.btnCancel.Visible = false;
            }
        }

        /// <summary>
        /// Rows are added or removed only at the end. For example, going from 3 to 5 appends rows
        /// Nr 4 and 5, built from new Canister(i) after Init(i). Going from 5 to 2 removes the rows
        /// at index 4, 3 and 2. Added rows carry can.ml unrounded.
        /// </summary>
        private void numCanisterCount_ValueChanged(object sender, EventArgs e)
        {
            if (this.CurrentCanisterCount == -1)
                return;

            int newvalue = Convert.ToInt32(this.numCanisterCount.Value);
            if (newvalue > CurrentCanisterCount)
            {
                for (int i = CurrentCanisterCount; i < newvalue; i++)
                {
                    Canister can;
                    can = new Canister(i);
                    can.Init(i);
                    this.CanistersTable.Rows.Add((i + 1), can.Enabled.Value, can.size_ml.Value, can.min_ml.Value, can.warn_ml.Value, can.ml.Value, can.Colorant.Value);
                }
            }
            else if (newvalue < this.CurrentCanisterCount)
            {
                for (int i = this.CurrentCanisterCount; i > newvalue; i--)
                {
                    this.CanistersTable.Rows.RemoveAt(i - 1);
                }
            }
            this.CurrentCanisterCount = newvalue;
        }

        /// <summary>
        /// The designer also wires this to the shot-correction and min-dose-fraction counters. It
        /// only re-evaluates which pump groups are enabled.
        /// </summary>
        private void numPumps_ValueChanged(object sender, EventArgs e)
        {
            ShowPumpsConfig();
        }

        #region UDCP

        /// <summary>
        /// Every mismatch is marked in red: the dispenser family against the configured family, the
        /// client version against the default, the driver path, and the folder text against the
        /// stored CommandPath. The folder and Browse controls are editable only in install mode.
        /// </summary>
        private void ShowUDCPConfig()
        {
            this.txtFileExchangeFolder.Enabled = CFGManual.InstallMode;
            this.btnBrowse.Enabled = CFGManual.InstallMode;

            if (CFGManual.DispenserFamily != UDCPConfig.DispenserFamily.Value.ToString())
                this.lblDispenserFamily.ForeColor = Color.Red;
            else
                this.lblDispenserFamily.ForeColor = Color.Black;

            this.lblClientUDCPVersion.Text = UDCPConfig.ClientUDCPVersion.Value;
            if (UDCPConfig.ClientUDCPVersion.Value != UDCPConfig.defaultClientUDCPVersion)
                this.lblClientUDCPVersion.ForeColor = Color.Red;
            else
                this.lblClientUDCPVersion.ForeColor = Color.Black;

            this.lblDriver.Text = Path.GetFileName(UDCPConfig.Driver.Value);
            tTipServiceWindow.SetToolTip(this.lblDriver, UDCPConfig.Driver.Value);
            // The driver path is compared case-insensitively with UDCP.exe in the application's
            // startup folder.
            if (UDCPConfig.Driver.Value.ToUpper() != Path.Combine(Application.StartupPath, "UDCP.exe").ToUpper())
                this.lblDriver.ForeColor = Color.Red;
            else
                this.lblDriver.ForeColor = Color.Black;

            if (this.txtFileExchangeFolder.Text != UDCPConfig.CommandPath.Value)
                this.txtFileExchangeFolder.ForeColor = Color.Red;
            else
                this.txtFileExchangeFolder.ForeColor = Color.Black;

            // Install is enabled while no driver is installed or while the chosen folder differs
            // from the stored one.
            this.btnInstall.Enabled = !UDCPConfig.Installed || this.txtFileExchangeFolder.Text != UDCPConfig.CommandPath.Value;
        }

        /// <summary>
        /// This is also wired to clicks on the read-only folder text box. Setting Text raises
        /// TextChanged, which refreshes ShowUDCPConfig.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (this.dlgBrowseFolder.ShowDialog() == DialogResult.OK)
                this.txtFileExchangeFolder.Text = this.dlgBrowseFolder.SelectedPath;
        }

        /// <summary>
        /// Installs the driver with the chosen folder and this driver's family, then refreshes the
        /// labels to show the result.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            UDCPConfig.InstallUDCPDriver(this.txtFileExchangeFolder.Text, CFGManual.DispenserFamily);
            ShowUDCPConfig();
        }

        private void txtFileExchangeFolder_TextChanged(object sender, EventArgs e)
        {
            ShowUDCPConfig();
        }

        #endregion

        #region Pumps

        /// <summary>
        /// With 1 pump only Pump3 is enabled, with 2 pumps Pump2 and Pump3 are enabled, and with 3
        /// pumps all three are.
        /// </summary>
        private void ShowPumpsConfig()
        {
            this.grpPump2.Enabled = this.numPumps.Value > 1;
            this.grpPump1.Enabled = this.numPumps.Value > 2;
        }

        /// <summary>
        /// This runs for each radio button that changes. The pump panel is shown only for triggers
        /// 2 and 3, and the max sizes are editable only for trigger 3.
        /// </summary>
        private void chkMessageTrigger_CheckedChanged(object sender, EventArgs e)
        {
            pnlPumpConfig.Visible = chkMessageTrigger2.Checked || chkMessageTrigger3.Checked;
            numPump1MaxSize.Enabled = chkMessageTrigger3.Checked;
            numPump2MaxSize.Enabled = chkMessageTrigger3.Checked;
            numPump3MaxSize.Enabled = chkMessageTrigger3.Checked;
        }

        #endregion

        private void chkAddLanguage_CheckedChanged(object sender, EventArgs e)
        {
            pnlNewLanguage.Visible = chkAddLanguage.Checked;
        }

        /// <summary>
        /// Empty text is ignored. After the language is added, TransColumn is mapped to the new
        /// column and the combo is set to it. Unchecking the toggle then hides the entry panel.
        /// </summary>
        private void btnNewLanguageOK_Click(object sender, EventArgs e)
        {
            if (txtNewLanguage.Text != string.Empty)
            {
                Translation.AddLanguage(txtNewLanguage.Text);
                this.TransColumn.HeaderText = txtNewLanguage.Text;
                this.TransColumn.MappingName = txtNewLanguage.Text;
                cmbLanguages.Text = txtNewLanguage.Text;
                chkAddLanguage.Checked = false;
                txtNewLanguage.Text = string.Empty;
            }
        }

        /// <summary>
        /// The grid's language column is cleared and the combo is switched to Default before the
        /// language is deleted, so the grid no longer shows that column when it is removed.
        /// Switching to Default also disables the delete button.
        /// </summary>
        private void btnDeleteLanguage_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Delete Language",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TransColumn.HeaderText = string.Empty;
                TransColumn.MappingName = string.Empty;
                string language = cmbLanguages.Text;
                cmbLanguages.Text = "Default";
                Translation.DeleteLanguage(language);
            }
        }

        private void cmbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Default entry is matched case-insensitively. It has no editable column and
            // cannot be deleted.
            if (cmbLanguages.Text.ToLower() == "default")
            {
                TransColumn.HeaderText = string.Empty;
                TransColumn.MappingName = string.Empty;
                btnDeleteLanguage.Enabled = false;
            }
            else
            {
                TransColumn.HeaderText = cmbLanguages.Text;
                TransColumn.MappingName = cmbLanguages.Text;
                btnDeleteLanguage.Enabled = true;
            }
        }

        #endregion

    }
}
