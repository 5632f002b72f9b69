/*
 * Adapts a SeaMacDevice to the Stream API so callers can read and write its DeviceHandle through
 * the FileApi ReadFile and WriteFile imports. CanRead and CanWrite follow the device's IsOpen,
 * while seeking and length are unsupported. Each Read or Write stages data through a fresh array
 * of count bytes, because the imports always start at element 0.
 */
using System;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace ZentaZo
{
  public class ValneNiaStream : Stream
  {
    public ValneNiaStream(SeaMacDevice device)
    {
      m_device = device;
    }

    public override bool CanRead { get { return m_device.IsOpen; } }

    public override bool CanSeek { get { return false; } }

    public override bool CanWrite { get { return m_device.IsOpen; } }

    public override long Length { get { throw new NotSupportedException(); } }

    public override long Position
    {
      get
      {
        throw new NotSupportedException();
      }
      set
      {
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Writes are not buffered here, so there is nothing to flush.
    /// </summary>
    public override void Flush()
    {
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
      throw new NotSupportedException();
    }

    public override void SetLength(long value)
    {
      throw new NotSupportedException();
    }

    public override int Read(Byte[] buffer, int offset, int count)
    {
      // CanRead is the device's IsOpen, so a closed device is reported here as
      // NotSupportedException before the later IsOpen check runs.
      if (!CanRead)
        throw new NotSupportedException();

      if (buffer == null)
        throw new ArgumentNullException("buffer");

      // The sum is checked before the signs; e.g. offset -1 and count 5 on a 10-byte buffer pass
      // this test (sum 4) and then fail the offset check below.
      if (offset + count > buffer.Length)
        throw new ArgumentException(String.Format("Sum of offset ({0}) and count ({1}) is greater than buffer length ({2}).",
          offset, count, buffer.Length));

      if (offset < 0)
        throw new ArgumentOutOfRangeException(String.Format("Argument offset is negative ({0}).", offset));

      if (count < 0)
        throw new ArgumentOutOfRangeException(String.Format("Argument count is ngeative ({0}).", count));

      if (!m_device.IsOpen)
        throw new ObjectDisposedException(this.ToString());

      // ReadFile writes from index 0, so data goes into this temporary and is then copied to
      // offset; with count 0 the array is empty.
      Byte[] readBuffer = new Byte[count];

      UInt32 numberOfBytesRead;

      if (!FileApi.ReadFile(m_device.DeviceHandle, readBuffer, (UInt32)readBuffer.Length, out numberOfBytesRead, IntPtr.Zero))
      {
        int error = FileApi.GetLastError();
        throw new Exception(string.Format("Error {0} from ReadFile\n", error));
      }

      // Only the bytes actually read are copied, which can be fewer than count; e.g. offset 10,
      // count 20 and 7 bytes read fill buffer[10..16] and return 7.
      Array.Copy(readBuffer, 0, buffer, offset, (int)numberOfBytesRead);

      return (int)numberOfBytesRead;
    }

    public override void Write(Byte[] buffer, int offset, int count)
    {
      if (!CanWrite)
        throw new NotSupportedException();

      if (buffer == null)
        throw new ArgumentNullException("buffer");

      if (offset + count > buffer.Length)
        throw new ArgumentException(String.Format("Sum of offset ({0}) and count ({1}) is greater than buffer length ({2}).",
          offset, count, buffer.Length));

      if (offset < 0)
        throw new ArgumentOutOfRangeException(String.Format("Argument offset is ngeative ({0}).", offset));

      if (count < 0)
        throw new ArgumentOutOfRangeException(String.Format("Argument count is ngeative ({0}).", count));

      if (!m_device.IsOpen)
        throw new ObjectDisposedException(this.ToString());

      // WriteFile sends from index 0, so the requested slice is copied out first; e.g. offset 3
      // and count 4 send buffer[3..6].
      Byte[] writeBuffer = new Byte[count];
      Array.Copy(buffer, offset, writeBuffer, 0, count);

      UInt32 numberOfBytesWritten;

      if (!FileApi.WriteFile(m_device.DeviceHandle, writeBuffer, (UInt32)count, out numberOfBytesWritten, IntPtr.Zero))
      {
        int error = FileApi.GetLastError();
        throw new IOException(string.Format("Error {0} from Write\n", error));
      }
    }

    /// <summary>
    /// Set only by the constructor; nothing in this class closes the device.
    /// </summary>
    private readonly SeaMacDevice m_device;
  }
}
