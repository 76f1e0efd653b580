namespace FeatureClo {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureClo.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule needs at least one scene.
        /// </summary>
        public static string CLOIncorrectScene {
            get {
                return ResourceManager.GetString("CLOIncorrectScene", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene {0}: the first scene must start at 0 working hours.
        /// </summary>
        public static string CLOIncorrectWorkingHours0 {
            get {
                return ResourceManager.GetString("CLOIncorrectWorkingHours0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene {0}: working hours must not be lower than those of the previous scene. .
        /// </summary>
        public static string CLOIncorrectWorkingHoursHigher {
            get {
                return ResourceManager.GetString("CLOIncorrectWorkingHoursHigher", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene {0}: a scene at the same working hours as the previous scene must have the same dim level. .
        /// </summary>
        public static string CLOIncorrectWorkingHoursSame {
            get {
                return ResourceManager.GetString("CLOIncorrectWorkingHoursSame", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule on the device is not a CLO Lite schedule.
        /// </summary>
        public static string CLOLiteIncorrectSchedule {
            get {
                return ResourceManager.GetString("CLOLiteIncorrectSchedule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot copy view models, because they are not from the same type.
        /// </summary>
        public static string CantCopy {
            get {
                return ResourceManager.GetString("CantCopy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        public static string CloHidResetReadableName {
            get {
                return ResourceManager.GetString("CloHidResetReadableName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initial power level.
        /// </summary>
        public static string CloLiteInitialPowerLevelReadableName {
            get {
                return ResourceManager.GetString("CloLiteInitialPowerLevelReadableName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximum working hours.
        /// </summary>
        public static string CloLiteMaximumWorkingHoursReadableName {
            get {
                return ResourceManager.GetString("CloLiteMaximumWorkingHoursReadableName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule needs at least one scene.
        /// </summary>
        public static string CloNotEnoughScenes {
            get {
                return ResourceManager.GetString("CloNotEnoughScenes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene.
        /// </summary>
        public static string CloSceneReadableName {
            get {
                return ResourceManager.GetString("CloSceneReadableName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule read from the device is incomplete.
        /// </summary>
        public static string CloScheduleIncomplete {
            get {
                return ResourceManager.GetString("CloScheduleIncomplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The schedule holds more than {0} scenes.
        /// </summary>
        public static string CloTooManyScenes {
            get {
                return ResourceManager.GetString("CloTooManyScenes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Working hours must be a multiple of the step size .
        /// </summary>
        public static string StepSize {
            get {
                return ResourceManager.GetString("StepSize", resourceCulture);
            }
        }
    }
}
