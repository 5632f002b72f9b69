/*
 * Switches the form's controls between the device's framing modes and between basic and advanced
 * editing, using the shared settings object m_commCfg as the source of every value shown. Each
 * ConfigureFor method fills, selects and enables the controls a framing uses. When the device is
 * virtual, most of them first reload m_commCfg with that framing's defaults, unless m_defaultFlag
 * is set, in which case the flag is consumed and the current settings are kept. Each
 * UnconfigureFor method clears, deselects and disables those controls again. The flags m_monoSync
 * and m_biSync steer the character-sync and advanced-restore paths, and only
 * UnconfigureForCharacterSync resets them.
 */
namespace SeaMacConfig
{
    using System;
    using System.Drawing.Text;
    using System.Text;
    using System.Windows.Forms;
    using ZentaZo;
    using SeaMacConfig.Properties;

    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Enables every control for advanced editing. Each list that gets refilled follows the
        /// same steps: record whether it held a selection, refill it, enable it, then reselect the
        /// stored m_commCfg value only if there had been a selection. A control the user left blank
        /// stays blank. For example, if no SDLC address mode was chosen, the list is refilled and
        /// ends with SelectedItem null.
        /// </summary>
        private void ConfigureForAdvanced()
        {
            this.PopulateElecIntfComboBox();
            this.m_comboBoxElecIntf.Enabled = true;
            this.m_comboBoxFraming.Enabled = true;
            this.m_comboBoxClockEncoding.Enabled = true;
            // The flag is captured before the refill so that it reflects the state the user left,
            // not the state after repopulating.
            bool sdlcAddrModeSelected = this.m_comboBoxSdlcAddrMode.SelectedItem != null;
            this.PopulateSdlcAddrModeComboBox();
            this.m_comboBoxSdlcAddrMode.Enabled = true;
            // The cast to object gives both branches of the conditional a common type, which lets
            // null be one of them.
            this.m_comboBoxSdlcAddrMode.SelectedItem = sdlcAddrModeSelected ? (object) this.m_commCfg.SdlcAddressMode : null;
            this.PopulateSdlcAddrCharComboBox();
            this.m_comboBoxSdlcAddrChar.Enabled = true;
            this.PopulateSdlcShareFlagsComboBox();
            this.m_comboBoxSdlcShareFlags.Enabled = true;
            this.m_textBoxSyncChar.Enabled = true;
            bool rxTimingSrcSelected = this.m_comboBoxRxTimingSrc.SelectedItem != null;
            this.PopulateRxTimingSrcComboBox();
            this.m_comboBoxRxTimingSrc.Enabled = true;
            this.m_comboBoxRxTimingSrc.SelectedItem = rxTimingSrcSelected ? (object) this.m_commCfg.RsetSource : null;
            bool txTimingSrcSelected = this.m_comboBoxTxTimingSrc.SelectedItem != null;
            this.PopulateTxTimingSrcComboBox();
            this.m_comboBoxTxTimingSrc.Enabled = true;
            this.m_comboBoxTxTimingSrc.SelectedItem = txTimingSrcSelected ? (object) this.m_commCfg.TsetSource : null;
            this.m_comboBoxTsetDirection.Enabled = true;
            this.m_comboBoxDpllSrc.Enabled = true;
            this.m_comboBoxPreTxDelay.Enabled = true;
            this.m_comboBoxPostTxDelay.Enabled = true;
            this.PopulateCrcPresetComboBox();
            this.m_comboBoxCrcPreset.Enabled = true;
            // Unlike the other refilled lists, the CRC preset is always given a selection: Ones or
            // Zeroes, depending on CrcPresetOnes.
            if (this.m_commCfg.CrcPresetOnes)
            {
                this.m_comboBoxCrcPreset.SelectedItem = Resources.Ones;
            }
            else
            {
                this.m_comboBoxCrcPreset.SelectedItem = Resources.Zeroes;
            }
            bool crcPolySelected = this.m_comboBoxCrcPoly.SelectedItem != null;
            this.PopulateCrcPolyComboBox();
            this.m_comboBoxCrcPoly.Enabled = true;
            this.m_comboBoxCrcPoly.SelectedItem = crcPolySelected ? (object) this.m_commCfg.CrcPolynomial : null;
            bool syncCharSizeSelected = this.m_comboBoxSyncCharSize.SelectedItem != null;
            this.PopulateSyncCharSizeComboBox();
            this.m_comboBoxSyncCharSize.Enabled = true;
            if (syncCharSizeSelected)
            {
                // The sync size list holds ints, as the other methods show by selecting 8, 0x10
                // and (int) sizes. The stored size is therefore converted to int so it matches an
                // entry.
                this.m_comboBoxSyncCharSize.SelectedItem = Convert.ToInt32(this.m_commCfg.SyncCharacterSize);
            }
            this.m_comboBoxStopBits.Enabled = true;
            bool charSizeSelected = this.m_comboBoxCharSize.SelectedItem != null;
            this.PopulateCharSizeComboBox();
            this.m_comboBoxCharSize.Enabled = true;
            if (charSizeSelected)
            {
                // The character size list holds text, so the size is selected by its string form.
                this.m_comboBoxCharSize.SelectedItem = this.m_commCfg.CharacterSize.ToString();
            }
            this.m_comboBoxParity.Enabled = true;
            bool idleModeSelected = this.m_comboBoxIdleMode.SelectedItem != null;
            this.PopulateIdleModeComboBox();
            this.m_comboBoxIdleMode.Enabled = true;
            this.m_comboBoxIdleMode.SelectedItem = idleModeSelected ? (object) this.m_commCfg.IdleMode : null;
            bool intLoopbackSelected = this.m_comboBoxIntLoopback.SelectedItem != null;
            this.PopulateIntLoopbackComboBox();
            this.m_comboBoxIntLoopback.Enabled = true;
            if (intLoopbackSelected)
            {
                // Loopback is restored by position: index 1 when on, 0 when off. This is the same
                // order UnconfigureForAdvanced uses.
                if (this.m_commCfg.Loopback)
                {
                    this.m_comboBoxIntLoopback.SelectedIndex = 1;
                }
                else
                {
                    this.m_comboBoxIntLoopback.SelectedIndex = 0;
                }
            }
            // The bit rate and BRG source are only enabled here. Their current values are left as
            // they are.
            this.m_textBoxBitRate.Enabled = true;
            this.m_comboBoxBrgSrc.Enabled = true;
            bool preamblePatternSelected = this.m_comboBoxPreamblePattern.SelectedItem != null;
            this.PopulatePreamblePatternComboBox();
            this.m_comboBoxPreamblePattern.Enabled = true;
            // Both branches are already strings or null, so no cast is needed. The pattern is
            // matched by its text.
            this.m_comboBoxPreamblePattern.SelectedItem = preamblePatternSelected ? this.m_commCfg.PreamblePattern.ToString() : null;
            bool preambleLengthSelected = this.m_comboBoxPreambleLength.SelectedItem != null;
            this.PopulatePreambleLengthComboBox();
            this.m_comboBoxPreambleLength.Enabled = true;
            if (preambleLengthSelected)
            {
                this.m_comboBoxPreambleLength.SelectedItem = this.m_commCfg.PreambleLength.ToString();
            }
        }

