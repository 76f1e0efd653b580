// Designer class that SelfContainedEmergencyRules reads (Strings.qm-qp); its
// keys are hidden names, so Strings.resx holds each key as its own value.
namespace FeatureSelfContainedEmergency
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
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureSelfContainedEmergency.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string qm
        {
            get { return ResourceManager.GetString("qm", resourceCulture); }
        }

        internal static string qn
        {
            get { return ResourceManager.GetString("qn", resourceCulture); }
        }

        internal static string qo
        {
            get { return ResourceManager.GetString("qo", resourceCulture); }
        }

        internal static string qp
        {
            get { return ResourceManager.GetString("qp", resourceCulture); }
        }
    }
}
