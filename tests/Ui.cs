using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SeaMacConfig;

/// <summary>
/// Drives the program as a user would: starts ConfigForm and answers each modal window it opens
/// (the device dialog, message boxes, file dialogs) with the next queued answer. A window with no
/// answer left is cancelled and listed in Unanswered.
/// </summary>
internal sealed class Ui : IDisposable
{
    public readonly List<string> Messages = new List<string>();
    public readonly List<string> Unanswered = new List<string>();
    private readonly Queue<Action<Form>> m_answers = new Queue<Action<Form>>();
    private readonly Timer m_timer = new Timer { Interval = 50 };
    private readonly HashSet<Form> m_answered = new HashSet<Form>();

    public Ui()
    {
        m_timer.Tick += OnTick;
        m_timer.Start();
    }

    public ConfigForm Form { get; private set; }

    /// <summary>Starts the program as Program.Main does, answering its device dialog.</summary>
    public ConfigForm Start(string device, string deviceType = null)
    {
        Answer(dialog => ChooseDevice(dialog, device, deviceType));
        Form = new ConfigForm();
        Form.Show();
        Pump();
        return Form;
    }

    public void Answer(Action<Form> answer)
    {
        m_answers.Enqueue(answer);
    }

    /// <summary>Queues a click on a message box button.</summary>
    public void Answer(DialogResult result)
    {
        // The box must show that button. Mono's message box buttons ignore PerformClick, so the
        // box takes the result that a click on the button gives it.
        Answer(box =>
        {
            ((Button[])Get(box, "buttons")).First(b => b != null && b.Text.Replace("&", "") == result.ToString());
            box.DialogResult = result;
        });
    }

    /// <summary>Picks a device (and a device type for a virtual one) in the selection dialog and clicks OK.</summary>
    public static void ChooseDevice(Form dialog, string device, string deviceType)
    {
        if (device != null)
        {
            ComboBox devices = (ComboBox)Get(dialog, "m_comboBoxAvailableDevices");
            devices.SelectedItem = devices.Items.Cast<object>().First(i => i.ToString() == device);
        }
        if (deviceType != null)
        {
            ((ComboBox)Get(dialog, "m_comboBoxDeviceType")).SelectedItem = deviceType;
        }
        ((Button)Get(dialog, "m_buttonOk")).PerformClick();
    }

    /// <summary>Types a file name in a file dialog and clicks its Save or Open button.</summary>
    public static void ChooseFile(Form dialog, string fileName)
    {
        List<Control> controls = All(dialog).ToList();
        Label label = controls.OfType<Label>().First(l => l.Text == "File name:");
        controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = fileName;
        controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
    }

    public static object Get(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public T Get<T>(string name)
    {
        return (T)Get(Form, name);
    }

    public ComboBox Combo(string name)
    {
        return Get<ComboBox>("m_comboBox" + name);
    }

    /// <summary>Selects the item shown as text, as a user picking it from the list.</summary>
    public void Select(string combo, string text)
    {
        ComboBox comboBox = Combo(combo);
        comboBox.SelectedItem = comboBox.Items.Cast<object>().First(i => i.ToString() == text);
    }

    public void Click(string menuItem)
    {
        Get<ToolStripMenuItem>("m_toolStripMenuItem" + menuItem).PerformClick();
        Pump();
    }

    public static void Pump()
    {
        for (int i = 0; i < 5; ++i)
        {
            Application.DoEvents();
        }
    }

    public void Dispose()
    {
        m_timer.Stop();
        if (Form != null && !Form.IsDisposed)
        {
            Form.Dispose();
        }
        Pump();
    }

    private static IEnumerable<Control> All(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandchild in All(child))
            {
                yield return grandchild;
            }
        }
    }

    /// <summary>Forgets an answered window when it is hidden, so that it is answered when shown again.</summary>
    private void OnAnsweredHidden(object sender, EventArgs e)
    {
        if (!((Form)sender).Visible)
        {
            m_answered.Remove((Form)sender);
        }
    }

    private void OnTick(object sender, EventArgs e)
    {
        // A window is answered once each time it is shown (OnAnsweredHidden forgets it as soon as
        // it is hidden), and again only if it stays open after its answer (its DialogResult is
        // then reset).
        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !m_answered.Contains(f));
        if (top == null)
        {
            return;
        }
        m_answered.Add(top);
        top.VisibleChanged -= OnAnsweredHidden;
        top.VisibleChanged += OnAnsweredHidden;
        FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        string message = top.Text + ": " + (text != null ? text.GetValue(top) : top.GetType().Name);
        if (m_answers.Count == 0)
        {
            Unanswered.Add(message);
            top.DialogResult = DialogResult.Cancel;
            return;
        }
        Messages.Add(message);
        Action<Form> answer = m_answers.Dequeue();
        // Run from the message loop rather than inside this tick, so that a window the answer
        // opens is answered too.
        top.BeginInvoke((Action)(() =>
        {
            try
            {
                answer(top);
            }
            catch (Exception exception)
            {
                Unanswered.Add(message + ": " + exception);
            }
            if (top.DialogResult == DialogResult.None)
            {
                m_answered.Remove(top);
            }
        }));
    }
}
