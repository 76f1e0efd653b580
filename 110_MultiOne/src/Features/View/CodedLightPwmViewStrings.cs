using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace MultiOne.Features.View
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class CodedLightPwmViewStrings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("MultiOne.Features.View.CodedLightPwmViewStrings", typeof(CodedLightPwmViewStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        internal static string CalibratedLedCurrentUnit
        {
            get
            {
                return ResourceManager.GetString("CalibratedLedCurrentUnit", resourceCulture);
            }
        }

        internal static string CaliLedCurrent
        {
            get
            {
                return ResourceManager.GetString("CaliLedCurrent", resourceCulture);
            }
        }

        internal static string ConfigData
        {
            get
            {
                return ResourceManager.GetString("ConfigData", resourceCulture);
            }
        }

        internal static string ConfigName
        {
            get
            {
                return ResourceManager.GetString("ConfigName", resourceCulture);
            }
        }

        internal static string ConfigUnit
        {
            get
            {
                return ResourceManager.GetString("ConfigUnit", resourceCulture);
            }
        }

        internal static string DutyCycle100Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle100Percent", resourceCulture);
            }
        }

        internal static string DutyCycle10Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle10Percent", resourceCulture);
            }
        }

        internal static string DutyCycle20Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle20Percent", resourceCulture);
            }
        }

        internal static string DutyCycle30Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle30Percent", resourceCulture);
            }
        }

        internal static string DutyCycle40Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle40Percent", resourceCulture);
            }
        }

        internal static string DutyCycle50Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle50Percent", resourceCulture);
            }
        }

        internal static string DutyCycle60Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle60Percent", resourceCulture);
            }
        }

        internal static string DutyCycle70Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle70Percent", resourceCulture);
            }
        }

        internal static string DutyCycle80Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle80Percent", resourceCulture);
            }
        }

        internal static string DutyCycle90Percent
        {
            get
            {
                return ResourceManager.GetString("DutyCycle90Percent", resourceCulture);
            }
        }

        internal static string DutyCycleUnit
        {
            get
            {
                return ResourceManager.GetString("DutyCycleUnit", resourceCulture);
            }
        }

        internal static string OffsetToMinusH
        {
            get
            {
                return ResourceManager.GetString("OffsetToMinusH", resourceCulture);
            }
        }

        internal static string OffsetToMinusOne
        {
            get
            {
                return ResourceManager.GetString("OffsetToMinusOne", resourceCulture);
            }
        }

        internal static string OffsetToPlusH
        {
            get
            {
                return ResourceManager.GetString("OffsetToPlusH", resourceCulture);
            }
        }

        internal static string OffsetToPlusOne
        {
            get
            {
                return ResourceManager.GetString("OffsetToPlusOne", resourceCulture);
            }
        }

        internal static string OffsetToZero
        {
            get
            {
                return ResourceManager.GetString("OffsetToZero", resourceCulture);
            }
        }

        internal static string ReferenceVoltageUnit
        {
            get
            {
                return ResourceManager.GetString("ReferenceVoltageUnit", resourceCulture);
            }
        }

        internal static string RefVol
        {
            get
            {
                return ResourceManager.GetString("RefVol", resourceCulture);
            }
        }

        internal CodedLightPwmViewStrings()
        {
        }
    }
}
