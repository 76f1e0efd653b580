using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace FeatureEnergyMeter.DiiA
{
    /// <summary>
    /// Provides the localized strings of the namespace FeatureEnergyMeter.DiiA.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceSource
        {
            get
            {
                global::System.Resources.ResourceManager resourceManager = Strings.resourceMan;
                if (resourceManager == null)
                {
                    global::System.Resources.ResourceManager resourceManager2 = new global::System.Resources.ResourceManager("FeatureEnergyMeter.DiiA.Strings", typeof(Strings).Assembly);
                    Strings.resourceMan = resourceManager2;
                    resourceManager = resourceManager2;
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return Strings.resourceCulture;
            }
            set
            {
                Strings.resourceCulture = value;
            }
        }

        internal static string ForwardEnergyName
        {
            get
            {
                return Strings.ResourceSource.GetString("Value_PosActiveEnergy", Strings.resourceCulture);
            }
        }

        internal static string ActiveEnergyName
        {
            get
            {
                return Strings.ResourceSource.GetString("DisplayName", Strings.resourceCulture);
            }
        }

        internal static string ReverseEnergyName
        {
            get
            {
                return Strings.ResourceSource.GetString("Value_NegActiveEnergy", Strings.resourceCulture);
            }
        }

        internal static string ReactiveEnergyName
        {
            get
            {
                return Strings.ResourceSource.GetString("LoadSideEnergyManagementFeature", Strings.resourceCulture);
            }
        }

        internal static string PowerName
        {
            get
            {
                return Strings.ResourceSource.GetString("ToastMessage_Success", Strings.resourceCulture);
            }
        }

        internal static string VoltageName
        {
            get
            {
                return Strings.ResourceSource.GetString("ToastMessage_Failure", Strings.resourceCulture);
            }
        }
    }
}