        /// <summary>
        /// Prepares the form for asynchronous framing. It loads or keeps the settings, then selects
        /// parity, character size, stop bits, loopback, bit rate and BRG source from m_commCfg. It
        /// also forces the CRC polynomial in the settings to CCITT.
        /// </summary>
        private void ConfigureForAsync()
        {
            // This prologue runs only for a virtual device or when m_defaultFlag is set. When the
            // flag is set, it is cleared and the existing m_commCfg is used unchanged. Otherwise
            // the settings are replaced by the device's async defaults. A real device without the
            // flag skips this block, so its electrical interface and oscillator text are left
            // untouched.
            if (this.m_device.IsVirtualDevice || this.m_defaultFlag)
            {
                if (this.m_defaultFlag)
                {
                    this.m_defaultFlag = false;
                }
                else
                {
                    this.m_commCfg = this.m_device.GetDefaultsForFramingType(SeaMacDevice.Framing.Async);
                }
                // Clearing first makes the next assignment a real change of selection even when
                // the value is the same, so any selection-change handling runs again.
                this.m_comboBoxElecIntf.SelectedItem = null;
                this.m_comboBoxElecIntf.SelectedItem = this.m_commCfg.Electrical;
                this.m_comboBoxElecIntf.Enabled = true;
                // The oscillator text comes from the device's own configuration, not from
                // m_commCfg.
                this.m_textBoxOscFreq.Text = this.m_device.CommunicationConfiguration.Oscillator.ToString();
            }
            // In basic mode clock encoding and the CRC polynomial are locked. In advanced mode
            // their enabled state is left as it was.
            if (!this.m_advancedMode)
            {
                this.m_comboBoxClockEncoding.Enabled = false;
                this.m_comboBoxCrcPoly.Enabled = false;
            }
            this.m_comboBoxClockEncoding.Text = null;
            // Parity is stored as a list position and used directly as the index. A value outside
            // the list's range makes the setter throw.
            this.m_comboBoxParity.SelectedIndex = this.m_commCfg.Parity;
            this.m_comboBoxParity.Enabled = true;
            this.PopulateCharSizeComboBox();
            this.m_comboBoxCharSize.SelectedItem = this.m_commCfg.CharacterSize.ToString();
            this.m_comboBoxCharSize.Enabled = true;
            // Stop bits are also a stored position, used the same way as parity.
            this.m_comboBoxStopBits.SelectedIndex = this.m_commCfg.StopBits;
            this.m_comboBoxStopBits.Enabled = true;
            this.PopulateIntLoopbackComboBox();
            // Loopback is matched by the On or Off resource text, which is why the list is
            // refilled just before.
            this.m_comboBoxIntLoopback.SelectedItem = this.m_commCfg.Loopback ? Resources.On : Resources.Off;
            this.m_comboBoxIntLoopback.Enabled = true;
            this.m_textBoxBitRate.Text = this.m_commCfg.BitRate.ToString();
            this.m_textBoxBitRate.Enabled = true;
            // The BRG source list is not refilled here. The value is matched against entries it
            // already holds: ExternalRset when the source is the receive clock flag, else
            // InternalSource.
            this.m_comboBoxBrgSrc.SelectedItem = this.m_commCfg.BrgSourceFromRset ? Resources.ExternalRset : Resources.InternalSource;
            this.m_comboBoxBrgSrc.Enabled = true;
            // The CRC list is refilled but left disabled, and the polynomial is fixed to CCITT
            // whether or not advanced mode is on.
            this.PopulateCrcPolyComboBox();
            this.m_comboBoxCrcPoly.Enabled = false;
            this.m_commCfg.CrcPolynomial = SeaMacDevice.Crc.CCITT;
        }

