/*
 * Plugin entry point for the ALO feature, which the host uses to get its command scripts, view
 * model and data handler. Device properties are applied to a view model through
 * AloPropertyApplier. Every member takes its feature id and name from FeatureSet.Alo, not from the
 * caller's arguments.
 */
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;

namespace FeatureAlo
{
    public class FeatureAlo : IFeaturePlugin
    {
        #region IFeaturePlugin

        public string FeatureId => FeatureSet.Alo.FeatureId;

        public FeatureScript GetScript(
            string scriptId,
            ICommunicationManager commManager,
            object specialParametersObject = null
            )
        {
            // Script ids are matched exactly and are case-sensitive. Any other id, including null,
            // returns null rather than throwing, so callers must check the result.
            if (scriptId == "AloScript")
            {
                return new AloCommandScript(commManager);
            }
            else if (scriptId == "UnconfigureAloScript")
            {
                return new AloLockedWriteScript(commManager);
            }
            else if (scriptId == "AocPwmScript")
            {
                return new AloPwmScriptV1(commManager);
            }
            else
            {
                return null;
            }
        }

        public FeatureViewModel GetViewModel(
            int featureVersion,
            string featureId = null,
            string readableName = null,
            object specialParametersObject = null
            )
        {
            // The featureId, readableName and specialParametersObject arguments are ignored. The
            // model always gets the ALO id and short name.
            return new AloViewModel(
                FeatureSet.Alo.FeatureId,
                FeatureSet.Alo.ShortName,
                featureVersion
                );
        }

        public void InitializeViewModel(
            IDeviceProperties properties,
            FeatureViewModel viewModel,
            NetworkNode readNode = null
            )
        {
            // Throws when viewModel is null or is not an AloViewModelData. readNode is not used.
            AloPropertyApplier.ApplyDeviceProperties(properties, viewModel);
        }

        public FeatureDataHandlerBase GetDataHandler(
            FeatureViewModel viewModel,
            IFeatures featureSet = null,
            PrivilegesData privilegesData = null
            )
        {
            // The `as` cast gives the handler null when the model is not an AloViewModel.
            return new AloDataHandler(viewModel as AloViewModel);
        }

        #endregion
    }
}
