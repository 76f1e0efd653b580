namespace MultiOneWorkflow {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MultiOneWorkflow.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Arguments interpreter command line arguments null.</summary>
        internal static string ArgumentsInterpreterCommandLineArgumentsNull {
            get { return ResourceManager.GetString("ArgumentsInterpreterCommandLineArgumentsNull", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Arguments interpreter command used multiple times.</summary>
        internal static string ArgumentsInterpreterCommandUsedMultipleTimes {
            get { return ResourceManager.GetString("ArgumentsInterpreterCommandUsedMultipleTimes", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Arguments interpreter unknown flag.</summary>
        internal static string ArgumentsInterpreterUnknownFlag {
            get { return ResourceManager.GetString("ArgumentsInterpreterUnknownFlag", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Check device model enabled.</summary>
        internal static string CheckDeviceModelEnabled {
            get { return ResourceManager.GetString("CheckDeviceModelEnabled", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Commission all enabled.</summary>
        internal static string CommissionAllEnabled {
            get { return ResourceManager.GetString("CommissionAllEnabled", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Continue.</summary>
        internal static string Continue {
            get { return ResourceManager.GetString("Continue", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Dali factory new.</summary>
        internal static string DaliFactoryNew {
            get { return ResourceManager.GetString("DaliFactoryNew", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Disabled text.</summary>
        internal static string DisabledText {
            get { return ResourceManager.GetString("DisabledText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Enabled text.</summary>
        internal static string EnabledText {
            get { return ResourceManager.GetString("EnabledText", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Halt.</summary>
        internal static string Halt {
            get { return ResourceManager.GetString("Halt", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Help.</summary>
        internal static string Help {
            get { return ResourceManager.GetString("Help", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Invalid command line arguments.</summary>
        internal static string InvalidCommandLineArguments {
            get { return ResourceManager.GetString("InvalidCommandLineArguments", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Invalid protocol specified.</summary>
        internal static string InvalidProtocolSpecified {
            get { return ResourceManager.GetString("InvalidProtocolSpecified", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Multiple device configuring enabled.</summary>
        internal static string MultipleDeviceConfiguringEnabled {
            get { return ResourceManager.GetString("MultipleDeviceConfiguringEnabled", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Multiple interfaces connected for protocol.</summary>
        internal static string MultipleInterfacesConnectedForProtocol {
            get { return ResourceManager.GetString("MultipleInterfacesConnectedForProtocol", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No command line arguments.</summary>
        internal static string NoCommandLineArguments {
            get { return ResourceManager.GetString("NoCommandLineArguments", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No dali interface connected.</summary>
        internal static string NoDaliInterfaceConnected {
            get { return ResourceManager.GetString("NoDaliInterfaceConnected", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No feature or schedule file.</summary>
        internal static string NoFeatureOrScheduleFile {
            get { return ResourceManager.GetString("NoFeatureOrScheduleFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to No simple set interface connected.</summary>
        internal static string NoSimpleSetInterfaceConnected {
            get { return ResourceManager.GetString("NoSimpleSetInterfaceConnected", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to On warnings.</summary>
        internal static string OnWarnings {
            get { return ResourceManager.GetString("OnWarnings", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Parameter combination not recommended.</summary>
        internal static string ParameterCombinationNotRecommended {
            get { return ResourceManager.GetString("ParameterCombinationNotRecommended", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Parameter missing.</summary>
        internal static string ParameterMissing {
            get { return ResourceManager.GetString("ParameterMissing", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Rolling log file.</summary>
        internal static string RollingLogFile {
            get { return ResourceManager.GetString("RollingLogFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Schedule execution not supported for protocol.</summary>
        internal static string ScheduleExecutionNotSupportedForProtocol {
            get { return ResourceManager.GetString("ScheduleExecutionNotSupportedForProtocol", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Skip feature configurations.</summary>
        internal static string SkipFeatureConfigurations {
            get { return ResourceManager.GetString("SkipFeatureConfigurations", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Skip schedule configurations.</summary>
        internal static string SkipScheduleConfigurations {
            get { return ResourceManager.GetString("SkipScheduleConfigurations", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Specified interface not connected.</summary>
        internal static string SpecifiedInterfaceNotConnected {
            get { return ResourceManager.GetString("SpecifiedInterfaceNotConnected", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to State machine execution end.</summary>
        internal static string StateMachineExecutionEnd {
            get { return ResourceManager.GetString("StateMachineExecutionEnd", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Trial period expired.</summary>
        internal static string TrialPeriodExpired {
            get { return ResourceManager.GetString("TrialPeriodExpired", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Trial period warning.</summary>
        internal static string TrialPeriodWarning {
            get { return ResourceManager.GetString("TrialPeriodWarning", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Unknown data logging file generation frequency.</summary>
        internal static string UnknownDataLoggingFileGenerationFrequency {
            get { return ResourceManager.GetString("UnknownDataLoggingFileGenerationFrequency", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Unknown verbosity level.</summary>
        internal static string UnknownVerbosityLevel {
            get { return ResourceManager.GetString("UnknownVerbosityLevel", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Using write and verify.</summary>
        internal static string UsingWriteAndVerify {
            get { return ResourceManager.GetString("UsingWriteAndVerify", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Using write without verify.</summary>
        internal static string UsingWriteWithoutVerify {
            get { return ResourceManager.GetString("UsingWriteWithoutVerify", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Wrong supported devices file.</summary>
        internal static string WrongSupportedDevicesFile {
            get { return ResourceManager.GetString("WrongSupportedDevicesFile", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Wrong workflow file.</summary>
        internal static string WrongWorkflowFile {
            get { return ResourceManager.GetString("WrongWorkflowFile", resourceCulture); }
        }
    }
}
