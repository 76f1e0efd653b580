/*
 * Runs a read, write, verify or reset over a set of features one at a time, then reports all
 * outcomes in a single ActionDone event. HandleFeatureInfos suspends view-model events, queues the
 * selected features that pass the ignore filters, and starts only the first of them. Each
 * completion from a facade, or the last completion from a master feature's script handlers,
 * reaches CommunicationDone, which records the result and starts the next queued feature. When the
 * queue is used up or was empty, the handled view models are notified, events resume and
 * ActionDone fires with the collected results. SetDataHandlerFacadeEvents must have been called
 * for a feature before a run; without it no completion arrives and the chain does not advance.
 */
using FeaturesHandler.DataHandler;
using FeaturesHandler.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using MasterFeatureHandlerResultEventArgs = FeatureGenerics.MasterFeatureHandlerResultEventArgs;
using ReadWriteStatus = CommLayerInterface.ReadWriteStatus;
using ResultEventArgs = FeatureGenerics.ResultEventArgs;
using FeatureGenerics.ViewModel;

namespace FeaturesHandler.MasterFeatureHandler
{
    /// <summary>
    /// This class takes the status and passes it on to the correct IScriptDataHandler.
    /// After the IScriptDataHandler has done its action, MasterFeatureHandler is notified and sends its
    /// ActionDone event to whoever is listening.
    /// </summary>
    public class MasterFeatureHandlerBase : IMasterFeatureHandler
    {
        /// <summary>
        /// Queue for the current run, rebuilt by HandleFeatureInfos in FeatureInfos order;
        /// CommunicationDone walks it node by node.
        /// </summary>
        protected LinkedList<IFeatureInfo> FeatureInfosToHandle {get;} = new LinkedList<IFeatureInfo>();
        /// <summary>
        /// The feature whose operation is in progress. CommunicationDone ignores completions while
        /// this is null and uses it to find the next node.
        /// </summary>
        protected IFeatureInfo CurrentFeatureInfoHandled { get; set; }
        protected ReadWriteStatus Status { get; private set; }
        protected bool RecoveryExecuting { get; private set; }
        protected bool WriteAndVerify { get; private set; }

        /// <summary>
        /// Script-handler completions still awaited for a master feature. The value -1 means
        /// nothing is being counted; decrementing from -1 goes to -2 and never reaches zero, so
        /// script events then do not advance the chain.
        /// </summary>
        private int _combinedFeaturesCounter = -1;

        /// <summary>
        /// Results of the current run. A new instance is created by each HandleFeatureInfos call
        /// and handed to ActionDone.
        /// </summary>
        private MasterFeatureHandlerResultEventArgs _results;

        /// <summary>
        /// Emitted when we have completed an action (i.e. Read or Write).
        /// </summary>
        public event EventHandler<MasterFeatureHandlerResultEventArgs> ActionDone;

        public MasterFeatureHandlerBase()
        {
            FeatureInfos = new List<IFeatureInfo>();
        }

        /// <summary>
        /// Adds a featureInfo to the list of featureInfo to handle
        /// </summary>
        public void AddFeatureInfo(IFeatureInfo featureInfo)
        {
            if (featureInfo != null)
            {
                // Null is dropped without error. The list keeps insertion order, which is the
                // order in which features are handled.
                FeatureInfos.Add(featureInfo);
            }
        }

        /// <summary>
        /// Gets the featureInfo with the specified featureId
        /// </summary>
        public IFeatureInfo GetFeatureInfo(string featureId)
        {
            // Returns the first match or null; every entry's Feature must be non-null or the
            // lambda throws.
            return FeatureInfos.Find(x => x.Feature.FeatureId == featureId);
        }
        /// <summary>
        /// List of features this MasterFeatureHandler handles
        /// </summary>
        public List<IFeatureInfo> FeatureInfos { get; }

