/*
 * Holds the configuration of three motor axes (tilt, pan and zoom) as a feature view model whose
 * values live in a string-keyed Parameters dictionary. Each axis has an enable flag, a minimum and
 * maximum range, a full-range step count, and minimum, maximum and current speeds. Each typed
 * property fetches and casts its entry from that dictionary by a ParameterNames key. The public
 * constructor builds the dictionary first, then attaches the validation and correction delegates,
 * then fills limits and defaults from ConstantTable. Clone goes through a private constructor that
 * builds a fresh dictionary and fills it with base.Copy, while the public Copy checks the type,
 * copies and raises a change event.
 */
using System;
using System.Collections.Generic;

using FeatureGenerics;
using FeatureGenerics.ViewModel;


namespace FeatureMotorControl
{
    /// <summary>
    /// Derives from FeatureViewModel and adds the motor parameter set, the RangeMultiplyFactor
    /// value, and type-checked overrides for cloning, copying and device comparison.
    /// </summary>
    public class MotorControlViewModelData : FeatureViewModel
    {
        #region -- Class Members --

        /// <summary>
        /// Every string here is used twice: as the dictionary key in InitializeParameterDictionary
        /// and as the lookup key in the matching property getter. The two sides stay in step only
        /// because both read the key from here.
        /// </summary>
        private static class ParameterNames
        {

            #region Tilt Motor Parameters

            /// <summary>
            /// Each name is a get-only property returning a literal, so every read yields the same
            /// string.
            /// </summary>
            public static String EnableTiltName
            {
                get { return "EnableTilt"; }
            }

            public static String MinTiltRangeName
            {
                get { return "MinTiltRange"; }
            }

            public static String MaxTiltRangeName
            {
                get { return "MaxTiltRange"; }
            }

            public static String TiltFullRangeStepsName
            {
                get { return "TiltFullRangeSteps"; }
            }

            public static String MinTiltSpeedName
            {
                get { return "MinTiltSpeed"; }
            }

            public static String MaxTiltSpeedName
            {
                get { return "MaxTiltSpeed"; }
            }

            public static String CurrentTiltSpeedName
            {
                get { return "CurrentTiltSpeed"; }
            }
            #endregion

            #region Pan Motor Parameters

            /// <summary>
            /// Pan names follow the tilt pattern with the axis word swapped, and each needs one
            /// dictionary entry and one getter.
            /// </summary>
            public static String EnablePanName
            {
                get { return "EnablePan"; }
            }

            public static String MinPanRangeName
            {
                get { return "MinPanRange"; }
            }

            public static String MaxPanRangeName
            {
                get { return "MaxPanRange"; }
            }

            public static String PanFullRangeStepsName
            {
                get { return "PanFullRangeSteps"; }
            }

            public static String MinPanSpeedName
            {
                get { return "MinPanSpeed"; }
            }

            public static String MaxPanSpeedName
            {
                get { return "MaxPanSpeed"; }
            }

            public static String CurrentPanSpeedName
            {
                get { return "CurrentPanSpeed"; }
            }

            #endregion

            #region Zoom Motor Parameters

            /// <summary>
            /// Zoom names complete the set of 21 keys, seven per axis.
            /// </summary>
            public static String EnableZoomName
            {
                get { return "EnableZoom"; }
            }

            public static String MinZoomRangeName
            {
                get { return "MinZoomRange"; }
            }

            public static String MaxZoomRangeName
            {
                get { return "MaxZoomRange"; }
            }

            public static String ZoomFullRangeStepsName
            {
                get { return "ZoomFullRangeSteps"; }
            }

            public static String MinZoomSpeedName
            {
                get { return "MinZoomSpeed"; }
            }

            public static String MaxZoomSpeedName
            {
                get { return "MaxZoomSpeed"; }
            }

            public static String CurrentZoomSpeedName
            {
                get { return "CurrentZoomSpeed"; }
            }

            #endregion
        }

        #endregion

        #region -- Constructors for Class MotorControlViewModelData --

