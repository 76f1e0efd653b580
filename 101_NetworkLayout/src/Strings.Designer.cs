using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace NetworkLayout {
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Strings {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Strings() {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager CachedResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NetworkLayout.Strings", typeof(Strings).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo ResourceCulture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static string LocalizedTextOo {
			get {
				return CachedResourceManager.GetString("NullAddress", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOp {
			get {
				return CachedResourceManager.GetString("Read", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOq {
			get {
				return CachedResourceManager.GetString("Write", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOs {
			get {
				return CachedResourceManager.GetString("AvaterNetwork", resourceCulture);
			}
		}
		
		internal static string DeviceTypeColumnLabel {
			get {
				return CachedResourceManager.GetString("OperationCode", resourceCulture);
			}
		}
		
		internal static string DeviceIdentifierColumnLabel {
			get {
				return CachedResourceManager.GetString("NodeIdentifier", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOv {
			get {
				return CachedResourceManager.GetString("NodeType", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOw {
			get {
				return CachedResourceManager.GetString("Undefined", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOx {
			get {
				return CachedResourceManager.GetString("Command", resourceCulture);
			}
		}
		
		internal static string FirmwareVersionColumnLabel {
			get {
				return CachedResourceManager.GetString("NsFirmwareVersion", resourceCulture);
			}
		}
		
		internal static string LocalizedTextOz {
			get {
				return CachedResourceManager.GetString("BaseBoardMainFirmwareVersion", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPa {
			get {
				return CachedResourceManager.GetString("BaseBoardSubFirmwareVersion", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPb {
			get {
				return CachedResourceManager.GetString("BrightnessSensor", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPc {
			get {
				return CachedResourceManager.GetString("SirenSpeaker", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPd {
			get {
				return CachedResourceManager.GetString("Sw1Led", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPe {
			get {
				return CachedResourceManager.GetString("Sw2Led", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPf {
			get {
				return CachedResourceManager.GetString("Sw3Led", resourceCulture);
			}
		}
		
		internal static string TwelveNumberedCodeColumnLabel {
			get {
				return CachedResourceManager.GetString("NfcIDm", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPh {
			get {
				return CachedResourceManager.GetString("B_SysEv_NoReaction", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPi {
			get {
				return CachedResourceManager.GetString("B_SysEv_Signal", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPj {
			get {
				return CachedResourceManager.GetString("B_SysEv_ForwardingLtoR", resourceCulture);
			}
		}
		
		internal static string LocalizedTextPk {
			get {
				return CachedResourceManager.GetString("B_SysEv_ForwardingRtoL", resourceCulture);
			}
		}
		
		internal static string NetworkName {
			get {
				return CachedResourceManager.GetString("NetworkName", resourceCulture);
			}
		}
		
		internal static string DeviceNode_V {
			get {
				return CachedResourceManager.GetString("DeviceNode_V", resourceCulture);
			}
		}
		
		internal static string SystemAttributeName {
			get {
				return CachedResourceManager.GetString("SystemAttributeName", resourceCulture);
			}
		}
		
		internal static string ValueName {
			get {
				return CachedResourceManager.GetString("ValueName", resourceCulture);
			}
		}
	}
}
