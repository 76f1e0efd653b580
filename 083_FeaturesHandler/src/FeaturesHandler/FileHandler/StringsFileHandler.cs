/*
 * Supplies localized names and extensions for the file-dialog filters for hardware config,
 * wireless network config and XML files. Every property reads a fixed key through one
 * ResourceManager that is created lazily and shared. Each lookup uses the culture set in
 * ResourceCulture, or the current UI culture while that is null.
 */
namespace FeaturesHandler.FileHandler
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringsFileHandler {
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the manager that every
        /// property uses.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// While this is null, GetString falls back to the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringsFileHandler() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // There is no lock, so concurrent first reads may each create a manager; the last
                // one assigned is kept, and each reads the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name in this assembly, or
                    // lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeaturesHandler.FileHandler.StringsFileHandler", typeof(StringsFileHandler).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo ResourceCulture {
            get {
                return resourceCulture;
            }
            // The field is static, so setting it changes the culture for every later lookup by
            // every property.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The properties pair up as name then extension: 1 and 2 for hardware config, 3 and 4 for
        /// wireless network config, 5 and 6 for XML. Each returns null if its key is absent.
        /// </summary>
        internal static string LocalizedText1 {
            get {
                return ResourceManager.GetString("HARDWARE_CONFIG_FILTER_NAME", resourceCulture);
            }
        }
        
        internal static string LocalizedText2 {
            get {
                return ResourceManager.GetString("HARDWARE_CONFIG_FILTER_EXT", resourceCulture);
            }
        }
        
        internal static string LocalizedText3 {
            get {
                return ResourceManager.GetString("WIRELESS_NETWORK_CFG_FILTER_NAME", resourceCulture);
            }
        }
        
        internal static string LocalizedText4 {
            get {
                return ResourceManager.GetString("WIRELESS_NETWORK_CFG_FILTER_EXT", resourceCulture);
            }
        }
        
        internal static string LocalizedText5 {
            get {
                return ResourceManager.GetString("XML_FILTER_NAME", resourceCulture);
            }
        }
        
        internal static string LocalizedText6 {
            get {
                return ResourceManager.GetString("XML_FILTER_EXT", resourceCulture);
            }
        }
    }
}
