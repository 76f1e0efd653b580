/*
 * Connects one coded-light injector view model to a single docked control and keeps the two in
 * step in both directions. AddControls creates the control, loads every parameter's value, border
 * status and status message through PutValuesInView, and applies privileges. Only after that does
 * it subscribe one handler per control change event, and each handler copies a single value back
 * into the matching view model parameter. FeatureEnabled also flows the other way through the view
 * model's change event. DisposeControls removes every one of these subscriptions.
 */
using FeatureCodedLightInjector;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.Windows.Forms;

namespace MultiOne.Features.View
{
    internal class CodedLightInjectorView : ViewBase
    {
        private readonly CodedLightInjectorViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikCodedLightInjectorControl _control;

        /// <summary>
        /// The view model is subscribed last, so its handler can rely on _control already existing.
        /// </summary>
        internal CodedLightInjectorView(CodedLightInjectorViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)

        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;

            AddControls();

            _viewModel.FeatureEnabledChanged += ViewModelFeatureEnabledChanged;
        }

        /// <summary>
        /// Removes the view model handler and the eleven control handlers that AddControls and the
        /// constructor attached. The null check covers the case where the control was never
        /// created.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelFeatureEnabledChanged;

            if (_control != null)
            {
                _control.FeatureEnabledChanged -= ControlFeatureEnabledChanged;
                _control.UseCrcChanged -= ControlUseCrcChanged;
                _control.UseRandomDataChanged -= ControlUseRandomDataChanged;
                _control.CrcPreloadValueChanged -= ControlCrcPreloadValueChanged;
                _control.AbsRelChanged -= ControlAbsoluteRelativeValueChanged;
                _control.DataLengthChanged -= ControlDataLengthChanged;
                _control.CodedLightDataChanged -= ControlCodedLightDataChanged;
                _control.ImiChanged -= ControlImiValueChanged;
                _control.IpiChanged -= ControlIpiValueChanged;
                _control.SymbolRateChanged -= ControlSymbolRateChanged;
                _control.ModulationDepthChanged -= ControlModulationDepthChanged;
            }

