using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace FeatureMinDimLevel1To10V
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), DebuggerNonUserCode]
	internal class Strings
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Strings()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceStore
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager(StringLookup.LookupString(31568), typeof(Strings).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo ResourceCulture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string MinDimLevelTitle
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31665), Strings.resourceCulture);
			}
		}

		internal static string MinDimLevelDescription
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31661), Strings.resourceCulture);
			}
		}

		internal static string CurveSelectionLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31739), Strings.resourceCulture);
			}
		}

		internal static string CurrentLevelLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31703), Strings.resourceCulture);
			}
		}

		internal static string MinimumLevelLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(30750), Strings.resourceCulture);
			}
		}

		internal static string MaximumLevelLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(30832), Strings.resourceCulture);
			}
		}

		internal static string DimToOffLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(30790), Strings.resourceCulture);
			}
		}

		internal static string FastFadeLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(30868), Strings.resourceCulture);
			}
		}

		internal static string FadeOnFadeOffLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(30950), Strings.resourceCulture);
			}
		}

		internal static string DimOffThresholdLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31027), Strings.resourceCulture);
			}
		}

		internal static string DimOffEnabledLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(30987), Strings.resourceCulture);
			}
		}

		internal static string EnabledLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31093), Strings.resourceCulture);
			}
		}

		internal static string DefaultLevelLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31056), Strings.resourceCulture);
			}
		}

		internal static string DefaultCurveLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31041), Strings.resourceCulture);
			}
		}

		internal static string Linear1To8VCurveName
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31167), Strings.resourceCulture);
			}
		}

		internal static string Log1To8VCurveName
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31136), Strings.resourceCulture);
			}
		}

		internal static string ReversedLinear1To9VCurveName
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31126), Strings.resourceCulture);
			}
		}

		internal static string Linear1To9VCurveName
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31230), Strings.resourceCulture);
			}
		}

		internal static string CurvedCurveName
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31202), Strings.resourceCulture);
			}
		}

		internal static string MinimumCurrentLevelLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31185), Strings.resourceCulture);
			}
		}

		internal static string MaximumCurrentLevelLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(31183), Strings.resourceCulture);
			}
		}

		internal static string ProductNameLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(32316), Strings.resourceCulture);
			}
		}

		internal static string ProductDescriptionLabel
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(32288), Strings.resourceCulture);
			}
		}

		internal static string ReversedLinear0To5VCurveName
		{
			get
			{
				return Strings.ResourceStore.GetString(StringLookup.LookupString(32287), Strings.resourceCulture);
			}
		}
	}
}
