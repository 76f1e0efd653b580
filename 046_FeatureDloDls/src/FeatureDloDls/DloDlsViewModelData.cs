/*
 * Holds the two boolean daylight-saving parameters, Override and Switching, in the base Parameters
 * dictionary and exposes them as typed properties that look them up on every access. Construction
 * builds the dictionary before any property is read. Copy and device comparison accept only models
 * of this type, and Clone builds one through the copy constructor, each handing the value work to
 * FeatureViewModel.
 */
using System;
using System.Collections.Generic;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureDloDls
{
    public class DloDlsViewModelData : FeatureViewModel
    {
        #region Public fields

        /// <summary>
        /// Indicates if Daylight Savings Time is manually enabled or disabled.
        /// </summary>
        public Parameter<bool> Override => (Parameter<bool>)Parameters[FeatureSet.DloDls.Override];

        /// <summary>
        /// Indicates if Daylight Savings Time is enabled or disabled.
        /// </summary>
        public Parameter<bool> Switching => (Parameter<bool>)Parameters[FeatureSet.DloDls.Switching];

        #endregion

        #region Constructors

        public DloDlsViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null) : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // The dictionary must exist before Initialize runs, because Override and Switching
            // index into Parameters.
            InitializeParameterDictionary();
            Initialize();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public DloDlsViewModelData(DloDlsViewModelData model) : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            InitializeParameterDictionary();
            // This calls the base Copy directly, so the type check and change notification of the
            // override below are skipped.
            base.Copy(model);
        }

        #endregion

        #region Public methods

        public override object Clone()
        {
            return new DloDlsViewModelData(this);
        }

        public override void Copy(FeatureViewModel model)
        {
            // Any other FeatureViewModel, and also null, is rejected with an ArgumentException
            // before any value is copied.
            if (model is not DloDlsViewModelData vm)
            {
                throw new ArgumentException(nameof(model));
            }
            base.Copy(model);
            InvokeViewModelChanged(false);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (other is not DloDlsViewModelData vm)
            {
                throw new ArgumentException(nameof(other));
            }
            return base.EqualsWithParams(vm, compareEnable, compareConfiguration);
        }

        public sealed override void InitializeParameterDictionary()
        {
            // Both parameters start false and carry WRITE_MANUAL rights. Each call replaces the
            // whole dictionary, so any values set earlier are lost.
            Parameters = new Dictionary<string, Parameter>
            {
                { FeatureSet.DloDls.Override, new Parameter<bool>(FeatureSet.DloDls.Override, Strings.OverrideReadableName, false, (ulong)ParameterRights.WRITE_MANUAL, false) },
                { FeatureSet.DloDls.Switching, new Parameter<bool>(FeatureSet.DloDls.Switching, Strings.SwitchingReadableName, false, (ulong)ParameterRights.WRITE_MANUAL, false) },
            };
        }

        #endregion

        #region Private methods

        private void Initialize()
        {
            // The enable flag is turned off for this feature, and both flags begin false.
            HasEnabled = false;
            Override.Value = false;
            Switching.Value = false;
        }

        #endregion
    }
}
