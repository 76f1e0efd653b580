/*
 * Sets up the application license from the profile and from whether a user software key is
 * present. It then wraps PrivilegesNative as the Privileges adapter. Changes that the adapter
 * reports are raised again as this class's own PrivilegesChanged event. InitPrivileges must run
 * before Privileges or UpdateProxy is used, because both depend on the adapter it creates.
 */
using PrivilegesInterfaceWrapper = PrivilegesNative;
using System;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Privileges
{
    class PrivilegesController  
    {
        private const string MULTIONE_LICENSE_GUID = @"LICENSE_GUID_PLACEHOLDER";
        private const string MULTIONE_EXPERT_LICENSE_GUID = @"EXPERT_LICENSE_GUID_PLACEHOLDER";
        private readonly ApplicationProfile _applicationProfile;
        private IPrivilegesAdapter _privileges;

        internal PrivilegesController(ApplicationProfile profile)
        {
            _applicationProfile = profile;
        }

        internal event EventHandler PrivilegesChanged;

        internal IPrivilegesAdapter Privileges
        {
            get { return _privileges; }
            // Moves the change subscription from the previous adapter to the new one, so only the
            // current adapter can raise PrivilegesChanged. The value must not be null, since it is
            // subscribed to straight away.
            private set
            {
                if (_privileges != null)
                {
                    _privileges.PrivilegesChanged -= PrivilegesChangedHandler;
                }
                _privileges = value;
                _privileges.PrivilegesChanged += PrivilegesChangedHandler;
            }
        }

        internal DebugLicenseController DebugLicense { get; private set; }

        internal void InitPrivileges()
        {
            if (AssemblyInfo.GetUserSoftwareKey())
            {
                // With a user software key, the Light profile creates no license here and Expert
                // creates a development license from the expert GUID. Every other profile gets a
                // workflow license plus a DebugLicenseController.
                switch (_applicationProfile)
                {
                    case ApplicationProfile.ProductLight:
                        break;
                    case ApplicationProfile.ProductExpert:
                        PrivilegesInterfaceWrapper.CreateDevelopmentLicense(MULTIONE_EXPERT_LICENSE_GUID);
                        break;
                    default:
                        DebugLicense = new DebugLicenseController();
                        PrivilegesInterfaceWrapper.CreateWorkflowLicense();
                        break;
                }
            }
            else
            {
                // Without a key, the same workflow license and debug controller are set up as for
                // profiles not listed in the switch.
                DebugLicense = new DebugLicenseController();
                PrivilegesInterfaceWrapper.CreateWorkflowLicense();
            }
            Privileges = new PrivilegesInterfaceWrapper();
            // The Lsc feature is left out of the license details that can be displayed.
            Privileges.SetDisplayableLicenseDetailsFeaturesToSkip(new System.Collections.Generic.List<Feature>
            {
                Feature.Lsc
            });
        }

        internal ProxyResult UpdateProxy(string address)
        {
            return Privileges.UpdateProxySettings(address);
        }

        private void PrivilegesChangedHandler(object sender, PrivilegesInitEventArgs e)
        {
            InvokePrivilegesChanged();
        }

        private void InvokePrivilegesChanged()
        {
            // Raised with empty EventArgs; the null-conditional call skips it when nothing is
            // subscribed.
            PrivilegesChanged?.Invoke(this, new EventArgs());
        }
    }
}
