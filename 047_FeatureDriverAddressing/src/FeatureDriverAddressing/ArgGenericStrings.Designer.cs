// Designer-style strings class DriverAddressingScript reads (argument names of its range messages).
namespace FeatureDriverAddressing {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ArgGenericStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ArgGenericStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureDriverAddressing.ArgGenericStrings", typeof(ArgGenericStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DMX address.
        /// </summary>
        internal static string DriverAddressing_DmxAddress {
            get {
                return ResourceManager.GetString("DriverAddressing_DmxAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group address.
        /// </summary>
        internal static string DriverAddressing_GroupAddress {
            get {
                return ResourceManager.GetString("DriverAddressing_GroupAddress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group size.
        /// </summary>
        internal static string DriverAddressing_GroupSize {
            get {
                return ResourceManager.GetString("DriverAddressing_GroupSize", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to the maximum DMX address.
        /// </summary>
        internal static string DriverAddressing_MaxDmxAddressing {
            get {
                return ResourceManager.GetString("DriverAddressing_MaxDmxAddressing", resourceCulture);
            }
        }
    }
}