            return true;
        }

        /// <summary>
        /// Returns early if the control does not exist yet. That check also runs before _viewModel
        /// is read, and _viewModel is assigned only after the base constructor has finished.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Each parameter is pushed as three parts. Value is the raw value, Status is mapped to
            // a border status by ViewUtility, and StatusMessage is the text shown for that status.
            _control.UseCrc = _viewModel.UseCrc.Value;
            _control.UseCrcStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.UseCrc.Status);
            _control.UseCrcStatusMessage = _viewModel.UseCrc.StatusMessage;
            _control.UseRandomData = _viewModel.UseRandomData.Value;
            _control.UseRandomDataStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.UseRandomData.Status);
            _control.UseRandomDataStatusMessage = _viewModel.UseRandomData.StatusMessage;
            _control.CrcPreloadValue = _viewModel.CrcPreloadValue.Value;
            _control.CrcPreloadValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CrcPreloadValue.Status);
            _control.CrcPreloadValueStatusMessage = _viewModel.CrcPreloadValue.StatusMessage;
            _control.AbsoluteRelative = _viewModel.AbsRel.Value;
            _control.AbsoluteRelativeStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.AbsRel.Status);
            _control.AbsoluteRelativeStatusMessage = _viewModel.AbsRel.StatusMessage;
            _control.DataLength = _viewModel.DataLength.Value;
            _control.DataLengthStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.DataLength.Status);
            _control.DataLengthStatusMessage = _viewModel.DataLength.StatusMessage;
            _control.CodedLightData = _viewModel.CodedLightData.Value;
            _control.CodedLightDataStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.CodedLightData.Status);
            _control.CodedLightDataStatusMessage = _viewModel.CodedLightData.StatusMessage;
            _control.Imi = _viewModel.Imi.Value;
            _control.ImiStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Imi.Status);
            _control.ImiStatusMessage = _viewModel.Imi.StatusMessage;
            _control.Ipi = _viewModel.Ipi.Value;
            _control.IpiStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Ipi.Status);
            _control.IpiStatusMessage = _viewModel.Ipi.StatusMessage;
            _control.SymbolRate = _viewModel.SymbolRate.Value;
            _control.SymbolRateStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SymbolRate.Status);
            _control.SymbolRateStatusMessage = _viewModel.SymbolRate.StatusMessage;
            // The multiply factor is set before ModulationDepth, so the value is assigned while
            // the current factor is already in place.
            _control.SetModulationDepthMultiplyFactor(_viewModel.ModulationDepthMultiplyFactor);
            _control.ModulationDepth = _viewModel.ModulationDepth.Value;
            _control.ModulationDepthStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.ModulationDepth.Status);
            _control.ModulationDepthStatusMessage = _viewModel.ModulationDepth.StatusMessage;
            // FeatureEnabled is a plain value with no status or message, so only the value is
            // pushed.
            _control.FeatureEnabled = _viewModel.FeatureEnabled;
        }


        /// <summary>
        /// Builds the control only when it is not already in Controls, so a repeated call adds
        /// neither a second control nor a second set of handlers.
        /// </summary>
        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikCodedLightInjectorControl()
                {
                    Dock = DockStyle.Fill
                };
                Controls.Add(_control);
                // The data length choices are filled before PutValuesInView assigns DataLength.
                _control.InitializeDataLengthComboBox(CodedLightInjectorViewModelDefaults.DataLength);
                PutValuesInView();
                InitializePrivileges();

                // Handlers are attached only after the control has been filled. Any change events
                // the control raises during that initial fill are therefore not copied back into
                // the view model.
                _control.FeatureEnabledChanged += ControlFeatureEnabledChanged;
                _control.UseCrcChanged += ControlUseCrcChanged;
                _control.UseRandomDataChanged += ControlUseRandomDataChanged;
                _control.CrcPreloadValueChanged += ControlCrcPreloadValueChanged;
                _control.AbsRelChanged += ControlAbsoluteRelativeValueChanged;
                _control.DataLengthChanged += ControlDataLengthChanged;
                _control.CodedLightDataChanged += ControlCodedLightDataChanged;
                _control.ImiChanged += ControlImiValueChanged;
                _control.IpiChanged += ControlIpiValueChanged;
                _control.SymbolRateChanged += ControlSymbolRateChanged;
                _control.ModulationDepthChanged += ControlModulationDepthChanged;
            }
        }

        /// <summary>
        /// Enabling and configuring are checked as separate operations on this feature. Each result
        /// goes to its own flag on the control.
        /// </summary>
        private void InitializePrivileges()
        {
            _control.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedLightInjector, FeatureOperation.EnabledModify);
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.CodedLightInjector, FeatureOperation.ConfigurationModify);
        }

        /// <summary>
        /// Relies on the constructor order: the control already exists when this is subscribed.
        /// </summary>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            _control.FeatureEnabled = _viewModel.FeatureEnabled;
        }

        private void ControlFeatureEnabledChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }

        /// <summary>
        /// This handler and those below each copy one control value into the matching parameter's
        /// Value.
        /// </summary>
        private void ControlUseCrcChanged(object sender, EventArgs e)
        {
            _viewModel.UseCrc.Value = _control.UseCrc;
        }

        private void ControlUseRandomDataChanged(object sender, EventArgs e)
        {
            _viewModel.UseRandomData.Value = _control.UseRandomData;
        }

        private void ControlCrcPreloadValueChanged(object sender, EventArgs e)
        {
            _viewModel.CrcPreloadValue.Value = _control.CrcPreloadValue;
        }

        private void ControlAbsoluteRelativeValueChanged(object sender, EventArgs e)
        {
            _viewModel.AbsRel.Value = _control.AbsoluteRelative;
        }

        private void ControlDataLengthChanged(object sender, EventArgs e)
        {
            _viewModel.DataLength.Value = _control.DataLength;
        }

        private void ControlCodedLightDataChanged(object sender, EventArgs e)
        {
            _viewModel.CodedLightData.Value = _control.CodedLightData;
        }

        private void ControlImiValueChanged(object sender, EventArgs e)
        {
            _viewModel.Imi.Value = _control.Imi;
        }

        private void ControlIpiValueChanged(object sender, EventArgs e)
        {
            _viewModel.Ipi.Value = _control.Ipi;
        }

        private void ControlSymbolRateChanged(object sender, EventArgs e)
        {
            _viewModel.SymbolRate.Value = _control.SymbolRate;
        }

        private void ControlModulationDepthChanged(object sender, EventArgs e)
        {
            _viewModel.ModulationDepth.Value = _control.ModulationDepth;
        }

        /// <summary>
        /// Sets the layout for the view itself. AutoScroll lets the filled control scroll when the
        /// view is smaller than its content.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CodedLightInjectorView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Margin = new Padding(0);
            Name = "CodedLightInjectorView";
            Size = new System.Drawing.Size(775, 380);
            ResumeLayout(false);
        }
    }
}
