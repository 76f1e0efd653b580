/*
 * Coordinates reading, writing, verifying and resetting a set of selected features, with extra
 * ordering and checks for the Alo and AloMin pair. The selection puts AloMin ahead of the other
 * features. When Alo is written, the Alo data is read back from the device before the write goes
 * out. If AloMin is not in the run, its device value is read first, and the Alo write is refused
 * when AloMin exceeds Alo. These reads temporarily replace the normal CommunicationDone
 * subscription with a dedicated callback, which puts it back once it fires.
 */
using CommLayerInterface;
using FeatureAlo;
using FeatureAloMin;
using FeatureGenerics;
using System.Collections.Generic;
using System.Linq;
using Utility;

// ReSharper disable RedundantUsingDirective

namespace FeaturesHandler.MasterFeatureHandler
{
    public class AloAloMinMasterFeatureHandler : MasterFeatureHandlerBase
    {
        #region fields

        /// <summary>
        /// Set just before its read is started, and read again inside AloMinReadDone to restore the
        /// handler subscription and get the view model.
        /// </summary>
        private IFeatureInfo _aloMinFeatureInfo;
        /// <summary>
        /// Kept so AloReadDone can unsubscribe itself and re-attach CommunicationDone on the same
        /// facade.
        /// </summary>
        private IFeatureInfo _aloFeatureInfo;
        
        /// <summary>
        /// Marks a run where Alo was checked against an AloMin that was not itself selected;
        /// InvokeViewModelChanges uses it to refresh only the Alo view model.
        /// </summary>
        private bool _writeAloMinWithoutAlo;
        #endregion fields

        #region protected methods

        /// <summary>
        /// Filters to selected features, optionally dropping already written or software-only ones.
        /// OrderByDescending on the boolean puts true first, so AloMin leads and the rest keep
        /// their order.
        /// </summary>
        protected override IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false)
        {
            // Cleared at the start of every selection, so a flag from an earlier run cannot affect
            // the next InvokeViewModelChanges.
            _writeAloMinWithoutAlo = false;

            // AloMin before Alo
            return FeatureInfos.Where(f =>
                    (!ignoreWrittenFeatures || !f.IsWrittenToDevice) &&
                    (!ignoreSoftwareOnlyFeatures || !f.IsSoftwareOnlyFeature) &&
                    f.Selected)
                .OrderByDescending(f => f.FeatureSettings.FeatureId == FeatureSet.AloMin.FeatureId);
        }

