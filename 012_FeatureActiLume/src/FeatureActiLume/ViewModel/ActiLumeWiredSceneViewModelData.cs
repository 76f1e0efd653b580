/*
 * Holds the configuration of one wired scene as a set of five groups, each with a dim behaviour
 * and a dim level, stored in a single container parameter. The constructors build that container
 * through InitializeParameterDictionary, and ApplyDeviceDefaults then fills it from
 * device-specific defaults for the scene number. Copy, Clone and the two equality checks carry or
 * compare the scene number and FullFunctionality alongside the inherited state.
 * EqualsViewModelFromDevice compares group settings only when configuration comparison is
 * requested.
 */
namespace FeatureActiLume.ViewModel
{
    using FeatureActiLume.ViewModelDefaults;
    using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;
    using FeatureGenerics.ViewModel;
    using System;
    using System.Collections.Generic;

    public class ActiLumeWiredSceneViewModelData : FeatureViewModelWithFullFunctionality
    {
        /// <summary>
        /// Sizes the group container and bounds the default-applying loop, so every scene starts
        /// with five groups.
        /// </summary>
        protected const int NUMBER_OF_GROUPS = 5;

        /// <summary>
        /// Set only by the constructors and Copy, and exposed read-only through Scene.
        /// </summary>
        int _scene;

        /// <summary>Parameter names of a group's dim behaviour and dim level.</summary>
        internal static string DimBehavior => Utility.FeatureSet.ActiLumeWiredScene.GroupDimBehavior;
        internal static string DimLevelName => Utility.FeatureSet.ActiLumeWiredScene.GroupDimLevel;

        public ActiLumeWiredSceneViewModelData(
            string featureId,
            string readableName,
            int scene,
            bool fullFunctionality,
            int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // HasEnabled stays false here and is part of the device comparison below.
            HasEnabled = false;
            _scene = scene;
            FullFunctionality = fullFunctionality;
            InitializeParameterDictionary();
        }

        private ActiLumeWiredSceneViewModelData(ActiLumeWiredSceneViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            _scene = model.Scene;
            this.FullFunctionality = model.FullFunctionality;
            // The group container is rebuilt before base.Copy runs, so the copy works on this
            // instance's own group list.
            this.InitializeParameterDictionary();
            base.Copy(model);
        }

        public int Scene
        {
            get
            {
                return _scene;
            }
        }

        public ContainerParameter<ActiLumeWiredSceneGroupData> GroupData
        {
            get
            {
                // Relies on InitializeParameterDictionary having stored the container under this
                // key; the cast and lookup fail if Parameters is replaced without it.
                return (ContainerParameter<ActiLumeWiredSceneGroupData>)this.Parameters[ActiLumeWiredSceneViewModelDefaults.GroupDataKey];
            }
        }

        public override object Clone()
        {
            return new ActiLumeWiredSceneViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(
            FeatureViewModel other,
            bool compareEnable,
            bool compareConfiguration)
        {
            ActiLumeWiredSceneViewModelData compareObj = other as ActiLumeWiredSceneViewModelData;

            if (compareObj == null)
            {
                return false;
            }

            bool equality = this.FeatureVersion == compareObj.FeatureVersion;

            equality &= this.FeatureIdExtension == compareObj.FeatureIdExtension;

            equality &= this.HasEnabled == compareObj.HasEnabled;

            equality &= this.Scene == compareObj.Scene;

            equality &= this.FullFunctionality == compareObj.FullFunctionality;

            // With configuration comparison off, only the scene identity and flags decide
            // equality; compareEnable is not consulted.
            if (!compareConfiguration)
            {
                return equality;
            }

            if (this.GroupData.Parameters.Count != compareObj.GroupData.Parameters.Count)
            {
                return false;
            }

            int i;
            // Full functionality compares all five groups; otherwise the count comes from
            // ConstantTable.arr(8).
            int NumberOfUsedGroups = this.FullFunctionality ? NUMBER_OF_GROUPS : ConstantTable.arr(8);

            // Keeps the loop within range; because both counts are already equal, the other
            // model's list is long enough too.
            if (this.GroupData.Parameters.Count < NumberOfUsedGroups)
            {
                return false;
            }

            for (i = 0; i < NumberOfUsedGroups; i++)
            {
                ActiLumeWiredSceneGroupData group = this.GroupData.Parameters[i];
                ActiLumeWiredSceneGroupData otherGroup = compareObj.GroupData.Parameters[i];

                equality &= group.DimBehavior.Equals(otherGroup.DimBehavior);

                // The dim level counts only under manual behaviour: two groups with the same
                // non-manual behaviour but levels 30 and 70 still compare equal.
                if(group.DimBehavior.Value == ActiLumeWiredSceneViewModelDefaults.ManualDimLevelValue)
                {
                    equality &= group.DimLevel.Equals(otherGroup.DimLevel);
                }
            }

            return equality;
        }

        public override void Copy(FeatureViewModel model)
        {
            ActiLumeWiredSceneViewModelData otherModel = model as ActiLumeWiredSceneViewModelData;

            // Only a model of this exact kind can be copied; any other type throws before any
            // state is changed.
            if (otherModel == null)
            {
                throw new ArgumentException(ActiLumeWiredSceneViewModelDefaults.GroupDataKey);
            }

            this._scene = otherModel.Scene;

            this.FullFunctionality = otherModel.FullFunctionality;

            base.Copy(model);

            // Raised after the scene, flag and base state are updated, so listeners observe the
            // copied values.
            this.InvokeViewModelChanged(false);
        }

        public override bool ExtendedEquals(FeatureViewModel other)
        {
            ActiLumeWiredSceneViewModelData otherModel = other as ActiLumeWiredSceneViewModelData;

            if (otherModel == null)
            {
                return false;
            }

            // Group settings are ignored here: two models match on FullFunctionality and scene
            // number alone.
            if (this.FullFunctionality != otherModel.FullFunctionality)
            {
                return false;
            }

            return this.Scene == otherModel.Scene;
        }

        public sealed override void InitializeParameterDictionary()
        {
            ContainerParameter<ActiLumeWiredSceneGroupData> tempGroup = new ContainerParameter<ActiLumeWiredSceneGroupData>(
                ActiLumeWiredSceneViewModelDefaults.GroupDataKey, "");

            for (int groupIndex = 0; groupIndex < NUMBER_OF_GROUPS; groupIndex++)
            {
                tempGroup.Parameters.Add(new ActiLumeWiredSceneGroupData());
            }


            // Replaces the whole dictionary, discarding any earlier parameters, with one entry
            // holding five default groups.
            this.Parameters = new Dictionary<string, Parameter>()
            {
                {ActiLumeWiredSceneViewModelDefaults.GroupDataKey,tempGroup},
            };
        }

        /// <summary>
        /// Applies the device specific default dim level and dim behavior to each group of this scene.
        /// </summary>
        internal void ApplyDeviceDefaults(IActiLumeWiredSceneDeviceSpecificDefaults deviceDefaults)
        {
            // Writes both values for groups 0 to 4, each looked up by this scene number and the
            // group index; this needs the five-entry container built at construction.
            for (int groupIndex = 0;
                groupIndex < NUMBER_OF_GROUPS;
                groupIndex++)
            {
                this.GroupData.Parameters[groupIndex].DimLevel.Value =
                    deviceDefaults.GetDimLevel(this._scene, groupIndex);
                this.GroupData.Parameters[groupIndex].DimBehavior.Value =
                    deviceDefaults.GetDimBehavior(this._scene, groupIndex);
            }
        }
    }
}
