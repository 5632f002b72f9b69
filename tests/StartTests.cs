/*
 * Checks the first start of the program. The device dialog lists no physical devices and refuses
 * OK when nothing is chosen, and the program then opens a virtual device of the chosen type. The
 * answers are queued in the order the windows appear, and Start adds the final device choice last.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    private const string NoDevice = "Please select a SeaMAC device";

    [Fact]
    public void DialogListsDeviceTypesRefusesAnEmptyChoiceAndOpensAVirtual5104()
    {
        using (Ui ui = new Ui())
        {
            // The dialog's lists are copied inside the answer, while the dialog is still open.
            string[] listed = null;
            string[] types = null;
            ui.Answer(dialog =>
            {
                listed = ((ComboBox)Ui.Get(dialog, "m_comboBoxAvailableDevices")).Items.Cast<object>().Select(i => i.ToString()).ToArray();
                types = ((ComboBox)Ui.Get(dialog, "m_comboBoxDeviceType")).Items.Cast<object>().Select(i => i.ToString()).ToArray();
                // With no device and no type chosen, OK raises the error box that the next answer
                // dismisses. The dialog then shows again and takes the answer that Start queues.
                Ui.ChooseDevice(dialog, null, null);
            });
            ui.Answer(DialogResult.OK);
            ui.Start(NoDevice, "5104 (Z16C32)");

            Assert.Equal(new[] { NoDevice }, listed);
            Assert.Equal(new[] { "SeaMac232 (Z85230)", "SeaMacAx (Z85230)", "SeaMacAxPci (Z85230)", "SeaClusterMe (Z85230)",
                "SeaCluster (Z85230)", "3514 (Z16C32)", "3612 (Z85233)", "5104 (Z16C32)" }, types);
            Assert.Equal(new[] { "Please Select Device...: DeviceSelectionForm", "Error!!: Please select a device...",
                "Please Select Device...: DeviceSelectionForm" }, ui.Messages);
            Assert.Equal("SeaMAC Configuration Manager - Virtual (5104)", ui.Form.Text);
            Assert.Equal("4", ui.Get<TextBox>("m_textBoxCommConfig").Text);
            Assert.Equal("5104 (Virtual)", ui.Get<TextBox>("m_textBoxDeviceSubtype").Text);
            Assert.Equal("14745600", ui.Get<TextBox>("m_textBoxOscFreq").Text);
            Assert.Empty(ui.Unanswered);
        }
    }
}
