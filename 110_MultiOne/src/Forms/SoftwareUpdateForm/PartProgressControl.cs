using System.Drawing;
using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.SoftwareUpdateForm
{
    /// <summary>One part of an update in the progress list: its name, its progress text, and whether it is the part running now or done.</summary>
    internal class PartProgressControl : UserControl
    {
        private readonly ZentevikLabel _name = new ZentevikLabel { AutoSize = true, Dock = DockStyle.Left };
        private readonly ZentevikLabel _progress = new ZentevikLabel { AutoSize = true, Dock = DockStyle.Right };
        private bool _finished;
        private bool _selected;

        internal PartProgressControl()
        {
            Height = 24;
            Controls.Add(_progress);
            Controls.Add(_name);
        }

        internal string PartName
        {
            get { return _name.Text; }
            set { _name.Text = value; }
        }

        internal string PartProgress
        {
            get { return _progress.Text; }
            set { Utility.Threading.ExecuteAction(() => _progress.Text = value, this); }
        }

        internal bool Selected
        {
            get { return _selected; }
            set { _selected = value; Utility.Threading.ExecuteAction(UpdateLook, this); }
        }

        internal bool Finished
        {
            get { return _finished; }
            set { _finished = value; Utility.Threading.ExecuteAction(UpdateLook, this); }
        }

        private void UpdateLook()
        {
            _name.Font = new Font(Font, _selected ? FontStyle.Bold : FontStyle.Regular);
            _name.Enabled = _selected || !_finished;
        }
    }
}
