/*
 * Edits ComBox configuration parameters through one docked control: intelligent luminaire,
 * switching, photocell on and off levels, lamp life time, dimming interface, driver and lamp
 * counts, lamp technology and lux/lum gain. PutValuesInView copies each parameter from the view
 * model into the control, together with its status (converted to a border status) and its status
 * message. User edits come back through the control's ValuesChanged event into
 * PutValuesInViewModel. The _suspendEventHandling flag keeps these two directions apart, so that
 * programmatic updates are not written back as edits. Ranges come from each parameter's Min and
 * Max, and editing is gated by the ConfigurationModify privilege.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureComBox;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class ComBoxView : ViewBase
    {
        private readonly ComBoxViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikComBoxControl _control;
        /// <summary>
        /// True while the view itself is writing into the control. Suppose the control raises
        /// ValuesChanged while its properties are set. Copying back in the middle of a refresh
        /// would then push control values that are not yet refreshed into the view model, so
        /// PutValuesInViewModel ignores the event while the flag is set.
        /// </summary>
        private Boolean _suspendEventHandling;

        internal ComBoxView(ComBoxViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                // Only the control's event is detached, because this view subscribes to no view
                // model events.
                _control.ValuesChanged -= OnValuesChanged;
            }
            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // Raised before the first assignment and cleared after the last, so every property
                // written below is covered by the guard.
                _suspendEventHandling = true;
                // Each parameter is copied as three parts: its value, its status converted to the
                // control's border status, and its status message.
                _control.IntelligentLuminair = _viewModel.IntelligentLuminaire.Value;
                _control.IntelligentLuminairStatus = _viewModel.IntelligentLuminaire.Status.ParameterStatusToBorderStatus();
                _control.IntelligentLuminairStatusMessage = _viewModel.IntelligentLuminaire.StatusMessage;
                _control.Switching = _viewModel.Switching.Value;
                _control.SwitchingStatus = _viewModel.Switching.Status.ParameterStatusToBorderStatus();
                _control.SwitchingStatusMessage = _viewModel.Switching.StatusMessage;
                _control.PhotocellOnLevel = _viewModel.PhotocellOnLevel.Value;
                _control.PhotocellOnLevelStatus = _viewModel.PhotocellOnLevel.Status.ParameterStatusToBorderStatus();
                _control.PhotocellOnLevelStatusMessage = _viewModel.PhotocellOnLevel.StatusMessage;
                _control.PhotocellOffLevel = _viewModel.PhotocellOffLevel.Value;
                _control.PhotocellOffLevelStatus = _viewModel.PhotocellOffLevel.Status.ParameterStatusToBorderStatus();
                _control.PhotocellOffLevelStatusMessage = _viewModel.PhotocellOffLevel.StatusMessage;
                _control.LampLifeTime = _viewModel.LampLifeTime.Value;
                _control.LampLifeTimeStatus = _viewModel.LampLifeTime.Status.ParameterStatusToBorderStatus();
                _control.LampLifeTimeStatusMessage = _viewModel.LampLifeTime.StatusMessage;
                _control.DimmingInterface = _viewModel.DimmingInterface.Value;
                _control.DimmingInterfaceStatus = _viewModel.DimmingInterface.Status.ParameterStatusToBorderStatus();
                _control.DimmingInterfaceStatusMessage = _viewModel.DimmingInterface.StatusMessage;
                _control.NumberOfDrivers = _viewModel.NumberOfDrivers.Value;
                _control.NumberOfDriversStatus = _viewModel.NumberOfDrivers.Status.ParameterStatusToBorderStatus();
                _control.NumberOfDriversStatusMessage = _viewModel.NumberOfDrivers.StatusMessage;
                _control.NumberOfLamps = _viewModel.NumberOfLamps.Value;
                _control.NumberOfLampsStatus = _viewModel.NumberOfLamps.Status.ParameterStatusToBorderStatus();
                _control.NumberOfLampsStatusMessage = _viewModel.NumberOfLamps.StatusMessage;
                _control.LampTechnology = _viewModel.LampTechnology.Value;
                _control.LampTechnologyStatus = _viewModel.LampTechnology.Status.ParameterStatusToBorderStatus();
                _control.LampTechnologyStatusMessage = _viewModel.LampTechnology.StatusMessage;
                _control.LuxLumGain = _viewModel.LuxLumGain.Value;
                _control.LuxLumGainStatus = _viewModel.LuxLumGain.Status.ParameterStatusToBorderStatus();
                _control.LuxLumGainStatusMessage = _viewModel.LuxLumGain.StatusMessage;
                _suspendEventHandling = false;
            }
        }

        private void AddControls()
        {
            // Prevents a second control from being created and added if AddControls runs again.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikComBoxControl();
                // Fills the switching combo box from ComBoxViewModelDefaults.SwitchingOptions
                // before any Switching value is assigned to it.
                _control.InitializeSwitchingComboBox(ComBoxViewModelDefaults.SwitchingOptions);
                _control.BackColor = Color.White;
                // Every parameter starts at 0 with an Indifferent border and no message.
                // PutValuesInView replaces these placeholders with the view model's values a few
                // steps later.
                _control.DimmingInterface = 0;
                _control.DimmingInterfaceStatus = BorderStatus.Indifferent;
                _control.DimmingInterfaceStatusMessage = null;
                _control.Dock = DockStyle.Fill;
                _control.IntelligentLuminair = 0;
                _control.IntelligentLuminairStatus = BorderStatus.Indifferent;
                _control.IntelligentLuminairStatusMessage = null;
                _control.LampLifeTime = 0;
                _control.LampLifeTimeStatus = BorderStatus.Indifferent;
                _control.LampLifeTimeStatusMessage = null;
                _control.LampTechnology = 0;
                _control.LampTechnologyStatus = BorderStatus.Indifferent;
                _control.LampTechnologyStatusMessage = null;
                _control.Location = new Point(0, 0);
                _control.LuxLumGain = 0;
                _control.LuxLumGainStatus = BorderStatus.Indifferent;
                _control.LuxLumGainStatusMessage = null;
                _control.Name = "_zentevikComBoxControl";
                _control.NumberOfDrivers = 0;
                _control.NumberOfDriversStatus = BorderStatus.Indifferent;
                _control.NumberOfDriversStatusMessage = null;
                _control.NumberOfLamps = 0;
                _control.NumberOfLampsStatus = BorderStatus.Indifferent;
                _control.NumberOfLampsStatusMessage = null;
                _control.PhotocellOffLevel = 0;
                _control.PhotocellOffLevelStatus = BorderStatus.Indifferent;
                _control.PhotocellOffLevelStatusMessage = null;
                _control.PhotocellOnLevel = 0;
                _control.PhotocellOnLevelStatus = BorderStatus.Indifferent;
                _control.PhotocellOnLevelStatusMessage = null;
                _control.Size = new Size(648, 363);
                _control.Switching = 0;
                _control.SwitchingStatus = BorderStatus.Indifferent;
                _control.SwitchingStatusMessage = null;
                _control.TabIndex = 0;
                // Attached before the values are loaded. The changes made in
                // InitControlMinMaxValues and PutValuesInView are still ignored, because both of
                // them raise _suspendEventHandling.
                _control.ValuesChanged += OnValuesChanged;
                Controls.Add(_control);
                // Order is ranges, then values, then privileges. The limits are in place before
                // the values they bound are written, and the configuring permission is applied to
                // a fully filled control.
                InitControlMinMaxValues();
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void InitControlMinMaxValues()
        {
            if (_control != null)
            {
                _suspendEventHandling = true;
                // Each numeric parameter gets its Min and Max from the view model. Switching gets
                // none here, because its choices come from the combo box options instead.
                _control.SetIntelligentLuminairMin(_viewModel.IntelligentLuminaire.Min);
                _control.SetIntelligentLuminairMax(_viewModel.IntelligentLuminaire.Max);
                _control.SetPhotocellOnLevelMin(_viewModel.PhotocellOnLevel.Min);
                _control.SetPhotocellOnLevelMax(_viewModel.PhotocellOnLevel.Max);
                _control.SetPhotocellOffLevelMin(_viewModel.PhotocellOffLevel.Min);
                _control.SetPhotocellOffLevelMax(_viewModel.PhotocellOffLevel.Max);
                _control.SetLampLifeTimeMin(_viewModel.LampLifeTime.Min);
                _control.SetLampLifeTimeMax(_viewModel.LampLifeTime.Max);
                _control.SetDimmingInterfaceMin(_viewModel.DimmingInterface.Min);
                _control.SetDimmingInterfaceMax(_viewModel.DimmingInterface.Max);
                _control.SetNumberOfDriversMin(_viewModel.NumberOfDrivers.Min);
                _control.SetNumberOfDriversMax(_viewModel.NumberOfDrivers.Max);
                _control.SetNumberOfLampsMin(_viewModel.NumberOfLamps.Min);
                _control.SetNumberOfLampsMax(_viewModel.NumberOfLamps.Max);
                _control.SetLampTechnologyMin(_viewModel.LampTechnology.Min);
                _control.SetLampTechnologyMax(_viewModel.LampTechnology.Max);
                _control.SetLuxLumGainMin(_viewModel.LuxLumGain.Min);
                _control.SetLuxLumGainMax(_viewModel.LuxLumGain.Max);
                _suspendEventHandling = false;
            }
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Editing is allowed only when the privileges adapter grants ConfigurationModify
                // on the ComBox feature.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.ComBox, FeatureOperation.ConfigurationModify);
            }
        }

        private void PutValuesInViewModel()
        {
            // Skips the copy while the view is filling the control, and also when no control has
            // been created yet.
            if (_control != null && ! _suspendEventHandling)
            {
                // Every ValuesChanged copies all ten parameters, not only the one that changed.
                // Only Value is written; status and status message are left untouched.
                _viewModel.IntelligentLuminaire.Value = _control.IntelligentLuminair;
                _viewModel.Switching.Value = _control.Switching;
                _viewModel.PhotocellOnLevel.Value = _control.PhotocellOnLevel;
                _viewModel.PhotocellOffLevel.Value = _control.PhotocellOffLevel;
                _viewModel.LampLifeTime.Value = _control.LampLifeTime;
                _viewModel.DimmingInterface.Value = _control.DimmingInterface;
                _viewModel.NumberOfDrivers.Value = _control.NumberOfDrivers;
                _viewModel.NumberOfLamps.Value = _control.NumberOfLamps;
                _viewModel.LampTechnology.Value = _control.LampTechnology;
                _viewModel.LuxLumGain.Value = _control.LuxLumGain;
            }
        }

        private void OnValuesChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ComBoxView";
            Size = new Size(648, 363);
            ResumeLayout(false);
        }
    }
}