        protected override void HandleNextFeatureInfo(LinkedListNode<IFeatureInfo> feature)
        {
            var featureInfo = feature.Value;
            if (featureInfo == null)
                return;

            var currentFeatureInfo = feature.Value;
            // Stored before dispatch because the asynchronous read callbacks take the Alo feature
            // from this property.
            CurrentFeatureInfoHandled = currentFeatureInfo;
            switch (Status)
            {
                case ReadWriteStatus.Reading:
                    // Read next feature
                    currentFeatureInfo.DataHandlerFacade.Read();
                    break;
                case ReadWriteStatus.WritingAndVerifying:
                case ReadWriteStatus.Recovering:
                case ReadWriteStatus.Writing:
                    if (currentFeatureInfo.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId)
                    {
                        // True only when AloMin is known but absent from this run, for example
                        // unselected or skipped as already written, so its device value must be
                        // fetched for the comparison.
                        if (FeatureInfosToHandle.All(f => f.FeatureSettings.FeatureId != FeatureSet.AloMin.FeatureId) &&
                            FeatureInfos.Any(f => f.FeatureSettings.FeatureId == FeatureSet.AloMin.FeatureId))
                        {
                            _writeAloMinWithoutAlo = true;
                            _aloMinFeatureInfo = FeatureInfos.First(f => f.FeatureSettings.FeatureId == FeatureSet.AloMin.FeatureId);
                            // subscribe read completed on alo min
                            _aloMinFeatureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                            // Swapping the subscription sends this read's result to AloMinReadDone
                            // instead of the normal completion path.
                            _aloMinFeatureInfo.DataHandlerFacade.ReadDone += AloMinReadDone;
                            _aloMinFeatureInfo.DataHandlerFacade.Read();
                            // Leaves the switch without writing; the Alo write or the failure is
                            // issued from AloMinReadDone.
                            break;
                        }
                    }

                    if (currentFeatureInfo.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId)
                    {
                        var aloViewModel = (AloViewModel)CurrentFeatureInfoHandled.ViewModel;
                        // IsAloWrite acts as a two-step toggle: the first pass reads Alo and
                        // AloReadDone writes it, while a pass that finds it already set writes at
                        // once and clears it.
                        if (!aloViewModel.IsAloWrite)
                        {
                            aloViewModel.IsAloWrite = true;
                            _aloFeatureInfo = FeatureInfos.First(f => f.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId);
                            // subscribe read completed on alo
                            _aloFeatureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                            _aloFeatureInfo.DataHandlerFacade.ReadDone += AloReadDone;
                            _aloFeatureInfo.DataHandlerFacade.Read();
                        }
                        else
                        {
                            Write(currentFeatureInfo);
                            aloViewModel.IsAloWrite = false;
                        }
                    }
                    else
                    {
                        Write(currentFeatureInfo);
                    }

                    break;
                case ReadWriteStatus.Verifying:
                    currentFeatureInfo.DataHandlerFacade.Verify();
                    break;
                case ReadWriteStatus.Resetting:
                    currentFeatureInfo.DataHandlerFacade.Reset();
                    break;
            }
        }
        protected override void InvokeViewModelChanges()
        {
            if (_writeAloMinWithoutAlo)
            {
                // Only the Alo view model is refreshed before the action is reported as done.
                FeatureInfosToHandle.First(f => f.FeatureSettings.FeatureId == FeatureSet.Alo.FeatureId).ViewModel.InvokeViewModelChanged(true);
                InvokeActionDone();
            }
            else
            {
                base.InvokeViewModelChanges();
            }
        }

        // read done callback for min alo 
        private void AloMinReadDone(object sender, ResultEventArgs e)
        {
            // Restores the normal subscription first, so the CommunicationDone calls below and
            // later reads take the standard path.
            _aloMinFeatureInfo.DataHandlerFacade.ReadDone -= AloMinReadDone;
            _aloMinFeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;

            if (e.Success != Success.Yes)
            {
                CommunicationDone(this, e);
                return;
            }

            var aloViewModel = (AloViewModel)CurrentFeatureInfoHandled.ViewModel;
            var aloMinViewModel = (AloMinViewModel)_aloMinFeatureInfo.ViewModel;
            // Equal values are allowed. AloMin 5 with Alo 5 writes, while AloMin 5 with Alo 4
            // fails.
            if (aloMinViewModel.AloMinValue.Value <= aloViewModel.AloValue.Value)
            {
                // min alo is lower then alo value do continue with write of Alo
                Write(CurrentFeatureInfoHandled);
                return;
            }

            // min alo is higher then alo value fail write of Alo
            // invoke communication done on original communication done
            e.Success = Success.Failed;
            // The successful read result is turned into a failure with a message before it is
            // passed on as the completion.
            e.Message = MasterFeatureHandlerStrings.AloValueLowerThenAloMinValue;
            CommunicationDone(this, e);
        }

        // read done callback for alo
        private void AloReadDone(object sender, ResultEventArgs e)
        {
            _aloFeatureInfo.DataHandlerFacade.ReadDone -= AloReadDone;
            _aloFeatureInfo.DataHandlerFacade.ReadDone += CommunicationDone;

            if (e.Success != Success.Yes)
            {
                CommunicationDone(this, e);
                return;
            }

            var aloViewModel = (AloViewModel)CurrentFeatureInfoHandled.ViewModel;
            // Cleared here, before the write, so a later Alo pass again starts with a read.
            aloViewModel.IsAloWrite = false;
            Write(CurrentFeatureInfoHandled);
        }

        // write the feature info and check for write and verify
        private void Write(IFeatureInfo featureInfo)
        {
            // Under plain Writing a plain Write is used even when verification
            // is requested.
            if (Status != ReadWriteStatus.Writing && (WriteAndVerify || RecoveryExecuting))
            { featureInfo.DataHandlerFacade.WriteAndVerify(); }
            else { featureInfo.DataHandlerFacade.Write(); }
        }
        #endregion protected methods
    }
}
