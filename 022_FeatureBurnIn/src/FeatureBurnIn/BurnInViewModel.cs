/*
 * Defines the Burn In feature's view model. BurnInViewModelData builds a dictionary of four
 * parameters: the burn-in level and time as editable integers, and two boolean labels that mark
 * whether the default level or time applies. Its typed properties read from that dictionary. It
 * also supports cloning and comparison against a model read from the device. The sealed
 * BurnInViewModel adds event subscriptions, which its Copy removes and only restores when it is
 * given a non-null model.
 */
using FeatureGenerics;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;

using Utility;
using DeviceLayerInterface;
using System;

namespace FeatureBurnIn
{
    /********************************************************
    * Class:			BurnInViewModel
    * 
    * Description:		It holds all parameters of the feature that 
    *                  belongs to the UI of the feature.Ex: Contains all GUI parameters.
    ********************************************************/
    public sealed class BurnInViewModel : BurnInViewModelData
    {
        public BurnInViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // Runs after the base constructor, so the parameter dictionary is already filled when
            // events are attached.
            SubscribeEvents();
        }

        /**
         * If the model not null cast it and copy all parameters of this model, notify ldp
         * If model is null invoke ldp's change with feature disable
         */
        public override void Copy(FeatureViewModel model)
        {
            // Detaching first keeps handlers from being attached twice when they are re-attached
            // below; with a null model they stay detached.
            UnsubscribeEvents();

            if (model != null)
            {
                // Events are re-attached before base.Copy, so the change notification raised
                // inside BurnInViewModelData.Copy is sent while the subscriptions are in place.
                SubscribeEvents();
                base.Copy(model);
            }
            else
            {
                // Nothing is copied for a null model; only the change notification with false is
                // raised.
                InvokeViewModelChanged(false);
            }
        }
    }

    /********************************************************
    * Class:			BurnInViewModelData
    * 
    * Description:		This class holds UI parameters. Clone() and EqualsViewModelFromDevice() methods are define here.
    *                  It is derived from FeatureViewModel base class.
    ********************************************************/
    public class BurnInViewModelData : FeatureViewModel
    {
        /// <summary>
        /// 
        /// Empty constructor for other constructors.
        /// 
        /// </summary>
        public BurnInViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The property getters cast entries looked up by key, so the dictionary must be built
            // here before any of them is read.
            InitializeParameterDictionary();
        }

        /// <summary>
        /// 
        /// Copy constructor to create instances.
        /// 
        /// </summary>
        private BurnInViewModelData(BurnInViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The dictionary must exist before base.Copy so there are parameters to copy values
            // into.
            InitializeParameterDictionary();
            // This calls FeatureViewModel.Copy directly rather than this class's override, so
            // cloning raises no change notification.
            base.Copy(model);
        }

        /// <summary>
        /// 
        /// See class header.
        /// 
        /// </summary>
        public Parameter<int> BurnInLevel
        {
            get
            {
                // The key and the generic type must match the entry registered in
                // InitializeParameterDictionary; a different type fails at this cast.
                return (Parameter<int>)Parameters[ParameterKeys.BurnInLevelKey];
            }
        }

        /// <summary>
        /// 
        /// See class header.
        /// 
        /// </summary>
        public Parameter<int> BurnInTime
        {
            get
            {
                return (Parameter<int>)Parameters[ParameterKeys.BurnInTimeKey];
            }
        }

        /// <summary>
        /// 
        /// See class header.
        /// 
        /// </summary>
        public Parameter<bool> DefaultLevel
        {
            get
            {
                return (Parameter<bool>)Parameters[ParameterKeys.DefaultLevelKey];
            }
        }

        /// <summary>
        /// 
        /// See class header.
        /// 
        /// </summary>
        public Parameter<bool> DefaultTime
        {
            get
            {
                return (Parameter<bool>)Parameters[ParameterKeys.DefaultTimeKey];
            }
        }

        public override object Clone()
        {
            // The clone is a BurnInViewModelData, not a BurnInViewModel, so it carries no event
            // subscriptions.
            return new BurnInViewModelData(this);
        }

        /// <summary>
        /// 
        /// See class header.
        /// 
        /// </summary>
        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            // A null model or a model of any other type never counts as equal.
            if (!(other is BurnInViewModelData otherModel))
                return false;

            // The version is always compared; enable state and configuration are compared only
            // when the matching flag is set.
            var equality = FeatureVersion == otherModel.FeatureVersion;

            if (compareEnable)
                equality &= FeatureEnabled == otherModel.FeatureEnabled &&
                            HasEnabled == otherModel.HasEnabled;

            if (compareConfiguration)
            {
                // Only this model's default flags decide what is skipped. For example, if
                // DefaultLevel is true, levels of 50 and 80 still count as equal.
                if (!DefaultLevel.Value)
                    equality &= BurnInLevel.Equals(otherModel.BurnInLevel);
                if (!DefaultTime.Value)
                    equality &= BurnInTime.Equals(otherModel.BurnInTime);
            }

            return equality;
        }

        /// <summary>
        /// 
        /// See class header.
        /// 
        /// </summary>
        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            // Every copy ends with a change notification carrying false.
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Parameter definitions.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            // Level (percent) and time (minutes) are editable integers, and the two default flags
            // are read-only labels. All four require Engineer access.
            var initParameters = new Dictionary<string, Parameter>
            {
                #region Upper Controls

                {
                    ParameterKeys.BurnInLevelKey, new EditableParameter<int>(ParameterKeys.BurnInLevelKey, Strings.BurnInLevelDisplayName, uiAccess: UIAccessLevel.Engineer) { Unit = FeatureGenericStrings.ViewModel_Percentage }
                },
                {
                    ParameterKeys.BurnInTimeKey, new EditableParameter<int>(ParameterKeys.BurnInTimeKey, Strings.BurnInTimeDisplayName, uiAccess: UIAccessLevel.Engineer) { Unit = FeatureGenericStrings.ViewModel_Minutes }
                },
                {
                    ParameterKeys.DefaultLevelKey, new LabelParameter<bool>(ParameterKeys.DefaultLevelKey, Strings.DefaultLevelDisplayName, uiAccess: UIAccessLevel.Engineer)
                },
                {
                    ParameterKeys.DefaultTimeKey, new LabelParameter<bool>(ParameterKeys.DefaultTimeKey, Strings.DefaultTimeDisplayName, uiAccess: UIAccessLevel.Engineer)
                },

                #endregion Upper Controls
            };

            // The whole dictionary is replaced, so any earlier parameter objects are dropped.
            Parameters = initParameters;
        }

        /// <summary>
        /// Keys of the parameter dictionary.
        /// </summary>
        private static class ParameterKeys
        {
            /// <summary>
            /// Each key returns a shared FeatureStringKeys entry, which keeps the dictionary keys
            /// in line with the names used elsewhere for this feature.
            /// </summary>
            public static string BurnInTimeKey
            {
                get
                {
                    return FeatureStringKeys.BurnInTime;
                }
            }

            public static string BurnInLevelKey
            {
                get
                {
                    return FeatureStringKeys.BurnInLevel;
                }
            }

            public static string DefaultLevelKey
            {
                get
                {
                    return FeatureStringKeys.DefaultBurnInLevel;
                }
            }

            public static string DefaultTimeKey
            {
                get
                {
                    return FeatureStringKeys.DefaultBurnInTimer;
                }
            }
        }
    }
}
