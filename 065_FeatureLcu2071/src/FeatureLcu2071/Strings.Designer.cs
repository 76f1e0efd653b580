namespace FeatureLcu2071
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Strings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager(TextLookup.kx(7386), typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo ResourceCulture
        {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }

        internal static string GreenSceneSettingsLabel =>
            ResourceManager.GetString(TextLookup.kx(7363), resourceCulture);

        internal static string PurpleSceneSettingsLabel =>
            ResourceManager.GetString(TextLookup.kx(7476), resourceCulture);

        internal static string RedSceneSettingsLabel =>
            ResourceManager.GetString(TextLookup.kx(7448), resourceCulture);

        internal static string YellowSceneSettingsLabel =>
            ResourceManager.GetString(TextLookup.kx(7435), resourceCulture);
    }
}
