using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureCodedLightInjector
{
    public class FeatureCodedLightInjector : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.CodedLightInjector.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if (scriptId == StringLookup.ph(32212))
            {
                return new CodedLightInjectorDevice(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            return new CodedLightInjectorViewModel(FeatureSet.CodedLightInjector.FeatureId, FeatureSet.CodedLightInjector.ShortName, featureVersion, null);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CodedLightInjectorHandler(viewModel);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    internal class Strings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FeatureCodedLightInjector.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo ResourceCulture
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

        internal static string AbsRelDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_AbsRel", resourceCulture);
            }
        }

        internal static string CodedLightDataDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_CodedLightData", resourceCulture);
            }
        }

        internal static string ReservedText
        {
            get
            {
                return ResourceManagerInstance.GetString(StringLookup.ph(32066), resourceCulture);
            }
        }

        internal static string CrcPreloadValueDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_CrcPreloadValue", resourceCulture);
            }
        }

        internal static string DataLengthDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_DataLength", resourceCulture);
            }
        }

        internal static string ImiDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_Imi", resourceCulture);
            }
        }

        internal static string IpiDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_Ipi", resourceCulture);
            }
        }

        internal static string ModulationDepthDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_ModulationDepth", resourceCulture);
            }
        }

        internal static string SymbolRateDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_SymbolRate", resourceCulture);
            }
        }

        internal static string UseCrcDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_UseCrc", resourceCulture);
            }
        }

        internal static string UseRandomDataDescription
        {
            get
            {
                return ResourceManagerInstance.GetString("CodedLightViewModelData_UseRandomData", resourceCulture);
            }
        }
    }
}
