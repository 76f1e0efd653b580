namespace FeatureDali102DC {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureDali102DC.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to LocalizedString01.
        /// </summary>
        internal static string LocalizedString01 {
            get {
                return ResourceManager.GetString("LocalizedString01", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString02.
        /// </summary>
        internal static string LocalizedString02 {
            get {
                return ResourceManager.GetString("LocalizedString02", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString03.
        /// </summary>
        internal static string LocalizedString03 {
            get {
                return ResourceManager.GetString("LocalizedString03", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString04.
        /// </summary>
        internal static string LocalizedString04 {
            get {
                return ResourceManager.GetString("LocalizedString04", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString05.
        /// </summary>
        internal static string LocalizedString05 {
            get {
                return ResourceManager.GetString("LocalizedString05", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString06.
        /// </summary>
        internal static string LocalizedString06 {
            get {
                return ResourceManager.GetString("LocalizedString06", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString07.
        /// </summary>
        internal static string LocalizedString07 {
            get {
                return ResourceManager.GetString("LocalizedString07", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString08.
        /// </summary>
        internal static string LocalizedString08 {
            get {
                return ResourceManager.GetString("LocalizedString08", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString09.
        /// </summary>
        internal static string LocalizedString09 {
            get {
                return ResourceManager.GetString("LocalizedString09", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString10.
        /// </summary>
        internal static string LocalizedString10 {
            get {
                return ResourceManager.GetString("LocalizedString10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString11.
        /// </summary>
        internal static string LocalizedString11 {
            get {
                return ResourceManager.GetString("LocalizedString11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString12.
        /// </summary>
        internal static string LocalizedString12 {
            get {
                return ResourceManager.GetString("LocalizedString12", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString13.
        /// </summary>
        internal static string LocalizedString13 {
            get {
                return ResourceManager.GetString("LocalizedString13", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString14.
        /// </summary>
        internal static string LocalizedString14 {
            get {
                return ResourceManager.GetString("LocalizedString14", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString15.
        /// </summary>
        internal static string LocalizedString15 {
            get {
                return ResourceManager.GetString("LocalizedString15", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString16.
        /// </summary>
        internal static string LocalizedString16 {
            get {
                return ResourceManager.GetString("LocalizedString16", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString17.
        /// </summary>
        internal static string LocalizedString17 {
            get {
                return ResourceManager.GetString("LocalizedString17", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString18.
        /// </summary>
        internal static string LocalizedString18 {
            get {
                return ResourceManager.GetString("LocalizedString18", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString19.
        /// </summary>
        internal static string LocalizedString19 {
            get {
                return ResourceManager.GetString("LocalizedString19", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString20.
        /// </summary>
        internal static string LocalizedString20 {
            get {
                return ResourceManager.GetString("LocalizedString20", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString21.
        /// </summary>
        internal static string LocalizedString21 {
            get {
                return ResourceManager.GetString("LocalizedString21", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString22.
        /// </summary>
        internal static string LocalizedString22 {
            get {
                return ResourceManager.GetString("LocalizedString22", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString23.
        /// </summary>
        internal static string LocalizedString23 {
            get {
                return ResourceManager.GetString("LocalizedString23", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString24.
        /// </summary>
        internal static string LocalizedString24 {
            get {
                return ResourceManager.GetString("LocalizedString24", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString25.
        /// </summary>
        internal static string LocalizedString25 {
            get {
                return ResourceManager.GetString("LocalizedString25", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString26.
        /// </summary>
        internal static string LocalizedString26 {
            get {
                return ResourceManager.GetString("LocalizedString26", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString27.
        /// </summary>
        internal static string LocalizedString27 {
            get {
                return ResourceManager.GetString("LocalizedString27", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString28.
        /// </summary>
        internal static string LocalizedString28 {
            get {
                return ResourceManager.GetString("LocalizedString28", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString29.
        /// </summary>
        internal static string LocalizedString29 {
            get {
                return ResourceManager.GetString("LocalizedString29", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString30.
        /// </summary>
        internal static string LocalizedString30 {
            get {
                return ResourceManager.GetString("LocalizedString30", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedString31.
        /// </summary>
        internal static string LocalizedString31 {
            get {
                return ResourceManager.GetString("LocalizedString31", resourceCulture);
            }
        }
    }
}
