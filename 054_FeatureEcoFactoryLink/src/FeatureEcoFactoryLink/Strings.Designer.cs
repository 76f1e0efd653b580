namespace FeatureEcoFactoryLink
{
    using System.Linq;
    using System.Text;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceSource
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Lookup(14679), typeof(Strings).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        internal static string LuminaireDisplayName
        {
            get
            {
                return ResourceSource.GetString(StringTable.Lookup(14713), resourceCulture);
            }
        }

        internal static string LuminaireVersionDisplayName
        {
            get
            {
                return ResourceSource.GetString(StringTable.Lookup(14616), resourceCulture);
            }
        }

        internal static string DefaultMessage
        {
            get
            {
                return ResourceSource.GetString(StringTable.Lookup(14640), resourceCulture);
            }
        }
    }
}
