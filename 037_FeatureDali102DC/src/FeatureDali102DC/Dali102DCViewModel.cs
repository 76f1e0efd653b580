/*
 * Builds the ViewModel for feature 'Dali102DC' on top of Dali102DCViewModelData and lets one
 * instance take over the state of another. The constructor passes its identity arguments to the
 * base class and then calls SubscribeEvents. Copy detaches with UnsubscribeEvents, assigns the
 * flags, runs the base copy, reattaches with SubscribeEvents, and then raises a single change
 * notification.
 */
namespace FeatureDali102DC
{
    /// <summary>
    /// The main ViewModel for feature 'Dali102DC'.
    /// </summary>
    /// <seealso cref="FeatureDali102DC.Dali102DCViewModelData" />
    public sealed class Dali102DCViewModel : Dali102DCViewModelData
    {
        #region Constructor

        /// <summary>
        /// featureVersion defaults to 1 and featureIdExtension to null, and both are passed to the
        /// base constructor unchanged.
        /// </summary>
        public Dali102DCViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This runs after the base constructor, so the base is fully initialized before
            // SubscribeEvents is called.
            SubscribeEvents();
        }

        #endregion Constructor

        #region Copy data from another ViewModel

        /// <summary>
        /// The model must be a Dali102DCViewModelData or a subclass of it.
        /// </summary>
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            // A model of another type throws InvalidCastException here. A null model passes the
            // cast but throws NullReferenceException on the first property read.
            var viewModelData = (Dali102DCViewModelData)model;
            // Everything up to base.Copy runs between this call and SubscribeEvents, and none of
            // it is guarded, so an exception leaves the instance unsubscribed.
            UnsubscribeEvents();
            // The _1 group holds 27 flags: Scene0 through Scene15, then eleven settings from
            // GearGroups to OperatingMode.
            IsScene0_1 = viewModelData.IsScene0_1;
            IsScene1_1 = viewModelData.IsScene1_1;
            IsScene2_1 = viewModelData.IsScene2_1;
            IsScene3_1 = viewModelData.IsScene3_1;
            IsScene4_1 = viewModelData.IsScene4_1;
            IsScene5_1 = viewModelData.IsScene5_1;
            IsScene6_1 = viewModelData.IsScene6_1;
            IsScene7_1 = viewModelData.IsScene7_1;
            IsScene8_1 = viewModelData.IsScene8_1;
            IsScene9_1 = viewModelData.IsScene9_1;
            IsScene10_1 = viewModelData.IsScene10_1;
            IsScene11_1 = viewModelData.IsScene11_1;
            IsScene12_1 = viewModelData.IsScene12_1;
            IsScene13_1 = viewModelData.IsScene13_1;
            IsScene14_1 = viewModelData.IsScene14_1;
            IsScene15_1 = viewModelData.IsScene15_1;
            IsGearGroups_1 = viewModelData.IsGearGroups_1;
            IsExtendedFadeTimeBase_1 = viewModelData.IsExtendedFadeTimeBase_1;
            IsExtendedFadeTimeMultiplier_1 = viewModelData.IsExtendedFadeTimeMultiplier_1;
            IsSystemFailureLevel_1 = viewModelData.IsSystemFailureLevel_1;
            IsMinLevel_1 = viewModelData.IsMinLevel_1;
            IsMaxLevel_1 = viewModelData.IsMaxLevel_1;
            IsPowerOnLevel_1 = viewModelData.IsPowerOnLevel_1;
            IsFadeRate_1 = viewModelData.IsFadeRate_1;
            IsFadeTime_1 = viewModelData.IsFadeTime_1;
            IsShortAddress_1 = viewModelData.IsShortAddress_1;
            IsOperatingMode_1 = viewModelData.IsOperatingMode_1;
            // The _2 group repeats the same 27 names in the same order, so a new flag needs a line
            // in both groups.
            IsScene0_2 = viewModelData.IsScene0_2;
            IsScene1_2 = viewModelData.IsScene1_2;
            IsScene2_2 = viewModelData.IsScene2_2;
            IsScene3_2 = viewModelData.IsScene3_2;
            IsScene4_2 = viewModelData.IsScene4_2;
            IsScene5_2 = viewModelData.IsScene5_2;
            IsScene6_2 = viewModelData.IsScene6_2;
            IsScene7_2 = viewModelData.IsScene7_2;
            IsScene8_2 = viewModelData.IsScene8_2;
            IsScene9_2 = viewModelData.IsScene9_2;
            IsScene10_2 = viewModelData.IsScene10_2;
            IsScene11_2 = viewModelData.IsScene11_2;
            IsScene12_2 = viewModelData.IsScene12_2;
            IsScene13_2 = viewModelData.IsScene13_2;
            IsScene14_2 = viewModelData.IsScene14_2;
            IsScene15_2 = viewModelData.IsScene15_2;
            IsGearGroups_2 = viewModelData.IsGearGroups_2;
            IsExtendedFadeTimeBase_2 = viewModelData.IsExtendedFadeTimeBase_2;
            IsExtendedFadeTimeMultiplier_2 = viewModelData.IsExtendedFadeTimeMultiplier_2;
            IsSystemFailureLevel_2 = viewModelData.IsSystemFailureLevel_2;
            IsMinLevel_2 = viewModelData.IsMinLevel_2;
            IsMaxLevel_2 = viewModelData.IsMaxLevel_2;
            IsPowerOnLevel_2 = viewModelData.IsPowerOnLevel_2;
            IsFadeRate_2 = viewModelData.IsFadeRate_2;
            IsFadeTime_2 = viewModelData.IsFadeTime_2;
            IsShortAddress_2 = viewModelData.IsShortAddress_2;
            IsOperatingMode_2 = viewModelData.IsOperatingMode_2;
            // The two partial-write flags have no suffix and are copied once.
            IsPartialWrite = viewModelData.IsPartialWrite;
            IsReadingDuringPartialWrite = viewModelData.IsReadingDuringPartialWrite;
            // The base class copies its own state after the derived flags, and this also happens
            // before SubscribeEvents is called again.
            base.Copy(model);
            SubscribeEvents();
            // Copy raises one notification, with the argument true, after all 56 flags and the
            // base state have been copied.
            InvokeViewModelChanged(true);
        }

        #endregion Copy data from another ViewModel
    }
}
