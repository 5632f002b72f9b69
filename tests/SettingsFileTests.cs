/*
 * Checks that the form's communication settings survive a round trip through an XML file, both
 * read back directly and imported into a fresh form. Every test drives the form through Ui, which
 * answers modal windows from a queue, so each answer is queued before the click that opens its
 * window. SaveSdlcSettings writes the shared starting file, and each test works in its own
 * temporary folder, which Dispose deletes recursively.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

public class SettingsFileTests : IDisposable
{
    private const string NoDevice = "Please select a SeaMAC device";
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh folder from this GUID.
    /// </summary>
    private readonly string m_folder = Path.Combine(Path.GetTempPath(), "seamac-settings-" + Guid.NewGuid().ToString("N"));

    public SettingsFileTests()
    {
        Directory.CreateDirectory(m_folder);
    }

    public void Dispose()
    {
        Directory.Delete(m_folder, true);
    }

    private static void Save(Ui ui, string fileName)
    {
        // The menu click opens the file dialog modally, and the Ui timer takes this queued answer
        // while the click waits.
        ui.Answer(dialog => Ui.ChooseFile(dialog, fileName));
        ui.Click("SaveSettingsToFile");
    }

    private static void Import(Ui ui, string fileName)
    {
        ui.Answer(dialog => Ui.ChooseFile(dialog, fileName));
        ui.Click("ImportSettings");
    }

    private static string Value(XmlDocument settings, string path)
    {
        XmlNode node = settings.DocumentElement.SelectSingleNode(path);
        // If the node's first child is an element, its tag name is returned; otherwise the text is
        // returned. A missing or childless node throws NullReferenceException.
        return node.FirstChild.NodeType == XmlNodeType.Element ? node.FirstChild.Name : node.FirstChild.Value;
    }

    private static XmlDocument Load(string fileName)
    {
        XmlDocument settings = new XmlDocument();
        settings.Load(fileName);
        return settings;
    }

    private static void AssertSdlcSettings(string fileName)
    {
        XmlDocument settings = Load(fileName);
        Assert.Equal("http://www.devicemaker.example/configSettings.xsd", settings.DocumentElement.NamespaceURI);
        Assert.Equal("4", Value(settings, "CommunicationConfiguration/ConfigVersion"));
        Assert.Equal("Sdlc", Value(settings, "CommunicationConfiguration/Framing"));
        Assert.Equal("10", Value(settings, "CommunicationConfiguration/PreTxDelayTime"));
        Assert.Equal("Check", Value(settings, "CommunicationConfiguration/SdlcAddressMode"));
        Assert.Equal("7E", Value(settings, "CommunicationConfiguration/SdlcAddress"));
        Assert.Equal("CRC16", Value(settings, "CommunicationConfiguration/CrcPolynomial"));
        Assert.Equal("3", Value(settings, "DcbConfiguration/RtsControl"));
    }

    private string SaveSdlcSettings()
    {
        string fileName = Path.Combine(m_folder, "a.xml");
        using (Ui ui = new Ui())
        {
            ui.Start(NoDevice, "5104 (Z16C32)");
            ui.Select("Framing", "Sdlc");
            ui.Select("PreTxDelay", "10");
            ui.Select("SdlcAddrMode", "Check");
            ui.Select("SdlcAddrChar", "7E");
            ui.Select("CrcPoly", "CRC16");
            // Only the device answer was queued, and it is already used, so any window this click
            // opened would be cancelled and recorded as unanswered, failing the check below.
            ui.Get<Button>("m_buttonSetConfig").PerformClick();
            Save(ui, fileName);
            Assert.Empty(ui.Unanswered);
        }
        return fileName;
    }

    [Fact]
    public void SavesTheFormsConfiguration()
    {
        AssertSdlcSettings(SaveSdlcSettings());
    }

    [Fact]
    public void ImportsASavedFileOnANewStart()
    {
        string fileName = SaveSdlcSettings();
        using (Ui ui = new Ui())
        {
            ui.Start(NoDevice, "5104 (Z16C32)");
            Import(ui, fileName);
            // The two answered windows are the device dialog from Start and the file dialog from
            // Import.
            Assert.Equal(2, ui.Messages.Count);
            Assert.Equal("Sdlc", ui.Combo("Framing").Text);
            Assert.Equal("10", ui.Combo("PreTxDelay").Text);
            Assert.Equal("Check", ui.Combo("SdlcAddrMode").Text);
            Assert.Equal("7E", ui.Combo("SdlcAddrChar").Text);
            Assert.Equal("CRC16", ui.Combo("CrcPoly").Text);

            // The imported DPLL source clears the BRG source, so Set Configuration asks for it.
            ui.Answer(DialogResult.OK);
            ui.Get<Button>("m_buttonSetConfig").PerformClick();
            string again = Path.Combine(m_folder, "b.xml");
            Save(ui, again);
            AssertSdlcSettings(again);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void MonosyncComesBackAsMonosync()
    {
        string fileName = Path.Combine(m_folder, "mono.xml");
        using (Ui ui = new Ui())
        {
            ui.Start(NoDevice, "5104 (Z16C32)");
            ui.Select("Framing", "Monosync");
            Save(ui, fileName);
        }
        // Value would return the name of the Byte element here, so the framing type is read from
        // that element's Type attribute.
        XmlNode framing = Load(fileName).DocumentElement.SelectSingleNode("CommunicationConfiguration/Framing/Byte");
        Assert.Equal("Monosync", framing.Attributes["Type"].Value);
        using (Ui ui = new Ui())
        {
            ui.Start(NoDevice, "5104 (Z16C32)");
            Import(ui, fileName);
            Assert.Equal("Monosync", ui.Combo("Framing").Text);
            Assert.Equal("8", ui.Combo("SyncCharSize").Text);
            Assert.Empty(ui.Unanswered);
        }
    }

    [Fact]
    public void AFileThatBreaksTheSchemaShowsTheInvalidXmlMessage()
    {
        string fileName = SaveSdlcSettings();
        string broken = Path.Combine(m_folder, "broken.xml");
        // The file stays well-formed XML, but the Loopback element now holds a value its schema
        // type does not accept.
        File.WriteAllText(broken, File.ReadAllText(fileName).Replace("<Loopback>false</Loopback>", "<Loopback>maybe</Loopback>"));
        using (Ui ui = new Ui())
        {
            ui.Start(NoDevice, "5104 (Z16C32)");
            // Answers are used in queue order: the file dialog, then OK on the invalid-XML box,
            // then No on the loopback question.
            ui.Answer(dialog => Ui.ChooseFile(dialog, broken));
            ui.Answer(DialogResult.OK);
            // "maybe" is not false, so the import goes on to ask about loopback.
            ui.Answer(DialogResult.No);
            ui.Click("ImportSettings");
            // Messages[0] and [1] are the device and file dialogs. Ui records a box as its title,
            // a colon and its text, so this checks the title and the next line checks the text.
            Assert.StartsWith("Invalid XML file passed. Please check the contents of the file and try again.: ", ui.Messages[2]);
            Assert.Contains("Loopback", ui.Messages[2]);
            Assert.Empty(ui.Unanswered);
        }
    }
}
