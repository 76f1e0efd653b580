using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace FeatureDali102
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal class Strings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Strings()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager CachedResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					ResourceManager resourceManager = new ResourceManager("FeatureDali102.Strings", typeof(Strings).Assembly);
					resourceMan = resourceManager;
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

		internal static string LocalizedText01 => CachedResourceManager.GetString("Dali102_Label", resourceCulture);

		internal static string LocalizedText02 => CachedResourceManager.GetString("Dali102_UI_DimmingLevel", resourceCulture);

		internal static string LocalizedText03 => CachedResourceManager.GetString("Dali102_Control_ActiveLevel", resourceCulture);

		internal static string LocalizedText04 => CachedResourceManager.GetString("Dali102_UI_Description", resourceCulture);

		internal static string LocalizedText05 => CachedResourceManager.GetString("Dali102_ActivationSwitch_DescriptionWarning", resourceCulture);

		internal static string LocalizedText06 => CachedResourceManager.GetString("Dali102_ActivationSwitch_DescriptionWarning_Body", resourceCulture);

		internal static string LocalizedText07 => CachedResourceManager.GetString("Dali102_ActivationSwitch_Description", resourceCulture);

		internal static string LocalizedText08 => CachedResourceManager.GetString("Dali102_ActivationSwitch_Placeholder", resourceCulture);

		internal static string LocalizedText09 => CachedResourceManager.GetString("Dali102_FadeRate_HelpMenu", resourceCulture);

		internal static string LocalizedText10 => CachedResourceManager.GetString("Dali102_ExtendedFadeTimeMidX_Description", resourceCulture);

		internal static string LocalizedText11 => CachedResourceManager.GetString("Dali102_ExtendedFadeTimeMultiplier_HelpMenu", resourceCulture);

		internal static string LocalizedText12 => CachedResourceManager.GetString("Dali102_MaximumLevel_Description", resourceCulture);

		internal static string LocalizedText13 => CachedResourceManager.GetString("Dali102_MinimumLevel_Description", resourceCulture);

		internal static string LocalizedText14 => CachedResourceManager.GetString("Dali102_PowerOnLevel_Control", resourceCulture);

		internal static string LocalizedText15 => CachedResourceManager.GetString("Dali102_PowerOnLevel_Description", resourceCulture);

		internal static string LocalizedText16 => CachedResourceManager.GetString("Dali102_ValueDescriptions_25", resourceCulture);

		internal static string LocalizedText17 => CachedResourceManager.GetString("Dali102_ValueDescriptions_3", resourceCulture);

		internal static string LocalizedText18 => CachedResourceManager.GetString("Dali102_ValueDescriptions_4", resourceCulture);

		internal static string LocalizedText19 => CachedResourceManager.GetString("Dali102_UI_FadeOutTime_FadeRate_Description", resourceCulture);

		internal static string LocalizedText20 => CachedResourceManager.GetString("Dali102_UI_FadeOutTime_FadeRate_Label", resourceCulture);

		internal static string LocalizedText21 => CachedResourceManager.GetString("Dali102_UI_FadeOutTime_MidX_Description", resourceCulture);

		internal static string LocalizedText22 => CachedResourceManager.GetString("Dali102_UI_FadeOutTime_MidX_Label", resourceCulture);

		internal static string LocalizedText23 => CachedResourceManager.GetString("Dali102_UI_MaximumLevel_Description", resourceCulture);

		internal static string LocalizedText24 => CachedResourceManager.GetString("Dali102_UI_MaximumLevel_Label", resourceCulture);

		internal static string LocalizedText25 => CachedResourceManager.GetString("Dali102_UI_MinimumLevel_Description", resourceCulture);

		internal static string LocalizedText26 => CachedResourceManager.GetString("Dali102_UI_MinimumLevel_Label", resourceCulture);

		internal static string LocalizedText27 => CachedResourceManager.GetString("Dali102_UI_PowerOnLevel_Description", resourceCulture);

		internal static string LocalizedText28 => CachedResourceManager.GetString("Dali102_UI_PowerOnLevel_Label", resourceCulture);

		internal static string LocalizedText29 => CachedResourceManager.GetString("Dali102_UI_SystemFailureLevelDescription_Description", resourceCulture);

		internal static string LocalizedText30 => CachedResourceManager.GetString("Dali102_UI_SystemFailureLevel_Label", resourceCulture);

		internal static string LocalizedText31 => CachedResourceManager.GetString("Dali102_UI_ReportedStatus", resourceCulture);
	}
}
