/*
 * Shows the scene settings of five groups in one embedded control and keeps that control and the
 * view model in step in both directions. For each group the settings are a dim level, an
 * enable-daylight flag and an override-daylight flag. The constructor sets the layout, creates and
 * wires the control once, then fills it from the view model. PutValuesInView pushes each value,
 * status border and status message into the control. User edits raise ValuesChanged, and
 * CopyControlToViewModel writes the three values of all five groups back into the view model.
 */
using System;

using LordeMex.Features;

using ViewModel = FeatureActiLume.ViewModel.ActiLumeSceneViewModel;
using ViewModelData = FeatureActiLume.ViewModel.ActiLumeSceneViewModelData;

using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Reads its data from view-model Parameters entries 0 to 4, which map one-to-one onto control
    /// groups 1 to 5.
    /// </summary>
    internal class ActiLumeSceneView : ViewBase
    {
        /// <summary>
        /// The same view model is handed to the base class. All reads and writes in this view go
        /// through its GroupData.
        /// </summary>
        private readonly ViewModel _viewModel;
        /// <summary>
        /// Used once, when the control is created, to decide whether the control allows editing.
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Null until AddControls creates it. The null checks in PutValuesInView, DisposeControls
        /// and InitializePrivileges guard that window.
        /// </summary>
        private ZentevikActiLumeSceneControl _control;

        /// <summary>
        /// The order matters: layout comes first, then control creation (which already fills the
        /// control and sets privileges), then a second fill through InitializeControl.
        /// </summary>
        internal ActiLumeSceneView(ViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
            // On a new view this runs PutValuesInView again after AddControls has already run it.
            // It re-reads the same view-model values into the control.
            InitializeControl();
        }

        /// <summary>
        /// Only detaches the ValuesChanged handler, so the control no longer writes into the view
        /// model. It returns true in every case, including when no control was created.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ValuesChanged -= ZentevikActiLumeSceneControlValuesChanged;
            }

            return true;
        }

        /// <summary>
        /// Copies, for each of the five groups and each of the three settings, the value, a border
        /// status converted by ViewUtility.ParameterStatusToBorderStatus, and the status message.
        /// Parameters must hold at least five entries, or the indexing throws.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // Every programmatic write into the control sits between SuspendEvents and
                // ResumeEvents. New assignments added to this method belong inside that window as
                // well.
                _control.SuspendEvents();

                // Parameters[0] feeds Group1 and Parameters[4] feeds Group5. Keep this offset of
                // one consistent with CopyControlToViewModel.
                var param1 = _viewModel.GroupData.Parameters[0].DimLevel;
                _control.Group1DimLevel = param1.Value;
                _control.Group1DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(param1.Status);
                _control.Group1DimLevelStatusMessage = param1.StatusMessage;

                var param2 = _viewModel.GroupData.Parameters[1].DimLevel;
                _control.Group2DimLevel = param2.Value;
                _control.Group2DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(param2.Status);
                _control.Group2DimLevelStatusMessage = param2.StatusMessage;

                var param3 = _viewModel.GroupData.Parameters[2].DimLevel;
                _control.Group3DimLevel = param3.Value;
                _control.Group3DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(param3.Status);
                _control.Group3DimLevelStatusMessage = param3.StatusMessage;

                var param4 = _viewModel.GroupData.Parameters[3].DimLevel;
                _control.Group4DimLevel = param4.Value;
                _control.Group4DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(param4.Status);
                _control.Group4DimLevelStatusMessage = param4.StatusMessage;

                var param5 = _viewModel.GroupData.Parameters[4].DimLevel;
                _control.Group5DimLevel = param5.Value;
                _control.Group5DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(param5.Status);
                _control.Group5DimLevelStatusMessage = param5.StatusMessage;

                // Same per-group pattern for the daylight-enable flag, again mapping index n to
                // group n+1.
                var param1EnableDaylight = _viewModel.GroupData.Parameters[0].EnableDaylight;
                _control.Group1EnableDaylight = param1EnableDaylight.Value;
                _control.Group1EnableDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param1EnableDaylight.Status);
                _control.Group1EnableDaylightStatusMessage = param1EnableDaylight.StatusMessage;

                var param2EnableDaylight = _viewModel.GroupData.Parameters[1].EnableDaylight;
                _control.Group2EnableDaylight = param2EnableDaylight.Value;
                _control.Group2EnableDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param2EnableDaylight.Status);
                _control.Group2EnableDaylightStatusMessage = param2EnableDaylight.StatusMessage;

                var param3EnableDaylight = _viewModel.GroupData.Parameters[2].EnableDaylight;
                _control.Group3EnableDaylight = param3EnableDaylight.Value;
                _control.Group3EnableDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param3EnableDaylight.Status);
                _control.Group3EnableDaylightStatusMessage = param3EnableDaylight.StatusMessage;

                var param4EnableDaylight = _viewModel.GroupData.Parameters[3].EnableDaylight;
                _control.Group4EnableDaylight = param4EnableDaylight.Value;
                _control.Group4EnableDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param4EnableDaylight.Status);
                _control.Group4EnableDaylightStatusMessage = param4EnableDaylight.StatusMessage;

                var param5EnableDaylight = _viewModel.GroupData.Parameters[4].EnableDaylight;
                _control.Group5EnableDaylight = param5EnableDaylight.Value;
                _control.Group5EnableDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param5EnableDaylight.Status);
                _control.Group5EnableDaylightStatusMessage = param5EnableDaylight.StatusMessage;

                // Same pattern for the override-daylight flag, the last of the three settings per
                // group.
                var param1OverrideDaylight = _viewModel.GroupData.Parameters[0].OverrideDaylight;
                _control.Group1OverrideDaylight = param1OverrideDaylight.Value;
                _control.Group1OverrideDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param1OverrideDaylight.Status);
                _control.Group1OverrideDaylightStatusMessage = param1OverrideDaylight.StatusMessage;

                var param2OverrideDaylight = _viewModel.GroupData.Parameters[1].OverrideDaylight;
                _control.Group2OverrideDaylight = param2OverrideDaylight.Value;
                _control.Group2OverrideDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param2OverrideDaylight.Status);
                _control.Group2OverrideDaylightStatusMessage = param2OverrideDaylight.StatusMessage;

                var param3OverrideDaylight = _viewModel.GroupData.Parameters[2].OverrideDaylight;
                _control.Group3OverrideDaylight = param3OverrideDaylight.Value;
                _control.Group3OverrideDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param3OverrideDaylight.Status);
                _control.Group3OverrideDaylightStatusMessage = param3OverrideDaylight.StatusMessage;

                var param4OverrideDaylight = _viewModel.GroupData.Parameters[3].OverrideDaylight;
                _control.Group4OverrideDaylight = param4OverrideDaylight.Value;
                _control.Group4OverrideDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param4OverrideDaylight.Status);
                _control.Group4OverrideDaylightStatusMessage = param4OverrideDaylight.StatusMessage;

                var param5OverrideDaylight = _viewModel.GroupData.Parameters[4].OverrideDaylight;
                _control.Group5OverrideDaylight = param5OverrideDaylight.Value;
                _control.Group5OverrideDaylightStatus = ViewUtility.ParameterStatusToBorderStatus(param5OverrideDaylight.Status);
                _control.Group5OverrideDaylightStatusMessage = param5OverrideDaylight.StatusMessage;

                // Ends the window opened by SuspendEvents. If the method returns before this line,
                // control events stay suspended.
                _control.ResumeEvents();
            }
        }

        private void AddControls()
        {
            // WORKAROUND: EVDARIA 1.1.0 : Add control only once
            // Correct behavior would be to dispose and create new controls at each ActiveViewModelChanged event.
            // Because controls are not disposed at the change event, additional controls are added each time and
            // all are rendered.
            if (!Controls.Contains(_control))
            {
                // FullFunctionality is read only here, when the control is constructed. A later
                // change on the view model does not reach an existing control.
                _control = new ZentevikActiLumeSceneControl(_viewModel.FullFunctionality)
                {
                    Dock = System.Windows.Forms.DockStyle.Fill

                };

                // The control is added before it is filled, so it is part of the view by the time
                // values arrive.
                Controls.Add(_control);

                // Fills the control from the view model before the change handler exists, so this
                // first fill cannot call CopyControlToViewModel.
                InitializeControl();

                // Sets ConfiguringAllowed on the new control. This happens only at creation, so a
                // later change in privileges is not applied to an existing control.
                InitializePrivileges();

                // Subscribed last. From here on, every ValuesChanged copies all fifteen control
                // values into the view model.
                _control.ValuesChanged += ZentevikActiLumeSceneControlValuesChanged;
            }
        }

        /// <summary>
        /// Asks the privileges adapter whether ConfigurationModify is allowed on the ActiLumeScene
        /// feature and passes the answer to the control.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.ActiLumeScene, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Kept as a separate step so that both AddControls and the constructor can refresh the
        /// control from the view model.
        /// </summary>
        private void InitializeControl()
        {
            PutValuesInView();
        }

        /// <summary>
        /// Ignores sender and event data. Any single change copies the full set of values rather
        /// than only the field that changed.
        /// </summary>
        private void ZentevikActiLumeSceneControlValuesChanged(object sender, EventArgs e)
        {
            CopyControlToViewModel();
        }

        /// <summary>
        /// Writes values only; statuses and messages stay as the view model holds them. There is no
        /// null check on _control, since the only caller is the handler attached to it.
        /// </summary>
        private void CopyControlToViewModel()
        {
            _viewModel.GroupData.Parameters[0].DimLevel.Value = _control.Group1DimLevel;
            _viewModel.GroupData.Parameters[1].DimLevel.Value = _control.Group2DimLevel;
            _viewModel.GroupData.Parameters[2].DimLevel.Value = _control.Group3DimLevel;
            _viewModel.GroupData.Parameters[3].DimLevel.Value = _control.Group4DimLevel;
            _viewModel.GroupData.Parameters[4].DimLevel.Value = _control.Group5DimLevel;

            _viewModel.GroupData.Parameters[0].EnableDaylight.Value = _control.Group1EnableDaylight;
            _viewModel.GroupData.Parameters[1].EnableDaylight.Value = _control.Group2EnableDaylight;
            _viewModel.GroupData.Parameters[2].EnableDaylight.Value = _control.Group3EnableDaylight;
            _viewModel.GroupData.Parameters[3].EnableDaylight.Value = _control.Group4EnableDaylight;
            _viewModel.GroupData.Parameters[4].EnableDaylight.Value = _control.Group5EnableDaylight;

            _viewModel.GroupData.Parameters[0].OverrideDaylight.Value = _control.Group1OverrideDaylight;
            _viewModel.GroupData.Parameters[1].OverrideDaylight.Value = _control.Group2OverrideDaylight;
            _viewModel.GroupData.Parameters[2].OverrideDaylight.Value = _control.Group3OverrideDaylight;
            _viewModel.GroupData.Parameters[3].OverrideDaylight.Value = _control.Group4OverrideDaylight;
            _viewModel.GroupData.Parameters[4].OverrideDaylight.Value = _control.Group5OverrideDaylight;
        }

        /// <summary>
        /// The 787 by 142 minimum size together with AutoScroll makes the view scroll rather than
        /// shrink below that size. Scaling is font-based from a 6 by 13 base.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            MinimumSize = new System.Drawing.Size(787, 142);
            Name = "ActiLumeSceneView";
            ResumeLayout(false);
        }
    }
}
