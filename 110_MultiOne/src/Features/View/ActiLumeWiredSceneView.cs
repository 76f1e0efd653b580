/*
 * Shows the dim behaviour and dim level of five groups in one docked control and keeps them in
 * step with the view model's GroupData.Parameters list, where entry 0 feeds Group1 and entry 4
 * feeds Group5. The constructor builds the control once. InitializeControl loads the selectable
 * behaviours, then PutValuesInView pushes each value, border status and status message into the
 * control. When the user edits, the control's ValuesChanged event runs CopyControlToViewModel,
 * which writes all ten values back at once, and DisposeControls detaches that handler when the
 * view closes.
 */
using System;
using System.Windows.Forms;
using FeatureActiLume.ViewModel;

namespace MultiOne.Features.View
{
    internal class ActiLumeWiredSceneView : ViewBase
    {
        private readonly ActiLumeWiredSceneViewModel _viewModel;
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;

        /// <summary>
        /// Set once by AddControls during construction; the null checks elsewhere cover calls made
        /// before that.
        /// </summary>
        private LordeMex.Features.ZentevikActiLumeWiredSceneControl _control;

        /// <summary>
        /// AddControls must run after both fields are assigned, because it reads _viewModel and
        /// _privileges.
        /// </summary>
        internal ActiLumeWiredSceneView(ActiLumeWiredSceneViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();

            AddControls();
        }

        /// <summary>
        /// This method is used to remove control event handlers.
        /// The method is called when the View is closed.
        /// </summary>
        /// <returns>False if cannot continue</returns>
        protected override bool DisposeControls()
        {
            // Only the ValuesChanged handler is detached; the control stays in Controls. The
            // method always returns true, so closing never stops here.
            if (_control != null)
            {
                //Unregister value changed event handler
                _control.ValuesChanged -= ZentevikActiLumeWiredSceneControlValuesChanged;
            }

            return true;
        }
        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // The property writes below sit between SuspendEvents and ResumeEvents on the
                // control, and the two calls must stay paired.
                _control.SuspendEvents();

                // Each block copies Value, the border status converted by
                // ViewUtility.ParameterStatusToBorderStatus, and StatusMessage. Parameters needs
                // at least five entries, because indexes 0 to 4 map to Group1 to Group5 and a
                // shorter list throws here.
                FeatureGenerics.ViewModel.Parameter<int> viewModelItem = _viewModel.GroupData.Parameters[0].DimBehavior;
                _control.Group1DimBehavior = viewModelItem.Value;
                _control.Group1DimBehaviorStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItem.Status);
                _control.Group1DimBehaviorStatusMessage = viewModelItem.StatusMessage;

