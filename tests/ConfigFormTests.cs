/*
 * Tests the configuration form on virtual devices with xUnit. Each test starts the form through
 * StartVirtual, drives named combo boxes, text boxes, buttons and menu items, then checks both
 * what the form shows and the values in its fields m_commCfg and m_device. Where a step raises a
 * dialog, the test sets its answer before that step, and every test ends by requiring Unanswered
 * to be empty. Expected values follow SeaMacDevice: a virtual device starts from the Async
 * defaults and keeps whatever is set or saved in memory, so device reads need no driver.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZentaZo;

public class ConfigFormTests
{
    /// <summary>
    /// The device list's entry for choosing no real device. StartVirtual passes it together with a
    /// device type, and so does ChangeDeviceAndExit.
    /// </summary>
    private const string NoDevice = "Please select a SeaMAC device";
    /// <summary>
    /// The Framing combo's items in their exact order. Monosync and Bisync are in this list
    /// although SeaMacDevice.Framing has no members with those names, and Framing.None is not in
    /// it.
    /// </summary>
    private static readonly string[] Framings = { "Async", "Byte", "Monosync", "Bisync", "BitOrientedUnFramed", "RxOnly",
        "RxBuffered", "Raw", "Sdlc", "ExternalSync" };

    private static Ui StartVirtual(string deviceType = "5104 (Z16C32)")
    {
        Ui ui = new Ui();
        ui.Start(NoDevice, deviceType);
        return ui;
    }

    [Theory]
    [InlineData("5104 (Z16C32)")]
    [InlineData("3612 (Z85233)")]
    [InlineData("SeaMacAx (Z85230)")]
    [InlineData("SeaCluster (Z85230)")]
    public void EachFramingConfiguresItsFieldsInBasicMode(string deviceType)
    {
        using (Ui ui = StartVirtual(deviceType))
        {
            // Items are compared as strings, so both their order and their text must match
            // Framings.
            Assert.Equal(Framings, ui.Combo("Framing").Items.Cast<object>().Select(i => i.ToString()));
            foreach (string framing in Framings)
            {
                ui.Select("Framing", framing);
                Assert.Equal(framing, ui.Combo("Framing").Text);
                if (framing == "Sdlc")
                {
                    // For Sdlc, the preamble length combo is expected to be enabled only for the
                    // 5104 device type and disabled for the other three types.
                    Assert.Equal(deviceType == "5104 (Z16C32)", ui.Combo("PreambleLength").Enabled);
                }
            }
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void ClockSourcesSetTsetDirectionAndBitRate()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            // GetDefaultsForFramingType gives ClockEncodingMethod.Direct to every framing except
            // Async, so Sdlc shows Direct.
            Assert.Equal("Direct", ui.Combo("ClockEncoding").Text);

            ui.Select("RxTimingSrc", "External1x");
            ui.Select("TxTimingSrc", "External1x");
            // With external clocks on both sides, TSET is expected to be an input, and the bit
            // rate box is left empty and disabled.
            Assert.Equal("Input", ui.Combo("TsetDirection").Text);
            Assert.Equal("", ui.Get<TextBox>("m_textBoxBitRate").Text);
            Assert.False(ui.Get<TextBox>("m_textBoxBitRate").Enabled);

            ui.Select("RxTimingSrc", "Internal");
            ui.Select("TxTimingSrc", "Internal");
            // Switching both sources to Internal turns TSET into an output and brings back the
            // 9600 bit/s default.
            Assert.Equal("Output", ui.Combo("TsetDirection").Text);
            Assert.True(ui.Get<TextBox>("m_textBoxBitRate").Enabled);
            Assert.Equal("9600", ui.Get<TextBox>("m_textBoxBitRate").Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void BitRateSnapsToTheClockOfAVirtualSeaCluster()
    {
        using (Ui ui = StartVirtual("SeaCluster (Z85230)"))
        {
            ui.Select("Framing", "Async");
            ui.Get<TextBox>("m_textBoxBitRate").Text = "10000";
            // On a virtual SeaCluster, the form replaces the typed 10000 with 10017 as soon as the
            // text changes.
            Assert.Equal("10017", ui.Get<TextBox>("m_textBoxBitRate").Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void BitRateKeepsAnExactRateWarnsOnAHighOneAndRefusesText()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            TextBox bitRate = ui.Get<TextBox>("m_textBoxBitRate");
            bitRate.Text = "9600";
            Assert.Equal("9600", bitRate.Text);

            // Answering No to the warning that 70000 raises is expected to put back the previous
            // 9600.
            ui.Answer(DialogResult.No);
            bitRate.Text = "70000";
            Ui.Pump();
            Assert.Equal("9600", bitRate.Text);

            ui.Answer(DialogResult.OK);
            bitRate.Text = "fast";
            Ui.Pump();
            ui.Answer(DialogResult.OK);
            bitRate.Text = "-5";
            Ui.Pump();
            // Skip(1) leaves out the first message. The three that follow come from the 70000
            // warning, from the non-numeric "fast" and from the negative "-5", which does not fit
            // a UInt32.
            Assert.Equal(new[] { "Warning: Changing the DPLL source from one to the otherincorrectly could result in faulty behavior. Only change if inside knowledge iscorrect.",
                "Error...: Error: Input string was not in a correct format.",
                "Error...: Error: Value was either too large or too small for a UInt32." }, ui.Messages.Skip(1));
            // None of the refused entries reaches the stored configuration, so BitRate is still
            // 9600.
            Assert.Equal(9600u, ui.Get<SeaMacDevice.ComConfigV4>("m_commCfg").BitRate);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void OscillatorRefusesTextAndPutsTheOldValueBack()
    {
        using (Ui ui = StartVirtual())
        {
            TextBox oscillator = ui.Get<TextBox>("m_textBoxOscFreq");
            oscillator.Text = "quartz";
            ui.Answer(DialogResult.OK);
            // ValidateChildren runs the oscillator box's validation. The non-numeric text is
            // replaced with 14745600, the oscillator value that GetDefaultsForFramingType sets.
            ui.Form.ValidateChildren();
            Ui.Pump();
            Assert.Equal("14745600", oscillator.Text);
            Assert.StartsWith("Error...: Error:", ui.Messages.Last());
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void MonosyncWarnsOfASyncCharacterOverFF()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Monosync");
            // The sync character is shown in hex: "16" is the 0x16 that the test checks in
            // m_commCfg further down.
            Assert.Equal("16", ui.Get<TextBox>("m_textBoxSyncChar").Text);
            ui.Answer(DialogResult.No);
            ui.Get<TextBox>("m_textBoxSyncChar").Text = "1FF";
            Ui.Pump();
            // Read as hex, "1FF" is 511, which is above 255, so the form warns and the box goes
            // back to "16".
            Assert.Equal("Warning: Please make sure sync character falls between 0 and 255.", ui.Messages.Last());
            Assert.Equal("16", ui.Get<TextBox>("m_textBoxSyncChar").Text);
            // Text that is not hex leaves the stored sync character as it was.
            ui.Get<TextBox>("m_textBoxSyncChar").Text = "G";
            Assert.Equal(0x16u, ui.Get<SeaMacDevice.ComConfigV4>("m_commCfg").SyncCharacter);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void SetConfigurationWritesTheDeviceAndShowsWhatItReadsBack()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            SeaMacDevice device = ui.Get<SeaMacDevice>("m_device");
            // An external Rx source leaves the Tx source to choose: with it empty, nothing is written.
            ui.Select("RxTimingSrc", "External1x");
            ui.Answer(DialogResult.OK);
            ui.Get<Button>("m_buttonSetConfig").PerformClick();
            Ui.Pump();
            // Nothing was written, so the virtual device still holds the Async configuration that
            // its constructor set up.
            Assert.Equal(SeaMacDevice.Framing.Async, device.CommunicationConfiguration.Framing);

            ui.Select("TxTimingSrc", "Internal");
            ui.Select("PreTxDelay", "10");
            ui.Get<Button>("m_buttonSetConfig").PerformClick();
            // A virtual device's CommunicationConfiguration and Dcb getters return what their
            // setters stored, so these values are the ones the Set button wrote.
            Assert.Equal(10, device.CommunicationConfiguration.PreTxDelayTime);
            Assert.Equal(SeaMacDevice.Framing.Sdlc, device.CommunicationConfiguration.Framing);
            Assert.Equal(9600u, device.Dcb.BaudRate);
            Assert.Equal(3, device.Dcb.RtsControl);
            Assert.Equal("10", ui.Combo("PreTxDelay").Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void ResetButtonAndResetToDefaultFromFraming()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            ui.Select("CrcPoly", "CRC16");
            ui.Click("ResetToDefault");
            // GetDefaultsForFramingType picks CCITT for every framing except Byte, so resetting
            // Sdlc replaces the CRC16 choice.
            Assert.Equal(SeaMacDevice.Crc.CCITT, ui.Get<SeaMacDevice.ComConfigV4>("m_commCfg").CrcPolynomial);
            Assert.Equal("CCITT", ui.Combo("CrcPoly").Text);

            // The Reset button clears the form itself, not just the values: Framing goes back to
            // "Select..." and CrcPoly is left empty.
            ui.Get<Button>("m_buttonReset").PerformClick();
            Assert.Equal("Select...", ui.Combo("Framing").Text);
            Assert.Equal("", ui.Combo("CrcPoly").Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void AdvancedModeEnablesEveryFieldAndLeavingItKeepsTheValues()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            ComboBox[] fields = ui.Form.Controls.OfType<ComboBox>().ToArray();
            // Snapshot of every combo box's text, so the test can check that toggling advanced
            // mode in either direction changes no value.
            string[] shown = fields.Select(c => c.Text).ToArray();

            ui.Click("EnableAdvancedMode");
            Assert.All(fields, c => Assert.True(c.Enabled, c.Name));
            Assert.True(ui.Get<TextBox>("m_textBoxSyncChar").Enabled);
            Assert.True(ui.Get<TextBox>("m_textBoxBitRate").Enabled);
            Assert.True(ui.Get<Button>("m_buttonSaveConfig").Visible);
            Assert.Equal("Disable &Advanced Mode", ui.Get<ToolStripMenuItem>("m_toolStripMenuItemEnableAdvancedMode").Text);
            Assert.Equal(shown, fields.Select(c => c.Text).ToArray());

            ui.Click("EnableAdvancedMode");
            Assert.Equal("Enable &Advanced Mode", ui.Get<ToolStripMenuItem>("m_toolStripMenuItemEnableAdvancedMode").Text);
            Assert.False(ui.Get<Button>("m_buttonSaveConfig").Visible);
            Assert.Equal(shown, fields.Select(c => c.Text).ToArray());
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void SetConfigurationAsDefaultAndRestoreFactoryDefaults()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            ui.Click("EnableAdvancedMode");
            ui.Answer(DialogResult.Yes);
            // On a virtual device, SaveCommunicationConfiguration only replaces the configuration
            // held in memory, so reading it back afterwards gives Sdlc.
            ui.Get<Button>("m_buttonSaveConfig").PerformClick();
            Ui.Pump();
            SeaMacDevice device = ui.Get<SeaMacDevice>("m_device");
            Assert.Equal(SeaMacDevice.Framing.Sdlc, device.CommunicationConfiguration.Framing);

            ui.Answer(DialogResult.Yes);
            // RestoreFactoryDefaults saves GetDefaultsForFramingType(Async), so both the device
            // and the Framing combo go back to Async.
            ui.Click("RestoreFactoryDefaults");
            Assert.Equal(SeaMacDevice.Framing.Async, device.CommunicationConfiguration.Framing);
            Assert.Equal("Async", ui.Combo("Framing").Text);
            Assert.Equal(new[] { "Warning: Applying factory defaults will permanently change user settings. Please reload any preferred saved settings afterward.",
                "Warning: WARNING! Factory defaults will overwrite current settings and may overwrite user profiles." }, ui.Messages.Skip(1));
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void ChangeDeviceAndExit()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Answer(dialog => Ui.ChooseDevice(dialog, NoDevice, "SeaCluster (Z85230)"));
            ui.Click("ChangeDevice");
            Assert.Equal("SeaMAC Configuration Manager - Virtual (SeaCluster)", ui.Form.Text);
            // SubtypeSeaCluster is the enum's sixth member, counting from None = 0, so its value
            // is 5.
            Assert.Equal("5 (Virtual)", ui.Get<TextBox>("m_textBoxDeviceSubtype").Text);

            ui.Click("Exit");
            Assert.False(ui.Form.Visible);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void CopiesTheConfigurationAsCSharpAndCPlusPlus()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            ui.Select("PreTxDelay", "10");
            ui.Click("CopyConfigurationToClipboardCSharp");
            string cSharp = Clipboard.GetText();
            Assert.Contains("config.Framing = SeaMacDevice.Framing.Sdlc;\n", cSharp);
            Assert.Contains("config.PreTxDelayTime = 10;\n", cSharp);
            Assert.Contains("config.Loopback = false;\n", cSharp);
            // ToString yields 37 property lines, each with " = ". The C# declaration line "config
            // = new ..." also contains " = ", which gives 38.
            Assert.Equal(38, cSharp.Split('\n').Count(line => line.Contains(" = ")));

            ui.Click("CopyConfigurationToClipboardCPlusPlus");
            string cPlusPlus = Clipboard.GetText();
            // The C++ form declares config without an initializer and uses "::" in place of "."
            // for enum scopes.
            Assert.StartsWith("SeaMacDevice::ComConfigV4 config;\n", cPlusPlus);
            Assert.Contains("config.Framing = SeaMacDevice::Framing::Sdlc;\n", cPlusPlus);
            Assert.Contains("config.BitRate = 9600;\n", cPlusPlus);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void LoopbackWarningsPutBackTheEarlierChoiceOnNo()
    {
        using (Ui ui = StartVirtual())
        {
            ui.Select("Framing", "Sdlc");
            ui.Answer(DialogResult.No);
            ui.Select("ElecIntf", "LoopInternal");
            Ui.Pump();
            // Answering No to the loop warning puts the earlier RS232 choice back.
            Assert.Equal("RS232", ui.Combo("ElecIntf").Text);

            ui.Answer(DialogResult.No);
            ui.Select("IntLoopback", "On");
            Ui.Pump();
            Assert.Equal("Off", ui.Combo("IntLoopback").Text);
            Assert.False(ui.Get<SeaMacDevice.ComConfigV4>("m_commCfg").Loopback);
            string loopWarning = "Warning: Loop configuration specified. Setting CTS assertion to be dependant on RTS due to echo functionality.";
            // Selecting LoopInternal and switching internal loopback On each raise the same
            // warning once.
            Assert.Equal(new[] { loopWarning, loopWarning }, ui.Messages.Skip(1));
            Assert.Empty(ui.Unanswered);
        }
    }
}
