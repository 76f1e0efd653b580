namespace NfcCommunication {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NfcCommunication.Strings", typeof(Strings).Assembly);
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
		///   Looks up a localized string similar to Invalid response.
		/// </summary>
		internal static string ApplicationVersionInvalidResponse {
			get {
				return ResourceManager.GetString("ApplicationVersionInvalidResponse", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to No response.
		/// </summary>
		internal static string ApplicationVersionNoResponse {
			get {
				return ResourceManager.GetString("ApplicationVersionNoResponse", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Null reference.
		/// </summary>
		internal static string ApplicationVersionNullReference {
			get {
				return ResourceManager.GetString("ApplicationVersionNullReference", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Operation not implemented.
		/// </summary>
		internal static string ApplicationVersionOperationNotImplemented {
			get {
				return ResourceManager.GetString("ApplicationVersionOperationNotImplemented", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to The NFC communication layer does not send this message type..
		/// </summary>
		internal static string CommLayerSendErrorNotImplemented {
			get {
				return ResourceManager.GetString("CommLayerSendErrorNotImplemented", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to NFC.
		/// </summary>
		internal static string DEVICE_NFC_VERSION_FMT {
			get {
				return ResourceManager.GetString("DEVICE_NFC_VERSION_FMT", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to {0}.{1}.
		/// </summary>
		internal static string DEVICE_VERSION_FMT {
			get {
				return ResourceManager.GetString("DEVICE_VERSION_FMT", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to The device is not an NFC device..
		/// </summary>
		internal static string ERR_NFC_PROTOCOL_TYPE {
			get {
				return ResourceManager.GetString("ERR_NFC_PROTOCOL_TYPE", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to The dirty byte of index {0} cannot be negative..
		/// </summary>
		internal static string IndexCannotBeNegative0 {
			get {
				return ResourceManager.GetString("IndexCannotBeNegative0", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Place the device.
		/// </summary>
		internal static string InitializationHeader {
			get {
				return ResourceManager.GetString("InitializationHeader", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Place the device on the NFC reader..
		/// </summary>
		internal static string InitializationText {
			get {
				return ResourceManager.GetString("InitializationText", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Interface.
		/// </summary>
		internal static string InterfaceGroupParent {
			get {
				return ResourceManager.GetString("InterfaceGroupParent", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Interfaces.
		/// </summary>
		internal static string InterfaceSettings {
			get {
				return ResourceManager.GetString("InterfaceSettings", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Interface.
		/// </summary>
		internal static string SettingsGroupParent {
			get {
				return ResourceManager.GetString("SettingsGroupParent", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Interfaces.
		/// </summary>
		internal static string SettingsList {
			get {
				return ResourceManager.GetString("SettingsList", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Interfaces.
		/// </summary>
		internal static string SettingsListValue {
			get {
				return ResourceManager.GetString("SettingsListValue", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to No port available.
		/// </summary>
		internal static string SettingsNoPortAvail {
			get {
				return ResourceManager.GetString("SettingsNoPortAvail", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to  (sniffing not available).
		/// </summary>
		internal static string SniffingLabel {
			get {
				return ResourceManager.GetString("SniffingLabel", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to address below {0}.
		/// </summary>
		internal static string formatBorders {
			get {
				return ResourceManager.GetString("formatBorders", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to no header address of the memory bank.
		/// </summary>
		internal static string noValidAddressForSpecificMb {
			get {
				return ResourceManager.GetString("noValidAddressForSpecificMb", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to The value is outside the allowed borders: {0}.
		/// </summary>
		internal static string valueIsOutsideAllowedBorders {
			get {
				return ResourceManager.GetString("valueIsOutsideAllowedBorders", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to vc.
		/// </summary>
		internal static string vc {
			get {
				return ResourceManager.GetString("vc", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to vd.
		/// </summary>
		internal static string vd {
			get {
				return ResourceManager.GetString("vd", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to vh.
		/// </summary>
		internal static string vh {
			get {
				return ResourceManager.GetString("vh", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to vm.
		/// </summary>
		internal static string vm {
			get {
				return ResourceManager.GetString("vm", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to vo.
		/// </summary>
		internal static string vo {
			get {
				return ResourceManager.GetString("vo", resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to vv.
		/// </summary>
		internal static string vv {
			get {
				return ResourceManager.GetString("vv", resourceCulture);
			}
		}
	}
}
