/*
 * Connects a configuration form to a device, either opened through the device selection dialog or
 * created as a virtual device from a chosen subtype, and edits its settings. configForm_Load
 * creates m_device, reads its settings into m_dcb, m_commCfg and m_hwCfg through GetConfig, and
 * fills the fixed lists; ConfigForm_Shown then clears the controls to a blank state. The Populate
 * methods build each list from m_advancedMode, the device subtype, the framing in m_commCfg and
 * the selected clock encoding. Some handlers write edits straight into m_commCfg. The set button
 * validates, writes m_dcb and m_commCfg, reads them back and redisplays them, while the save
 * button passes m_commCfg to the device's save call after a confirmation.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.IO;
using SeaMacConfig;
using ZentaZo;
using static ZentaZo.FileApi;
using SeaMacConfig.Properties;
using FileAccess = ZentaZo.SeaMacDevice.FileAccess;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Flag to indicate if the value of the SyncChar TextBox has been changed by the user.
        /// </summary>
        private bool m_syncCharTextBoxModified = false;

        /// <summary>
        /// Whether or not the user has been warned that the BitRate may
        /// not be possible to set due to some other device settings.
        /// </summary>
        private bool m_notWarnedBitRate = true;

        private bool m_monoSync = false;

        private bool m_biSync = false;

        #region Constructor

        /// <summary>
        /// Builds only the designer controls. The device, its configuration and most list contents
        /// are set up later in configForm_Load, and the control values are set in ConfigForm_Shown.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Retrieves the device configuration settings and saves them as
        /// local instance variables.
        /// </summary>
        private void GetConfig()
        {
            // Get the device configuration
            m_dcb = m_device.Dcb;

            // Get the communications configuration
            m_commCfg = m_device.CommunicationConfiguration;

            // Get the hardware configuration
            if (!m_device.IsVirtualDevice)
            {
                // Only a real device has a hardware configuration to read. For a virtual device
                // m_hwCfg keeps whatever it held before, and SetDefaultSettings reads it only in
                // its non-virtual branch.
                m_hwCfg = m_device.HardwareConfiguration;
            }
        }

        /// <summary>
        /// Sets the device's configuration settings with the values of the local
        /// instance variables.
        /// </summary>
        private void SetConfig()
        {
            // Save the device configuration without resetting the device
            m_device.Dcb = m_dcb;

            // Save the communications configuration without resetting the device
            m_device.CommunicationConfiguration = m_commCfg;
        }

        /// <summary>
        /// Loads the device configuration settings and user interface
        /// with the device's default settings.
        /// </summary>
        private void SetDefaultSettings()
        {
            // A virtual device takes its version and type from m_device itself, because it has no
            // hardware configuration. Its electrical interface and clock encoding boxes are
            // disabled and blanked.
            if (m_device.IsVirtualDevice)
            {
                m_textBoxCommConfig.Text = m_device.CommConfigVersion.ToString();
                // The type is cast to int and shown as uppercase hex followed by the Virtual
                // label; for example, a type value of 26 shows as "1A" and then the label.
                m_textBoxDeviceSubtype.Text = ((int)m_device.DeviceType).ToString("X") + " " + Resources.Virtual;
                m_comboBoxElecIntf.Enabled = false;
                m_comboBoxElecIntf.ResetText();
                m_comboBoxClockEncoding.Enabled = false;
                m_comboBoxClockEncoding.ResetText();
            }
            else
            {
                // A real device shows the version held in m_commCfg and the hardware subtype in
                // hex. Both boxes are reopened with no selection and the Select prompt, so
                // ValidateForm will require a choice.
                m_textBoxCommConfig.Text = m_commCfg.ConfigVersion.ToString();
                m_textBoxDeviceSubtype.Text = ((uint)m_hwCfg.DeviceSubtype).ToString("X");
                m_comboBoxElecIntf.SelectedItem = null;
                m_comboBoxElecIntf.Text = Resources.Select;
                m_comboBoxElecIntf.Enabled = true;
                m_comboBoxClockEncoding.SelectedItem = null;
                m_comboBoxClockEncoding.Text = Resources.Select;
                m_comboBoxClockEncoding.Enabled = true;
            }
            // Marks the user as not yet warned about the bit rate, so a reset to defaults allows
            // that warning again.
            m_notWarnedBitRate = true;
            m_comboBoxFraming.SelectedItem = null;
            m_comboBoxFraming.Text = Resources.Select;
            // Both lists are rebuilt here because their contents depend on m_advancedMode and the
            // device type. PopulateClockEncodingComboBox repeats the virtual or real enable and
            // prompt handling done just above.
            PopulateClockEncodingComboBox();
            PopulateElecIntfComboBox();
            // Basic mode locks every advanced field. Advanced mode leaves their Enabled state
            // unchanged, so it has to be set elsewhere.
            if (!m_advancedMode)
            {
                m_textBoxSyncChar.Enabled = false;
                m_textBoxBitRate.Enabled = false;
                m_comboBoxSyncCharSize.Enabled = false;
                m_comboBoxStopBits.Enabled = false;
                m_comboBoxRxTimingSrc.Enabled = false;
                m_comboBoxTxTimingSrc.Enabled = false;
                m_comboBoxCharSize.Enabled = false;
                m_comboBoxParity.Enabled = false;
                m_comboBoxIdleMode.Enabled = false;
                m_comboBoxTsetDirection.Enabled = false;
                m_comboBoxIntLoopback.Enabled = false;
                m_comboBoxSdlcAddrMode.Enabled = false;
                m_comboBoxSdlcAddrChar.Enabled = false;
                m_comboBoxDpllSrc.Enabled = false;
                m_comboBoxPreTxDelay.Enabled = false;
                m_comboBoxPostTxDelay.Enabled = false;
                m_comboBoxSdlcShareFlags.Enabled = false;
                m_comboBoxCrcPreset.Enabled = false;
                m_comboBoxBrgSrc.Enabled = false;
                m_comboBoxCrcPoly.Enabled = false;
                m_comboBoxPreamblePattern.Enabled = false;
                m_comboBoxPreambleLength.Enabled = false;
                m_checkBoxAutoRts.Enabled = false;
            }

            // Each combo box is cleared both by setting SelectedItem to null and by ResetText.
            // This leaves SelectedIndex at -1 and shows no text, which is the empty state
            // ValidateForm rejects on enabled boxes.
            m_textBoxSyncChar.ResetText();
            m_textBoxOscFreq.Enabled = true;
            // The oscillator is read through m_device.CommunicationConfiguration rather than
            // m_commCfg. The same value is kept in m_prevOscillatorFrequency.
            m_textBoxOscFreq.Text = m_device.CommunicationConfiguration.Oscillator.ToString();
            m_prevOscillatorFrequency = m_device.CommunicationConfiguration.Oscillator;
            m_textBoxBitRate.ResetText();
            m_comboBoxSyncCharSize.SelectedItem = null;
            m_comboBoxSyncCharSize.ResetText();
            m_comboBoxStopBits.SelectedItem = null;
            m_comboBoxStopBits.ResetText();
            m_comboBoxRxTimingSrc.SelectedItem = null;
            m_comboBoxRxTimingSrc.ResetText();            
            m_comboBoxTxTimingSrc.SelectedItem = null;
            m_comboBoxTxTimingSrc.ResetText();
            m_comboBoxCharSize.SelectedItem = null;
            m_comboBoxCharSize.ResetText();
            m_comboBoxParity.SelectedItem = null;
            m_comboBoxParity.ResetText();
            m_comboBoxIdleMode.SelectedItem = null;
            m_comboBoxIdleMode.ResetText();
            m_comboBoxTsetDirection.SelectedItem = null;
            m_comboBoxTsetDirection.ResetText();
            m_comboBoxIntLoopback.SelectedItem = null;
            m_comboBoxIntLoopback.ResetText();
            m_comboBoxSdlcAddrMode.SelectedItem = null;
            m_comboBoxSdlcAddrMode.ResetText();
            m_comboBoxDpllSrc.SelectedItem = null;
            m_comboBoxDpllSrc.ResetText();
            m_comboBoxSdlcAddrChar.SelectedItem = null;
            m_comboBoxSdlcAddrChar.ResetText();
            m_comboBoxPreTxDelay.SelectedItem = null;
            m_comboBoxPreTxDelay.ResetText();
            m_comboBoxPostTxDelay.SelectedItem = null;
            m_comboBoxPostTxDelay.ResetText();
            m_comboBoxSdlcShareFlags.SelectedItem = null;
            m_comboBoxSdlcShareFlags.ResetText();
            m_comboBoxCrcPreset.SelectedItem = null;
            m_comboBoxCrcPreset.ResetText();
            m_comboBoxBrgSrc.SelectedItem = null;
            m_comboBoxBrgSrc.ResetText();
            m_comboBoxCrcPoly.SelectedItem = null;            
            m_comboBoxCrcPoly.ResetText();
            m_comboBoxPreamblePattern.SelectedItem = null;
            m_comboBoxPreamblePattern.ResetText();
            m_comboBoxPreambleLength.SelectedItem = null;
            m_comboBoxPreambleLength.ResetText();
        }

        /// <summary>
        /// Refreshes the user interface to match the current configuration settings.
        /// </summary>
        public void RefreshSettings()
        {
            // Only advanced mode copies every field of m_commCfg into the controls. Each
            // SelectedItem assignment picks the entry that Equals the value, so the value's type
            // must match how the list was filled: enum values for most lists, name strings for
            // clock encoding, number strings for the numeric lists, and a boxed int for the sync
            // character size.
            if (m_advancedMode)
            {
                m_textBoxCommConfig.Text = m_commCfg.ConfigVersion.ToString();
                m_comboBoxElecIntf.SelectedItem = m_commCfg.Electrical;
                // The clock encoding list holds enum names as strings, so the value is converted
                // with ToString to match.
                m_comboBoxClockEncoding.SelectedItem = m_commCfg.ClockEncoding.ToString();
                m_comboBoxFraming.SelectedItem = m_commCfg.Framing;
                m_comboBoxSdlcAddrMode.SelectedItem = m_commCfg.SdlcAddressMode;                
                // Two uppercase hex digits match the "00" to "FF" entries; for example, address 10
                // selects "0A".
                m_comboBoxSdlcAddrChar.SelectedItem = m_commCfg.SdlcAddress.ToString("X2");
                // Boolean settings map to the two resource strings that the matching Populate
                // methods add, for example On or Off.
                m_comboBoxSdlcShareFlags.SelectedItem = m_commCfg.SdlcFlagsShareZero ? Resources.On : Resources.Off;
                // Setting this text raises m_textBoxSyncChar_TextChanged, which parses the text
                // back into m_commCfg.SyncCharacter and can show its Monosync warning.
                m_textBoxSyncChar.Text = m_commCfg.SyncCharacter.ToString("X");
                m_comboBoxRxTimingSrc.SelectedItem = m_commCfg.RsetSource;
                m_comboBoxTxTimingSrc.SelectedItem = m_commCfg.TsetSource;
                m_comboBoxTsetDirection.SelectedItem = m_commCfg.TsetFromHere ? Resources.Output : 
                                                                                 Resources.Input;
                m_comboBoxDpllSrc.SelectedItem = m_commCfg.DpllBaseFromRset ? Resources.ExternalRset : 
                                                                              Resources.InternalBrg;                
                // The delay lists hold decimal strings from 0 upward, so a stored delay of 3
                // selects "3".
                m_comboBoxPreTxDelay.SelectedItem = m_commCfg.PreTxDelayTime.ToString();
                m_comboBoxPostTxDelay.SelectedItem = m_commCfg.PostTxDelayTime.ToString();                
                m_comboBoxCrcPreset.SelectedItem = m_commCfg.CrcPresetOnes ? Resources.Ones : 
                                                                             Resources.Zeroes;                
                m_comboBoxCrcPoly.SelectedItem = m_commCfg.CrcPolynomial;
                // The cast to int is needed because the list holds boxed int entries; a byte value
                // would not Equal them.
                m_comboBoxSyncCharSize.SelectedItem = (int)m_commCfg.SyncCharacterSize;
                // Stop bits and parity are used directly as positions in their lists. The list
                // order must therefore follow the numeric values, and an index past the end throws
                // ArgumentOutOfRangeException.
                m_comboBoxStopBits.SelectedIndex = m_commCfg.StopBits;
                m_comboBoxCharSize.SelectedItem = m_commCfg.CharacterSize.ToString();
                m_comboBoxParity.SelectedIndex = m_commCfg.Parity;
                m_comboBoxIdleMode.SelectedItem = m_commCfg.IdleMode;
                // The preamble length list holds "0", "1", "2", "4" and "8", so a stored length of
                // 4 selects "4" through ToString.
                m_comboBoxPreambleLength.SelectedItem = m_commCfg.PreambleLength.ToString();
                m_comboBoxPreamblePattern.SelectedItem = m_commCfg.PreamblePattern.ToString();
                m_comboBoxIntLoopback.SelectedItem = m_commCfg.Loopback ? Resources.On : 
                                                                          Resources.Off;
                m_textBoxOscFreq.Text = m_commCfg.Oscillator.ToString();
                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                m_comboBoxBrgSrc.SelectedItem = m_commCfg.BrgSourceFromRset ? Resources.ExternalRset : 
                                                                              Resources.InternalSource;
            }
            // The oscillator is redisplayed in both modes. The bit rate is redisplayed only when
            // its box is enabled, so a disabled bit rate box keeps the blank text from
            // SetDefaultSettings.
            m_textBoxOscFreq.Text = m_commCfg.Oscillator.ToString();
            if (m_textBoxBitRate.Enabled)
            {
                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
            }            
        }

        /// <summary>
        /// Data entry validation for all required fields that do not use event handlers.
        /// </summary>
        /// <returns>False if a required field is empty.</returns>
        private bool ValidateForm()
        {
            // Required ComboBox fields
            foreach (Control control in Controls)
            {
                // Only controls placed directly on the form are visited. Combo boxes inside a
                // container control are not checked.
                if (control is ComboBox)
                {
                    ComboBox comboBox = (ComboBox)control;
                    // A box fails when it is enabled and has no list entry selected. Typed text
                    // that matches no entry still leaves SelectedIndex at -1, so it fails too.
                    // Checking stops at the first failure, which gets the message and the focus.
                    if (comboBox.SelectedIndex == -1 && comboBox.Enabled)
                    {
                        MessageBox.Show(Resources.ValidationError);
                        comboBox.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Populates the character size combo box.
        /// </summary>
        private void PopulateCharSizeComboBox()
        {
            // With no framing selected the method does nothing and the previous entries stay in
            // the list.
            if (m_comboBoxFraming.SelectedItem != null)
            {
                m_comboBoxCharSize.Items.Clear();
                // In basic Byte framing (Monosync and Bisync too) the sizes depend on parity: None
                // gives 6 or 8, while any other parity or no selection gives 5 or 7. The list
                // reflects parity only as it is selected when this runs.
                if (m_commCfg.Framing == SeaMacDevice.Framing.Byte && !m_advancedMode)
                {
                    if (m_comboBoxParity.SelectedItem != null &&
                       (m_comboBoxParity.SelectedItem.Equals(Resources.None)))
                    {
                        m_comboBoxCharSize.Items.Add("6");
                        m_comboBoxCharSize.Items.Add("8");
                    }
                    else
                    {
                        m_comboBoxCharSize.Items.Add("5");
                        m_comboBoxCharSize.Items.Add("7");
                    }
                }
                else
                {
                    m_comboBoxCharSize.BeginUpdate();
                    // Lists the strings "5" through "8", which match CharacterSize.ToString() in
                    // RefreshSettings.
                    for (int i = 5; i <= 8; ++i)
                    {
                        m_comboBoxCharSize.Items.Add(i.ToString());
                    }
                    m_comboBoxCharSize.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Populates the sync character size combo box.
        /// </summary>
        private void PopulateSyncCharSizeComboBox()
        {            
            // The entries are boxed ints, matching the int cast in RefreshSettings and the
            // Convert.ToByte in the size handler.
            m_comboBoxSyncCharSize.Items.Clear();
            if (!m_advancedMode)
            {
                if (m_commCfg.Framing == SeaMacDevice.Framing.Raw ||
                    m_commCfg.Framing == SeaMacDevice.Framing.ExternalSync)
                {
                    // In basic mode a size of 0 is offered only for Raw and ExternalSync framing
                    // and is listed first. Advanced mode always offers 0, listed last.
                    m_comboBoxSyncCharSize.Items.Add(0);
                }
                m_comboBoxSyncCharSize.Items.Add(16);
                m_comboBoxSyncCharSize.Items.Add(12);
                m_comboBoxSyncCharSize.Items.Add(8);
                m_comboBoxSyncCharSize.Items.Add(6);
            }
            else
            {
                m_comboBoxSyncCharSize.Items.Add(16);
                m_comboBoxSyncCharSize.Items.Add(12);
                m_comboBoxSyncCharSize.Items.Add(8);
                m_comboBoxSyncCharSize.Items.Add(6);
                m_comboBoxSyncCharSize.Items.Add(0);
            }
        }

        /// <summary>
        /// Populates the framing combo box.
        /// </summary>
        private void PopulateFramingComboBox()
        {
            m_comboBoxFraming.Items.Clear();
            m_comboBoxFraming.BeginUpdate(); 
                                                      
            foreach (SeaMacDevice.Framing framing in
                Enum.GetValues(typeof(SeaMacDevice.Framing)))
            {    
                // Enum members with the value zero are not offered.
                if (framing != 0)
                {
                    m_comboBoxFraming.Items.Add(framing);
                }
                // These two string entries follow the Byte value in enum order. Being strings,
                // they never equal an enum value, so RefreshSettings selects the enum entry, while
                // the sync character handler compares the item's text.
                if (framing == SeaMacDevice.Framing.Byte) 
                {
                    m_comboBoxFraming.Items.Add("Monosync");
                    m_comboBoxFraming.Items.Add("Bisync");
                }
            }
            // Leaves nothing selected and shows the Select prompt, so the user must pick a
            // framing.
            m_comboBoxFraming.Text = Resources.Select;
            m_comboBoxFraming.EndUpdate(); 
        }

        /// <summary>
        /// Populates the electrical interface combo box.
        /// </summary>
        private void PopulateElecIntfComboBox()
        {
            m_comboBoxElecIntf.Items.Clear();
            m_comboBoxElecIntf.BeginUpdate();
            // In basic mode the SubtypeSeaMac232 subtype is offered RS232 alone. Every other case
            // lists every non-zero Electrical value.
            if (!m_advancedMode && m_device.DeviceType.Equals(SeaMacDevice.DeviceSubtype.SubtypeSeaMac232))
            {
                m_comboBoxElecIntf.Items.Add(SeaMacDevice.Electrical.RS232);
            }
            else
            {
                foreach (SeaMacDevice.Electrical electrical in
                Enum.GetValues(typeof(SeaMacDevice.Electrical)))
                {
                    if (electrical != 0)
                    {
                        m_comboBoxElecIntf.Items.Add(electrical);
                    }
                }
            }
            m_comboBoxElecIntf.EndUpdate(); 
        }

        /// <summary>
        /// Populates the clock encoding combo box.
        /// </summary>
        private void PopulateClockEncodingComboBox()
        {
            m_comboBoxClockEncoding.Items.Clear();
            m_comboBoxClockEncoding.BeginUpdate(); 
            
            // Entries are enum names as strings rather than enum values. RefreshSettings and the
            // timing source methods convert between the two with ToString and Enum.Parse.
            foreach (string clock in Enum.GetNames
                                    (typeof(SeaMacDevice.ClockEncodingMethod)))
            {
                // NotConfigurable is never offered as a choice.
                if (!clock.Equals(Enum.GetName(typeof(SeaMacDevice.ClockEncodingMethod), 
                                  SeaMacDevice.ClockEncodingMethod.NotConfigurable)))
                {
                    // In basic mode Biphase is listed only for the two Ax subtypes.
                    // Advanced mode lists it for every device.
                    if (Enum.Parse(typeof(SeaMacDevice.ClockEncodingMethod), clock).Equals(SeaMacDevice.ClockEncodingMethod.Biphase))
                    {
                        if (!m_advancedMode)
                        {
                            if (m_device.DeviceType == SeaMacDevice.DeviceSubtype.SubtypeSeaMacAx ||
                                m_device.DeviceType == SeaMacDevice.DeviceSubtype.SubtypeSeaMacAxPci)
                            {
                                m_comboBoxClockEncoding.Items.Add(clock);
                            }
                        }
                        else
                        {
                            m_comboBoxClockEncoding.Items.Add(clock);
                        }
                    }
                    else
                    {
                        m_comboBoxClockEncoding.Items.Add(clock);
                    }                    
                }
            }
            // A virtual device gets the full list but a disabled, blank box. A real device shows
            // the Select prompt with nothing selected.
            if (m_device.IsVirtualDevice)
            {
                m_comboBoxClockEncoding.Enabled = false;
                m_comboBoxClockEncoding.ResetText();
            }
            else
            {
                m_comboBoxClockEncoding.Text = Resources.Select;
            }
            m_comboBoxClockEncoding.EndUpdate();  
        }

        /// <summary>
        /// Populates the idle mode combo box.
        /// </summary>
        private void PopulateIdleModeComboBox()
        {
            m_comboBoxIdleMode.Items.Clear();
            m_comboBoxIdleMode.BeginUpdate();
            // Ax and AxPci devices, and any device in advanced mode, get every non-zero idle mode.
            // Other devices in basic mode get only MarkIdle and FlagIdle.
            if (m_device.DeviceType == SeaMacDevice.DeviceSubtype.SubtypeSeaMacAx ||
                m_device.DeviceType == SeaMacDevice.DeviceSubtype.SubtypeSeaMacAxPci ||
                m_advancedMode)
            {
                foreach (SeaMacDevice.IdleMode idle in
                Enum.GetValues(typeof(SeaMacDevice.IdleMode)))
                {
                    if(idle != 0)
                    {
                        m_comboBoxIdleMode.Items.Add(idle);
                    }
                }
            }
            else
            {
                m_comboBoxIdleMode.Items.Add(SeaMacDevice.IdleMode.MarkIdle);
                m_comboBoxIdleMode.Items.Add(SeaMacDevice.IdleMode.FlagIdle);
            }
            m_comboBoxIdleMode.EndUpdate();
        }

        /// <summary>
        /// Populates the SDLC address mode combo box.
        /// </summary>
        private void PopulateSdlcAddrModeComboBox()
        {
            m_comboBoxSdlcAddrMode.Items.Clear();
            m_comboBoxSdlcAddrMode.BeginUpdate();

            foreach (SeaMacDevice.AddressMode sdlcAddr in
                Enum.GetValues(typeof(SeaMacDevice.AddressMode)))
            {
                if (sdlcAddr != 0)
                {
                    m_comboBoxSdlcAddrMode.Items.Add(sdlcAddr);
                }
            }
            m_comboBoxSdlcAddrMode.EndUpdate();  
        }

        /// <summary>
        /// Populates the SDLC  address character combo box.
        /// </summary>
        private void PopulateSdlcAddrCharComboBox()
        {
            m_comboBoxSdlcAddrChar.Items.Clear();
            m_comboBoxSdlcAddrChar.BeginUpdate();  
                                
            // A ushort counter is used because a byte counter could never reach 256 and the loop
            // would not end. The result is 256 entries from "00" to "FF".
            for(ushort sdlcAddr = 0; sdlcAddr < 256; ++sdlcAddr)
            {
                m_comboBoxSdlcAddrChar.Items.Add(sdlcAddr.ToString("X2"));
            }
            m_comboBoxSdlcAddrChar.EndUpdate(); 
        }

        /// <summary>
        /// Populates the SDLC share flags combo box.
        /// </summary>
        private void PopulateSdlcShareFlagsComboBox()
        {
            m_comboBoxSdlcShareFlags.Items.Clear();
            // Off is at index 0 and On at index 1. RefreshSettings selects by the resource string,
            // not by index.
            m_comboBoxSdlcShareFlags.Items.Add(Resources.Off);
            m_comboBoxSdlcShareFlags.Items.Add(Resources.On);          
        }

        /// <summary>
        /// Populates the pre-tx delay combo box.
        /// </summary>
        private void PopulatePreTxDelayComboBox()
        {
            m_comboBoxPreTxDelay.Items.Clear();
            m_comboBoxPreTxDelay.BeginUpdate(); 
                                                      
            // The bound is inclusive, so a maximum of 5 gives six entries, "0" to "5". A negative
            // maximum gives an empty list.
            for (int preTxDelay = 0; preTxDelay <= m_maximumDelayTime; ++preTxDelay)
            {    
                m_comboBoxPreTxDelay.Items.Add(preTxDelay.ToString());
            }
            m_comboBoxPreTxDelay.EndUpdate(); 
        }

        /// <summary>
        /// Populates the post-tx delay combo box.
        /// </summary>
        private void PopulatePostTxDelayComboBox()
        {
            m_comboBoxPostTxDelay.Items.Clear();
            m_comboBoxPostTxDelay.BeginUpdate(); 
                                                      
            for (int postTxDelay = 0; postTxDelay <= m_maximumDelayTime; ++postTxDelay)
            {                
                m_comboBoxPostTxDelay.Items.Add(postTxDelay.ToString());
            }
            m_comboBoxPostTxDelay.EndUpdate(); 
        }

        /// <summary>
        /// Populates the CRC poly combo box.
        /// </summary>
        private void PopulateCrcPolyComboBox()
        {
            m_comboBoxCrcPoly.Items.Clear();
            m_comboBoxCrcPoly.BeginUpdate();
            // Basic mode narrows the polynomials by device subtype and framing. Advanced mode
            // lists every non-zero polynomial.
            if (!m_advancedMode)
            {
                if (m_device.DeviceType == SeaMacDevice.DeviceSubtype.SubtypeSeaMacAx ||
                    m_device.DeviceType == SeaMacDevice.DeviceSubtype.SubtypeSeaMacAxPci)
                {
                    foreach (SeaMacDevice.Crc crcPoly in
                    Enum.GetValues(typeof(SeaMacDevice.Crc)))
                    {
                        // For Ax devices with async framing CRC16 is left out. Every other
                        // framing gets all non-zero polynomials.
                        if (m_commCfg.Framing != ZentaZo.SeaMacDevice.Framing.Async ||
                           crcPoly != SeaMacDevice.Crc.CRC16)
                        {
                            if (crcPoly != 0)
                            {
                                m_comboBoxCrcPoly.Items.Add(crcPoly);
                            }
                        }
                    }
                }
                else
                {
                    // A non-Ax device with async framing offers only None or CCITT and
                    // preselects CCITT. Framings not named below get an empty list.
                    if (m_commCfg.Framing == SeaMacDevice.Framing.Async)
                    {
                        m_comboBoxCrcPoly.Items.Add(SeaMacDevice.Crc.None);
                        m_comboBoxCrcPoly.Items.Add(SeaMacDevice.Crc.CCITT);
                        // CCITT is preselected, so the box already passes ValidateForm.
                        m_comboBoxCrcPoly.SelectedItem = SeaMacDevice.Crc.CCITT;
                    }
                    else
                    {
                        if (m_commCfg.Framing == SeaMacDevice.Framing.Byte ||
                            m_commCfg.Framing == SeaMacDevice.Framing.BitOrientedUnFramed ||
                            m_commCfg.Framing == SeaMacDevice.Framing.Sdlc ||
                            m_commCfg.Framing == SeaMacDevice.Framing.RxOnly)
                        {
                            m_comboBoxCrcPoly.Items.Add(SeaMacDevice.Crc.None);
                            m_comboBoxCrcPoly.Items.Add(SeaMacDevice.Crc.CRC16);
                            m_comboBoxCrcPoly.Items.Add(SeaMacDevice.Crc.CCITT);
                        }
                    }
                    // Only this branch sets Enabled. The Ax and advanced branches leave the box as
                    // it was, so a box disabled by SetDefaultSettings in basic mode stays disabled
                    // there.
                    m_comboBoxCrcPoly.Enabled = true;
                }
            }
            else
            {
                foreach (SeaMacDevice.Crc crcPoly in
                Enum.GetValues(typeof(SeaMacDevice.Crc)))
                {
                    if (crcPoly != 0)
                    {
                        m_comboBoxCrcPoly.Items.Add(crcPoly);
                    }
                }
            }
            m_comboBoxCrcPoly.EndUpdate();  
        }

        /// <summary>
        /// Populates the preamble pattern combo box.
        /// </summary>
        private void PopulatePreamblePatternComboBox()
        {
            m_comboBoxPreamblePattern.Items.Clear();
            m_comboBoxPreamblePattern.BeginUpdate();

            foreach (string preambPat in Enum.GetNames
                                        (typeof(SeaMacDevice.PreamblePattern)))
            {
                // Skips the name of the zero value. If no member equals zero, the cast formats as
                // "0", which matches no name, and every name is added.
                if (!preambPat.Equals(((SeaMacDevice.PreamblePattern)0).ToString()))
                {
                    m_comboBoxPreamblePattern.Items.Add(preambPat);
                }
            }
            m_comboBoxPreamblePattern.EndUpdate();                             
        }

        /// <summary>
        /// Populates the preamble length combo box.
        /// </summary>
        private void PopulatePreambleLengthComboBox()
        {
            m_comboBoxPreambleLength.Items.Clear();
            m_comboBoxPreambleLength.BeginUpdate();

            // Gives "0" followed by the powers of two "1", "2", "4" and "8". Math.Pow returns a
            // double, but whole doubles format without a decimal part.
            m_comboBoxPreambleLength.Items.Add("0");
            for (int i = 0; i < 4; ++i)
            {
                m_comboBoxPreambleLength.Items.Add(Math.Pow(2,i).ToString());
            }
            m_comboBoxPreambleLength.EndUpdate();
        }

        /// <summary>
        /// Populates the CRC preset combo box.
        /// </summary>
        private void PopulateCrcPresetComboBox()
        {
            m_comboBoxCrcPreset.Items.Clear();
            // Zeroes is at index 0 and Ones at index 1, matching the resource strings
            // RefreshSettings selects.
            m_comboBoxCrcPreset.Items.Add(Resources.Zeroes);
            m_comboBoxCrcPreset.Items.Add(Resources.Ones);  
        }
        
        /// <summary>
        /// Populates the internal loopback combo box.
        /// </summary>
        private void PopulateIntLoopbackComboBox()
        {
            m_comboBoxIntLoopback.Items.Clear();
            m_comboBoxIntLoopback.Items.Add(Resources.Off);
            m_comboBoxIntLoopback.Items.Add(Resources.On);  
        }        
        
        /// <summary>
        /// Populates the RX timing source combo box.
        /// </summary>
        private void PopulateRxTimingSrcComboBox()
        {
            m_comboBoxRxTimingSrc.Items.Clear();

            // Async framing offers External16x and External1x whatever the mode. This branch
            // applies only once a framing has been selected in the box.
            if ((m_comboBoxFraming.SelectedItem != null) &&
                (m_commCfg.Framing == SeaMacDevice.Framing.Async))
            {
                    m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                    m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External1x);                               
            }
            else
            {
                if (!m_advancedMode)
                {
                    // A clock encoding must already be selected, because its entry is parsed back
                    // to the enum.
                    SeaMacDevice.ClockEncodingMethod encoding =
                        (SeaMacDevice.ClockEncodingMethod)Enum.Parse(typeof(SeaMacDevice.ClockEncodingMethod), m_comboBoxClockEncoding.SelectedItem.ToString());
                    // Only Direct lets the user pick a receive source. Any other
                    // encoding offers Both alone and selects it.
                    if (encoding == SeaMacDevice.ClockEncodingMethod.Direct)
                    {                        
                        m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External1x);
                        m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                        m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Internal);
                        // With Direct encoding nothing is preselected, so the user must choose a
                        // receive source before ValidateForm passes.
                        m_comboBoxRxTimingSrc.Text = Resources.Select;
                        m_comboBoxRxTimingSrc.Enabled = true;
                    }
                    else
                    {
                        m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Both);
                        // Preselecting Both means the receive box already satisfies ValidateForm,
                        // and PopulateTxTimingSrcComboBox finds a selection to read.
                        m_comboBoxRxTimingSrc.SelectedItem = SeaMacDevice.TimingSource.Both;
                    }
                }
                else
                {
                    m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External1x);
                    m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                    m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Internal);
                    m_comboBoxRxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Both);                    
                }
            }
        }  
      
        /// <summary>
        /// Populates the TX timing source combo box.
        /// </summary>
        private void PopulateTxTimingSrcComboBox()
        {
            m_comboBoxTxTimingSrc.Items.Clear();            

            // Async framing offers External16x and Internal for transmit, whatever the mode.
            if ((m_comboBoxFraming.SelectedItem != null) &&
                (m_commCfg.Framing == SeaMacDevice.Framing.Async))
            {
                m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Internal);
            }
            else
            {
                if (!m_advancedMode)
                {                    
                    // Needs both a selected clock encoding and a selected receive source. The
                    // receive source is unboxed to the enum below.
                    SeaMacDevice.ClockEncodingMethod encoding =
                        (SeaMacDevice.ClockEncodingMethod)Enum.Parse(typeof(SeaMacDevice.ClockEncodingMethod), m_comboBoxClockEncoding.SelectedItem.ToString());
                    
                    if (encoding == SeaMacDevice.ClockEncodingMethod.Direct)
                    {                        
                        if ((SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem == 
                            SeaMacDevice.TimingSource.External1x || 
                            (SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem ==
                            SeaMacDevice.TimingSource.External16x)
                        {
                            m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Internal);
                            m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External1x);
                            m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                        }
                        else
                        {
                            m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Internal);
                            m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External1x);
                            m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                        }                        
                    }
                    else
                    {
                        // Non-Direct encodings offer Both and External16x for transmit.
                        m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Both);
                        m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                    }

                    // A receive source of External16x forces the transmit source to match. For
                    // example, with Direct encoding and receive External16x, the box holds
                    // Internal, External1x and External16x, is disabled and shows External16x.
                    // With a non-Direct encoding and receive Both, it holds Both and External16x,
                    // is enabled and shows the Select prompt.
                    if ((SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.External16x)
                    {
                        m_comboBoxTxTimingSrc.Enabled = false;
                        m_comboBoxTxTimingSrc.SelectedItem = SeaMacDevice.TimingSource.External16x;
                    }
                    else
                    {
                        m_comboBoxTxTimingSrc.Enabled = true;
                        m_comboBoxTxTimingSrc.Text = Resources.Select;
                    }
                }
                else
                {
                    // Advanced mode lists all four timing sources for transmit, with no
                    // preselection.
                    m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External1x);
                    m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.External16x);
                    m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Internal);
                    m_comboBoxTxTimingSrc.Items.Add(SeaMacDevice.TimingSource.Both);
                }
            }
        }   

        #endregion Methods        

        #region Event Handlers ( Events )

        /// <summary>
        /// Sets the device's configuration settings and updates 
        /// the user interface values.
        /// </summary>
        private void setConfigButton_Click(object sender, EventArgs e)
        {                        
            // ValidateChildren runs the controls' validation handlers first, which can clear the
            // sync character warning flag. A required field left empty stops here, before anything
            // is written. After writing, the configuration is read back so the form shows what the
            // device holds rather than what was typed.
            ValidateChildren();
            if (!ValidateForm())
            {
                return;
            }
            // m_commCfg already holds edits made by handlers such as the sync character and sync
            // size handlers, so SetConfig writes those together with m_dcb.
            SetConfig();
            GetConfig();
            RefreshSettings();
        }

        /// <summary>
        /// Requests stop for all running ports, saves the communication configuration
        /// (device's SRAM) to Flash.
        /// </summary>
        private void saveConfigButton_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless the user answers Yes to the warning.
            DialogResult result = MessageBox.Show(Resources.FactoryWarning,
                                                  Resources.Warning,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // Passes m_commCfg as it stands, then rereads the device and redisplays it so the
                // form matches the device.
                m_device.SaveCommunicationConfiguration(m_commCfg);
                GetConfig();
                RefreshSettings();
            }
        }      

        /// <summary>
        /// Opens the Device Selection Form and then the Configuration Form. 
        /// </summary>
        private void configForm_Load(object sender, EventArgs e)
        {
            // The selection dialog is modal, so no device exists until it closes with OK.
            m_formDeviceSelection = new DeviceSelectionForm();
            m_assembly = Assembly.GetExecutingAssembly();
            
            DialogResult result = m_formDeviceSelection.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A port number of zero or more opens an existing real device with generic access.
                // A negative port number builds a virtual device from the selected subtype.
                if (m_formDeviceSelection.PortNumber >= 0)
                {
                    m_device = new SeaMacDevice(m_formDeviceSelection.DeviceInfo, 
                                                FileAccess.Generic, 
                                                CreationDisposition.OpenExisting);
                }
                else
                {
                    m_device = new SeaMacDevice(m_formDeviceSelection.DeviceSubType);                    
                }
                // GetConfig must run before the Populate calls and before ConfigForm_Shown,
                // because later steps read m_commCfg and m_hwCfg.
                GetConfig();
                PopulateElecIntfComboBox();
                PopulateFramingComboBox();
                PopulateClockEncodingComboBox();
                PopulatePreTxDelayComboBox();
                PopulatePostTxDelayComboBox();
                PopulateSdlcAddrModeComboBox();
                PopulateSdlcAddrCharComboBox();
                // The title is the default title followed by the selected device's description.
                Text = string.Format("{0} - {1}", m_defaultTitle, m_formDeviceSelection.DeviceInfo);
            }
            else
            {
                // Cancelling the selection leaves m_device unset and ends the application.
                Application.Exit();
            }
        }        

        /// <summary>
        /// Sets the user interface values to the device's default values.
        /// </summary>
        private void ConfigForm_Shown(object sender, EventArgs e)
        {
            // Runs after configForm_Load, so m_device and the configuration fields are already set
            // when the controls are blanked.
            SetDefaultSettings();
        }

        /// <summary>
        /// Application Exit.
        /// </summary>
        private void ConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {           
        }

        /// <summary>
        /// Warns the user of an invalid sync character value based on framing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void m_textBoxSyncChar_TextChanged(object sender, EventArgs e)
        {
            // Empty text, or text that is not a hex number, is ignored, so m_commCfg keeps its
            // previous sync character.
            uint syncCharacter;
            if (uint.TryParse(m_textBoxSyncChar.Text, NumberStyles.HexNumber, null, out syncCharacter))
            {
                // The flag keeps the warning from repeating on every keystroke, and it is cleared
                // only when the box passes validation. With no framing selected there is no
                // warning.
                if(!m_syncCharTextBoxModified && m_comboBoxFraming.SelectedItem != null &&
                   (m_comboBoxFraming.SelectedItem.ToString() == Resources.Monosync &&
                   syncCharacter > 255))
                {
                    // Yes keeps the value over 255 as typed. No replaces the text with the first
                    // byte of the stored sync character, which on a little-endian machine is the
                    // lowest byte; for example, a stored 0x1234 becomes "34".
                    DialogResult result = MessageBox.Show(Resources.SyncCharWarning,
                                           Resources.Warning,
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        byte[] syncCharBuffer = BitConverter.GetBytes(m_commCfg.SyncCharacter);
                        // Setting the text re-enters this handler before the flag is set. "34"
                        // parses to 0x34, which is not over 255, so no second warning appears and
                        // the stored value becomes 0x34.
                        m_textBoxSyncChar.Text = String.Format("{0:X}", syncCharBuffer[0]);                        
                    }
                    // Set after either answer, so further keystrokes in the same edit do not warn
                    // again.
                    m_syncCharTextBoxModified = true;
                }
                // The text is parsed again because the No branch may have replaced it; a kept
                // value such as "1FF" is stored as 0x1FF.
                m_commCfg.SyncCharacter = uint.Parse(m_textBoxSyncChar.Text, NumberStyles.HexNumber);                
            }
        }
        
        /// <summary>
        /// Sets the sync character text box modified flag to false.
        /// </summary>
        private void m_textBoxSyncChar_Validated(object sender, EventArgs e)
        {            
            // Clearing the flag once the box passes validation lets a later edit warn again.
            m_syncCharTextBoxModified = false;
        }

        /// <summary>
        /// Populate the sync character combo boxes based on sync character size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void syncCharSizeComboBox_SelectedIndexChanged(
            object sender, EventArgs e)
        {
            // After SetDefaultSettings clears the box there is no selection, and the stored size
            // is left unchanged.
            if (m_comboBoxSyncCharSize.SelectedItem != null)
            {
                // The list holds ints 0 to 16, which all fit in a byte; for example, 12 is stored
                // as 12.
                m_commCfg.SyncCharacterSize = Convert.ToByte(m_comboBoxSyncCharSize.SelectedItem);
            }
        }

        #endregion Event Handlers ( Events )
    }
}
