using System;
using System.Linq;
using ActivitiesInterface;
using FeatureGenerics;

namespace Security.Activity
{
    public partial class HandleOwpSimplifiedWorkflowActivity
    {
        /// <summary>
        /// The protection write is over: it succeeded when every feature result reports success.
        /// </summary>
        private void OnMasterFeatureActionDone(object sender, MasterFeatureHandlerResultEventArgs e)
        {
            _masterFeatureHandler.ActionDone -= OnMasterFeatureActionDone;
            _masterFeatureHandler.RemoveDataHandlerFacadeEvents(_owpFeatureInfo, null, null);

            if (e.ResultEventArgs == null || e.ResultEventArgs.All(result => result.Success == Success.True))
            {
                InvokeDone(new SuccessPurpose());
                return;
            }

            _activityContent.LastExitCode = ExitCode.OemWriteProectionCommandExecutionFailure;
            _activityContent.StepAndGuiMessage = new Tuple<string, string>(
                Enum.GetName(typeof(HandleOwpActivityStep), HandleOwpActivityStep.SetUpScriptingEngine),
                ((int)ExitCode.OemWriteProectionCommandExecutionFailure).ToString());
            InvokeLoggableEvent(string.Join(Environment.NewLine, e.ResultEventArgs.Select(result => result.Message)), LoggableEventArgs.Levels.Error);
            FinishAsUnsuccessful();
        }
    }
}
