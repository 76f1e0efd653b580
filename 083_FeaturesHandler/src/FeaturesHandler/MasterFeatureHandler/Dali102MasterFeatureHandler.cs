/*
 * Puts the feature whose id matches FeatureSet.Dali102 first among the selected features, then
 * reads, writes, verifies or resets each one according to the base handler's Status. If that
 * feature is being written and its view model requests a partial write, the device is read before
 * the write. For that read, ReadDone is taken from CommunicationDone and given to
 * PartialWriteReadDone. That handler restores CommunicationDone and either writes the feature or
 * forwards a failed read. The field and CurrentFeatureInfoHandled link the two steps, so neither
 * may change while the read is pending.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureDali102;
using FeatureGenerics;
using Utility;

namespace FeaturesHandler.MasterFeatureHandler
{
    /// <summary>Handles MasterFeatures and dependent slave features to control one or more features that has dependencies to a another feature.</summary>
    public class Dali102MasterFeatureHandler : MasterFeatureHandlerBase
    {
        /// <summary>
        /// Holds the facade owner whose ReadDone subscription was switched, so PartialWriteReadDone
        /// can switch it back.
        /// </summary>
        private IFeatureInfo _dali102FeatureInfo;

        /// <summary>Gets a list of all the FeatureInfos that should be handled.</summary>
        /// <param name="ignoreWrittenFeatures">Ignores the IsWrittenToDevice-flag of the features.</param>
        /// <param name="ignoreSoftwareOnlyFeatures">Ignores features that is marked with IsSoftwareOnlyFeature.</param>
        /// <returns>The IEnumerable, ordered so MasterFeatures are processed first.</returns>
        protected override IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(
            bool ignoreWrittenFeatures = false,
            bool ignoreSoftwareOnlyFeatures = false)
        {
            // The filter keeps selected features, dropping those already written or software-only
            // unless the caller ignores that flag. Sorting descending on the bool places the
            // matching feature first, and the stable sort keeps the others in their original
            // order.
            return
                FeatureInfos
                .Where(
                    f => (ignoreWrittenFeatures || !f.IsWrittenToDevice) &&
                         (ignoreSoftwareOnlyFeatures || !f.IsSoftwareOnlyFeature) &&
                         f.Selected)
                .OrderByDescending(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102.FeatureId);
        }

        /// <summary>Handles the next feature info in the LinkedList - reading, writing, verifying and resetting.</summary>
        /// <param name="feature">The next featureInfo in the LinkedList.</param>
        protected override void HandleNextFeatureInfo(LinkedListNode<IFeatureInfo> feature)
        {
            // Null node values are ignored, so CurrentFeatureInfoHandled is not updated for them.
            if (feature.Value == null)
            {
                return;
            }

            var featureInfo = feature.Value;
            CurrentFeatureInfoHandled = featureInfo;

            if (Status == CommLayerInterface.ReadWriteStatus.Reading)
            {
                featureInfo.DataHandlerFacade.Read();
                return;
            }

            if (Status == CommLayerInterface.ReadWriteStatus.WritingAndVerifying ||
                Status == CommLayerInterface.ReadWriteStatus.Recovering ||
                Status == CommLayerInterface.ReadWriteStatus.Writing)
            {
                // Non-matching features are written at once. The matching one is too when no entry
                // in FeatureInfos has that id.
                if (featureInfo.FeatureSettings.FeatureId != FeatureSet.Dali102.FeatureId ||
                    !FeatureInfos.Any(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102.FeatureId))
                {
                    WriteFeatureInfo(featureInfo);
                    return;
                }

                // An InvalidCastException is thrown if the view model is not this type.
                var viewModel = (Dali102ViewModel)CurrentFeatureInfoHandled.ViewModel;
                if (!viewModel.IsPartialWrite)
                {
                    viewModel.IsPartialWrite = false;
                    WriteFeatureInfo(featureInfo);
                    return;
                }

                // A partial write reads the device first and writes once the read is done
                viewModel.IsReadingDuringPartialWrite = true;
                // Reads through the first matching entry of FeatureInfos. The Any check above
                // guarantees that First finds one.
                _dali102FeatureInfo = FeatureInfos.First(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102.FeatureId);
                // CommunicationDone is detached so this read does not end the step;
                // PartialWriteReadDone takes over.
                _dali102FeatureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                _dali102FeatureInfo.DataHandlerFacade.ReadDone += PartialWriteReadDone;
                _dali102FeatureInfo.DataHandlerFacade.Read();
                return;
            }

            if (Status == CommLayerInterface.ReadWriteStatus.Verifying)
            {
                featureInfo.DataHandlerFacade.Verify();
                return;
            }

            if (Status == CommLayerInterface.ReadWriteStatus.Resetting)
            {
                featureInfo.DataHandlerFacade.Reset();
            }
        }

        /// <inheritdoc />
        protected override void InvokeViewModelChanges()
        {
            base.InvokeViewModelChanges();
        }

        private void PartialWriteReadDone(object sender, ResultEventArgs e)
        {
            // Restores the normal subscription before branching, so both outcomes leave the facade
            // as it was.
            _dali102FeatureInfo.DataHandlerFacade.ReadDone -= PartialWriteReadDone;
            _dali102FeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;

            // Any result other than Success.True skips the write and reports through
            // CommunicationDone with the same event args.
            if (e.Success == FeatureGenerics.Success.True)
            {
                var viewModel = (Dali102ViewModel)CurrentFeatureInfoHandled.ViewModel;
                // With IsPartialWrite cleared, the next write of this feature goes straight to
                // WriteFeatureInfo.
                viewModel.IsPartialWrite = false;
                viewModel.IsReadingDuringPartialWrite = false;

                WriteFeatureInfo(CurrentFeatureInfoHandled);
            }
            else
            {
                CommunicationDone(this, e);
            }
        }

        private void WriteFeatureInfo(IFeatureInfo featureInfo)
        {
            // Writing status always calls Write. WritingAndVerifying and Recovering call
            // WriteAndVerify only if WriteAndVerify or RecoveryExecuting is true; otherwise they
            // also fall back to Write.
            if (Status != CommLayerInterface.ReadWriteStatus.Writing && (WriteAndVerify || RecoveryExecuting))
            {
                featureInfo.DataHandlerFacade.WriteAndVerify();
            }
            else
            {
                featureInfo.DataHandlerFacade.Write();
            }
        }
    }
}
