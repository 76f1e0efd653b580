namespace Utility {


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Utility.Strings", typeof(Strings).Assembly);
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

        internal static string ConnectionCheckInvalidProxySettings {
            get {
                return ResourceManager.GetString("ConnectionCheckInvalidProxySettings", resourceCulture);
            }
        }

        internal static string ConversionToUIntBigEndianBytesLength {
            get {
                return ResourceManager.GetString("ConversionToUIntBigEndianBytesLength", resourceCulture);
            }
        }

        internal static string ConvertUnsignedLongToBcdArrayLengthLessThan {
            get {
                return ResourceManager.GetString("ConvertUnsignedLongToBcdArrayLengthLessThan", resourceCulture);
            }
        }

        internal static string EmptyArgument {
            get {
                return ResourceManager.GetString("EmptyArgument", resourceCulture);
            }
        }

        internal static string FormatExceptionConvertByte {
            get {
                return ResourceManager.GetString("FormatExceptionConvertByte", resourceCulture);
            }
        }

        internal static string NotEvenNumberOfHexadecimals {
            get {
                return ResourceManager.GetString("NotEvenNumberOfHexadecimals", resourceCulture);
            }
        }

        internal static string ToIntParamName {
            get {
                return ResourceManager.GetString("ToIntParamName", resourceCulture);
            }
        }

        internal static string ToShortParamName {
            get {
                return ResourceManager.GetString("ToShortParamName", resourceCulture);
            }
        }

        internal static string ToUShortParamName {
            get {
                return ResourceManager.GetString("ToUShortParamName", resourceCulture);
            }
        }
    }
}
