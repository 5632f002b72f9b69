using System;
using System.Linq;
using System.Windows.Forms;
using ZentaZo;
using System.Xml;
using SeaMacConfig.Properties;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Checks the typed bit rate, snaps it to a rate the clock can make for virtual devices,
        /// and may ask the user before a high rate is kept. The argument is never read; the text
        /// box is parsed instead. An empty box changes nothing. On a parse error, or a rate that is
        /// negative or too large, the stored rate is left as it was.
        /// </summary>
        private void ValidateBitRate(String bitRateString)
        {
            if (m_textBoxBitRate.Text != "")
            {
                Double userBitRate;
                try
                {
                    userBitRate = Convert.ToDouble(m_textBoxBitRate.Text);
                }
                catch (Exception err)
                {
                    MessageBox.Show(String.Format("Error: {0}", err.Message), "Error...", MessageBoxButtons.OK);
                    return;
                }

                // Virtual device
                if (m_device.IsVirtualDevice)
                {
                    // SeaClusterMAC virtual device
                    if (m_device.DeviceType.Equals(SeaMacDevice.DeviceSubtype.SubtypeSeaClusterMe) ||
                        m_device.DeviceType.Equals(SeaMacDevice.DeviceSubtype.SubtypeSeaCluster))
                    {
                        // Set the BitRate equal to where the Oscillator divided by the BitRate is an integer
                        Double divideRatio;
                        // Async framing is checked before the clock encoding, so it takes
                        // ratio 16 whatever the encoding is.
                        if (m_commCfg.Framing == SeaMacDevice.Framing.Async)
                        {
                            divideRatio = 16.0;
                        }
                        else if (m_commCfg.ClockEncoding == SeaMacDevice.ClockEncodingMethod.Direct)
                        {
                            divideRatio = 1.0;
                        }
                        else if (m_commCfg.ClockEncoding == SeaMacDevice.ClockEncodingMethod.Biphase)
                        {
                            divideRatio = 8.0;
                        }
                        else
                        {
                            divideRatio = 4.0;
                        }

                        // The rate is set so that Osc / (rate * ratio) is a whole divisor.
                        // Example: Osc 14745600, ratio 16 and 10000 typed give 92.16, which rounds
                        // to 92, so the rate is 14745600 / 16 / 92, about 10017.4. A quotient that
                        // rounds to 0 makes the rate Infinity, which is refused further down.
                        double quotient = Convert.ToDouble(m_commCfg.Oscillator) / (userBitRate * divideRatio);
                        userBitRate = (Convert.ToDouble(m_commCfg.Oscillator) / divideRatio) / Math.Round(quotient);
                    }
                    else
                    {
                        // Trident virtual device
                        Double divideRatio;
                        // The order is the same as in the cluster branch, but this formula uses
                        // different ratios for Biphase and for the default case.
                        if (m_commCfg.Framing == SeaMacDevice.Framing.Async)
                        {
                            divideRatio = 16.0;
                        }
                        else if (m_commCfg.ClockEncoding == SeaMacDevice.ClockEncodingMethod.Direct)
                        {
                            divideRatio = 1.0;
                        }
                        else if (m_commCfg.ClockEncoding == SeaMacDevice.ClockEncodingMethod.Biphase)
                        {
                            divideRatio = 32.0;
                        }
                        else
                        {
                            divideRatio = 16.0;
                        }

                        // Trident virtual devices use Osc / (2 * ratio * (N + 2)) with N =
                        // round(Osc / (2 * ratio * rate) - 2). Example: Osc 14745600, ratio 16 and
                        // 9600 typed give 48 - 2 = 46, so N = 46 and the rate is exactly 9600.
                        // Subtracting 2 here and adding it back below keeps N at the register
                        // value, so N and the rate stay in step.
                        double quotient = Convert.ToDouble(m_commCfg.Oscillator) / (2.0 * divideRatio * userBitRate) - 2;
                        userBitRate = Convert.ToDouble(m_commCfg.Oscillator) / (2.0 * divideRatio * (Math.Round(quotient) + 2.0));

                    }
                }

                // Warn the user if the BitRate is too big over RS232. (for NON-Seacluster devices only)
                if (!m_device.DeviceType.Equals(SeaMacDevice.DeviceSubtype.SubtypeSeaClusterMe) &&
                    !m_device.DeviceType.Equals(SeaMacDevice.DeviceSubtype.SubtypeSeaCluster))
                {
                    // The warning is shown once each time the rate crosses 70000. Clearing
                    // m_notWarnedBitRate before the answer is checked means a "Yes" is not asked
                    // again while the rate stays high; a "No" arms it again.
                    if (m_notWarnedBitRate && userBitRate >= 70000)
                    {
                        
                        DialogResult dr = MessageBox.Show(Resources.BitRateWarning, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        m_notWarnedBitRate = false;
                        // On "No" the config rate, the DCB rate and the text box all go back to
                        // the last accepted rate, so the three stay in step.
                        if (dr == DialogResult.No)
                        {
                            m_commCfg.BitRate = m_prevBitRate;
                            m_dcb.BaudRate = m_prevBitRate;
                            m_textBoxBitRate.Text = m_prevBitRate.ToString();
                            m_notWarnedBitRate = true;
                            return;
                        }
                    }
                    // Arming the flag again only below the threshold makes the warning come back
                    // on the next crossing, not on every edit.
                    if (userBitRate < 70000)
                    {
                        // Reset so warning appears again when user tries to go over threshold
                        m_notWarnedBitRate = true;
                    }
                }

                // Round down to allowable value. (for ALL devices)
                try
                {
                    m_commCfg.BitRate = Convert.ToUInt32(Math.Floor(userBitRate));
                }
                catch (OverflowException err)
                {
                    MessageBox.Show(String.Format("Error: {0}", err.Message), "Error...", MessageBoxButtons.OK);
                    return;
                }
                // m_prevBitRate is only updated here, after the rate has been accepted, so a later
                // "No" restores the last accepted value.
                m_prevBitRate = m_commCfg.BitRate;
                // The DCB baud rate is kept equal to the config bit rate, so both are saved to the
                // file with the same value.
                m_dcb.BaudRate = m_commCfg.BitRate;
                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
            }
        }

        /// <summary>
        /// Enables or disables the timing combo boxes and the bit rate box to match the chosen Rx
        /// and Tx sources. A local Rx source takes priority over the Tx source. The SelectedItem
        /// casts throw if either box has no selection.
        /// </summary>
        private void HandleAsyncTimingSrc()
        {
            m_comboBoxRxTimingSrc.Enabled = true;
            m_comboBoxTxTimingSrc.Enabled = true;
            m_comboBoxBrgSrc.Enabled = true;

            // With Rx timing local, Tx timing is forced to local as well. The generator is
            // internal and Tset is an input.
            if ((SeaMacDevice.TimingSource)m_comboBoxRxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.Internal)
            {
                m_comboBoxBrgSrc.SelectedItem = Resources.InternalSource;
                m_comboBoxTsetDirection.SelectedItem = Resources.Input;
                m_comboBoxTxTimingSrc.SelectedItem = SeaMacDevice.TimingSource.Internal;
                m_comboBoxTxTimingSrc.Enabled = false;
                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                m_textBoxBitRate.Enabled = true;
            }
            else if ((SeaMacDevice.TimingSource)m_comboBoxTxTimingSrc.SelectedItem == SeaMacDevice.TimingSource.Internal)
            {
                m_comboBoxBrgSrc.SelectedItem = Resources.InternalSource;
                m_comboBoxBrgSrc.Enabled = false;
                m_comboBoxTsetDirection.SelectedItem = Resources.Output;
                m_textBoxBitRate.Text = m_commCfg.BitRate.ToString();
                m_textBoxBitRate.Enabled = true;
            }
            else
            {
                // With no local source, no internal rate is used. The generator choice and the bit
                // rate box are cleared and disabled, but m_commCfg.BitRate itself is kept.
                m_comboBoxTsetDirection.SelectedItem = Resources.Input;
                m_comboBoxBrgSrc.SelectedItem = null;
                // A null SelectedItem and an index of -1 are both set, and the text is reset, so
                // the box shows blank whatever its style is.
                m_comboBoxBrgSrc.SelectedIndex = -1;
                m_comboBoxBrgSrc.ResetText();
                m_comboBoxBrgSrc.Enabled = false;
                m_textBoxBitRate.ResetText();
                m_textBoxBitRate.Enabled = false;
            }

        }

        // Saves the loaded configuration file.
        private void SaveSettingsToXMLFile(String filename)
        {
            // Create a new document.
            XmlDocument doc = new XmlDocument();

            // Create an XML declaration.
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

            // Add the new node to the document.
            doc.AppendChild(xmldecl);

            // Create and add the new root element
            XmlElement root = doc.CreateElement("SeaMACConfiguration", "http://www.devicemaker.example/configSettings.xsd");
            doc.AppendChild(root);

            // Create the configuration settings element.
            XmlElement configSettings = doc.CreateElement("CommunicationConfiguration");
            root.AppendChild(configSettings);

            // CreateDcbElement
            XmlElement dcb = doc.CreateElement("DcbConfiguration");
            // Both section elements are added before they are filled, so the communication section
            // always comes first in the file.
            root.AppendChild(dcb);

            // Save the Configuration File Version
            XmlElement version = doc.CreateElement("ConfigVersion");
            // The placeholder text passed to CreateTextNode is overwritten at once by Value.
            XmlText versionText = doc.CreateTextNode("configVersionTextNode");
            versionText.Value = m_commCfg.ConfigVersion.ToString();
            configSettings.AppendChild(version);
            version.AppendChild(versionText);

            // Save the electrical setting.
            XmlElement electrical = doc.CreateElement("Electrical");
            // CreateElement throws if the enum's text is not a valid XML name, so enum values must
            // stay valid names.
            XmlElement electricalNode = doc.CreateElement(m_commCfg.Electrical.ToString());
            electrical.AppendChild(electricalNode);
            configSettings.AppendChild(electrical);


            // Save the framing setting.
            XmlElement framing = doc.CreateElement("Framing");
            XmlElement framingNode = doc.CreateElement(m_commCfg.Framing.ToString());
            // Monosync takes precedence if both flags are set. The Type attribute tells the two
            // sync variants apart on the same framing element.
            if (m_monoSync)     // If Monosync needs to be followed by Mono type.
            {
                framingNode.SetAttribute("Type", "Monosync");   // If we don't set this, we assign it the enumeration value for the Mono type.
            }
            else if (m_biSync)  // if Bisync needs to be followed by Bi type.
            {
                framingNode.SetAttribute("Type", "Bisync");     // If we don't set this, we assign it the enumeration value for the Bi type. (Like Monosync does)
            }
            framing.AppendChild(framingNode);
            configSettings.AppendChild(framing);

            // Save the get before transmit setting (milliseconds).
            XmlElement preTxDelayTime = doc.CreateElement("PreTxDelayTime");
            XmlText preTxDelayTimeText = doc.CreateTextNode("preTxDelayTimeTextNode");
            preTxDelayTimeText.Value = m_commCfg.PreTxDelayTime.ToString();
            configSettings.AppendChild(preTxDelayTime);
            preTxDelayTime.AppendChild(preTxDelayTimeText);

            // Save the get after transmit setting (milliseconds).
            XmlElement postTxDelayTime = doc.CreateElement("PostTxDelayTime");
            XmlText postTxDelayTimeText = doc.CreateTextNode("postTxDelayTimeTextNode");
            postTxDelayTimeText.Value = m_commCfg.PostTxDelayTime.ToString();
            configSettings.AppendChild(postTxDelayTime);
            postTxDelayTime.AppendChild(postTxDelayTimeText);

            // Save the character size setting.
            XmlElement characterSize = doc.CreateElement("CharacterSize");
            XmlText characterSizeText = doc.CreateTextNode("characterSizeTextNode");
            characterSizeText.Value = m_commCfg.CharacterSize.ToString();
            configSettings.AppendChild(characterSize);
            characterSize.AppendChild(characterSizeText);

            // Save the stop bit setting.
            XmlElement stopBits = doc.CreateElement("StopBits");
            XmlText stopBitsText = doc.CreateTextNode("stopBitsTextNode");
            stopBitsText.Value = m_commCfg.StopBits.ToString();
            configSettings.AppendChild(stopBits);
            stopBits.AppendChild(stopBitsText);

            // Save the parity setting.
            XmlElement parity = doc.CreateElement("Parity");
            XmlText parityText = doc.CreateTextNode("parityTextNode");
            parityText.Value = m_commCfg.Parity.ToString();
            configSettings.AppendChild(parity);
            parity.AppendChild(parityText);

            // Save the loopback setting.
            XmlElement loopback = doc.CreateElement("Loopback");
            XmlText loopbackText = doc.CreateTextNode("loopbackTextNode");
            loopbackText.Value = m_commCfg.Loopback.ToString().ToLower();
            configSettings.AppendChild(loopback);
            loopback.AppendChild(loopbackText);

            // Save the echo setting.
            XmlElement echo = doc.CreateElement("Echo");
            XmlText echoText = doc.CreateTextNode("echoTextNode");
            echoText.Value = m_commCfg.Echo.ToString().ToLower();
            configSettings.AppendChild(echo);
            echo.AppendChild(echoText);

            // Save the merge frames setting.
            XmlElement mergeFrames = doc.CreateElement("MergeFrames");
            XmlText mergeFramesText = doc.CreateTextNode("mergeFramesTextNode");
            mergeFramesText.Value = m_commCfg.MergeFrames.ToString().ToLower();
            configSettings.AppendChild(mergeFrames);
            mergeFrames.AppendChild(mergeFramesText);

            // Save the Rset source setting.
            XmlElement rsetSource = doc.CreateElement("RsetSource");
            XmlElement rsetNode = doc.CreateElement(m_commCfg.RsetSource.ToString());
            rsetSource.AppendChild(rsetNode);
            configSettings.AppendChild(rsetSource);

            // Save the Tset source setting.
            XmlElement tsetSource = doc.CreateElement("TsetSource");
            XmlElement tsetNode = doc.CreateElement(m_commCfg.TsetSource.ToString());
            tsetSource.AppendChild(tsetNode);
            configSettings.AppendChild(tsetSource);

            // Save the Tset from here setting.
            XmlElement tsetFromHere = doc.CreateElement("TsetFromHere");
            XmlText tsetFromHereNodeText = doc.CreateTextNode("tsetFromHereTextNode");
            tsetFromHereNodeText.Value = m_commCfg.TsetFromHere.ToString().ToLower();
            configSettings.AppendChild(tsetFromHere);
            tsetFromHere.AppendChild(tsetFromHereNodeText);

            // Save the bit rate setting.
            XmlElement bitRate = doc.CreateElement("BitRate");
            XmlText bitRateText = doc.CreateTextNode("bitRateTextNode");
            bitRateText.Value = m_commCfg.BitRate.ToString();
            configSettings.AppendChild(bitRate);
            bitRate.AppendChild(bitRateText);

            // Save the oscillator setting.
            XmlElement oscillator = doc.CreateElement("Oscillator");
            XmlText oscillatorText = doc.CreateTextNode("oscillatorTextNode");
            oscillatorText.Value = m_commCfg.Oscillator.ToString();
            configSettings.AppendChild(oscillator);
            oscillator.AppendChild(oscillatorText);

            // BrgSourceFromRset
            XmlElement brgSourceFromRset = doc.CreateElement("BrgSourceFromRset");
            XmlText brgSourceFromRsetText = doc.CreateTextNode("brgSourceFromRsetTextNode");
            brgSourceFromRsetText.Value = m_commCfg.BrgSourceFromRset.ToString().ToLower();
            configSettings.AppendChild(brgSourceFromRset);
            brgSourceFromRset.AppendChild(brgSourceFromRsetText);

            // Save the crcPolynomial setting.
            XmlElement crcPolynomial = doc.CreateElement("CrcPolynomial");
            XmlElement crcPolynomialNode = doc.CreateElement(m_commCfg.CrcPolynomial.ToString());
            crcPolynomial.AppendChild(crcPolynomialNode);
            configSettings.AppendChild(crcPolynomial);

            // Save the crc init all ones setting.
            XmlElement crcPresetOnes = doc.CreateElement("CrcPresetOnes");
            XmlText crcPresetOnesText = doc.CreateTextNode("crcPresetOnesTextNode");
            crcPresetOnesText.Value = m_commCfg.CrcPresetOnes.ToString().ToLower();
            configSettings.AppendChild(crcPresetOnes);
            crcPresetOnes.AppendChild(crcPresetOnesText);

            // Save the idle pattern setting.
            XmlElement idleMode = doc.CreateElement("IdleMode");
            XmlElement idleNode = doc.CreateElement(m_commCfg.IdleMode.ToString());
            idleMode.AppendChild(idleNode);
            configSettings.AppendChild(idleMode);

            // Save the ClockEncoding setting.
            XmlElement clockEncoding = doc.CreateElement("ClockEncoding");
            XmlElement clockNode = doc.CreateElement(m_commCfg.ClockEncoding.ToString());
            clockEncoding.AppendChild(clockNode);
            configSettings.AppendChild(clockEncoding);

            // Save the Sdlc Address Mode setting.
            XmlElement sdlcAddressMode = doc.CreateElement("SdlcAddressMode");
            XmlElement sdlcModeNode = doc.CreateElement(m_commCfg.SdlcAddressMode.ToString());
            sdlcAddressMode.AppendChild(sdlcModeNode);
            configSettings.AppendChild(sdlcAddressMode);

            // Save the Sdlc Address setting.
            XmlElement sdlcAddress = doc.CreateElement("SdlcAddress");
            XmlText sdlcAddressText = doc.CreateTextNode("sdlcAddressTextNode");
            // Stored as hex without a prefix, so the reader must parse it as hex.
            sdlcAddressText.Value = String.Format("{0:X}", m_commCfg.SdlcAddress);
            configSettings.AppendChild(sdlcAddress);
            sdlcAddress.AppendChild(sdlcAddressText);

            // Save the Dpll Base Clock setting.
            XmlElement dpllBaseFromRset = doc.CreateElement("DpllBaseFromRset");
            XmlText dpllBaseFromRsetText = doc.CreateTextNode("dpllBaseFromRsetTextNode");
            dpllBaseFromRsetText.Value = m_commCfg.DpllBaseFromRset.ToString().ToLower();
            configSettings.AppendChild(dpllBaseFromRset);
            dpllBaseFromRset.AppendChild(dpllBaseFromRsetText);

            // Save the SDLC Auto Retransmit
            XmlElement sdlcAutoRetransmit = doc.CreateElement("SdlcAutoRetransmit");
            XmlText sdlcAutoRetransmitText = doc.CreateTextNode("sdlcAutoRetransmitTextNode");
            sdlcAutoRetransmitText.Value = m_commCfg.SdlcAutoRetransmit.ToString().ToLower();
            configSettings.AppendChild(sdlcAutoRetransmit);
            sdlcAutoRetransmit.AppendChild(sdlcAutoRetransmitText);

            // Save the SyncCharacterSize
            XmlElement syncCharacterSize = doc.CreateElement("SyncCharacterSize");
            XmlText syncCharacterSizeText = doc.CreateTextNode("syncCharacterSizeTextNode");
            syncCharacterSizeText.Value = m_commCfg.SyncCharacterSize.ToString();
            configSettings.AppendChild(syncCharacterSize);
            syncCharacterSize.AppendChild(syncCharacterSizeText);

            // Save the Sdlc Flags Share Zero setting
            XmlElement sdlcFlagsShareZero = doc.CreateElement("SdlcFlagsShareZero");
            XmlText sdlcFlagsShareZeroText = doc.CreateTextNode("sdlcFlagsShareZeroTextNode");
            sdlcFlagsShareZeroText.Value = m_commCfg.SdlcFlagsShareZero.ToString().ToLower();
            configSettings.AppendChild(sdlcFlagsShareZero);
            sdlcFlagsShareZero.AppendChild(sdlcFlagsShareZeroText);

            // PreambleLength
            XmlElement preambleLength = doc.CreateElement("PreambleLength");
            XmlText preambleLengthText = doc.CreateTextNode("preambleLengthTextNode");
            preambleLengthText.Value = m_commCfg.PreambleLength.ToString();
            configSettings.AppendChild(preambleLength);
            preambleLength.AppendChild(preambleLengthText);

            // PreamblePattern
            XmlElement preamblePattern = doc.CreateElement("PreamblePattern");
            XmlElement preamblePatternNode = doc.CreateElement(m_commCfg.PreamblePattern.ToString());
            preamblePattern.AppendChild(preamblePatternNode);
            configSettings.AppendChild(preamblePattern);

            // Save the sync character.
            XmlElement syncCharacter = doc.CreateElement("SyncCharacter");
            XmlText syncCharacterText = doc.CreateTextNode("syncCharacterTextNode");
            // Stored as hex without a prefix, like the SDLC address.
            syncCharacterText.Value = String.Format("{0:X}", m_commCfg.SyncCharacter);
            configSettings.AppendChild(syncCharacter);
            syncCharacter.AppendChild(syncCharacterText);

            // Save the 9050 port 1 connector setting.
            XmlElement dirCon = doc.CreateElement("DirCon");
            XmlElement dirConNode = doc.CreateElement(m_commCfg.DirCon.ToString());
            dirCon.AppendChild(dirConNode);
            configSettings.AppendChild(dirCon);

            // Save the Character Sync Control setting
            XmlElement charSyncControl = doc.CreateElement("CharacterSyncControl");
            XmlText charSyncControlText = doc.CreateTextNode("characterSyncControlTextNode");
            charSyncControlText.Value = m_commCfg.CharacterSyncControl.ToString();
            configSettings.AppendChild(charSyncControl);
            charSyncControl.AppendChild(charSyncControlText);

            // Save the Char Sync Max Length setting
            XmlElement charSyncMaxLength = doc.CreateElement("CharacterSyncMaxLength");
            XmlText charSyncMaxLengthText = doc.CreateTextNode("characterSyncMaxLengthTextNode");
            charSyncMaxLengthText.Value = m_commCfg.CharacterSyncMaxLength.ToString();
            configSettings.AppendChild(charSyncMaxLength);
            charSyncMaxLength.AppendChild(charSyncMaxLengthText);

            // Save the Rx Trigger setting
            XmlElement rxTrigger = doc.CreateElement("RxTrigger");
            XmlText rxTriggerText = doc.CreateTextNode("rxTriggerTextNode");
            rxTriggerText.Value = m_commCfg.RxTrigger.ToString();
            configSettings.AppendChild(rxTrigger);
            rxTrigger.AppendChild(rxTriggerText);

            // Save the Tx Trigger setting
            XmlElement txTrigger = doc.CreateElement("TxTrigger");
            XmlText txTriggerText = doc.CreateTextNode("txTriggerTextNode");
            txTriggerText.Value = m_commCfg.TxTrigger.ToString();
            configSettings.AppendChild(txTrigger);
            txTrigger.AppendChild(txTriggerText);

            // Save the Tset485Ctrl setting
            XmlElement tset485Ctrl = doc.CreateElement("Tset485Ctrl");
            XmlText tset485CtrlText = doc.CreateTextNode("tset485CtrlTextNode");
            tset485CtrlText.Value = m_commCfg.Tset485Ctrl.ToString().ToLower();
            configSettings.AppendChild(tset485Ctrl);
            tset485Ctrl.AppendChild(tset485CtrlText);

            // Save the Config 9038 value
            XmlElement configuration9038 = doc.CreateElement("Configuration9038");
            XmlText configuration9038Text = doc.CreateTextNode("configuration9038TextNode");
            configuration9038Text.Value = m_commCfg.Configuration9038.ToString();
            configSettings.AppendChild(configuration9038);
            configuration9038.AppendChild(configuration9038Text);

            // Save the dcb Binary value
            XmlElement binaryNode = doc.CreateElement("Binary");
            XmlText binaryText = doc.CreateTextNode("binaryTextNode");
            binaryText.Value = m_dcb.Binary.ToString().ToLower();
            dcb.AppendChild(binaryNode);
            binaryNode.AppendChild(binaryText);

            // Save the dcb ByteSize value
            XmlElement byteSizeNode = doc.CreateElement("ByteSize");
            XmlText byteSizeText = doc.CreateTextNode("byteSizeTextNode");
            byteSizeText.Value = m_dcb.ByteSize.ToString();
            dcb.AppendChild(byteSizeNode);
            byteSizeNode.AppendChild(byteSizeText);

            // Save the dcb CheckParity value
            XmlElement checkParityNode = doc.CreateElement("CheckParity");
            XmlText checkParityText = doc.CreateTextNode("checkParityTextNode");
            checkParityText.Value = m_dcb.CheckParity.ToString().ToLower();
            dcb.AppendChild(checkParityNode);
            checkParityNode.AppendChild(checkParityText);

            // Save the dcb Parity value
            XmlElement parityDcbNode = doc.CreateElement("Parity");
            // This has the same element name as the communication Parity element, but it lives
            // under the DCB section.
            XmlText parityDcbText = doc.CreateTextNode("parityDcbTextNode");
            parityDcbText.Value = m_dcb.Parity.ToString();
            dcb.AppendChild(parityDcbNode);
            parityDcbNode.AppendChild(parityDcbText);

            // Save the dcb OutXCtsFlow value
            XmlElement outXCtsFlowNode = doc.CreateElement("OutXCtsFlow");
            XmlText outXCtsFlowText = doc.CreateTextNode("outXCtsFlowTextNode");
            outXCtsFlowText.Value = m_dcb.OutXCtsFlow.ToString().ToLower();
            dcb.AppendChild(outXCtsFlowNode);
            outXCtsFlowNode.AppendChild(outXCtsFlowText);

            // Save the dcb OutXDsrFlow value
            XmlElement outXDsrFlowNode = doc.CreateElement("OutXDsrFlow");
            XmlText outXDsrFlowText = doc.CreateTextNode("outXDsrFlowTextNode");
            outXDsrFlowText.Value = m_dcb.OutXDsrFlow.ToString().ToLower();
            dcb.AppendChild(outXDsrFlowNode);
            outXDsrFlowNode.AppendChild(outXDsrFlowText);

            // Save the dcb DtrControl value
            XmlElement dtrControlNode = doc.CreateElement("DtrControl");
            XmlText dtrControlText = doc.CreateTextNode("dtrControlTextNode");
            dtrControlText.Value = m_dcb.DtrControl.ToString();
            dcb.AppendChild(dtrControlNode);
            dtrControlNode.AppendChild(dtrControlText);

            // Save the dcb DsrSensitivity
            XmlElement dsrSensitivityNode = doc.CreateElement("DsrSensitivity");
            XmlText dsrSensitivityText = doc.CreateTextNode("dsrSensitivityTextNode");
            dsrSensitivityText.Value = m_dcb.DsrSensitivity.ToString().ToLower();
            dcb.AppendChild(dsrSensitivityNode);
            dsrSensitivityNode.AppendChild(dsrSensitivityText);

            // Save the dcb TxContinueOnXOff
            XmlElement txContinueOnXOffNode = doc.CreateElement("TxContinueOnXOff");
            XmlText txContinueOnXOffText = doc.CreateTextNode("txContinueOnXOffTextNode");
            txContinueOnXOffText.Value = m_dcb.TxContinueOnXOff.ToString().ToLower();
            dcb.AppendChild(txContinueOnXOffNode);
            txContinueOnXOffNode.AppendChild(txContinueOnXOffText);

            // Save the dcb OutX
            XmlElement outXNode = doc.CreateElement("OutX");
            XmlText outXText = doc.CreateTextNode("outXTextNode");
            outXText.Value = m_dcb.OutX.ToString().ToLower();
            dcb.AppendChild(outXNode);
            outXNode.AppendChild(outXText);

            // Save the dcb InX
            XmlElement inXNode = doc.CreateElement("InX");
            XmlText inXText = doc.CreateTextNode("inXTextNode");
            inXText.Value = m_dcb.InX.ToString().ToLower();
            dcb.AppendChild(inXNode);
            inXNode.AppendChild(inXText);

            // Save the dcb ReplaceErrorChar
            XmlElement replaceErrorCharNode = doc.CreateElement("ReplaceErrorChar");
            XmlText replaceErrorCharText = doc.CreateTextNode("replaceErrorCharTextNode");
            replaceErrorCharText.Value = m_dcb.ReplaceErrorChar.ToString().ToLower();
            dcb.AppendChild(replaceErrorCharNode);
            replaceErrorCharNode.AppendChild(replaceErrorCharText);

            // Save the dcb Null
            XmlElement nullNode = doc.CreateElement("Null");
            XmlText nullText = doc.CreateTextNode("nullTextNode");
            nullText.Value = m_dcb.Null.ToString().ToLower();
            dcb.AppendChild(nullNode);
            nullNode.AppendChild(nullText);

            // Save the dcb RtsControl
            XmlElement rtsControlNode = doc.CreateElement("RtsControl");
            XmlText rtsControlText = doc.CreateTextNode("rtsControlTextNode");
            rtsControlText.Value = m_dcb.RtsControl.ToString();
            dcb.AppendChild(rtsControlNode);
            rtsControlNode.AppendChild(rtsControlText);

            // Save the dcb AbortOnError value
            XmlElement abortOnErrorNode = doc.CreateElement("AbortOnError");
            XmlText abortOnErrorText = doc.CreateTextNode("abortOnErrorTextNode");
            abortOnErrorText.Value = m_dcb.AbortOnError.ToString().ToLower();
            dcb.AppendChild(abortOnErrorNode);
            abortOnErrorNode.AppendChild(abortOnErrorText);

            // Save the dcb BaudRate value
            XmlElement baudRate = doc.CreateElement("BaudRate");
            XmlText baudRateText = doc.CreateTextNode("baudRateTextNode");
            baudRateText.Value = m_dcb.BaudRate.ToString();
            dcb.AppendChild(baudRate);
            baudRate.AppendChild(baudRateText);

            // Save the XML document.
            doc.Save(filename);
        }
    }
}
