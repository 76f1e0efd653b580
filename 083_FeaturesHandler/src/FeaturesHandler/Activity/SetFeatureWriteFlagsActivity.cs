/*
 * Checks whether the write device's node supports dirty bytes and, if it does, tells the node
 * which memory banks to write. Memory banks are gathered from lamp-selection features of the first
 * device feature entry: all of them count as writable, and the selected ones are the banks to
 * write. Banks that failed in an earlier run are checked against the selection first, and the
 * activity stops with an error if a failed writable bank is left unselected. Any non-OK result
 * from the communication layer becomes a step name, exit code and log message before the activity
 * finishes unsuccessfully.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActivitiesInterface;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DeviceLayerInterface;
using FeaturesHandler.DataHandler;
using Utility;

// ReSharper disable InconsistentNaming

namespace FeaturesHandler.Activity
{
    public class SetFeatureWriteFlagsActivity : ActivitiesInterface.Activity
    {
        private readonly ISetFeatureWriteFlagsActivityContent _activityContent;
        /// <summary>
        /// Created anew on each RunActivity call and used only within that run.
        /// </summary>
        private DirtyBytesProxy _proxy;

        public SetFeatureWriteFlagsActivity(ISetFeatureWriteFlagsActivityContent activityContent, bool waitForUserInput) : base(activityContent, waitForUserInput)
        {
            _activityContent = activityContent;
        }

        /// <summary>
        /// The name of this activity.
        /// </summary>
        public override string Name => Strings.LocalizedMessage18;

        protected override void ResetActivity()
        {
            // The current step is kept as the enum member's name string, so resetting stores the
            // name of StartActivity.
            _activityContent.SetCurrentStep(Enum.GetName(typeof(SetFeatureWriteFlagsActivityStep), SetFeatureWriteFlagsActivityStep.StartActivity));
        }

        protected override void RunActivity()
        {
            _proxy = new DirtyBytesProxy(_activityContent.CommunicationManager);
            var dirtyBitsSupported = _proxy.DirtyBytesSupported(_activityContent.WriteDevice.Node);

            if (dirtyBitsSupported)
            {
                var previouslyFailedMemoryBanks = _activityContent.InvalidDirtyBitsMemoryBanks;

                // make two list with the writable and used memory banks
                GetMemoryBanks(out var writableMemoryBanks, out var featMembanks);

                // Keeps the earlier failed banks that are also writable, one entry per matching
                // pair, so a bank listed twice as writable appears twice here. Example: failed {3,
                // 7} and writable {3, 4} give {3}.
                var previouslyFailedWritableMemoryBanks = (from previouslyFailedMemoryBank in previouslyFailedMemoryBanks
                                                           from writableMemoryBank in writableMemoryBanks
                                                           where previouslyFailedMemoryBank.Equals(writableMemoryBank)
                                                           select previouslyFailedMemoryBank).ToList();

                // Leaves the failed writable banks that are not selected. Example: {3} with
                // selected {4} gives {3}; with selected {3} it is empty.
                var differentMemoryBanks = previouslyFailedWritableMemoryBanks.Except(featMembanks.Distinct());
                var writableMemoryBankSet = new HashSet<ushort>(writableMemoryBanks.ToList());

                // The error needs both conditions, so selecting every writable bank never fails
                // here. SetEquals ignores order and duplicates in both lists.
                if (!writableMemoryBankSet.SetEquals(featMembanks) && differentMemoryBanks.Any())
                {
                    ShowUnknownErrorStep(SetFeatureWriteFlagsActivityStep.PartlyWritingOfOverdueMemoryBankFailed, ExitCode.OverdueMemoryBanksNotSelected, 134.ToString());
                    return;
                }

                // The node receives both the selected banks and the full writable list.
                var commLayerInterfaceResult = _proxy.SetMemorybanksToWrite(_activityContent.WriteDevice.Node, featMembanks, writableMemoryBanks);

                if (commLayerInterfaceResult != Result.CommandOk)
                {
                    ShowUnknownErrorStep(commLayerInterfaceResult);
                    return;
                }
            }

            // Reached when the node lacks dirty-byte support, with nothing sent, or when the set
            // call returned CommandOk.
            base.InvokeDone(new SuccessPurpose());
        }

        /// <summary>
        /// Only the first entry of DeviceFeatures is read, and an empty collection yields two empty
        /// lists. Each lamp-selection feature adds its script handlers' banks to the writable list,
        /// and to the selected list as well when it is selected, so both lists can hold duplicates.
        /// </summary>
        private void GetMemoryBanks(out List<ushort> writableMemoryBanks, out List<ushort> featMembanks)
        {
            writableMemoryBanks = new List<ushort>();
            featMembanks = new List<ushort>();

            if (_activityContent.DeviceFeatures.Any())
            {
                var firstDeviceFeatures = _activityContent.DeviceFeatures.First();
                using var masterFeatureHandlerEnumerator = firstDeviceFeatures.Value.GetEnumerator();
                while (masterFeatureHandlerEnumerator.MoveNext())
                {
                    var masterFeatureHandler = masterFeatureHandlerEnumerator.Current;
                    using (var featureInfoEnumerator = masterFeatureHandler.FeatureInfos.GetEnumerator())
                    {
                        while (featureInfoEnumerator.MoveNext())
                        {
                            var featureInfo = featureInfoEnumerator.Current;
                            using var scriptHandlerEnumerator = featureInfo.DataHandlerFacade.ScriptHandlers.GetEnumerator();
                            while (scriptHandlerEnumerator.MoveNext())
                            {
                                var scriptDataHandler = scriptHandlerEnumerator.Current;
                                if (featureInfo.FeatureType == FeatureType.LampSelectionFeature)
                                {
                                    writableMemoryBanks.AddRange(scriptDataHandler.FeatureMemoryBanks);
                                }
                                if (featureInfo.Selected && featureInfo.FeatureType == FeatureType.LampSelectionFeature)
                                {
                                    featMembanks.AddRange(scriptDataHandler.FeatureMemoryBanks);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a failed result to a step, exit code and log number. Any other result, including
        /// one not listed, takes the default branch with the SetFeatureWriteFlagsFailed exit code.
        /// </summary>
        private void ShowUnknownErrorStep(Result result)
        {
            switch (result)
            {
                case Result.PartlyFailed:
                    ShowUnknownErrorStep(SetFeatureWriteFlagsActivityStep.PartlyWritingOfOverdueMemoryBankFailed, ExitCode.WritingOfOverdueMemoryBanksPartlyFailed, 19.ToString());
                    return;
                case Result.CommandFailed:
                    ShowUnknownErrorStep(SetFeatureWriteFlagsActivityStep.AllMemoryBanksWriteCommandFailed, ExitCode.WritingOfMemoryBanksFailed, 28.ToString());
                    return;
                case Result.BadState:
                    ShowUnknownErrorStep(SetFeatureWriteFlagsActivityStep.BadStateStep, ExitCode.DirtyBytesBadState, 31.ToString());
                    return;
                default:
                    ShowUnknownErrorStep(SetFeatureWriteFlagsActivityStep.AllSuccessfulStep, ExitCode.SetFeatureWriteFlagsFailed, 33.ToString());
                    return;
            }
        }

        /// <summary>
        /// The exit code and the step/log pair are stored before FinishAsUnsuccessful, so they are
        /// already set when the activity ends.
        /// </summary>
        private void ShowUnknownErrorStep(SetFeatureWriteFlagsActivityStep step, ExitCode code, string logMessage)
        {
            _activityContent.LastExitCode = code;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(Enum.GetName(typeof(SetFeatureWriteFlagsActivityStep), step), logMessage);
            base.FinishAsUnsuccessful();
        }
    }
}
