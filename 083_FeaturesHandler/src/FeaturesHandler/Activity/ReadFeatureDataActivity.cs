/*
 * Reads feature data from a device as one activity. RunActivity takes the first entry of
 * DeviceFeatures, copies its master feature handlers into a linked list, prepares data handlers
 * and attaches error logging, then registers completion events and starts the first handler. Reads
 * are chained through events, not a loop: each handler's ActionDone appends its results and starts
 * the next node. When the last node is done, ReadingFeaturesFinished detaches the handlers, sets
 * LastExitCode from the collected results, and either aborts with a step and message or signals
 * done.
 */
using ActivitiesInterface;
using DatabaseHandler.EcoFactoryLink;
using DeviceLayerInterface;
using FeaturesHandler.MasterFeatureHandler;
using FeatureGenerics;
using ReturnCode = FeatureGenerics.Success;
using FeatureGenerics.DataHandler;
using Languages;
using Languages.Resources;
using System;
using System.Collections.Generic;
using CommLayerInterface;
using System.Linq;
using Utility;
using Tuple = System.Tuple<string, string>;

namespace FeaturesHandler.Activity
{
    public class ReadFeatureDataActivity : ActivitiesInterface.Activity
    {
        private readonly IReadFeatureDataActivityContent _activityContent;
        /// <summary>
        /// Handlers in the order they are read; cleared at the start of every run before being
        /// refilled.
        /// </summary>
        private readonly LinkedList<IMasterFeatureHandler> _featuresToRead = new LinkedList<IMasterFeatureHandler>();
        /// <summary>
        /// Node whose read is in progress; ProceedWithNextFeatureHandler follows its Next link to
        /// pick the following handler.
        /// </summary>
        private LinkedListNode<IMasterFeatureHandler> _currentFeatureHandler;
        /// <summary>
        /// Results gathered from every handler's ActionDone; stays null until the first handler
        /// reports, except in the no-handler path, which sets it to an empty list.
        /// </summary>
        private List<ResultEventArgs> _results;


        public ReadFeatureDataActivity(IReadFeatureDataActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        public override string Name
        {
            get
            {
                return Strings.LocalizedMessage12;
            }
        }

        protected override void ResetActivity()
        {
            // The step is stored by its enum name, so the step becomes the string "ReadFeatures".
            _activityContent.SetCurrentStep(Enum.GetName(typeof(ReadFeatureDataActivityStep), ReadFeatureDataActivityStep.ReadFeatures));
        }

        protected override void RunActivity()
        {
            // A null collection is treated as a fault and throws, while an empty one is a normal
            // skip handled below.
            if (_activityContent.DeviceFeatures == null)
            {
                throw new NullReferenceException();
            }
            
            if (!_activityContent.DeviceFeatures.Any())
            {
                _activityContent.LastExitCode = ExitCode.ActionNotApplicable;
                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource("SKIP_MSG"), LoggableEventArgs.Levels.Normal);
                Abort(ReadFeatureDataActivityStep.ReadFeatures, ExitCode.ActionNotApplicable, Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_ReadFeatureDataActivity_NoFeaturesToRead));
                return;
            }


            // Only the first device entry is used here and in every later method.
            var deviceFeatureHandlers = _activityContent.DeviceFeatures.First();

