/*
 * Holds the configuration form's state: the chosen device, its communication, hardware and DCB
 * settings, earlier framing, oscillator and bit-rate values, mode flags, a fixed limit and the
 * window title.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

using ZentaZo;
using static ZentaZo.FileApi;

namespace SeaMacConfig
{
    public partial class ConfigForm : Form
    {
        private SeaMacDevice m_device;
        private SeaMacDevice.ComConfigV4 m_commCfg;
        private SeaMacDevice.HardwareConfigurationV4 m_hwCfg;
        private Dcb m_dcb;
        private SeaMacDevice.Framing m_prevFraming;
        private uint m_prevOscillatorFrequency;
        private uint m_prevBitRate;
        private bool m_defaultFlag;
        private bool m_advancedMode;
        private DeviceSelectionForm m_formDeviceSelection;
        /// <summary>
        /// Readonly, so this limit is fixed when the form is constructed and cannot change while
        /// the form runs.
        /// </summary>
        private readonly int m_maximumDelayTime = 10000;
        private readonly string m_defaultTitle = "SeaMAC Configuration Manager";
        private Assembly m_assembly;
    }
}
