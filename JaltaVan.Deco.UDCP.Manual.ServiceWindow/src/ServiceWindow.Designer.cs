using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaltaVan.Deco.UDCP.Config;
using System.Data;

namespace JaltaVan.Deco.UDCP.Manual.ServiceWindow
{
    partial class ServiceWindow : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceWindow));
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlAccessDenied = new System.Windows.Forms.Panel();
            this.lblAccessDenied = new System.Windows.Forms.Label();
            this.pnlAuthorized = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabUDCP = new System.Windows.Forms.TabPage();
            this.btnInstall = new System.Windows.Forms.Button();
            this.lblDriver = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtFileExchangeFolder = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.lblActiveUDCPVersion = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblServerUDCPVersion = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblDispenserFamily = new System.Windows.Forms.Label();
            this.lblClientUDCPVersion = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tabSecurity = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.pnlPumpConfig = new System.Windows.Forms.Panel();
            this.grpPump1 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.numPump1MaxSize = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.numPump1Size = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPump1Char = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numPumps = new System.Windows.Forms.NumericUpDown();
            this.grpPump3 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.numPump3MaxSize = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.numPump3Size = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPump3Char = new System.Windows.Forms.TextBox();
            this.grpPump2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numPump2MaxSize = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.numPump2Size = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPump2Char = new System.Windows.Forms.TextBox();
            this.grpAdvanced = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkShowVolumes = new System.Windows.Forms.RadioButton();
            this.chkShowStrokes = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkShowColorants = new System.Windows.Forms.RadioButton();
            this.chkShowCanisters = new System.Windows.Forms.RadioButton();
            this.numMessageLevel = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbMRDNotation = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkMessageTrigger3 = new System.Windows.Forms.RadioButton();
            this.chkMessageTrigger2 = new System.Windows.Forms.RadioButton();
            this.chkMessageTrigger1 = new System.Windows.Forms.RadioButton();
            this.chkMessageTrigger0 = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.numMinDoseAmount = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.txtShotFormat = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.numShotCorrection = new System.Windows.Forms.NumericUpDown();
            this.numMinDoseFraction = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tabCanisters = new System.Windows.Forms.TabPage();
            this.pnlCanisters = new System.Windows.Forms.Panel();
            this.CanisterGrid = new System.Windows.Forms.DataGrid();
            this.CanisterDataView = new System.Data.DataView();
            this.CanistersTable = new System.Data.DataTable();
            this.canNr = new System.Data.DataColumn();
            this.canEnabled = new System.Data.DataColumn();
            this.canSize = new System.Data.DataColumn();
            this.canMin = new System.Data.DataColumn();
            this.canWarn = new System.Data.DataColumn();
            this.canContent = new System.Data.DataColumn();
            this.canColorant = new System.Data.DataColumn();
            this.CanisterTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.pnlCanTop = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.numCanisterCount = new System.Windows.Forms.NumericUpDown();
            this.tabTranslation = new System.Windows.Forms.TabPage();
            this.pnlTranslateDown = new System.Windows.Forms.Panel();
            this.btnDeleteLanguage = new System.Windows.Forms.Button();
            this.pnlNewLanguage = new System.Windows.Forms.Panel();
            this.btnNewLanguageOK = new System.Windows.Forms.Button();
            this.txtNewLanguage = new System.Windows.Forms.TextBox();
            this.chkAddLanguage = new System.Windows.Forms.CheckBox();
            this.pnlTranslation = new System.Windows.Forms.Panel();
            this.dtaTranslations = new System.Windows.Forms.DataGrid();
            this.dtaTranslationGridStyle = new System.Windows.Forms.DataGridTableStyle();
            this.pnlTranslateUp = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbLanguages = new System.Windows.Forms.ComboBox();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.txtEnvironmentInfo = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtVersionInfo = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label19 = new System.Windows.Forms.Label();
            this.CanisterData = new System.Data.DataSet();
            this.dlgBrowseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tTipServiceWindow = new System.Windows.Forms.ToolTip(this.components);
            this.pnlAccessDenied.SuspendLayout();
            this.pnlAuthorized.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabUDCP.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.pnlPumpConfig.SuspendLayout();
            this.grpPump1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPump1MaxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPump1Size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPumps)).BeginInit();
            this.grpPump3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPump3MaxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPump3Size)).BeginInit();
            this.grpPump2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPump2MaxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPump2Size)).BeginInit();
            this.grpAdvanced.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageLevel)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDoseAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numShotCorrection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDoseFraction)).BeginInit();
            this.tabCanisters.SuspendLayout();
            this.pnlCanisters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CanisterGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanisterDataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanistersTable)).BeginInit();
            this.pnlCanTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCanisterCount)).BeginInit();
            this.tabTranslation.SuspendLayout();
            this.pnlTranslateDown.SuspendLayout();
            this.pnlNewLanguage.SuspendLayout();
            this.pnlTranslation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtaTranslations)).BeginInit();
            this.pnlTranslateUp.SuspendLayout();
            this.tabInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanisterData)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(434, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlAccessDenied
            // 
            this.pnlAccessDenied.Controls.Add(this.lblAccessDenied);
            this.pnlAccessDenied.Location = new System.Drawing.Point(18, 696);
            this.pnlAccessDenied.Name = "pnlAccessDenied";
            this.pnlAccessDenied.Size = new System.Drawing.Size(226, 32);
            this.pnlAccessDenied.TabIndex = 9;
            // 
            // lblAccessDenied
            // 
            this.lblAccessDenied.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccessDenied.Location = new System.Drawing.Point(0, 285);
            this.lblAccessDenied.Name = "lblAccessDenied";
            this.lblAccessDenied.Size = new System.Drawing.Size(526, 67);
            this.lblAccessDenied.TabIndex = 0;
            this.lblAccessDenied.Text = "Access Denied";
            this.lblAccessDenied.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlAuthorized
            // 
            this.pnlAuthorized.Controls.Add(this.tabControl);
            this.pnlAuthorized.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAuthorized.Location = new System.Drawing.Point(0, 0);
            this.pnlAuthorized.Name = "pnlAuthorized";
            this.pnlAuthorized.Size = new System.Drawing.Size(518, 546);
            this.pnlAuthorized.TabIndex = 10;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabUDCP);
            this.tabControl.Controls.Add(this.tabSecurity);
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabCanisters);
            this.tabControl.Controls.Add(this.tabTranslation);
            this.tabControl.Controls.Add(this.tabInfo);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(518, 546);
            this.tabControl.TabIndex = 13;
            // 
            // tabUDCP
            // 
            this.tabUDCP.Controls.Add(this.btnInstall);
            this.tabUDCP.Controls.Add(this.lblDriver);
            this.tabUDCP.Controls.Add(this.label1);
            this.tabUDCP.Controls.Add(this.label17);
            this.tabUDCP.Controls.Add(this.txtFileExchangeFolder);
            this.tabUDCP.Controls.Add(this.lblServer);
            this.tabUDCP.Controls.Add(this.btnBrowse);
            this.tabUDCP.Controls.Add(this.label14);
            this.tabUDCP.Controls.Add(this.lblActiveUDCPVersion);
            this.tabUDCP.Controls.Add(this.label2);
            this.tabUDCP.Controls.Add(this.lblServerUDCPVersion);
            this.tabUDCP.Controls.Add(this.label8);
            this.tabUDCP.Controls.Add(this.lblDispenserFamily);
            this.tabUDCP.Controls.Add(this.lblClientUDCPVersion);
            this.tabUDCP.Controls.Add(this.label10);
            this.tabUDCP.Controls.Add(this.label13);
            this.tabUDCP.Location = new System.Drawing.Point(4, 22);
            this.tabUDCP.Name = "tabUDCP";
            this.tabUDCP.Size = new System.Drawing.Size(510, 520);
            this.tabUDCP.TabIndex = 4;
            this.tabUDCP.Text = "UDCP";
            this.tabUDCP.UseVisualStyleBackColor = true;
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(409, 433);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(93, 41);
            this.btnInstall.TabIndex = 15;
            this.btnInstall.Text = "Install Driver";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // lblDriver
            // 
            this.lblDriver.AutoSize = true;
            this.lblDriver.Location = new System.Drawing.Point(135, 201);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(13, 13);
            this.lblDriver.TabIndex = 14;
            this.lblDriver.Text = "1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "CommandPath:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(14, 201);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "Driver:";
            // 
            // txtFileExchangeFolder
            // 
            this.txtFileExchangeFolder.BackColor = System.Drawing.SystemColors.Window;
            this.txtFileExchangeFolder.Location = new System.Drawing.Point(135, 46);
            this.txtFileExchangeFolder.Name = "txtFileExchangeFolder";
            this.txtFileExchangeFolder.ReadOnly = true;
            this.txtFileExchangeFolder.Size = new System.Drawing.Size(275, 21);
            this.txtFileExchangeFolder.TabIndex = 1;
            this.txtFileExchangeFolder.TextChanged += new System.EventHandler(this.txtFileExchangeFolder_TextChanged);
            this.txtFileExchangeFolder.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(135, 178);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(13, 13);
            this.lblServer.TabIndex = 12;
            this.lblServer.Text = "1";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(416, 46);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(69, 20);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 178);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(43, 13);
            this.label14.TabIndex = 11;
            this.label14.Text = "Server:";
            // 
            // lblActiveUDCPVersion
            // 
            this.lblActiveUDCPVersion.AutoSize = true;
            this.lblActiveUDCPVersion.Location = new System.Drawing.Point(135, 155);
            this.lblActiveUDCPVersion.Name = "lblActiveUDCPVersion";
            this.lblActiveUDCPVersion.Size = new System.Drawing.Size(13, 13);
            this.lblActiveUDCPVersion.TabIndex = 10;
            this.lblActiveUDCPVersion.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "DispenserFamily:";
            // 
            // lblServerUDCPVersion
            // 
            this.lblServerUDCPVersion.AutoSize = true;
            this.lblServerUDCPVersion.Location = new System.Drawing.Point(135, 132);
            this.lblServerUDCPVersion.Name = "lblServerUDCPVersion";
            this.lblServerUDCPVersion.Size = new System.Drawing.Size(13, 13);
            this.lblServerUDCPVersion.TabIndex = 9;
            this.lblServerUDCPVersion.Text = "1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(106, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Client UDCP version:";
            // 
            // lblDispenserFamily
            // 
            this.lblDispenserFamily.AutoSize = true;
            this.lblDispenserFamily.Location = new System.Drawing.Point(135, 86);
            this.lblDispenserFamily.Name = "lblDispenserFamily";
            this.lblDispenserFamily.Size = new System.Drawing.Size(13, 13);
            this.lblDispenserFamily.TabIndex = 8;
            this.lblDispenserFamily.Text = "1";
            // 
            // lblClientUDCPVersion
            // 
            this.lblClientUDCPVersion.AutoSize = true;
            this.lblClientUDCPVersion.Location = new System.Drawing.Point(135, 109);
            this.lblClientUDCPVersion.Name = "lblClientUDCPVersion";
            this.lblClientUDCPVersion.Size = new System.Drawing.Size(13, 13);
            this.lblClientUDCPVersion.TabIndex = 8;
            this.lblClientUDCPVersion.Text = "1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 132);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Server UDCP version:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 155);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(109, 13);
            this.label13.TabIndex = 7;
            this.label13.Text = "Actual UDCP version:";
            // 
            // tabSecurity
            // 
            this.tabSecurity.Controls.Add(this.label7);
            this.tabSecurity.Controls.Add(this.txtPassword);
            this.tabSecurity.Location = new System.Drawing.Point(4, 22);
            this.tabSecurity.Name = "tabSecurity";
            this.tabSecurity.Padding = new System.Windows.Forms.Padding(3);
            this.tabSecurity.Size = new System.Drawing.Size(510, 520);
            this.tabSecurity.TabIndex = 5;
            this.tabSecurity.Text = "Security";
            this.tabSecurity.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(115, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(133, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "ServiceWindow Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(273, 69);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(123, 21);
            this.txtPassword.TabIndex = 3;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.pnlPumpConfig);
            this.tabGeneral.Controls.Add(this.grpAdvanced);
            this.tabGeneral.Controls.Add(this.panel1);
            this.tabGeneral.Controls.Add(this.numMinDoseAmount);
            this.tabGeneral.Controls.Add(this.label9);
            this.tabGeneral.Controls.Add(this.txtShotFormat);
            this.tabGeneral.Controls.Add(this.label28);
            this.tabGeneral.Controls.Add(this.numShotCorrection);
            this.tabGeneral.Controls.Add(this.numMinDoseFraction);
            this.tabGeneral.Controls.Add(this.label27);
            this.tabGeneral.Controls.Add(this.label25);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(510, 520);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "Configuration";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // pnlPumpConfig
            // 
            this.pnlPumpConfig.Controls.Add(this.grpPump1);
            this.pnlPumpConfig.Controls.Add(this.label11);
            this.pnlPumpConfig.Controls.Add(this.numPumps);
            this.pnlPumpConfig.Controls.Add(this.grpPump3);
            this.pnlPumpConfig.Controls.Add(this.grpPump2);
            this.pnlPumpConfig.Location = new System.Drawing.Point(14, 323);
            this.pnlPumpConfig.Name = "pnlPumpConfig";
            this.pnlPumpConfig.Size = new System.Drawing.Size(493, 191);
            this.pnlPumpConfig.TabIndex = 45;
            // 
            // grpPump1
            // 
            this.grpPump1.Controls.Add(this.label26);
            this.grpPump1.Controls.Add(this.numPump1MaxSize);
            this.grpPump1.Controls.Add(this.label23);
            this.grpPump1.Controls.Add(this.numPump1Size);
            this.grpPump1.Controls.Add(this.label5);
            this.grpPump1.Controls.Add(this.txtPump1Char);
            this.grpPump1.Location = new System.Drawing.Point(3, 36);
            this.grpPump1.Name = "grpPump1";
            this.grpPump1.Size = new System.Drawing.Size(482, 42);
            this.grpPump1.TabIndex = 32;
            this.grpPump1.TabStop = false;
            this.grpPump1.Text = "Pump1";
            this.tTipServiceWindow.SetToolTip(this.grpPump1, "Largest Pump Configuration");
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(178, 18);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(85, 13);
            this.label26.TabIndex = 42;
            this.label26.Text = "MRD-L-MaxSize:";
            // 
            // numPump1MaxSize
            // 
            this.numPump1MaxSize.Location = new System.Drawing.Point(270, 16);
            this.numPump1MaxSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPump1MaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPump1MaxSize.Name = "numPump1MaxSize";
            this.numPump1MaxSize.Size = new System.Drawing.Size(49, 21);
            this.numPump1MaxSize.TabIndex = 41;
            this.numPump1MaxSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(341, 18);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(65, 13);
            this.label23.TabIndex = 38;
            this.label23.Text = "MRD-L-Size:";
            // 
            // numPump1Size
            // 
            this.numPump1Size.DecimalPlaces = 2;
            this.numPump1Size.Location = new System.Drawing.Point(412, 16);
            this.numPump1Size.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPump1Size.Name = "numPump1Size";
            this.numPump1Size.Size = new System.Drawing.Size(61, 21);
            this.numPump1Size.TabIndex = 37;
            this.numPump1Size.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "MRD-L-Symbol:";
            // 
            // txtPump1Char
            // 
            this.txtPump1Char.Location = new System.Drawing.Point(95, 15);
            this.txtPump1Char.MaxLength = 50;
            this.txtPump1Char.Name = "txtPump1Char";
            this.txtPump1Char.Size = new System.Drawing.Size(61, 21);
            this.txtPump1Char.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "Pumps:";
            // 
            // numPumps
            // 
            this.numPumps.Location = new System.Drawing.Point(98, 9);
            this.numPumps.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numPumps.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPumps.Name = "numPumps";
            this.numPumps.Size = new System.Drawing.Size(40, 21);
            this.numPumps.TabIndex = 29;
            this.numPumps.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numPumps.ValueChanged += new System.EventHandler(this.numPumps_ValueChanged);
            // 
            // grpPump3
            // 
            this.grpPump3.BackColor = System.Drawing.SystemColors.Control;
            this.grpPump3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpPump3.Controls.Add(this.label29);
            this.grpPump3.Controls.Add(this.numPump3MaxSize);
            this.grpPump3.Controls.Add(this.label18);
            this.grpPump3.Controls.Add(this.numPump3Size);
            this.grpPump3.Controls.Add(this.label3);
            this.grpPump3.Controls.Add(this.txtPump3Char);
            this.grpPump3.Location = new System.Drawing.Point(3, 132);
            this.grpPump3.Name = "grpPump3";
            this.grpPump3.Size = new System.Drawing.Size(482, 42);
            this.grpPump3.TabIndex = 30;
            this.grpPump3.TabStop = false;
            this.grpPump3.Text = "Pump3";
            this.tTipServiceWindow.SetToolTip(this.grpPump3, "Smallest Pump Configuration");
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(178, 17);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(86, 13);
            this.label29.TabIndex = 36;
            this.label29.Text = "MRD-S-MaxSize:";
            // 
            // numPump3MaxSize
            // 
            this.numPump3MaxSize.Location = new System.Drawing.Point(270, 15);
            this.numPump3MaxSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPump3MaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPump3MaxSize.Name = "numPump3MaxSize";
            this.numPump3MaxSize.Size = new System.Drawing.Size(49, 21);
            this.numPump3MaxSize.TabIndex = 35;
            this.numPump3MaxSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(341, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(66, 13);
            this.label18.TabIndex = 36;
            this.label18.Text = "MRD-S-Size:";
            // 
            // numPump3Size
            // 
            this.numPump3Size.DecimalPlaces = 2;
            this.numPump3Size.Location = new System.Drawing.Point(412, 15);
            this.numPump3Size.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPump3Size.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numPump3Size.Name = "numPump3Size";
            this.numPump3Size.Size = new System.Drawing.Size(61, 21);
            this.numPump3Size.TabIndex = 35;
            this.numPump3Size.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "MRD-S-Symbol:";
            // 
            // txtPump3Char
            // 
            this.txtPump3Char.Location = new System.Drawing.Point(95, 15);
            this.txtPump3Char.MaxLength = 50;
            this.txtPump3Char.Name = "txtPump3Char";
            this.txtPump3Char.Size = new System.Drawing.Size(61, 21);
            this.txtPump3Char.TabIndex = 0;
            // 
            // grpPump2
            // 
            this.grpPump2.Controls.Add(this.label12);
            this.grpPump2.Controls.Add(this.numPump2MaxSize);
            this.grpPump2.Controls.Add(this.label22);
            this.grpPump2.Controls.Add(this.numPump2Size);
            this.grpPump2.Controls.Add(this.label4);
            this.grpPump2.Controls.Add(this.txtPump2Char);
            this.grpPump2.Location = new System.Drawing.Point(3, 84);
            this.grpPump2.Name = "grpPump2";
            this.grpPump2.Size = new System.Drawing.Size(482, 42);
            this.grpPump2.TabIndex = 31;
            this.grpPump2.TabStop = false;
            this.grpPump2.Text = "Pump2";
            this.tTipServiceWindow.SetToolTip(this.grpPump2, "Middle Pump Configuration");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(178, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 40;
            this.label12.Text = "MRD-M-MaxSize:";
            // 
            // numPump2MaxSize
            // 
            this.numPump2MaxSize.Location = new System.Drawing.Point(270, 15);
            this.numPump2MaxSize.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPump2MaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPump2MaxSize.Name = "numPump2MaxSize";
            this.numPump2MaxSize.Size = new System.Drawing.Size(49, 21);
            this.numPump2MaxSize.TabIndex = 39;
            this.numPump2MaxSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(341, 17);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(68, 13);
            this.label22.TabIndex = 38;
            this.label22.Text = "MRD-M-Size:";
            // 
            // numPump2Size
            // 
            this.numPump2Size.DecimalPlaces = 2;
            this.numPump2Size.Location = new System.Drawing.Point(412, 15);
            this.numPump2Size.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPump2Size.Name = "numPump2Size";
            this.numPump2Size.Size = new System.Drawing.Size(61, 21);
            this.numPump2Size.TabIndex = 37;
            this.numPump2Size.Value = new decimal(new int[] {
            48,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "MRD-M-Symbol:";
            // 
            // txtPump2Char
            // 
            this.txtPump2Char.Location = new System.Drawing.Point(95, 14);
            this.txtPump2Char.MaxLength = 50;
            this.txtPump2Char.Name = "txtPump2Char";
            this.txtPump2Char.Size = new System.Drawing.Size(61, 21);
            this.txtPump2Char.TabIndex = 0;
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.Controls.Add(this.label21);
            this.grpAdvanced.Controls.Add(this.panel2);
            this.grpAdvanced.Controls.Add(this.panel3);
            this.grpAdvanced.Controls.Add(this.numMessageLevel);
            this.grpAdvanced.Controls.Add(this.label16);
            this.grpAdvanced.Controls.Add(this.cmbMRDNotation);
            this.grpAdvanced.Location = new System.Drawing.Point(17, 175);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(482, 96);
            this.grpAdvanced.TabIndex = 44;
            this.grpAdvanced.TabStop = false;
            this.grpAdvanced.Text = "Advanced (Invisible)";
            this.grpAdvanced.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(81, 13);
            this.label21.TabIndex = 28;
            this.label21.Text = "Message Level:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkShowVolumes);
            this.panel2.Controls.Add(this.chkShowStrokes);
            this.panel2.Location = new System.Drawing.Point(364, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(109, 51);
            this.panel2.TabIndex = 42;
            // 
            // chkShowVolumes
            // 
            this.chkShowVolumes.AutoSize = true;
            this.chkShowVolumes.Location = new System.Drawing.Point(8, 26);
            this.chkShowVolumes.Name = "chkShowVolumes";
            this.chkShowVolumes.Size = new System.Drawing.Size(93, 17);
            this.chkShowVolumes.TabIndex = 0;
            this.chkShowVolumes.Text = "Show Volumes";
            this.chkShowVolumes.UseVisualStyleBackColor = true;
            // 
            // chkShowStrokes
            // 
            this.chkShowStrokes.AutoSize = true;
            this.chkShowStrokes.Checked = true;
            this.chkShowStrokes.Location = new System.Drawing.Point(8, 3);
            this.chkShowStrokes.Name = "chkShowStrokes";
            this.chkShowStrokes.Size = new System.Drawing.Size(98, 17);
            this.chkShowStrokes.TabIndex = 0;
            this.chkShowStrokes.TabStop = true;
            this.chkShowStrokes.Text = "Show #Strokes";
            this.chkShowStrokes.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkShowColorants);
            this.panel3.Controls.Add(this.chkShowCanisters);
            this.panel3.Location = new System.Drawing.Point(190, 18);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(165, 51);
            this.panel3.TabIndex = 43;
            // 
            // chkShowColorants
            // 
            this.chkShowColorants.AutoSize = true;
            this.chkShowColorants.Checked = true;
            this.chkShowColorants.Location = new System.Drawing.Point(3, 26);
            this.chkShowColorants.Name = "chkShowColorants";
            this.chkShowColorants.Size = new System.Drawing.Size(154, 17);
            this.chkShowColorants.TabIndex = 0;
            this.chkShowColorants.TabStop = true;
            this.chkShowColorants.Text = "Show Canister + Colorants";
            this.chkShowColorants.UseVisualStyleBackColor = true;
            // 
            // chkShowCanisters
            // 
            this.chkShowCanisters.AutoSize = true;
            this.chkShowCanisters.Location = new System.Drawing.Point(3, 3);
            this.chkShowCanisters.Name = "chkShowCanisters";
            this.chkShowCanisters.Size = new System.Drawing.Size(119, 17);
            this.chkShowCanisters.TabIndex = 0;
            this.chkShowCanisters.TabStop = true;
            this.chkShowCanisters.Text = "Show Canister Only";
            this.chkShowCanisters.UseVisualStyleBackColor = true;
            // 
            // numMessageLevel
            // 
            this.numMessageLevel.Location = new System.Drawing.Point(95, 20);
            this.numMessageLevel.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMessageLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMessageLevel.Name = "numMessageLevel";
            this.numMessageLevel.Size = new System.Drawing.Size(40, 21);
            this.numMessageLevel.TabIndex = 29;
            this.tTipServiceWindow.SetToolTip(this.numMessageLevel, "This controls the number of messages sent to the server:\r\n1 = All Messages \r\n5 =" +
        " Least possible messages");
            this.numMessageLevel.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(84, 13);
            this.label16.TabIndex = 31;
            this.label16.Text = "MRD - Notation:";
            // 
            // cmbMRDNotation
            // 
            this.cmbMRDNotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMRDNotation.FormattingEnabled = true;
            this.cmbMRDNotation.Items.AddRange(new object[] {
            "Prefix",
            "Postfix"});
            this.cmbMRDNotation.Location = new System.Drawing.Point(95, 53);
            this.cmbMRDNotation.Name = "cmbMRDNotation";
            this.cmbMRDNotation.Size = new System.Drawing.Size(61, 21);
            this.cmbMRDNotation.TabIndex = 34;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkMessageTrigger3);
            this.panel1.Controls.Add(this.chkMessageTrigger2);
            this.panel1.Controls.Add(this.chkMessageTrigger1);
            this.panel1.Controls.Add(this.chkMessageTrigger0);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Location = new System.Drawing.Point(17, 85);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(482, 84);
            this.panel1.TabIndex = 41;
            // 
            // chkMessageTrigger3
            // 
            this.chkMessageTrigger3.AutoSize = true;
            this.chkMessageTrigger3.Location = new System.Drawing.Point(82, 54);
            this.chkMessageTrigger3.Name = "chkMessageTrigger3";
            this.chkMessageTrigger3.Size = new System.Drawing.Size(100, 17);
            this.chkMessageTrigger3.TabIndex = 5;
            this.chkMessageTrigger3.TabStop = true;
            this.chkMessageTrigger3.Text = "Per Pump / Max";
            this.chkMessageTrigger3.UseVisualStyleBackColor = true;
            this.chkMessageTrigger3.CheckedChanged += new System.EventHandler(this.chkMessageTrigger_CheckedChanged);
            // 
            // chkMessageTrigger2
            // 
            this.chkMessageTrigger2.AutoSize = true;
            this.chkMessageTrigger2.Location = new System.Drawing.Point(82, 31);
            this.chkMessageTrigger2.Name = "chkMessageTrigger2";
            this.chkMessageTrigger2.Size = new System.Drawing.Size(70, 17);
            this.chkMessageTrigger2.TabIndex = 4;
            this.chkMessageTrigger2.TabStop = true;
            this.chkMessageTrigger2.Text = "Per Pump";
            this.chkMessageTrigger2.UseVisualStyleBackColor = true;
            this.chkMessageTrigger2.CheckedChanged += new System.EventHandler(this.chkMessageTrigger_CheckedChanged);
            // 
            // chkMessageTrigger1
            // 
            this.chkMessageTrigger1.AutoSize = true;
            this.chkMessageTrigger1.Location = new System.Drawing.Point(190, 8);
            this.chkMessageTrigger1.Name = "chkMessageTrigger1";
            this.chkMessageTrigger1.Size = new System.Drawing.Size(134, 17);
            this.chkMessageTrigger1.TabIndex = 3;
            this.chkMessageTrigger1.TabStop = true;
            this.chkMessageTrigger1.Text = "Per Canister (Invisible)";
            this.chkMessageTrigger1.UseVisualStyleBackColor = true;
            this.chkMessageTrigger1.Visible = false;
            this.chkMessageTrigger1.CheckedChanged += new System.EventHandler(this.chkMessageTrigger_CheckedChanged);
            // 
            // chkMessageTrigger0
            // 
            this.chkMessageTrigger0.AutoSize = true;
            this.chkMessageTrigger0.Location = new System.Drawing.Point(82, 8);
            this.chkMessageTrigger0.Name = "chkMessageTrigger0";
            this.chkMessageTrigger0.Size = new System.Drawing.Size(79, 17);
            this.chkMessageTrigger0.TabIndex = 2;
            this.chkMessageTrigger0.TabStop = true;
            this.chkMessageTrigger0.Text = "Total Shots";
            this.chkMessageTrigger0.UseVisualStyleBackColor = true;
            this.chkMessageTrigger0.CheckedChanged += new System.EventHandler(this.chkMessageTrigger_CheckedChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 10);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(58, 13);
            this.label24.TabIndex = 1;
            this.label24.Text = "Messages:";
            // 
            // numMinDoseAmount
            // 
            this.numMinDoseAmount.DecimalPlaces = 2;
            this.numMinDoseAmount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numMinDoseAmount.Location = new System.Drawing.Point(159, 43);
            this.numMinDoseAmount.Name = "numMinDoseAmount";
            this.numMinDoseAmount.Size = new System.Drawing.Size(59, 21);
            this.numMinDoseAmount.TabIndex = 38;
            this.numMinDoseAmount.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 13);
            this.label9.TabIndex = 37;
            this.label9.Text = "Minimum Dose Amount:";
            // 
            // txtShotFormat
            // 
            this.txtShotFormat.Location = new System.Drawing.Point(386, 42);
            this.txtShotFormat.MaxLength = 50;
            this.txtShotFormat.Name = "txtShotFormat";
            this.txtShotFormat.Size = new System.Drawing.Size(104, 21);
            this.txtShotFormat.TabIndex = 36;
            this.txtShotFormat.Text = "0.000 Shots";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(284, 45);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(70, 13);
            this.label28.TabIndex = 35;
            this.label28.Text = "Shot Format:";
            // 
            // numShotCorrection
            // 
            this.numShotCorrection.DecimalPlaces = 7;
            this.numShotCorrection.Increment = new decimal(new int[] {
            1,
            0,
            0,
            458752});
            this.numShotCorrection.Location = new System.Drawing.Point(407, 17);
            this.numShotCorrection.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            458752});
            this.numShotCorrection.Name = "numShotCorrection";
            this.numShotCorrection.Size = new System.Drawing.Size(83, 21);
            this.numShotCorrection.TabIndex = 29;
            this.numShotCorrection.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numShotCorrection.ValueChanged += new System.EventHandler(this.numPumps_ValueChanged);
            // 
            // numMinDoseFraction
            // 
            this.numMinDoseFraction.DecimalPlaces = 2;
            this.numMinDoseFraction.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numMinDoseFraction.Location = new System.Drawing.Point(159, 17);
            this.numMinDoseFraction.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            655360});
            this.numMinDoseFraction.Name = "numMinDoseFraction";
            this.numMinDoseFraction.Size = new System.Drawing.Size(59, 21);
            this.numMinDoseFraction.TabIndex = 29;
            this.numMinDoseFraction.Value = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numMinDoseFraction.ValueChanged += new System.EventHandler(this.numPumps_ValueChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(284, 19);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(86, 13);
            this.label27.TabIndex = 28;
            this.label27.Text = "Shot Correction:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(23, 19);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(120, 13);
            this.label25.TabIndex = 28;
            this.label25.Text = "Minimum Dose Fraction:";
            // 
            // tabCanisters
            // 
            this.tabCanisters.Controls.Add(this.pnlCanisters);
            this.tabCanisters.Controls.Add(this.pnlCanTop);
            this.tabCanisters.Location = new System.Drawing.Point(4, 22);
            this.tabCanisters.Name = "tabCanisters";
            this.tabCanisters.Padding = new System.Windows.Forms.Padding(3);
            this.tabCanisters.Size = new System.Drawing.Size(510, 520);
            this.tabCanisters.TabIndex = 2;
            this.tabCanisters.Text = "Canisters";
            this.tabCanisters.UseVisualStyleBackColor = true;
            // 
            // pnlCanisters
            // 
            this.pnlCanisters.Controls.Add(this.CanisterGrid);
            this.pnlCanisters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCanisters.Location = new System.Drawing.Point(3, 44);
            this.pnlCanisters.Name = "pnlCanisters";
            this.pnlCanisters.Size = new System.Drawing.Size(504, 473);
            this.pnlCanisters.TabIndex = 6;
            // 
            // CanisterGrid
            // 
            this.CanisterGrid.AllowNavigation = false;
            this.CanisterGrid.AllowSorting = false;
            this.CanisterGrid.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.CanisterGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.CanisterGrid.BackgroundColor = System.Drawing.Color.Silver;
            this.CanisterGrid.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.CanisterGrid.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.CanisterGrid.DataMember = "";
            this.CanisterGrid.DataSource = this.CanisterDataView;
            this.CanisterGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CanisterGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CanisterGrid.ForeColor = System.Drawing.Color.Black;
            this.CanisterGrid.GridLineColor = System.Drawing.Color.DimGray;
            this.CanisterGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.CanisterGrid.HeaderForeColor = System.Drawing.Color.White;
            this.CanisterGrid.LinkColor = System.Drawing.Color.MidnightBlue;
            this.CanisterGrid.Location = new System.Drawing.Point(0, 0);
            this.CanisterGrid.Name = "CanisterGrid";
            this.CanisterGrid.ParentRowsBackColor = System.Drawing.Color.DarkGray;
            this.CanisterGrid.ParentRowsForeColor = System.Drawing.Color.Black;
            this.CanisterGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.CanisterGrid.SelectionForeColor = System.Drawing.Color.White;
            this.CanisterGrid.Size = new System.Drawing.Size(504, 473);
            this.CanisterGrid.TabIndex = 0;
            this.CanisterGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.CanisterTableStyle});
            // 
            // CanisterDataView
            // 
            this.CanisterDataView.AllowDelete = false;
            this.CanisterDataView.AllowNew = false;
            this.CanisterDataView.Table = this.CanistersTable;
            // 
            // CanistersTable
            // 
            this.CanistersTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.canNr,
            this.canEnabled,
            this.canSize,
            this.canMin,
            this.canWarn,
            this.canContent,
            this.canColorant});
            this.CanistersTable.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "Nr"}, true)});
            this.CanistersTable.PrimaryKey = new System.Data.DataColumn[] {
        this.canNr};
            this.CanistersTable.TableName = "CanistersTable";
            // 
            // canNr
            // 
            this.canNr.AllowDBNull = false;
            this.canNr.AutoIncrement = true;
            this.canNr.Caption = "canNr";
            this.canNr.ColumnName = "Nr";
            this.canNr.DataType = typeof(int);
            this.canNr.ReadOnly = true;
            // 
            // canEnabled
            // 
            this.canEnabled.AllowDBNull = false;
            this.canEnabled.Caption = "canEnabled";
            this.canEnabled.ColumnName = "Enabled";
            this.canEnabled.DataType = typeof(bool);
            // 
            // canSize
            // 
            this.canSize.AllowDBNull = false;
            this.canSize.Caption = "canSize";
            this.canSize.ColumnName = "Size";
            this.canSize.DataType = typeof(decimal);
            // 
            // canMin
            // 
            this.canMin.AllowDBNull = false;
            this.canMin.Caption = "canMin";
            this.canMin.ColumnName = "Min";
            this.canMin.DataType = typeof(decimal);
            // 
            // canWarn
            // 
            this.canWarn.AllowDBNull = false;
            this.canWarn.Caption = "canWarn";
            this.canWarn.ColumnName = "Warn";
            this.canWarn.DataType = typeof(decimal);
            // 
            // canContent
            // 
            this.canContent.AllowDBNull = false;
            this.canContent.Caption = "canContent";
            this.canContent.ColumnName = "Content";
            this.canContent.DataType = typeof(decimal);
            // 
            // canColorant
            // 
            this.canColorant.AllowDBNull = false;
            this.canColorant.Caption = "canColorant";
            this.canColorant.ColumnName = "Colorant";
            // 
            // CanisterTableStyle
            // 
            this.CanisterTableStyle.AllowSorting = false;
            this.CanisterTableStyle.DataGrid = this.CanisterGrid;
            this.CanisterTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.CanisterTableStyle.MappingName = "CanistersTable";
            // 
            // pnlCanTop
            // 
            this.pnlCanTop.Controls.Add(this.label6);
            this.pnlCanTop.Controls.Add(this.numCanisterCount);
            this.pnlCanTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCanTop.Location = new System.Drawing.Point(3, 3);
            this.pnlCanTop.Name = "pnlCanTop";
            this.pnlCanTop.Size = new System.Drawing.Size(504, 41);
            this.pnlCanTop.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Canisters:";
            // 
            // numCanisterCount
            // 
            this.numCanisterCount.Location = new System.Drawing.Point(67, 11);
            this.numCanisterCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCanisterCount.Name = "numCanisterCount";
            this.numCanisterCount.Size = new System.Drawing.Size(42, 21);
            this.numCanisterCount.TabIndex = 3;
            this.numCanisterCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCanisterCount.ValueChanged += new System.EventHandler(this.numCanisterCount_ValueChanged);
            // 
            // tabTranslation
            // 
            this.tabTranslation.Controls.Add(this.pnlTranslateDown);
            this.tabTranslation.Controls.Add(this.pnlTranslation);
            this.tabTranslation.Controls.Add(this.pnlTranslateUp);
            this.tabTranslation.Location = new System.Drawing.Point(4, 22);
            this.tabTranslation.Name = "tabTranslation";
            this.tabTranslation.Size = new System.Drawing.Size(510, 520);
            this.tabTranslation.TabIndex = 6;
            this.tabTranslation.Text = "Translation";
            this.tabTranslation.UseVisualStyleBackColor = true;
            // 
            // pnlTranslateDown
            // 
            this.pnlTranslateDown.Controls.Add(this.btnDeleteLanguage);
            this.pnlTranslateDown.Controls.Add(this.pnlNewLanguage);
            this.pnlTranslateDown.Controls.Add(this.chkAddLanguage);
            this.pnlTranslateDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTranslateDown.Enabled = false;
            this.pnlTranslateDown.Location = new System.Drawing.Point(0, 473);
            this.pnlTranslateDown.Name = "pnlTranslateDown";
            this.pnlTranslateDown.Size = new System.Drawing.Size(510, 47);
            this.pnlTranslateDown.TabIndex = 9;
            // 
            // btnDeleteLanguage
            // 
            this.btnDeleteLanguage.Enabled = false;
            this.btnDeleteLanguage.Location = new System.Drawing.Point(353, 13);
            this.btnDeleteLanguage.Name = "btnDeleteLanguage";
            this.btnDeleteLanguage.Size = new System.Drawing.Size(149, 23);
            this.btnDeleteLanguage.TabIndex = 5;
            this.btnDeleteLanguage.Text = "Delete Language";
            this.btnDeleteLanguage.UseVisualStyleBackColor = true;
            this.btnDeleteLanguage.Click += new System.EventHandler(this.btnDeleteLanguage_Click);
            // 
            // pnlNewLanguage
            // 
            this.pnlNewLanguage.Controls.Add(this.btnNewLanguageOK);
            this.pnlNewLanguage.Controls.Add(this.txtNewLanguage);
            this.pnlNewLanguage.Location = new System.Drawing.Point(136, 13);
            this.pnlNewLanguage.Name = "pnlNewLanguage";
            this.pnlNewLanguage.Size = new System.Drawing.Size(190, 31);
            this.pnlNewLanguage.TabIndex = 6;
            this.pnlNewLanguage.Visible = false;
            // 
            // btnNewLanguageOK
            // 
            this.btnNewLanguageOK.Location = new System.Drawing.Point(136, 3);
            this.btnNewLanguageOK.Name = "btnNewLanguageOK";
            this.btnNewLanguageOK.Size = new System.Drawing.Size(48, 20);
            this.btnNewLanguageOK.TabIndex = 2;
            this.btnNewLanguageOK.Text = "OK";
            this.btnNewLanguageOK.UseVisualStyleBackColor = true;
            this.btnNewLanguageOK.Click += new System.EventHandler(this.btnNewLanguageOK_Click);
            // 
            // txtNewLanguage
            // 
            this.txtNewLanguage.Location = new System.Drawing.Point(3, 3);
            this.txtNewLanguage.Name = "txtNewLanguage";
            this.txtNewLanguage.Size = new System.Drawing.Size(136, 21);
            this.txtNewLanguage.TabIndex = 1;
            // 
            // chkAddLanguage
            // 
            this.chkAddLanguage.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAddLanguage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAddLanguage.Location = new System.Drawing.Point(8, 13);
            this.chkAddLanguage.Name = "chkAddLanguage";
            this.chkAddLanguage.Size = new System.Drawing.Size(134, 23);
            this.chkAddLanguage.TabIndex = 0;
            this.chkAddLanguage.Text = "Add Language";
            this.chkAddLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkAddLanguage.UseVisualStyleBackColor = true;
            this.chkAddLanguage.CheckedChanged += new System.EventHandler(this.chkAddLanguage_CheckedChanged);
            // 
            // pnlTranslation
            // 
            this.pnlTranslation.Controls.Add(this.dtaTranslations);
            this.pnlTranslation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTranslation.Location = new System.Drawing.Point(0, 62);
            this.pnlTranslation.Name = "pnlTranslation";
            this.pnlTranslation.Size = new System.Drawing.Size(510, 458);
            this.pnlTranslation.TabIndex = 8;
            // 
            // dtaTranslations
            // 
            this.dtaTranslations.AllowNavigation = false;
            this.dtaTranslations.AllowSorting = false;
            this.dtaTranslations.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.dtaTranslations.BackColor = System.Drawing.Color.Gainsboro;
            this.dtaTranslations.BackgroundColor = System.Drawing.Color.Silver;
            this.dtaTranslations.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
            this.dtaTranslations.CaptionForeColor = System.Drawing.Color.MidnightBlue;
            this.dtaTranslations.DataMember = "";
            this.dtaTranslations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtaTranslations.Enabled = false;
            this.dtaTranslations.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtaTranslations.ForeColor = System.Drawing.Color.Black;
            this.dtaTranslations.GridLineColor = System.Drawing.Color.DimGray;
            this.dtaTranslations.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.dtaTranslations.HeaderForeColor = System.Drawing.Color.White;
            this.dtaTranslations.LinkColor = System.Drawing.Color.MidnightBlue;
            this.dtaTranslations.Location = new System.Drawing.Point(0, 0);
            this.dtaTranslations.Name = "dtaTranslations";
            this.dtaTranslations.ParentRowsBackColor = System.Drawing.Color.DarkGray;
            this.dtaTranslations.ParentRowsForeColor = System.Drawing.Color.Black;
            this.dtaTranslations.SelectionBackColor = System.Drawing.Color.CadetBlue;
            this.dtaTranslations.SelectionForeColor = System.Drawing.Color.White;
            this.dtaTranslations.Size = new System.Drawing.Size(510, 458);
            this.dtaTranslations.TabIndex = 7;
            this.dtaTranslations.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dtaTranslationGridStyle});
            // 
            // dtaTranslationGridStyle
            // 
            this.dtaTranslationGridStyle.DataGrid = this.dtaTranslations;
            this.dtaTranslationGridStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // pnlTranslateUp
            // 
            this.pnlTranslateUp.Controls.Add(this.label15);
            this.pnlTranslateUp.Controls.Add(this.cmbLanguages);
            this.pnlTranslateUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTranslateUp.Enabled = false;
            this.pnlTranslateUp.Location = new System.Drawing.Point(0, 0);
            this.pnlTranslateUp.Name = "pnlTranslateUp";
            this.pnlTranslateUp.Size = new System.Drawing.Size(510, 62);
            this.pnlTranslateUp.TabIndex = 6;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 28);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Language:";
            // 
            // cmbLanguages
            // 
            this.cmbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguages.FormattingEnabled = true;
            this.cmbLanguages.Location = new System.Drawing.Point(78, 25);
            this.cmbLanguages.Name = "cmbLanguages";
            this.cmbLanguages.Size = new System.Drawing.Size(120, 21);
            this.cmbLanguages.TabIndex = 2;
            this.cmbLanguages.SelectedIndexChanged += new System.EventHandler(this.cmbLanguages_SelectedIndexChanged);
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.Color.White;
            this.tabInfo.Controls.Add(this.txtEnvironmentInfo);
            this.tabInfo.Controls.Add(this.label30);
            this.tabInfo.Controls.Add(this.txtVersionInfo);
            this.tabInfo.Controls.Add(this.label20);
            this.tabInfo.Controls.Add(this.pictureBox1);
            this.tabInfo.Controls.Add(this.label19);
            this.tabInfo.Location = new System.Drawing.Point(4, 22);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabInfo.Size = new System.Drawing.Size(510, 520);
            this.tabInfo.TabIndex = 3;
            this.tabInfo.Text = "Info";
            this.tabInfo.UseVisualStyleBackColor = true;
            // 
            // txtEnvironmentInfo
            // 
            this.txtEnvironmentInfo.BackColor = System.Drawing.Color.White;
            this.txtEnvironmentInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEnvironmentInfo.Location = new System.Drawing.Point(130, 241);
            this.txtEnvironmentInfo.Multiline = true;
            this.txtEnvironmentInfo.Name = "txtEnvironmentInfo";
            this.txtEnvironmentInfo.ReadOnly = true;
            this.txtEnvironmentInfo.Size = new System.Drawing.Size(366, 84);
            this.txtEnvironmentInfo.TabIndex = 13;
            this.txtEnvironmentInfo.TabStop = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(24, 241);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(71, 13);
            this.label30.TabIndex = 12;
            this.label30.Text = "Environment:";
            // 
            // txtVersionInfo
            // 
            this.txtVersionInfo.BackColor = System.Drawing.Color.White;
            this.txtVersionInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersionInfo.Location = new System.Drawing.Point(130, 140);
            this.txtVersionInfo.Multiline = true;
            this.txtVersionInfo.Name = "txtVersionInfo";
            this.txtVersionInfo.ReadOnly = true;
            this.txtVersionInfo.Size = new System.Drawing.Size(366, 84);
            this.txtVersionInfo.TabIndex = 11;
            this.txtVersionInfo.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(24, 142);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(69, 13);
            this.label20.TabIndex = 10;
            this.label20.Text = "Version Info:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(212, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(284, 83);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(24, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(124, 52);
            this.label19.TabIndex = 8;
            this.label19.Text = "JaltaVan UDCP Manual\r\nDispenser Driver.\r\n© 2009 JaltaVan n.v.\r\nAll Rights Reser" +
                "ved\r\n";
            // 
            // CanisterData
            // 
            this.CanisterData.DataSetName = "CanisterData";
            this.CanisterData.Tables.AddRange(new System.Data.DataTable[] {
            this.CanistersTable});
            // 
            // dlgBrowseFolder
            // 
            this.dlgBrowseFolder.ShowNewFolderButton = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(353, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 546);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(518, 37);
            this.pnlBottom.TabIndex = 12;
            // 
            // ServiceWindow
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(518, 583);
            this.Controls.Add(this.pnlAuthorized);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlAccessDenied);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(526, 610);
            this.Name = "ServiceWindow";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "JaltaVan UDCP Manual Driver ServiceWindow";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ServiceWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServiceWindow_FormClosing);
            this.pnlAccessDenied.ResumeLayout(false);
            this.pnlAuthorized.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabUDCP.ResumeLayout(false);
            this.tabUDCP.PerformLayout();
            this.tabSecurity.ResumeLayout(false);
            this.tabSecurity.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.pnlPumpConfig.ResumeLayout(false);
            this.pnlPumpConfig.PerformLayout();
            this.grpPump1.ResumeLayout(false);
            this.grpPump1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPump1MaxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPump1Size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPumps)).EndInit();
            this.grpPump3.ResumeLayout(false);
            this.grpPump3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPump3MaxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPump3Size)).EndInit();
            this.grpPump2.ResumeLayout(false);
            this.grpPump2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPump2MaxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPump2Size)).EndInit();
            this.grpAdvanced.ResumeLayout(false);
            this.grpAdvanced.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMessageLevel)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDoseAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numShotCorrection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDoseFraction)).EndInit();
            this.tabCanisters.ResumeLayout(false);
            this.pnlCanisters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CanisterGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanisterDataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanistersTable)).EndInit();
            this.pnlCanTop.ResumeLayout(false);
            this.pnlCanTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCanisterCount)).EndInit();
            this.tabTranslation.ResumeLayout(false);
            this.pnlTranslateDown.ResumeLayout(false);
            this.pnlNewLanguage.ResumeLayout(false);
            this.pnlNewLanguage.PerformLayout();
            this.pnlTranslation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtaTranslations)).EndInit();
            this.pnlTranslateUp.ResumeLayout(false);
            this.pnlTranslateUp.PerformLayout();
            this.tabInfo.ResumeLayout(false);
            this.tabInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanisterData)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.DataGridTextBoxColumn DataGridCanisterNrColumn;
        private System.Windows.Forms.DataGridBoolColumn DataGridEnabledColumn;
        private global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn DataGridSizeColumn;
        private global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn DataGridMinColumn;
        private global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn DataGridWarnColumn;
        private global::JaltaVan.Deco.UDCP.Components.DataGridNumericUpDownColumn DataGridContentColumn;
        private global::JaltaVan.Deco.UDCP.Components.DataGridMyTextBoxColumn DataGridColorantColumn;
        private DataGridTextBoxColumn TransGridIDColumn;
        private DataGridTextBoxColumn TransDefaultColumn;
        private DataGridTextBoxColumn TransColumn;
        private DataView TransView;

        private DriverVariable<int> ServiceWindowTop;
        private DriverVariable<int> ServiceWindowLeft;
        private DriverVariable<int> ServiceWindowWidth;
        private DriverVariable<int> ServiceWindowHeight;
        private RadioButton[] chkMessageTrigger;
        private Button btnOk;
        private Panel pnlAccessDenied;
        private Label lblAccessDenied;
        private Panel pnlAuthorized;
        private FolderBrowserDialog dlgBrowseFolder;
        private Button btnCancel;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private Label label7;
        private TextBox txtPassword;
        private Button btnInstall;
        private Label lblDriver;
        private Label label17;
        private Label lblServer;
        private Label label14;
        private Label lblActiveUDCPVersion;
        private Label lblServerUDCPVersion;
        private Label lblClientUDCPVersion;
        private Label label13;
        private Label label10;
        private Label label8;
        private Label label2;
        private Label label1;
        private Button btnBrowse;
        private TextBox txtFileExchangeFolder;
        private TabPage tabCanisters;
        private DataGrid CanisterGrid;
        private DataTable CanistersTable;
        private DataSet CanisterData;
        private DataColumn canNr;
        private DataColumn canEnabled;
        private DataColumn canSize;
        private DataColumn canMin;
        private DataColumn canWarn;
        private DataColumn canContent;
        private DataColumn canColorant;
        private DataView CanisterDataView;
        private Label label6;
        private NumericUpDown numCanisterCount;
        private TabPage tabInfo;
        private Panel pnlBottom;
        private Panel pnlCanisters;
        private Panel pnlCanTop;
        private Label label19;
        private PictureBox pictureBox1;
        private TextBox txtVersionInfo;
        private Label label20;
        private TabPage tabUDCP;
        private TabPage tabSecurity;
        private Label lblDispenserFamily;
        private NumericUpDown numMessageLevel;
        private Label label21;
        private ToolTip tTipServiceWindow;
        private GroupBox grpPump3;
        private GroupBox grpPump2;
        private TextBox txtPump3Char;
        private Label label5;
        private TextBox txtPump1Char;
        private Label label4;
        private TextBox txtPump2Char;
        private Label label3;
        private NumericUpDown numPumps;
        private Label label11;
        private Label label16;
        private ComboBox cmbMRDNotation;
        private Label label23;
        private Label label22;
        private NumericUpDown numPump2Size;
        private Label label18;
        private NumericUpDown numPump3Size;
        private NumericUpDown numPump1Size;
        private GroupBox grpPump1;
        private NumericUpDown numMinDoseFraction;
        private Label label25;
        private NumericUpDown numShotCorrection;
        private Label label27;
        private Label label28;
        private TextBox txtShotFormat;
        private NumericUpDown numMinDoseAmount;
        private Label label9;
        private TabPage tabTranslation;
        private DataGrid dtaTranslations;
        private Panel pnlTranslateUp;
        private DataGridTableStyle CanisterTableStyle;
        private Panel pnlTranslation;
        private ComboBox cmbLanguages;
        private DataGridTableStyle dtaTranslationGridStyle;
        private Label label15;
        private Panel pnlTranslateDown;
        private CheckBox chkAddLanguage;
        private TextBox txtNewLanguage;
        private Button btnNewLanguageOK;
        private Button btnDeleteLanguage;
        private Panel panel1;
        private Label label24;
        private Panel pnlNewLanguage;
        private Panel panel2;
        private RadioButton chkShowVolumes;
        private RadioButton chkShowStrokes;
        private Panel panel3;
        private RadioButton chkShowColorants;
        private RadioButton chkShowCanisters;
        private Label label29;
        private NumericUpDown numPump3MaxSize;
        private RadioButton chkMessageTrigger3;
        private RadioButton chkMessageTrigger2;
        private RadioButton chkMessageTrigger1;
        private RadioButton chkMessageTrigger0;
        private GroupBox grpAdvanced;
        private Label label26;
        private NumericUpDown numPump1MaxSize;
        private Label label12;
        private NumericUpDown numPump2MaxSize;
        private Panel pnlPumpConfig;
        private TextBox txtEnvironmentInfo;
        private Label label30;
    }
}
