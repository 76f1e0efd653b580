// A form hosting a few of the Widgets controls: a slider, a feature editor and a status text box.
using System;
using System.Windows.Forms;
using LordeMex;
using LordeMex.Features;
using ZentevikStatusControl;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var form = new Form { Text = "Widgets example", Width = 700, Height = 520 };
        var slider = new ZentevikSlider { Minimum = 0, Maximum = 100, Value = 40, Unit = "%", Dock = DockStyle.Top };
        var editor = new ZentevikComBoxControl { Dock = DockStyle.Fill };
        editor.InitializeSwitchingComboBox(new System.Collections.Generic.Dictionary<int, string> { { 0, "Off" }, { 1, "On" } });
        editor.SetLampLifeTimeMax(100000);
        editor.LampLifeTime = 60000;
        editor.Switching = 1;
        editor.ValuesChanged += (s, e) => Console.WriteLine("ComBox changed: lamp life time " + editor.LampLifeTime);
        var status = new ZentevikStatusTextBox { LabelText = "Level", NumberOfBytes = 1, ShowLabel = true, Dock = DockStyle.Bottom, Value = new byte[] { 0xFE } };
        form.Controls.Add(editor);
        form.Controls.Add(slider);
        form.Controls.Add(status);
        form.Shown += (s, e) =>
        {
            Console.WriteLine("slider " + slider.Value + ", lamp life time " + editor.LampLifeTime + ", switching " + editor.Switching
                + ", status bytes " + BitConverter.ToString(status.Value));
            if (args.Length > 0 && args[0] == "--close")
            {
                form.Close();
            }
        };
        Application.Run(form);
    }
}
