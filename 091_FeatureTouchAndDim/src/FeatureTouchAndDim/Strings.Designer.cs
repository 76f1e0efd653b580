namespace FeatureTouchAndDim
{
    /// <summary>
    /// Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        /// Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureTouchAndDim.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Überschreibt die aktuelle CurrentUICulture-Eigenschaft des Threads für alle
        /// Ressourcen-Nachschlagevorgänge, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        internal static string LocalizedText1 {
            get {
                return ResourceManager.GetString("KeyUProcAddress", resourceCulture);
            }
        }
        
        internal static string LocalizedText2 {
            get {
                return ResourceManager.GetString("KeyUProcPath", resourceCulture);
            }
        }
        
        internal static string LocalizedText3 {
            get {
                return ResourceManager.GetString("PowerOnCCT", resourceCulture);
            }
        }
        
        internal static string LocalizedText4 {
            get {
                return ResourceManager.GetString("TouchAndDim", resourceCulture);
            }
        }
        
        internal static string LocalizedText5 {
            get {
                return ResourceManager.GetString("TrackAlgorithm", resourceCulture);
            }
        }
        
        internal static string LocalizedText6 {
            get {
                return ResourceManager.GetString("TWEnabled", resourceCulture);
            }
        }
    }
}
