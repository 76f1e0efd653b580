/*
 * View menu controller that adds no state to MenuController. Mode selection is handed to
 * MainController, which shows the mode selector, and nothing else is handled here.
 */
using System.Windows.Forms;
using MultiOne.Forms;

namespace MultiOne.MenuStrip
{
    internal class ViewMenuController : MenuController
    {
        #region Constructor

        internal ViewMenuController(FormController formControl, MainController mainControl, Control mainForm) 
                              : base(formControl, mainControl, mainForm)
        {        
        }
        #endregion Constructor

        #region Internal methods
        internal void ModeSelected()
        {
            MainControl.ShowModeSelector();
        }
        #endregion Internal methods
    }
}