                viewModelItem = _viewModel.GroupData.Parameters[1].DimBehavior;
                _control.Group2DimBehavior = viewModelItem.Value;
                _control.Group2DimBehaviorStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItem.Status);
                _control.Group2DimBehaviorStatusMessage = viewModelItem.StatusMessage;

                viewModelItem = _viewModel.GroupData.Parameters[2].DimBehavior;
                _control.Group3DimBehavior = viewModelItem.Value;
                _control.Group3DimBehaviorStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItem.Status);
                _control.Group3DimBehaviorStatusMessage = viewModelItem.StatusMessage;

                viewModelItem = _viewModel.GroupData.Parameters[3].DimBehavior;
                _control.Group4DimBehavior = viewModelItem.Value;
                _control.Group4DimBehaviorStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItem.Status);
                _control.Group4DimBehaviorStatusMessage = viewModelItem.StatusMessage;

                viewModelItem = _viewModel.GroupData.Parameters[4].DimBehavior;
                _control.Group5DimBehavior = viewModelItem.Value;
                _control.Group5DimBehaviorStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItem.Status);
                _control.Group5DimBehaviorStatusMessage = viewModelItem.StatusMessage;

                // The dim levels use the same index-to-group mapping; for example,
                // Parameters[2].DimLevel feeds Group3DimLevel.
                FeatureGenerics.ViewModel.Parameter<int> viewModelItemOldStyle = _viewModel.GroupData.Parameters[0].DimLevel;
                _control.Group1DimLevel = viewModelItemOldStyle.Value;
                _control.Group1DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItemOldStyle.Status);
                _control.Group1DimLevelStatusMessage = viewModelItemOldStyle.StatusMessage;

                viewModelItemOldStyle = _viewModel.GroupData.Parameters[1].DimLevel;
                _control.Group2DimLevel = viewModelItemOldStyle.Value;
                _control.Group2DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItemOldStyle.Status);
                _control.Group2DimLevelStatusMessage = viewModelItemOldStyle.StatusMessage;

                viewModelItemOldStyle = _viewModel.GroupData.Parameters[2].DimLevel;
                _control.Group3DimLevel = viewModelItemOldStyle.Value;
                _control.Group3DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItemOldStyle.Status);
                _control.Group3DimLevelStatusMessage = viewModelItemOldStyle.StatusMessage;

                viewModelItemOldStyle = _viewModel.GroupData.Parameters[3].DimLevel;
                _control.Group4DimLevel = viewModelItemOldStyle.Value;
                _control.Group4DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItemOldStyle.Status);
                _control.Group4DimLevelStatusMessage = viewModelItemOldStyle.StatusMessage;

                viewModelItemOldStyle = _viewModel.GroupData.Parameters[4].DimLevel;
                _control.Group5DimLevel = viewModelItemOldStyle.Value;
                _control.Group5DimLevelStatus = ViewUtility.ParameterStatusToBorderStatus(viewModelItemOldStyle.Status);
                _control.Group5DimLevelStatusMessage = viewModelItemOldStyle.StatusMessage;


                _control.ResumeEvents();
            }
        }

        private void AddControls()
        {
            // On the first call _control is null, Controls.Contains(null) is false, and the
            // control is built. A later call finds it already in Controls and does nothing.
            if (!Controls.Contains(_control))
            {
                // In this file FullFunctionality is read only here, when the control is
                // constructed.
                _control = new LordeMex.Features.ZentevikActiLumeWiredSceneControl(_viewModel.FullFunctionality) { Dock = DockStyle.Fill };
                Controls.Add(_control);

                InitializeControl();

                // Privileges are applied after the values are loaded. The ValuesChanged handler is
                // attached last, so the initial fill cannot reach the view model through this
                // handler.
                InitializePrivileges();

                //Register value changed event handler
                _control.ValuesChanged += ZentevikActiLumeWiredSceneControlValuesChanged;
            }

        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // Editing is allowed only when the adapter grants ConfigurationModify on
                // ActiLumeWiredScene. The check runs once, when the control is built.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.ActiLumeWiredScene, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }
        }

        private void InitializeControl()
        {
            // SuspendEvents and ResumeEvents on the view model bracket the call that gives the
            // control the dim behaviour list and the manual dim level value from
            // ActiLumeWiredSceneViewModelDefaults.
            _viewModel.SuspendEvents();

            _control.SetDimBehaviors(FeatureActiLume.ViewModelDefaults.ActiLumeWiredSceneViewModelDefaults.DimBehaviors, FeatureActiLume.ViewModelDefaults.ActiLumeWiredSceneViewModelDefaults.ManualDimLevelValue);

            _viewModel.ResumeEvents();

            PutValuesInView();
        }

        private void ZentevikActiLumeWiredSceneControlValuesChanged(object sender, EventArgs e)
        {
            CopyControlToViewModel();
        }

        private void CopyControlToViewModel()
        {
            // Any change writes all ten values back: five behaviours, then five levels, with
            // Group1 to Group5 going to Parameters[0] to Parameters[4]. Only Value is set, so
            // status and status message stay as the view model holds them.
            _viewModel.GroupData.Parameters[0].DimBehavior.Value = _control.Group1DimBehavior;
            _viewModel.GroupData.Parameters[1].DimBehavior.Value = _control.Group2DimBehavior;
            _viewModel.GroupData.Parameters[2].DimBehavior.Value = _control.Group3DimBehavior;
            _viewModel.GroupData.Parameters[3].DimBehavior.Value = _control.Group4DimBehavior;
            _viewModel.GroupData.Parameters[4].DimBehavior.Value = _control.Group5DimBehavior;

            _viewModel.GroupData.Parameters[0].DimLevel.Value = _control.Group1DimLevel;
            _viewModel.GroupData.Parameters[1].DimLevel.Value = _control.Group2DimLevel;
            _viewModel.GroupData.Parameters[2].DimLevel.Value = _control.Group3DimLevel;
            _viewModel.GroupData.Parameters[3].DimLevel.Value = _control.Group4DimLevel;
            _viewModel.GroupData.Parameters[4].DimLevel.Value = _control.Group5DimLevel;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // ActiLumeWiredSceneView 
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            MinimumSize = new System.Drawing.Size(773, 94);
            Name = "ActiLumeWiredSceneView";
            Size = new System.Drawing.Size(773, 94);

            ResumeLayout(false);
        }
    }
}
