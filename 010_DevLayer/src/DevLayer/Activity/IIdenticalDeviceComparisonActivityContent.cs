/*
 * Content contract for comparing identical devices, exposing the device layer, accepting step and
 * GUI text reports, and supplying read-only flags that select its mode.
 */
using ActivitiesInterface;
using DeviceLayerInterface;
using System;

namespace DevLayer.Activity
{
    public interface IIdenticalDeviceComparisonActivityContent: IActivityContent
    {
        Tuple<String, String> StepAndGuiMessage { set; }
        void SetCurrentStep(string step);

        IDeviceLayer DevLayer { get; set; }

        /// <summary>
        /// These flags have only getters, so the activity can consult them but not change them.
        /// </summary>
        Boolean CommissionAll { get; }

        Boolean MultipleDeviceConfiguring { get; }
        Boolean WriteAndVerify { get; }
    }
}
