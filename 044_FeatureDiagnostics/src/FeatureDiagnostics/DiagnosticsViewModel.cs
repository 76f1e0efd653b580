namespace FeatureDiagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This is the ViewModel used for the diagnostics features.
    /// </summary>
    public class DiagnosticsViewModel : FeatureGenerics.ViewModel.FeatureViewModel
    {
        /// <summary>
        /// Starts empty, so the typed list getters return empty lists rather than failing when
        /// nothing has been read.
        /// </summary>
        private IList<DiagnosticsValue> _values = new List<DiagnosticsValue>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticsViewModel"/> class.
        /// </summary>
        /// <param name="featureId">The feature id.</param>
        /// <param name="readableName">The readable name.</param>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureIdExtension">The feature id extension.</param>
        public DiagnosticsViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticsViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public DiagnosticsViewModel(DiagnosticsViewModel model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // The copy gets its own list, so adding or removing entries on one model does not
            // affect the other; the entries themselves are shared.
            _values = new List<DiagnosticsValue>(model.Values);

            // These limits are copied here because base.Copy below does not set them; a new
            // property must also be added to this list or a clone will lose it.
            this.MainsPerformanceLowVoltage = model.MainsPerformanceLowVoltage;
            this.DiagnosticsBinSetNumber = model.DiagnosticsBinSetNumber;
            this.MainsStartingVoltage = model.MainsStartingVoltage;
            this.DriverBeta = model.DriverBeta;
            this.MainsNominalHighVoltage = model.MainsNominalHighVoltage;
            this.DriverResistance = model.DriverResistance;
            this.MainsPerformanceHighVoltage = model.MainsPerformanceHighVoltage;
            this.MainsNominalLowVoltage = model.MainsNominalLowVoltage;
            this.MaximumNominalCurrent = model.MaximumNominalCurrent;
            this.Specification = model.Specification;
            this.MaximumLedVoltage = model.MaximumLedVoltage;
            // Called last with the source model, so the virtual Copy override below also runs and
            // replaces _values with the source's own list, and fires a view model change.
            base.Copy(model);
        }

        /// <summary>
        /// Gets or sets the maximum nominal current.
        /// </summary>
        public int? MaximumNominalCurrent { get; set; }

        /// <summary>
        /// Gets or sets the MaxLedVoltage.
        /// </summary>
        /// <unit>Volt</unit>
        /// <resolution>1</resolution>
        public int? MaximumLedVoltage { get; set; }

        /// <summary>
        /// Gets or sets DriverResistance.
        /// </summary>
        public int? DriverResistance { get; set; }

        /// <summary>
        /// Gets or sets DriverBeta.
        /// </summary>
        public int? DriverBeta { get; set; }

        /// <summary>
        /// Gets or sets BinSet.
        /// </summary>
        public int? DiagnosticsBinSetNumber { get; set; }

        /// <summary>
        /// Gets or sets the mains starting voltage.
        /// </summary>
        /// <unit>Volt</unit>
        /// <resolution>1</resolution>
        public int? MainsStartingVoltage { get; set; }

        /// <summary>
        /// Gets or sets the VoltageNominalMinimum.
        /// </summary>
        /// <unit>Volt</unit>
        /// <resolution>1</resolution>
        public int? MainsNominalLowVoltage { get; set; }

        /// <summary>
        /// Gets or sets the VoltageNominalMaximum.
        /// </summary>
        /// <unit>Volt</unit>
        /// <resolution>1</resolution>
        public int? MainsNominalHighVoltage { get; set; }

        /// <summary>
        /// Gets or sets the VoltagePerformanceMinimum.
        /// </summary>
        /// <unit>Volt</unit>
        /// <resolution>1</resolution>
        public int? MainsPerformanceLowVoltage { get; set; }

        /// <summary>
        /// Gets or sets the VoltagePerformanceMaximum.
        /// </summary>
        /// <unit>Volt</unit>
        /// <resolution>1</resolution>
        public int? MainsPerformanceHighVoltage { get; set; }

        /// <summary>
        /// Gets or sets properties for the DiagnosticsValues.
        /// </summary>
        public IList<DiagnosticsValue> Values
        {
            // Returns the live list, so callers that add to it change the model without a property
            // change notification.
            get
            {
                return this._values;
            }

            set
            {
                // Replacing the list raises "Values" so bound views refresh; editing the list in
                // place does not.
                this._values = value;
                this.InvokePropertyChanged("Values");
            }
        }

        /// <summary>
        /// Gets or sets the specification the values follow.
        /// </summary>
        public DiagnosticsValueSpecification Specification { get; set; }

        /// <summary>
        /// Gets the single diagnostics values.
        /// </summary>
        public IList<SingleDiagnosticsValue> SingleDiagnosticsValues
        {
            get
            {
                // Each typed getter filters Values by runtime type and returns a new list each
                // call, so changes to the result are not stored back.
                return this._values.OfType<SingleDiagnosticsValue>().ToList();
            }
        }

        /// <summary>
        /// Gets the list diagnostics values.
        /// </summary>
        public IList<ListDiagnosticsValue> ListDiagnosticsValues
        {
            get
            {
                return this._values.OfType<ListDiagnosticsValue>().ToList();
            }
        }

        /// <summary>
        /// Gets time diagnostics value.
        /// </summary>
        public IList<TimeDiagnosticsValue> TimeDiagnosticsValues
        {
            get
            {
                return this._values.OfType<TimeDiagnosticsValue>().ToList();
            }
        }

        /// <summary>
        /// Gets bit diagnostics value.
        /// </summary>
        public IList<BitDiagnosticsValue> BitDiagnosticsValues
        {
            get
            {
                return this._values.OfType<BitDiagnosticsValue>().ToList();
            }
        }

        /// <summary>
        /// Cloning the model
        /// </summary>
        /// <returns>new FeatureViewModel</returns>
        public override object Clone()
        {
            // Clone goes through the copy constructor, so both the limits and the list are carried
            // over.
            return new DiagnosticsViewModel(this);
        }

        /// <summary>
        /// Copies the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <exception cref="ArgumentException">The model was not of the correct type</exception>
        public override void Copy(FeatureGenerics.ViewModel.FeatureViewModel model)
        {
            DiagnosticsViewModel diagnosticsViewModel = model as DiagnosticsViewModel;

            // Only a DiagnosticsViewModel can be copied into this one; any other feature model, or
            // null, is rejected.
            if (diagnosticsViewModel == null)
            {
                throw new ArgumentException("The model was not of the correct type");
            }

            // This shares the source list rather than copying it, so later edits to either model's
            // list show in both.
            this._values = diagnosticsViewModel.Values;
            this.MainsPerformanceLowVoltage = diagnosticsViewModel.MainsPerformanceLowVoltage;
            this.DiagnosticsBinSetNumber = diagnosticsViewModel.DiagnosticsBinSetNumber;
            this.MainsStartingVoltage = diagnosticsViewModel.MainsStartingVoltage;
            this.DriverBeta = diagnosticsViewModel.DriverBeta;
            this.MainsNominalHighVoltage = diagnosticsViewModel.MainsNominalHighVoltage;
            this.DriverResistance = diagnosticsViewModel.DriverResistance;
            this.MainsPerformanceHighVoltage = diagnosticsViewModel.MainsPerformanceHighVoltage;
            this.MainsNominalLowVoltage = diagnosticsViewModel.MainsNominalLowVoltage;
            this.MaximumNominalCurrent = diagnosticsViewModel.MaximumNominalCurrent;
            this.Specification = diagnosticsViewModel.Specification;
            this.MaximumLedVoltage = diagnosticsViewModel.MaximumLedVoltage;
            base.Copy(model);
            // Raised after the base data is copied so listeners see a complete model.
            this.InvokeViewModelChanged(true);
        }

        public override bool EqualsViewModelFromDevice(FeatureGenerics.ViewModel.FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var viewModel = other as DiagnosticsViewModel;
            return viewModel != null && EqualsWithParams(viewModel, compareEnable, compareConfiguration);
        }

        /// <summary>
        /// Initializes the parametergroups for the diagnostics feature.
        /// </summary>
        public override void InitializeParameterDictionary()
        {
        }
    }
}
