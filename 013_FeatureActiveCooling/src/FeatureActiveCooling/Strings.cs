using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace FeatureActiveCooling
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal class Strings
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;
		internal Strings()
		{
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManagerInstance
		{
			get
			{
				if (Strings.resourceMan == null)
				{
					ResourceManager resourceManager = new ResourceManager(LocalizedTextLookup.my(16540), typeof(Strings).Assembly);
					Strings.resourceMan = resourceManager;
				}
				return Strings.resourceMan;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo ResourceCulture
		{
			get
			{
				return Strings.resourceCulture;
			}
			set
			{
				Strings.resourceCulture = value;
			}
		}
		internal static string LocalizedTextOne
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16639), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextTwo
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16604), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextThree
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16695), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextFour
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16746), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextFive
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16707), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextSix
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16830), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextSeven
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16796), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextEight
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16880), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextNine
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(16855), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextTen
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(17934), Strings.resourceCulture);
			}
		}
		internal static string LocalizedTextEleven
		{
			get
			{
				return Strings.ResourceManagerInstance.GetString(LocalizedTextLookup.my(18042), Strings.resourceCulture);
			}
		}
	}
}
