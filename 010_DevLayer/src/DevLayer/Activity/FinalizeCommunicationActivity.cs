/*
 * Reacts to the status reported when communication finalization ends. On success it narrows the
 * content's unique device ids to the write device's identifier (when a write device is set),
 * advances the batch progress and reports success. On failure it ends the activity as unsuccessful
 * at the finalize step.
 */
using System.Diagnostics;
using ActivitiesInterface;
using CommLayerInterface;
using DeviceLayerInterface;
using Languages;
using Languages.Resources;
using NetworkLayout;
using Utility;

namespace DevLayer.Activity
{
    public class FinalizeCommunicationActivity : FinalizeCommunicationActivityBase
    {
        
        /// <summary>
        /// Both arguments go straight to the base class, which handles any effect of
        /// waitForUserInput.
        /// </summary>
        public FinalizeCommunicationActivity(IInitializeFinalizeCommunicationActivityContent activityContent, bool waitForUserInput)
        : base(activityContent, waitForUserInput)
        {
           
        }
        protected override void OnCommFinalizationDone(StatusEventArgs eventArgs)
        {
          
            
            if (eventArgs.Result)
            {
                // Without a write device the existing id list is left unchanged.
                if(ActivityContent.WriteDevice != null)
                {
                    // created the string add as UniqueDeviceIds are string lists
                    string deviceIdentifier = ((NodeInfo)ActivityContent.WriteDevice.Node.NodeInfo).DeviceIdentifier;
                    // Clearing first leaves exactly one entry, the written device's identifier.
                    ActivityContent.UniqueDeviceIds.Clear();
                    
                    ActivityContent.UniqueDeviceIds.Add(deviceIdentifier);
                }
               
                

                // The value is cast to uint before being added to BatchProgress.
                ActivityContent.BatchProgress += (uint)ValueSource.rk(0);

                //Activity finished successful
                base.InvokeDone(new SuccessPurpose());
            }
            else
            {
                //Activity finished not successful
                FinishAsUnsuccessful(InitializeFinalizeCommunicationActivityStep.CommunicationFinalize, 
                                    ExitCode.CommunicationFailed, Languages.Languages.PrefixWithErrorNumber(ComponentStrings.DeviceLayer_Activity_FinalizeCommunicationActivity_Failed));
            }
        }
    }
}
