using System;
using System.Text;
using ZentaZo;

namespace StreamExample
{
  /// <summary>
  /// Opens the device SeaMAC1, writes a few bytes through a ValneNiaStream and reads them back.
  /// </summary>
  static class Program
  {
    static void Main()
    {
      SeaMacDevice.DeviceInformation port = new SeaMacDevice.DeviceInformation();
      port.PortName = "SeaMAC1";
      SeaMacDevice device = new SeaMacDevice(port, SeaMacDevice.FileAccess.Generic,
        FileApi.CreationDisposition.OpenExisting);
      ValneNiaStream stream = new ValneNiaStream(device);

      Byte[] written = Encoding.ASCII.GetBytes("SeaMAC");
      stream.Write(written, 0, written.Length);
      Byte[] read = new Byte[written.Length];
      int count = stream.Read(read, 0, read.Length);

      Console.WriteLine("Wrote: {0}", BitConverter.ToString(written));
      Console.WriteLine("Read:  {0}", BitConverter.ToString(read, 0, count));
    }
  }
}
