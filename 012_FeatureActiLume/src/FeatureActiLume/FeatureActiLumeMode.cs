/*
 * Plugs the ActiLume mode feature into the generic feature framework by handing out a
 * read-configuration script, a view model built from an untyped parameters object, and a data
 * handler bound to that view model. The script and the view model both need a non-null parameters
 * object, and return null without one. The data handler expects the view model this plugin
 * created.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureActiLume.DataHandler;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureActiLume
{
    public class FeatureActiLumeMode : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.ActiLumeMode.FeatureId;

        public FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            if ((dynamic)specialParametersObject == null) return null;

            switch (scriptId)
            {
                case FeatureScriptIdConstants.IdReadConfiguration:
                    // The parameters object is passed as dynamic, so the constructor overload is
                    // picked at runtime from its actual type.
                    return new ActiLumeModeFeature(commManager, (dynamic)specialParametersObject);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null,
            string readableName = null, object specialParametersObject = null)
        {
            if ((dynamic)specialParametersObject == null) return null;

            // The parameters object is untyped, so a missing ProfileId or FullFunctionality member
            // surfaces at runtime as a binder exception.
            try
            {
                // ProfileId is read twice: once as a required int and once as a nullable int for
                // the last argument.
                return new ActiLumeModeViewModel(
                    FeatureSet.ActiLumeMode.FeatureId, FeatureSet.ActiLumeMode.ShortName,
                    (int)((dynamic)specialParametersObject).ProfileId,
                    (bool)((dynamic)specialParametersObject).FullFunctionality, featureVersion,
                    (int?)((dynamic)specialParametersObject).ProfileId);
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return null;
            }
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
            NetworkNodeBinder.ApplyNetworkNode(properties, viewModel, readNode);
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            // The as cast turns a view model of any other type into null before it reaches the
            // handler.
            return new ActiLumeModeDataHandler(viewModel as ActiLumeModeViewModel);
        }
    }
}
