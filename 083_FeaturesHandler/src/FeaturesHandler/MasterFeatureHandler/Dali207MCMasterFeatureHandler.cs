/*
 * Decides how each selected feature is read, written, verified or reset, with special handling for
 * the multi-channel feature. GetFeatureInfosToHandle puts that feature first, and
 * HandleNextFeatureInfo dispatches on Status to the feature's data handler. When that feature is
 * written with a partial write pending, its settings are read again first. For that read, its
 * ReadDone event goes to Dali207MCReadDone instead of CommunicationDone; that handler restores the
 * subscription and then writes. The private overload picks between a plain write and a write with
 * verification.
 */
using FeatureDali207MC;
using FeatureGenerics;
using System.Collections.Generic;
using System.Linq;

namespace FeaturesHandler.MasterFeatureHandler
{
    public class Dali207MCMasterFeatureHandler : MasterFeatureHandlerBase
    {
        /// <summary>
        /// Feature whose ReadDone subscription is swapped for the reread, kept so Dali207MCReadDone
        /// can swap it back.
        /// </summary>
        private IFeatureInfo _dali207MCFeatureInfo;

        protected override IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false)
        {

            // Keeps only selected features, dropping written ones or software-only ones when the
            // matching flag is set. The descending sort on a true/false key moves the
            // multi-channel feature to the front, and because the sort is stable the rest keep
            // their order.
            return FeatureInfos.Where(f =>
                    (!ignoreWrittenFeatures || !f.IsWrittenToDevice) && (!ignoreSoftwareOnlyFeatures || !f.IsSoftwareOnlyFeature)
                    ? f.Selected
                    : false)
                .OrderByDescending(f => f.FeatureSettings.FeatureId == Utility.FeatureSet.Dali207MC.FeatureId);
        }

        protected override void HandleNextFeatureInfo(LinkedListNode<IFeatureInfo> feature)
        {
            // A node without a value starts no operation.
            if (feature.Value == null)
            {
                return;
            }

            var current = feature.Value;

            CurrentFeatureInfoHandled = current;

            // Reading starts a read.
            if (Status == CommLayerInterface.ReadWriteStatus.Reading)
            {
                current.DataHandlerFacade.Read();
                return;
            }

            // These three statuses all write; the overload below decides whether verification is
            // added.
            if (Status == CommLayerInterface.ReadWriteStatus.WritingAndVerifying || Status == CommLayerInterface.ReadWriteStatus.Recovering || Status == CommLayerInterface.ReadWriteStatus.Writing)
            {
                //DALI207state is also updated DALI207MC. Only the information in the DALI207MC control should be taken into account.
                if (current.FeatureSettings.FeatureId != Utility.FeatureSet.Dali207MC.FeatureId || FeatureInfos.Any(f => f.FeatureSettings.FeatureId == Utility.FeatureSet.Dali207MC.FeatureId) == false)
                {
                    HandleNextFeatureInfo(current);
                    return;
                }

                var vm = (Dali207MCViewModel)CurrentFeatureInfoHandled.ViewModel;

                if (vm.IsPartialWrite)
                {
                    // A partial write of the multi-channel feature first rereads its settings.
                    // ReadDone is moved from CommunicationDone to the local handler for that one
                    // read.
                    _dali207MCFeatureInfo = FeatureInfos.First(f => f.FeatureSettings.FeatureId == Utility.FeatureSet.Dali207MC.FeatureId);
                    // Taking CommunicationDone off means the reread's result reaches only
                    // Dali207MCReadDone and is not reported as finished communication.
                    _dali207MCFeatureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                    _dali207MCFeatureInfo.DataHandlerFacade.ReadDone += Dali207MCReadDone;
                    _dali207MCFeatureInfo.DataHandlerFacade.Read();
                    return;
                }

                vm.IsPartialWrite = false;

                HandleNextFeatureInfo(current);
                return;
            }

            if (Status == CommLayerInterface.ReadWriteStatus.Verifying)
            {
                current.DataHandlerFacade.Verify();
                return;
            }

            // Any status not matched above starts no operation.
            if (Status == CommLayerInterface.ReadWriteStatus.Resetting)
            {
                current.DataHandlerFacade.Reset();
            }
        }

        protected override void InvokeViewModelChanges()
        {
            base.InvokeViewModelChanges();
        }

        private void Dali207MCReadDone(object sender, ResultEventArgs e)
        {
            // The original subscription is restored before the result is checked, so later reads
            // and the failure path both report to CommunicationDone.
            _dali207MCFeatureInfo.DataHandlerFacade.ReadDone -= Dali207MCReadDone;
            _dali207MCFeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;

            if (e.Success != FeatureGenerics.Success.True)
            {
                CommunicationDone(this, e);
                return;
            }

            var current = (Dali207MCViewModel)CurrentFeatureInfoHandled.ViewModel;

            // Clearing the flag before writing keeps a later pass over this feature from starting
            // the reread again.
            current.IsPartialWrite = false;

            HandleNextFeatureInfo(CurrentFeatureInfoHandled);
        }

        private void HandleNextFeatureInfo(IFeatureInfo featureInfo)
        {
            // Under plain Writing a plain write is done even if verification or
            // recovery is active.
            if (Status != CommLayerInterface.ReadWriteStatus.Writing
                && (WriteAndVerify
                    || RecoveryExecuting))
            {
                // Example: Status Recovering with RecoveryExecuting true leads to WriteAndVerify,
                // while Status WritingAndVerifying with both flags false leads to a plain Write.
                featureInfo.DataHandlerFacade.WriteAndVerify();
                return;
            }

            featureInfo.DataHandlerFacade.Write();
        }
    }
}