        /// <summary>
        /// Creates a motor control view model with its default parameter values.
        /// </summary>
        /// 
        /// <param name="featureId">A given feature id.</param>
        /// <param name="readableName">A given readable name.</param>
        /// <param name="featureVersion">A given feature version, one by default.</param>
        /// <param name="featureIdExtension">A given feature id extension, null by default.</param>
        public MotorControlViewModelData(String featureId, String readableName, Int32 featureVersion = 1, Int32? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // parameter dictionary must be exist before ..
            InitializeParameterDictionary();

            // Function delegates
            this.ValidateModelDelegate = MotorControlValidation.ValidateSpeedLimits;
            // Both delegates are attached before FormOnParameterChanged, so they are already in
            // place when the first limits and values are written.
            this.CorrectModelDelegate = MotorControlValidation.ValidateRangeLimits;

            // Runs last because it reaches every parameter through the typed getters, which index
            // Parameters and so need the dictionary that InitializeParameterDictionary has just
            // assigned.
            FormOnParameterChanged();
        }

        /// <summary>
        /// This constructor is for cloning, only. Due to help in copying an existing motor control feature view model.
        /// </summary>
        /// <param name="model"></param>
        private MotorControlViewModelData(MotorControlViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // parameter dictionary must be exist before ..
            InitializeParameterDictionary();

            // Function delegates
            this.ValidateModelDelegate = MotorControlValidation.ValidateSpeedLimits;
            // The clone path sets the same delegates but skips FormOnParameterChanged. Its parameter
            // values come from base.Copy instead. Calling base.Copy rather than this.Copy also means no
            // change event is raised while the clone is still being built.
            this.CorrectModelDelegate = MotorControlValidation.ValidateRangeLimits;

            // Copy values from argument view model to this view model
            base.Copy(model);
            // RangeMultiplyFactor sits outside Parameters and has a private setter on this class,
            // so it is assigned here from the source model.
            RangeMultiplyFactor = model.RangeMultiplyFactor;
        }

        #endregion

        #region -- Parameters --

        /// <summary>
        /// Has a private setter and is assigned in FormOnParameterChanged and the cloning constructor.
        /// </summary>
        public Double RangeMultiplyFactor { get; private set; }

        /// <summary>
        /// Like every typed property below, this getter looks up its entry on each call rather than
        /// caching it, so it always reads whatever dictionary Parameters holds. An entry of a
        /// different Parameter type makes the cast throw InvalidCastException.
        /// </summary>
        public Parameter<Boolean> EnableTilt
        {
            get { return (Parameter<Boolean>)Parameters[ParameterNames.EnableTiltName]; }
        }