            // The read goes ahead only if at least one feature info is readable, meaning the
            // device reports it or it is software-only; otherwise the exit code is
            // NoFeaturesReadSinceNon.
            if (!deviceFeatureHandlers.Value.SelectMany(df => df.FeatureInfos).Any(x => ReadableCheckOnlySoftwareFeatures(x)))
            {
                _activityContent.LastExitCode = ExitCode.NoFeaturesReadSinceNon;
                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource("SKIP_MSG"), LoggableEventArgs.Levels.Normal);
                Abort(ReadFeatureDataActivityStep.ReadFeatures, ExitCode.NoFeaturesReadSinceNon, Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_ReadFeatureDataActivity_NoFeaturesToRead));
                return;
            }

            _featuresToRead.Clear();

            // This fetches the same first entry again, so the handlers queued are the ones checked
            // above.
            deviceFeatureHandlers = _activityContent.DeviceFeatures.First();
            var featureHandler = deviceFeatureHandlers.Value;

            foreach (IMasterFeatureHandler masterFeatureHandler in featureHandler)
            {
                _featuresToRead.AddLast(masterFeatureHandler);
            }

            // With no handlers, _results becomes an empty list so ReadingFeaturesFinished sets Ok
            // and completes instead of aborting.
            if (_featuresToRead.Any())
            {
                SetFeatureFeatureDataHandlers();
            }
            else
            {
                _results = new List<ResultEventArgs>();
                ReadingFeaturesFinished();
                return;
            }

            SetNextDataHandlerFacadeMethod();
        }


        private void SetFeatureFeatureDataHandlers()
        {
            var features = new List<string>();
            foreach (var feature in _featuresToRead.SelectMany(f => f.FeatureInfos))
            {
                // The id is changed in place before logging and initialisation, so both see the
                // new id; a feature "DaliUnknown" with version 2 is logged as "DaliUnknownLamp.2".
                if (feature.FeatureSettings.FeatureId == "DaliUnknown")
                {
                    feature.FeatureSettings.FeatureId = "DaliUnknownLamp";
                }
                features.Add(string.Format("{0}.{1}", feature.FeatureSettings.FeatureId,
                    feature.FeatureSettings.FeatureVersion));
            }

            InvokeLoggableEvent(string.Format("Reading {0} from lamp ({1})", _activityContent.ReadDevice, string.Join(", ", features.ToArray())), LoggableEventArgs.Levels.Debug);

            // Only feature infos not yet written to the device get view models and data handlers.
            _activityContent.FeaturesHandlerInitializers.InitViewModelsAndDataHandlers(_activityContent.ReadDevice, _featuresToRead.SelectMany(f => f.FeatureInfos.Where(fi => !fi.IsWrittenToDevice)).ToList(), null);


            // Each feature listed in the config file is matched by settings; SingleOrDefault
            // throws if two feature infos match the same settings, and unmatched entries are
            // ignored.
            foreach (var featureData in _activityContent.FeatureConfigFileData.Features)
            {
                var featureSettings = new FeatureSettings(featureData.FeatureId, featureData.FeatureVersion,
                    featureData.FeatureIdExtension);

                IFeatureInfo feature =
                    _featuresToRead.SelectMany(f => f.FeatureInfos).SingleOrDefault(x => x.FeatureSettings.Equals(featureSettings));
                if (feature != null)
                {
                    feature.DataHandlerFacade.ErrorMessage += DataHandlerFacade_ErrorMessage;
                }
            }
        }

        private void DataHandlerFacade_ErrorMessage(object sender, ResultEventArgs resultEventArgs)
        {
            // Data handler errors are only logged at debug level; they do not change the exit
            // code.
            InvokeLoggableEvent(string.Format(Strings.LocalizedMessage11, resultEventArgs.Message, resultEventArgs.CommunicationAction, resultEventArgs.FeatureName), LoggableEventArgs.Levels.Debug);
        }


        private void SetNextDataHandlerFacadeMethod()
        {
            // Events are registered per feature info, so one handler can be registered several
            // times.
            foreach (var featureHandler in _featuresToRead)
            {
                foreach (var feature in featureHandler.FeatureInfos)
                {
                    RegisterFeatureEvents(featureHandler, feature);
                }
            }

            InvokeLoggableEvent(Strings.LocalizedMessage13, LoggableEventArgs.Levels.Debug);

            if (_featuresToRead.Any())
            {
                ProceedReadingFeatures(_featuresToRead.First);
            }
            else
            {
                ReadingFeaturesFinished();
            }
        }

        private void RegisterFeatureEvents(IMasterFeatureHandler masterFeatureHandler, IFeatureInfo featureInfo)
        {
            // Removing before adding keeps one ActionDone subscription per handler even though
            // this runs once per feature info.
            masterFeatureHandler.ActionDone -= DataHandlerFacadeDataReadMethodDone;
            masterFeatureHandler.ActionDone += DataHandlerFacadeDataReadMethodDone;
            // Read results from the data handler facade are routed to
            // ResultHandler_DataReadMethodDone2, which logs each message.
            masterFeatureHandler.SetDataHandlerFacadeEvents(featureInfo, null, ResultHandler_DataReadMethodDone2);
        }

        /// <summary>
        /// Completion of one handler's read: its results are appended, then the chain moves to the
        /// next handler.
        /// </summary>
        private void DataHandlerFacadeDataReadMethodDone(object sender, MasterFeatureHandlerResultEventArgs masterFeatureHandlerResultEventArgs)
        {
            (_results = _results ?? new List<ResultEventArgs>()).AddRange(masterFeatureHandlerResultEventArgs.ResultEventArgs);
            ProceedWithNextFeatureHandler();
        }

        private void ProceedReadingFeatures(LinkedListNode<IMasterFeatureHandler> featureHandler)
        {
            _currentFeatureHandler = featureHandler;
            // Starts the asynchronous read; the next step happens only when this handler raises
            // ActionDone.
            _currentFeatureHandler.Value.HandleFeatureInfos(ReadWriteStatus.Read, false, false,
                true, true);
        }
        private void ProceedWithNextFeatureHandler()
        {
            // A null Next means the last handler has finished, which ends the read.
            var nextNode = _currentFeatureHandler.Next;

            if (nextNode != null)
            {
                ProceedReadingFeatures(nextNode);
            }
            else
            {
                ReadingFeaturesFinished();
            }
        }

        private void ReadingFeaturesFinished()
        {
            // Cleanup covers every handler of the first entry, skipping feature infos without a
            // data handler facade.
            var deviceFeatureHandlers = _activityContent.DeviceFeatures.First();

            foreach (var masterFeatureHandler in deviceFeatureHandlers.Value)
            {
                foreach (var featureInfo in masterFeatureHandler.FeatureInfos)
                {
                    if (featureInfo.DataHandlerFacade != null)
                    {
                        featureInfo.DataHandlerFacade.ErrorMessage -= DataHandlerFacade_ErrorMessage;
                    }
                }
                masterFeatureHandler.ActionDone -= DataHandlerFacadeDataReadMethodDone;
            }

            // Any Timeout, NoComError or InternalDatabaseError result makes the code ReadFailure,
            // otherwise Ok; the Abort calls below may overwrite it.
            _activityContent.LastExitCode = _results != null &&
                                            (_results.Any(r => r.Success == ReturnCode.Timeout) ||
                                             _results.Any(r => r.Success == ReturnCode.NoComError) ||
                                             _results.Any(r => r.Success == ReturnCode.InternalDatabaseError))
                                                ? ExitCode.ReadFailure
                                                : ExitCode.Ok;

            // A database error is checked first, so it wins over communication errors; the message
            // of the first such result becomes the shown text, or a generic read failure text when
            // it is empty.
            if (_results != null && _results.Any(r => r.Success == ReturnCode.InternalDatabaseError))
            {
                var errorResult = _results.First(r => r.Success == ReturnCode.InternalDatabaseError);
                var database = errorResult.Message;
                Abort(ReadFeatureDataActivityStep.ProgrammingCompleted, ExitCode.InternalDatabaseFailure, string.IsNullOrEmpty(database) ? Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_ReadFeatureDataActivity_ReadFailure) : database);
                return;
            }
            // Communication failures end at the Abort step with ReadFailure.
            if (_results != null && (_results.Any(r => r.Success == ReturnCode.Timeout) || _results.Any(r => r.Success == ReturnCode.NoComError)))
            {
                Abort(ReadFeatureDataActivityStep.Abort, ExitCode.ReadFailure, Languages.Languages.PrefixWithErrorNumber(ComponentStrings.FeaturesHandler_Activity_ReadFeatureDataActivity_ReadFailure));
                return;
            }

            // Reached only when no failing result was found; the activity then reports success.
            SetFeatureFeatureDataHandlers2();
        }

        private void ResultHandler_DataReadMethodDone2(object sender, ResultEventArgs e)
        {
            InvokeLoggableEvent(e.Message, LoggableEventArgs.Levels.Normal);
        }

        private void SetFeatureFeatureDataHandlers2()
        {
            InvokeDone(new SuccessPurpose());
        }

        private void Abort(ReadFeatureDataActivityStep step, ExitCode code, string logMessage)
        {
            // Abort stores the exit code and pairs the step name with the message for the GUI
            // before finishing unsuccessfully.
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple(Enum.GetName(typeof(ReadFeatureDataActivityStep), step), logMessage);
            FinishAsUnsuccessful();
        }

        private bool ReadableCheckOnlySoftwareFeatures(IFeatureInfo x)
        {
            // True when the device reports the feature by id and extension; otherwise the result
            // is whether the feature is software-only.
            return _activityContent.ReadDevice.HasFeature(x.FeatureSettings.FeatureId, x.FeatureSettings.FeatureIdExtension) ? true : x.IsSoftwareOnlyFeature;
        }

    }
}
