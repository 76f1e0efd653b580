using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace FeatureDriverTemperatureProtection
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class Strings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = resourceMan = new ResourceManager("FeatureDriverTemperatureProtection.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo ResourceCulture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LocalizedString01 => ResourceManager.GetString("CHANGE_SHUTDOWN_VALUE_AND_CONTINUE_MESSAGE", resourceCulture);

        internal static string LocalizedString02 => ResourceManager.GetString("DTP_DISABLED_BOUNDARY_HEADER", resourceCulture);

        internal static string LocalizedString03 => ResourceManager.GetString("default_label_start_dim", resourceCulture);

        internal static string LocalizedString04 => ResourceManager.GetString("default_label_stop_dim", resourceCulture);

        internal static string LocalizedString05 => ResourceManager.GetString("not_valid_dtp_driver_label_max_and_value_equal", resourceCulture);

        internal static string LocalizedString06 => ResourceManager.GetString("not_valid_dtp_driver_label_stopdim_greater_startdim", resourceCulture);

        internal static string LocalizedString07 => ResourceManager.GetString("udntp_default_label_start_dim", resourceCulture);

        internal static string LocalizedString08 => ResourceManager.GetString("udntp_default_label_stop_dim", resourceCulture);

        internal static string LocalizedString09 => ResourceManager.GetString("udntp_shutdown_future_value", resourceCulture);

        internal static string LocalizedString10 => ResourceManager.GetString("write_success_change_shutdown", resourceCulture);
    }
}
