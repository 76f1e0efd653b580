namespace FeatureAuxPowerSupply {
    ///<summary>
    ///  Trieda pre vyhľadávanie lokalizovaných reťazcov at pod.
    ///</summary>
    // Táto trieda bola automaticky vygenerovaná triedou StronglyTypedResourceBuilder
    // pomocou programu ako ResGen alebo Visual Studio.
    // Ak chcete pridať alebo odobrať člena, upravte svoj subor .ResX a potom ho znova spustite pomocou ResGen
    // s prepínačom /str alebo znova zostavte svoj projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        ///<summary>
        ///  Vráti odkaz na triedu ResourceManager použitú touto triedou.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureAuxPowerSupply.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        ///<summary>
        ///  Prepíše vlastnosť CurrentUICulture aktuálneho vlákna pre všetky
        ///  vyhľadávania prostriedkov pomocou tejto silne typovanej triedy prostriedkov.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ResourceText {
            get {
                return ResourceManagerInstance.GetString("AuxSupplyVoltage", resourceCulture);
            }
        }
    }
}
