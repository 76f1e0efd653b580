/*
 * Runs a read, write, verify or reset pass over the selected features, one linked-list node at a
 * time, calling each feature's DataHandlerFacade according to the shared Status, with Dali102DC
 * ordered first. In the writing statuses the Dali102DC feature is read from the device before it
 * is written when its view model reports a partial write. For that read, ReadDone is moved from
 * CommunicationDone to this class's handler. On success the handler restores CommunicationDone,
 * clears both partial-write flags and writes; on a failed read it passes the result to
 * CommunicationDone. CurrentFeatureInfoHandled carries the feature across the asynchronous read.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureDali102DC;
using FeatureGenerics;
using ExecutionResult = FeatureGenerics.Success;
using Utility;

namespace FeaturesHandler.MasterFeatureHandler
{
    /// <summary>
    /// OrderByDescending on a bool key puts true first and, as a stable sort, keeps the rest in
    /// FeatureInfos order: selected B, Dali102DC, C become Dali102DC, B, C.
    /// </summary>
    public class Dali102DCMasterFeatureHandler : MasterFeatureHandlerBase
    {
        IFeatureInfo _dali102DCFeatureInfo;

        #region Overrides of BaseDataHandler

        /// <inheritdoc />
        protected override IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false)
        {
            // Find the features selected that is only in FeatureInfos
            // order it putting the Dali102DC feature at the start of FeatureInfos list
            return FeatureInfos.Where(f => f.Selected
                                           && (!ignoreWrittenFeatures || !f.IsWrittenToDevice)
                                           && (!ignoreSoftwareOnlyFeatures || !f.IsSoftwareOnlyFeature))
                               .OrderByDescending(f =>
                                                  f.FeatureSettings.FeatureId ==
                                                  FeatureSet.Dali102DC.FeatureId);
        }

        #endregion

        #region Overrides of MasterFeatureHandlerBase

        protected override void HandleNextFeatureInfo(LinkedListNode<IFeatureInfo> feature)
        {
            if (feature.Value == null)
                return;

            var featureInfo = feature.Value;
            // This is kept in shared state because the read-done event handler has no feature
            // argument and writes the feature stored here.
            CurrentFeatureInfoHandled = featureInfo;

            if (Status == CommLayerInterface.ReadWriteStatus.Reading)
            {
                featureInfo.DataHandlerFacade.Read();
                return;
            }

            // The three writing statuses share this path, and the write helper later chooses
            // between Write and WriteAndVerify.
            if ((Status == CommLayerInterface.ReadWriteStatus.WritingAndVerifying) ||
                (Status == CommLayerInterface.ReadWriteStatus.Recovering) ||
                (Status == CommLayerInterface.ReadWriteStatus.Writing))
            {
                // only the Dali102DC feature gets a read before the write
                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Dali102DC.FeatureId &&
                    FeatureInfos.Any(f => f.FeatureSettings.FeatureId == FeatureSet.Dali102DC.FeatureId))
                {
                    var dali102DCViewModel = (Dali102DCViewModel)CurrentFeatureInfoHandled.ViewModel;
                    // Only a partial write triggers the read first, and
                    // IsReadingDuringPartialWrite marks that this read is in progress.
                    if (dali102DCViewModel.IsPartialWrite)
                    {
                        dali102DCViewModel.IsReadingDuringPartialWrite = true;
                        // The Any test in the enclosing condition ensures First finds a match,
                        // since First throws when no element matches.
                        _dali102DCFeatureInfo = FeatureInfos.First(f =>
                            f.FeatureSettings.FeatureId ==
                            FeatureSet.Dali102DC.FeatureId);
                        _dali102DCFeatureInfo.DataHandlerFacade.ReadDone -=
                            CommunicationDone;
                        // The read's completion must reach this class's handler instead of
                        // CommunicationDone so that the write follows the read; the handler
                        // reverses this swap.
                        _dali102DCFeatureInfo.DataHandlerFacade.ReadDone +=
                            Dali102DCMasterFeatureHandler_ReadDone;
                        _dali102DCFeatureInfo.DataHandlerFacade.Read();
                        return;
                    }

                    dali102DCViewModel.IsPartialWrite = false;
                    Dali102DCMasterFeatureHandler_ReadDone(featureInfo);
                    return;
                }

                // Every feature other than Dali102DC goes straight to the write helper.
                Dali102DCMasterFeatureHandler_ReadDone(featureInfo);
                return;
            }

            if (Status == CommLayerInterface.ReadWriteStatus.Verifying)
            {
                featureInfo.DataHandlerFacade.Verify();
                return;
            }

            if (Status == CommLayerInterface.ReadWriteStatus.Resetting)
                featureInfo.DataHandlerFacade.Reset();
        }

        protected override void InvokeViewModelChanges()
        {
            base.InvokeViewModelChanges();
        }

        #endregion

        #region Methods

        void Dali102DCMasterFeatureHandler_ReadDone(object sender, ResultEventArgs e)
        {
            _dali102DCFeatureInfo.DataHandlerFacade.ReadDone -= Dali102DCMasterFeatureHandler_ReadDone;
            _dali102DCFeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;
            // Only a read that completed OK leads to the write; any other result ends the feature
            // through CommunicationDone with the read's event arguments.
            if (e.Success == ExecutionResult.CompletedOk)
            {
                var dali102DCViewModel = (Dali102DCViewModel)CurrentFeatureInfoHandled.ViewModel;
                // Both flags are cleared before writing, so a later pass that finds IsPartialWrite
                // false writes without reading first.
                dali102DCViewModel.IsPartialWrite = false;
                dali102DCViewModel.IsReadingDuringPartialWrite = false;
                Dali102DCMasterFeatureHandler_ReadDone(CurrentFeatureInfoHandled);
            }
            else
            {
                CommunicationDone(this, e);
            }
        }

        /// <summary>
        /// Example: Status Recovering with RecoveryExecuting true gives WriteAndVerify, while
        /// Status WritingAndVerifying with WriteAndVerify and RecoveryExecuting both false gives
        /// Write.
        /// </summary>
        void Dali102DCMasterFeatureHandler_ReadDone(IFeatureInfo featureInfo)
        {
            // Plain Writing, or a write without verify outside recovery, is written without
            // verification; otherwise the write is verified.
            if ((Status == CommLayerInterface.ReadWriteStatus.Writing) ||
                    (!WriteAndVerify && !RecoveryExecuting))
                featureInfo.DataHandlerFacade.Write();
            else
                featureInfo.DataHandlerFacade.WriteAndVerify();
        }

        #endregion
    }
}
