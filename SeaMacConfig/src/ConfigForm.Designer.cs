using System.ComponentModel;
using System.Windows.Forms;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        private IContainer components;
        private Label m_labelCommConfig;
        private TextBox m_textBoxCommConfig;
        private Label m_labelSyncChar;
        private TextBox m_textBoxSyncChar;
        private Label m_labelSyncCharSize;
        private Label m_labelStopBits;
        private Label m_labelElecIntf;
        private Label m_labelRxTimingSrc;
        private Label m_labelCharSize;
        private Label m_labelParity;
        private Label m_labelFraming;
        private Label m_labelTxTimingSrc;
        private Label m_labelIntLoopback;
        private Label m_labelDpllSrc;
        private Label m_labelTsetDirection;
        private Label m_labelClockEncoding;
        private Label m_labelIdleMode;
        private Label m_labelSdlcAddrMode;
        private Label m_labelOscFreq;
        private Label m_labelCrcPoly;
        private Label m_labelSdlcAddrChar;
        private Label m_labelSdlcFlagsShare;
        private Label m_labelPostTxDelay;
        private Label m_labelBitRate;
        private Label m_labelPreTxDelay;
        private Label m_labelCrcPreset;
        private Label m_labelDeviceSubtype;
        private Label m_labelBrgSrc;
        private Label m_labelPreamblePattern;
        private Label m_labelPreambleLength;
        private GroupBox m_groupBoxOptions;
        private Button m_buttonSetConfig;
        private ComboBox m_comboBoxSyncCharSize;
        private ComboBox m_comboBoxStopBits;
        private ComboBox m_comboBoxElecIntf;
        private ComboBox m_comboBoxRxTimingSrc;
        private ComboBox m_comboBoxCharSize;
        private ComboBox m_comboBoxParity;
        private ComboBox m_comboBoxFraming;
        private ComboBox m_comboBoxTxTimingSrc;
        private ComboBox m_comboBoxIdleMode;
        private ComboBox m_comboBoxClockEncoding;
        private ComboBox m_comboBoxTsetDirection;
        private ComboBox m_comboBoxIntLoopback;
        private ComboBox m_comboBoxSdlcAddrMode;
        private ComboBox m_comboBoxDpllSrc;
        private ComboBox m_comboBoxSdlcAddrChar;
        private ComboBox m_comboBoxPreTxDelay;
        private ComboBox m_comboBoxPostTxDelay;
        private ComboBox m_comboBoxSdlcShareFlags;
        private ComboBox m_comboBoxCrcPreset;
        private ComboBox m_comboBoxBrgSrc;
        private ComboBox m_comboBoxCrcPoly;
        private ComboBox m_comboBoxPreamblePattern;
        private TextBox m_textBoxOscFreq;
        private TextBox m_textBoxBitRate;
        private TextBox m_textBoxDeviceSubtype;
        private CheckBox m_checkBoxAutoRts;
        private ComboBox m_comboBoxPreambleLength;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem m_toolStripMenuItemFile;
        private ToolStripMenuItem m_toolStripMenuItemExit;
        private ToolStripMenuItem m_toolStripMenuItemEdit;
        private ToolStripMenuItem m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus;
        private ToolStripMenuItem m_toolStripMenuItemSettings;
        private ToolStripMenuItem m_toolStripMenuItemResetToDefault;
        private ToolStripMenuItem m_toolStripMenuItemChangeDevice;
        private Button m_buttonReset;
        private ToolStripMenuItem m_toolStripMenuItemEnableAdvancedMode;
        private ToolStripMenuItem m_toolStripMenuItemCopyConfigurationToClipboardCSharp;
        private Button m_buttonSaveConfig;
        private ToolStripMenuItem m_toolStripMenuItemSaveSettingsToFile;
        private ToolStripMenuItem m_toolStripMenuItemImportSettings;
        private ToolStripMenuItem m_toolStripMenuItemRestoreFactoryDefaults;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
