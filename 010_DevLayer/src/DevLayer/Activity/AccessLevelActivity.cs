/*
 * Defines the named steps of an access-level activity and the content contract that gives the
 * activity its read device and receives its current step.
 */
using ActivitiesInterface;
using DeviceLayerInterface;
using System;

namespace DevLayer.Activity
{
    public enum AccessLevelActivityStep
    {
        SettingAccessLevel,
        ResettingAccessLevel,
        /// <summary>
        /// WriteStep equals SettingAccessLevel (0) and ReadStep equals ResettingAccessLevel (1), so
        /// stored values cannot tell the aliases apart.
        /// </summary>
        WriteStep = SettingAccessLevel,
        ReadStep = ResettingAccessLevel,
    }

    public interface IAccessLevelActivityContent : IActivityContent
    {
        IDevice ReadDevice { get; set; }

        void SetCurrentStep(String step);
    }
}
