namespace FeatureMtpIndoor {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceLookup.Decode(32486), typeof(Strings).Assembly);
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
        internal static global::System.Globalization.CultureInfo ResourceCulture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ResourceText01 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32397), resourceCulture);
            }
        }
        
        internal static string ResourceText02 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32414), resourceCulture);
            }
        }
        
        internal static string ResourceText03 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32426), resourceCulture);
            }
        }
        
        internal static string ResourceText04 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32416), resourceCulture);
            }
        }
        
        internal static string ResourceText05 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32438), resourceCulture);
            }
        }
        
        internal static string ResourceText06 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32332), resourceCulture);
            }
        }
        
        internal static string ResourceText07 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32322), resourceCulture);
            }
        }
        
        internal static string ResourceText08 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32339), resourceCulture);
            }
        }
        
        internal static string ResourceText09 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32355), resourceCulture);
            }
        }
        
        internal static string ResourceText10 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32372), resourceCulture);
            }
        }
        
        internal static string ResourceText11 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32277), resourceCulture);
            }
        }
        
        internal static string ResourceText12 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32311), resourceCulture);
            }
        }
        
        internal static string ResourceText13 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32722), resourceCulture);
            }
        }
        
        internal static string ResourceText14 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32646), resourceCulture);
            }
        }
        
        internal static string ResourceText15 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32672), resourceCulture);
            }
        }
        
        internal static string ResourceText16 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32603), resourceCulture);
            }
        }
        
        internal static string ResourceText17 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32636), resourceCulture);
            }
        }
        
        internal static string ResourceText18 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32542), resourceCulture);
            }
        }
        
        internal static string ResourceText19 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32544), resourceCulture);
            }
        }
        
        internal static string ResourceText20 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(31960), resourceCulture);
            }
        }
        
        internal static string ResourceText21 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(31900), resourceCulture);
            }
        }
        
        internal static string ResourceText22 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(31809), resourceCulture);
            }
        }
        
        internal static string ResourceText23 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(31842), resourceCulture);
            }
        }
        
        internal static string ResourceText24 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(31747), resourceCulture);
            }
        }
        
        internal static string ResourceText25 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(31780), resourceCulture);
            }
        }
        
        internal static string ResourceText26 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32199), resourceCulture);
            }
        }
        
        internal static string ResourceText27 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32228), resourceCulture);
            }
        }
        
        internal static string ResourceText28 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32130), resourceCulture);
            }
        }
        
        internal static string ResourceText29 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32181), resourceCulture);
            }
        }
        
        internal static string ResourceText30 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32099), resourceCulture);
            }
        }
        
        internal static string ResourceText31 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32007), resourceCulture);
            }
        }
        
        internal static string ResourceText32 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(32036), resourceCulture);
            }
        }
        
        internal static string ResourceText33 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(29407), resourceCulture);
            }
        }
        
        internal static string ResourceText34 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(29432), resourceCulture);
            }
        }
        
        internal static string ResourceText35 {
            get {
                return ResourceManagerInstance.GetString(ResourceLookup.Decode(29358), resourceCulture);
            }
        }
    
        internal static string xf {
            get {
                return ResourceManagerInstance.GetString("xf", resourceCulture);
            }
        }
        
        internal static string xg {
            get {
                return ResourceManagerInstance.GetString("xg", resourceCulture);
            }
        }
        
        internal static string xj {
            get {
                return ResourceManagerInstance.GetString("xj", resourceCulture);
            }
        }
        
        internal static string xn {
            get {
                return ResourceManagerInstance.GetString("xn", resourceCulture);
            }
        }
        
        internal static string de_dot {
            get {
                return ResourceManagerInstance.GetString("de_dot", resourceCulture);
            }
        }
    }
}
