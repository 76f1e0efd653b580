using System.Windows.Forms;
using LordeMex;

namespace MultiOne.Forms.Export
{
    /// <summary>Shown while an export runs: the name of the device being exported.</summary>
    internal class ProgressControl : UserControl
    {
        private readonly ZentevikLabel _device = new ZentevikLabel { AutoSize = true, Dock = DockStyle.Top };

        internal ProgressControl()
        {
            Controls.Add(_device);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top });
        }

        /// <summary>Handed to the export handler, which calls it for each device it exports.</summary>
        internal void UpdateDeviceLabel(string deviceName)
        {
            Utility.Threading.ExecuteAction(() => _device.Text = deviceName, this);
        }
    }
}
