namespace FeatureDali202 {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureDali202.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to LocalizedMessage1.
        /// </summary>
        internal static string LocalizedMessage1 {
            get {
                return ResourceManager.GetString("LocalizedMessage1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedMessage2.
        /// </summary>
        internal static string LocalizedMessage2 {
            get {
                return ResourceManager.GetString("LocalizedMessage2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedMessage3.
        /// </summary>
        internal static string LocalizedMessage3 {
            get {
                return ResourceManager.GetString("LocalizedMessage3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedMessage4.
        /// </summary>
        internal static string LocalizedMessage4 {
            get {
                return ResourceManager.GetString("LocalizedMessage4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedMessage5.
        /// </summary>
        internal static string LocalizedMessage5 {
            get {
                return ResourceManager.GetString("LocalizedMessage5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedMessage6.
        /// </summary>
        internal static string LocalizedMessage6 {
            get {
                return ResourceManager.GetString("LocalizedMessage6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to LocalizedMessage7.
        /// </summary>
        internal static string LocalizedMessage7 {
            get {
                return ResourceManager.GetString("LocalizedMessage7", resourceCulture);
            }
        }
    }
}