        /// <summary>
        /// Sets the needed events for the DataHandlerFacade
        /// </summary>
        public void SetDataHandlerFacadeEvents(IFeatureInfo featureInfo, EventHandler<HighLevelLoggingEventArgs> highLevelLoggingHandler = null, EventHandler<ResultEventArgs> errorMessageHandler = null)
        {
            // Detaching first means a repeated call with the same handlers leaves one subscription
            // each instead of two.
            RemoveDataHandlerFacadeEvents(featureInfo, highLevelLoggingHandler, errorMessageHandler);
            if (featureInfo.ViewModel is MasterViewModel masterViewModel)
            {
                // A master feature is tracked per script handler, so it completes only when the
                // counter reaches zero. No VerifyDone is hooked on this path.
                foreach (var scriptDataHandler in featureInfo.DataHandlerFacade.ScriptHandlers)
                {
                    scriptDataHandler.ReadDone += ScriptDataHandlerReadDone;
                    scriptDataHandler.WriteDone += ScriptDataHandlerWriteDone;
                }
            }
            else
            {
                // All three completions go to CommunicationDone, which advances the queue
                // whichever action finished.
                featureInfo.DataHandlerFacade.ReadDone += CommunicationDone;
                featureInfo.DataHandlerFacade.WriteDone += CommunicationDone;
                featureInfo.DataHandlerFacade.VerifyDone += CommunicationDone;
            }
            featureInfo.DataHandlerFacade.HighLevelLogging += highLevelLoggingHandler;
            featureInfo.DataHandlerFacade.ErrorMessage += errorMessageHandler;
        }

        /// <summary>
        /// Removes all needed events for the MasterFeatureHandler and the DataHandlerFacade
        /// </summary>
        public void RemoveDataHandlerFacadeEvents(IFeatureInfo featureInfo, EventHandler<HighLevelLoggingEventArgs> highLevelLoggingHandler = null, EventHandler<ResultEventArgs> errorMessageHandler = null)
        {
            // Needs the same ViewModel kind and the same handler instances as the matching Set
            // call to detach what that call attached.
            if (featureInfo.ViewModel is MasterViewModel masterViewModel)
            {
                foreach (var scriptDataHandler in featureInfo.DataHandlerFacade.ScriptHandlers)
                {
                    scriptDataHandler.ReadDone -= ScriptDataHandlerReadDone;
                    scriptDataHandler.WriteDone -= ScriptDataHandlerWriteDone;
                }
            }
            else
            {
                featureInfo.DataHandlerFacade.ReadDone -= CommunicationDone;
                featureInfo.DataHandlerFacade.WriteDone -= CommunicationDone;
                featureInfo.DataHandlerFacade.VerifyDone -= CommunicationDone;
            }
            featureInfo.DataHandlerFacade.HighLevelLogging -= highLevelLoggingHandler;
            featureInfo.DataHandlerFacade.ErrorMessage -= errorMessageHandler;
        }

        /// <summary>
        /// Sets the properties the MasterFeatureHandler method needs to properly handle the FeatureInfos, and the calls HandleNextFeatureInfo to get the action going
        /// </summary>
        public void HandleFeatureInfos(ReadWriteStatus status, bool recoveryExecuting, bool writeAndVerify, bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false)
        {
            // A fresh result list per run, so ActionDone reports only this run's outcomes.
            _results = new MasterFeatureHandlerResultEventArgs(new List<ResultEventArgs>());

            RecoveryExecuting = recoveryExecuting;
            FeatureInfosToHandle.Clear();
            WriteAndVerify = writeAndVerify;
            Status = status;
            foreach (var f in FeatureInfos)
            {
                // Every feature is suspended, not just the queued ones; InvokeActionDone resumes
                // the same set.
                f.ViewModel.SuspendEvents();
            }
            foreach (var feature in GetFeatureInfosToHandle(ignoreWrittenFeatures, ignoreSoftwareOnlyFeatures))
            {
                FeatureInfosToHandle.AddLast(feature);
            }

            if (FeatureInfosToHandle.Count > 0)
            {
                // The combined-feature counter is set here for the first feature to handle, and in
                // CommunicationDone for each later one. A
                // master feature gets one done event per sub-ViewModel, e.g. three sub-ViewModels
                // need three ReadDone or WriteDone events before the master counts as finished.
                if (FeatureInfosToHandle.First.Value.ViewModel is MasterViewModel first)
                {
                    _combinedFeaturesCounter = first.ViewModels.Count;
                }
            }

            // The body returns on its first pass, so only the head node is started here and later
            // nodes are started from CommunicationDone. With an empty queue the loop is skipped
            // and the run completes at once with empty results.
            for (var currentFeature = FeatureInfosToHandle.First; currentFeature != null; currentFeature = currentFeature.Next)
            {
                HandleNextFeatureInfo(currentFeature);
                return;
            }
            InvokeViewModelChanges();
        }