        /// <summary>
        /// Prepares the form for a character-synchronous framing, given as framingType, so defaults
        /// are requested for that exact framing. The sync character and its size depend on
        /// m_monoSync and m_biSync. Monosync fixes the size at 8 bits, bisync at 16, and any other
        /// case takes both from m_commCfg.
        /// </summary>
        private void ConfigureForCharacterSync(SeaMacDevice.Framing framingType)
        {
            // Same prologue as the async path: consume m_defaultFlag, or load defaults for
            // framingType on a virtual device. Here it also restores clock encoding, timing
            // sources and bit rate.
            if (this.m_device.IsVirtualDevice || this.m_defaultFlag)
            {
                if (this.m_defaultFlag)
                {
                    this.m_defaultFlag = false;
                }
                else
                {
                    this.m_commCfg = this.m_device.GetDefaultsForFramingType(framingType);
                }
                this.m_comboBoxElecIntf.SelectedItem = null;
                this.m_comboBoxElecIntf.SelectedItem = this.m_commCfg.Electrical;
                this.m_comboBoxElecIntf.Enabled = true;
                // The clock encoding list is matched by text, so the enum value is converted with
                // ToString.
                this.m_comboBoxClockEncoding.SelectedItem = this.m_commCfg.ClockEncoding.ToString();
                this.m_comboBoxClockEncoding.Enabled = true;
                this.m_comboBoxRxTimingSrc.SelectedItem = this.m_commCfg.RsetSource;
                this.m_comboBoxTxTimingSrc.SelectedItem = this.m_commCfg.TsetSource;
                this.m_textBoxBitRate.Text = this.m_commCfg.BitRate.ToString();
                this.m_textBoxOscFreq.Text = this.m_device.CommunicationConfiguration.Oscillator.ToString();
            }
            // The pre- and post-transmit delay lists are not refilled here.
            // UnconfigureForCharacterSync keeps their items, so the stored delays can be selected
            // by text straight away.
            this.m_comboBoxParity.SelectedIndex = this.m_commCfg.Parity;
            this.m_comboBoxParity.Enabled = true;
            this.m_comboBoxCharSize.SelectedItem = this.m_commCfg.CharacterSize.ToString();
            this.m_comboBoxCharSize.Enabled = true;
            this.m_comboBoxPreTxDelay.SelectedItem = this.m_commCfg.PreTxDelayTime.ToString();
            this.m_comboBoxPreTxDelay.Enabled = true;
            this.m_comboBoxPostTxDelay.SelectedItem = this.m_commCfg.PostTxDelayTime.ToString();
            this.m_comboBoxPostTxDelay.Enabled = true;
            // The list is filled before any branch below selects an int size from it.
            this.PopulateSyncCharSizeComboBox();
            // Monosync shows only the first byte of the sync character, which is the low-order
            // byte on a little-endian machine. For example, a stored 0x1632 would display as "32",
            // and 0x05 as "5", since the format does not pad.
            if (this.m_monoSync)
            {
                byte[] bytes = BitConverter.GetBytes(this.m_commCfg.SyncCharacter);
                // Focus moves to the text box, the text is set, and then focus moves to the Set
                // button. The box therefore loses focus after taking the new text, so any leave or
                // validation handling on it sees that text.
                this.m_textBoxSyncChar.Focus();
                this.m_textBoxSyncChar.Text = string.Format("{0:X}", bytes[0]);
                this.m_buttonSetConfig.Focus();
                // The size is fixed at 8 and locked. It is passed as an int so it matches the
                // list's int entries.
                this.m_comboBoxSyncCharSize.SelectedItem = 8;
                this.m_comboBoxSyncCharSize.Enabled = false;
            }
            else if (this.m_biSync)
            {
                // Bisync shows the whole sync character in hex, for example 0x1632 as "1632", and
                // fixes the size at 16 (0x10).
                this.m_textBoxSyncChar.Text = this.m_commCfg.SyncCharacter.ToString("X");
                this.m_comboBoxSyncCharSize.SelectedItem = 0x10;
                this.m_comboBoxSyncCharSize.Enabled = false;
            }
            else
            {
                this.m_textBoxSyncChar.Text = this.m_commCfg.SyncCharacter.ToString("X");
                // Any other character-sync framing keeps the stored size and lets the user change
                // it.
                this.m_comboBoxSyncCharSize.SelectedItem = (int)this.m_commCfg.SyncCharacterSize;
                this.m_comboBoxSyncCharSize.Enabled = true;
            }

            this.m_textBoxSyncChar.Enabled = true;
            this.PopulateIdleModeComboBox();
            this.m_comboBoxIdleMode.SelectedItem = this.m_commCfg.IdleMode;
            this.m_comboBoxIdleMode.Enabled = true;
            this.PopulateIntLoopbackComboBox();
            this.m_comboBoxIntLoopback.SelectedItem = this.m_commCfg.Loopback ? Resources.On : Resources.Off;
            this.m_comboBoxIntLoopback.Enabled = true;
        }

