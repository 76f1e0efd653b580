/*
 * Maps each Help menu action to the matching MainController call and keeps no state of its own.
 * The form controller, the main controller and the main form pass unchanged to the MenuController
 * base.
 */
using System.Windows.Forms;
using MultiOne.Forms;

namespace MultiOne.MenuStrip
{
    class HelpMenuController : MenuController
    {
        internal HelpMenuController(FormController formControl, MainController mainControl, Control mainForm) 
            : base(formControl, mainControl, mainForm)
        {
        }

        /// <summary>
        /// Software key information is shown through the activation form.
        /// </summary>
        internal void ShowUserSoftwareKeyInfo()
        {
            MainControl.ShowActivationFrom();
        }

        internal void ShowSupportedDevices()
        {
            MainControl.ShowSupportedDrivers();
        }

        internal void ShowGettingStarted()
        {
            MainControl.ShowGettingStarted();
        }

        internal void ShowUserManual()
        {
            MainControl.ShowUserManual();
        }

        internal void ShowEULA()
        {
            MainControl.ShowEULA();
        }

        internal void ShowEngineeringManual()
        {
            MainControl.ShowEngineeringManual();
        }

        internal void ShowThirdPartyComponents()
        {
            MainControl.ShowThirdPartyComponent();
        }

        internal void ShowAbout()
        {
            MainControl.ShowAbout();
        }
    }
}