        /// <summary>
        /// Each Can method is true if at least one feature's facade allows the action. A null
        /// facade counts as false, and an empty list gives false.
        /// </summary>
        public bool CanRead()
        {
            return FeatureInfos.Any(f => f.DataHandlerFacade?.CanRead ?? false);
        }
        public bool CanWrite()
        {
            return FeatureInfos.Any(f => f.DataHandlerFacade?.CanWrite ?? false);
        }
        public bool CanReset()
        {
            return FeatureInfos.Any(f => f.DataHandlerFacade?.CanReset ?? false);
        }
        public bool CanLoad()
        {
            return FeatureInfos.Any(f => f.DataHandlerFacade?.CanLoad ?? false);
        }
        public bool CanSave()
        {
            return FeatureInfos.Any(f => f.DataHandlerFacade?.CanSave ?? false);
        }

        /// <summary>
        /// Keeps the selected features that pass the ignore filter, in FeatureInfos order; derived
        /// handlers can override this choice.
        /// </summary>
        protected virtual IEnumerable<IFeatureInfo> GetFeatureInfosToHandle(bool ignoreWrittenFeatures = false, bool ignoreSoftwareOnlyFeatures = false)
        {
            return FeatureInfos.Where(f => PIgnoreWrittenOrSoftware(ignoreWrittenFeatures, ignoreSoftwareOnlyFeatures, f) && f.Selected);
        }

        protected virtual void HandleNextFeatureInfo(LinkedListNode<IFeatureInfo> feature)
        {
            var currentFeature = feature.Value;
            CurrentFeatureInfoHandled = currentFeature;

            // Each branch starts one facade operation whose done event leads to CommunicationDone.
            // A status not listed here starts nothing.
            if (Status == ReadWriteStatus.Reading)
            {
                currentFeature.DataHandlerFacade.Read();
            }
            else if (Status == ReadWriteStatus.WritingAndVerifying ||
                     Status == ReadWriteStatus.Recovering ||
                     Status == ReadWriteStatus.Writing)
            {
                // Plain Writing always uses a plain Write and ignores WriteAndVerify
                // and RecoveryExecuting. The other write statuses verify when either flag is set.
                if (Status == ReadWriteStatus.Writing)
                {
                    currentFeature.DataHandlerFacade.Write();
                }
                else if (WriteAndVerify)
                {
                    currentFeature.DataHandlerFacade.WriteAndVerify();
                }
                else
                {
                    // Example: Recovering with WriteAndVerify false and RecoveryExecuting true
                    // calls WriteAndVerify; with both flags false it calls Write.
                    if (RecoveryExecuting)
                    {
                        currentFeature.DataHandlerFacade.WriteAndVerify();
                    }
                    else
                    {
                        currentFeature.DataHandlerFacade.Write();
                    }
                }
            }
            else if (Status == ReadWriteStatus.Verifying)
            {
                currentFeature.DataHandlerFacade.Verify();
            }
            else if (Status == ReadWriteStatus.Resetting)
            {
                currentFeature.DataHandlerFacade.Reset();
            }
        }
        protected virtual void InvokeViewModelChanges()
        {
            // Only the features handled in this run are notified; InvokeActionDone then resumes
            // events for all features.
            foreach (var feature in FeatureInfosToHandle)
            {
                feature.ViewModel.InvokeViewModelChanged(true);
            }

            InvokeActionDone();
        }

