/*
 * Tests real devices, each one a subfolder of a temporary folder that the SEAMAC_DEVICES
 * environment variable names. The test class writes SeaMAC1 and SeaMAC2 with their subtype files,
 * plus an empty SeaMAC3 folder. The tests drive the form on these devices, then reopen the devices
 * through SeaMacDevice or read the folder's files directly to check what was stored. Because xUnit
 * builds a new instance for each test, every test gets a fresh folder. Dispose clears the variable
 * and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZentaZo;

/// <summary>
/// Real devices, on the stand-in for the driver: SeaMAC1 (5104) and SeaMAC2 (3612), beside a
/// folder that holds no device.
/// </summary>
public class DeviceTests : IDisposable
{
    private const string NoDevice = "Please select a SeaMAC device";
    /// <summary>
    /// A GUID in the name keeps each test's folder apart from every other test's folder.
    /// </summary>
    private readonly string m_devices = Path.Combine(Path.GetTempPath(), "seamac-devices-" + Guid.NewGuid().ToString("N"));

    public DeviceTests()
    {
        AddDevice("SeaMAC1", "5104");
        AddDevice("SeaMAC2", "3612");
        // SeaMAC3 has no subtype file, and the tests expect it to be left out of the device list
        // and to fail to open.
        Directory.CreateDirectory(Path.Combine(m_devices, "SeaMAC3"));
        // The variable applies to the whole process, which is why Dispose must clear it again.
        Environment.SetEnvironmentVariable("SEAMAC_DEVICES", m_devices);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SEAMAC_DEVICES", null);
        Directory.Delete(m_devices, true);
    }

    private void AddDevice(string name, string subtype)
    {
        Directory.CreateDirectory(Path.Combine(m_devices, name));
        File.WriteAllText(Path.Combine(m_devices, name, "subtype"), subtype);
    }

    private string DeviceFile(string name)
    {
        // Always resolves inside SeaMAC1's folder, whatever device a test has opened.
        return Path.Combine(m_devices, "SeaMAC1", name);
    }

    private static SeaMacDevice Open(string portName)
    {
        SeaMacDevice.DeviceInformation port = new SeaMacDevice.DeviceInformation();
        port.PortName = portName;
        return new SeaMacDevice(port, SeaMacDevice.FileAccess.Generic, FileApi.CreationDisposition.OpenExisting);
    }

    private static Ui StartSdlcWithDefaults()
    {
        Ui ui = new Ui();
        ui.Start("SeaMAC1 (5104)");
        ui.Select("Framing", "Sdlc");
        // Resetting after choosing Sdlc loads the Sdlc defaults, CCITT and NoCheck among them,
        // which the later tests rely on.
        ui.Click("ResetToDefault");
        return ui;
    }

    [Fact]
    public void DialogListsTheDevicesThatOpenAndTheFormShowsTheChosenOne()
    {
        using (Ui ui = new Ui())
        {
            string[] listed = null;
            ui.Answer(dialog => listed = ((ComboBox)Ui.Get(dialog, "m_comboBoxAvailableDevices")).Items.Cast<object>()
                .Select(i => i.ToString()).ToArray());
            ui.Start("SeaMAC1 (5104)");

            // GetAvailableDevices writes the subtype as hex with "X", so 0x5104 becomes "5104" and
            // DeviceInformation.ToString gives "SeaMAC1 (5104)". The no-device entry comes last in
            // the list.
            Assert.Equal(new[] { "SeaMAC1 (5104)", "SeaMAC2 (3612)", NoDevice }, listed);
            Assert.Equal("SeaMAC Configuration Manager - SeaMAC1 (5104)", ui.Form.Text);
            Assert.Equal("5104", ui.Get<TextBox>("m_textBoxDeviceSubtype").Text);
            // The version field shows CommConfigVersion, which is always 4.
            Assert.Equal("4", ui.Get<TextBox>("m_textBoxCommConfig").Text);
            Assert.Equal("14745600", ui.Get<TextBox>("m_textBoxOscFreq").Text);
            Assert.True(ui.Combo("ElecIntf").Enabled);
            Assert.True(ui.Combo("ClockEncoding").Enabled);
            // Advanced mode on and off before any framing is chosen leaves the form in use.
            ui.Click("EnableAdvancedMode");
            ui.Click("EnableAdvancedMode");
            Assert.True(ui.Form.Visible);
            ui.Select("Framing", "Async");
            Assert.Equal("9600", ui.Get<TextBox>("m_textBoxBitRate").Text);
            Assert.Empty(ui.Unanswered);
        }
        Assert.Equal(SeaMacDevice.Framing.Async, Open("SeaMAC1").CommunicationConfiguration.Framing);
        Assert.Throws<IOException>(() => Open("SeaMAC3"));
        Environment.SetEnvironmentVariable("SEAMAC_DEVICES", null);
        // Without the variable, no SeaMACn port is expected to open, so the list is empty.
        Assert.Empty(SeaMacDevice.GetAvailableDevices());
    }

    [Fact]
    public void SetConfigurationStoresItOnTheDeviceForTheNextStart()
    {
        using (Ui ui = StartSdlcWithDefaults())
        {
            ui.Select("PreTxDelay", "10");
            ui.Select("PreambleLength", "4");
            ui.Get<Button>("m_buttonSetConfig").PerformClick();
            Assert.Empty(ui.Unanswered);
        }
        // The Set button is expected to leave both a "config" and a "dcb" file in the device's
        // folder, and a fresh open reads them back.
        Assert.True(File.Exists(DeviceFile("config")));
        Assert.True(File.Exists(DeviceFile("dcb")));
        SeaMacDevice device = Open("SeaMAC1");
        Assert.Equal(SeaMacDevice.Framing.Sdlc, device.CommunicationConfiguration.Framing);
        Assert.Equal(10, device.CommunicationConfiguration.PreTxDelayTime);
        Assert.Equal(9600u, device.Dcb.BaudRate);

        using (Ui ui = new Ui())
        {
            ui.Start("SeaMAC1 (5104)");
            Assert.Equal("4", ui.Get<TextBox>("m_textBoxCommConfig").Text);
            ui.Select("Framing", "Sdlc");
            Assert.Equal("10", ui.Combo("PreTxDelay").Text);
            Assert.Equal("4", ui.Combo("PreambleLength").Text);
            Assert.Equal("CCITT", ui.Combo("CrcPoly").Text);
            Assert.Equal("NoCheck", ui.Combo("SdlcAddrMode").Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void AutoRtsOnX21SetsTheDcbsRtsControl()
    {
        // The driver's DCB as Win32 lays it out: 28 bytes, ByteSize and Parity at offsets 18 and 19.
        byte[] dcb = new byte[28];
        dcb[0] = 28;
        dcb[18] = 8;
        dcb[19] = 2;
        File.WriteAllBytes(DeviceFile("dcb"), dcb);
        using (Ui ui = StartSdlcWithDefaults())
        {
            ui.Select("ElecIntf", "X21");
            CheckBox autoRts = ui.Get<CheckBox>("m_checkBoxAutoRts");
            Assert.True(autoRts.Enabled);
            autoRts.Checked = true;
            ui.Get<Button>("m_buttonSetConfig").PerformClick();
            Assert.Empty(ui.Unanswered);
        }
        // RtsControl must become 3 while the DCB's length byte and its ByteSize and Parity bytes
        // stay as written. The Where filter keeps only the bytes at offsets 0, 18 and 19.
        Assert.Equal(3, Open("SeaMAC1").Dcb.RtsControl);
        Assert.Equal(8, Open("SeaMAC1").Dcb.ByteSize);
        Assert.Equal(new byte[] { 28, 8, 2 }, File.ReadAllBytes(DeviceFile("dcb")).Where((b, i) => i == 0 || i == 18 || i == 19));
        Assert.Equal(SeaMacDevice.Electrical.X21, Open("SeaMAC1").CommunicationConfiguration.Electrical);
    }

    [Fact]
    public void DefaultGoesToFlashAndFactoryDefaultsRestoreAsync()
    {
        using (Ui ui = StartSdlcWithDefaults())
        {
            ui.Click("EnableAdvancedMode");
            ui.Answer(DialogResult.Yes);
            ui.Get<Button>("m_buttonSaveConfig").PerformClick();
            Ui.Pump();
            // Saving as default is expected to copy the configuration byte for byte into "flash".
            Assert.Equal(File.ReadAllBytes(DeviceFile("config")), File.ReadAllBytes(DeviceFile("flash")));
            File.Delete(DeviceFile("config"));
            // With "config" deleted, opening the device is expected to get Sdlc from "flash"
            // instead.
            Assert.Equal(SeaMacDevice.Framing.Sdlc, Open("SeaMAC1").CommunicationConfiguration.Framing);

            ui.Answer(DialogResult.Yes);
            ui.Click("RestoreFactoryDefaults");
            Assert.Equal("Async", ui.Combo("Framing").Text);
            Assert.Empty(ui.Unanswered);
        }
        Assert.Equal(File.ReadAllBytes(DeviceFile("config")), File.ReadAllBytes(DeviceFile("flash")));
        SeaMacDevice.ComConfigV4 restored = Open("SeaMAC1").CommunicationConfiguration;
        // These are the Async values that GetDefaultsForFramingType sets: an External16x receive
        // clock and mark idle.
        Assert.Equal(SeaMacDevice.Framing.Async, restored.Framing);
        Assert.Equal(SeaMacDevice.TimingSource.External16x, restored.RsetSource);
        Assert.Equal(SeaMacDevice.IdleMode.MarkIdle, restored.IdleMode);
    }

    [Fact]
    public void ChangeDeviceToSeaMac2()
    {
        using (Ui ui = new Ui())
        {
            ui.Start("SeaMAC1 (5104)");
            // The second argument is null because a real device is chosen here, not a virtual one.
            ui.Answer(dialog => Ui.ChooseDevice(dialog, "SeaMAC2 (3612)", null));
            ui.Click("ChangeDevice");
            Assert.Equal("3612", ui.Get<TextBox>("m_textBoxDeviceSubtype").Text);
            Assert.Equal("SeaMAC Configuration Manager - SeaMAC2 (3612)", ui.Form.Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void StreamExampleReadsBackWhatItWrote()
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "StreamExample.exe");
        start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.EnvironmentVariables["SEAMAC_DEVICES"] = m_devices;
        using (Process example = Process.Start(start))
        {
            string output = example.StandardOutput.ReadToEnd();
            example.WaitForExit();
            Assert.Equal(0, example.ExitCode);
            // The expected output is BitConverter's hyphenated hex of the ASCII bytes of "SeaMAC",
            // which the example writes and then reads back.
            Assert.Equal("Wrote: 53-65-61-4D-41-43\nRead:  53-65-61-4D-41-43\n", output);
        }
        // The example's read is expected to take back everything it wrote, so the "line" file ends
        // up empty.
        Assert.Equal(0, new FileInfo(DeviceFile("line")).Length);

        // A writer over the stream flushes it when it is disposed.
        ValneNiaStream stream = new ValneNiaStream(Open("SeaMAC1"));
        using (StreamWriter writer = new StreamWriter(stream))
        {
            writer.Write("SeaMAC");
        }
        Assert.Equal("SeaMAC", File.ReadAllText(DeviceFile("line")));
    }
}
