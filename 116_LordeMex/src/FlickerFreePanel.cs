using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Used to provide a panel display that will NOT flicker.
    /// </summary>
    public class FlickerFreePanel : Panel
    {
       #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>https://social.msdn.microsoft.com/Forums/vstudio/en-US/1cbb8318-651e-4a63-9536-ef7c7ad7aaa6/c-panel-reboot-without-flickering?forum=winformsdesigner</remarks>
        public FlickerFreePanel()
        {
            // This style and AllPaintingInWmPaint only suppress flicker when UserPaint is also
            // set. All three together make painting happen off-screen in one pass, with no
            // separate background erase.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

      #endregion
    }
}
