using System;
using System.IO;
using ZentaZo;
using System.Xml.Schema;
using System.Windows.Forms;
using SeaMacConfig.Properties;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        // RTS control values of the device control block
        private const ushort RtsControlEnable = 1;
        /// <summary>
        /// These are the values written to the RTS control field of m_dcb by the auto RTS checkbox.
        /// </summary>
        private const ushort RtsControlToggle = 3;

        /// <summary>
        /// Called when operator is selecting stop bits to use depending on character size
        /// </summary>
        private void stopBitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxStopBits.SelectedItem != null)
            {
                // Any selection other than One or OnePointFive is stored as Two.
                if (m_comboBoxStopBits.SelectedItem.Equals(Resources.One))
                {
                    m_commCfg.StopBits = (byte)SeaMacDevice.StopBits.One;
                }
                else if (m_comboBoxStopBits.SelectedItem.Equals(Resources.OnePointFive))
                {
                    m_commCfg.StopBits = (byte)SeaMacDevice.StopBits.OnePointFive;
                }
                else
                {
                    m_commCfg.StopBits = (byte)SeaMacDevice.StopBits.Two;
                }
            }
        }

        /// <summary>
        /// Called when operator is selecting out which electrical interface should be selected
        /// </summary>
        private void elecIntfComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxElecIntf.SelectedItem != null)
            {
                // Every item in this combo must be a SeaMacDevice.Electrical value, or this cast
                // throws.
                SeaMacDevice.Electrical elec = (SeaMacDevice.Electrical)m_comboBoxElecIntf.SelectedItem;
                if (!m_advancedMode) // only these values when not in advanced mode
                {
                    if (elec == SeaMacDevice.Electrical.X21 ||
                        elec == SeaMacDevice.Electrical.RS530)
                    {
                        // Outside advanced mode, auto RTS can only be changed for X21 and RS530.
                        m_checkBoxAutoRts.Enabled = true;
                    }
                    else
                    {
                        m_checkBoxAutoRts.Enabled = false;
                    }

                    if (elec == SeaMacDevice.Electrical.LoopInternal ||
                        elec == SeaMacDevice.Electrical.LoopExternal)
                    {
                        // warn the user that there cannot be any underflow or overflow erorrs durring loopback modes
                        DialogResult result = MessageBox.Show(Resources.LoopWarning,
                            Resources.Warning,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation);

                        // Setting SelectedItem back fires this handler again with the old value.
                        // m_commCfg.Electrical still holds the old value because the write below
                        // has not run yet.
                        if (result == DialogResult.No)
                        {
                            // go back to previous valid setting available
                            m_comboBoxElecIntf.SelectedItem = m_commCfg.Electrical;
                        }
                    }
                }
                // SelectedItem is read again rather than using elec, so a selection reverted above
                // is what gets stored.
                m_commCfg.Electrical = (SeaMacDevice.Electrical)m_comboBoxElecIntf.SelectedItem;
            }
        }

        /// <summary>
        /// Called when operator is selecting what the Rset source should be
        /// </summary>
        private void rxTimingSrcComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxRxTimingSrc.SelectedItem != null)
            {
                if (!m_advancedMode)
                {
                    // In async framing this handler returns without writing RsetSource.
                    if (m_comboBoxFraming.SelectedItem != null && m_commCfg.Framing == SeaMacDevice.Framing.Async)
                    {
                        // The Tx source list is refilled on both paths, because its choices follow
                        // the Rx source that was just picked.
                        PopulateTxTimingSrcComboBox();
                        HandleAsyncTimingSrc();
                        return;
                    }
                    else
                    {
                        // Settings tied to the old timing source are cleared before the Tx list is
                        // refilled.
                        UnconfigureForTimingSrc();
                        PopulateTxTimingSrcComboBox();
                    }
                }
                // In advanced mode nothing above runs and the selection is stored as is.
                m_commCfg.RsetSource = (SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem;
            }
        }

        /// <summary>
        /// Called when operator is selecting character size for current protocol
        /// </summary>
        private void charSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxCharSize.SelectedItem != null)
            {
                // An item that cannot be converted to a byte (0..255) throws to the caller.
                m_commCfg.CharacterSize = Convert.ToByte(m_comboBoxCharSize.SelectedItem); 
                                    // an invalid selectiuon will throw an exception up to the caller
            }
        }

        /// <summary>
        /// Called when operator is selecting parity
        /// </summary>
        private void parityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxParity.SelectedItem != null)
            {
                if(!m_advancedMode)
                {
                    PopulateCharSizeComboBox();
                    // The last entry of the refreshed list is selected. This fires the
                    // character-size handler, which stores CharacterSize.
                    m_comboBoxCharSize.SelectedIndex = m_comboBoxCharSize.Items.Count - 1;
                }
                // Parity is stored as the list index, so the order of the parity items must match
                // the device's parity codes.
                m_commCfg.Parity = (byte)m_comboBoxParity.SelectedIndex;
            }
        }

        /// <summary>
        /// Called when operator is changing framing type
        /// </summary>
        private void framingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxFraming.SelectedItem != null)
            {
                if(!m_advancedMode)
                {
                    // Unconfigure previous framing type
                    switch (m_prevFraming)
                    {
                        case SeaMacDevice.Framing.Sdlc:
                            UnconfigureForSdlc();
                            break;
                        case SeaMacDevice.Framing.Async:
                            UnconfigureForAsync();
                            break;
                        case SeaMacDevice.Framing.Byte:
                        case SeaMacDevice.Framing.BitOrientedUnFramed:
                        case SeaMacDevice.Framing.RxOnly:
                        case SeaMacDevice.Framing.RxBuffered:
                            UnconfigureForCharacterSync();
                            break;
                       case SeaMacDevice.Framing.Raw:
                            UnconfigureForRaw();
                            break;
                       case SeaMacDevice.Framing.ExternalSync:
                            UnconfigureForExternalSync();
                            break;
                        default:
                            break;
                    }

                    // Need to set the previous framing only after we have unconfigured it
                    if (m_comboBoxFraming.SelectedItem.ToString() != "Monosync"
                        && m_comboBoxFraming.SelectedItem.ToString() != "Bisync")
                    {
                        m_prevFraming = (SeaMacDevice.Framing)m_comboBoxFraming.SelectedItem;
                    }
                    else
                    {
                        // Storing Byte means that leaving Monosync or Bisync later runs
                        // UnconfigureForCharacterSync.
                        m_prevFraming = SeaMacDevice.Framing.Byte;
                    }

                    //Configure for new framing type
                    if (m_comboBoxFraming.SelectedItem.ToString() != "Monosync"
                        && m_comboBoxFraming.SelectedItem.ToString() != "Bisync")
                    {
                        // The new framing is written to the configuration before ConfigureFor*
                        // runs, so those methods and any handlers they trigger read the new value.
                        m_commCfg.Framing = (SeaMacDevice.Framing)m_comboBoxFraming.SelectedItem;
                        switch ((SeaMacDevice.Framing)m_comboBoxFraming.SelectedItem)
                        {
                            case SeaMacDevice.Framing.Async:
                                ConfigureForAsync();
                                break;
                            case SeaMacDevice.Framing.Byte:
                            case SeaMacDevice.Framing.BitOrientedUnFramed:
                            case SeaMacDevice.Framing.RxOnly:
                            case SeaMacDevice.Framing.RxBuffered:
                                ConfigureForCharacterSync((SeaMacDevice.Framing)m_comboBoxFraming.SelectedItem);
                                break;
                            case SeaMacDevice.Framing.Raw:
                                ConfigureForRaw();
                                break;
                            case SeaMacDevice.Framing.Sdlc:
                                ConfigureForSdlc();
                                break;
                            case SeaMacDevice.Framing.ExternalSync:
                                ConfigureForExternalSync();
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The device only knows Byte framing here. Monosync and Bisync are told
                        // apart solely by the m_monoSync and m_biSync flags.
                        m_commCfg.Framing = SeaMacDevice.Framing.Byte;
                        if (m_comboBoxFraming.SelectedItem.ToString() == "Monosync")
                        {
                            m_monoSync = true;
                        }
                        else
                        {
                            m_biSync = true;
                        }
                        ConfigureForCharacterSync(SeaMacDevice.Framing.Byte);
                    }
                }
            }
        }

        /// <summary>
        /// Called when operator is selecting the Tset source
        /// </summary>
        private void txTimingSrcComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxTxTimingSrc.SelectedItem != null)
            {
                if (!m_advancedMode)
                {
                    // As in the Rx handler, async framing returns early and TsetSource is not
                    // written here.
                    if (m_comboBoxFraming.SelectedItem != null && m_commCfg.Framing == SeaMacDevice.Framing.Async)
                    {
                        HandleAsyncTimingSrc();
                        return;
                    }
                    else
                    {
                        UnconfigureForTimingSrc();
                        // This parses the displayed text, so every item's text must be a
                        // ClockEncodingMethod member name. A null selection or any other text
                        // throws.
                        SeaMacDevice.ClockEncodingMethod encoding = (SeaMacDevice.ClockEncodingMethod)Enum.Parse(typeof(SeaMacDevice.ClockEncodingMethod), m_comboBoxClockEncoding.SelectedItem.ToString());
                        if (encoding == SeaMacDevice.ClockEncodingMethod.Direct)
                        {
                            // User choosing Rset first
                            if ((SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.External1x)
                            {
                                // With both clocks taken from pins, the device receives Tset. The
                                // bit rate and BRG source do not apply, so they are cleared and
                                // disabled.
                                if ((SeaMacDevice.TimingSource)m_comboBoxTxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.External1x)
                                {
                                    m_comboBoxTsetDirection.SelectedItem = Resources.Input;
                                    m_textBoxBitRate.ResetText();
                                    m_textBoxBitRate.Enabled = false;
                                    m_comboBoxBrgSrc.ResetText();
                                    m_comboBoxBrgSrc.SelectedItem = null;
                                    // Both SelectedItem and SelectedIndex are cleared so that no
                                    // item stays selected.
                                    m_comboBoxBrgSrc.SelectedIndex = -1;
                                }
                                // Rset is external, selection Tset is internal
                                else
                                {
                                    // The Tset clock is generated internally, so the device drives
                                    // it. The stored bit rate is shown again for editing.
                                    m_comboBoxTsetDirection.SelectedItem = Resources.Output;
                                    m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                                    m_textBoxBitRate.Enabled = true;
                                    m_comboBoxBrgSrc.SelectedItem = Resources.InternalSource;
                                }
                            }

                            // Rset is Internal Brg
                            else if ((SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.Internal)
                            {
                                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                                m_textBoxBitRate.Enabled = true;
                                m_comboBoxBrgSrc.SelectedItem = Resources.InternalSource;
                                m_comboBoxBrgSrc.Enabled = true;
                                m_comboBoxTsetDirection.SelectedItem = Resources.Output;
                            }

                            // User choosing Tset first
                            // User selecting external Tset with internal Rset is not possible
                            // All other combinations already handled
                            else if ((SeaMacDevice.TimingSource)m_comboBoxTxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.External1x)
                            {
                                // Tset taken from the Rx clock pin means there is no internal
                                // clock to configure.
                                m_comboBoxTsetDirection.SelectedItem = Resources.Input;
                                m_textBoxBitRate.ResetText();
                                m_textBoxBitRate.Enabled = false;
                                m_comboBoxBrgSrc.ResetText();
                                m_comboBoxBrgSrc.SelectedItem = null;
                                m_comboBoxBrgSrc.SelectedIndex = -1;
                            }
                            // Rset internal Brg, Tset internal
                            else
                            {
                                // This branch leaves Tset direction as Input while enabling the
                                // BRG and bit rate.
                                m_comboBoxTsetDirection.SelectedItem = Resources.Input;
                                m_comboBoxBrgSrc.SelectedItem = Resources.InternalSource;
                                m_comboBoxBrgSrc.Enabled = true;
                                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                                m_textBoxBitRate.Enabled = true;
                            }
                        }
                        // Configured for NRZI
                        else
                        {
                            m_comboBoxDpllSrc.SelectedItem = Resources.InternalBrg;  // base DPLL from BRG
                            m_comboBoxDpllSrc.Enabled = true;

                            // NRZI can support internal Tset, put device as driving the bus with its internal clock
                            if ((SeaMacDevice.TimingSource)m_comboBoxTxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.Internal)
                            {
                                m_comboBoxTsetDirection.SelectedItem = Resources.Output;
                                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                                m_textBoxBitRate.Enabled = true;
                            }
                        }
                    }
                }
                // The source is stored on every path that reaches here, including NRZI and
                // advanced mode.
                m_commCfg.TsetSource = (SeaMacDevice.TimingSource)m_comboBoxTxTimingSrc.SelectedItem;
            }
        }

        /// <summary>
        /// Called when operator is choosing what the line coding should look like between transmissions
        /// </summary>
        private void idleModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxIdleMode.SelectedItem != null)
            {
                m_commCfg.IdleMode = (SeaMacDevice.IdleMode)m_comboBoxIdleMode.SelectedItem;
            }
        }

        /// <summary>
        /// Called when operator is selecting direct or NRZI line coding
        /// </summary>
        private void clockEncodingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxClockEncoding.SelectedItem != null)
            {
                if (!m_advancedMode) // only set these items when not in advanced mode
                {
                    // Settings tied to the old encoding are cleared before the Rx source list is
                    // rebuilt. Refilling that list can fire the Rx source handler.
                    UnconfigureForClockEncoding(); 
                    PopulateRxTimingSrcComboBox();
                }
                // This is parsed from text for the same reason as in the Tx handler, so the same
                // item-name rule applies.
                m_commCfg.ClockEncoding = (SeaMacDevice.ClockEncodingMethod)Enum.Parse(typeof(SeaMacDevice.ClockEncodingMethod), m_comboBoxClockEncoding.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Called when the operator is selecting the Tser direction
        /// </summary>
        private void tsetDirectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxTsetDirection.SelectedItem == null)
            {
                return;
            }
            // Any selection other than Output stores false, meaning input.
            m_commCfg.TsetFromHere = m_comboBoxTsetDirection.SelectedItem.Equals(Resources.Output);
        }

        /// <summary>
        /// Called when the operator is selecting the usage of an internal loopback mode
        /// </summary>
        private void intLoopbackComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxIntLoopback.SelectedItem == null)
            {
                return;
            }
            if (m_comboBoxIntLoopback.SelectedItem.Equals(Resources.On))
            {
                // warn the user that there cannot be any underflow or overflow erorrs durring loopback modes
                DialogResult result = MessageBox.Show(Resources.LoopWarning,
                    Resources.Warning,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation);

                if (result == DialogResult.No)
                {
                    // Index 0 is taken to be the Off entry. Changing it re-enters this handler
                    // with the new selection.
                    m_comboBoxIntLoopback.SelectedIndex = 0;
                }
            }
            // SelectedItem is read again, so a selection reverted above is stored as Off.
            m_commCfg.Loopback = m_comboBoxIntLoopback.SelectedItem.Equals(Resources.On);
        }

        /// <summary>
        /// Called when the operator is selecting the SDLC address mode
        /// </summary>
        private void sdlcAddrModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The address character control is only managed outside advanced mode, but the mode
            // itself is always stored below.
            if (!m_advancedMode) // only set non-ui items when not in advanced mode
            {
                // set the text to null
                if (m_comboBoxSdlcAddrMode.SelectedItem == null
                    || (SeaMacDevice.AddressMode)m_comboBoxSdlcAddrMode.SelectedItem == SeaMacDevice.AddressMode.NoCheck)
                {
                    m_comboBoxSdlcAddrChar.SelectedItem = null;
                    m_comboBoxSdlcAddrChar.ResetText();
                    m_comboBoxSdlcAddrChar.Enabled = false;
                }
                else
                {
                    PopulateSdlcAddrCharComboBox();
                    // 0xFF formats as "FF". The item is only selected if the address list holds
                    // exactly that string.
                    m_comboBoxSdlcAddrChar.SelectedItem = 0xFF.ToString("X2");  // broadcast address
                    m_comboBoxSdlcAddrChar.Enabled = true;
                }
            }
            if (m_comboBoxSdlcAddrMode.SelectedItem != null)
            {
                m_commCfg.SdlcAddressMode = (SeaMacDevice.AddressMode)m_comboBoxSdlcAddrMode.SelectedItem;
            }
        }

        /// <summary>
        /// Called when the operator is selecting what the DPLL base should be from
        /// </summary>
        private void dpllSrcComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxDpllSrc.SelectedItem != null)
            {
                if (!m_advancedMode)
                {
                    if (m_comboBoxDpllSrc.SelectedItem.Equals(Resources.ExternalRset))
                    {
                        m_commCfg.DpllBaseFromRset = true;
                        // The Tx source combo must have a selection here, since unboxing a null
                        // item throws.
                        if ((SeaMacDevice.TimingSource)m_comboBoxTxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.Internal)
                        {
                            m_comboBoxBrgSrc.SelectedItem = Resources.InternalSource;    // base BRG from internal clock
                        }
                        else
                        {
                            m_textBoxBitRate.ResetText();
                            m_textBoxBitRate.Enabled = false;
                        }
                    }
                    else
                    {
                        m_commCfg.DpllBaseFromRset = false;
                        m_comboBoxBrgSrc.ResetText();
                        m_comboBoxBrgSrc.SelectedItem = null;
                        m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                        m_textBoxBitRate.Enabled = true;
                    }
                }
                // This write repeats the branches above and is the only one that runs in advanced
                // mode.
                m_commCfg.DpllBaseFromRset = m_comboBoxDpllSrc.SelectedItem.Equals(Resources.ExternalRset);
            }
        }

        /// <summary>
        /// Called when a user is trying to validate the bit rate value
        /// </summary>
        private void m_textBoxBitRate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateBitRate(m_textBoxBitRate.Text);
        }

        /// <summary>
        /// Called when a user is trying to validate the oscillator frequency
        /// </summary>
        private void m_textBoxOscFreq_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // This conversion is only a range and format check. Empty text, text that is not a
                // number, negative values or values above 4294967295 throw.
                Convert.ToUInt32(m_textBoxOscFreq.Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format("Error: {0}", exception.Message),
                                "Error...",
                                MessageBoxButtons.OK);
                e.Cancel = true;
                // Restoring the last accepted value and setting Cancel keep the focus in the box.
                m_textBoxOscFreq.Text = m_prevOscillatorFrequency.ToString();
                return;
            }

            // This compares text, so "0100" against a stored 100 counts as a change and prompts
            // the operator.
            if (!m_textBoxOscFreq.Text.Equals(m_prevOscillatorFrequency.ToString()))
            {
                // The first nonzero frequency after a stored 0 is accepted without the warning.
                if (m_prevOscillatorFrequency != 0)
                {
                    DialogResult result = MessageBox.Show(Resources.OscillatorWarning,
                                                          Resources.Warning,
                                                          MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        m_commCfg.Oscillator = Convert.ToUInt32(m_textBoxOscFreq.Text);
                        m_prevOscillatorFrequency = m_commCfg.Oscillator;
                    }
                    else
                    {
                        m_textBoxOscFreq.Text = m_prevOscillatorFrequency.ToString();
                        e.Cancel = true;
                    }
                }
                else
                {
                    m_commCfg.Oscillator = Convert.ToUInt32(m_textBoxOscFreq.Text);
                    m_prevOscillatorFrequency = m_commCfg.Oscillator;
                }
            }
        }

        /// <summary>
        /// Called when operator is selecting SDLC address character
        /// </summary>
        private void sdlcAddrCharComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxSdlcAddrChar.SelectedItem != null)
            {
                // The address items are hex text, so "FF" is stored as 255.
                m_commCfg.SdlcAddress = byte.Parse(m_comboBoxSdlcAddrChar.SelectedItem.ToString(), System.Globalization.NumberStyles.HexNumber);
            }
        }

        /// <summary>
        /// Called when an operator is changing the pre-transmit hold time
        /// </summary>
        private void preTxDelayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxPreTxDelay.SelectedItem != null)
            {
                m_commCfg.PreTxDelayTime = int.Parse(m_comboBoxPreTxDelay.SelectedItem.ToString());
                if (m_commCfg.PreTxDelayTime > 0)    // enable autoRTS, which is what SDLC's Pre-tx delay does
                {
                    // Changing Checked fires m_checkBoxAutoRts_CheckedChanged, which updates the
                    // RTS control of m_dcb.
                    m_checkBoxAutoRts.Checked = true;
                }
                else
                {
                    // Auto RTS stays on as long as either delay is nonzero. It is only turned off
                    // when both are 0.
                    if (m_commCfg.PostTxDelayTime == 0)     // don't want to disable auto RTS for SDLC's post
                    {
                        m_checkBoxAutoRts.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Called when an operator is changing the post-transmit hold time
        /// </summary>
        private void postTxDelayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxPostTxDelay.SelectedItem != null)
            {
                m_commCfg.PostTxDelayTime = int.Parse(m_comboBoxPostTxDelay.SelectedItem.ToString());
                if (m_commCfg.PostTxDelayTime > 0)    // enable autoRTS, which is what SDLC's post-tx delay does
                {
                    m_checkBoxAutoRts.Checked = true;
                }
                else
                {
                    // This mirrors the pre-transmit rule: auto RTS is only cleared when both
                    // delays are 0.
                    if (m_commCfg.PreTxDelayTime == 0)     // don't want to disable auto RTS for SDLC's pre
                    {
                        m_checkBoxAutoRts.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the operator changes the text of the bit rate box
        /// </summary>
        private void bitRateTextBox_TextChanged(object sender, EventArgs e)
        {
            // While the box has focus, typing is checked by the Validating handler instead. Text
            // set by code, with the box unfocused, is checked at once.
            if (!m_textBoxBitRate.Focused)
            {
                ValidateBitRate(m_textBoxBitRate.Text);
            }
        }

        /// <summary>
        /// Called when an operator is changing the SDLC Flag Share Zero bit setting
        /// </summary>
        private void sdlcShareFlagsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxSdlcShareFlags.SelectedItem == null)
            {
                return;
            }
            m_commCfg.SdlcFlagsShareZero = m_comboBoxSdlcShareFlags.SelectedItem.ToString().Equals(Resources.On);
        }

        /// <summary>
        /// Called when an operator is changing the CRC preset state
        /// </summary>
        private void crcPresetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxCrcPreset.SelectedItem == null)
            {
                return;
            }
            // Any selection other than Ones means the CRC is preset to zeroes.
            m_commCfg.CrcPresetOnes = m_comboBoxCrcPreset.SelectedItem.ToString().Equals(Resources.Ones);
        }

        /// <summary>
        /// Called when an operator is changing the BRG source
        /// </summary>
        private void brgSrcComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxBrgSrc.SelectedItem == null)
            {
                return;
            }
            // Any selection other than ExternalRset means the BRG is based on the internal source.
            m_commCfg.BrgSourceFromRset = m_comboBoxBrgSrc.SelectedItem.ToString().Equals(Resources.ExternalRset);
        }

        /// <summary>
        /// Called when an operator is selecting the CRC polynomial
        /// </summary>
        private void crcPolyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxCrcPoly.SelectedItem == null)
            {
                return;
            }

            // Outside advanced mode with SDLC framing, CRC32 has no selectable preset, so the
            // preset box is cleared and disabled.
            if (!m_advancedMode && m_commCfg.Framing == SeaMacDevice.Framing.Sdlc)
            {
                if ((SeaMacDevice.Crc)m_comboBoxCrcPoly.SelectedItem == SeaMacDevice.Crc.CRC32)
                {
                    m_comboBoxCrcPreset.ResetText();
                    m_comboBoxCrcPreset.SelectedItem = null;
                    m_comboBoxCrcPreset.Enabled = false;
                }
                else
                {
                    // Switching back from CRC32 restores the preset kept in the configuration.
                    m_comboBoxCrcPreset.SelectedItem = m_commCfg.CrcPresetOnes ? Resources.Ones : Resources.Zeroes;
                    m_comboBoxCrcPreset.Enabled = true;
                }
            }
            m_commCfg.CrcPolynomial = (SeaMacDevice.Crc)m_comboBoxCrcPoly.SelectedItem;
        }

        /// <summary>
        /// Called when an operator is changing the bisync or monosync sync pattern
        /// </summary>
        private void preamblePatternComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxPreamblePattern.SelectedItem != null)
            {
                m_commCfg.PreamblePattern = (SeaMacDevice.PreamblePattern)Enum.Parse(typeof(SeaMacDevice.PreamblePattern), m_comboBoxPreamblePattern.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Called when an operator is changing the bisync or monosync pattern length
        /// </summary> 
        private void preambleLengthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxPreambleLength.SelectedItem != null)
            {
                // The length is stored before the mode check, so advanced mode still records it.
                m_commCfg.PreambleLength = Convert.ToByte(m_comboBoxPreambleLength.SelectedItem.ToString());
                if (!m_advancedMode)
                {
                    // A length of 0 means there is no preamble, so the pattern is cleared and
                    // disabled.
                    if (m_commCfg.PreambleLength == 0)
                    {
                        m_comboBoxPreamblePattern.ResetText();
                        m_comboBoxPreamblePattern.SelectedItem = null;
                        m_comboBoxPreamblePattern.Enabled = false;
                    }
                    else
                    {
                        // Only the new products allow for pattern changes
                        if (m_device.DeviceType == SeaMacDevice.DeviceSubtype.Subtype5104 || m_device.DeviceType == SeaMacDevice.DeviceSubtype.Subtype3514)
                        {
                            // A nonzero length with no pattern stored defaults to Sync1.
                            if (m_commCfg.PreamblePattern == SeaMacDevice.PreamblePattern.None)
                            {
                                m_comboBoxPreamblePattern.SelectedItem = SeaMacDevice.PreamblePattern.Sync1.ToString();
                            }
                            else
                            {
                                m_comboBoxPreamblePattern.SelectedItem = m_commCfg.PreamblePattern.ToString();
                            }
                            m_comboBoxPreamblePattern.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when operator is resetting the current device to its default settings
        /// </summary>
        private void m_toolStripMenuItemResetToDefault_Click(object sender, EventArgs e)
        {
            if (m_comboBoxFraming.SelectedItem != null)
            {
                // The defaults follow the framing already in the configuration. The framing combo
                // is not changed here.
                m_commCfg = m_device.GetDefaultsForFramingType(m_commCfg.Framing);
                // The flag is set before the ConfigureFor* call below.
                m_defaultFlag = true;
                switch (m_commCfg.Framing)
                {
                    case SeaMacDevice.Framing.Async:
                        ConfigureForAsync();
                        break;
                    case SeaMacDevice.Framing.Byte:
                    case SeaMacDevice.Framing.BitOrientedUnFramed:
                    case SeaMacDevice.Framing.RxOnly:
                    case SeaMacDevice.Framing.RxBuffered:
                        ConfigureForCharacterSync(m_commCfg.Framing);
                        break;
                    case SeaMacDevice.Framing.Raw:
                        ConfigureForRaw();
                        break;
                    case SeaMacDevice.Framing.Sdlc:
                        ConfigureForSdlc();
                        break;
                    case SeaMacDevice.Framing.ExternalSync:
                        ConfigureForExternalSync();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Called when a user wishes to exit the program
        /// </summary>
        private void m_toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Called when a user wishes to change the current device
        /// </summary>
        private void m_toolStripMenuItemChangeDevice_Click(object sender, EventArgs e)
        {
            DialogResult result = m_formDeviceSelection.ShowDialog();
            if (result == DialogResult.OK)
            {
                // A negative port number means no port was chosen, so the device is built from the
                // subtype alone.
                if (m_formDeviceSelection.PortNumber >= 0) // combo box selection from dialog gets a serial port
                {
                    m_device = new SeaMacDevice(m_formDeviceSelection.DeviceInfo,
                                                SeaMacDevice.FileAccess.Generic,
                                                FileApi.CreationDisposition.OpenExisting);
                }
                else // combo box selection from dialog
                {
                    m_device = new SeaMacDevice(m_formDeviceSelection.DeviceSubType);
                }
                // The configuration is read from the new device before the default settings are
                // applied.
                GetConfig();
                SetDefaultSettings();

                // Update window title to reflect selection
                Text = String.Format("{0} - {1}", m_defaultTitle, m_formDeviceSelection.DeviceInfo);
            }
        }

        /// <summary>
        /// Called when operator is choosing to export the current device configuration to C# code
        /// </summary>
        private void m_toolStripMenuItemCopyConfigurationToClipboardCSharp_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(m_commCfg.ToString(Resources.CSharp));
        }

        /// <summary>
        /// Called when operator is choosing to export the current device configuration to C++ code
        /// </summary>
        private void m_toolStripMenuItemCopyConfigurationToClipboardCPlusPlus_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(m_commCfg.ToString(Resources.CPlusPlus));
        }

        /// <summary>
        /// Called when operator is trying to reset the content of the configuration
        /// </summary>
        private void m_buttonReset_Click(object sender, EventArgs e)
        {
            SetDefaultSettings();
        }

        /// <summary>
        /// Called when operator is choosing to enable advanced mode
        /// </summary>
        private void m_toolStripMenuItemEnableAdvancedMode_Click(object sender, EventArgs e)
        {
            // Every menu entry is checked, and whichever one shows either text is toggled. The
            // button and mode state follow that entry.
            foreach (ToolStripItem item in m_toolStripMenuItemSettings.DropDownItems)
            {
                if (item.Text.Equals(Resources.EnableAdvanced))
                {
                    m_advancedMode = true;
                    item.Text = Resources.DisableAdvanced;
                    m_buttonSaveConfig.Enabled = true;
                    m_buttonSaveConfig.Visible = true;
                    ConfigureForAdvanced();
                }
                else if (item.Text.Equals(Resources.DisableAdvanced))
                {
                    m_advancedMode = false;
                    item.Text = Resources.EnableAdvanced;
                    m_buttonSaveConfig.Enabled = false;
                    m_buttonSaveConfig.Visible = false;
                    UnconfigureForAdvanced();
                }
            }
        }

        /// <summary>
        /// Called when operator is choosing to enable or disable auto RTS
        /// </summary>
        private void m_checkBoxAutoRts_CheckedChanged(object sender, EventArgs e)
        {
            // Checked selects toggle mode (3). Unchecked sets RTS to plain enable (1).
            m_dcb.RtsControl = m_checkBoxAutoRts.Checked ? RtsControlToggle : RtsControlEnable;
        }

        /// <summary>
        /// Called when operator is choosing to save the current configuration to an xml file
        /// </summary>
        private void m_toolStripMenuItemSaveSettingsToFile_Click(object sender, EventArgs e)
        {
            // Moving focus off the text boxes makes any pending Validating handler run before the
            // settings are written.
            m_buttonSetConfig.Focus();
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.AddExtension = true;
            saveDialog.AutoUpgradeEnabled = true;
            saveDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            saveDialog.FilterIndex = 0;
            DialogResult result = saveDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                SaveSettingsToXMLFile(saveDialog.FileName);
            }
        }

        /// <summary>
        /// Called when operator is choosing to import a previous operation's settings
        /// </summary>
        private void m_toolStripMenuItemImportSettings_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.AddExtension = true;
            openDialog.AutoUpgradeEnabled = true;
            openDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            openDialog.FilterIndex = 0;
            DialogResult result = openDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                OpenSettingsFile(openDialog.FileName);
            }
        }

        /// <summary>
        /// Called when a settings file fails schema validation
        /// </summary>
        public static void ConfigXmlValidationEventHandler(object sender,
            ValidationEventArgs args)
        {
            // Display the validation error to the user.
            MessageBox.Show(args.Message, Resources.InvalidXml,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Operator is choosing to restore the device to its factory defaults
        /// </summary>
        private void m_toolStripMenuItemRestoreFactoryDefaults_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Resources.FactoryDefaultsWarning,
                                                  Resources.Warning,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Exclamation);
            // Only an explicit No cancels. The device is restored before the configuration is read
            // back from it.
            if (result != DialogResult.No)
            {
                m_device.RestoreFactoryDefaults();
                m_commCfg = m_device.CommunicationConfiguration;
                // Setting the framing combo fires the framing handler. Outside advanced mode, that
                // handler runs before m_defaultFlag is set and before the switch below.
                m_comboBoxFraming.SelectedItem = m_commCfg.Framing;
                m_defaultFlag = true;
                switch (m_commCfg.Framing)
                {
                    case SeaMacDevice.Framing.Async:
                        ConfigureForAsync();
                        break;
                    case SeaMacDevice.Framing.Byte:
                    case SeaMacDevice.Framing.BitOrientedUnFramed:
                    case SeaMacDevice.Framing.RxOnly:
                    case SeaMacDevice.Framing.RxBuffered:
                        ConfigureForCharacterSync(m_commCfg.Framing);
                        break;
                    case SeaMacDevice.Framing.Raw:
                        ConfigureForRaw();
                        break;
                    case SeaMacDevice.Framing.Sdlc:
                        ConfigureForSdlc();
                        break;
                    case SeaMacDevice.Framing.ExternalSync:
                        ConfigureForExternalSync();
                        break;
                    default:
                        break;
                }
            }
        }
    }   // end of ConfigForm class
}   // end of SeaMacConfig namespace
