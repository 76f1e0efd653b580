using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using FeatureActiLume.ViewModelDefaults.DeviceSpecificDefaults;

// Imports below are referenced from the SL HAND coded files
using Utility;

namespace FeatureActiLume.ViewModel
{
    public class ActiLumeSceneViewModelData : FeatureViewModelWithFullFunctionality
    {
        /// <summary>
        /// Groups always allocated per scene; devices without full functionality use only the first
        /// four.
        /// </summary>
        protected const int NUMBER_OF_GROUPS = 5;

        #region Private fields & Properties
        private int _scene;
        #endregion

        public ActiLumeSceneViewModelData(string featureId,
            string readableName,
            int scene,
            bool fullFunctionality,
            int featureVersion = 1,
            int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // This feature is never toggled as a whole, so HasEnabled is fixed to false.
            HasEnabled = false;
            this._scene = scene;

            // Must run before FullFunctionality is assigned, so the group container exists before
            // the flag is set.
            InitializeParameterDictionary();
            FullFunctionality = fullFunctionality;
        }

        /// <summary>
        /// Deep copy constructor
        /// </summary>
        /// <param name="model"></param>
        private ActiLumeSceneViewModelData(ActiLumeSceneViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this._scene = model.Scene;
            // Builds a fresh group container for this instance before base.Copy fills it from the
            // source, so the copy does not reuse the source's dictionary object.
            InitializeParameterDictionary();
            base.Copy(model);
            FullFunctionality = model.FullFunctionality;
        }

        public int Scene
        {
            get { return _scene; }
        }
        #region Parameters
        public ContainerParameter<ActiLumeSceneGroupData> GroupData
        {
            get { return (ContainerParameter<ActiLumeSceneGroupData>)Parameters[ActiLumeSceneViewModelDataParameters.ActiLumeSceneGroupData]; }
        }
        #endregion

        public override object Clone()
        {
            return new ActiLumeSceneViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherModel = other as ActiLumeSceneViewModelData;
            if (otherModel == null)
            {
                return false;
            }

            // Results are combined with &= so every flag is evaluated; only a type mismatch or a
            // group-count difference returns early.
            bool returnValue = HasEnabled == otherModel.HasEnabled;
            returnValue &= Scene == otherModel.Scene;

            // Functionality, version and enabled state are compared only on request, while
            // HasEnabled and Scene are always compared.
            if (compareEnable)
            {
                returnValue &= FullFunctionality == otherModel.FullFunctionality;
                returnValue &= FeatureVersion == otherModel.FeatureVersion;
                returnValue &= FeatureEnabled == otherModel.FeatureEnabled;
            }

            if (compareConfiguration)
            {
                // Check to see if the number of groups on the parameters are the same because
                // the EqualsViewModelFromDevice will fail if the groups getting compared are not the same.
                if (GroupData.Parameters.Count != otherModel.GroupData.Parameters.Count)
                {
                    return false;
                }

                // The number of groups the scenes up to depends up on the full functionality flag,
                // if the FullFunctionality flag is set to true we set the number of groups to 5
                // if the false we set it to 4.
                var numberOfGroups = FullFunctionality ? NUMBER_OF_GROUPS : NUMBER_OF_GROUPS - 1;

                // Guards the indexed loop below: the count check above only proves both sides
                // match, not that they reach numberOfGroups, so without this a short list would
                // throw instead of comparing unequal.
                if (GroupData.Parameters.Count < numberOfGroups)
                {
                    return false;
                }

                for (int i = 0; i < numberOfGroups; ++i)
                {
                    ActiLumeSceneGroupData thisGroupData = GroupData.Parameters[i];
                    ActiLumeSceneGroupData otherGroupData = otherModel.GroupData.Parameters[i];
                    returnValue &= thisGroupData.OverrideDaylight.Equals(otherGroupData.OverrideDaylight);
                    returnValue &= thisGroupData.EnableDaylight.Equals(otherGroupData.EnableDaylight);
                    returnValue &= thisGroupData.DimLevel.Equals(otherGroupData.DimLevel);
                }
            }

            return returnValue;
        }

        public override void Copy(FeatureViewModel model)
        {
            var sceneModel = model as ActiLumeSceneViewModelData;
            if (sceneModel == null)
            {
                // Copying from another view-model type is rejected instead of silently doing
                // nothing.
                throw new ArgumentException("ActiLumeSceneViewModelData.Copy");
            }

            this._scene = sceneModel.Scene;
            // Scene and FullFunctionality are set before base.Copy and the change event, so
            // handlers already see the new values.
            FullFunctionality = sceneModel.FullFunctionality;
            base.Copy(sceneModel);

            // Let the VM changed event handlers know that the specific parameters within the Parameters
            // Dictionary were changed
            InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Used to compare equality of a model to host
        /// Comparing the scene type
        /// Comparing the full functionality flag
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool ExtendedEquals(FeatureViewModel other)
        {
            var otherModel = other as ActiLumeSceneViewModelData;
            if (otherModel == null)
            {
                return false;
            }

            // Unlike EqualsViewModelFromDevice, only identity is compared here: functionality flag
            // and scene, never group values.
            if (FullFunctionality != otherModel.FullFunctionality)
            {
                return false;
            }

            return Scene == otherModel.Scene;
        }

        /// <summary>
        /// Sealed because the constructors call it; always creates exactly NUMBER_OF_GROUPS groups
        /// regardless of FullFunctionality.
        /// </summary>
        public override sealed void InitializeParameterDictionary()
        {
            var groupData = new ContainerParameter<ActiLumeSceneGroupData>(ActiLumeSceneViewModelDataParameters.ActiLumeSceneGroupData, string.Empty);

            for (int i = 0; i < NUMBER_OF_GROUPS; ++i)
            {
                groupData.Parameters.Add(new ActiLumeSceneGroupData());
            }

            Parameters = new Dictionary<string, Parameter>
            {
                { ActiLumeSceneViewModelDataParameters.ActiLumeSceneGroupData, groupData },
            };
        }

        #region Unit Test Calls

        /// <summary>
        /// Writes defaults for all NUMBER_OF_GROUPS groups, keyed by this scene and the group index
        /// 0 to 4, regardless of FullFunctionality.
        /// </summary>
        internal void ApplyDeviceDefaults(IActiLumeSceneDeviceSpecificDefaults deviceDefaults)
        {
            for (int i = 0; i < NUMBER_OF_GROUPS; ++i)
            {
                GroupData.Parameters[i].EnableDaylight.Value = deviceDefaults.GetEnableDaylight(_scene, i);
                GroupData.Parameters[i].OverrideDaylight.Value = deviceDefaults.GetOverrideDaylight(_scene, i);
                GroupData.Parameters[i].DimLevel.Value = deviceDefaults.GetDimLevel(_scene, i);
            }
        }
        #endregion
    }
}
