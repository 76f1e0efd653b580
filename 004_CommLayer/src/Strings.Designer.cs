namespace CommLayer {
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
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CommLayer.Strings", typeof(Strings).Assembly);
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

		internal static string LocalizedTextD {
			get {
				return ResourceManager.GetString("LocalizedTextD", resourceCulture);
			}
		}

		internal static string LocalizedTextG {
			get {
				return ResourceManager.GetString("LocalizedTextG", resourceCulture);
			}
		}

		internal static string LocalizedTextH {
			get {
				return ResourceManager.GetString("LocalizedTextH", resourceCulture);
			}
		}

		internal static string LocalizedTextJ {
			get {
				return ResourceManager.GetString("LocalizedTextJ", resourceCulture);
			}
		}

		internal static string LocalizedTextK {
			get {
				return ResourceManager.GetString("LocalizedTextK", resourceCulture);
			}
		}

		internal static string LocalizedTextL {
			get {
				return ResourceManager.GetString("LocalizedTextL", resourceCulture);
			}
		}

		internal static string LocalizedTextM {
			get {
				return ResourceManager.GetString("LocalizedTextM", resourceCulture);
			}
		}
	}
}
