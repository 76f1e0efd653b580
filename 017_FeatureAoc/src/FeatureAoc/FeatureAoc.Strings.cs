/*
 * Wraps a ResourceManager for the FeatureAoc.Strings resources and exposes two localized texts by
 * resource name. The manager is created on the first read of ResourceStore and cached in a static
 * field. Each text property does a fresh lookup through it with the culture held in
 * ResourceCulture.
 */
using System.Globalization;
using System.Resources;

namespace FeatureAoc
{
    /// <summary>
    /// Retrieves localized resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        /// <summary>
        /// Stays null until ResourceStore is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null unless set. A null culture makes ResourceManager use the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceStore {
            get {
                // The manager is built once from this class's assembly and is reused by every
                // later lookup.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureAoc.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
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
        
        internal static string LocalizedTextFirst {
            get {
                // Returns the resource named "Off". ResourceManager returns null if no resource of
                // that name exists for the culture or its fallbacks.
                return ResourceStore.GetString("Off", resourceCulture);
            }
        }
        
        internal static string LocalizedTextSecond {
            get {
                // Looks up the resource named "On" in the same way, with the same null result when
                // it is missing.
                return ResourceStore.GetString("On", resourceCulture);
            }
        }
    }
}