        /// <summary>
        /// Prepares the form for raw framing. After the shared prologue, it selects a sync size of
        /// 0 and turns on MergeFrames in the settings object, so this changes the stored
        /// configuration as well as the display.
        /// </summary>
        private void ConfigureForRaw()
        {
            if (this.m_device.IsVirtualDevice || this.m_defaultFlag)
            {
                if (this.m_defaultFlag)
                {
                    this.m_defaultFlag = false;
                }
                else
                {
                    this.m_commCfg = this.m_device.GetDefaultsForFramingType(SeaMacDevice.Framing.Raw);
                }
                this.m_comboBoxElecIntf.SelectedItem = null;
                this.m_comboBoxElecIntf.SelectedItem = this.m_commCfg.Electrical;
                this.m_comboBoxElecIntf.Enabled = true;
                this.m_comboBoxClockEncoding.SelectedItem = this.m_commCfg.ClockEncoding.ToString();
                this.m_comboBoxClockEncoding.Enabled = true;
                this.m_comboBoxRxTimingSrc.SelectedItem = this.m_commCfg.RsetSource;
                this.m_comboBoxTxTimingSrc.SelectedItem = this.m_commCfg.TsetSource;
                this.m_textBoxBitRate.Text = this.m_commCfg.BitRate.ToString();
                this.m_textBoxOscFreq.Text = this.m_device.CommunicationConfiguration.Oscillator.ToString();
            }
            // In basic mode the sync size is locked before the refill. In advanced mode its
            // enabled state is left as it was.
            if (!this.m_advancedMode)
            {
                this.m_comboBoxSyncCharSize.Enabled = false;
            }
            this.PopulateSyncCharSizeComboBox();
            // Zero is selected as an int to match the list's int entries.
            this.m_comboBoxSyncCharSize.SelectedItem = 0;
            this.m_commCfg.MergeFrames = true;
        }

        /// <summary>
        /// Prepares the form for external-sync framing. The stored sync size is selected and
        /// locked, the size text is then blanked, and MergeFrames is turned on in the settings
        /// object, as raw framing does.
        /// </summary>
        private void ConfigureForExternalSync()
        {
            if (this.m_device.IsVirtualDevice || this.m_defaultFlag)
            {
                if (this.m_defaultFlag)
                {
                    this.m_defaultFlag = false;
                }
                else
                {
                    this.m_commCfg = this.m_device.GetDefaultsForFramingType(SeaMacDevice.Framing.ExternalSync);
                }
                this.m_comboBoxElecIntf.SelectedItem = null;
                this.m_comboBoxElecIntf.SelectedItem = this.m_commCfg.Electrical;
                this.m_comboBoxElecIntf.Enabled = true;
                this.m_comboBoxClockEncoding.SelectedItem = this.m_commCfg.ClockEncoding.ToString();
                this.m_comboBoxClockEncoding.Enabled = true;
                this.m_comboBoxRxTimingSrc.SelectedItem = this.m_commCfg.RsetSource;
                this.m_comboBoxTxTimingSrc.SelectedItem = this.m_commCfg.TsetSource;
                this.m_textBoxBitRate.Text = this.m_commCfg.BitRate.ToString();
                this.m_textBoxOscFreq.Text = this.m_device.CommunicationConfiguration.Oscillator.ToString();
            }
            this.PopulateSyncCharSizeComboBox();
            this.m_comboBoxSyncCharSize.SelectedItem = (int)this.m_commCfg.SyncCharacterSize;
            this.m_comboBoxSyncCharSize.Enabled = false;
            this.m_comboBoxSyncCharSize.Text = null;
            this.m_commCfg.MergeFrames = true;
        }

        /// <summary>
        /// Prepares the form for SDLC framing. It selects the address mode, shared flags, character
        /// size, delays, CRC preset and polynomial, idle mode and loopback from m_commCfg. The
        /// preamble length is offered only for two device subtypes.
        /// </summary>
        private void ConfigureForSdlc()
        {
            if (this.m_device.IsVirtualDevice || this.m_defaultFlag)
            {
                if (this.m_defaultFlag)
                {
                    this.m_defaultFlag = false;
                }
                else
                {
                    this.m_commCfg = this.m_device.GetDefaultsForFramingType(SeaMacDevice.Framing.Sdlc);
                }
                this.m_comboBoxElecIntf.SelectedItem = null;
                this.m_comboBoxElecIntf.SelectedItem = this.m_commCfg.Electrical;
                this.m_comboBoxElecIntf.Enabled = true;
                // Clock encoding is cleared before being set, like the electrical interface, so
                // reselecting an unchanged value still counts as a change.
                this.m_comboBoxClockEncoding.SelectedItem = null;
                this.m_comboBoxClockEncoding.SelectedItem = this.m_commCfg.ClockEncoding.ToString();
                this.m_comboBoxClockEncoding.Enabled = true;
                this.m_comboBoxRxTimingSrc.SelectedItem = this.m_commCfg.RsetSource;
                this.m_comboBoxTxTimingSrc.SelectedItem = this.m_commCfg.TsetSource;
                this.m_textBoxOscFreq.Text = this.m_device.CommunicationConfiguration.Oscillator.ToString();
                this.m_textBoxBitRate.Text = this.m_commCfg.BitRate.ToString();
            }
            // The address mode list is selected without a refill. UnconfigureForSdlc keeps its
            // items and only clears the selection.
            this.m_comboBoxSdlcAddrMode.SelectedItem = this.m_commCfg.SdlcAddressMode;
            this.m_comboBoxSdlcAddrMode.Enabled = true;
            this.PopulateSdlcShareFlagsComboBox();
            this.m_comboBoxSdlcShareFlags.SelectedItem = this.m_commCfg.SdlcFlagsShareZero ? Resources.On : Resources.Off;
            this.m_comboBoxSdlcShareFlags.Enabled = true;
            this.PopulateCharSizeComboBox();
            this.m_comboBoxCharSize.SelectedItem = this.m_commCfg.CharacterSize.ToString();
            this.m_comboBoxCharSize.Enabled = true;
            this.m_comboBoxPreTxDelay.SelectedItem = this.m_commCfg.PreTxDelayTime.ToString();
            this.m_comboBoxPreTxDelay.Enabled = true;
            this.m_comboBoxPostTxDelay.SelectedItem = this.m_commCfg.PostTxDelayTime.ToString();
            this.m_comboBoxPostTxDelay.Enabled = true;
            this.PopulateCrcPresetComboBox();
            this.m_comboBoxCrcPreset.SelectedItem = this.m_commCfg.CrcPresetOnes ? Resources.Ones : Resources.Zeroes;
            this.m_comboBoxCrcPreset.Enabled = true;
            this.PopulateCrcPolyComboBox();
            // The polynomial is selected, but its enabled state is not touched here. It keeps
            // whatever state earlier code left.
            this.m_comboBoxCrcPoly.SelectedItem = this.m_commCfg.CrcPolynomial;
            this.PopulateIdleModeComboBox();
            this.m_comboBoxIdleMode.SelectedItem = this.m_commCfg.IdleMode;
            this.m_comboBoxIdleMode.Enabled = true;
            this.PopulateIntLoopbackComboBox();
            this.m_comboBoxIntLoopback.SelectedItem = this.m_commCfg.Loopback ? Resources.On : Resources.Off;
            this.m_comboBoxIntLoopback.Enabled = true;
            // Only Subtype5104 and Subtype3514 get a filled, selected and enabled preamble length
            // list. For other devices that list is left as it is.
            if ((this.m_device.DeviceType == SeaMacDevice.DeviceSubtype.Subtype5104) || (this.m_device.DeviceType == SeaMacDevice.DeviceSubtype.Subtype3514))
            {
                this.PopulatePreambleLengthComboBox();
                // The list holds the lengths as text, so the stored length is selected by its text.
                this.m_comboBoxPreambleLength.SelectedItem = this.m_commCfg.PreambleLength.ToString();
                this.m_comboBoxPreambleLength.Enabled = true;
            }
            // The pattern list is filled for every device, but nothing is selected or enabled
            // here.
            this.PopulatePreamblePatternComboBox();
        }

