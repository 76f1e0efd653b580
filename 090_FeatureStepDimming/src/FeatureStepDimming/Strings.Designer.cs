// Designer-style strings of FeatureStepDimming.
namespace FeatureStepDimming
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureStepDimming.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model cannot be null.
        /// </summary>
        internal static string Model_cannot_be_null
        {
            get { return ResourceManager.GetString("Model_cannot_be_null", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to pa
        /// </summary>
        internal static string pa
        {
            get { return ResourceManager.GetString("pa", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to pb
        /// </summary>
        internal static string pb
        {
            get { return ResourceManager.GetString("pb", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to pc
        /// </summary>
        internal static string pc
        {
            get { return ResourceManager.GetString("pc", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to pd
        /// </summary>
        internal static string pd
        {
            get { return ResourceManager.GetString("pd", resourceCulture); }
        }

    }
}
