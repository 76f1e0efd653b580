/*
 * Verifies feature data that was written to devices, then reports a success, warning or failure
 * exit code through the shared activity content. RunActivity collects the handlers whose features
 * were written and wires their events. It then starts them one at a time in linked-list order.
 * Each handler's ActionDone completion appends its results and starts the next node. After the
 * last node, HandleResults unsubscribes everything and maps the collected results to an exit code
 * and a step message. The handler list, the current node and the result list are the state shared
 * across these event-driven steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using DeviceLayerInterface;
using FeatureGenerics;
using FeaturesHandler.DataHandler;
using FeaturesHandler.MasterFeatureHandler;
using Languages;
using NetworkLayout;
using Utility;
using CommLayerInterface;

namespace FeaturesHandler.Activity
{
    /// <summary>
    /// Runs as a base-class activity whose completion is signalled through either InvokeDone or
    /// FinishAsUnsuccessful.
    /// </summary>
    public class VerifyFeatureDataActivity : ActivitiesInterface.Activity
    {
        /// <summary>
        /// Supplies the inputs (WriteAndVerify, FeaturesWrittenToDevice, DeviceFeatures) and
        /// receives the outputs (LastExitCode, StepAndGuiMessage).
        /// </summary>
        private readonly IVerifyFeatureDataActivityContent _activityContent;
        /// <summary>
        /// Handlers in device-enumeration order, then per-device handler order; reused for address
        /// lookup and for unsubscribing in HandleResults.
        /// </summary>
        private LinkedList<IMasterFeatureHandler> _featuresWrittenToDevicesHandlers;
        /// <summary>
        /// The running handler; its Next node decides whether the chain continues or results are
        /// evaluated.
        /// </summary>
        private LinkedListNode<IMasterFeatureHandler> _currentFeatureHandler;
        /// <summary>
        /// Created on the first handler completion; while null, HandleResults treats the run as
        /// successful.
        /// </summary>
        private List<ResultEventArgs> _results;

        public VerifyFeatureDataActivity(IVerifyFeatureDataActivityContent activityContent, bool waitForUserInput)
            : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }
        public override string Name
        {
            get { return Strings.LocalizedMessage22; }
        }
        protected override void ResetActivity()
        {
            // The step is stored as its enum name string, here "Start".
            _activityContent.SetCurrentStep(Enum.GetName(typeof(VerifyFeatureDataActivityStep), VerifyFeatureDataActivityStep.Start));
        }
        protected override void RunActivity()
        {
            // With WriteAndVerify off, the activity finishes successfully without verifying
            // anything.
            if (_activityContent.WriteAndVerify)
            {
                if (_activityContent.FeaturesWrittenToDevice.Any() && _activityContent.DeviceFeatures.Any())
                {
                    StartWithFirstFeatureHandlerNotDone();
                    return;
                }
                // Having no written features or no device handlers is a warning, not a failure;
                // the GUI message is the numeric value of VerifyWarningEx.
                _activityContent.LastExitCode = ExitCode.VerifyWarning;
                InvokeLoggableEvent(Languages.Languages.GetEnglishResourceTextFromResource(StringLookup.awb(17890)), LoggableEventArgs.Levels.Warning);
                LastStepFinishedWithError(VerifyFeatureDataActivityStep.Start, ExitCode.VerifyWarning, ((int)ExitCode.VerifyWarningEx).ToString());
                return;
            }
            Finish();
        }
        /// <summary>
        /// Handles the action done event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="resultEventArgs">The <see cref="FeatureGenerics.ResultEventArgs" /> instance containing the event data.</param>
        private void MasterFeatureHandlerOnActionDone(object sender, ResultEventArgs resultEventArgs)
        {
            // Verbose log for each single action; the feature name "FttOsdhFeature" is shown as
            // "LSP-1".
            InvokeLoggableEvent(String.Format(Strings.LocalizedMessage20, resultEventArgs.Message, resultEventArgs.CommunicationAction, resultEventArgs.FeatureName == "FttOsdhFeature" ? "LSP-1" : resultEventArgs.FeatureName), LoggableEventArgs.Levels.VerboseInfo);
        }
        /// <summary>
        /// Completion of one whole handler; it is subscribed to ActionDone and chains to the next
        /// node.
        /// </summary>
        private void MasterFeatureHandlerOnActionDone(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            (_results = _results ?? new List<ResultEventArgs>()).AddRange(e.ResultEventArgs);
            // If no node is current, Next yields null and results are evaluated.
            var nextFeatureHandler = _currentFeatureHandler?.Next;
            if (nextFeatureHandler != null)
                StartWithFeatureHandler(nextFeatureHandler);
            else
                HandleResults();
        }
        private void StartWithFirstFeatureHandlerNotDone()
        {
            _featuresWrittenToDevicesHandlers = new LinkedList<IMasterFeatureHandler>();
            foreach (KeyValuePair<IDevice, LinkedList<IMasterFeatureHandler>> kvp in _activityContent.DeviceFeatures)
                foreach (var masterFeatureHandler in kvp.Value)
                    if (_activityContent.FeaturesWrittenToDevice.Any(fi => fi.Feature.FeatureId.Equals(masterFeatureHandler.FeatureInfos.First()?.Feature.FeatureId)))
                        _featuresWrittenToDevicesHandlers.AddLast(masterFeatureHandler);
            // All handlers are wired before any is started.
            foreach (IMasterFeatureHandler masterFeatureHandler in _featuresWrittenToDevicesHandlers)
                foreach (var featureInfo in masterFeatureHandler.FeatureInfos)
                    SetVerificationDataMembersForFeature(masterFeatureHandler, featureInfo);
            // If no handler matched, HandleResults runs with no results and reports success.
            var featureHandler = _featuresWrittenToDevicesHandlers.First;
            if (featureHandler != null)
                StartWithFeatureHandler(featureHandler);
            else
                HandleResults();
        }
        private void SetVerificationDataMembersForFeature(IMasterFeatureHandler masterFeatureHandler, IFeatureInfo featureInfo)
        {
            // Removing before adding keeps a single subscription even though this runs once per
            // FeatureInfo of the same handler.
            masterFeatureHandler.ActionDone -= MasterFeatureHandlerOnActionDone;
            masterFeatureHandler.ActionDone += MasterFeatureHandlerOnActionDone;
            // Error events go to ErrorOccurred, which only logs them.
            masterFeatureHandler.SetDataHandlerFacadeEvents(featureInfo, null, ErrorOccurred);
        }
        private void StartWithFeatureHandler(LinkedListNode<IMasterFeatureHandler> featureHandler)
        {
            // Joins the selected, non-software-only infos as "FeatureId:FeatureIdExtension"; for
            // example, ids A and B with extensions 1 and 2 give "A:1,B:2".
            var addresses = string.Join(@",", featureHandler.Value.FeatureInfos.Where(fi => !fi.IsSoftwareOnlyFeature && fi.Selected).Select(info => $"{info.Feature.FeatureId}:{info.FeatureSettings.FeatureIdExtension}").ToArray());
            // A non-empty address string enables the diagnostic log and the ErrorMessage
            // subscriptions.
            if (addresses.Any())
            {
                var networkDevices = GetUiAddressesForSelectedFeatures();
                if (addresses == StringLookup.awb(17141))
                    addresses = StringLookup.awb(17147);
                var infoScript = GetUiAddresses(featureHandler.Value);
                var logMessage = @"VerifyFeatureActivity: selected features require devices:" +
                                    addresses +
                                    @", Address set is: " + infoScript +
                                    StringLookup.awb(17101) +
                                    string.Format(StringLookup.awb(17102), GetMissingDeviceAddress(featureHandler.Value, networkDevices), networkDevices.Count);
                InvokeLoggableEvent(logMessage, LoggableEventArgs.Levels.VerboseInfo);
                foreach (IFeatureInfo fi in featureHandler.Value.FeatureInfos)
                    fi.DataHandlerFacade.ErrorMessage += MasterFeatureHandlerOnActionDone;
            }
            // Must be set before HandleFeatureInfos, because a completion raised during that call
            // reads _currentFeatureHandler.Next.
            _currentFeatureHandler = featureHandler;
            // Only the write-and-verify flag comes from the content; the other arguments are fixed
            // for verification.
            _currentFeatureHandler.Value.HandleFeatureInfos(ReadWriteStatus.VerifyWriteFeatureData, false, _activityContent.WriteAndVerify, false, true);
        }
        private void HandleResults()
        {
            // Detaches every subscription made by SetVerificationDataMembersForFeature and
            // StartWithFeatureHandler, skipping infos without a facade.
            foreach (IMasterFeatureHandler masterFeatureHandler in _featuresWrittenToDevicesHandlers)
            {
                foreach (IFeatureInfo fi in masterFeatureHandler.FeatureInfos)
                    if (fi.DataHandlerFacade != null)
                        fi.DataHandlerFacade.ErrorMessage -= MasterFeatureHandlerOnActionDone;
                masterFeatureHandler.ActionDone -= MasterFeatureHandlerOnActionDone;
            }
            InvokeLoggableEvent(Strings.LocalizedMessage21, LoggableEventArgs.Levels.VerboseInfo);
            // Any Failed, Aborted or Canceled result sets VerifyFailed; the error branches below
            // then replace it with VerifyFailedEx.
            _activityContent.LastExitCode = _results != null && (_results.Any(r => r.Success == Success.Failed) || _results.Any(r => r.Success == Success.Aborted) || _results.Any(r => r.Success == Success.Canceled)) ? ExitCode.VerifyFailed : ExitCode.Success;
            // Cancellation takes precedence; it uses the first canceled message, or the numeric
            // VerifyFailedAbortedExternallyEx when that message is empty.
            if (_results != null && _results.Any(r => r.Success == Success.Canceled))
            {
                var message = _results.First(r => r.Success == Success.Canceled).Message;
                LastStepFinishedWithError(VerifyFeatureDataActivityStep.VerifyAborted, ExitCode.VerifyFailedEx, String.IsNullOrEmpty(message) ? ((int)ExitCode.VerifyFailedAbortedExternallyEx).ToString() : message);
            }
            else if (_results != null && (_results.Any(r => r.Success == Success.Failed) || _results.Any(r => r.Success == Success.Aborted)))
            {
                // Lists the failed or aborted feature names; for example, Failed "X" plus Aborted
                // "FttOsdhFeature" gives "X, LSP-1".
                var message = string.Join(", ", _results.Where(r => r.Success == Success.Failed || r.Success == Success.Aborted).Select(r =>
                    {
                        return r.FeatureName == "FttOsdhFeature" ? "LSP-1" : r.FeatureName;
                    }).ToList());
                var text = Languages.Resources.ComponentStrings.FeaturesHandler_Activity_VerifyFeatureDataActivity_VerifyFailure + ": " + message;
                InvokeLoggableEvent(text, LoggableEventArgs.Levels.VerboseInfo);
                // The feature names go only to the log; the GUI message carries the numeric
                // VerifyFailedFeaturesEx value.
                LastStepFinishedWithError(VerifyFeatureDataActivityStep.VerifyData, ExitCode.VerifyFailedEx, ((int)ExitCode.VerifyFailedFeaturesEx).ToString());
            }
            else
                Finish();
        }
        /// <summary>
        /// Errors are logged as warnings and do not stop the handler chain.
        /// </summary>
        private void ErrorOccurred(object sender, ResultEventArgs e)
        {
            InvokeLoggableEvent(e.Message, LoggableEventArgs.Levels.Warning);
        }
        private void Finish()
        {
            InvokeDone(new SuccessPurpose());
        }
        /// <summary>
        /// Records the exit code and the step name paired with the message, then ends the activity
        /// as unsuccessful.
        /// </summary>
        private void LastStepFinishedWithError(VerifyFeatureDataActivityStep step, ExitCode code, string logMessage)
        {
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(VerifyFeatureDataActivityStep), step), logMessage);
            FinishAsUnsuccessful();
        }
        /// <summary>
        /// FttOsdh features take their read node from the facade's first script handler, and others
        /// from the FeatureInfo's own ScriptHandler. The address is formatted as two-digit hex.
        /// </summary>
        private string GetUiAddresses(IMasterFeatureHandler featureHandler)
        {
            if (featureHandler.FeatureInfos.First().Feature.FeatureId == FeatureSet.FttOsdh.FeatureId)
                return string.Format("0x{0:X2}", featureHandler.FeatureInfos.First().DataHandlerFacade.ScriptHandlers.First().ReadNode.Address) + " (" + featureHandler.FeatureInfos.First().DataHandlerFacade.ScriptHandlers.First().ReadNode.Name;
            return string.Format("0x{0:X2},0x{1}", featureHandler.FeatureInfos.First().ScriptHandler.ReadNode.Address, featureHandler.FeatureInfos.First().ScriptHandler.ReadNode.Name);
        }
        /// <summary>
        /// The set collapses handlers that share a read address; its count is logged as the number
        /// of devices.
        /// </summary>
        private HashSet<NetworkAddress> GetUiAddressesForSelectedFeatures()
        {
            var result = new HashSet<NetworkAddress>();
            foreach (IMasterFeatureHandler masterFeatureHandler in _featuresWrittenToDevicesHandlers)
                result.Add(masterFeatureHandler.FeatureInfos.First().Feature.FeatureId == FeatureSet.FttOsdh.FeatureId ?
                    masterFeatureHandler.FeatureInfos.First().DataHandlerFacade.ScriptHandlers.First().ReadNode.Address :
                    masterFeatureHandler.FeatureInfos.First().ScriptHandler.ReadNode.Address);
            return result;
        }
        /// <summary>
        /// Returns the 1-based position of the handler's read address in the set's enumeration; for
        /// example, with the set {A, B} and address B, index 1 gives 2. The address is always
        /// present because the set was built from the same handlers.
        /// </summary>
        private int GetMissingDeviceAddress(IMasterFeatureHandler featureHandler, HashSet<NetworkAddress> networkDevices)
        {
            if (featureHandler.FeatureInfos.First().Feature.FeatureId == FeatureSet.FttOsdh.FeatureId)
                return networkDevices.Select((item, idx) => new KeyValuePair<NetworkAddress, int>(item, idx)).First(x => x.Key == featureHandler.FeatureInfos.First().DataHandlerFacade.ScriptHandlers.First().ReadNode.Address).Value + 1;
            return networkDevices.Select((item, idx) => new KeyValuePair<NetworkAddress, int>(item, idx)).First(x => x.Key == featureHandler.FeatureInfos.First().ScriptHandler.ReadNode.Address).Value + 1;
        }
    }
}