        /// <summary>
        /// Clears the tset direction, DPLL source and BRG source selections and text, disables
        /// them, and blanks and disables the bit rate. The lists' items are kept, so a later
        /// selection by index needs no refill.
        /// </summary>
        private void UnconfigureForTimingSrc()
        {
            this.m_comboBoxTsetDirection.ResetText();
            this.m_comboBoxTsetDirection.SelectedItem = null;
            this.m_comboBoxTsetDirection.SelectedIndex = -1;
            this.m_comboBoxTsetDirection.Enabled = false;
            this.m_comboBoxDpllSrc.ResetText();
            this.m_comboBoxDpllSrc.SelectedItem = null;
            this.m_comboBoxDpllSrc.SelectedIndex = -1;
            this.m_comboBoxDpllSrc.Enabled = false;
            this.m_comboBoxBrgSrc.ResetText();
            this.m_comboBoxBrgSrc.SelectedItem = null;
            this.m_comboBoxBrgSrc.SelectedIndex = -1;
            this.m_comboBoxBrgSrc.Enabled = false;
            this.m_textBoxBitRate.ResetText();
            this.m_textBoxBitRate.Enabled = false;
        }

        /// <summary>
        /// Leaves async framing. In basic mode it locks the async controls and re-enables clock
        /// encoding, which ConfigureForAsync locked. In both modes it clears every async selection
        /// and prompts for a clock encoding.
        /// </summary>
        private void UnconfigureForAsync()
        {
            if (!this.m_advancedMode)
            {
                this.m_comboBoxParity.Enabled = false;
                this.m_comboBoxCharSize.Enabled = false;
                this.m_comboBoxRxTimingSrc.Enabled = false;
                this.m_comboBoxTxTimingSrc.Enabled = false;
                this.m_comboBoxTsetDirection.Enabled = false;
                this.m_comboBoxStopBits.Enabled = false;
                this.m_comboBoxIntLoopback.Enabled = false;
                this.m_textBoxBitRate.Enabled = false;
                this.m_comboBoxBrgSrc.Enabled = false;
                this.m_comboBoxClockEncoding.Enabled = true;
            }
            // Parity, stop bits and BRG source keep their items, because the Configure methods
            // select them without refilling. Character size, timing sources and loopback are
            // emptied, so they must be refilled before their next use.
            this.m_comboBoxParity.SelectedIndex = -1;
            this.m_comboBoxParity.ResetText();
            this.m_comboBoxParity.SelectedItem = null;
            this.m_comboBoxCharSize.Items.Clear();
            this.m_comboBoxCharSize.SelectedItem = null;
            this.m_comboBoxCharSize.ResetText();
            this.m_comboBoxRxTimingSrc.Items.Clear();
            this.m_comboBoxRxTimingSrc.SelectedItem = null;
            this.m_comboBoxRxTimingSrc.SelectedIndex = -1;
            this.m_comboBoxRxTimingSrc.ResetText();
            this.m_comboBoxTxTimingSrc.Items.Clear();
            this.m_comboBoxTxTimingSrc.SelectedItem = null;
            this.m_comboBoxTxTimingSrc.SelectedIndex = -1;
            this.m_comboBoxTxTimingSrc.ResetText();
            this.m_comboBoxTsetDirection.SelectedItem = null;
            this.m_comboBoxTsetDirection.SelectedIndex = -1;
            this.m_comboBoxStopBits.SelectedIndex = -1;
            this.m_comboBoxStopBits.SelectedItem = null;
            this.m_comboBoxIntLoopback.Items.Clear();
            this.m_comboBoxIntLoopback.SelectedItem = null;
            this.m_comboBoxIntLoopback.ResetText();
            this.m_textBoxBitRate.ResetText();
            this.m_comboBoxBrgSrc.SelectedIndex = -1;
            this.m_comboBoxBrgSrc.ResetText();
            this.m_comboBoxBrgSrc.SelectedItem = null;
            this.m_comboBoxClockEncoding.SelectedIndex = -1;
            this.m_comboBoxClockEncoding.SelectedItem = null;
            // After the selection is removed, the Select resource text is shown as a prompt in the
            // empty clock encoding box.
            this.m_comboBoxClockEncoding.Text = Resources.Select;
        }

