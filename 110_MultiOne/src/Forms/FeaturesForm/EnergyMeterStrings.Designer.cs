namespace MultiOne.Forms.FeaturesForm {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EnergyMeterStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal EnergyMeterStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.FeaturesForm.EnergyMeterStrings", typeof(EnergyMeterStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to No device selected or no energy meter.</summary>
        internal static string NoDeviceSelectedOrNoEnergyMeter {
            get { return ResourceManager.GetString("NoDeviceSelectedOrNoEnergyMeter", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Reset meter.</summary>
        internal static string ResetMeter {
            get { return ResourceManager.GetString("ResetMeter", resourceCulture); }
        }
    }
}
