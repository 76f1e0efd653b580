/*
 * Holds a lamp-selection feature as two named parameters: a container of selectable lamps and an
 * integer index into it. Both constructors install the validator delegates and then build a fresh
 * parameter dictionary. Only the public constructor goes on to set the index range. Clone goes
 * through the private constructor, which copies the source into its own new dictionary. The typed
 * properties look entries up by name in Parameters, so they are usable only after
 * InitializeParameterDictionary has run.
 */
using FeatureGenerics;
using FeatureGenerics.ViewModel;
using System.Linq;
using Utility;

namespace FeatureLampSelection
{
    public class LampSelectionViewModelData : FeatureViewModel
    {
        #region Public Properties

        public Parameter<int> SelectedLampIndex => this.Parameters[Constants.ParameterNames.SelectedLampIndex] as Parameter<int>;

        public ContainerParameter<LampSelection> SelectableLamps => this.Parameters[Constants.ParameterNames.SelectableLamps] as ContainerParameter<LampSelection>;

        /// <summary>
        /// Uses &amp;= rather than a short-circuit, so every lamp's IsValid is evaluated even after
        /// one fails. With no lamps the result is just base.IsValid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                bool isValid = base.IsValid;
                foreach (LampSelection selectedLamp in this.SelectableLamps.Parameters)
                {
                    isValid &= selectedLamp.IsValid;
                }
                return isValid;
            }
        }

        #endregion Public Properties

        #region Construction/Destruction

        public LampSelectionViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            this.ValidateModelDelegate = LampSelectionModelValidator.ValidateViewModel;
            this.CorrectModelDelegate = LampSelectionModelValidator.ValidateLampInput;
            this.InitializeParameterDictionary();
            // With the single default lamp the count is 1, so Max becomes 0 and 0 is the only
            // allowed index.
            this.SelectedLampIndex.Max = this.SelectableLamps.Parameters.Count - 1;
            this.SelectedLampIndex.Min = 0;
            this.SelectedLampIndex.Value = 0;
        }

        /// <summary>
        /// Builds its own dictionary so the clone does not share the source's Parameters object. It
        /// then copies through FeatureViewModel.Copy, skipping this class's override and its change
        /// notification.
        /// </summary>
        private LampSelectionViewModelData(LampSelectionViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            this.ValidateModelDelegate = LampSelectionModelValidator.ValidateViewModel;
            this.CorrectModelDelegate = LampSelectionModelValidator.ValidateLampInput;
            this.InitializeParameterDictionary();
            base.Copy(model);
        }

        #endregion Construction/Destruction

        #region Public Methods

        public override object Clone()
        {
            return new LampSelectionViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            LampSelectionViewModelData otherModel = other as LampSelectionViewModelData;
            if (otherModel == null)
            {
                return false;
            }

            var isEquals = this.HasEnabled == otherModel.HasEnabled;

            isEquals &= this.FeatureVersion == otherModel.FeatureVersion;
            // The lamp check only requires each of this model's lamp Ids to appear in the other
            // model. For example, Ids {1} against {1,2} match, but {1,2} against {1} do not.
            isEquals &= this.SelectedLampIndex.Value == otherModel.SelectedLampIndex.Value;

            foreach (LampSelection selectedLamp in this.SelectableLamps.Parameters)
            {
                isEquals &= otherModel.SelectableLamps.Parameters.Any(x => x.Id.Value == selectedLamp.Id.Value);
            }

            return isEquals;
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);
            this.InvokeViewModelChanged(false);
        }

        /// <summary>
        /// Sealed because both constructors call it.
        /// </summary>
        public sealed override void InitializeParameterDictionary()
        {
            var selectableLamps = new ContainerParameter<LampSelection>(Constants.ParameterNames.SelectableLamps, Strings.HelpText);
            // The container starts with one default lamp, which the public constructor relies on
            // for the index range.
            selectableLamps.Parameters.Add(new LampSelection());
            this.Parameters = new System.Collections.Generic.Dictionary<string, Parameter>
            {
                { Constants.ParameterNames.SelectableLamps, selectableLamps },
                { Constants.ParameterNames.SelectedLampIndex, new Parameter<int>(Constants.ParameterNames.SelectedLampIndex, Strings.DescriptionText, true, (ulong)DataType.DATATYPE_INT32, false) }
            };
        }

        #endregion Public Methods
    }
}
