using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActivitiesInterface;
using FeatureAlo;
using FeatureAoc;
using FeatureClo;
using FeatureCorridor;
using FeatureDynadimmer;
using FeatureDynadimmerDualChannel;
using FeatureEmergency;
using FeatureEol;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using FeatureLineSwitch;
using FeatureMinDimLevel1To10V;
using FeatureMtpIndoor;
using FeatureStartFadeUpTime;
using FeatureTouchAndDim;
using FeatureWorkingHours;
using FeatureControlsInterfaceSelection;
using FeatureAloMin;
using Utility;
using Utility.Types;
using DeviceLayerInterface;

namespace FeaturesHandler
{
    /// <summary>
    /// Each Get method builds a fresh feature model from its plugin at a chosen version,
    /// initialises it from the device, and then overwrites only the arguments that are not null. A
    /// missing plugin or an unexpected model type gives a failed result with a message and never
    /// throws for those cases.
    /// </summary>
    public static class ViewableConfigConverter
    {
        #region Aoc
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Aoc viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enabled">Value which represents the activation of the feature Aoc.</param>
        /// <param name="externalRSet">Value which represents the role as external or functional unit.</param>
        /// <param name="current">Value which represents the current parameter.</param>
        /// <returns>Returns the result of the transformation and the corresponding Aoc viewmodel.</returns>
        public static ViewableConfigConverterResult GetAocViewModel(IDevice device, bool? enabled, bool? externalRSet, int? current)
        {
            // Null arguments keep the values set by InitializeViewModel.
            AocViewModelData concreteModel;
            var featureVersion = 4;
            var aocPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Aoc.FeatureId);
            if (aocPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Aoc.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var aocViewModel = aocPlugin.GetViewModel(featureVersion);
            // Events are detached before initialisation and the values are set afterwards. The
            // model is returned with its events still detached.
            aocViewModel.UnsubscribeEvents();
            aocPlugin.InitializeViewModel(device.DeviceProperties, aocViewModel);
            if ((concreteModel = aocViewModel as AocViewModelData) != null)
            {
                #region Execute the conversion
                if (enabled != null)
                    concreteModel.FeatureEnabled = enabled.Value;
                // Only a true value switches the mode to External. False or null leaves the
                // initialised enabling mode.
                if (externalRSet != null && externalRSet.Value)
                    concreteModel.EnablingMode = AocViewModelData.AocEnablingMode.External;
                if (current != null)
                    concreteModel.AocValue.Value = current.Value;
                #endregion
                return new ViewableConfigConverterResult(FeatureSet.Aoc.FeatureId, true, aocViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.Aoc.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Clo and Clo-Lite
        /// <summary>
        /// Converts the configuration viewmodel of all to the Clo or Clo Lite viewmodel with the given values.
        /// This conversion depends on the value provided by the scenes (maximum 5). If "schedulerScenes" are empty
        /// then a Clo Lite viewmodel will be returned.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Clo or Clo Lite.</param>
        /// <param name="maximumWorkingHours">Value which represents the maximum burning hours of the Clo Lite.</param>
        /// <param name="initialPowerLevel">Value which represents the initial dimming level of the Clo Lite.</param>
        /// <param name="numberOfScenes">Value which represents the total of scenes of the Clo.</param>
        /// <param name="finalPowerLevel">Value which represents the final dimming level of the Clo.</param>
        /// <param name="schedulerScenes">Collection}(tuple(hour of working, dimming level)).</param>
        /// <returns>Returns the result of the transformation and the corresponding Clo or Clo Lite viewmodel.</returns>
        /// 
        public static ViewableConfigConverterResult GetCloViewModel(IDevice device, bool? enable, int? maximumWorkingHours, int? initialPowerLevel, int? numberOfScenes, int? finalPowerLevel, List<Tuple<int?, int?>> schedulerScenes)
        {
            CLOViewModelData concreteModel;
            var featureVersion = 4;
            // Clo Lite is chosen only when maximum hours and initial level are both given and
            // there are no scenes. Any scene, or either Lite value missing, leads to the full Clo
            // model.
            if (maximumWorkingHours != null && initialPowerLevel != null && (schedulerScenes == null || !schedulerScenes.Any()))
            {
                var cloLitePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.CloLite.FeatureId);
                if (cloLitePlugin == null)
                    return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
                var cloLiteViewModel = cloLitePlugin.GetViewModel(featureVersion);
                cloLiteViewModel.UnsubscribeEvents();
                cloLitePlugin.InitializeViewModel(device.DeviceProperties, cloLiteViewModel);
                CloLiteViewModelData concreteLiteModel;
                if ((concreteLiteModel = cloLiteViewModel as CloLiteViewModelData) != null)
                {
                    #region Execute the conversion
                    if (enable != null)
                        concreteLiteModel.FeatureEnabled = enable.Value;
                    // Both values are known to be non-null from the branch condition above.
                    concreteLiteModel.MaximumWorkingHours.Value = maximumWorkingHours.Value;
                    concreteLiteModel.InitialPowerLevel.Value = initialPowerLevel.Value;
                    #endregion
                    return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, true, cloLiteViewModel);
                }
                return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            }
            var cloFeaturePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Clo.FeatureId);
            if (cloFeaturePlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Clo.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var cloViewModel = cloFeaturePlugin.GetViewModel(featureVersion);
            cloViewModel.UnsubscribeEvents();
            cloFeaturePlugin.InitializeViewModel(device.DeviceProperties, cloViewModel);
            if ((concreteModel = cloViewModel as CLOViewModelData) != null)
            {
                #region Execute the conversion
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                // The default schedule is always emptied, so the returned Clo holds only the
                // scenes supplied here and none from initialisation.
                concreteModel.Schedule.Parameters.Clear();
                if (schedulerScenes != null && schedulerScenes.Any())
                {
                    foreach (var schedulerScene in schedulerScenes)
                    {
                        // A scene that lacks hours or level is skipped without notice. The result
                        // still reports success with the remaining scenes.
                        if (schedulerScene.Item1 != null && schedulerScene.Item2 != null)
                        {
                            // Each scene takes its step and limits from the initialised model, so
                            // InitializeViewModel has to run before this point.
                            var newScene = new CLOScene(concreteModel.StepValue, concreteModel.MaxBurningHours, concreteModel.MaxDimLevel);
                            newScene.WorkingHours.Value = schedulerScene.Item1.Value;
                            newScene.DimLevel.Value = schedulerScene.Item2.Value;
                            concreteModel.Schedule.Parameters.Add(newScene);
                        }
                    }
                    return new ViewableConfigConverterResult(FeatureSet.Clo.FeatureId, true, cloViewModel);
                }
                #endregion
                #region Checking if the parameters were set
                // Without scenes, success requires enable to be null or false. Enabling Clo with
                // an empty schedule is reported as incompatible.
                bool trigger = enable == null || (!enable.Value && (schedulerScenes == null || !schedulerScenes.Any()));
                if (!trigger)
                    return new ViewableConfigConverterResult(FeatureSet.Clo.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
                #endregion
                return new ViewableConfigConverterResult(FeatureSet.Clo.FeatureId, true, cloViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.Clo.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        /// <summary>
        /// Converts the given configuration viewmodel to the Clo Lite viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="cloViewModel">Clo viewmodel containing these values.</param>
        /// <returns>Returns the result of the transformation and the corresponding clo lite viewmodel.</returns>
        /// 
        public static ViewableConfigConverterResult ConvertCloToCloLiteViewModel(IDevice device, FeatureViewModel cloViewModel)
        {
            CloLiteViewModelData concreteCloLiteModel;
            var cloPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Clo.FeatureId);
            if (cloPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Clo.FeatureId, false, "Passed ViewModel doesn't contain compatible configuration");
            // The source has to be the CLOViewModel type itself and not only a FeatureViewModel.
            // Any other type fails with an initialization error.
            CLOViewModel concreteCloViewModel = cloViewModel as CLOViewModel;
            if (concreteCloViewModel == null)
                return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, false, Resources.ERROR_OBJECT_INITIALIZATION);
            var featureVersion = 4;
            var cloLitePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.CloLite.FeatureId);
            if (cloLitePlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, false, "Passed ViewModel doesn't contain compatible configuration");
            var cloLiteViewModel = cloLitePlugin.GetViewModel(featureVersion);
            cloLiteViewModel.UnsubscribeEvents();
            cloLitePlugin.InitializeViewModel(device.DeviceProperties, cloLiteViewModel);
            if ((concreteCloLiteModel = cloLiteViewModel as CloLiteViewModelData) != null)
            {
                #region Convert the CLO viewmodel to the Clo Lite viewmodel
                // The enabled state is copied only when the source carries it. Otherwise the Lite
                // model keeps its initialised value.
                if (concreteCloViewModel.HasEnabled)
                    concreteCloLiteModel.FeatureEnabled = concreteCloViewModel.FeatureEnabled;
                // The whole Clo schedule is handed to the Lite model, which derives its own values
                // from it.
                concreteCloLiteModel.SetSchedule(concreteCloViewModel.Schedule);
                return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, true, cloLiteViewModel);
                #endregion
            }
            return new ViewableConfigConverterResult(FeatureSet.CloLite.FeatureId, false, Resources.ERROR_OBJECT_INITIALIZATION);
        }
        #endregion
        #region Dynadimmer
        /// <summary>
        /// Converts the given configuration viewmodel of all to the dynadimmer viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature dynadim.</param>
        /// <param name="overRide">Value which represents the override parameter.</param>
        /// <param name="timeBased">Value which represents the twtype.</param>
        /// <param name="midnightShift">Value which represents the midnight shift parameter.</param>
        /// <param name="schedulerScenes">Collection Tuple(time (in HH:mm format), dim level, fade time, cct power).</param>
        /// <param name="latitudeDeg">Latitude of the location (degree).</param>
        /// <param name="latitudeMin">Latitude of the location (minute).</param>
        /// <param name="latitudeS">Latitude of the location (second).</param>
        /// <param name="longitudeDeg">Longitude of the location (degree).</param>
        /// <param name="longitudeMin">Longitude of the location (minute).</param>
        /// <param name="longitudeS">Longitude of the location (second).</param>
        /// <param name="timeZone">Give as an offset in minutes distance from Greenwich mean time.</param>
        /// <param name="daylightSaving">To calculate the local time.</param>
        /// <param name="northSelected">To identify the location as North or South of the equator.</param>
        /// <param name="southSelected">To identify the location as North or South of the equator.</param>
        /// <param name="eastSelected">To identify the location as East or West of the equator.</param>
        /// <param name="westSelected">To identify the location as East or West of the equator.</param>
        /// <returns>Returns the result of the transformation and the corresponding Dynadimmer viewmodel.</returns>
        public static ViewableConfigConverterResult GetDynadimmerViewModel(IDevice device, bool? enable, bool? overRide, bool? timeBased, int? midnightShift,
            List<Tuple<string, int?, int?, int?>> schedulerScenes,
            int? latitudeDeg, int? latitudeMin, int? latitudeS,
            int? longitudeDeg, int? longitudeMin, int? longitudeS,
            int? timeZone, bool? daylightSaving, bool? northSelected, bool? southSelected, bool? eastSelected, bool? westSelected)
        {
            DynadimmerViewModelData concreteModel;
            var dynadimmerPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Dynadim.FeatureId);
            if (dynadimmerPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, false, Resources.ErrorDynadimmerPageNotCompatible);
            // Unlike the other features, the plugin's own FeatureVersion is used here and not a
            // fixed version.
            var dynadimmerViewModel = dynadimmerPlugin.GetViewModel(dynadimmerPlugin.FeatureVersion);
            dynadimmerViewModel.UnsubscribeEvents();
            dynadimmerPlugin.InitializeViewModel(device.DeviceProperties, dynadimmerViewModel);
            if ((concreteModel = dynadimmerViewModel as DynadimmerViewModelData) != null)
            {
                #region Check if it is a Multidyn
                // On a device that has controls interface selection, the enable switch is hidden
                // and the enable argument is ignored.
                if (device.Features.Any(x => x.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
                {
                    concreteModel.HasEnabled = false;
                }
                else
                {
                    if (enable != null)
                        concreteModel.FeatureEnabled = enable.Value;
                }
                #endregion
                #region Execute the conversion
                if (overRide != null)
                {
                    concreteModel.OverrideEnabled.Value = overRide.Value;
                    concreteModel.HasOverride = true;
                }
                // TimeBased must be set before the scenes are parsed, because GetSceneTime reads
                // it to decide whether to snap times.
                if (timeBased != null)
                    concreteModel.TimeBased.Value = timeBased.Value;
                // An explicit midnight shift wins. The location-based midpoint is computed only
                // when no shift is given.
                if (midnightShift != null)
                    concreteModel.MidnightOffset.Value = midnightShift.Value;
                else
                {
                    var geoLatitudeCoordinates = CreatePolarCoordinate(latitudeDeg, latitudeMin, latitudeS);
                    var geoLongitudeCoordinates = CreatePolarCoordinate(longitudeDeg, longitudeMin, longitudeS);
                    var twilight = CalculateTwilightMidpoint(geoLatitudeCoordinates, geoLongitudeCoordinates, timeZone, daylightSaving, northSelected, southSelected, eastSelected, westSelected);
                    if (twilight != null)
                        concreteModel.MidnightOffset.Value = twilight.Value;
                }
                if (schedulerScenes != null && schedulerScenes.Any())
                {
                    // The default schedule is replaced only when scenes are supplied. With no
                    // scenes, the initialised schedule stays in place.
                    concreteModel.Schedule.Parameters.Clear();
                    foreach (var schedulerScene in schedulerScenes)
                    {
                        // A scene with any field missing aborts the whole conversion. Scenes
                        // already added stay in the model, but the result reports failure.
                        if (!string.IsNullOrWhiteSpace(schedulerScene.Item1) && schedulerScene.Item2 != null && schedulerScene.Item3 != null && schedulerScene.Item4 != null)
                        {
                            var workingHours = GetSceneTime(concreteModel, schedulerScene.Item1);
                            if (workingHours != null)
                            {
                                var newScene = new DynadimScene(concreteModel.TwBasedType, concreteModel.HasExtendedFadeTime);
                                newScene.Time.Value = workingHours.Value;
                                newScene.DimLevel.Value = schedulerScene.Item2.Value;
                                newScene.FadeTime.Value = schedulerScene.Item3.Value;
                                // CCT power is applied only for the Cct tw type. For other types
                                // the fourth value is checked for presence but not used.
                                if (concreteModel.TwBasedType == TwBasedTypeEnum.Cct)
                                    newScene.CctPower.Value = schedulerScene.Item4.Value;
                                concreteModel.Schedule.Parameters.Add(newScene);
                                continue;
                            }
                            return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, false, string.Format(CultureInfo.CurrentCulture, Resources.ErrorDynadimmerScheduleParameter, schedulerScene.Item1));
                        }
                        return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, false, Resources.ErrorDynadimmerSchedulerParameters);
                    }
                    return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, true, dynadimmerViewModel);
                }
                #endregion
                #region Checking if the parameters were set
                // Without scenes, only a null or false enable is accepted. Enabling with no
                // schedule is reported as incompatible.
                bool trigger = enable == null || (!enable.Value && (schedulerScenes == null || !schedulerScenes.Any()));
                if (!trigger)
                    return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, false, Resources.ErrorDynadimPageNotCompatible);
                #endregion
                return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, true, dynadimmerViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.Dynadim.FeatureId, false, Resources.ErrorDynadimPageNotCompatible);
        }
        /// <summary>
        /// Converts the given configuration viewmodel of all to the dynadimmer dual channel viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature dynadimmer dual channel.</param>
        /// <param name="overRide">Value which represents the override parameter.</param>
        /// <param name="timeBased">Value which represents the twtype.</param>
        /// <param name="midnightShift">Value which represents the midnight shift parameter.</param>
        /// <param name="schedulerScenes">Collection Tuple(time (in HH:mm format), dim level, fade time).</param>
        /// <param name="latitudeDeg">Latitude of the location (degree).</param>
        /// <param name="latitudeMin">Latitude of the location (minute).</param>
        /// <param name="latitudeS">Latitude of the location (second).</param>
        /// <param name="longitudeDeg">Longitude of the location (degree).</param>
        /// <param name="longitudeMin">Longitude of the location (minute).</param>
        /// <param name="longitudeS">Longitude of the location (second).</param>
        /// <param name="timeZone">Give as an offset in minutes distance from Greenwich mean time.</param>
        /// <param name="daylightSaving">To calculate the local time.</param>
        /// <param name="northSelected">To identify the location as North or South of the equator.</param>
        /// <param name="southSelected">To identify the location as North or South of the equator.</param>
        /// <param name="eastSelected">To identify the location as East or West of the equator.</param>
        /// <param name="westSelected">To identify the location as East or West of the equator.</param>
        /// <returns>Returns the result of the transformation and the corresponding Dynadimmer viewmodel.</returns>
        public static ViewableConfigConverterResult GetDynadimmerDualChannelViewModel(IDevice device, bool? enable, bool? overRide, bool? timeBased, int? midnightShift,
            List<Tuple<string, int?, int?>> schedulerScenes,
            int? latitudeDeg, int? latitudeMin, int? latitudeS,
            int? longitudeDeg, int? longitudeMin, int? longitudeS,
            int? timeZone, bool? daylightSaving, bool? northSelected, bool? southSelected, bool? eastSelected, bool? westSelected)
        {
            DynadimmerDualChannelViewModelData concreteModel;
            var featureVersion = 4;
            var dynadimmerPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.DynadimmerDualChannel.FeatureId);
            if (dynadimmerPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, Resources.ErrorDynadimmerPageNotCompatible);
            var dynadimmerDualChannelViewModel = dynadimmerPlugin.GetViewModel(featureVersion);
            dynadimmerDualChannelViewModel.UnsubscribeEvents();
            dynadimmerPlugin.InitializeViewModel(device.DeviceProperties, dynadimmerDualChannelViewModel);
            if ((concreteModel = dynadimmerDualChannelViewModel as DynadimmerDualChannelViewModelData) != null)
            {
                #region Check if it is a Multidyn
                // A device with controls interface selection gets no enable switch, and the enable
                // argument is dropped.
                if (device.Features.Any(x => x.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
                {
                    concreteModel.HasEnabled = false;
                }
                else
                {
                    if (enable != null)
                        concreteModel.FeatureEnabled = enable.Value;
                }
                #endregion
                #region Execute the conversion
                if (overRide != null)
                {
                    concreteModel.OverrideEnabled.Value = overRide.Value;
                    concreteModel.HasOverride = true;
                }
                // TimeBased has to be assigned before GetSceneTime runs, because it controls the
                // snapping of scene times.
                if (timeBased != null)
                    concreteModel.TimeBased.Value = timeBased.Value;
                // A given midnight shift takes precedence over the value computed from the
                // location.
                if (midnightShift != null)
                    concreteModel.MidnightOffset.Value = midnightShift.Value;
                else
                {
                    var geoLatitudeCoordinates = CreatePolarCoordinate(latitudeDeg, latitudeMin, latitudeS);
                    var geoLongitudeCoordinates = CreatePolarCoordinate(longitudeDeg, longitudeMin, longitudeS);
                    var twilight = CalculateTwilightMidpoint(geoLatitudeCoordinates, geoLongitudeCoordinates, timeZone, daylightSaving, northSelected, southSelected, eastSelected, westSelected);
                    if (twilight != null)
                        concreteModel.MidnightOffset.Value = twilight.Value;
                }
                if (schedulerScenes != null && schedulerScenes.Any())
                {
                    // The first loop fills schedule one. Any invalid scene returns failure before
                    // schedule two is touched.
                    concreteModel.Schedule.Parameters.Clear();
                    foreach (var schedulerScene in schedulerScenes)
                    {
                        if (!string.IsNullOrWhiteSpace(schedulerScene.Item1) && schedulerScene.Item2 != null && schedulerScene.Item3 != null)
                        {
                            var workingHours = GetSceneTime(concreteModel, schedulerScene.Item1);
                            if (workingHours != null)
                            {
                                var newScene = new DynadimmerDualChannelScene(concreteModel.HasExtendedFadeTime);
                                newScene.Time.Value = workingHours.Value;
                                newScene.DimLevel.Value = schedulerScene.Item2.Value;
                                newScene.FadeTime.Value = schedulerScene.Item3.Value;
                                concreteModel.Schedule.Parameters.Add(newScene);
                                continue;
                            }
                            return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, string.Format(CultureInfo.CurrentCulture, Resources.ErrorDynadimmerScheduleParameter, schedulerScene.Item1));
                        }
                        return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, Resources.ErrorDynadimmerSchedulerParameters);
                    }
                    // Schedule two receives the same scene list, so both channels run identical
                    // schedules.
                    concreteModel.ScheduleTwo.Parameters.Clear();
                    foreach (var schedulerScene in schedulerScenes)
                    {
                        if (!string.IsNullOrWhiteSpace(schedulerScene.Item1) && schedulerScene.Item2 != null && schedulerScene.Item3 != null)
                        {
                            var runTime = GetSceneTime(concreteModel, schedulerScene.Item1);
                            if (runTime != null)
                            {
                                var newScene = new DynadimmerDualChannelScene(concreteModel.HasExtendedFadeTime);
                                newScene.Time.Value = runTime.Value;
                                newScene.DimLevel.Value = schedulerScene.Item2.Value;
                                newScene.FadeTime.Value = schedulerScene.Item3.Value;
                                concreteModel.ScheduleTwo.Parameters.Add(newScene);
                                continue;
                            }
                            return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, string.Format(CultureInfo.CurrentCulture, Resources.ErrorDynadimmerScheduleParameter, schedulerScene.Item1));
                        }
                        return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, Resources.ErrorDynadimmerSchedulerParameters);
                    }
                    return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, true, dynadimmerDualChannelViewModel);
                }
                #endregion
                #region Checking if the parameters were set
                // With no scenes, enabling is refused and a null or false enable passes.
                bool trigger = enable == null || (!enable.Value && (schedulerScenes == null || !schedulerScenes.Any()));
                if (!trigger)
                    return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, Resources.ErrorDynadimPageNotCompatible);
                #endregion
                return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, true, dynadimmerDualChannelViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.DynadimmerDualChannel.FeatureId, false, Resources.ErrorDynadimPageNotCompatible);
        }
        #endregion
        #region Line Switch
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Line Switch viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Line Switch.</param>
        /// <param name="highVLevel">Value which represents the max high voltage level of the line switch.</param>
        /// <param name="lowVLevel">Value which represents the min low voltage level of the line switch.</param>
        /// <param name="fadeOnTime">Fade on time of the line switch.</param>
        /// <param name="switchOffDelayTime">Value with represent the switch off delay time of the line switch.</param>
        /// <param name="fadeOffTime">Fade off time of the line switch.</param>
        /// <returns>Returns the result of the transformation and the corresponding Line Switch viewmodel.</returns>
        public static ViewableConfigConverterResult GetLineSwitchViewModel(IDevice device, bool? enable, int? highVLevel, int? lowVLevel, int? fadeOnTime, int? switchOffDelayTime, int? fadeOffTime)
        {
            LineSwitchViewModelData concreteModel;
            // The last matching rule wins. Any timing value forces version 3, even if voltage
            // levels are also given, because it is checked after them.
            var featureVersion = FeatureSet.LineSwitch.CodedMainVersionSixFiftyNine;
            if (highVLevel != null || lowVLevel != null)
                featureVersion = 4;
            if (fadeOnTime != null || switchOffDelayTime != null || fadeOffTime != null)
                featureVersion = 3;
            var lineswitchPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.LineSwitch.FeatureId);
            if (lineswitchPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.LineSwitch.FeatureId, false, Resources.ErrorLinePageNotCompatible);
            var lineswitchViewModel = lineswitchPlugin.GetViewModel(featureVersion);
            lineswitchViewModel.UnsubscribeEvents();
            lineswitchPlugin.InitializeViewModel(device.DeviceProperties, lineswitchViewModel, null);
            if ((concreteModel = lineswitchViewModel as LineSwitchViewModelData) != null)
            {
                #region Only the Coded FCM of Line Switch with the "Adjustable On Off Timing Support" has its own view
                // With controls interface selection present, the enable switch is hidden and the
                // enable argument is not applied.
                if (device.Features.Any(x => x.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)))
                {
                    concreteModel.HasEnabled = false;
                }
                else
                {
                    if (enable != null)
                        concreteModel.FeatureEnabled = enable.Value;
                }
                if (highVLevel != null) concreteModel.HighVoltageLevel.Value = highVLevel.Value;
                if (lowVLevel != null) concreteModel.LowVoltageLevel.Value = lowVLevel.Value;
                if (fadeOnTime != null)
                        concreteModel.FadeOnTime.Value = fadeOnTime.Value;
                if (switchOffDelayTime != null)
                        concreteModel.SwitchOffDelayTime.Value = switchOffDelayTime.Value;
                if (fadeOffTime != null)
                        concreteModel.FadeOffTime.Value = fadeOffTime.Value;
                return new ViewableConfigConverterResult(FeatureSet.LineSwitch.FeatureId, true, lineswitchViewModel);
                #endregion
            }
            return new ViewableConfigConverterResult(FeatureSet.LineSwitch.FeatureId, false, Resources.ErrorLinePageNotCompatible);
        }
        #endregion
        #region Min Dim Level 1 To 10 V
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Min Dim Level 1 To 10 V viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Min Dim Level 1 To 10 V.</param>
        /// <param name="percentage">Value which represents the percentage value of the Min Dim Level 1 To 10 V.</param>
        /// <param name="curve">Value which represents the value of the curve.</param>
        /// <returns>Returns the result of the transformation and the corresponding Min Dim Level 1 To 10 V viewmodel.</returns>
        public static ViewableConfigConverterResult GetZeroToTenVViewModel(IDevice device, bool? enable, int? percentage, string curve)
        {
            MinDimLevel1To10VViewModel concreteModel;
            var featureVersion = FeatureSet.MinDimLevelOneToTenVolt.CodedMainVersionSixSixty;
            if (device == null)
                return new ViewableConfigConverterResult(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, false, Resources.ERROR_OBJECT_INITIALIZATION);
            var zeroToTenVPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
            if (zeroToTenVPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);

            // The device values are loaded without a full read before the model is initialised
            // from DeviceProperties.
            device.LoadDeviceValues(false); // because we are only using the UCID
            var zeroToTenViewModel = zeroToTenVPlugin.GetViewModel(featureVersion);
            zeroToTenViewModel.UnsubscribeEvents();
            zeroToTenVPlugin.InitializeViewModel(device.DeviceProperties, zeroToTenViewModel);
            if ((concreteModel = zeroToTenViewModel as MinDimLevel1To10VViewModel) != null)
            {
                #region Execute the conversion
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (percentage != null)
                    concreteModel.LightLevel.Value = percentage.Value;
                // An empty curve leaves the initialised selection in place. Any other value must
                // match one of the curve display values exactly.
                if(!String.IsNullOrEmpty(curve))
                {
                    if(concreteModel.AvailableCurves.ContainsValue(curve) == false)
                    {
                        return new ViewableConfigConverterResult(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, false, Resources.ERROR_CUSTOM_DALI_2_CURVE_NOT_ALLOWED);
                    }
                    // The match is made on the display value, and the stored selection is the
                    // dictionary key. If several keys share a value, the first one found is used.
                    var value = concreteModel.AvailableCurves.FirstOrDefault(x => x.Value == curve);
                    concreteModel.CurveSelection.Value = value.Key; 
                }
                #endregion
                return new ViewableConfigConverterResult(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, true, zeroToTenViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, false, Resources.ERROR_DALI_2_CURVE_ON_ALLOWED);
        }
        #endregion        
        #region Dimming interface selection
        /// <summary>
        /// Convert the given configuration viewmodel of all to the dimming interface viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="selectedInterface">Value which represents the dimming interface selected.</param>
        /// <returns>Returns the result of the transformation and the corresponding Dimming Interface viewmodel.</returns>
        public static ViewableConfigConverterResult GetDimmingInterfaceViewModel(IDevice device, string selectedInterface)
        {
            ControlsInterfaceSelectionViewModel concreteModel;
            if (device == null)
                return new ViewableConfigConverterResult(FeatureSet.ControlsInterfaceSelection.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var featureVersion = FeatureSet.ControlsInterfaceSelection.CodedMainVersionOne;
            // The device's own feature version is used only when the device lists this feature and
            // its display name matches exactly. Otherwise version one is used.
            if (device.Features.Any(f => f.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId) && device.DisplayName.Equals("Electronic Module Driver")))
                featureVersion = device.Features.First(f => f.FeatureId.Equals(FeatureSet.ControlsInterfaceSelection.FeatureId)).FeatureVersion;
            var controlsInterfaceSelectionPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.ControlsInterfaceSelection.FeatureId);
            if (controlsInterfaceSelectionPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.ControlsInterfaceSelection.FeatureId, false, Resources.CONTROLS_INTERFACE_ERROR_NOT_SUPPORTED);
            device.LoadDeviceValues(false); // because we are only using the UCID
            var controlsSelectionViewModel = controlsInterfaceSelectionPlugin.GetViewModel(featureVersion);
            controlsSelectionViewModel.UnsubscribeEvents();
            controlsInterfaceSelectionPlugin.InitializeViewModel(device.DeviceProperties, controlsSelectionViewModel);
            if ((concreteModel = controlsSelectionViewModel as ControlsInterfaceSelectionViewModel) != null)
            {
                // The name must match exactly. An unknown name leaves the default interface and
                // still reports success.
                var availableInterface = concreteModel.AvailableInterfaces.Parameters.FirstOrDefault(p => p.Name.Equals(selectedInterface));
                if (availableInterface != null)
                    concreteModel.SetSelectedInterface(concreteModel.AvailableInterfaces.Parameters.IndexOf(availableInterface), null);
                return new ViewableConfigConverterResult(FeatureSet.ControlsInterfaceSelection.FeatureId, true, controlsSelectionViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.ControlsInterfaceSelection.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region MTP Indoor
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Min Indoor viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Min Dim Indoor.</param>
        /// <param name="zentevikLedLightEngines">Value which represents the philip led light engines parameter.</param>
        /// <param name="ntc">Value which represents the ntc parameter.</param>
        /// <param name="beta">Value which represents the beta parameter.</param>
        /// <param name="resistance">Value which represents the resistance parameter.</param>
        /// <param name="startDim">Value which represents the startDim parameter.</param>
        /// <param name="stopDim">Value which represents the stopDim parameter.</param>
        /// <param name="dimLevel">Value which represents the dimLevel parameter.</param>
        /// <returns>Returns the result of the transformation and the corresponding Min Dim Indoor viewmodel.</returns>
        public static ViewableConfigConverterResult GetMtpIndoorViewModel(IDevice device, bool? enable, bool? zentevikLedLightEngines, string ntc, int? beta, int? resistance, int? startDim, int? stopDim, int? dimLevel)
        {
            MTPIndoorViewModelData concreteModel;
            if (device == null)
                return new ViewableConfigConverterResult(FeatureSet.MtpIndoor.FeatureId, false, Resources.ERROR_OBJECT_INITIALIZATION);
            var featureVersion = FeatureSet.MtpIndoor.CodedMainVersionSixTwentyFive;
            // The last rule wins. Requesting light engines forces the older version even when
            // start, stop, dim level or enable are also given.
            if (enable != null || startDim != null || stopDim != null || dimLevel != null)
                featureVersion = FeatureSet.MtpIndoor.CodedMainVersionSixSixtyNineteen;
            if (zentevikLedLightEngines != null)
                featureVersion = FeatureSet.MtpIndoor.CodedMainVersionSixTwentyFive;
            var mtpPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.MtpIndoor.FeatureId);
            if (mtpPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.MtpIndoor.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var mtpViewModel = mtpPlugin.GetViewModel(featureVersion);
            mtpViewModel.UnsubscribeEvents();
            mtpPlugin.InitializeViewModel(device.DeviceProperties, mtpViewModel);
            if ((concreteModel = mtpViewModel as MTPIndoorViewModelData) != null)
            {
                #region Execute the conversion
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (zentevikLedLightEngines != null)
                    concreteModel.LightEnginesEnabled.Value = zentevikLedLightEngines.Value;
                if (beta != null)
                    concreteModel.BetaValue.Value = beta.Value;
                if (resistance != null)
                    concreteModel.ResistanceValue.Value = resistance.Value;
                // Stop and start dim are written to the schedule before the dim level. The three
                // values are set independently, with no cross-check here.
                if (stopDim != null)
                    concreteModel.Schedule.RStopDim.Value = stopDim.Value;
                if (startDim != null)
                    concreteModel.Schedule.RStartDim.Value = startDim.Value;
                if (dimLevel != null)
                    concreteModel.Schedule.DimLevel.Value = dimLevel.Value;
                // An empty ntc leaves the resistance name unchanged. Any other text must contain
                // one of the listed markers.
                if (!string.IsNullOrEmpty(ntc))
                {
                    // The markers are checked in this order, and the first match decides. A name
                    // containing several markers takes the earliest one tested.
                    if (ntc.Contains("-EWTC"))
                    {
                        // Only the first resistance entry is renamed, so that list must hold at
                        // least one element after initialisation.
                        concreteModel.AvailableResistances[0].Name = MTPIndoorViewModelData.NtcOptions.BetaEwtc;
                    }
                    else if (ntc.Contains("-Ultra"))
                    {
                        concreteModel.AvailableResistances[0].Name = MTPIndoorViewModelData.NtcOptions.BetaUltra;
                    }
                    else if (ntc.Contains("-NEXUS"))
                    {
                        concreteModel.AvailableResistances[0].Name = MTPIndoorViewModelData.NtcOptions.BetaNexus;
                    }
                    else if (ntc.Contains("-CoreV3"))
                    {
                        concreteModel.AvailableResistances[0].Name = MTPIndoorViewModelData.NtcOptions.Beta;
                    }
                    else if (ntc.Contains("-CoreV4"))
                    {
                        concreteModel.AvailableResistances[0].Name = MTPIndoorViewModelData.NtcOptions.BetaV4;
                    }
                    else
                    {
                        return new ViewableConfigConverterResult(FeatureSet.MtpIndoor.FeatureId, false, Resources.ERROR_BETA_NTC_PARAMETER_NOT_ALLOWED);
                    }
                }
                #endregion
                return new ViewableConfigConverterResult(FeatureSet.MtpIndoor.FeatureId, true, mtpViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.MtpIndoor.FeatureId, false, Resources.ERROR_BETA_NTC_PARAMETER_NOT_ALLOWED);
        }
        #endregion
        #region ALO
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Alo viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Alo.</param>
        /// <param name="aloPercentage">Value which represents the percentage value of the Alo.</param>
        /// <returns>Returns the result of the transformation and the corresponding Alo viewmodel.</returns>
        public static ViewableConfigConverterResult GetAloViewModel(IDevice device, bool? enable, int? aloPercentage)
        {
            AloViewModelData concreteModel;
            var featureVersion = 3;
            var aloPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Alo.FeatureId);
            if (aloPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Alo.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var aloViewModel = aloPlugin.GetViewModel(featureVersion);
            aloViewModel.UnsubscribeEvents();
            aloPlugin.InitializeViewModel(device.DeviceProperties, aloViewModel);
            if ((concreteModel = aloViewModel as AloViewModelData) != null)
            {
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (aloPercentage != null)
                    concreteModel.AloValue.Value = aloPercentage.Value;
                return new ViewableConfigConverterResult(FeatureSet.Alo.FeatureId, true, aloViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.Alo.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region ALO Minimum
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Alo Min viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="aloMinPercentage">Value which represents the percentage value of the Alo Min.</param>
        /// <returns>Returns the result of the transformation and the corresponding Alo Min viewmodel.</returns>
        public static ViewableConfigConverterResult GetAloMinViewModel(IDevice device, int? aloMinPercentage)
        {
            AloMinViewModelData concreteModel;
            var featureVersion = 4;
            var aloMinPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.AloMin.FeatureId);
            if (aloMinPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.AloMin.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var aloMinViewModel = aloMinPlugin.GetViewModel(featureVersion);
            aloMinViewModel.UnsubscribeEvents();
            aloMinPlugin.InitializeViewModel(device.DeviceProperties, aloMinViewModel);
            if ((concreteModel = aloMinViewModel as AloMinViewModelData) != null)
            {
                if (aloMinPercentage != null)
                    concreteModel.AloMinValue.Value = aloMinPercentage.Value;
                return new ViewableConfigConverterResult(FeatureSet.AloMin.FeatureId, true, aloMinViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.AloMin.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Eol
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Eol viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Eol.</param>
        /// <param name="activationTime">Value which represents the activation time parameter.</param>
        /// <returns>Returns the result of the transformation and the corresponding Eol viewmodel.</returns>
        public static ViewableConfigConverterResult GetEolViewModel(IDevice device, bool? enable, int? activationTime)
        {
            EOLViewModelData concreteModel;
            var featureVersion = 4;
            // Passing enable selects version 3. Without it, version 4 is used.
            if (enable != null)
                featureVersion = 3;
            var eolPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Eol.FeatureId);
            if (eolPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Eol.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var eolViewModel = eolPlugin.GetViewModel(featureVersion);
            eolViewModel.UnsubscribeEvents();
            eolPlugin.InitializeViewModel(device.DeviceProperties, eolViewModel);
            if ((concreteModel = eolViewModel as EOLViewModelData) != null)
            {
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (activationTime != null)
                    concreteModel.EOLValue.Value = activationTime.Value;
                return new ViewableConfigConverterResult(FeatureSet.Eol.FeatureId, true, eolViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.Eol.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Dc Emergency
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Emergency viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Emergency.</param>
        /// <param name="allowDimming">Value which represents the dimming value of the Emergency.</param>
        /// <param name="emergencyLevelPercentage">Percentage value of the Eol Emergency.</param>
        /// <param name="emergencyLevelDirectArcPowerControl">Direct arc power level of the Eol Emergency.</param>
        /// <returns>Returns the result of the transformation and the corresponding Emergency viewmodel.</returns>
        public static ViewableConfigConverterResult GetDcEmergencyViewModel(IDevice device, bool? enable, bool? allowDimming, int? emergencyLevelPercentage, int? emergencyLevelDirectArcPowerControl)
        {
            EmergencyViewModelData concreteModel;
            var featureVersion = 3;
            var dcEmergencyPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.Emergency.FeatureId);
            if (dcEmergencyPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.Emergency.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var dcEmergencyViewModel = dcEmergencyPlugin.GetViewModel(featureVersion);
            dcEmergencyViewModel.UnsubscribeEvents();
            dcEmergencyPlugin.InitializeViewModel(device.DeviceProperties, dcEmergencyViewModel);
            if ((concreteModel = dcEmergencyViewModel as EmergencyViewModelData) != null)
            {
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (allowDimming != null)
                    concreteModel.HasDimmingOption = allowDimming.Value;
                // The percentage takes precedence. When it is given, the direct arc power value is
                // ignored, and LevelInArcPower shows how EmergencyLevel is to be read.
                if (emergencyLevelPercentage != null)
                {
                    concreteModel.LevelInArcPower = false;
                    concreteModel.EmergencyLevel.Value = emergencyLevelPercentage.Value;
                }
                else if (emergencyLevelDirectArcPowerControl != null)
                {
                    concreteModel.LevelInArcPower = true;
                    concreteModel.EmergencyLevel.Value = emergencyLevelDirectArcPowerControl.Value;
                }
                return new ViewableConfigConverterResult(FeatureSet.Emergency.FeatureId, true, dcEmergencyViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.Emergency.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Lightsource Age
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Working Hours viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="lightOnTime">Value which represents the light on time parameter.</param>
        /// <returns>Returns the result of the transformation and the corresponding Working Hours viewmodel.</returns>
        public static ViewableConfigConverterResult GetLightSourceAgeViewModel(IDevice device, int? lightOnTime)
        {
            WorkingHoursViewModelData concreteModel;
            var featureVersion = 3;
            var workingHoursPlugin = FeaturePluginLoader.FindPlugin(FeatureSet.WorkingHours.FeatureId);
            if (workingHoursPlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.WorkingHours.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var workingHoursViewModel = workingHoursPlugin.GetViewModel(featureVersion);
            workingHoursViewModel.UnsubscribeEvents();
            workingHoursPlugin.InitializeViewModel(device.DeviceProperties, workingHoursViewModel);
            if ((concreteModel = workingHoursViewModel as WorkingHoursViewModelData) != null)
            {
                if (lightOnTime != null)
                    concreteModel.WorkingHours.Value = lightOnTime.Value;
                return new ViewableConfigConverterResult(FeatureSet.WorkingHours.FeatureId, true, workingHoursViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.WorkingHours.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Adjustable Startup Time
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Adjustable Startup Time viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="fadeUpTime">Value which represents the fade time of the fade up time.</param>
        /// <returns>Returns the result of the transformation and the corresponding Adjustable Startup Time viewmodel.</returns>
        public static ViewableConfigConverterResult GetAdjustableStartupTimeViewModel(IDevice device, int? fadeUpTime)
        {
            AdjustableStartupTimeViewModelData concreteModel;
            var featureVersion = 3;
            var adjustableStartUpTimePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.StartUpFadeTime.FeatureId);
            if (adjustableStartUpTimePlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.StartUpFadeTime.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var adjustableStartUpTimeViewModel = adjustableStartUpTimePlugin.GetViewModel(featureVersion);
            adjustableStartUpTimeViewModel.UnsubscribeEvents();
            adjustableStartUpTimePlugin.InitializeViewModel(device.DeviceProperties, adjustableStartUpTimeViewModel);
            if ((concreteModel = adjustableStartUpTimeViewModel as AdjustableStartupTimeViewModelData) != null)
            {
                if (fadeUpTime != null)
                    concreteModel.AstValue.Value = fadeUpTime.Value;
                return new ViewableConfigConverterResult(FeatureSet.StartUpFadeTime.FeatureId, true, adjustableStartUpTimeViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.StartUpFadeTime.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Corridor Mode
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Corridor Mode viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Corridor Mode.</param>
        /// <param name="normalLevelDirectArcPowerControl">Value which represents the normal level direct arc power control of the Corridor Mode.</param>
        /// <param name="backgroundLevelDirectArcPowerControl">Value which represents the background level direct arc power control of the Corridor Mode.</param>
        /// <param name="delayTime">Value which represents the delay time of the Corridor Mode.</param>
        /// <param name="fadeTime">Value which represents the fader time of the Corridor Mode.</param>
        /// <param name="prolongTime">Value which represents the prolong time of the Corridor Mode.</param>
        /// <param name="prolongTimeInfinite">Value which represents the infinity state of the prolong time of the Corridor Mode.</param>
        /// <param name="activationTime">Value which represents the activation time of the Corridor Mode.</param>
        /// <returns>Returns the result of the transformation and the corresponding Corridor Mode viewmodel.</returns>
        public static ViewableConfigConverterResult GetCorridorModeViewModel(IDevice device, bool? enable, int? normalLevelDirectArcPowerControl, int? backgroundLevelDirectArcPowerControl, int? delayTime, int? fadeTime, int? prolongTime, bool? prolongTimeInfinite, int? activationTime)
        {
            CorridorViewModelData concreteModel;
            var featureVersion = 3;
            // Enable is checked last, so its version wins over the one chosen for delayTime when
            // both are given.
            if (delayTime != null)
                featureVersion = FeatureSet.CorridorMode.CodedMainVersionSixSixtyTwo;
            if (enable != null)
                featureVersion = FeatureSet.CorridorMode.CodedMainVersionSixSixtyFour;
            var corridorModePlugin = FeaturePluginLoader.FindPlugin(FeatureSet.CorridorMode.FeatureId);
            if (corridorModePlugin == null)
                return new ViewableConfigConverterResult(FeatureSet.CorridorMode.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var corridorModeViewModel = corridorModePlugin.GetViewModel(featureVersion);
            corridorModeViewModel.UnsubscribeEvents();
            corridorModePlugin.InitializeViewModel(device.DeviceProperties, corridorModeViewModel);
            if ((concreteModel = corridorModeViewModel as CorridorViewModelData) != null)
            {
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (normalLevelDirectArcPowerControl != null)
                    concreteModel.NormalLevel.Value = normalLevelDirectArcPowerControl.Value;
                if (backgroundLevelDirectArcPowerControl != null)
                    concreteModel.BackGroundLevel.Value = backgroundLevelDirectArcPowerControl.Value;
                if (delayTime != null)
                    concreteModel.FadeDelayTime.Value = delayTime.Value;
                if (fadeTime != null)
                    concreteModel.FadeTime.Value = fadeTime.Value;
                if (prolongTime != null)
                {
                    concreteModel.ProlongTime.Value = prolongTime.Value;
                }
                // The infinite flag is applied after the prolong time and does not clear it. Both
                // may be set together.
                if (prolongTimeInfinite != null)
                    concreteModel.ProlongTimeInfinite = prolongTimeInfinite.Value;
                if (activationTime != null)
                    concreteModel.ActivationTime.Value = activationTime.Value;
                return new ViewableConfigConverterResult(FeatureSet.CorridorMode.FeatureId, true, corridorModeViewModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.CorridorMode.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Touch and Dim
        /// <summary>
        /// Converts the given configuration viewmodel of all to the Touch and Dim viewmodel with the given values.
        /// </summary>
        /// <param name="device">Device on which the viewmodel works.</param>
        /// <param name="enable">Value which represents the activation of the feature Touch and Dim.</param>
        /// <param name="useLastKnownLevel">Value which represents the last known level of the Touch and Dim.</param>
        /// <param name="powerOnLevel">Value which represents the power on level of the Touch and Dim.</param>
        /// <param name="ignoreToggleLimits">Value which represents the toggle limits.</param>
        /// <returns>Returns the result of the transformation and the corresponding Touch and Dim viewmodel.</returns>
        public static ViewableConfigConverterResult GetTouchAndDimViewModel(IDevice device, bool? enable, bool? useLastKnownLevel, int? powerOnLevel, bool? ignoreToggleLimits)
        {
            int featureVersion = 4;
            // Version 3 is needed when toggle limits are given, and version 4 otherwise.
            if (ignoreToggleLimits != null)
                featureVersion = 3;
            if (device != null)
            {
                // The version requested must not exceed the Touch and Dim version reported by the
                // device. If it does, the conversion stops with "device not configured".
                var tDFeatureVersion = device.Features.Find(x => x.FeatureId == FeatureSet.TouchAndDim.FeatureId).FeatureVersion;
                if (featureVersion > tDFeatureVersion)
                    return new ViewableConfigConverterResult(FeatureSet.TouchAndDim.FeatureId, false, Resources.ERROR_DEVICE_NOT_CONFIGURED);
            }
            var touchAndDimPLugin = FeaturePluginLoader.FindPlugin(FeatureSet.TouchAndDim.FeatureId);
            if (touchAndDimPLugin == null)
                return new ViewableConfigConverterResult(FeatureSet.TouchAndDim.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
            var touchAndDimModel = touchAndDimPLugin.GetViewModel(featureVersion);
            touchAndDimModel.UnsubscribeEvents();
            // A null device is allowed here, and initialisation then runs without device
            // properties.
            touchAndDimPLugin.InitializeViewModel(device != null ? device.DeviceProperties : null, touchAndDimModel);
            TouchAndDimViewModelData concreteModel;
            if ((concreteModel = touchAndDimModel as TouchAndDimViewModelData) != null)
            {
                if (enable != null)
                    concreteModel.FeatureEnabled = enable.Value;
                if (useLastKnownLevel != null)
                    concreteModel.UseLastKnownLevel.Value = useLastKnownLevel.Value;
                if (powerOnLevel != null)
                    concreteModel.BrownOutLevel.Value = powerOnLevel.Value;
                // This flag follows the chosen version. Both 3 and 4 meet it, so it is set to true
                // on every path that reaches this point.
                concreteModel.HasIgnoreToggleLimits = featureVersion >= 3;
                if (ignoreToggleLimits != null)
                    concreteModel.IgnoreToggleLimits.Value = ignoreToggleLimits.Value;
                return new ViewableConfigConverterResult(FeatureSet.TouchAndDim.FeatureId, true, touchAndDimModel);
            }
            return new ViewableConfigConverterResult(FeatureSet.TouchAndDim.FeatureId, false, Resources.ERROR_PAGE_NOT_COMPATIBLE);
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Calculates the midpoint of the night for the given location.
        /// </summary>
        /// <param name="latitudeCoordindate">Latitude of the location.</param>
        /// <param name="longitudeCoordindate">Longitude of the location.</param>
        /// <param name="timeZone">Time zone in minute.</param>    
        /// <param name="daylightSaving">To calculate the local time.</param>
        /// <param name="northSelected">To identify the location as North or South of the equator.</param>
        /// <param name="southSelected">To identify the location as North or South of the equator.</param>
        /// <param name="eastSelected">To identify the location as East or West of the equator.</param>
        /// <param name="westSelected">To identify the location as East or West of the equator.</param>
        /// <returns>Returns the midpoint in minutes, otherwise null.</returns>
        private static int? CalculateTwilightMidpoint(PolarCoordinate latitudeCoordindate, PolarCoordinate longitudeCoordindate, int? timeZone,
            bool? daylightSaving, bool? northSelected, bool? southSelected, bool? eastSelected, bool? westSelected)
        {            
            // All eight location inputs must be present. If any one is null there is no midpoint,
            // and the caller keeps the model's initialised MidnightOffset.
            if (latitudeCoordindate == null || longitudeCoordindate == null || timeZone == null || daylightSaving == null ||
                northSelected == null || southSelected == null || 
                eastSelected == null || westSelected == null)
                    return null;
            decimal locationLatitude, locationLongitude;
            // This fails when latitude is outside 0..90, longitude is outside 0..180, both
            // opposite hemispheres are selected, or the offset lies outside -900..840 minutes.
            if (!TryGetLatitude(out locationLatitude, latitudeCoordindate, northSelected.Value, southSelected.Value) ||
                !TryGetLongitude(out locationLongitude, longitudeCoordindate, eastSelected.Value, westSelected.Value) ||
                !IsValidTimeZone(timeZone.Value))
                    return null;
            int? twlMidPoint = null;
            DateTime twlTime = default(DateTime);
            // The fixed reference day is the zero point for the returned minutes; GetSceneTime
            // builds scene times on this same day and the following one, so both must use the same
            // date.
            DateTime today = new DateTime(2016, 04, 03, 00, 00, 00);            
            // twlTime is only read when the calculation reports success. Otherwise null is
            // returned.
            if (Calculation.CalculateMidpoint(locationLatitude, locationLongitude, timeZone.Value, ref twlTime, daylightSaving.Value))
                twlMidPoint = (int)(twlTime - today).TotalMinutes;
            return twlMidPoint;
        }
        
        /// <summary>
        /// Converts the values of longitude coordinates to float or decimal number. 
        /// Ge coordinate is converted.
        /// </summary>
        /// <param name="longitudeCoordinate">Complete value of the longitude coordinate.</param>
        /// <param name="east">Logical value showing whether east was checked.</param>
        /// <param name="west">Logical value showing whether west was checked.</param>
        /// <param name="locationLongitude">Generated decimal value of the longitude.</param>
        /// <returns>Returns whether the desired coordinate could be generated.</returns>
        private static bool TryGetLongitude(out decimal locationLongitude, PolarCoordinate longitudeCoordinate, bool east, bool west)
        {
            // The degree/minute/second value must be positive. The sign comes only from the west
            // flag.
            locationLongitude = longitudeCoordinate.ToSingleDecimal();
            // Both east and west selected is rejected. When neither is selected the value stays
            // positive, the same as east.
            if (locationLongitude > 180 ||
                locationLongitude < 0 ||
                east == true && west == true)
                    return false;
            if (east)
                return true;
            // For example, 4° 30' 0" west becomes -4.5.
            if (west)                            
                locationLongitude = -locationLongitude;
            return true;
        }

        /// <summary>
        /// Converts the values of latitude coordinates to float or decimal number. 
        /// Whether the north/south coordinate is converted.
        /// </summary>
        /// <param name="latitudeCoordinate">Complete value of the latitude coordinate.</param>
        /// <param name="north">Logical value showing whether north was checked.</param>
        /// <param name="south">Logical value showing whether south was checked.</param>
        /// <param name="locationLatitude">Generated decimal value of the latitude.</param>
        /// <returns>Returns whether the desired coordinate could be generated.</returns>
        private static bool TryGetLatitude(out decimal locationLatitude, PolarCoordinate latitudeCoordinate, bool north, bool south)
        {
            // The input is an unsigned magnitude from 0 to 90, and south gives it the minus sign.
            locationLatitude = latitudeCoordinate.ToSingleDecimal();
            // Both north and south selected is rejected. When neither is selected the value is
            // treated as north.
            if (locationLatitude > 90 ||
                locationLatitude < 0 ||
                north == true && south == true)
                    return false;
            if (north)
                return true;
            // For example, 33° 30' 0" south becomes -33.5.
            if (south)
                locationLatitude = -locationLatitude;
            return true;
        }

        /// <summary>
        /// Creates the polar coordinates (latitude) with respect to the values
        /// entered and the selected coordinate.
        /// </summary>
        /// <param name="degree">Degree value.</param>
        /// <param name="minute">Minute value.</param>
        /// <param name="second">Second value.</param>
        /// <returns> Returns a valid polarcoordinates, which contains the values longitude/latitude/north/south.</returns>
        private static PolarCoordinate CreatePolarCoordinate(int? degree, int? minute, int? second)
        {
            // All three parts are needed. A single missing part gives null, and that disables the
            // midpoint calculation.
            if (degree != null && minute != null && second != null)
                return new PolarCoordinate(Convert.ToDecimal(degree), Convert.ToDecimal(minute), Convert.ToDecimal(second));
            return null;
        }

        /// <summary>
        /// Checks the time zone. 
        /// </summary>
        /// <param name="timeZone">time zone in minute</param>
        /// <returns>Returns whether the time zone is correct or not.</returns>
        private static bool IsValidTimeZone(int timeZone)
        {
            // This accepts every whole minute offset from -900 to 840 inclusive, so -900, 0 and
            // 840 pass while 841 fails.
            for (int count = -900; count <= 840; count++)
            {
                if (timeZone == count)
                    return true;
            }
            return false;

        }
        /// <summary>
        /// Generates a DateTime from the scheduler scene string for the dynadimmer viewModel.
        /// </summary>
        /// <param name="concreteModel">The dynadimmer viewModel, with the given values to work with.</param>
        /// <param name="time">The given time as string in format "hh:mm".</param>
        /// <returns>The new DateTime, otherwise null.</returns>
        private static DateTime? GetSceneTime(DynadimmerViewModelData concreteModel, string time)
        {
            DateTime runTime;
            // The time arrives as "HH:mm" and ":00" is added for the seconds. Any text that
            // DateTime.TryParse rejects yields null, and the caller then fails the whole
            // conversion.
            if (!DateTime.TryParse(string.Concat(time, ":00"), out runTime))
                return null;
            // A time-based schedule keeps the parsed value as it is, with no snapping and no shift
            // onto the reference days.
            if (concreteModel.TimeBased.Value)
                return runTime;
            var hour = 0;
            // For a time that is not time-based, hours from EndHour - 15 up to but not including
            // StartHour fall in a gap. Each such hour is moved to the nearer edge of the gap.
            if (runTime.Hour >= (concreteModel.EndHour - 15) && runTime.Hour < concreteModel.StartHour)
            {
                hour = runTime.Hour;
                // A tie goes to the lower edge. For example, with EndHour - 15 = 7 and StartHour =
                // 17, hour 10 gives 7 >= 3 and becomes 07:00 on the reference day. Hour 15 gives 2
                // >= 8, which is false, so it becomes 17:00 on the following day.
                if (concreteModel.StartHour - hour >= hour - (concreteModel.EndHour - 15))
                {
                    hour = concreteModel.EndHour - 15;
                    // A snapped time always drops its minutes and is placed on the whole hour.
                    return new DateTime(2016, 04, 03, hour, 00, 00);
                }
                hour = concreteModel.StartHour;
                return new DateTime(2016, 04, 04, hour, 00, 00);
            }
            // Hours below EndHour - 15 count as after midnight and stay on the reference day. All
            // other hours go on the following day, so the schedule sorts as one night.
            if ((runTime.Hour >= 0 && runTime.Hour < (concreteModel.EndHour - 15)) || runTime == new DateTime(2016, 04, 03, 23, 00, 00))
                return new DateTime(2016, 04, 03, runTime.Hour, runTime.Minute, 00);
            return new DateTime(2016, 04, 04, runTime.Hour, runTime.Minute, 00);
        }
        /// <summary>
        /// Generates a DateTime from the scheduler scene string for the dynadimmer dual channel viewModel.
        /// </summary>
        /// <param name="concreteModel">The dynadimmer viewModel, with the given values to work with.</param>
        /// <param name="time">The given time as string in format "hh:mm".</param>
        /// <returns>The new DateTime, otherwise null.</returns>
        private static DateTime? GetSceneTime(DynadimmerDualChannelViewModelData concreteModel, string time)
        {
            DateTime runTime;
            // Unparsable text returns null, and the caller then reports that scene's time string
            // as invalid.
            if (!DateTime.TryParse(string.Concat(time, ":00"), out runTime))
                return null;
            // Time-based schedules skip the gap snapping completely.
            if (concreteModel.TimeBased.Value)
                return runTime;
            var hour = 0;
            // This follows the same gap rule as the single-channel overload. With EndHour - 15 = 7
            // and StartHour = 17, hour 12 ties at 5 against 5 and snaps down to 07:00 on the
            // reference day.
            if (runTime.Hour >= (concreteModel.EndHour - 15) && runTime.Hour < concreteModel.StartHour)
            {
                hour = runTime.Hour;
                if (concreteModel.StartHour - hour >= hour - (concreteModel.EndHour - 15))
                {
                    hour = concreteModel.EndHour - 15;
                    return new DateTime(2016, 04, 03, hour, 00, 00);
                }
                hour = concreteModel.StartHour;
                return new DateTime(2016, 04, 04, hour, 00, 00);
            }
            // Hours below EndHour - 15 stay on the reference day and all others move to the next
            // day. This keeps both schedules in one ordered night.
            if ((runTime.Hour >= 0 && runTime.Hour < (concreteModel.EndHour - 15)) || runTime == new DateTime(2016, 04, 03, 23, 00, 00))
                return new DateTime(2016, 04, 03, runTime.Hour, runTime.Minute, 00);
            return new DateTime(2016, 04, 04, runTime.Hour, runTime.Minute, 00);
        }
        #endregion
    }
}