        protected void InvokeActionDone()
        {
            foreach (var feature in FeatureInfos)
            {
                feature.ViewModel.ResumeEvents();
            }

            // Listeners receive the accumulated results; when there are no subscribers, nothing is
            // raised.
            ActionDone?.Invoke(this, _results);
        }

        /// <summary>
        /// Example: ignoreWritten true with a written feature returns false. With ignoreWritten
        /// false and ignoreSoftware true, a feature is kept only if it is not software-only. With
        /// both flags false, every feature is kept.
        /// </summary>
        private static bool PIgnoreWrittenOrSoftware(bool ignoreWrittenFeatures, bool ignoreSoftwareOnlyFeatures, IFeatureInfo f)
        {
            //Ignore written features
            if (ignoreWrittenFeatures == false || f.IsWrittenToDevice == false)
            {
                if (ignoreSoftwareOnlyFeatures)
                {
                    return f.IsSoftwareOnlyFeature == false;
                }

                return true;
            }
            return false;
        }
        protected void CommunicationDone(object sender, ResultEventArgs e)
        {
            if (CurrentFeatureInfoHandled == null)
            {
                return;
            }

            // A copy of the incoming args is stored, so later changes to e do not alter the
            // recorded result.
            _results.ResultEventArgs.Add(new ResultEventArgs(e.FeatureName, e.Success, e.Message, e.CommunicationAction));
            // Finds the current node by equality so its successor can be reached.
            var featureNode = FeatureInfosToHandle.Find(CurrentFeatureInfoHandled);
            if (featureNode != null)
            {
                var nextFeature = featureNode.Next;
                if (nextFeature != null)
                {
                    if (nextFeature.Value.ViewModel is MasterViewModel nextMaster)
                    {
                        // Reloads the counter before starting a master feature, so its script
                        // completions are counted from its own sub-ViewModel count.
                        _combinedFeaturesCounter = nextMaster.ViewModels.Count;
                    }
                    HandleNextFeatureInfo(nextFeature);
                    return;
                }
            }
            // Reached when the last queued feature has finished, or when the current feature is
            // not in the queue.
            InvokeViewModelChanges();
        }

        private void ScriptDataHandlerReadDone(object sender, ResultEventArgs e)
        {
            if (sender is IScriptDataHandler)
            {
                // Example: with the counter at 3, the first two script reads bring it to 2 and
                // then 1 and are absorbed; the third brings it to 0 and is forwarded.
                --_combinedFeaturesCounter;
                if (_combinedFeaturesCounter == 0)
                {
                    // Validation targets the master view model at the head of the queue, which is
                    // not necessarily the one just read.
                    if (FeatureInfosToHandle?.First?.Value?.ViewModel is MasterViewModel combinedFeatureViewModel)
                    {
                        combinedFeatureViewModel.Validate();
                    }
                    // Reset happens before forwarding because CommunicationDone may load a new
                    // count for the next master; resetting afterwards would overwrite that count.
                    _combinedFeaturesCounter = -1;
                    CommunicationDone(sender, e);
                }
            }
        }

        private void ScriptDataHandlerWriteDone(object sender, ResultEventArgs e)
        {
            if (sender is IScriptDataHandler)
            {
                --_combinedFeaturesCounter;
                if (_combinedFeaturesCounter == 0)
                {
                    if (FeatureInfos.Count > 0)
                    {
                        // The forwarded result is renamed to the first feature's FeatureId, or to
                        // null when that feature has no settings, before CommunicationDone copies
                        // it.
                        e.FeatureName = FeatureInfos[0].FeatureSettings?.FeatureId;
                    }
                    // Cleared before forwarding for the same reason as on the read path, so a
                    // count set for the next master is kept.
                    _combinedFeaturesCounter = -1;
                    CommunicationDone(sender, e);
                }
            }
        }
    }
}
