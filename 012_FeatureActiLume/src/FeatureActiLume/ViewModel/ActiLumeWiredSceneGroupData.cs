/*
 * Groups a dim behavior parameter and a dim level parameter into one composite parameter. Its
 * validity, clipping, validation, equality and serialization are all computed across an internal
 * name-keyed dictionary. Change events from each child are re-raised as this group's own
 * ParameterChanged. Copy pauses that forwarding, so a copy produces one notification instead of
 * one per child.
 */
using System;
using FeatureGenerics.ViewModel;
using System.Collections.Generic;
using System.Linq;
using FeatureActiLume.ViewModelDefaults;

namespace FeatureActiLume.ViewModel
{
    public partial class ActiLumeWiredSceneGroupData : Parameter
    {
        #region Private Data
        /// <summary>
        /// Holds both child parameters keyed by their view model names; every aggregate member
        /// iterates this map, so a parameter left out of it is ignored by all of them.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters;
        private readonly Parameter<int> _dimBehavior;
        private readonly Parameter<int> _dimLevel;
        #endregion Private Data

        #region Construction
        public ActiLumeWiredSceneGroupData() : base(FeatureActiLumeStrings.ViewModel_ActiLumeWiredSceneGroupData_ReadableName, string.Empty)
        {
            _parameters = new Dictionary<string, Parameter>();
            _dimBehavior = new Parameter<int>(ActiLumeWiredSceneViewModelData.DimBehavior);
            _dimLevel = new Parameter<int>(ActiLumeWiredSceneViewModelData.DimLevelName);
            // This must run before SubscribeEvents, which only hooks parameters already present in
            // the dictionary.
            InitializeParameters();
            Dictionary<int, string> behaviorDefaults = ActiLumeWiredSceneViewModelDefaults.DimBehaviors;
            // The allowed behavior range spans the smallest to the largest key of the defaults
            // map, so keys 0, 1 and 2 give Min 0 and Max 2; Min() throws if the map is empty.
            _dimBehavior.Min = behaviorDefaults.Keys.Min();
            _dimBehavior.Max = behaviorDefaults.Keys.Max();
            _dimLevel.Min = ActiLumeWiredSceneViewModelDefaults.MinDimLevel;
            _dimLevel.Max = ActiLumeWiredSceneViewModelDefaults.MaxDimLevel;
            SubscribeEvents();
        }
        #endregion Construction

        #region Public Properties
        public Parameter<int> DimBehavior => _dimBehavior;

        public Parameter<int> DimLevel => _dimLevel;

        public override bool IsValid
        {
            get
            {
                // Starts true so an empty map counts as valid, and &= checks every child without
                // short-circuiting.
                bool isValid = true;
                foreach (Parameter parameter in _parameters.Values)
                {
                    isValid &= parameter.IsValid;
                }

                return isValid;
            }
        }

        internal Dictionary<string, Parameter> Parameters => _parameters;
        #endregion Public Properties

        #region Public Methods
        public override void Copy(Parameter other)
        {
            // This is a direct cast, so a parameter of any other type throws InvalidCastException
            // here.
            ActiLumeWiredSceneGroupData otherData = (ActiLumeWiredSceneGroupData)other;

            // Handlers are detached so the two child copies don't each raise a forwarded change; a
            // single Value notification follows once they are reattached.
            UnsubscribeEvents();

            DimBehavior.Copy(otherData.DimBehavior);
            DimLevel.Copy(otherData.DimLevel);

            SubscribeEvents();

            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
        }

        public override bool Equals(Parameter other)
        {
            ActiLumeWiredSceneGroupData otherData = other as ActiLumeWiredSceneGroupData;
            if (otherData == null)
            {
                return false;
            }

            bool isEqual = true;

            foreach (KeyValuePair<string, Parameter> kvp in _parameters)
            {
                // Each child is compared with the other group's child under the same key, and
                // every pair must match.
                isEqual &= kvp.Value.Equals(otherData.Parameters[kvp.Key]);
            }

            return isEqual;
        }

        public override string ToString()
        {
            string output = string.Empty;
            // One line per child, giving the name and then the value.
            output += $"{DimBehavior.Name}: {DimBehavior.Value}" + Environment.NewLine;
            output += $"{DimLevel.Name}: {DimLevel.Value}" + Environment.NewLine;

            return output;
        }
        #endregion Public Methods

        public override object Clone()
        {
            return new ActiLumeWiredSceneGroupData(this);
        }

        public override void Clip()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Clip();
            }
            // After clipping, the group's status and message become the combination of its
            // children's statuses.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override void Validate()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.Validate();
            }
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override SerializedFeatureItemData Serialize()
        {
            SerializedFeatureItemData output = new SerializedFeatureItemData(ReadableName, string.Empty, string.Empty, null);
            // Each child's serialized form becomes one item value of a single record named after
            // this group.
            foreach (Parameter parameter in _parameters.Values)
            {
                output.ItemValues.Add(parameter.Serialize());
            }
            return output;
        }
        
        private void InitializeParameters()
        {
            _parameters.Add(ActiLumeWiredSceneViewModelData.DimBehavior, _dimBehavior);
            _parameters.Add(ActiLumeWiredSceneViewModelData.DimLevelName, _dimLevel);
        }

        private void OnParameterChanged(object sender, ParameterChangedEventArgs eventArgs)
        {
            // Re-raises a child's change as this group's change, keeping the name of the child's
            // property that changed.
            InvokeParameterChanged(eventArgs.PropertyThatChanged);
        }

        private void SubscribeEvents()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged += OnParameterChanged;
            }
        }

        private void UnsubscribeEvents()
        {
            foreach (Parameter parameter in _parameters.Values)
            {
                parameter.ParameterChanged -= OnParameterChanged;
            }
        }
    }
}
