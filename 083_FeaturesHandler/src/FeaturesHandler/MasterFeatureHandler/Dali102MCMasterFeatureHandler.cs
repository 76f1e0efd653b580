/*
 * Runs each selected feature through read, write, verify or reset according to the base handler's
 * Status, and puts the feature whose id matches FeatureSet.Dali102MC first. When that feature is
 * being written and its view model asks for a partial write, the device is read first. For that
 * read, the facade's ReadDone handler is switched from CommunicationDone to PartialWriteReadDone.
 * That handler switches it back and then writes the feature, or passes a failed read on to
 * CommunicationDone. The field and CurrentFeatureInfoHandled carry state between the two steps, so
 * both must still refer to that feature when the read finishes.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureDali102DC;
using FeatureGenerics;
using Utility;

namespace FeaturesHandler.MasterFeatureHandler
{
    /// <summary>Handles MasterFeatures and dependent slave features to control one or more features that has dependencies to a another feature.</summary>
    public class Dali102MCMasterFeatureHandler : MasterFeatureHandlerBase
    {
        /// <summary>
        /// Set just before the partial-write read starts, so PartialWriteReadDone can undo the
        /// handler switch on the same facade.
        /// </summary>
        private IFeatureInfo _dali102MCFeatureInfo;

        /// <summary>Gets a list of all the FeatureInfos that should be handled.</summary>
        /// <param name="ignoreWrittenFeatures">Ignores the IsWrittenToDevice-flag of the features.</param>
        /// <param name="ignoreSoftwareOnlyFeatures">Ignores features that is marked with IsSoftwareOnlyFeature.</param>
        /// <returns>The IEnumerable, ordered so MasterFeatures are processed first.</returns>
        protected override IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(
            bool ignoreWrittenFeatures = false,
            bool ignoreSoftwareOnlyFeatures = false)
        {
            // Keeps only selected features, and drops written and software-only ones unless the
            // matching flag says to ignore that. OrderByDescending on a bool puts true before
            // false, so the matching feature comes first; the sort is stable, so the rest keep
            // their order.
            return
                FeatureInfos
                .Where(
                    f => (ignoreWrittenFeatures || !f.IsWrittenToDevice) &&
                         (ignoreSoftwareOnlyFeatures || !f.IsSoftwareOnlyFeature) &&
                         f.Selected)
                .OrderByDescending(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102MC.FeatureId);
        }

        /// <summary>Handles the next feature info in the LinkedList - reading, writing, verifying and resetting.</summary>
        /// <param name="feature">The next featureInfo in the LinkedList.</param>
        protected override void HandleNextFeatureInfo(LinkedListNode<IFeatureInfo> feature)
        {
            // A node with a null value is skipped, and CurrentFeatureInfoHandled keeps whatever it
            // held before.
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
                // Any other feature is written directly. So is this one when FeatureInfos holds no
                // entry with this id.
                if (featureInfo.FeatureSettings.FeatureId != FeatureSet.Dali102MC.FeatureId ||
                    !FeatureInfos.Any(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102MC.FeatureId))
                {
                    WriteFeatureInfo(featureInfo);
                    return;
                }

                // The cast expects this view model type; any other type throws
                // InvalidCastException.
                var viewModel = (Dali102DCViewModel)CurrentFeatureInfoHandled.ViewModel;
                if (!viewModel.IsPartialWrite)
                {
                    viewModel.IsPartialWrite = false;
                    WriteFeatureInfo(featureInfo);
                    return;
                }

                // A partial write reads the device first and writes once the read is done
                viewModel.IsReadingDuringPartialWrite = true;
                // The read runs on the first matching entry in FeatureInfos. First cannot throw
                // here, because the Any check above found a match.
                _dali102MCFeatureInfo = FeatureInfos.First(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102MC.FeatureId);
                // Removing CommunicationDone keeps the normal completion path from running on this
                // read; PartialWriteReadDone decides what follows.
                _dali102MCFeatureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                _dali102MCFeatureInfo.DataHandlerFacade.ReadDone += PartialWriteReadDone;
                _dali102MCFeatureInfo.DataHandlerFacade.Read();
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
            // The switch is undone first, so every later read on this facade reports through
            // CommunicationDone again.
            _dali102MCFeatureInfo.DataHandlerFacade.ReadDone -= PartialWriteReadDone;
            _dali102MCFeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;

            // Only Success.True leads to the write; any other result ends the step through
            // CommunicationDone with the same event args.
            if (e.Success == FeatureGenerics.Success.True)
            {
                var viewModel = (Dali102DCViewModel)CurrentFeatureInfoHandled.ViewModel;
                // Clearing IsPartialWrite means a later write of this feature goes straight to
                // WriteFeatureInfo without another read.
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
            // Plain Writing always uses Write. Other statuses verify only when WriteAndVerify or
            // RecoveryExecuting is set. For example, Recovering with RecoveryExecuting true
            // verifies, while WritingAndVerifying with both flags false only writes.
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
