using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Single-channel CLO schedule editor: <see cref="ZentevikCloDualChannelControl"/> showing
    /// only its first channel (CLOvalues, CloValuesStatus, the scene events).
    /// </summary>
    public class ZentevikCloTableControl : ZentevikCloDualChannelControl
    {
        public ZentevikCloTableControl()
        {
            Control[] channel2 = Controls.Find("zentevikGroupBox1", true);
            foreach (Control group in channel2)
            {
                group.Visible = false;
            }
            Controls.Find("grpSchedule", true)[0].Text = string.Empty;
        }
    }
}