        /// <summary>
        /// Leaves character-sync framing by clearing and disabling its controls. The delay lists
        /// keep their items, since ConfigureForCharacterSync selects them without a refill, while
        /// the character size, idle mode and loopback lists are emptied. It ends by clearing
        /// m_monoSync and m_biSync, so the next framing does not inherit the sync variant.
        /// </summary>
        private void UnconfigureForCharacterSync()
        {
            this.m_comboBoxParity.SelectedIndex = -1;
            this.m_comboBoxParity.ResetText();
            this.m_comboBoxParity.SelectedItem = null;
            this.m_comboBoxParity.Enabled = false;
            this.m_comboBoxCharSize.Items.Clear();
            this.m_comboBoxCharSize.SelectedItem = null;
            this.m_comboBoxCharSize.ResetText();
            this.m_comboBoxCharSize.Enabled = false;
            this.m_comboBoxPreTxDelay.SelectedItem = null;
            this.m_comboBoxPreTxDelay.ResetText();
            this.m_comboBoxPreTxDelay.Enabled = false;
            this.m_comboBoxPostTxDelay.SelectedItem = null;
            this.m_comboBoxPostTxDelay.ResetText();
            this.m_comboBoxPostTxDelay.Enabled = false;
            this.m_textBoxSyncChar.ResetText();
            this.m_textBoxSyncChar.Enabled = false;
            this.m_comboBoxSyncCharSize.SelectedItem = null;
            this.m_comboBoxSyncCharSize.ResetText();
            this.m_comboBoxSyncCharSize.Enabled = false;
            this.m_comboBoxIdleMode.Items.Clear();
            this.m_comboBoxIdleMode.SelectedItem = null;
            this.m_comboBoxIdleMode.ResetText();
            this.m_comboBoxIdleMode.Enabled = false;
            this.m_comboBoxIntLoopback.Items.Clear();
            this.m_comboBoxIntLoopback.SelectedItem = null;
            this.m_comboBoxIntLoopback.ResetText();
            this.m_comboBoxIntLoopback.Enabled = false;
            this.m_monoSync = false;
            this.m_biSync = false;
        }

        /// <summary>
        /// Removes the sync size selection and locks the control. The items are kept, although
        /// ConfigureForRaw refills them anyway.
        /// </summary>
        private void UnconfigureForRaw()
        {
            this.m_comboBoxSyncCharSize.SelectedItem = null;
            this.m_comboBoxSyncCharSize.SelectedIndex = -1;
            this.m_comboBoxSyncCharSize.Enabled = false;
        }

        /// <summary>
        /// Does the same three steps as UnconfigureForRaw, for external-sync framing.
        /// </summary>
        private void UnconfigureForExternalSync()
        {
            this.m_comboBoxSyncCharSize.SelectedItem = null;
            this.m_comboBoxSyncCharSize.SelectedIndex = -1;
            this.m_comboBoxSyncCharSize.Enabled = false;
        }

        /// <summary>
        /// Leaves SDLC framing by clearing and disabling its controls. Every list that
        /// ConfigureForSdlc refills is emptied. The address mode list keeps its items, because it
        /// is selected there without a refill.
        /// </summary>
        private void UnconfigureForSdlc()
        {
            this.m_comboBoxSdlcAddrMode.SelectedIndex = -1;
            this.m_comboBoxSdlcAddrMode.ResetText();
            this.m_comboBoxSdlcAddrMode.SelectedItem = null;
            this.m_comboBoxSdlcAddrMode.Enabled = false;
            this.m_comboBoxSdlcShareFlags.Items.Clear();
            this.m_comboBoxSdlcShareFlags.ResetText();
            this.m_comboBoxSdlcShareFlags.Enabled = false;
            this.m_comboBoxCharSize.Items.Clear();
            this.m_comboBoxCharSize.SelectedItem = null;
            this.m_comboBoxCharSize.ResetText();
            this.m_comboBoxCharSize.Enabled = false;
            this.m_comboBoxPreTxDelay.SelectedItem = null;
            this.m_comboBoxPreTxDelay.ResetText();
            this.m_comboBoxPreTxDelay.Enabled = false;
            this.m_comboBoxPostTxDelay.SelectedItem = null;
            this.m_comboBoxPostTxDelay.ResetText();
            this.m_comboBoxPostTxDelay.Enabled = false;
            this.m_comboBoxCrcPreset.Items.Clear();
            this.m_comboBoxCrcPreset.SelectedItem = null;
            this.m_comboBoxCrcPreset.ResetText();
            this.m_comboBoxCrcPreset.Enabled = false;
            this.m_comboBoxCrcPoly.Items.Clear();
            this.m_comboBoxCrcPoly.SelectedItem = null;
            this.m_comboBoxCrcPoly.ResetText();
            this.m_comboBoxCrcPoly.Enabled = false;
            this.m_comboBoxIdleMode.Items.Clear();
            this.m_comboBoxIdleMode.SelectedItem = null;
            this.m_comboBoxIdleMode.ResetText();
            this.m_comboBoxIdleMode.Enabled = false;
            this.m_comboBoxIntLoopback.Items.Clear();
            this.m_comboBoxIntLoopback.SelectedItem = null;
            this.m_comboBoxIntLoopback.ResetText();
            this.m_comboBoxIntLoopback.Enabled = false;
            this.m_comboBoxPreambleLength.Items.Clear();
            this.m_comboBoxPreambleLength.SelectedIndex = -1;
            this.m_comboBoxPreambleLength.Enabled = false;
            this.m_comboBoxPreambleLength.ResetText();
            this.m_comboBoxPreamblePattern.Items.Clear();
            this.m_comboBoxPreamblePattern.SelectedItem = null;
            this.m_comboBoxPreamblePattern.SelectedIndex = -1;
            this.m_comboBoxPreamblePattern.Enabled = false;
            this.m_comboBoxPreamblePattern.ResetText();
        }

