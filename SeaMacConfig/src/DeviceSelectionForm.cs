/*
 * Lets the user choose a detected device or a final "no device" entry, and for that entry a device
 * type, before the dialog closes with OK. The constructor fills the device list from
 * GetAvailableDevices and the type list from the subtype enum. Picking a detected device sets
 * PortNumber and DeviceInfo and disables the type list. Picking the no-device entry sets
 * PortNumber to -1 and enables the type list, whose choice sets DeviceSubType and rewrites
 * DeviceInfo's description and port name. FormClosing keeps the form open on OK until the needed
 * choices are made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeaMacConfig
{
    public class DeviceSelectionForm : Form
    {
        #region Fields

        /// <summary>
        /// Set from the selected item when a detected device is chosen; the device-type handler
        /// then writes into it.
        /// </summary>
        public ZentaZo.SeaMacDevice.DeviceInformation DeviceInfo;

        #endregion Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_labelCOMPort;
        private System.Windows.Forms.ComboBox m_comboBoxAvailableDevices;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.ComboBox m_comboBoxDeviceType;
        private System.Windows.Forms.Label m_labelDeviceType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_labelCOMPort = new System.Windows.Forms.Label();
            this.m_comboBoxAvailableDevices = new System.Windows.Forms.ComboBox();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_comboBoxDeviceType = new System.Windows.Forms.ComboBox();
            this.m_labelDeviceType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCOMPort
            // 
            this.m_labelCOMPort.AutoSize = true;
            this.m_labelCOMPort.Location = new System.Drawing.Point(12, 9);
            this.m_labelCOMPort.Name = "m_labelCOMPort";
            this.m_labelCOMPort.Size = new System.Drawing.Size(95, 13);
            this.m_labelCOMPort.TabIndex = 0;
            this.m_labelCOMPort.Text = "Available Devices:";
            // 
            // comboBoxAvailableDevices
            // 
            this.m_comboBoxAvailableDevices.FormattingEnabled = true;
            this.m_comboBoxAvailableDevices.Location = new System.Drawing.Point(113, 6);
            this.m_comboBoxAvailableDevices.Name = "m_comboBoxAvailableDevices";
            this.m_comboBoxAvailableDevices.Size = new System.Drawing.Size(184, 21);
            this.m_comboBoxAvailableDevices.TabIndex = 0;
            this.m_comboBoxAvailableDevices.Text = "Select...";
            this.m_comboBoxAvailableDevices.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxAvailableDevices_SelectedIndexChanged);
            // 
            // buttonOk
            // 
            this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOk.Location = new System.Drawing.Point(232, 72);
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOk.TabIndex = 3;
            this.m_buttonOk.Text = "OK";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            // 
            // comboBoxDeviceType
            // 
            this.m_comboBoxDeviceType.Enabled = false;
            this.m_comboBoxDeviceType.FormattingEnabled = true;
            this.m_comboBoxDeviceType.Location = new System.Drawing.Point(113, 33);
            this.m_comboBoxDeviceType.Name = "m_comboBoxDeviceType";
            this.m_comboBoxDeviceType.Size = new System.Drawing.Size(184, 21);
            this.m_comboBoxDeviceType.TabIndex = 1;
            this.m_comboBoxDeviceType.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxDeviceType_SelectedIndexChanged);
            // 
            // labelDeviceType
            // 
            this.m_labelDeviceType.AutoSize = true;
            this.m_labelDeviceType.Location = new System.Drawing.Point(36, 36);
            this.m_labelDeviceType.Name = "m_labelDeviceType";
            this.m_labelDeviceType.Size = new System.Drawing.Size(71, 13);
            this.m_labelDeviceType.TabIndex = 4;
            this.m_labelDeviceType.Text = "Device Type:";
            // 
            // DeviceSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 107);
            this.Controls.Add(this.m_labelDeviceType);
            this.Controls.Add(this.m_comboBoxDeviceType);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_comboBoxAvailableDevices);
            this.Controls.Add(this.m_labelCOMPort);
            this.Name = "DeviceSelectionForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Please Select Device...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceSelectionForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceSelectionForm()
        {
            // Controls must exist before the two populate methods add items to them.
            InitializeComponent();
            PopulateDevicesComboBox();
            PopulateDeviceTypeComboBox();
        }

        #region Properties

        public int PortNumber
        {
            get;
            set;
        }

        public ZentaZo.SeaMacDevice.DeviceSubtype DeviceSubType
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods

        private void PopulateDevicesComboBox()
        {
            m_comboBoxAvailableDevices.BeginUpdate();

            List<ZentaZo.SeaMacDevice.DeviceInformation> deviceInfoList = ZentaZo.SeaMacDevice.GetAvailableDevices();

            foreach (ZentaZo.SeaMacDevice.DeviceInformation deviceInfo in deviceInfoList)
            {
                m_comboBoxAvailableDevices.Items.Add(deviceInfo);
            }

            // Added after the loop, so this entry is always last and present even when no devices
            // are found.
            m_comboBoxAvailableDevices.Items.Add(Properties.Resources.NoDevice);

            m_comboBoxAvailableDevices.EndUpdate();
        }

        private void PopulateDeviceTypeComboBox()
        {
            m_comboBoxDeviceType.BeginUpdate();
            
            foreach (ZentaZo.SeaMacDevice.DeviceSubtype subType in Enum.GetValues(typeof(ZentaZo.SeaMacDevice.DeviceSubtype)))
            {
                string chipSet;
                // None is never offered as a type.
                if (subType == ZentaZo.SeaMacDevice.DeviceSubtype.None)
                {
                    continue;
                }
                else if (subType == ZentaZo.SeaMacDevice.DeviceSubtype.Subtype5104 ||
                        subType == ZentaZo.SeaMacDevice.DeviceSubtype.Subtype3514)
                {
                     // The chipset label depends on the subtype: 5104 and 3514 give Z16C32, 3612
                     // gives Z85233, and every other subtype gives Z85230.
                     chipSet = "Z16C32";
                }
                else if (subType == ZentaZo.SeaMacDevice.DeviceSubtype.Subtype3612)
                {
                     chipSet = "Z85233";
                }
                else
                {
                     chipSet = "Z85230";
                }
                // Drops the seven-character "Subtype" prefix, so Subtype5104 shows as "5104
                // (Z16C32)"; the type handler parses this text back.
                string displayString = string.Format("{0} ({1})", subType.ToString().Substring(7, (subType.ToString().Length - 7)), chipSet);
                m_comboBoxDeviceType.Items.Add(displayString);
            }
            m_comboBoxDeviceType.EndUpdate();
        }

        private void m_comboBoxAvailableDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Device items and the no-device string share one list, so the string entry is
            // recognised by equality with the resource.
            if (m_comboBoxAvailableDevices.SelectedItem.Equals(Properties.Resources.NoDevice))
            {
                PortNumber = -1;
                m_comboBoxDeviceType.Text = Properties.Resources.Select;
                m_comboBoxDeviceType.SelectedItem = null;
                m_comboBoxDeviceType.Enabled = true;
            }
            else
            {
                // TrimStart strips any leading characters from the set S, e, a, M, A, C rather
                // than the prefix as a unit, so "SeaMAC12" leaves "12" and gives 12; Convert
                // throws if what is left is not an integer.
                PortNumber = Convert.ToInt32(((ZentaZo.SeaMacDevice.DeviceInformation)m_comboBoxAvailableDevices.SelectedItem).PortName.TrimStart("SeaMAC".ToCharArray()));
                DeviceInfo = (ZentaZo.SeaMacDevice.DeviceInformation)m_comboBoxAvailableDevices.SelectedItem;
                // A detected device needs no type, so the type list is cleared and disabled.
                m_comboBoxDeviceType.ResetText();
                m_comboBoxDeviceType.SelectedItem = null;
                m_comboBoxDeviceType.Enabled = false;
            }
        }

        private void m_comboBoxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_comboBoxDeviceType.SelectedItem != null)
            {
                string selectedDeviceSubType = m_comboBoxDeviceType.SelectedItem.ToString();
                string[] subTypes = selectedDeviceSubType.Split(' ');
                // The text before the first space is re-prefixed, so "5104 (Z16C32)" parses back
                // to Subtype5104.
                DeviceSubType = (ZentaZo.SeaMacDevice.DeviceSubtype)Enum.Parse(typeof(ZentaZo.SeaMacDevice.DeviceSubtype), string.Format("Subtype{0}", subTypes[0]));
                // Description gets the subtype name without its "Subtype" prefix, and PortName
                // gets the Virtual resource minus its first and last characters.
                DeviceInfo.Description = DeviceSubType.ToString().Substring(7);
                DeviceInfo.PortName = SeaMacConfig.Properties.Resources.Virtual.Substring(1, SeaMacConfig.Properties.Resources.Virtual.Length - 2);
            }
        }

        private void DeviceSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked; any other close passes.
            if (this.DialogResult == DialogResult.OK)
            {
                // Setting Cancel keeps the dialog open and moves focus to the combo box that still
                // needs a choice.
                if (m_comboBoxAvailableDevices.SelectedItem == null)
                {
                    MessageBox.Show("Please select a device...", "Error!!", MessageBoxButtons.OK);
                    e.Cancel = true;
                    m_comboBoxAvailableDevices.Focus();
                }
                else if (m_comboBoxDeviceType.SelectedItem == null && m_comboBoxDeviceType.Enabled == true)
                {
                    MessageBox.Show("Please select a device type...", "Error!!", MessageBoxButtons.OK);
                    e.Cancel = true;
                    m_comboBoxDeviceType.Focus();
                }
            }
        }

        #endregion
    }
}
