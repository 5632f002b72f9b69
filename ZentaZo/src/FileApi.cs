/*
 * Declares managed mirrors of the Win32 serial-port structures and constants, plus kernel32
 * imports. The imports open a device, read and change its communication state and timeouts,
 * exchange data, send escape functions and query modem lines. Dcb packs its eleven boolean options
 * and two two-bit options into one BitVector32. The masks and sections for that word are computed
 * once in the static constructor, and the struct can then be passed by reference to GetCommState
 * and SetCommState. The enums supply the numeric codes callers convert to the raw integer
 * arguments. A SafeFileHandle, as CreateFile returns, is the first argument of every other import.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace ZentaZo
{
  public class FileApi
  {
    /// <summary>
    /// Fields are declared in the order the unmanaged structure expects, because the struct's
    /// default sequential layout is what GetCommState and SetCommState read and write; reordering
    /// or inserting a field shifts every later value.
    /// </summary>
    public struct Dcb
    {
      private UInt32 m_dcbLength;

      private UInt32 m_baudRate;
      /// <summary>
      /// Holds the option word: bits 4-5 and 12-13 are two-bit fields, bits 0-3, 6-11 and 14 are
      /// single flags, and no property here touches bit 15 or above.
      /// </summary>
      private BitVector32 m_flags;

      private UInt16 m_wReserved;

      private UInt16 m_xOnLim;
      private UInt16 m_xOffLim;

      private Byte m_byteSize;
      private Byte m_parity;
      private Byte m_stopBits;

      private Char m_xOnChar;
      private Char m_xOffChar;
      private Char m_errorChar;
      private Char m_eofChar;
      private Char m_evtChar;
      private UInt16 m_wReserved1;

      static Dcb()
      {
        // Each CreateMask call returns the next bit above its argument, so the single-flag masks
        // come out as 1, 2, 4, 8, then 64 through 2048, then 16384.
        BinaryFlags = BitVector32.CreateMask();
        ParityFlags = BitVector32.CreateMask(BinaryFlags);
        OutXCtsFlowFlags = BitVector32.CreateMask(ParityFlags);
        OutXDsrFlowFlags = BitVector32.CreateMask(OutXCtsFlowFlags);
        // These two throwaway steps skip bits 4 and 5, which belong to DtrControlFlags; the pair
        // before AbortOnErrorFlags skips bits 12 and 13 for RtsControlFlags in the same way.
        int lastFlags = BitVector32.CreateMask(OutXDsrFlowFlags);
        lastFlags = BitVector32.CreateMask(lastFlags);
        DsrSensitivityFlags = BitVector32.CreateMask(lastFlags);
        TxContinueOnXOffFlags = BitVector32.CreateMask(DsrSensitivityFlags);
        OutXFlags = BitVector32.CreateMask(TxContinueOnXOffFlags);
        InXFlags = BitVector32.CreateMask(OutXFlags);
        ErrorCharFlags = BitVector32.CreateMask(InXFlags);
        NullFlags = BitVector32.CreateMask(ErrorCharFlags);
        lastFlags = BitVector32.CreateMask(NullFlags);
        lastFlags = BitVector32.CreateMask(lastFlags);
        AbortOnErrorFlags = BitVector32.CreateMask(lastFlags);

        // The section chain repeats the same walk with one-bit placeholder sections for bits 0-3
        // and 6-11, so DtrControlFlags starts at offset 4 and RtsControlFlags at offset 12; a
        // maximum of 2 or 3 both give a two-bit section.
        BitVector32.Section lastSection = BitVector32.CreateSection(1);
        lastSection = BitVector32.CreateSection(1, lastSection);
        lastSection = BitVector32.CreateSection(1, lastSection);
        lastSection = BitVector32.CreateSection(1, lastSection);
        DtrControlFlags = BitVector32.CreateSection(2, lastSection);
        lastSection = BitVector32.CreateSection(1, DtrControlFlags);
        lastSection = BitVector32.CreateSection(1, lastSection);
        lastSection = BitVector32.CreateSection(1, lastSection);
        lastSection = BitVector32.CreateSection(1, lastSection);
        lastSection = BitVector32.CreateSection(1, lastSection);
        lastSection = BitVector32.CreateSection(1, lastSection);
        RtsControlFlags = BitVector32.CreateSection(3, lastSection);
        BitVector32.CreateSection(1, RtsControlFlags);
      }

      public Boolean Binary
      {
        get
        {
          return m_flags[BinaryFlags];
        }
        set
        {
          m_flags[BinaryFlags] = value;
        }
      }

      public Byte ByteSize
      {
        get
        {
          return m_byteSize;
        }
        set
        {
          m_byteSize = value;
        }
      }

      public Boolean CheckParity
      {
        get
        {
          return m_flags[ParityFlags];
        }
        set
        {
          m_flags[ParityFlags] = value;
        }
      }

      /// <summary>
      /// Raw parity code; values of the Parity enum must be cast to Byte to be stored here.
      /// </summary>
      public Byte Parity
      {
        get
        {
          return m_parity;
        }
        set
        {
          m_parity = value;
        }
      }

      public Boolean OutXCtsFlow
      {
        get
        {
          return m_flags[OutXCtsFlowFlags];
        }
        set
        {
          m_flags[OutXCtsFlowFlags] = value;
        }
      }

      public Boolean OutXDsrFlow
      {
        get
        {
          return m_flags[OutXDsrFlowFlags];
        }
        set
        {
          m_flags[OutXDsrFlowFlags] = value;
        }
      }

      /// <summary>
      /// Reads and writes the two bits at offset 4; on set, BitVector32 keeps only the section's
      /// bits, so a value of 5 is stored as 1 and reads back as 1.
      /// </summary>
      public UInt16 DtrControl
      {
        get
        {
          return (UInt16)m_flags[DtrControlFlags];
        }
        set
        {
          m_flags[DtrControlFlags] = value;
        }
      }

      public Boolean DsrSensitivity
      {
        get
        {
          return m_flags[DsrSensitivityFlags];
        }
        set
        {
          m_flags[DsrSensitivityFlags] = value;
        }
      }

      public Boolean TxContinueOnXOff
      {
        get
        {
          return m_flags[TxContinueOnXOffFlags];
        }
        set
        {
          m_flags[TxContinueOnXOffFlags] = value;
        }
      }

      public Boolean OutX
      {
        get
        {
          return m_flags[OutXFlags];
        }
        set
        {
          m_flags[OutXFlags] = value;
        }
      }

      public Boolean InX
      {
        get
        {
          return m_flags[InXFlags];
        }
        set
        {
          m_flags[InXFlags] = value;
        }
      }

      public Boolean ReplaceErrorChar
      {
        get
        {
          return m_flags[ErrorCharFlags];
        }
        set
        {
          m_flags[ErrorCharFlags] = value;
        }
      }

      public Boolean Null
      {
        get
        {
          return m_flags[NullFlags];
        }
        set
        {
          m_flags[NullFlags] = value;
        }
      }

      /// <summary>
      /// Same two-bit handling at offset 12; the RtsControl enum values 0 to 3 all fit without
      /// loss.
      /// </summary>
      public UInt16 RtsControl
      {
        get
        {
          return (UInt16)m_flags[RtsControlFlags];
        }
        set
        {
          m_flags[RtsControlFlags] = value;
        }
      }

      public Boolean AbortOnError
      {
        get
        {
          return m_flags[AbortOnErrorFlags];
        }
        set
        {
          m_flags[AbortOnErrorFlags] = value;
        }
      }

      public UInt32 BaudRate
      {
        get
        {
          return m_baudRate;
        }
        set
        {
          m_baudRate = value;
        }
      }


      /// <summary>
      /// Shared by all Dcb values and assigned only by the static constructor; static fields are
      /// not part of the instance layout, so they do not change the struct's unmanaged size.
      /// </summary>
      private static readonly int BinaryFlags;
      private static readonly int ParityFlags;
      private static readonly int OutXCtsFlowFlags;
      private static readonly int OutXDsrFlowFlags;
      private static readonly BitVector32.Section DtrControlFlags;
      private static readonly int DsrSensitivityFlags;
      private static readonly int TxContinueOnXOffFlags;
      private static readonly int OutXFlags;
      private static readonly int InXFlags;
      private static readonly int ErrorCharFlags;
      private static readonly int NullFlags;
      private static readonly BitVector32.Section RtsControlFlags;
      private static readonly int AbortOnErrorFlags;
    }

    /// <summary>
    /// The backing fields of these five auto-properties make up the struct's layout, so their order
    /// and UInt32 type must match what GetCommTimeouts and SetCommTimeouts read and write.
    /// </summary>
    public struct CommTimeouts
    {
      public UInt32 ReadIntervalTimeout { get; set; }
      public UInt32 ReadTotalTimeoutMultiplier { get; set; }
      public UInt32 ReadTotalTimeoutConstant { get; set; }
      public UInt32 WriteTotalTimeoutMultiplier { get; set; }
      public UInt32 WriteTotalTimeoutConstant { get; set; }
    }

    /// <summary>
    /// Codes for the dwCreationDisposition argument of CreateFile; they need a cast to UInt32
    /// before being passed.
    /// </summary>
    public enum CreationDisposition : int
    {
      CreateNew = 1,
      CreateAlways = 2,
      OpenExisting = 3,
      OpenAlways = 4,
      TruncateExisting = 5
    }


    /// <summary>
    /// Single-bit values that can be OR-ed together for the dwFlagsAndAttributes argument of
    /// CreateFile.
    /// </summary>
    public enum FileAttribute : int
    {
      ReadOnly = 0x00000001,
      Hidden = 0x00000002,
      System = 0x00000004,
      Directory = 0x00000010,
      Archive = 0x00000020,
      Device = 0x00000040,
      Normal = 0x00000080,
      Temporary = 0x00000100,
      SparseFile = 0x00000200,
      ReparsePoint = 0x00000400,
      Compressed = 0x00000800,
      Offline = 0x00001000,
      NotContentIndexed = 0x00002000,
      Encrypted = 0x00004000,
      Virtual = 0x00010000
    }

    /// <summary>
    /// Codes for EscapeCommFunction; each value selects one action rather than a bit, so they are
    /// not combined.
    /// </summary>
    public enum ModemControlFunctions
    {
      SetXOff = 1,
      SetXOn = 2,
      SetRts = 3,
      ClrRts = 4,
      SetDtr = 5,
      ClrDtr = 6,
      ResetDevice = 7,
      SetBreak = 8,
      ClrBreak = 9
    }

    /// <summary>
    /// Masks to test against the value GetCommModemStatus writes; several can be set at once, e.g.
    /// 0x0030 means CTS and DSR are both on.
    /// </summary>
    public enum ModemControlStatus
    {
      Cts = 0x0010,
      Dsr = 0x0020,
      Ring = 0x0040,
      Dcd = 0x0080
    }

    public enum Parity : int
    {
      None = 0,
      Odd = 1,
      Even = 2,
      Mark = 3,
      Space = 4
    }

    /// <summary>
    /// Values for Dcb.RtsControl; each one fits the two-bit section at offset 12.
    /// </summary>
    public enum RtsControl : int
    {
      Disable = 0,
      Enable = 1,
      Handshake = 2,
      Toggle = 3
    }

    /// <summary>
    /// Failure comes back as a handle whose IsInvalid is true, so check that before passing the
    /// handle on.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern SafeFileHandle CreateFile(
      String lpFileName,
      UInt32 dwDesiredAccess,
      UInt32 dwShareMode,
      IntPtr securityAttributes,
      UInt32 dwCreationDisposition,
      UInt32 dwFlagsAndAttributes,
      IntPtr hTemplateFile);

    /// <summary>
    /// In and Out on a ref struct copy it both ways, so the caller's Dcb receives the device's
    /// current settings.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern bool GetCommState(
      SafeFileHandle hFile,
      [In, Out] ref Dcb lpDcb);

    /// <summary>
    /// Reading with GetCommState first and changing properties on that copy keeps every option not
    /// changed at its device value.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern bool SetCommState(
      SafeFileHandle hFile,
      [In] ref Dcb lpDcb);

    /// <summary>
    /// The same struct type serves as input and output buffer, both passed by ref; the two size
    /// arguments must give its unmanaged size, and pBytesReturned receives how many bytes came
    /// back.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto,
    SetLastError = true)]
    internal static extern bool DeviceIoControl(
      SafeFileHandle hDevice,
      UInt32 dwIoControlCode,
      [MarshalAs(UnmanagedType.Struct)] ref SeaMacDevice.ComConfigV4 inBuffer,
      Int32 nInBufferSize,
      [MarshalAs(UnmanagedType.Struct)] ref SeaMacDevice.ComConfigV4 outBuffer,
      Int32 nOutBufferSize,
      ref Int32 pBytesReturned,
      IntPtr lpOverlapped);

    /// <summary>
    /// Overload chosen by the buffer's struct type; the same size and by-ref rules apply.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto,
    SetLastError = true)]
    internal static extern bool DeviceIoControl(
      SafeFileHandle hDevice,
      UInt32 dwIoControlCode,
      [MarshalAs(UnmanagedType.Struct)] ref SeaMacDevice.HardwareConfigurationV4 inBuffer,
      Int32 nInBufferSize,
      [MarshalAs(UnmanagedType.Struct)] ref SeaMacDevice.HardwareConfigurationV4 outBuffer,
      Int32 nOutBufferSize,
      ref Int32 pBytesReturned,
      IntPtr lpOverlapped);

    /// <summary>
    /// Fills the struct from the device; SetCommTimeouts below applies one, and ReadFile and
    /// WriteFile on the handle then complete according to those values.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern bool GetCommTimeouts(SafeFileHandle hFile,
      [In, Out] ref CommTimeouts lpCommTimeouts);

    [DllImport("kernel32.dll")]
    internal static extern bool SetCommTimeouts(SafeFileHandle hFile,
      [In, Out] ref CommTimeouts lpCommTimeouts);

    /// <summary>
    /// With IntPtr.Zero for lpOverlapped the call is synchronous; the array is always read from its
    /// first element, so a slice must be moved to index 0 first.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    internal static extern bool WriteFile(SafeFileHandle hFile,
      Byte[] lpBuffer, UInt32 nNumberOfBytesToWrite,
      out UInt32 lpNumberOfBytesWritten, IntPtr lpOverlapped);

    /// <summary>
    /// Data lands from element 0, and lpNumberOfBytesRead tells how many bytes are valid.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    internal static extern bool ReadFile(SafeFileHandle hFile,
      [Out] Byte[] lpBuffer, UInt32 nNumberOfBytesToRead,
      out UInt32 lpNumberOfBytesRead, IntPtr lpOverlapped);

    [DllImport("kernel32.dll", SetLastError = true)]
    internal static extern bool CloseHandle(SafeFileHandle hFile);

    /// <summary>
    /// The enum is marshaled as its underlying integer code.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern bool EscapeCommFunction(SafeFileHandle hFile, ModemControlFunctions dwFunc);

    /// <summary>
    /// lpModemStat receives bits matching ModemControlStatus.
    /// </summary>
    [DllImport("kernel32.dll")]
    internal static extern bool GetCommModemStatus(SafeFileHandle hFile, out UInt32 lpModemStat);

    /// <summary>
    /// Returns the code saved by the marshaler after the most recent import declared with
    /// SetLastError = true (DeviceIoControl, WriteFile, ReadFile, CloseHandle), so it must be
    /// called right after the failing call; the other imports here do not save it.
    /// </summary>
    internal static int GetLastError()
    {
      return Marshal.GetLastWin32Error();
    }
  }
}
