/*
 * Writes the selected and software-only features of the first device in the activity content to
 * that device, one feature handler at a time. RunActivity checks that there is something to write,
 * then WriteFeaturesToDevice wires up events and starts the first handler in the linked list. Each
 * handler's ActionDone event adds its results and starts the next node, so handlers run strictly
 * in list order. After the last one, the collected results decide between success and an
 * unsuccessful finish with a step name and message. Event subscriptions are removed when the run
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using ActivitiesInterface;
using CommLayerInterface;
using FeaturesHandler.MasterFeatureHandler;
using FeatureGenerics;
using SuccessLevel = FeatureGenerics.Success;
using Languages;

namespace FeaturesHandler.Activity
{
    public partial class WriteFeatureDataActivity : ActivitiesInterface.Activity
    {
        /// <summary>
        /// Holds the device features, the write options and the outputs: exit code, step message
        /// and the list of features written.
        /// </summary>
        private readonly IWriteFeatureDataActivityContent _activityContent;
        /// <summary>
        /// The linked-list node of the handler now writing; ActionDone reads its Next to find the
        /// following handler.
        /// </summary>
        private LinkedListNode<IMasterFeatureHandler> _currentFeatureHandler;
        /// <summary>
        /// Results gathered from every handler's ActionDone, created on first use; it stays null if
        /// no handler has reported.
        /// </summary>
        private List<ResultEventArgs> _results;

        public WriteFeatureDataActivity(IWriteFeatureDataActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name => Strings.LocalizedMessage25;

        protected override void ResetActivity()
        {
            // The step is stored by enum name, for example "Started", rather than as the enum
            // value.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(WriteFeatureDataActivityStep), WriteFeatureDataActivityStep.Started));
        }

        protected override void RunActivity()
        {
            // A null dictionary is treated as a hard error, while an empty one ends the activity
            // normally below.
            if (_activityContent.DeviceFeatures == null)
            {
                throw new NullReferenceException();
            }
            if (!_activityContent.DeviceFeatures.Any())
            {
                _activityContent.LastExitCode = ExitCode.AbortedByUserSoFarSoGood;
                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(StringLookup.awb(17277)), LoggableEventArgs.Levels.Info);
                WriteFeatureDataActivityAborted(WriteFeatureDataActivityStep.Started, ExitCode.AbortedByUserSoFarSoGood, Strings.NoDeviceFeatures);
                return;
            }

            // Only the first device entry is written; any further entries are ignored here and in
            // DisableMasterFeatureEvents.
            KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> deviceFeatures = _activityContent.DeviceFeatures.First();
            LinkedList<IMasterFeatureHandler> featureHandlers = deviceFeatures.Value;

            // The write goes ahead only if at least one feature info across all handlers is
            // software-only or is reported by ReadDevice.
            if (!featureHandlers.SelectMany(df => df.FeatureInfos).Any(IsFeatureVisible))
            {
                _activityContent.LastExitCode = ExitCode.AbortedByUser;
                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(StringLookup.awb(17277)), LoggableEventArgs.Levels.Info);
                WriteFeatureDataActivityAborted(WriteFeatureDataActivityStep.Started, ExitCode.AbortedByUser, Strings.NoFeaturesSelected);
                return;
            }

            WriteFeaturesToDevice(deviceFeatures);
        }

        #region detach
        
        /// <summary>
        /// Looks up the same first device entry that RunActivity used and removes the ErrorMessage
        /// and ActionDone handlers added for it.
        /// </summary>
        private void DisableMasterFeatureEvents()
        {
            KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> deviceFeatures = _activityContent.DeviceFeatures.First();
            foreach (IMasterFeatureHandler featureHandler in deviceFeatures.Value)
            {
                foreach (IFeatureInfo featureInfo in featureHandler.FeatureInfos)
                {
                    if (featureInfo.DataHandlerFacade != null)
                    {
                        featureInfo.DataHandlerFacade.ErrorMessage -= DataHandlerFacade_ErrorMessage;
                    }
                }
                featureHandler.ActionDone -= MasterFeatureHandler_ActionDone;
            }
        }

        /// <summary>
        /// Removing before adding keeps exactly one ActionDone subscription even though this runs
        /// once per feature info; a handler with three infos is still subscribed once.
        /// </summary>
        private void ResetFeatureEvents(IMasterFeatureHandler masterFeatureHandler, IFeatureInfo featureInfo)
        {
            masterFeatureHandler.ActionDone -= MasterFeatureHandler_ActionDone;
            masterFeatureHandler.ActionDone += MasterFeatureHandler_ActionDone;
            if (featureInfo.DataHandlerFacade != null)
            {
                masterFeatureHandler.SetDataHandlerFacadeEvents(featureInfo, null, DataHandlerFacade_Message);
            }
        }
        
        private void MasterFeatureHandler_ActionDone(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            (_results = _results ?? new List<ResultEventArgs>()).AddRange(e.ResultEventArgs);
            // When the current node is the last one, Next is null and the run completes instead of
            // chaining.
            var nextFeatureHandler = _currentFeatureHandler?.Next;
            if (nextFeatureHandler != null)
            {
                AttachMasterFeatureEvents(nextFeatureHandler);
                return;
            }
            WriteFeatureDataActivityCompleted();
        }

        private void DataHandlerFacade_Message(object sender, ResultEventArgs e)
        {
            InvokeLoggableEvent(e.Message, LoggableEventArgs.Levels.Info);
        }

        #endregion detach

        #region write features to device

        private void AttachMasterFeatureEvents(LinkedListNode<IMasterFeatureHandler> featureHandler)
        {
            // Builds the debug text from selected or software-only infos, for example "(12/0)" and
            // "(15/2)" joined by the comma string.
            string featureIdList = string.Join(Strings.Comma, featureHandler.Value.FeatureInfos
                .Where(f => f.IsSoftwareOnlyFeature || f.Selected).Select(info 
                    => $"({info.Feature.FeatureId}/{info.FeatureSettings.FeatureIdExtension})"));

            // On a string, Any() is true whenever the joined text is not empty, so nothing is
            // logged or recorded when no info qualifies.
            if (featureIdList.Any())
            {
                // When the joined text is exactly the comma string followed by a space, the
                // NotTested text is logged instead.
                if (featureIdList == $"{Strings.Comma} ")
                {
                    featureIdList = Strings.NotTested;
                }

                InvokeLoggableEvent($"Feature Info to be written:\t{featureIdList}", LoggableEventArgs.Levels.Debug);

                foreach (IFeatureInfo featureInfo in featureHandler.Value.FeatureInfos)
                {
                    // Only the selected or software-only feature infos that make up the logged
                    // list are recorded as written.
                    if (featureInfo.IsSoftwareOnlyFeature || featureInfo.Selected)
                    {
                        _activityContent.FeaturesWrittenToDevice.Add(featureInfo);
                    }
                    if (featureInfo.DataHandlerFacade != null)
                    {
                        featureInfo.DataHandlerFacade.ErrorMessage += DataHandlerFacade_ErrorMessage;
                    }
                }
            }

            _currentFeatureHandler = featureHandler;
            // This starts the write for the current handler; its later ActionDone event drives the
            // move to the next handler.
            _currentFeatureHandler.Value.HandleFeatureInfos(ReadWriteStatus.Started, false, _activityContent.WriteAndVerify, false, true);
        }

        private void WriteFeaturesToDevice(KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> deviceFeatures)
        {
            // Starts a fresh list for this run, filled by AttachMasterFeatureEvents as each
            // handler begins.
            _activityContent.FeaturesWrittenToDevice = new List<IFeatureInfo>();

            LinkedListNode<IMasterFeatureHandler> featureHandler = deviceFeatures.Value.First;
            foreach (IMasterFeatureHandler masterFeatureHandler in deviceFeatures.Value)
            {
                foreach (IFeatureInfo featureInfo in masterFeatureHandler.FeatureInfos)
                {
                    ResetFeatureEvents(masterFeatureHandler, featureInfo);
                }
            }

            // An empty handler list has no First node, so the activity completes straight away
            // with whatever results exist.
            if (featureHandler != null)
            {
                AttachMasterFeatureEvents(featureHandler);
                return;
            }

            WriteFeatureDataActivityCompleted();
        }

        #endregion write features to device

        #region methods

        private void WriteFeatureDataActivityCompleted()
        {
            DisableMasterFeatureEvents();
            InvokeLoggableEvent(Strings.LocalizedMessage24, LoggableEventArgs.Levels.Debug);
            // Any communication error, warning or failure makes the exit code Failed; null or
            // clean results give Success.
            _activityContent.LastExitCode = _results != null
                                            && (_results.Any(r => r.Success == SuccessLevel.CommunicationError)
                                                || _results.Any(r => r.Success == SuccessLevel.Warning)
                                                || _results.Any(r => r.Success == SuccessLevel.Failure)) ? ExitCode.Failed : ExitCode.Success;

            // Failure takes precedence: with results of Warning and Failure, the first Failure
            // message is reported at the WritingFeaturesStarted step, or NoErrorMessage if that
            // message is empty.
            if (_results != null && _results.Any(r => r.Success == SuccessLevel.Failure))
            {
                var error = _results.First(r => r.Success == SuccessLevel.Failure).Message;
                WriteFeatureDataActivityAborted(WriteFeatureDataActivityStep.WritingFeaturesStarted, ExitCode.Failed, string.IsNullOrEmpty(error) ? Strings.NoErrorMessage : error);
                return;
            }

            // Communication errors and warnings without any Failure are reported with the generic
            // WriteToDeviceFailed text at the ReadingAndDiscoveringFeaturesStarted step.
            if (_results != null && (_results.Any(r => r.Success == SuccessLevel.CommunicationError) || _results.Any(r => r.Success == SuccessLevel.Warning)))
            {
                WriteFeatureDataActivityAborted(WriteFeatureDataActivityStep.ReadingAndDiscoveringFeaturesStarted, ExitCode.Failed, Strings.WriteToDeviceFailed);
                return;
            }

            WriteFeatureDataActivitySucceeded();
        }

        private void DataHandlerFacade_ErrorMessage(object sender, ResultEventArgs resultEventArgs)
        {
            InvokeLoggableEvent(string.Format(Strings.LocalizedMessage23, resultEventArgs.Message, resultEventArgs.CommunicationAction, resultEventArgs.FeatureName), LoggableEventArgs.Levels.Debug);
        }

        private void WriteFeatureDataActivitySucceeded()
        {
            InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Sets the exit code again, stores the step name and message as a pair for display, and
        /// ends the activity as unsuccessful.
        /// </summary>
        private void WriteFeatureDataActivityAborted(WriteFeatureDataActivityStep step, ExitCode code, string logMessage)
        {
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(WriteFeatureDataActivityStep), step), logMessage);
            FinishAsUnsuccessful();
        }

        /// <summary>
        /// A feature counts as visible when the read device reports its id and extension, or when
        /// it needs no device support because it is software-only.
        /// </summary>
        private bool IsFeatureVisible(IFeatureInfo x)
        {
            if (_activityContent.ReadDevice.HasFeature(x.FeatureSettings.FeatureId, x.FeatureSettings.FeatureIdExtension)
                || x.IsSoftwareOnlyFeature)
            {
                return true;
            }

            return false;
        }

        #endregion methods
    }
}
