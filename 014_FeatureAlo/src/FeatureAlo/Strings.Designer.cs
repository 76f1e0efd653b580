namespace FeatureAlo {
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    using System.Globalization;
    using System.ComponentModel;
    using System.CodeDom.Compiler;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Strings {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceStore {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager(@"FeatureAlo.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo ResourceCulture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AloValueLabel {
            get {
                return ResourceStore.GetString("RequestedAloValue", resourceCulture);
            }
        }
        
        internal static string AloDescription {
            get {
                return ResourceStore.GetString("SomeAlgorithmRequirestImageFormat", resourceCulture);
            }
        }
    }
}
