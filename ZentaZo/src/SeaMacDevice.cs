using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace ZentaZo
{
  /// <summary>
  /// A SeaMAC synchronous serial adapter. A real device is opened as \\.\SeaMACn and reached
  /// through the driver; a virtual device has no handle and keeps its settings in memory.
  /// </summary>
  public class SeaMacDevice
  {
    /// <summary>
    /// Driver control codes, CTL_CODE(FILE_DEVICE_UNKNOWN, 0x800 + n, METHOD_BUFFERED,
    /// FILE_ANY_ACCESS).
    /// </summary>
    private const UInt32 IoctlGetConfiguration = 0x222000;
    private const UInt32 IoctlSetConfiguration = 0x222004;
    private const UInt32 IoctlSaveConfiguration = 0x222008;
    private const UInt32 IoctlGetHardwareConfiguration = 0x22200C;

    /// <summary>
    /// Generic read and write access, passed as dwDesiredAccess to CreateFile.
    /// </summary>
    public enum FileAccess : uint
    {
      Generic = 0xC0000000
    }

    public enum Framing
    {
      None,
      Async,
      Byte,
      BitOrientedUnFramed,
      RxOnly,
      RxBuffered,
      Raw,
      Sdlc,
      ExternalSync
    }

    public enum TimingSource
    {
      None,
      External1x,
      External16x,
      Internal,
      Both
    }

    public enum ClockEncodingMethod
    {
      NotConfigurable,
      Direct,
      Nrzi,
      Biphase
    }

    public enum Crc
    {
      None,
      CRC16,
      CCITT,
      CRC32
    }

    public enum Electrical
    {
      None,
      RS232,
      RS530,
      X21,
      LoopInternal,
      LoopExternal
    }

    public enum IdleMode
    {
      None,
      FlagIdle,
      MarkIdle
    }

    public enum AddressMode
    {
      None,
      NoCheck,
      Check
    }

    public enum PreamblePattern
    {
      None,
      Sync1
    }

    public enum StopBits
    {
      One,
      OnePointFive,
      Two
    }

    public enum Dircon
    {
      None
    }

    /// <summary>
    /// Every member but None starts with "Subtype": the device selection list shows the rest of
    /// the name and parses it back.
    /// </summary>
    public enum DeviceSubtype
    {
      None = 0,
      SubtypeSeaMac232,
      SubtypeSeaMacAx,
      SubtypeSeaMacAxPci,
      SubtypeSeaClusterMe,
      SubtypeSeaCluster,
      Subtype3514 = 0x3514,
      Subtype3612 = 0x3612,
      Subtype5104 = 0x5104
    }

    /// <summary>
    /// One entry of the device list; a struct so that its members can be set on a field.
    /// </summary>
    public struct DeviceInformation
    {
      public String PortName { get; set; }
      public String Description { get; set; }

      public override String ToString()
      {
        return String.Format("{0} ({1})", PortName, Description);
      }
    }

    /// <summary>
    /// Hardware configuration the driver reports; the subtype is the first field.
    /// </summary>
    public struct HardwareConfigurationV4
    {
      public DeviceSubtype DeviceSubtype { get; set; }
    }

    /// <summary>
    /// Communication configuration, version 4. Property backing fields follow declaration order,
    /// which is the layout the driver reads and writes.
    /// </summary>
    public struct ComConfigV4
    {
      public UInt32 ConfigVersion { get; set; }
      public Electrical Electrical { get; set; }
      public Framing Framing { get; set; }
      public Int32 PreTxDelayTime { get; set; }
      public Int32 PostTxDelayTime { get; set; }
      public Byte CharacterSize { get; set; }
      public Byte StopBits { get; set; }
      public Byte Parity { get; set; }
      public Boolean Loopback { get; set; }
      public Boolean Echo { get; set; }
      public Boolean MergeFrames { get; set; }
      public TimingSource RsetSource { get; set; }
      public TimingSource TsetSource { get; set; }
      public Boolean TsetFromHere { get; set; }
      public UInt32 BitRate { get; set; }
      public UInt32 Oscillator { get; set; }
      public Boolean BrgSourceFromRset { get; set; }
      public Crc CrcPolynomial { get; set; }
      public Boolean CrcPresetOnes { get; set; }
      public IdleMode IdleMode { get; set; }
      public ClockEncodingMethod ClockEncoding { get; set; }
      public AddressMode SdlcAddressMode { get; set; }
      public Byte SdlcAddress { get; set; }
      public Boolean DpllBaseFromRset { get; set; }
      public Boolean SdlcAutoRetransmit { get; set; }
      public Byte SyncCharacterSize { get; set; }
      public Boolean SdlcFlagsShareZero { get; set; }
      public Byte PreambleLength { get; set; }
      public PreamblePattern PreamblePattern { get; set; }
      public UInt32 SyncCharacter { get; set; }
      public Dircon DirCon { get; set; }
      public UInt32 CharacterSyncControl { get; set; }
      public UInt32 CharacterSyncMaxLength { get; set; }
      public UInt32 RxTrigger { get; set; }
      public UInt32 TxTrigger { get; set; }
      public Boolean Tset485Ctrl { get; set; }
      public UInt32 Configuration9038 { get; set; }

      /// <summary>
      /// The configuration as code in "C#" or "C++": a declaration, then one assignment per
      /// property.
      /// </summary>
      public String ToString(String language)
      {
        String scope = language == "C++" ? "::" : ".";
        StringBuilder code = new StringBuilder();
        code.Append(language == "C++" ? "SeaMacDevice::ComConfigV4 config;\n" :
          "SeaMacDevice.ComConfigV4 config = new SeaMacDevice.ComConfigV4();\n");
        foreach (PropertyInfo property in typeof(ComConfigV4).GetProperties())
        {
          Object value = property.GetValue(this, null);
          String text = value.ToString();
          if (value is Enum)
          {
            text = String.Format("SeaMacDevice{0}{1}{0}{2}", scope, property.PropertyType.Name, value);
          }
          else if (value is Boolean)
          {
            text = text.ToLower();
          }
          code.AppendFormat("config.{0} = {1};\n", property.Name, text);
        }
        return code.ToString();
      }
    }

    /// <summary>
    /// A virtual device of the given type, starting from the factory defaults.
    /// </summary>
    public SeaMacDevice(DeviceSubtype deviceType)
    {
      m_deviceType = deviceType;
      m_communicationConfiguration = GetDefaultsForFramingType(Framing.Async);
    }

    /// <summary>
    /// Opens the real device \\.\ + PortName; its type comes from its hardware configuration.
    /// </summary>
    public SeaMacDevice(DeviceInformation deviceInformation, FileAccess access,
      FileApi.CreationDisposition creationDisposition)
    {
      m_handle = Open(deviceInformation.PortName, access, creationDisposition);
      if (m_handle.IsInvalid)
      {
        throw new IOException(String.Format("Error {0} from CreateFile\n", FileApi.GetLastError()));
      }
      m_deviceType = HardwareConfiguration.DeviceSubtype;
    }

    /// <summary>
    /// Opens \\.\SeaMAC1 to \\.\SeaMAC16 in turn and lists, then closes, each that opens.
    /// </summary>
    public static List<DeviceInformation> GetAvailableDevices()
    {
      List<DeviceInformation> devices = new List<DeviceInformation>();
      for (int port = 1; port <= 16; ++port)
      {
        String portName = "SeaMAC" + port;
        SafeFileHandle handle = Open(portName, FileAccess.Generic, FileApi.CreationDisposition.OpenExisting);
        if (!handle.IsInvalid)
        {
          DeviceInformation device = new DeviceInformation();
          device.PortName = portName;
          device.Description = ((int)GetHardwareConfiguration(handle).DeviceSubtype).ToString("X");
          devices.Add(device);
          FileApi.CloseHandle(handle);
        }
        // Closed above or never opened, so the handle's finalizer must not close it again.
        handle.SetHandleAsInvalid();
      }
      return devices;
    }

    public bool IsVirtualDevice { get { return m_handle == null; } }

    public bool IsOpen { get { return m_handle != null && !m_handle.IsInvalid && !m_handle.IsClosed; } }

    public SafeFileHandle DeviceHandle { get { return m_handle; } }

    public DeviceSubtype DeviceType { get { return m_deviceType; } }

    public UInt32 CommConfigVersion { get { return 4; } }

    public FileApi.Dcb Dcb
    {
      get
      {
        if (!IsVirtualDevice && !FileApi.GetCommState(m_handle, ref m_dcb))
        {
          throw new IOException(String.Format("Error {0} from GetCommState\n", FileApi.GetLastError()));
        }
        return m_dcb;
      }
      set
      {
        if (!IsVirtualDevice && !FileApi.SetCommState(m_handle, ref value))
        {
          throw new IOException(String.Format("Error {0} from SetCommState\n", FileApi.GetLastError()));
        }
        m_dcb = value;
      }
    }

    public ComConfigV4 CommunicationConfiguration
    {
      get
      {
        if (!IsVirtualDevice)
        {
          Control(IoctlGetConfiguration, new ComConfigV4(), ref m_communicationConfiguration);
        }
        return m_communicationConfiguration;
      }
      set
      {
        if (!IsVirtualDevice)
        {
          ComConfigV4 output = new ComConfigV4();
          Control(IoctlSetConfiguration, value, ref output);
        }
        m_communicationConfiguration = value;
      }
    }

    public HardwareConfigurationV4 HardwareConfiguration
    {
      get
      {
        return GetHardwareConfiguration(m_handle);
      }
    }

    /// <summary>
    /// The configuration for a framing type: 9600 bit/s from a 14745600 Hz oscillator over RS232,
    /// 8-bit characters, no parity, one stop bit, and clocks, CRC, idle mode and sync character to
    /// suit the framing.
    /// </summary>
    public ComConfigV4 GetDefaultsForFramingType(Framing framing)
    {
      ComConfigV4 configuration = new ComConfigV4();
      configuration.ConfigVersion = 4;
      configuration.Framing = framing;
      configuration.Oscillator = 14745600;
      configuration.BitRate = 9600;
      configuration.Electrical = Electrical.RS232;
      configuration.CharacterSize = 8;
      configuration.Parity = (Byte)FileApi.Parity.None;
      configuration.StopBits = (Byte)StopBits.One;
      configuration.ClockEncoding = framing == Framing.Async ? ClockEncodingMethod.NotConfigurable : ClockEncodingMethod.Direct;
      configuration.RsetSource = framing == Framing.Async ? TimingSource.External16x : TimingSource.Internal;
      configuration.TsetSource = TimingSource.Internal;
      configuration.CrcPolynomial = framing == Framing.Byte ? Crc.CRC16 : Crc.CCITT;
      configuration.IdleMode = framing == Framing.Async ? IdleMode.MarkIdle : IdleMode.FlagIdle;
      configuration.SyncCharacter = framing == Framing.Byte ? 0x16u : 0x7Eu;
      configuration.SdlcAddress = 0xFF;
      configuration.SdlcAddressMode = AddressMode.NoCheck;
      return configuration;
    }

    /// <summary>
    /// Writes the configuration to the device's flash, so that it is also its start-up setting.
    /// </summary>
    public void SaveCommunicationConfiguration(ComConfigV4 configuration)
    {
      if (!IsVirtualDevice)
      {
        ComConfigV4 output = new ComConfigV4();
        Control(IoctlSaveConfiguration, configuration, ref output);
      }
      m_communicationConfiguration = configuration;
    }

    public void RestoreFactoryDefaults()
    {
      SaveCommunicationConfiguration(GetDefaultsForFramingType(Framing.Async));
    }

    private static SafeFileHandle Open(String portName, FileAccess access,
      FileApi.CreationDisposition creationDisposition)
    {
      return FileApi.CreateFile(@"\\.\" + portName, (UInt32)access, 0, IntPtr.Zero,
        (UInt32)creationDisposition, 0, IntPtr.Zero);
    }

    private static HardwareConfigurationV4 GetHardwareConfiguration(SafeFileHandle handle)
    {
      // The marshaller copies each ref buffer back after the call, so input and output are kept
      // apart.
      HardwareConfigurationV4 input = new HardwareConfigurationV4();
      HardwareConfigurationV4 output = new HardwareConfigurationV4();
      Int32 size = Marshal.SizeOf(typeof(HardwareConfigurationV4));
      Int32 bytesReturned = 0;
      if (!FileApi.DeviceIoControl(handle, IoctlGetHardwareConfiguration, ref input, size, ref output, size,
        ref bytesReturned, IntPtr.Zero))
      {
        throw new IOException(String.Format("Error {0} from DeviceIoControl\n", FileApi.GetLastError()));
      }
      return output;
    }

    private void Control(UInt32 controlCode, ComConfigV4 input, ref ComConfigV4 output)
    {
      Int32 size = Marshal.SizeOf(typeof(ComConfigV4));
      Int32 bytesReturned = 0;
      if (!FileApi.DeviceIoControl(m_handle, controlCode, ref input, size, ref output, size,
        ref bytesReturned, IntPtr.Zero))
      {
        throw new IOException(String.Format("Error {0} from DeviceIoControl\n", FileApi.GetLastError()));
      }
    }

    private readonly SafeFileHandle m_handle;
    private readonly DeviceSubtype m_deviceType;
    private FileApi.Dcb m_dcb;
    private ComConfigV4 m_communicationConfiguration;
  }
}
