/*
 * Creates and positions the communication-settings controls and menus of the window, and connects
 * their events to the form's handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ZentaZo;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Resources;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is added, so the form lays out once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelCommConfig = new System.Windows.Forms.Label();
            this.m_textBoxCommConfig = new System.Windows.Forms.TextBox();
            this.m_labelSyncChar = new System.Windows.Forms.Label();
            this.m_textBoxSyncChar = new System.Windows.Forms.TextBox();
            this.m_labelSyncCharSize = new System.Windows.Forms.Label();
            this.m_labelStopBits = new System.Windows.Forms.Label();
            this.m_labelElecIntf = new System.Windows.Forms.Label();
            this.m_labelRxTimingSrc = new System.Windows.Forms.Label();
            this.m_labelCharSize = new System.Windows.Forms.Label();
            this.m_labelParity = new System.Windows.Forms.Label();
            this.m_labelFraming = new System.Windows.Forms.Label();
            this.m_labelTxTimingSrc = new System.Windows.Forms.Label();
            this.m_labelIntLoopback = new System.Windows.Forms.Label();
            this.m_labelDpllSrc = new System.Windows.Forms.Label();
            this.m_labelTsetDirection = new System.Windows.Forms.Label();
            this.m_labelClockEncoding = new System.Windows.Forms.Label();
            this.m_labelIdleMode = new System.Windows.Forms.Label();
            this.m_labelSdlcAddrMode = new System.Windows.Forms.Label();
            this.m_labelOscFreq = new System.Windows.Forms.Label();
            this.m_labelCrcPoly = new System.Windows.Forms.Label();
            this.m_labelSdlcAddrChar = new System.Windows.Forms.Label();
            this.m_labelSdlcFlagsShare = new System.Windows.Forms.Label();
            this.m_labelPostTxDelay = new System.Windows.Forms.Label();
            this.m_labelBitRate = new System.Windows.Forms.Label();
            this.m_labelPreTxDelay = new System.Windows.Forms.Label();
            this.m_labelCrcPreset = new System.Windows.Forms.Label();
            this.m_labelDeviceSubtype = new System.Windows.Forms.Label();
            this.m_labelBrgSrc = new System.Windows.Forms.Label();
            this.m_labelPreamblePattern = new System.Windows.Forms.Label();
            this.m_labelPreambleLength = new System.Windows.Forms.Label();
            this.m_groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.m_checkBoxAutoRts = new System.Windows.Forms.CheckBox();
            this.m_buttonSaveConfig = new System.Windows.Forms.Button();
            this.m_buttonSetConfig = new System.Windows.Forms.Button();
            this.m_comboBoxSyncCharSize = new System.Windows.Forms.ComboBox();
            this.m_comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.m_comboBoxElecIntf = new System.Windows.Forms.ComboBox();
            this.m_comboBoxRxTimingSrc = new System.Windows.Forms.ComboBox();
            this.m_comboBoxCharSize = new System.Windows.Forms.ComboBox();
            this.m_comboBoxParity = new System.Windows.Forms.ComboBox();
            this.m_comboBoxFraming = new System.Windows.Forms.ComboBox();
            this.m_comboBoxTxTimingSrc = new System.Windows.Forms.ComboBox();
            this.m_comboBoxIdleMode = new System.Windows.Forms.ComboBox();
            this.m_comboBoxClockEncoding = new System.Windows.Forms.ComboBox();
            this.m_comboBoxTsetDirection = new System.Windows.Forms.ComboBox();
            this.m_comboBoxIntLoopback = new System.Windows.Forms.ComboBox();
            this.m_comboBoxSdlcAddrMode = new System.Windows.Forms.ComboBox();
            this.m_comboBoxDpllSrc = new System.Windows.Forms.ComboBox();
            this.m_comboBoxSdlcAddrChar = new System.Windows.Forms.ComboBox();
            this.m_comboBoxPreTxDelay = new System.Windows.Forms.ComboBox();
            this.m_comboBoxPostTxDelay = new System.Windows.Forms.ComboBox();
            this.m_comboBoxSdlcShareFlags = new System.Windows.Forms.ComboBox();
            this.m_comboBoxCrcPreset = new System.Windows.Forms.ComboBox();
            this.m_comboBoxBrgSrc = new System.Windows.Forms.ComboBox();
            this.m_comboBoxCrcPoly = new System.Windows.Forms.ComboBox();
            this.m_comboBoxPreamblePattern = new System.Windows.Forms.ComboBox();
            this.m_textBoxOscFreq = new System.Windows.Forms.TextBox();
            this.m_textBoxBitRate = new System.Windows.Forms.TextBox();
            this.m_textBoxDeviceSubtype = new System.Windows.Forms.TextBox();
            this.m_comboBoxPreambleLength = new System.Windows.Forms.ComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.m_toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemChangeDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemSaveSettingsToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemImportSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemResetToDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripMenuItemEnableAdvancedMode = new System.Windows.Forms.ToolStripMenuItem();
            this.m_buttonReset = new System.Windows.Forms.Button();
            this.m_toolStripMenuItemRestoreFactoryDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this.m_groupBoxOptions.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelCommConfig
            // 
            this.m_labelCommConfig.AutoSize = true;
            this.m_labelCommConfig.Location = new System.Drawing.Point(12, 39);
            this.m_labelCommConfig.Name = "m_labelCommConfig";
            this.m_labelCommConfig.Size = new System.Drawing.Size(127, 13);
            this.m_labelCommConfig.TabIndex = 0;
            this.m_labelCommConfig.Text = "BRASATEC Comm Config Version";
            // 
            // m_textBoxCommConfig
            // 
            this.m_textBoxCommConfig.Enabled = false;
            this.m_textBoxCommConfig.Location = new System.Drawing.Point(69, 54);
            this.m_textBoxCommConfig.Name = "m_textBoxCommConfig";
            this.m_textBoxCommConfig.Size = new System.Drawing.Size(111, 20);
            this.m_textBoxCommConfig.TabIndex = 1;
            this.m_textBoxCommConfig.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_labelSyncChar
            // 
            this.m_labelSyncChar.AutoSize = true;
            this.m_labelSyncChar.Location = new System.Drawing.Point(202, 39);
            this.m_labelSyncChar.Name = "m_labelSyncChar";
            this.m_labelSyncChar.Size = new System.Drawing.Size(113, 13);
            this.m_labelSyncChar.TabIndex = 2;
            this.m_labelSyncChar.Text = "Sync Character in Hex";
            // 
            // m_textBoxSyncChar
            // 
            this.m_textBoxSyncChar.Location = new System.Drawing.Point(306, 54);
            this.m_textBoxSyncChar.Name = "m_textBoxSyncChar";
            this.m_textBoxSyncChar.Size = new System.Drawing.Size(75, 20);
            this.m_textBoxSyncChar.TabIndex = 7;
            this.m_textBoxSyncChar.Text = "FFFF";
            this.m_textBoxSyncChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_textBoxSyncChar.TextChanged += new System.EventHandler(this.m_textBoxSyncChar_TextChanged);
            this.m_textBoxSyncChar.Validated += new System.EventHandler(this.m_textBoxSyncChar_Validated);
            // 
            // m_labelSyncCharSize
            // 
            this.m_labelSyncCharSize.AutoSize = true;
            this.m_labelSyncCharSize.Location = new System.Drawing.Point(391, 39);
            this.m_labelSyncCharSize.Name = "m_labelSyncCharSize";
            this.m_labelSyncCharSize.Size = new System.Drawing.Size(79, 13);
            this.m_labelSyncCharSize.TabIndex = 4;
            this.m_labelSyncCharSize.Text = "Sync Char Size";
            // 
            // m_labelStopBits
            // 
            this.m_labelStopBits.AutoSize = true;
            this.m_labelStopBits.Location = new System.Drawing.Point(510, 39);
            this.m_labelStopBits.Name = "m_labelStopBits";
            this.m_labelStopBits.Size = new System.Drawing.Size(49, 13);
            this.m_labelStopBits.TabIndex = 5;
            this.m_labelStopBits.Text = "Stop Bits";
            // 
            // m_labelElecIntf
            // 
            this.m_labelElecIntf.AutoSize = true;
            this.m_labelElecIntf.Location = new System.Drawing.Point(12, 76);
            this.m_labelElecIntf.Name = "m_labelElecIntf";
            this.m_labelElecIntf.Size = new System.Drawing.Size(95, 13);
            this.m_labelElecIntf.TabIndex = 6;
            this.m_labelElecIntf.Text = "Electrical Interface";
            // 
            // m_labelRxTimingSrc
            // 
            this.m_labelRxTimingSrc.AutoSize = true;
            this.m_labelRxTimingSrc.Location = new System.Drawing.Point(202, 76);
            this.m_labelRxTimingSrc.Name = "m_labelRxTimingSrc";
            this.m_labelRxTimingSrc.Size = new System.Drawing.Size(91, 13);
            this.m_labelRxTimingSrc.TabIndex = 7;
            this.m_labelRxTimingSrc.Text = "Rx Timing Source";
            // 
            // m_labelCharSize
            // 
            this.m_labelCharSize.AutoSize = true;
            this.m_labelCharSize.Location = new System.Drawing.Point(391, 76);
            this.m_labelCharSize.Name = "m_labelCharSize";
            this.m_labelCharSize.Size = new System.Drawing.Size(76, 13);
            this.m_labelCharSize.TabIndex = 8;
            this.m_labelCharSize.Text = "Character Size";
            // 
            // m_labelParity
            // 
            this.m_labelParity.AutoSize = true;
            this.m_labelParity.Location = new System.Drawing.Point(510, 76);
            this.m_labelParity.Name = "m_labelParity";
            this.m_labelParity.Size = new System.Drawing.Size(33, 13);
            this.m_labelParity.TabIndex = 9;
            this.m_labelParity.Text = "Parity";
            // 
            // m_labelFraming
            // 
            this.m_labelFraming.AutoSize = true;
            this.m_labelFraming.Location = new System.Drawing.Point(12, 115);
            this.m_labelFraming.Name = "m_labelFraming";
            this.m_labelFraming.Size = new System.Drawing.Size(44, 13);
            this.m_labelFraming.TabIndex = 10;
            this.m_labelFraming.Text = "Framing";
            // 
            // m_labelTxTimingSrc
            // 
            this.m_labelTxTimingSrc.AutoSize = true;
            this.m_labelTxTimingSrc.Location = new System.Drawing.Point(202, 115);
            this.m_labelTxTimingSrc.Name = "m_labelTxTimingSrc";
            this.m_labelTxTimingSrc.Size = new System.Drawing.Size(92, 13);
            this.m_labelTxTimingSrc.TabIndex = 11;
            this.m_labelTxTimingSrc.Text = "TX Timing Source";
            // 
            // m_labelIntLoopback
            // 
            this.m_labelIntLoopback.AutoSize = true;
            this.m_labelIntLoopback.Location = new System.Drawing.Point(391, 155);
            this.m_labelIntLoopback.Name = "m_labelIntLoopback";
            this.m_labelIntLoopback.Size = new System.Drawing.Size(93, 13);
            this.m_labelIntLoopback.TabIndex = 12;
            this.m_labelIntLoopback.Text = "Internal Loopback";
            // 
            // m_labelDpllSrc
            // 
            this.m_labelDpllSrc.AutoSize = true;
            this.m_labelDpllSrc.Location = new System.Drawing.Point(202, 195);
            this.m_labelDpllSrc.Name = "m_labelDpllSrc";
            this.m_labelDpllSrc.Size = new System.Drawing.Size(71, 13);
            this.m_labelDpllSrc.TabIndex = 13;
            this.m_labelDpllSrc.Text = "DPLL Source";
            // 
            // m_labelTsetDirection
            // 
            this.m_labelTsetDirection.AutoSize = true;
            this.m_labelTsetDirection.Location = new System.Drawing.Point(202, 155);
            this.m_labelTsetDirection.Name = "m_labelTsetDirection";
            this.m_labelTsetDirection.Size = new System.Drawing.Size(80, 13);
            this.m_labelTsetDirection.TabIndex = 14;
            this.m_labelTsetDirection.Text = "TSET Direction";
            // 
            // m_labelClockEncoding
            // 
            this.m_labelClockEncoding.AutoSize = true;
            this.m_labelClockEncoding.Location = new System.Drawing.Point(12, 155);
            this.m_labelClockEncoding.Name = "m_labelClockEncoding";
            this.m_labelClockEncoding.Size = new System.Drawing.Size(121, 13);
            this.m_labelClockEncoding.TabIndex = 15;
            this.m_labelClockEncoding.Text = "Clock Encoding Method";
            // 
            // m_labelIdleMode
            // 
            this.m_labelIdleMode.AutoSize = true;
            this.m_labelIdleMode.Location = new System.Drawing.Point(391, 115);
            this.m_labelIdleMode.Name = "m_labelIdleMode";
            this.m_labelIdleMode.Size = new System.Drawing.Size(54, 13);
            this.m_labelIdleMode.TabIndex = 16;
            this.m_labelIdleMode.Text = "Idle Mode";
            // 
            // m_labelSdlcAddrMode
            // 
            this.m_labelSdlcAddrMode.AutoSize = true;
            this.m_labelSdlcAddrMode.Location = new System.Drawing.Point(12, 195);
            this.m_labelSdlcAddrMode.Name = "m_labelSdlcAddrMode";
            this.m_labelSdlcAddrMode.Size = new System.Drawing.Size(106, 13);
            this.m_labelSdlcAddrMode.TabIndex = 17;
            this.m_labelSdlcAddrMode.Text = "SDLC Address Mode";
            // 
            // m_labelOscFreq
            // 
            this.m_labelOscFreq.AutoSize = true;
            this.m_labelOscFreq.Location = new System.Drawing.Point(391, 195);
            this.m_labelOscFreq.Name = "m_labelOscFreq";
            this.m_labelOscFreq.Size = new System.Drawing.Size(103, 13);
            this.m_labelOscFreq.TabIndex = 18;
            this.m_labelOscFreq.Text = "Oscillator Frequency";
            // 
            // m_labelCrcPoly
            // 
            this.m_labelCrcPoly.AutoSize = true;
            this.m_labelCrcPoly.Location = new System.Drawing.Point(202, 311);
            this.m_labelCrcPoly.Name = "m_labelCrcPoly";
            this.m_labelCrcPoly.Size = new System.Drawing.Size(82, 13);
            this.m_labelCrcPoly.TabIndex = 19;
            this.m_labelCrcPoly.Text = "CRC Polynomial";
            // 
            // m_labelSdlcAddrChar
            // 
            this.m_labelSdlcAddrChar.AutoSize = true;
            this.m_labelSdlcAddrChar.Location = new System.Drawing.Point(14, 234);
            this.m_labelSdlcAddrChar.Name = "m_labelSdlcAddrChar";
            this.m_labelSdlcAddrChar.Size = new System.Drawing.Size(125, 13);
            this.m_labelSdlcAddrChar.TabIndex = 20;
            this.m_labelSdlcAddrChar.Text = "SDLC Address Character";
            // 
            // m_labelSdlcFlagsShare
            // 
            this.m_labelSdlcFlagsShare.AutoSize = true;
            this.m_labelSdlcFlagsShare.Location = new System.Drawing.Point(14, 272);
            this.m_labelSdlcFlagsShare.Name = "m_labelSdlcFlagsShare";
            this.m_labelSdlcFlagsShare.Size = new System.Drawing.Size(119, 13);
            this.m_labelSdlcFlagsShare.TabIndex = 21;
            this.m_labelSdlcFlagsShare.Text = "SDLC Flags Share Zero";
            // 
            // m_labelPostTxDelay
            // 
            this.m_labelPostTxDelay.AutoSize = true;
            this.m_labelPostTxDelay.Location = new System.Drawing.Point(305, 234);
            this.m_labelPostTxDelay.Name = "m_labelPostTxDelay";
            this.m_labelPostTxDelay.Size = new System.Drawing.Size(70, 13);
            this.m_labelPostTxDelay.TabIndex = 22;
            this.m_labelPostTxDelay.Text = "PostTx Delay";
            // 
            // m_labelBitRate
            // 
            this.m_labelBitRate.AutoSize = true;
            this.m_labelBitRate.Location = new System.Drawing.Point(393, 234);
            this.m_labelBitRate.Name = "m_labelBitRate";
            this.m_labelBitRate.Size = new System.Drawing.Size(77, 13);
            this.m_labelBitRate.TabIndex = 23;
            this.m_labelBitRate.Text = "Bit Rate (BRG)";
            // 
            // m_labelPreTxDelay
            // 
            this.m_labelPreTxDelay.AutoSize = true;
            this.m_labelPreTxDelay.Location = new System.Drawing.Point(204, 234);
            this.m_labelPreTxDelay.Name = "m_labelPreTxDelay";
            this.m_labelPreTxDelay.Size = new System.Drawing.Size(65, 13);
            this.m_labelPreTxDelay.TabIndex = 24;
            this.m_labelPreTxDelay.Text = "PreTx Delay";
            // 
            // m_labelCrcPreset
            // 
            this.m_labelCrcPreset.AutoSize = true;
            this.m_labelCrcPreset.Location = new System.Drawing.Point(204, 272);
            this.m_labelCrcPreset.Name = "m_labelCrcPreset";
            this.m_labelCrcPreset.Size = new System.Drawing.Size(62, 13);
            this.m_labelCrcPreset.TabIndex = 25;
            this.m_labelCrcPreset.Text = "CRC Preset";
            // 
            // m_labelDeviceSubtype
            // 
            this.m_labelDeviceSubtype.AutoSize = true;
            this.m_labelDeviceSubtype.Location = new System.Drawing.Point(202, 350);
            this.m_labelDeviceSubtype.Name = "m_labelDeviceSubtype";
            this.m_labelDeviceSubtype.Size = new System.Drawing.Size(83, 13);
            this.m_labelDeviceSubtype.TabIndex = 26;
            this.m_labelDeviceSubtype.Text = "Device Subtype";
            // 
            // m_labelBrgSrc
            // 
            this.m_labelBrgSrc.AutoSize = true;
            this.m_labelBrgSrc.Location = new System.Drawing.Point(393, 272);
            this.m_labelBrgSrc.Name = "m_labelBrgSrc";
            this.m_labelBrgSrc.Size = new System.Drawing.Size(67, 13);
            this.m_labelBrgSrc.TabIndex = 27;
            this.m_labelBrgSrc.Text = "BRG Source";
            // 
            // m_labelPreamblePattern
            // 
            this.m_labelPreamblePattern.AutoSize = true;
            this.m_labelPreamblePattern.Location = new System.Drawing.Point(391, 311);
            this.m_labelPreamblePattern.Name = "m_labelPreamblePattern";
            this.m_labelPreamblePattern.Size = new System.Drawing.Size(88, 13);
            this.m_labelPreamblePattern.TabIndex = 28;
            this.m_labelPreamblePattern.Text = "Preamble Pattern";
            // 
            // m_labelPreambleLength
            // 
            this.m_labelPreambleLength.AutoSize = true;
            this.m_labelPreambleLength.Location = new System.Drawing.Point(391, 350);
            this.m_labelPreambleLength.Name = "m_labelPreambleLength";
            this.m_labelPreambleLength.Size = new System.Drawing.Size(87, 13);
            this.m_labelPreambleLength.TabIndex = 29;
            this.m_labelPreambleLength.Text = "Preamble Length";
            // 
            // m_groupBoxOptions
            // 
            this.m_groupBoxOptions.Controls.Add(this.m_checkBoxAutoRts);
            this.m_groupBoxOptions.Location = new System.Drawing.Point(13, 315);
            this.m_groupBoxOptions.Name = "m_groupBoxOptions";
            this.m_groupBoxOptions.Size = new System.Drawing.Size(183, 72);
            this.m_groupBoxOptions.TabIndex = 30;
            this.m_groupBoxOptions.TabStop = false;
            this.m_groupBoxOptions.Text = "Options";
            // 
            // m_checkBoxAutoRts
            // 
            this.m_checkBoxAutoRts.AutoSize = true;
            this.m_checkBoxAutoRts.Location = new System.Drawing.Point(6, 19);
            this.m_checkBoxAutoRts.Name = "m_checkBoxAutoRts";
            this.m_checkBoxAutoRts.Size = new System.Drawing.Size(112, 17);
            this.m_checkBoxAutoRts.TabIndex = 6;
            this.m_checkBoxAutoRts.Text = "Auto RTS RS-485";
            this.m_checkBoxAutoRts.UseVisualStyleBackColor = true;
            this.m_checkBoxAutoRts.CheckedChanged += new System.EventHandler(this.m_checkBoxAutoRts_CheckedChanged);
            // 
            // m_buttonSaveConfig
            // 
            this.m_buttonSaveConfig.Enabled = false;
            this.m_buttonSaveConfig.Location = new System.Drawing.Point(338, 413);
            this.m_buttonSaveConfig.Name = "m_buttonSaveConfig";
            this.m_buttonSaveConfig.Size = new System.Drawing.Size(149, 23);
            this.m_buttonSaveConfig.TabIndex = 29;
            this.m_buttonSaveConfig.Text = "Set Configuration As Default";
            this.m_buttonSaveConfig.UseVisualStyleBackColor = true;
            this.m_buttonSaveConfig.Visible = false;
            this.m_buttonSaveConfig.Click += new System.EventHandler(this.saveConfigButton_Click);
            // 
            // m_buttonSetConfig
            // 
            this.m_buttonSetConfig.Location = new System.Drawing.Point(493, 412);
            this.m_buttonSetConfig.Name = "m_buttonSetConfig";
            this.m_buttonSetConfig.Size = new System.Drawing.Size(104, 23);
            this.m_buttonSetConfig.TabIndex = 27;
            this.m_buttonSetConfig.Text = "Set Configuration";
            this.m_buttonSetConfig.UseVisualStyleBackColor = true;
            this.m_buttonSetConfig.Click += new System.EventHandler(this.setConfigButton_Click);
            // 
            // m_comboBoxSyncCharSize
            // 
            this.m_comboBoxSyncCharSize.FormattingEnabled = true;
            this.m_comboBoxSyncCharSize.Location = new System.Drawing.Point(420, 53);
            this.m_comboBoxSyncCharSize.Name = "m_comboBoxSyncCharSize";
            this.m_comboBoxSyncCharSize.Size = new System.Drawing.Size(58, 21);
            this.m_comboBoxSyncCharSize.TabIndex = 16;
            this.m_comboBoxSyncCharSize.SelectedIndexChanged += new System.EventHandler(this.syncCharSizeComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxStopBits
            // 
            this.m_comboBoxStopBits.FormattingEnabled = true;
            this.m_comboBoxStopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.m_comboBoxStopBits.Location = new System.Drawing.Point(523, 52);
            this.m_comboBoxStopBits.Name = "m_comboBoxStopBits";
            this.m_comboBoxStopBits.Size = new System.Drawing.Size(58, 21);
            this.m_comboBoxStopBits.TabIndex = 17;
            this.m_comboBoxStopBits.SelectedIndexChanged += new System.EventHandler(this.stopBitsComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxElecIntf
            // 
            this.m_comboBoxElecIntf.FormattingEnabled = true;
            this.m_comboBoxElecIntf.Location = new System.Drawing.Point(26, 92);
            this.m_comboBoxElecIntf.Name = "m_comboBoxElecIntf";
            this.m_comboBoxElecIntf.Size = new System.Drawing.Size(170, 21);
            this.m_comboBoxElecIntf.TabIndex = 0;
            this.m_comboBoxElecIntf.SelectedIndexChanged += new System.EventHandler(this.elecIntfComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxRxTimingSrc
            // 
            this.m_comboBoxRxTimingSrc.FormattingEnabled = true;
            this.m_comboBoxRxTimingSrc.Location = new System.Drawing.Point(215, 92);
            this.m_comboBoxRxTimingSrc.Name = "m_comboBoxRxTimingSrc";
            this.m_comboBoxRxTimingSrc.Size = new System.Drawing.Size(166, 21);
            this.m_comboBoxRxTimingSrc.TabIndex = 8;
            this.m_comboBoxRxTimingSrc.SelectedIndexChanged += new System.EventHandler(this.rxTimingSrcComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxCharSize
            // 
            this.m_comboBoxCharSize.FormattingEnabled = true;
            this.m_comboBoxCharSize.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.m_comboBoxCharSize.Location = new System.Drawing.Point(420, 92);
            this.m_comboBoxCharSize.Name = "m_comboBoxCharSize";
            this.m_comboBoxCharSize.Size = new System.Drawing.Size(58, 21);
            this.m_comboBoxCharSize.TabIndex = 18;
            this.m_comboBoxCharSize.SelectedIndexChanged += new System.EventHandler(this.charSizeComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxParity
            // 
            this.m_comboBoxParity.FormattingEnabled = true;
            this.m_comboBoxParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.m_comboBoxParity.Location = new System.Drawing.Point(523, 92);
            this.m_comboBoxParity.Name = "m_comboBoxParity";
            this.m_comboBoxParity.Size = new System.Drawing.Size(58, 21);
            this.m_comboBoxParity.TabIndex = 19;
            this.m_comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.parityComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxFraming
            // 
            this.m_comboBoxFraming.FormattingEnabled = true;
            this.m_comboBoxFraming.Location = new System.Drawing.Point(26, 131);
            this.m_comboBoxFraming.Name = "m_comboBoxFraming";
            this.m_comboBoxFraming.Size = new System.Drawing.Size(170, 21);
            this.m_comboBoxFraming.TabIndex = 1;
            this.m_comboBoxFraming.SelectedIndexChanged += new System.EventHandler(this.framingComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxTxTimingSrc
            // 
            this.m_comboBoxTxTimingSrc.FormattingEnabled = true;
            this.m_comboBoxTxTimingSrc.Location = new System.Drawing.Point(215, 131);
            this.m_comboBoxTxTimingSrc.Name = "m_comboBoxTxTimingSrc";
            this.m_comboBoxTxTimingSrc.Size = new System.Drawing.Size(166, 21);
            this.m_comboBoxTxTimingSrc.TabIndex = 9;
            this.m_comboBoxTxTimingSrc.SelectedIndexChanged += new System.EventHandler(this.txTimingSrcComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxIdleMode
            // 
            this.m_comboBoxIdleMode.FormattingEnabled = true;
            this.m_comboBoxIdleMode.Location = new System.Drawing.Point(436, 131);
            this.m_comboBoxIdleMode.Name = "m_comboBoxIdleMode";
            this.m_comboBoxIdleMode.Size = new System.Drawing.Size(145, 21);
            this.m_comboBoxIdleMode.TabIndex = 20;
            this.m_comboBoxIdleMode.SelectedIndexChanged += new System.EventHandler(this.idleModeComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxClockEncoding
            // 
            this.m_comboBoxClockEncoding.FormattingEnabled = true;
            this.m_comboBoxClockEncoding.Location = new System.Drawing.Point(26, 171);
            this.m_comboBoxClockEncoding.Name = "m_comboBoxClockEncoding";
            this.m_comboBoxClockEncoding.Size = new System.Drawing.Size(170, 21);
            this.m_comboBoxClockEncoding.TabIndex = 2;
            this.m_comboBoxClockEncoding.SelectedIndexChanged += new System.EventHandler(this.clockEncodingComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxTsetDirection
            // 
            this.m_comboBoxTsetDirection.FormattingEnabled = true;
            this.m_comboBoxTsetDirection.Items.AddRange(new object[] {
            global::SeaMacConfig.Properties.Resources.Input,
            global::SeaMacConfig.Properties.Resources.Output});
            this.m_comboBoxTsetDirection.Location = new System.Drawing.Point(215, 171);
            this.m_comboBoxTsetDirection.Name = "m_comboBoxTsetDirection";
            this.m_comboBoxTsetDirection.Size = new System.Drawing.Size(166, 21);
            this.m_comboBoxTsetDirection.TabIndex = 10;
            this.m_comboBoxTsetDirection.SelectedIndexChanged += new System.EventHandler(this.tsetDirectionComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxIntLoopback
            // 
            this.m_comboBoxIntLoopback.FormattingEnabled = true;
            this.m_comboBoxIntLoopback.Location = new System.Drawing.Point(420, 171);
            this.m_comboBoxIntLoopback.Name = "m_comboBoxIntLoopback";
            this.m_comboBoxIntLoopback.Size = new System.Drawing.Size(64, 21);
            this.m_comboBoxIntLoopback.TabIndex = 21;
            this.m_comboBoxIntLoopback.SelectedIndexChanged += new System.EventHandler(this.intLoopbackComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxSdlcAddrMode
            // 
            this.m_comboBoxSdlcAddrMode.FormattingEnabled = true;
            this.m_comboBoxSdlcAddrMode.Location = new System.Drawing.Point(26, 211);
            this.m_comboBoxSdlcAddrMode.Name = "m_comboBoxSdlcAddrMode";
            this.m_comboBoxSdlcAddrMode.Size = new System.Drawing.Size(170, 21);
            this.m_comboBoxSdlcAddrMode.TabIndex = 3;
            this.m_comboBoxSdlcAddrMode.SelectedIndexChanged += new System.EventHandler(this.sdlcAddrModeComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxDpllSrc
            // 
            this.m_comboBoxDpllSrc.FormattingEnabled = true;
            this.m_comboBoxDpllSrc.Items.AddRange(new object[] {
            global::SeaMacConfig.Properties.Resources.InternalBrg,
            global::SeaMacConfig.Properties.Resources.ExternalRset});
            this.m_comboBoxDpllSrc.Location = new System.Drawing.Point(215, 211);
            this.m_comboBoxDpllSrc.Name = "m_comboBoxDpllSrc";
            this.m_comboBoxDpllSrc.Size = new System.Drawing.Size(166, 21);
            this.m_comboBoxDpllSrc.TabIndex = 11;
            this.m_comboBoxDpllSrc.SelectedIndexChanged += new System.EventHandler(this.dpllSrcComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxSdlcAddrChar
            // 
            this.m_comboBoxSdlcAddrChar.FormattingEnabled = true;
            this.m_comboBoxSdlcAddrChar.Location = new System.Drawing.Point(140, 250);
            this.m_comboBoxSdlcAddrChar.Name = "m_comboBoxSdlcAddrChar";
            this.m_comboBoxSdlcAddrChar.Size = new System.Drawing.Size(58, 21);
            this.m_comboBoxSdlcAddrChar.TabIndex = 4;
            this.m_comboBoxSdlcAddrChar.SelectedIndexChanged += new System.EventHandler(this.sdlcAddrCharComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxPreTxDelay
            // 
            this.m_comboBoxPreTxDelay.FormattingEnabled = true;
            this.m_comboBoxPreTxDelay.Location = new System.Drawing.Point(220, 250);
            this.m_comboBoxPreTxDelay.Name = "m_comboBoxPreTxDelay";
            this.m_comboBoxPreTxDelay.Size = new System.Drawing.Size(62, 21);
            this.m_comboBoxPreTxDelay.TabIndex = 12;
            this.m_comboBoxPreTxDelay.SelectedIndexChanged += new System.EventHandler(this.preTxDelayComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxPostTxDelay
            // 
            this.m_comboBoxPostTxDelay.FormattingEnabled = true;
            this.m_comboBoxPostTxDelay.Location = new System.Drawing.Point(321, 250);
            this.m_comboBoxPostTxDelay.Name = "m_comboBoxPostTxDelay";
            this.m_comboBoxPostTxDelay.Size = new System.Drawing.Size(62, 21);
            this.m_comboBoxPostTxDelay.TabIndex = 13;
            this.m_comboBoxPostTxDelay.SelectedIndexChanged += new System.EventHandler(this.postTxDelayComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxSdlcShareFlags
            // 
            this.m_comboBoxSdlcShareFlags.FormattingEnabled = true;
            this.m_comboBoxSdlcShareFlags.Items.AddRange(new object[] {
            "Off",
            global::SeaMacConfig.Properties.Resources.On});
            this.m_comboBoxSdlcShareFlags.Location = new System.Drawing.Point(140, 288);
            this.m_comboBoxSdlcShareFlags.Name = "m_comboBoxSdlcShareFlags";
            this.m_comboBoxSdlcShareFlags.Size = new System.Drawing.Size(58, 21);
            this.m_comboBoxSdlcShareFlags.TabIndex = 5;
            this.m_comboBoxSdlcShareFlags.SelectedIndexChanged += new System.EventHandler(this.sdlcShareFlagsComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxCrcPreset
            // 
            this.m_comboBoxCrcPreset.FormattingEnabled = true;
            this.m_comboBoxCrcPreset.Location = new System.Drawing.Point(249, 288);
            this.m_comboBoxCrcPreset.Name = "m_comboBoxCrcPreset";
            this.m_comboBoxCrcPreset.Size = new System.Drawing.Size(134, 21);
            this.m_comboBoxCrcPreset.TabIndex = 14;
            this.m_comboBoxCrcPreset.SelectedIndexChanged += new System.EventHandler(this.crcPresetComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxBrgSrc
            // 
            this.m_comboBoxBrgSrc.FormattingEnabled = true;
            this.m_comboBoxBrgSrc.Items.AddRange(new object[] {
            global::SeaMacConfig.Properties.Resources.InternalSource,
            global::SeaMacConfig.Properties.Resources.ExternalRset});
            this.m_comboBoxBrgSrc.Location = new System.Drawing.Point(438, 288);
            this.m_comboBoxBrgSrc.Name = "m_comboBoxBrgSrc";
            this.m_comboBoxBrgSrc.Size = new System.Drawing.Size(143, 21);
            this.m_comboBoxBrgSrc.TabIndex = 24;
            this.m_comboBoxBrgSrc.SelectedIndexChanged += new System.EventHandler(this.brgSrcComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxCrcPoly
            // 
            this.m_comboBoxCrcPoly.FormattingEnabled = true;
            this.m_comboBoxCrcPoly.Location = new System.Drawing.Point(218, 326);
            this.m_comboBoxCrcPoly.Name = "m_comboBoxCrcPoly";
            this.m_comboBoxCrcPoly.Size = new System.Drawing.Size(166, 21);
            this.m_comboBoxCrcPoly.TabIndex = 15;
            this.m_comboBoxCrcPoly.SelectedIndexChanged += new System.EventHandler(this.crcPolyComboBox_SelectedIndexChanged);
            // 
            // m_comboBoxPreamblePattern
            // 
            this.m_comboBoxPreamblePattern.FormattingEnabled = true;
            this.m_comboBoxPreamblePattern.Location = new System.Drawing.Point(413, 327);
            this.m_comboBoxPreamblePattern.Name = "m_comboBoxPreamblePattern";
            this.m_comboBoxPreamblePattern.Size = new System.Drawing.Size(168, 21);
            this.m_comboBoxPreamblePattern.TabIndex = 25;
            this.m_comboBoxPreamblePattern.SelectedIndexChanged += new System.EventHandler(this.preamblePatternComboBox_SelectedIndexChanged);
            // 
            // m_textBoxOscFreq
            // 
            this.m_textBoxOscFreq.Location = new System.Drawing.Point(438, 211);
            this.m_textBoxOscFreq.Name = "m_textBoxOscFreq";
            this.m_textBoxOscFreq.Size = new System.Drawing.Size(143, 20);
            this.m_textBoxOscFreq.TabIndex = 22;
            this.m_textBoxOscFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_textBoxOscFreq.Validating += new System.ComponentModel.CancelEventHandler(this.m_textBoxOscFreq_Validating);
            // 
            // m_textBoxBitRate
            // 
            this.m_textBoxBitRate.Location = new System.Drawing.Point(438, 249);
            this.m_textBoxBitRate.Name = "m_textBoxBitRate";
            this.m_textBoxBitRate.Size = new System.Drawing.Size(143, 20);
            this.m_textBoxBitRate.TabIndex = 23;
            this.m_textBoxBitRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_textBoxBitRate.TextChanged += new System.EventHandler(this.bitRateTextBox_TextChanged);
            this.m_textBoxBitRate.Validating += new System.ComponentModel.CancelEventHandler(this.m_textBoxBitRate_Validating);
            // 
            // m_textBoxDeviceSubtype
            // 
            this.m_textBoxDeviceSubtype.Enabled = false;
            this.m_textBoxDeviceSubtype.Location = new System.Drawing.Point(261, 366);
            this.m_textBoxDeviceSubtype.Name = "m_textBoxDeviceSubtype";
            this.m_textBoxDeviceSubtype.Size = new System.Drawing.Size(122, 20);
            this.m_textBoxDeviceSubtype.TabIndex = 59;
            this.m_textBoxDeviceSubtype.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_comboBoxPreambleLength
            // 
            this.m_comboBoxPreambleLength.FormattingEnabled = true;
            this.m_comboBoxPreambleLength.Location = new System.Drawing.Point(534, 366);
            this.m_comboBoxPreambleLength.Name = "m_comboBoxPreambleLength";
            this.m_comboBoxPreambleLength.Size = new System.Drawing.Size(47, 21);
            this.m_comboBoxPreambleLength.TabIndex = 26;
            this.m_comboBoxPreambleLength.SelectedIndexChanged += new System.EventHandler(this.preambleLengthComboBox_SelectedIndexChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemFile,
            this.m_toolStripMenuItemEdit,
            this.m_toolStripMenuItemSettings});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(609, 24);
            this.menuStrip1.TabIndex = 62;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // m_toolStripMenuItemFile
            // 
            this.m_toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemChangeDevice,
            this.m_toolStripMenuItemSaveSettingsToFile,
            this.m_toolStripMenuItemImportSettings,
            this.m_toolStripMenuItemExit});
            this.m_toolStripMenuItemFile.Name = "m_toolStripMenuItemFile";
            this.m_toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
            this.m_toolStripMenuItemFile.Text = "&File";
            // 
            // m_toolStripMenuItemChangeDevice
            // 
            this.m_toolStripMenuItemChangeDevice.Name = "m_toolStripMenuItemChangeDevice";
            this.m_toolStripMenuItemChangeDevice.ShortcutKeyDisplayString = "";
            this.m_toolStripMenuItemChangeDevice.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.m_toolStripMenuItemChangeDevice.Size = new System.Drawing.Size(222, 22);
            this.m_toolStripMenuItemChangeDevice.Text = "Change &Device...";
            this.m_toolStripMenuItemChangeDevice.Click += new System.EventHandler(this.m_toolStripMenuItemChangeDevice_Click);
            // 
            // m_toolStripMenuItemSaveSettingsToFile
            // 
            this.m_toolStripMenuItemSaveSettingsToFile.Name = "m_toolStripMenuItemSaveSettingsToFile";
            this.m_toolStripMenuItemSaveSettingsToFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.m_toolStripMenuItemSaveSettingsToFile.Size = new System.Drawing.Size(222, 22);
            this.m_toolStripMenuItemSaveSettingsToFile.Text = "&Save Settings to File...";
            this.m_toolStripMenuItemSaveSettingsToFile.Click += new System.EventHandler(this.m_toolStripMenuItemSaveSettingsToFile_Click);
            // 
            // m_toolStripMenuItemImportSettings
            // 
            this.m_toolStripMenuItemImportSettings.Name = "m_toolStripMenuItemImportSettings";
            this.m_toolStripMenuItemImportSettings.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.m_toolStripMenuItemImportSettings.Size = new System.Drawing.Size(222, 22);
            this.m_toolStripMenuItemImportSettings.Text = "&Import Settings...";
            this.m_toolStripMenuItemImportSettings.Click += new System.EventHandler(this.m_toolStripMenuItemImportSettings_Click);
            // 
            // m_toolStripMenuItemExit
            // 
            this.m_toolStripMenuItemExit.Name = "m_toolStripMenuItemExit";
            this.m_toolStripMenuItemExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.m_toolStripMenuItemExit.Size = new System.Drawing.Size(222, 22);
            this.m_toolStripMenuItemExit.Text = "E&xit";
            this.m_toolStripMenuItemExit.Click += new System.EventHandler(this.m_toolStripMenuItemExit_Click);
            // 
            // m_toolStripMenuItemEdit
            // 
            this.m_toolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus,
            this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp});
            this.m_toolStripMenuItemEdit.Name = "m_toolStripMenuItemEdit";
            this.m_toolStripMenuItemEdit.Size = new System.Drawing.Size(37, 20);
            this.m_toolStripMenuItemEdit.Text = "&Edit";
            // 
            // m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus
            // 
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus.Name = "m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus";
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus.Size = new System.Drawing.Size(301, 22);
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus.Text = "&Copy Configuration to Clipboard (C++)";
            this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus.Click += new System.EventHandler(this.m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus_Click);
            // 
            // m_toolStripMenuItemCopyConfigurationToClipboardCSharp
            // 
            this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp.Name = "m_toolStripMenuItemCopyConfigurationToClipboardCSharp";
            this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp.Size = new System.Drawing.Size(301, 22);
            this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp.Text = "Copy Configuration to Clipboard (C#)";
            this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp.Click += new System.EventHandler(this.m_toolStripMenuItemCopyConfigurationToClipboardCSharp_Click);
            // 
            // m_toolStripMenuItemSettings
            // 
            this.m_toolStripMenuItemSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemResetToDefault,
            this.m_toolStripMenuItemEnableAdvancedMode,
            this.m_toolStripMenuItemRestoreFactoryDefaults});
            this.m_toolStripMenuItemSettings.Name = "m_toolStripMenuItemSettings";
            this.m_toolStripMenuItemSettings.Size = new System.Drawing.Size(58, 20);
            this.m_toolStripMenuItemSettings.Text = "&Settings";
            // 
            // m_toolStripMenuItemResetToDefault
            // 
            this.m_toolStripMenuItemResetToDefault.Name = "m_toolStripMenuItemResetToDefault";
            this.m_toolStripMenuItemResetToDefault.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.m_toolStripMenuItemResetToDefault.Size = new System.Drawing.Size(262, 22);
            this.m_toolStripMenuItemResetToDefault.Text = "&Reset To Default From Framing";
            this.m_toolStripMenuItemResetToDefault.Click += new System.EventHandler(this.m_toolStripMenuItemResetToDefault_Click);
            // 
            // m_toolStripMenuItemEnableAdvancedMode
            // 
            this.m_toolStripMenuItemEnableAdvancedMode.Name = "m_toolStripMenuItemEnableAdvancedMode";
            this.m_toolStripMenuItemEnableAdvancedMode.Size = new System.Drawing.Size(262, 22);
            this.m_toolStripMenuItemEnableAdvancedMode.Text = "Enable &Advanced Mode";
            this.m_toolStripMenuItemEnableAdvancedMode.Click += new System.EventHandler(this.m_toolStripMenuItemEnableAdvancedMode_Click);
            // 
            // m_buttonReset
            // 
            this.m_buttonReset.Location = new System.Drawing.Point(15, 413);
            this.m_buttonReset.Name = "m_buttonReset";
            this.m_buttonReset.Size = new System.Drawing.Size(75, 23);
            this.m_buttonReset.TabIndex = 28;
            this.m_buttonReset.Text = "Reset";
            this.m_buttonReset.UseVisualStyleBackColor = true;
            this.m_buttonReset.Click += new System.EventHandler(this.m_buttonReset_Click);
            // 
            // m_toolStripMenuItemRestoreFactoryDefaults
            // 
            this.m_toolStripMenuItemRestoreFactoryDefaults.Name = "m_toolStripMenuItemRestoreFactoryDefaults";
            this.m_toolStripMenuItemRestoreFactoryDefaults.Size = new System.Drawing.Size(262, 22);
            this.m_toolStripMenuItemRestoreFactoryDefaults.Text = "Restore Factory Defaults";
            this.m_toolStripMenuItemRestoreFactoryDefaults.Click += new System.EventHandler(this.m_toolStripMenuItemRestoreFactoryDefaults_Click);
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 448);
            this.Controls.Add(this.m_buttonReset);
            this.Controls.Add(this.m_comboBoxPreambleLength);
            this.Controls.Add(this.m_textBoxDeviceSubtype);
            this.Controls.Add(this.m_textBoxBitRate);
            this.Controls.Add(this.m_textBoxOscFreq);
            this.Controls.Add(this.m_comboBoxPreamblePattern);
            this.Controls.Add(this.m_comboBoxCrcPoly);
            this.Controls.Add(this.m_comboBoxBrgSrc);
            this.Controls.Add(this.m_comboBoxCrcPreset);
            this.Controls.Add(this.m_comboBoxSdlcShareFlags);
            this.Controls.Add(this.m_comboBoxPostTxDelay);
            this.Controls.Add(this.m_comboBoxPreTxDelay);
            this.Controls.Add(this.m_comboBoxSdlcAddrChar);
            this.Controls.Add(this.m_comboBoxDpllSrc);
            this.Controls.Add(this.m_comboBoxSdlcAddrMode);
            this.Controls.Add(this.m_comboBoxIntLoopback);
            this.Controls.Add(this.m_comboBoxTsetDirection);
            this.Controls.Add(this.m_comboBoxClockEncoding);
            this.Controls.Add(this.m_comboBoxIdleMode);
            this.Controls.Add(this.m_comboBoxTxTimingSrc);
            this.Controls.Add(this.m_comboBoxFraming);
            this.Controls.Add(this.m_comboBoxParity);
            this.Controls.Add(this.m_comboBoxCharSize);
            this.Controls.Add(this.m_comboBoxRxTimingSrc);
            this.Controls.Add(this.m_comboBoxElecIntf);
            this.Controls.Add(this.m_comboBoxStopBits);
            this.Controls.Add(this.m_comboBoxSyncCharSize);
            this.Controls.Add(this.m_buttonSetConfig);
            this.Controls.Add(this.m_buttonSaveConfig);
            this.Controls.Add(this.m_groupBoxOptions);
            this.Controls.Add(this.m_labelPreambleLength);
            this.Controls.Add(this.m_labelPreamblePattern);
            this.Controls.Add(this.m_labelBrgSrc);
            this.Controls.Add(this.m_labelDeviceSubtype);
            this.Controls.Add(this.m_labelCrcPreset);
            this.Controls.Add(this.m_labelPreTxDelay);
            this.Controls.Add(this.m_labelBitRate);
            this.Controls.Add(this.m_labelPostTxDelay);
            this.Controls.Add(this.m_labelSdlcFlagsShare);
            this.Controls.Add(this.m_labelSdlcAddrChar);
            this.Controls.Add(this.m_labelCrcPoly);
            this.Controls.Add(this.m_labelOscFreq);
            this.Controls.Add(this.m_labelSdlcAddrMode);
            this.Controls.Add(this.m_labelIdleMode);
            this.Controls.Add(this.m_labelClockEncoding);
            this.Controls.Add(this.m_labelTsetDirection);
            this.Controls.Add(this.m_labelDpllSrc);
            this.Controls.Add(this.m_labelIntLoopback);
            this.Controls.Add(this.m_labelTxTimingSrc);
            this.Controls.Add(this.m_labelFraming);
            this.Controls.Add(this.m_labelParity);
            this.Controls.Add(this.m_labelCharSize);
            this.Controls.Add(this.m_labelRxTimingSrc);
            this.Controls.Add(this.m_labelElecIntf);
            this.Controls.Add(this.m_labelStopBits);
            this.Controls.Add(this.m_labelSyncCharSize);
            this.Controls.Add(this.m_textBoxSyncChar);
            this.Controls.Add(this.m_labelSyncChar);
            this.Controls.Add(this.m_textBoxCommConfig);
            this.Controls.Add(this.m_labelCommConfig);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(617, 500);
            this.MinimumSize = new System.Drawing.Size(617, 475);
            this.Name = "ConfigForm";
            this.Text = "SeaMAC Configuration Manager";
            this.Load += new System.EventHandler(this.configForm_Load);
            this.Shown += new System.EventHandler(this.ConfigForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigForm_FormClosed);
            this.m_groupBoxOptions.ResumeLayout(false);
            this.m_groupBoxOptions.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
