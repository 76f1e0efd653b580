namespace FeaturePowerBox
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeaturePowerBox.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static string Designation10NcText
        {
            get
            {
                return ResourceManagerInstance.GetString("PowerBoxCommercialReferences10NcLabel", resourceCulture);
            }
        }

        internal static string DesignationLlcText
        {
            get
            {
                return ResourceManagerInstance.GetString("PowerBoxCommercialReferenceLLCLabel", resourceCulture);
            }
        }

        internal static string SerialNumberText
        {
            get
            {
                return ResourceManagerInstance.GetString("PowerBoxSerialNumberLabel", resourceCulture);
            }
        }

        internal static string SwVersionText
        {
            get
            {
                return ResourceManagerInstance.GetString("PowerBoxSWVersionLabel", resourceCulture);
            }
        }
    }
}