        /// <summary>
        /// Unlike UnconfigureForTimingSrc, this also empties the receive and transmit timing lists,
        /// on top of clearing and disabling tset direction, DPLL source, BRG source and bit rate.
        /// </summary>
        private void UnconfigureForClockEncoding()
        {
            this.m_comboBoxRxTimingSrc.Items.Clear();
            this.m_comboBoxRxTimingSrc.ResetText();
            this.m_comboBoxRxTimingSrc.SelectedItem = null;
            this.m_comboBoxRxTimingSrc.SelectedIndex = -1;
            this.m_comboBoxRxTimingSrc.Enabled = false;
            this.m_comboBoxTxTimingSrc.Items.Clear();
            this.m_comboBoxTxTimingSrc.ResetText();
            this.m_comboBoxTxTimingSrc.SelectedItem = null;
            this.m_comboBoxTxTimingSrc.SelectedIndex = -1;
            this.m_comboBoxTxTimingSrc.Enabled = false;
            this.m_comboBoxTsetDirection.ResetText();
            this.m_comboBoxTsetDirection.SelectedItem = null;
            this.m_comboBoxTsetDirection.SelectedIndex = -1;
            this.m_comboBoxTsetDirection.Enabled = false;
            this.m_comboBoxDpllSrc.ResetText();
            this.m_comboBoxDpllSrc.SelectedItem = null;
            this.m_comboBoxDpllSrc.SelectedIndex = -1;
            this.m_comboBoxDpllSrc.Enabled = false;
            this.m_comboBoxBrgSrc.ResetText();
            this.m_comboBoxBrgSrc.SelectedItem = null;
            this.m_comboBoxBrgSrc.SelectedIndex = -1;
            this.m_comboBoxBrgSrc.Enabled = false;
            this.m_textBoxBitRate.ResetText();
            this.m_textBoxBitRate.Enabled = false;
        }

