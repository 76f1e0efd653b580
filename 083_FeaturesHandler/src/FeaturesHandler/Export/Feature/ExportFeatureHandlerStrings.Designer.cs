namespace FeaturesHandler.Export.Feature {
    /// <summary>
    ///   Classe de recurso fortemente tipada para pesquisar cadeias localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExportFeatureHandlerStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExportFeatureHandlerStrings() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeaturesHandler.Export.Feature.ExportFeatureHandlerStrings", typeof(ExportFeatureHandlerStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso fortemente tipada.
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
        
        internal static string LocalizedMessageOne {
            get {
                return ResourceManager.GetString("SHEETNAME_INSTALLATION", resourceCulture);
            }
        }
        
        internal static string LocalizedMessageTwo {
            get {
                return ResourceManager.GetString("SHEETNAME_MATCH", resourceCulture);
            }
        }
        
        internal static string LocalizedMessageThree {
            get {
                return ResourceManager.GetString("SHEETNAME_TABLEID", resourceCulture);
            }
        }
        
        internal static string LocalizedMessageFour {
            get {
                return ResourceManager.GetString("SHEETNAME_SETTINGS", resourceCulture);
            }
        }
        
        internal static string LocalizedMessageFive {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        internal static string LocalizedMessageSix {
            get {
                return ResourceManager.GetString("ACTION", resourceCulture);
            }
        }
        
        internal static string LocalizedMessageSeven {
            get {
                return ResourceManager.GetString("DEFAULT_ACTION_TEXT", resourceCulture);
            }
        }
    }
}
