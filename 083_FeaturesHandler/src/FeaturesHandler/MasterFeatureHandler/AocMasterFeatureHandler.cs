/*
 * Runs a read, write, verify or reset pass over the selected features, one linked-list node at a
 * time, calling each feature's DataHandlerFacade according to the shared Status, with AloMin
 * ordered first. In the writing statuses the Aoc feature is read from the device before it is
 * written. For that read its ReadDone subscription is moved from CommunicationDone to this class's
 * handler. On success the handler puts CommunicationDone back, clears IsAocWrite and writes; on
 * failure it passes the result to CommunicationDone. CurrentFeatureInfoHandled carries the feature
 * across the asynchronous read.
 */
using System.Collections.Generic;
using System.Linq;
using FeatureAoc;
using FeatureGenerics;
using ExecutionResult = FeatureGenerics.Success;
using Utility;

namespace FeaturesHandler.MasterFeatureHandler
{
    /// <summary>
    /// OrderByDescending on a bool key puts true first and, as a stable sort, keeps the rest in
    /// FeatureInfos order: selected B, AloMin, C become AloMin, B, C.
    /// </summary>
    public class AocMasterFeatureHandler : MasterFeatureHandlerBase
    {
        IFeatureInfo _aocFeatureInfo;

        #region Overrides of BaseDataHandler

        /// <inheritdoc />
        protected override IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false)
        {
            // Find the features selected that is only in FeatureInfos
            // order it putting the AloMin feature at the start of FeatureInfos list
            return FeatureInfos.Where(f => f.Selected
                                           && (!ignoreWrittenFeatures || !f.IsWrittenToDevice)
                                           && (!ignoreSoftwareOnlyFeatures || !f.IsSoftwareOnlyFeature))
                               .OrderByDescending(f =>
                                                  f.FeatureSettings.FeatureId ==
                                                  FeatureSet.AloMin.FeatureId);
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

            // All three writing statuses share one path, and the write helper later chooses
            // between Write and WriteAndVerify.
            if ((Status == CommLayerInterface.ReadWriteStatus.WritingAndVerifying) ||
                (Status == CommLayerInterface.ReadWriteStatus.Recovering) ||
                (Status == CommLayerInterface.ReadWriteStatus.Writing))
            {
                // only the Aoc feature is handled here
                if (featureInfo.FeatureSettings.FeatureId == FeatureSet.Aoc.FeatureId)
                {
                    var aocViewModel = (AocViewModel)CurrentFeatureInfoHandled.ViewModel;
                    // IsAocWrite marks that the pre-write read has started; while it is set, no
                    // read or write is started here for the Aoc feature.
                    if (!aocViewModel.IsAocWrite)
                    {
                        aocViewModel.IsAocWrite = true;
                        _aocFeatureInfo = FeatureInfos.First(f => f.FeatureSettings.FeatureId == FeatureSet.Aoc.FeatureId);
                        // Read Aoc from device
                        _aocFeatureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                        // The read's completion must reach this class's handler instead of
                        // CommunicationDone so that the write follows the read; the handler
                        // reverses this swap.
                        _aocFeatureInfo.DataHandlerFacade.ReadDone += AocMasterFeatureHandler_ReadDone;
                        _aocFeatureInfo.DataHandlerFacade.Read();
                    }
                }
                else
                {
                    // Features other than Aoc are written directly for these statuses.
                    AocMasterFeatureHandler_ReadDone(featureInfo);
                }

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

        void AocMasterFeatureHandler_ReadDone(object sender, ResultEventArgs e)
        {
            _aocFeatureInfo.DataHandlerFacade.ReadDone -= AocMasterFeatureHandler_ReadDone;
            _aocFeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;
            // Only a read that completed OK leads to the write; any other result ends the feature
            // through CommunicationDone with the read's event arguments.
            if (e.Success == ExecutionResult.CompletedOk)
            {
                var aocViewModel = (AocViewModel)CurrentFeatureInfoHandled.ViewModel;
                aocViewModel.IsAocWrite = false;
                AocMasterFeatureHandler_ReadDone(CurrentFeatureInfoHandled);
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
        void AocMasterFeatureHandler_ReadDone(IFeatureInfo featureInfo)
        {
            // Plain Writing, or a write without verify outside recovery, is written without
            // verification.
            if ((Status == CommLayerInterface.ReadWriteStatus.Writing) ||
                    (!WriteAndVerify && !RecoveryExecuting))
                featureInfo.DataHandlerFacade.Write();
            else
                featureInfo.DataHandlerFacade.WriteAndVerify();
        }

        #endregion
    }
}