        /// <summary>
        /// Leaves advanced mode. It records which controls held a selection, calls
        /// SetDefaultSettings, then reselects each recorded control from m_commCfg as it stands
        /// afterwards, leaving unselected ones blank. Two-entry lists are checked and restored by
        /// index (0 or 1), and the others by item.
        /// </summary>
        private void UnconfigureForAdvanced()
        {
            // All flags are taken before SetDefaultSettings runs, so they describe what the user
            // had chosen rather than the state after the reset.
            bool elecIntfSelected = this.m_comboBoxElecIntf.SelectedItem != null;
            bool framingSelected = this.m_comboBoxFraming.SelectedItem != null;
            bool clockEncodingSelected = this.m_comboBoxClockEncoding.SelectedItem != null;
            bool preTxDelaySelected = this.m_comboBoxPreTxDelay.SelectedItem != null;
            bool postTxDelaySelected = this.m_comboBoxPostTxDelay.SelectedItem != null;
            bool paritySelected = this.m_comboBoxParity.SelectedIndex != -1;
            bool charSizeSelected = this.m_comboBoxCharSize.SelectedItem != null;
            bool stopBitsSelected = this.m_comboBoxStopBits.SelectedIndex != -1;
            bool intLoopbackSelected = this.m_comboBoxIntLoopback.SelectedIndex != -1;
            bool rxTimingSrcSelected = this.m_comboBoxRxTimingSrc.SelectedItem != null;
            bool txTimingSrcSelected = this.m_comboBoxTxTimingSrc.SelectedItem != null;
            bool tsetDirectionSelected = this.m_comboBoxTsetDirection.SelectedIndex != -1;
            bool brgSrcSelected = this.m_comboBoxBrgSrc.SelectedIndex != -1;
            bool crcPolySelected = this.m_comboBoxCrcPoly.SelectedItem != null;
            bool crcPresetSelected = this.m_comboBoxCrcPreset.SelectedIndex != -1;
            bool idleModeSelected = this.m_comboBoxIdleMode.SelectedItem != null;
            bool sdlcAddrModeSelected = this.m_comboBoxSdlcAddrMode.SelectedItem != null;
            bool sdlcAddrCharSelected = this.m_comboBoxSdlcAddrChar.SelectedItem != null;
            bool dpllSrcSelected = this.m_comboBoxDpllSrc.SelectedIndex != -1;
            bool syncCharSizeSelected = this.m_comboBoxSyncCharSize.SelectedItem != null;
            bool sdlcShareFlagsSelected = this.m_comboBoxSdlcShareFlags.SelectedIndex != -1;
            bool preambleLengthSelected = this.m_comboBoxPreambleLength.SelectedItem != null;
            bool preamblePatternSelected = this.m_comboBoxPreamblePattern.SelectedItem != null;
            this.SetDefaultSettings();
            this.m_comboBoxElecIntf.SelectedItem = elecIntfSelected ? (object) this.m_commCfg.Electrical : null;
            // A monosync or bisync variant always reselects its framing entry by resource text,
            // even if framing had no selection. Other framings are restored only when one was
            // selected.
            if (this.m_monoSync)
            {
                this.m_comboBoxFraming.SelectedItem = Resources.Monosync;
            }
            else if (this.m_biSync)
            {
                this.m_comboBoxFraming.SelectedItem = Resources.Bisync;
            }
            else
            {
                this.m_comboBoxFraming.SelectedItem = framingSelected ? (object) this.m_commCfg.Framing : null;
            }
            this.m_comboBoxClockEncoding.SelectedItem = clockEncodingSelected ? this.m_commCfg.ClockEncoding.ToString() : null;
            this.m_comboBoxPreTxDelay.SelectedItem = preTxDelaySelected ? this.m_commCfg.PreTxDelayTime.ToString() : null;
            this.m_comboBoxPostTxDelay.SelectedItem = postTxDelaySelected ? this.m_commCfg.PostTxDelayTime.ToString() : null;
            // Parity and stop bits are stored positions. An index of -1 clears the selection when
            // none had been made.
            this.m_comboBoxParity.SelectedIndex = paritySelected ? this.m_commCfg.Parity : -1;
            this.m_comboBoxCharSize.SelectedItem = charSizeSelected ? this.m_commCfg.CharacterSize.ToString() : null;
            this.m_comboBoxStopBits.SelectedIndex = stopBitsSelected ? this.m_commCfg.StopBits : -1;
            if (intLoopbackSelected)
            {
                if (!this.m_commCfg.Loopback)
                {
                    this.m_comboBoxIntLoopback.SelectedIndex = 0;
                }
                else
                {
                    this.m_comboBoxIntLoopback.SelectedIndex = 1;
                }
            }
            // The timing sources are restored only if clock encoding also had a selection. For
            // example, a chosen receive source with a blank clock encoding ends up null.
            this.m_comboBoxRxTimingSrc.SelectedItem = (clockEncodingSelected && rxTimingSrcSelected) ? (object) this.m_commCfg.RsetSource : null;
            this.m_comboBoxTxTimingSrc.SelectedItem = (clockEncodingSelected && txTimingSrcSelected) ? (object) this.m_commCfg.TsetSource : null;
            if (tsetDirectionSelected)
            {
                if (!this.m_commCfg.TsetFromHere)
                {
                    this.m_comboBoxTsetDirection.SelectedIndex = 0;
                }
                else
                {
                    this.m_comboBoxTsetDirection.SelectedIndex = 1;
                }
            }
            // The bit rate, oscillator and sync character texts are always rewritten, whether or
            // not they were filled in. Here the oscillator comes from m_commCfg, unlike the
            // Configure methods, which read it from the device.
            this.m_textBoxBitRate.Text = this.m_commCfg.BitRate.ToString();
            this.m_textBoxOscFreq.Text = this.m_commCfg.Oscillator.ToString();
            if (brgSrcSelected)
            {
                if (!this.m_commCfg.BrgSourceFromRset)
                {
                    this.m_comboBoxBrgSrc.SelectedIndex = 0;
                }
                else
                {
                    this.m_comboBoxBrgSrc.SelectedIndex = 1;
                }
            }
            this.m_comboBoxCrcPoly.SelectedItem = crcPolySelected ? (object) this.m_commCfg.CrcPolynomial : null;
            if (crcPresetSelected)
            {
                if (!this.m_commCfg.CrcPresetOnes)
                {
                    this.m_comboBoxCrcPreset.SelectedIndex = 0;
                }
                else
                {
                    this.m_comboBoxCrcPreset.SelectedIndex = 1;
                }
            }
            this.m_comboBoxIdleMode.SelectedItem = idleModeSelected ? (object) this.m_commCfg.IdleMode : null;
            this.m_comboBoxSdlcAddrMode.SelectedItem = sdlcAddrModeSelected ? (object) this.m_commCfg.SdlcAddressMode : null;
            // The SDLC address is matched as two uppercase hex digits, so 5 selects "05" and 171
            // selects "AB".
            this.m_comboBoxSdlcAddrChar.SelectedItem = sdlcAddrCharSelected ? this.m_commCfg.SdlcAddress.ToString("X2") : null;
            if (dpllSrcSelected)
            {
                if (!this.m_commCfg.DpllBaseFromRset)
                {
                    this.m_comboBoxDpllSrc.SelectedIndex = 0;
                }
                else
                {
                    this.m_comboBoxDpllSrc.SelectedIndex = 1;
                }
            }
            // The sync size list holds ints, so the size is restored as an int.
            this.m_comboBoxSyncCharSize.SelectedItem = syncCharSizeSelected ? (object) (int) this.m_commCfg.SyncCharacterSize : null;
            if (sdlcShareFlagsSelected)
            {
                if (!this.m_commCfg.SdlcFlagsShareZero)
                {
                    this.m_comboBoxSdlcShareFlags.SelectedIndex = 0;
                }
                else
                {
                    this.m_comboBoxSdlcShareFlags.SelectedIndex = 1;
                }
            }
            this.m_comboBoxPreambleLength.SelectedItem = preambleLengthSelected ? this.m_commCfg.PreambleLength.ToString() : null;
            this.m_comboBoxPreamblePattern.SelectedItem = preamblePatternSelected ? this.m_commCfg.PreamblePattern.ToString() : null;
            this.m_textBoxSyncChar.Text = this.m_commCfg.SyncCharacter.ToString("X");
            // The auto RTS box is checked only when the RTS control setting in m_dcb equals
            // RtsControlToggle. Any other value clears it.
            if (this.m_dcb.RtsControl == RtsControlToggle)
            {
                this.m_checkBoxAutoRts.Checked = true;
            }
            else
            {
                this.m_checkBoxAutoRts.Checked = false;
            }
        }

    }
}
