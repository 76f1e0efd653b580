namespace FeatureInterfaceSelection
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureInterfaceSelection.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to The device has no 1-10V interface.
        /// </summary>
        internal static string PromptText
        {
            get { return ResourceManager.GetString("PromptText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device does not support AmpDim.
        /// </summary>
        internal static string HintText
        {
            get { return ResourceManager.GetString("HintText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device does not support LineSwitch.
        /// </summary>
        internal static string WarningText
        {
            get { return ResourceManager.GetString("WarningText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The selected interface is not supported.
        /// </summary>
        internal static string TitleText
        {
            get { return ResourceManager.GetString("TitleText", resourceCulture); }
        }
    }
}
