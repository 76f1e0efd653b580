/*
 * Gives typed, read-only access to the localized texts in the FeatureSrBridgeZtvOutput.Strings
 * resources of this assembly. The ResourceManager is built on first use and cached in a static
 * field. Each text property asks it for one fixed key and passes the shared ResourceCulture; while
 * that culture is null, the lookup follows the current thread's UI culture. DisplayName,
 * ResourceText04 and ResourceText05 supply the curve and parameter names used by
 * UserSpecifiedCurve.
 */
namespace FeatureSrBridgeZtvOutput
{
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings
    {
        
        /// <summary>
        /// Cached manager. It stays null until ResourceManagerInstance is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture override shared by every lookup in this class. Null means no override.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance
        {
            get
            {
                // A manager is built only while nothing is cached, so later reads return the same
                // instance.
                if ((resourceMan == null))
                {
                    // The base name must match the embedded resource's full name, the namespace
                    // plus Strings. Otherwise lookups fail with MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureSrBridgeZtvOutput.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo ResourceCulture
        {
            get
            {
                return resourceCulture;
            }
            // Setting this changes the language of every later read of every text property,
            // because they all pass this one field.
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The numbered property names carry no meaning; the key passed to GetString decides which
        /// text comes back. A key renamed in the resources must be renamed here as well.
        /// </summary>
        internal static string ResourceText01
        {
            get
            {
                // GetString returns null when the key is absent, so a missing entry shows up as
                // null rather than as an error.
                return ResourceManagerInstance.GetString("UserSpecifiedCurve", resourceCulture);
            }
        }
        
        internal static string ResourceText02
        {
            get
            {
                return ResourceManagerInstance.GetString("DefaultLightBrightness", resourceCulture);
            }
        }
        
        internal static string ResourceText03
        {
            get
            {
                return ResourceManagerInstance.GetString("DefaultOutputVoltage", resourceCulture);
            }
        }
        
        internal static string ResourceText04
        {
            get
            {
                // Used as the display name of the dim-level parameter in UserSpecifiedCurve.
                return ResourceManagerInstance.GetString("DimLevelPercent", resourceCulture);
            }
        }
        
        internal static string ResourceText05
        {
            get
            {
                // Used as the display name of the output-voltage parameter in UserSpecifiedCurve.
                return ResourceManagerInstance.GetString("OutputVoltagePercent", resourceCulture);
            }
        }
        
        internal static string ResourceText06
        {
            get
            {
                return ResourceManagerInstance.GetString("ToolTipText", resourceCulture);
            }
        }
        
        internal static string ResourceText07
        {
            get
            {
                return ResourceManagerInstance.GetString("DimlevelPercentColumnFormat", resourceCulture);
            }
        }
        
        internal static string ResourceText08
        {
            get
            {
                return ResourceManagerInstance.GetString("OutputVoltagePercentColumnFormat", resourceCulture);
            }
        }
        
        internal static string ResourceText09
        {
            get
            {
                return ResourceManagerInstance.GetString("UnsupportedVersion", resourceCulture);
            }
        }
        
        internal static string ResourceText10
        {
            get
            {
                return ResourceManagerInstance.GetString("DefaultHot", resourceCulture);
            }
        }
        
        internal static string DisplayName
        {
            get
            {
                // Base name of every UserSpecifiedCurve built from byte or converted values.
                // Copies take their source's name instead.
                return ResourceManagerInstance.GetString("ZtvTableSetting", resourceCulture);
            }
        }
    }
}
