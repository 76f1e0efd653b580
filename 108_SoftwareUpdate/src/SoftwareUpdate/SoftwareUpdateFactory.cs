/*
 * Builds a software update executor for a network root node, and returns null for any node whose
 * protocol type is not Dali. For Dali it creates one view model with the root node as its
 * broadcast node, then wires it into a Dali data handler that carries a Dali script, and into an
 * executor that also gets an ORP strategy and the caller's cancellation token. The script and the
 * strategy are both built on the CommunicationManager singleton.
 */
using FeatureSoftwareUpdateDali;
using NetworkLayout;
using SecurityInterface;
using SoftwareUpdateInterface;
using System;
using System.Threading;

namespace SoftwareUpdate
{
    public static class SoftwareUpdateFactory
    {
        public static ISoftwareUpdateExecutor CreateSoftwareUpdateExecutor(CancellationToken cancellationToken, NetworkNode rootNode)
        {
            ISoftwareUpdateExecutor executor = null;
            ProtocolType protocolType = 0;
            IOrpStrategy orpStrategy = null;
            FeatureGenerics.Interfaces.IFeatureScript script = null;
            SoftwareUpdateDaliDataHandler dataHandlerDali = null;
            SoftwareUpdateViewModel softwareUpdateViewModel = new SoftwareUpdateViewModel()
            {
                BroadCastNode = rootNode,
            };

            protocolType = rootNode.Type;

            if (protocolType != ProtocolType.Dali)
            {
                return null;
            }

            orpStrategy = Security.Factory.OemProtectionStrategyFactory.GetOrpStrategy(CommLayer.CommunicationManager.Instance);

            script = new SoftwareUpdateDaliScript(CommLayer.CommunicationManager.Instance);
            // The data handler and the executor receive the same view model instance.
            dataHandlerDali = new SoftwareUpdateDaliDataHandler(softwareUpdateViewModel) { Script = script };
            executor = new SoftwareUpdateDaliExecutor(softwareUpdateViewModel, dataHandlerDali, orpStrategy, cancellationToken);

            return executor;
        }
    }
}
