namespace FeatureBurnIn
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureBurnIn.BurnInStrings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo ResourceCulture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string BurnInLevelDisplayName
        {
            get
            {
                return ResourceManager.GetString("ViewModel_BurnInLevel", resourceCulture);
            }
        }

        internal static string BurnInTimeDisplayName
        {
            get
            {
                return ResourceManager.GetString("ViewModel_BurnInTimer", resourceCulture);
            }
        }

        internal static string DefaultLevelDisplayName
        {
            get
            {
                return ResourceManager.GetString("ViewModel_DefaultBurnInLevel", resourceCulture);
            }
        }

        internal static string DefaultTimeDisplayName
        {
            get
            {
                return ResourceManager.GetString("ViewModel_DefaultBurnInTimer", resourceCulture);
            }
        }
    }
}
