namespace FeatureControlsInterfaceSelection {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureControlsInterfaceSelection.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to te.
        /// </summary>
        internal static string te {
            get {
                return ResourceManager.GetString("te", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to td.
        /// </summary>
        internal static string td {
            get {
                return ResourceManager.GetString("td", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The original value is not present in the available interfaces.
        /// </summary>
        internal static string HMI_E_OriginalValueNotPresent {
            get {
                return ResourceManager.GetString("HMI_E_OriginalValueNotPresent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The selected value is not present in the available interfaces.
        /// </summary>
        internal static string HMI_E_SelectedValueNotPresent {
            get {
                return ResourceManager.GetString("HMI_E_SelectedValueNotPresent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string GuiNone {
            get {
                return ResourceManager.GetString("GuiNone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Available interfaces.
        /// </summary>
        internal static string InterfacesStringsGuiAvailable {
            get {
                return ResourceManager.GetString("InterfacesStringsGuiAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected interface.
        /// </summary>
        internal static string InterfacesStringsGuiSelected {
            get {
                return ResourceManager.GetString("InterfacesStringsGuiSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Override interfaces.
        /// </summary>
        internal static string InterfacesStringsGuiOverrideTitle {
            get {
                return ResourceManager.GetString("InterfacesStringsGuiOverrideTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Override enabled.
        /// </summary>
        internal static string InterfacesStringsGuiOverrideEnabled {
            get {
                return ResourceManager.GetString("InterfacesStringsGuiOverrideEnabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retrieving the interface failed.
        /// </summary>
        internal static string RetrievingInterfaceFailed {
            get {
                return ResourceManager.GetString("RetrievingInterfaceFailed", resourceCulture);
            }
        }
    }
}
