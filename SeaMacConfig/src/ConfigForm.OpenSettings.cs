/*
 * Reads a saved settings XML file, validates it against an XSD schema embedded in the assembly,
 * and copies each stored value into this form's controls or into the m_commCfg and m_dcb objects.
 * For most communication settings, the matching combo box decides the target: if it has items, its
 * selection is set; otherwise the value goes directly into m_commCfg. Some values go only to text
 * boxes and others only to m_commCfg. The DCB section is always written into m_dcb, and RtsControl
 * also sets the auto-RTS check box. The schema must be attached before Load and Validate, because
 * validation uses the document's Schemas property.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using static ZentaZo.SeaMacDevice;
using SeaMacConfig.Properties;
using FileAPI = ZentaZo.FileApi;
using Microsoft.Win32;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        #region Open Config From XML File

        /// <summary>
        /// Loads configuration from an XML file
        /// 
        /// Parses through XML file and calls appropriate methods to take
        /// care of reading device configuration data from that file
        /// </summary>
        /// <param name="filename">Name of the XML file to use</param>
        private void OpenSettingsFile(string filename)
        {
            // The schema is read from an embedded manifest resource, so this name must match the
            // resource name exactly; GetManifestResourceStream returns null when no resource has
            // this name.
            Stream stream = m_assembly.GetManifestResourceStream("SeaMacConfig.resources.configSettings.xsd");

            //Initialize schema with its reader
            XmlSchema schema = XmlSchema.Read(stream, ConfigXmlValidationEventHandler);
            // The parsed XmlSchema keeps no reference to the stream, so the stream can be closed
            // as soon as Read returns.
            stream.Close();

            //Initialize XML document
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, Load resolves no external resources such as external DTDs or
            // entities referenced by the file.
            xmlDoc.XmlResolver = null;

            //Initialize schema set with validation schema
            XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
            // Only this one schema is in the set, so Validate checks the file against
            // configSettings.xsd alone.
            xmlSchemaSet.Add(schema);
            xmlDoc.Schemas = xmlSchemaSet;

            //Load file into XML document and validate with schema
            xmlDoc.Load(filename);
            // Because a handler is passed, XmlDocument.Validate reports schema errors and warnings
            // to ConfigXmlValidationEventHandler instead of throwing. Whether reading continues
            // after an invalid file depends on that handler.
            xmlDoc.Validate(ConfigXmlValidationEventHandler);

            // Every query below is relative to this root. "CommunicationConfiguration//X" finds
            // the first X element at any depth under a CommunicationConfiguration child. If X is
            // absent, SelectSingleNode returns null and the FirstChild access after it throws
            // NullReferenceException.
            XmlElement docEle = xmlDoc.DocumentElement;

            //Device config section of saved settings file
            XmlNode devConf = docEle.SelectSingleNode("CommunicationConfiguration//Electrical");
            // Enum-valued settings are stored as the name of the element's first child element,
            // not as text. Enum.Parse maps that name to an Electrical value and throws
            // ArgumentException if the name is not a member. A non-empty combo box gets the value
            // as its selection; otherwise it is written straight into m_commCfg.
            if (m_comboBoxElecIntf.Items.Count > 0)
                m_comboBoxElecIntf.SelectedItem = (Electrical)Enum.Parse(typeof(Electrical), devConf.FirstChild.Name);
            else
                m_commCfg.Electrical = (Electrical)Enum.Parse(typeof(Electrical), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Framing");
            if (m_comboBoxFraming.Items.Count > 0)
            {
                
                // In the combo-box path, the Framing child can carry attributes instead of relying
                // only on its element name.
                XmlNode framingNode = devConf.FirstChild;
                // When the child has any attributes, the element name is never parsed. Only a
                // first attribute named "Type" sets the selection, using its string value. A first
                // attribute with any other name leaves the selection unchanged.
                if(framingNode.Attributes.Count > 0)
                {
                    if(framingNode.Attributes[0].Name == "Type")
                        m_comboBoxFraming.SelectedItem = framingNode.Attributes[0].Value;
                }
                else
                    m_comboBoxFraming.SelectedItem = (Framing)Enum.Parse(typeof(Framing), devConf.FirstChild.Name);
            }
            else
                m_commCfg.Framing = (Framing)Enum.Parse(typeof(Framing), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//ClockEncoding");
            // This combo box holds strings, so the parsed enum is turned back into its name. The
            // round trip still rejects names that are not ClockEncodingMethod members.
            if (m_comboBoxClockEncoding.Items.Count > 0)
                m_comboBoxClockEncoding.SelectedItem = ((ClockEncodingMethod) Enum.Parse(typeof (ClockEncodingMethod), devConf.FirstChild.Name)).ToString();
            else
                m_commCfg.ClockEncoding = (ClockEncodingMethod) Enum.Parse(typeof (ClockEncodingMethod), devConf.FirstChild.Name);

            // Numeric settings are stored as text content: FirstChild is the text node and Value
            // is its string. Convert.ToUInt32 throws FormatException on non-numeric text and
            // OverflowException on negative or too-large values.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//ConfigVersion");
            m_commCfg.ConfigVersion = Convert.ToUInt32(devConf.FirstChild.Value);

            // Parsing to int and back to string normalizes the text before selecting it, so a
            // stored "007" selects the item "7".
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//PreTxDelayTime");
            if (m_comboBoxPreTxDelay.Items.Count > 0)
                m_comboBoxPreTxDelay.SelectedItem = Convert.ToInt32(devConf.FirstChild.Value).ToString();
            else
                m_commCfg.PreTxDelayTime = Convert.ToInt32(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//PostTxDelayTime");
            if (m_comboBoxPostTxDelay.Items.Count > 0)
                m_comboBoxPostTxDelay.SelectedItem = Convert.ToInt32(devConf.FirstChild.Value).ToString();
            else
                m_commCfg.PostTxDelayTime = Convert.ToInt32(devConf.FirstChild.Value);

            // Parity and StopBits are stored as positions in their combo boxes: a stored 2 selects
            // the third entry. A number outside the item range makes the SelectedIndex setter
            // throw ArgumentOutOfRangeException. Without items, the same number is stored as a
            // byte.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Parity");
            if (m_comboBoxParity.Items.Count > 0)
                m_comboBoxParity.SelectedIndex = Convert.ToInt32(devConf.FirstChild.Value);
            else
                m_commCfg.Parity = Convert.ToByte(devConf.FirstChild.Value);

            // The combo path accepts any int, but the m_commCfg path goes through Convert.ToByte,
            // so values above 255 throw OverflowException there.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//CharacterSize");
            if (m_comboBoxCharSize.Items.Count > 0)
                m_comboBoxCharSize.SelectedItem = Convert.ToInt32(devConf.FirstChild.Value).ToString();
            else
                m_commCfg.CharacterSize = Convert.ToByte(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//StopBits");
            if (m_comboBoxStopBits.Items.Count > 0)
                m_comboBoxStopBits.SelectedIndex = Convert.ToInt32(devConf.FirstChild.Value);
            else
                m_commCfg.StopBits = Convert.ToByte(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Loopback");
            if (m_comboBoxIntLoopback.Items.Count > 0)
            {
                // Booleans follow one rule throughout: only the text "false", in any letter case,
                // means false or index 0. Every other text, including "0" or "no", means true or
                // index 1.
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_comboBoxIntLoopback.SelectedIndex = 0;
                else
                    m_comboBoxIntLoopback.SelectedIndex = 1;
            }
            else
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_commCfg.Loopback = false;
                else
                    m_commCfg.Loopback = true;
            }

            // Echo and MergeFrames have no control in this method and are always written into
            // m_commCfg.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Echo");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_commCfg.Echo = false;
            else
                m_commCfg.Echo = true;

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//MergeFrames");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_commCfg.MergeFrames = false;
            else
                m_commCfg.MergeFrames = true;

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//RsetSource");
            // Unlike ClockEncoding, the timing-source combo boxes are given the boxed enum value
            // itself as the selected item.
            if (m_comboBoxRxTimingSrc.Items.Count > 0)
                m_comboBoxRxTimingSrc.SelectedItem = (TimingSource)Enum.Parse(typeof(TimingSource), devConf.FirstChild.Name);
            else
                m_commCfg.RsetSource = (TimingSource)Enum.Parse(typeof(TimingSource), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//TsetSource");
            if (m_comboBoxTxTimingSrc.Items.Count > 0)
                m_comboBoxTxTimingSrc.SelectedItem = (TimingSource)Enum.Parse(typeof(TimingSource), devConf.FirstChild.Name);
            else
                m_commCfg.TsetSource = (TimingSource)Enum.Parse(typeof(TimingSource), devConf.FirstChild.Name);

            // The direction combo box is driven by index: false selects entry 0 and anything else
            // selects entry 1.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//TsetFromHere");
            if (m_comboBoxTsetDirection.Items.Count > 0)
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_comboBoxTsetDirection.SelectedIndex = 0;
                else
                    m_comboBoxTsetDirection.SelectedIndex = 1;
            }
            else
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_commCfg.TsetFromHere = false;
                else
                    m_commCfg.TsetFromHere = true;
            }

            // BitRate and Oscillator text is copied into the text boxes as stored, with no numeric
            // parsing here.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//BitRate");
            m_textBoxBitRate.Text = devConf.FirstChild.Value;

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Oscillator");
            m_textBoxOscFreq.Text = devConf.FirstChild.Value;

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//BrgSourceFromRset");
            // Same boolean mapping as above: "false" selects index 0, and any other text selects
            // index 1 or sets true.
            if (m_comboBoxBrgSrc.Items.Count > 0)
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_comboBoxBrgSrc.SelectedIndex = 0;
                else
                    m_comboBoxBrgSrc.SelectedIndex = 1;
            }
            else
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_commCfg.BrgSourceFromRset = false;
                else
                    m_commCfg.BrgSourceFromRset = true;
            }

            // The CRC polynomial is stored as an element name and parsed into a Crc value, as with
            // the other enum settings.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//CrcPolynomial");
            if (m_comboBoxCrcPoly.Items.Count > 0)
                m_comboBoxCrcPoly.SelectedItem = (Crc)Enum.Parse(typeof(Crc), devConf.FirstChild.Name);
            else
                m_commCfg.CrcPolynomial = (Crc)Enum.Parse(typeof(Crc), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//CrcPresetOnes");
            if (m_comboBoxCrcPreset.Items.Count > 0)
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_comboBoxCrcPreset.SelectedIndex = 0;
                else
                    m_comboBoxCrcPreset.SelectedIndex = 1;
            }
            else
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_commCfg.CrcPresetOnes = false;
                else
                    m_commCfg.CrcPresetOnes = true;
            }

            // IdleMode and SdlcAddressMode follow the element-name enum pattern, selecting enum
            // values in their combo boxes.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//IdleMode");
            if (m_comboBoxIdleMode.Items.Count > 0)
                m_comboBoxIdleMode.SelectedItem = (IdleMode)Enum.Parse(typeof(IdleMode), devConf.FirstChild.Name);
            else
                m_commCfg.IdleMode = (IdleMode)Enum.Parse(typeof(IdleMode), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//SdlcAddressMode");
            if (m_comboBoxSdlcAddrMode.Items.Count > 0)
                m_comboBoxSdlcAddrMode.SelectedItem = (AddressMode)Enum.Parse(typeof(AddressMode), devConf.FirstChild.Name);
            else
                m_commCfg.SdlcAddressMode = (AddressMode)Enum.Parse(typeof(AddressMode), devConf.FirstChild.Name);

            // The SDLC address is stored as hex text. The combo path reformats it as two uppercase
            // hex digits to match the item text, so a stored "a" parses to 10 and selects "0A".
            // The m_commCfg path uses byte.Parse, so values above FF throw OverflowException.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//SdlcAddress");
            if (m_comboBoxSdlcAddrChar.Items.Count > 0)
                m_comboBoxSdlcAddrChar.SelectedItem = int.Parse(devConf.FirstChild.Value, System.Globalization.NumberStyles.HexNumber).ToString("X2");
            else
                m_commCfg.SdlcAddress = byte.Parse(devConf.FirstChild.Value, System.Globalization.NumberStyles.HexNumber);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//DpllBaseFromRset");
            if (m_comboBoxDpllSrc.Items.Count > 0)
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_comboBoxDpllSrc.SelectedIndex = 0;
                else
                    m_comboBoxDpllSrc.SelectedIndex = 1;
            }
            else
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_commCfg.DpllBaseFromRset = false;
                else
                    m_commCfg.DpllBaseFromRset = true;
            }

            // SdlcAutoRetransmit has no control here and goes only into m_commCfg.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//SdlcAutoRetransmit");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_commCfg.SdlcAutoRetransmit = false;
            else
                m_commCfg.SdlcAutoRetransmit = true;

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//SyncCharacterSize");
            // This combo box is given a boxed int, not a string, so the selection only matches
            // items that compare equal to that int value.
            if (m_comboBoxSyncCharSize.Items.Count > 0)
                m_comboBoxSyncCharSize.SelectedItem = Convert.ToInt32(devConf.FirstChild.Value);
            else
                m_commCfg.SyncCharacterSize = Convert.ToByte(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//SdlcFlagsShareZero");
            if (m_comboBoxSdlcShareFlags.Items.Count > 0)
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_comboBoxSdlcShareFlags.SelectedIndex = 0;
                else
                    m_comboBoxSdlcShareFlags.SelectedIndex = 1;
            }
            else
            {
                if (devConf.FirstChild.Value.ToLower() == "false")
                    m_commCfg.SdlcFlagsShareZero = false;
                else
                    m_commCfg.SdlcFlagsShareZero = true;
            }

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//PreambleLength");
            // The preamble length text is selected as stored, without the int round trip used for
            // the delay values, so it must match the item text exactly.
            if (m_comboBoxPreambleLength.Items.Count > 0)
                m_comboBoxPreambleLength.SelectedItem = devConf.FirstChild.Value;
            else
                m_commCfg.PreambleLength = Convert.ToByte(devConf.FirstChild.Value);
            
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//PreamblePattern");
            // In the combo path the pattern name is selected as a raw string with no enum check.
            // Only the m_commCfg path validates it through Enum.Parse.
            if (m_comboBoxPreamblePattern.Items.Count > 0)
                m_comboBoxPreamblePattern.SelectedItem = devConf.FirstChild.Name;
            else
                m_commCfg.PreamblePattern = (PreamblePattern)Enum.Parse(typeof(PreamblePattern), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//SyncCharacter");
            // Value is already a string, and strings ignore the X format specifier, so the stored
            // text reaches the box unchanged.
            m_textBoxSyncChar.Text = string.Format("{0:X}", devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//DirCon");
            // From here to Configuration9038, the values have no controls in this method and are
            // assigned straight into m_commCfg.
            m_commCfg.DirCon = (Dircon)Enum.Parse(typeof(Dircon), devConf.FirstChild.Name);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//CharacterSyncControl");
            // The CharacterSync and trigger values are unsigned 32-bit. Negative text throws
            // OverflowException in Convert.ToUInt32.
            m_commCfg.CharacterSyncControl = Convert.ToUInt32(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//CharacterSyncMaxLength");
            m_commCfg.CharacterSyncMaxLength = Convert.ToUInt32(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//RxTrigger");
            m_commCfg.RxTrigger = Convert.ToUInt32(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//TxTrigger");
            m_commCfg.TxTrigger = Convert.ToUInt32(devConf.FirstChild.Value);

            // Same boolean rule: only case-insensitive "false" gives false.
            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Tset485Ctrl");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_commCfg.Tset485Ctrl = false;
            else
                m_commCfg.Tset485Ctrl = true;

            devConf = docEle.SelectSingleNode("CommunicationConfiguration//Configuration9038");
            // Configuration9038 is read as a plain unsigned number, with no range check in this
            // method.
            m_commCfg.Configuration9038 = Convert.ToUInt32(devConf.FirstChild.Value);

            #region Dcb Configuration Section of Setting File
            //DCB configuration

            devConf = docEle.SelectSingleNode("DcbConfiguration//Binary");
            // The DCB section ignores the form's controls, apart from the auto-RTS check box, and
            // writes every value into m_dcb.
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.Binary = false;
            else
                m_dcb.Binary = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//ByteSize");
            // ByteSize is converted to a byte, so text above 255 throws OverflowException.
            m_dcb.ByteSize = Convert.ToByte(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("DcbConfiguration//CheckParity");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.CheckParity = false;
            else
                m_dcb.CheckParity = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//Parity");
            // This Parity is a separate node from the CommunicationConfiguration Parity above and
            // is stored as a byte in m_dcb.
            m_dcb.Parity = Convert.ToByte(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("DcbConfiguration//OutXCtsFlow");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.OutXCtsFlow = false;
            else
                m_dcb.OutXCtsFlow = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//OutXDsrFlow");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.OutXDsrFlow = false;
            else
                m_dcb.OutXDsrFlow = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//DtrControl");
            // DtrControl is parsed as a byte before being widened to UInt16, so text above 255
            // throws OverflowException even though the result is 16-bit.
            m_dcb.DtrControl = Convert.ToUInt16(Convert.ToByte(devConf.FirstChild.Value));

            devConf = docEle.SelectSingleNode("DcbConfiguration//DsrSensitivity");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.DsrSensitivity = false;
            else
                m_dcb.DsrSensitivity = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//TxContinueOnXOff");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.TxContinueOnXOff = false;
            else
                m_dcb.TxContinueOnXOff = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//OutX");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.OutX = false;
            else
                m_dcb.OutX = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//InX");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.InX = false;
            else
                m_dcb.InX = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//ReplaceErrorChar");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.ReplaceErrorChar = false;
            else
                m_dcb.ReplaceErrorChar = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//Null");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.Null = false;
            else
                m_dcb.Null = true;

            devConf = docEle.SelectSingleNode("DcbConfiguration//RtsControl");
            // The auto-RTS check box is ticked only when the stored RtsControl equals
            // RtsControlToggle; any other number clears it.
            if (Convert.ToUInt16(devConf.FirstChild.Value) == RtsControlToggle)
                m_checkBoxAutoRts.Checked = true;
            else
                m_checkBoxAutoRts.Checked = false;
            // The same text is parsed a second time and stored unchanged, whether or not the check
            // box was ticked.
            m_dcb.RtsControl = Convert.ToUInt16(devConf.FirstChild.Value);

            devConf = docEle.SelectSingleNode("DcbConfiguration//AbortOnError");
            if (devConf.FirstChild.Value.ToLower() == "false")
                m_dcb.AbortOnError = false;
            else
                m_dcb.AbortOnError = true;

            // BaudRate is read last and stored as an unsigned 32-bit value; text that is negative
            // or beyond that range throws OverflowException.
            devConf = docEle.SelectSingleNode("DcbConfiguration//BaudRate");
            m_dcb.BaudRate = Convert.ToUInt32(devConf.FirstChild.Value);
            #endregion
        }
        #endregion

    }
}