        /// <summary>
        /// Both tilt range parameters use the degree unit and get the same bound indexes in
        /// FormOnParameterChanged, so only their starting values differ.
        /// </summary>
        public Parameter<Int32> MinTiltRange
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MinTiltRangeName]; }
        }
        
        public Parameter<Int32> MaxTiltRange
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MaxTiltRangeName]; }
        }

        /// <summary>
        /// Step count entries carry no unit, unlike the range and speed entries.
        /// </summary>
        public Parameter<Int32> TiltFullRangeSteps
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.TiltFullRangeStepsName]; }
        }

        public Parameter<Int32> MinTiltSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MinTiltSpeedName]; }
        }

        public Parameter<Int32> MaxTiltSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MaxTiltSpeedName]; }
        }

        /// <summary>
        /// Current speed is bounded by the same indexes as the minimum and maximum speeds but
        /// starts from its own index.
        /// </summary>
        public Parameter<Int32> CurrentTiltSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.CurrentTiltSpeedName]; }
        }

        /// <summary>
        /// The pan getters mirror the tilt ones and differ only in the key they read.
        /// </summary>
        public Parameter<Boolean> EnablePan
        {
            get { return (Parameter<Boolean>)Parameters[ParameterNames.EnablePanName]; }
        }

        public Parameter<Int32> MinPanRange
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MinPanRangeName]; }
        }

        public Parameter<Int32> MaxPanRange
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MaxPanRangeName]; }
        }

        public Parameter<Int32> PanFullRangeSteps
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.PanFullRangeStepsName]; }
        }

        public Parameter<Int32> MinPanSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MinPanSpeedName]; }
        }

        public Parameter<Int32> MaxPanSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MaxPanSpeedName]; }
        }

        public Parameter<Int32> CurrentPanSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.CurrentPanSpeedName]; }
        }

        /// <summary>
        /// The zoom getters mirror the tilt ones and differ only in the key they read.
        /// </summary>
        public Parameter<Boolean> EnableZoom
        {
            get { return (Parameter<Boolean>)Parameters[ParameterNames.EnableZoomName]; }
        }

        public Parameter<Int32> MinZoomRange
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MinZoomRangeName]; }
        }

        public Parameter<Int32> MaxZoomRange
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MaxZoomRangeName]; }
        }

        public Parameter<Int32> ZoomFullRangeSteps
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.ZoomFullRangeStepsName]; }
        }

        public Parameter<Int32> MinZoomSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MinZoomSpeedName]; }
        }

        public Parameter<Int32> MaxZoomSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.MaxZoomSpeedName]; }
        }

        /// <summary>
        /// Last of the zoom getters; the 21 typed properties map one to one onto the 21 dictionary
        /// entries.
        /// </summary>
        public Parameter<Int32> CurrentZoomSpeed
        {
            get { return (Parameter<Int32>)Parameters[ParameterNames.CurrentZoomSpeedName]; }
        }

        #endregion

        #region -- Cloning --

        /// <summary>
        /// Returns Object, so callers cast the result; all copying happens in the private
        /// constructor.
        /// </summary>
        public override Object Clone()
        {
            // Passing this gives the private constructor a source whose FeatureId, ReadableName,
            // FeatureVersion and FeatureIdExtension go straight to the base constructor.
            return new MotorControlViewModelData(this);
        }
        #endregion

        #region -- EqualsViewModelFromDevice --

        /// <summary>
        /// Null and any other FeatureViewModel subtype both make the as cast yield null and return
        /// false. Otherwise the two flags are passed unchanged to EqualsWithParams.
        /// </summary>
        public override Boolean EqualsViewModelFromDevice(FeatureViewModel other, Boolean compareEnable, Boolean compareConfiguration)
        {
            var model = other as MotorControlViewModelData;
            if (model == null)
            {
                return false;
            }

            return EqualsWithParams(model, compareEnable, compareConfiguration);
        }
        #endregion

        #region -- Copying --

        /// <summary>
        /// Accepts only another MotorControlViewModelData; null or any other type throws
        /// ArgumentException before anything is copied. The typed cast serves only as this check,
        /// and base.Copy receives the original argument.
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            var copyModel = model as MotorControlViewModelData;
            if (copyModel == null)
            {
                throw new ArgumentException("Parameter model has wrong type!");
            }

            base.Copy(model);

            // Raised after base.Copy so that listeners see the copied values rather than the old
            // ones.
            InvokeViewModelChanged(true);
        }
        #endregion

        #region -- Parameter Dictionary --

        /// <summary>
        /// Sealed because the constructors call it, so no further derived class can override a
        /// method that would run before its own constructor body.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // All 21 entries are built with the same constructor arguments apart from the name.
            // Range entries get the degree unit, speed entries degrees per second, and the enable
            // and step entries no unit. Collection initializers call Add, so a repeated
            // ParameterNames key would throw ArgumentException while the model is built.
            var parameters = new Dictionary<String, Parameter>
            {
                {ParameterNames.EnableTiltName             , new Parameter<Boolean>( ParameterNames.EnableTiltName             , "", false, 0x00000028, true) },
                {ParameterNames.MinTiltRangeName           , new Parameter<Int32  >( ParameterNames.MinTiltRangeName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees } },
                {ParameterNames.MaxTiltRangeName           , new Parameter<Int32  >( ParameterNames.MaxTiltRangeName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees } },
                {ParameterNames.TiltFullRangeStepsName     , new Parameter<Int32  >( ParameterNames.TiltFullRangeStepsName     , "", false, 0x00000028, true)},
                {ParameterNames.MinTiltSpeedName           , new Parameter<Int32  >( ParameterNames.MinTiltSpeedName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
                {ParameterNames.MaxTiltSpeedName           , new Parameter<Int32  >( ParameterNames.MaxTiltSpeedName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
                {ParameterNames.CurrentTiltSpeedName       , new Parameter<Int32  >( ParameterNames.CurrentTiltSpeedName       , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },

                {ParameterNames.EnablePanName              , new Parameter<Boolean>( ParameterNames.EnablePanName              , "", false, 0x00000028, true) },
                {ParameterNames.MinPanRangeName            , new Parameter<Int32  >( ParameterNames.MinPanRangeName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees } },
                {ParameterNames.MaxPanRangeName            , new Parameter<Int32  >( ParameterNames.MaxPanRangeName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees } },
                {ParameterNames.PanFullRangeStepsName      , new Parameter<Int32  >( ParameterNames.PanFullRangeStepsName     , "", false, 0x00000028, true) },
                {ParameterNames.MinPanSpeedName            , new Parameter<Int32  >( ParameterNames.MinPanSpeedName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
                {ParameterNames.MaxPanSpeedName            , new Parameter<Int32  >( ParameterNames.MaxPanSpeedName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
                {ParameterNames.CurrentPanSpeedName        , new Parameter<Int32  >( ParameterNames.CurrentPanSpeedName       , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },

                {ParameterNames.EnableZoomName             , new Parameter<Boolean>( ParameterNames.EnableZoomName            , "", false, 0x00000028, true) },
                {ParameterNames.MinZoomRangeName           , new Parameter<Int32  >( ParameterNames.MinZoomRangeName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees } },
                {ParameterNames.MaxZoomRangeName           , new Parameter<Int32  >( ParameterNames.MaxZoomRangeName           , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees } },
                {ParameterNames.ZoomFullRangeStepsName     , new Parameter<Int32  >( ParameterNames.ZoomFullRangeStepsName    , "", false, 0x00000028, true) },
                {ParameterNames.MinZoomSpeedName           , new Parameter<Int32  >( ParameterNames.MinZoomSpeedName          , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
                {ParameterNames.MaxZoomSpeedName           , new Parameter<Int32  >( ParameterNames.MaxZoomSpeedName          , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
                {ParameterNames.CurrentZoomSpeedName       , new Parameter<Int32  >( ParameterNames.CurrentZoomSpeedName      , "", false, 0x00000028, true) { Unit = FeatureGenericStrings.ViewModel_Degrees_sec } },
            };

            // Replaces the whole dictionary in one assignment, so the getters never see a partly
            // filled set.
            Parameters = parameters;
        }
        #endregion

        #region -- Model preparation\generation --

        /// <summary>
        /// Writes the starting limits and values for all three axes, in the order Max, Min, Value
        /// for each numeric parameter. All three enable flags compare the same ConstantTable.ni(6)
        /// result with zero, so the axes start enabled or disabled together.
        /// </summary>
        private void FormOnParameterChanged()
        {
            // Tilt Parameters
            EnableTilt.Value            = ConstantTable.ni(6) != 0;
            // Read with vi rather than ni and stored on the Double property outside Parameters,
            // which is why the clone constructor copies it separately.
            RangeMultiplyFactor         = ConstantTable.vi(0);
            // Both tilt range parameters take their Max from index 9 and their Min from index 41;
            // only their Value indexes, 14 and 15, differ.
            MinTiltRange.Max            = ConstantTable.ni(9);
            MinTiltRange.Min            = ConstantTable.ni(41);
            MinTiltRange.Value          = ConstantTable.ni(14);
            MaxTiltRange.Max            = ConstantTable.ni(9);
            MaxTiltRange.Min            = ConstantTable.ni(41);
            MaxTiltRange.Value          = ConstantTable.ni(15);
            // Step counts on all three axes share bound indexes 40 and 6.
            TiltFullRangeSteps.Max      = ConstantTable.ni(40);
            TiltFullRangeSteps.Min      = ConstantTable.ni(6);
            TiltFullRangeSteps.Value    = ConstantTable.ni(16);
            // Speed bounds use indexes 24 and 4 on every axis. MinTiltSpeed starts at its own Min
            // (index 4) and MaxTiltSpeed at its own Max (index 24), so both defaults sit on the
            // bounds.
            MinTiltSpeed.Max            = ConstantTable.ni(24);
            MinTiltSpeed.Min            = ConstantTable.ni(4);
            MinTiltSpeed.Value          = ConstantTable.ni(4);
            MaxTiltSpeed.Max            = ConstantTable.ni(24);
            MaxTiltSpeed.Min            = ConstantTable.ni(4);
            MaxTiltSpeed.Value          = ConstantTable.ni(24);
            CurrentTiltSpeed.Max        = ConstantTable.ni(24);
            CurrentTiltSpeed.Min        = ConstantTable.ni(4);
            // Current speed starts from index 11 and, like the other speeds, is bounded by indexes
            // 24 and 4.
            CurrentTiltSpeed.Value      = ConstantTable.ni(11);

            // Pan Parameters
            EnablePan.Value             = ConstantTable.ni(6) != 0;
            // Pan mirrors the tilt layout with the same bound indexes. Only the Value indexes
            // change, using 17, 18 and 19 in place of 14, 15 and 16.
            MinPanRange.Max             = ConstantTable.ni(9);
            MinPanRange.Min             = ConstantTable.ni(41);
            MinPanRange.Value           = ConstantTable.ni(17);
            MaxPanRange.Max             = ConstantTable.ni(9);
            MaxPanRange.Min             = ConstantTable.ni(41);
            MaxPanRange.Value           = ConstantTable.ni(18);
            PanFullRangeSteps.Max       = ConstantTable.ni(40);
            PanFullRangeSteps.Min       = ConstantTable.ni(6);
            PanFullRangeSteps.Value     = ConstantTable.ni(19);
            MinPanSpeed.Max             = ConstantTable.ni(24);
            MinPanSpeed.Min             = ConstantTable.ni(4);
            MinPanSpeed.Value           = ConstantTable.ni(4);
            MaxPanSpeed.Max             = ConstantTable.ni(24);
            MaxPanSpeed.Min             = ConstantTable.ni(4);
            MaxPanSpeed.Value           = ConstantTable.ni(24);
            CurrentPanSpeed.Max         = ConstantTable.ni(24);
            CurrentPanSpeed.Min         = ConstantTable.ni(4);
            CurrentPanSpeed.Value       = ConstantTable.ni(11);


            // Zoom Parameters
            EnableZoom.Value            = ConstantTable.ni(6) != 0;
            // Zoom reads the same indexes as pan, Value indexes included, so a freshly built model
            // starts zoom and pan with the same ranges, step count and speeds.
            MinZoomRange.Max            = ConstantTable.ni(9);
            MinZoomRange.Min            = ConstantTable.ni(41);
            MinZoomRange.Value          = ConstantTable.ni(17);
            MaxZoomRange.Max            = ConstantTable.ni(9);
            MaxZoomRange.Min            = ConstantTable.ni(41);
            MaxZoomRange.Value          = ConstantTable.ni(18);
            ZoomFullRangeSteps.Max      = ConstantTable.ni(40);
            ZoomFullRangeSteps.Min      = ConstantTable.ni(6);
            ZoomFullRangeSteps.Value    = ConstantTable.ni(19);
            MinZoomSpeed.Max            = ConstantTable.ni(24);
            MinZoomSpeed.Min            = ConstantTable.ni(4);
            MinZoomSpeed.Value          = ConstantTable.ni(4);
            MaxZoomSpeed.Max            = ConstantTable.ni(24);
            MaxZoomSpeed.Min            = ConstantTable.ni(4);
            MaxZoomSpeed.Value          = ConstantTable.ni(24);
            // Same current speed bounds and start index as tilt and pan.
            CurrentZoomSpeed.Max        = ConstantTable.ni(24);
            CurrentZoomSpeed.Min        = ConstantTable.ni(4);
            CurrentZoomSpeed.Value      = ConstantTable.ni(11);
        }

        #endregion
    }
}
