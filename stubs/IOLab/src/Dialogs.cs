// Stand-in for the USB DALI interface library (IOLab.UI_Elements / DraviRix.UI_Elements): the interface
// selection dialog. Lists the DaliBuster2 units of the simulated bus; OK opens the chosen one and stores
// the choice in the given settings file.
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using IOLab.Dali;
using IOLab.DaliBuster2;

namespace IOLab.UI_Elements
{
    public static class Dialogs
    {
        public static DialogResult DaliSelectionDialog(string settingsFile, ref IDali dali)
        {
            var units = DaliBuster2CommStack.GetHidDevices();
            using (var form = new Form { Text = "DALI interface", Width = 360, Height = 150, StartPosition = FormStartPosition.CenterScreen })
            using (var list = new ComboBox { Left = 10, Top = 10, Width = 320, DropDownStyle = ComboBoxStyle.DropDownList })
            using (var ok = new Button { Text = "OK", Left = 170, Top = 50, DialogResult = DialogResult.OK })
            using (var cancel = new Button { Text = "Cancel", Left = 255, Top = 50, DialogResult = DialogResult.Cancel })
            {
                list.Items.AddRange(units.Select(u => (object)("DaliBuster2 - " + u.Key)).ToArray());
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                var result = form.ShowDialog();
                if (result != DialogResult.OK || list.SelectedItem == null) return DialogResult.Cancel;
                dali = DaliFactory.Instance.GetIDali((string)list.SelectedItem);
                if (dali == null) return DialogResult.Cancel;
                try
                {
                    new XDocument(new XElement("DaliSettings", new XElement("SelectedInterface", dali.ResourceDescription))).Save(settingsFile);
                }
                catch (System.Exception)
                {
                    // The choice still applies to this run when the file cannot be written.
                }
                return DialogResult.OK;
            }
        }
    }
}
