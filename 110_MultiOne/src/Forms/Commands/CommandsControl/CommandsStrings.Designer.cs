namespace MultiOne.Forms.Commands.CommandsControl {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CommandsStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CommandsStrings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOne.Forms.Commands.CommandsControl.CommandsStrings", typeof(CommandsStrings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Actual level to dtr.</summary>
        internal static string ActualLevelToDtr {
            get { return ResourceManager.GetString("ActualLevelToDtr", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dtr to fade rate.</summary>
        internal static string DtrToFadeRate {
            get { return ResourceManager.GetString("DtrToFadeRate", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dtr to fade time.</summary>
        internal static string DtrToFadeTime {
            get { return ResourceManager.GetString("DtrToFadeTime", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dtr to max level.</summary>
        internal static string DtrToMaxLevel {
            get { return ResourceManager.GetString("DtrToMaxLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dtr to min level.</summary>
        internal static string DtrToMinLevel {
            get { return ResourceManager.GetString("DtrToMinLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dtr to power on level.</summary>
        internal static string DtrToPowerOnLevel {
            get { return ResourceManager.GetString("DtrToPowerOnLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dtr to system fail level.</summary>
        internal static string DtrToSystemFailLevel {
            get { return ResourceManager.GetString("DtrToSystemFailLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Duration test interval.</summary>
        internal static string DurationTestInterval {
            get { return ResourceManager.GetString("DurationTestInterval", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failure.</summary>
        internal static string Failure {
            get { return ResourceManager.GetString("Failure", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Function test interval.</summary>
        internal static string FunctionTestInterval {
            get { return ResourceManager.GetString("FunctionTestInterval", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Prolong time.</summary>
        internal static string ProlongTime {
            get { return ResourceManager.GetString("ProlongTime", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Reset.</summary>
        internal static string Reset {
            get { return ResourceManager.GetString("Reset", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Step down.</summary>
        internal static string StepDown {
            get { return ResourceManager.GetString("StepDown", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Step up.</summary>
        internal static string StepUp {
            get { return ResourceManager.GetString("StepUp", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Success.</summary>
        internal static string Success {
            get { return ResourceManager.GetString("Success", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Test delay time high.</summary>
        internal static string TestDelayTimeHigh {
            get { return ResourceManager.GetString("TestDelayTimeHigh", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Test delay time low.</summary>
        internal static string TestDelayTimeLow {
            get { return ResourceManager.GetString("TestDelayTimeLow", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Test exec timeout.</summary>
        internal static string TestExecTimeout {
            get { return ResourceManager.GetString("TestExecTimeout", resourceCulture); }
        }
    }
}
