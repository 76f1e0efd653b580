namespace Security {
    /// <summary>
    ///   Una classe di risorse fortemente tipizzate per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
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
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Security.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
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
        
        internal static string LocalizedMessage1 {
            get {
                return ResourceManager.GetString("DECRYPT_UPDATE_UEFI", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage2 {
            get {
                return ResourceManager.GetString("DECRYPT_UPDATE_UEFI_INFO", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage3 {
            get {
                return ResourceManager.GetString("ID_PROTECTIONS", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage4 {
            get {
                return ResourceManager.GetString("IMPORTING_PROTECTIONS_FAILED", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage5 {
            get {
                return ResourceManager.GetString("OPERATION_NOT_SUCCESSFULL", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage6 {
            get {
                return ResourceManager.GetString("PASSWORD_IS_EMPTY", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage7 {
            get {
                return ResourceManager.GetString("RESTART_NEEDED", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage8 {
            get {
                return ResourceManager.GetString("UPDATING_OEM_CONFIGURATIONS", resourceCulture);
            }
        }
        
        internal static string LocalizedMessage9 {
            get {
                return ResourceManager.GetString("LocalizedMessage9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OEM access level.
        /// </summary>
        internal static string OEM_ACCESS_LEVEL_NAME {
            get {
                return ResourceManager.GetString("OEM_ACCESS_LEVEL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization access level.
        /// </summary>
        internal static string OPTIMIZATION_ACCESS_LEVEL_NAME {
            get {
                return ResourceManager.GetString("OPTIMIZATION_ACCESS_LEVEL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not logged in.
        /// </summary>
        internal static string NOT_LOGGED_IN_ACCESS_LEVEL_NAME {
            get {
                return ResourceManager.GetString("NOT_LOGGED_IN_ACCESS_LEVEL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OEM write protection: initialization failed.
        /// </summary>
        internal static string OemWriteProtectionActivity_InitializationFailed {
            get {
                return ResourceManager.GetString("OemWriteProtectionActivity_InitializationFailed", resourceCulture);
            }
        }
    }
}
