namespace FeatureCodedMains.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureCodedMains.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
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
        ///   Looks up a localized string similar to The other model is not of type CodedMainsViewModelData.
        /// </summary>
        internal static string ArgumentExceptionAnotherModelIsNotOfType_CodedMainsViewModelData_ {
            get {
                return ResourceManager.GetString("ArgumentExceptionAnotherModelIsNotOfType_CodedMainsViewModelData_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Override.
        /// </summary>
        internal static string LabelOverride {
            get {
                return ResourceManager.GetString("LabelOverride", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fade time.
        /// </summary>
        internal static string LabelFadeTime {
            get {
                return ResourceManager.GetString("LabelFadeTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fast fade time.
        /// </summary>
        internal static string LabelFastFadeTime {
            get {
                return ResourceManager.GetString("LabelFastFadeTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fallback detection time.
        /// </summary>
        internal static string LabelFallbackDetectionTime {
            get {
                return ResourceManager.GetString("LabelFallbackDetectionTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Power-on level.
        /// </summary>
        internal static string LabelPowerOnLevel {
            get {
                return ResourceManager.GetString("LabelPowerOnLevel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 0.
        /// </summary>
        internal static string LabelScene0 {
            get {
                return ResourceManager.GetString("LabelScene0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 1.
        /// </summary>
        internal static string LabelScene1 {
            get {
                return ResourceManager.GetString("LabelScene1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 2.
        /// </summary>
        internal static string LabelScene2 {
            get {
                return ResourceManager.GetString("LabelScene2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 3.
        /// </summary>
        internal static string LabelScene3 {
            get {
                return ResourceManager.GetString("LabelScene3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 4.
        /// </summary>
        internal static string LabelScene4 {
            get {
                return ResourceManager.GetString("LabelScene4", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 5.
        /// </summary>
        internal static string LabelScene5 {
            get {
                return ResourceManager.GetString("LabelScene5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 6.
        /// </summary>
        internal static string LabelScene6 {
            get {
                return ResourceManager.GetString("LabelScene6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 7.
        /// </summary>
        internal static string LabelScene7 {
            get {
                return ResourceManager.GetString("LabelScene7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 8.
        /// </summary>
        internal static string LabelScene8 {
            get {
                return ResourceManager.GetString("LabelScene8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 9.
        /// </summary>
        internal static string LabelScene9 {
            get {
                return ResourceManager.GetString("LabelScene9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 10.
        /// </summary>
        internal static string LabelScene10 {
            get {
                return ResourceManager.GetString("LabelScene10", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 11.
        /// </summary>
        internal static string LabelScene11 {
            get {
                return ResourceManager.GetString("LabelScene11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scene 12.
        /// </summary>
        internal static string LabelScene12 {
            get {
                return ResourceManager.GetString("LabelScene12", resourceCulture);
            }
        }
    }
}
