/*
 * Shows the four AmpDim values (start and stop voltage and level) in a table control and a graph
 * control placed side by side. A two-column TableLayoutPanel holds them, and both controls edit
 * the same Values parameter of the AmpDimViewModel. PutValuesInView converts the parameter into
 * one AmpDimValues object and gives it to both controls. An edit in either control goes through
 * PutValuesInViewModel, which changes a clone and copies it back in one call. The feature's
 * enabled state is shown and edited only in the table, which is synced both ways with the view
 * model's FeatureEnabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FeatureAmpDim;
using FeaturesHandler.MasterFeatureHandler;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    ///     The view to display Amp Dim settings.
    /// </summary>
    internal class AmpDimView : ViewBase
    {
        private readonly AmpDimViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Graph in the right column; it receives the value limits and the configuring privilege,
        /// but no enabled state.
        /// </summary>
        private ZentevikAmpDimGraphControl _graphControl;
        /// <summary>
        /// Table in the left column; it also carries the enabled checkbox.
        /// </summary>
        private ZentevikAmpDimTableControl _tableControl;
        /// <summary>
        /// Built on the first AddControls call.
        /// </summary>
        private TableLayoutPanel _tlpPanel;

        internal AmpDimView(AmpDimViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();

            _viewModel.FeatureEnabledChanged += ViewModelOnFeatureEnabledChanged;
        }

        /// <summary>
        /// Removes every handler attached by the constructor and AddControls, then always allows
        /// disposal.
        /// </summary>
        protected override bool DisposeControls()
        {
            _viewModel.FeatureEnabledChanged -= ViewModelOnFeatureEnabledChanged;
            if (_tableControl != null)
            {
                _tableControl.ValuesChanged -= AmpDimTableOnValuesChanged;
                _tableControl.FeatureEnabledChanged -= AmpDimTableOnFeatureEnabledChanged;
            }
            if (_graphControl != null)
            {
                _graphControl.ValuesChanged -= AmpDimGraphOnValuesChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            // A single object from the four parameter values is assigned to both controls.
            LordeMex.Features.AmpDimValues converted = new LordeMex.Features.AmpDimValues
            {
                StopVoltage = _viewModel.Values.StopVoltage.Value,
                StopLevel = _viewModel.Values.StopLevel.Value,
                StartVoltage = _viewModel.Values.StartVoltage.Value,
                StartLevel = _viewModel.Values.StartLevel.Value,
            };

            if (_tableControl != null)
            {
                _tableControl.Values = converted;
                // Status and message belong to the whole Values parameter, not to one field, so
                // both controls show the same border.
                _tableControl.ValuesStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Values.Status);
                _tableControl.ValuesStatusMessage = _viewModel.Values.StatusMessage;
                // Only the table shows whether the feature is enabled.
                _tableControl.FeatureEnabled = _viewModel.FeatureEnabled;
            }

            if (_graphControl != null)
            {
                _graphControl.Values = converted;
                _graphControl.ValuesStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Values.Status);
                _graphControl.ValuesStatusMessage = _viewModel.Values.StatusMessage;
            }
        }

        private void AddControls()
        {
            if (!Controls.Contains(_tlpPanel))
            {
                _tlpPanel = new TableLayoutPanel();
                _tlpPanel.ColumnCount = 2;
                // The table's column stays at 185 pixels, and the graph takes all remaining width.
                _tlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 185F));
                _tlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                _tlpPanel.Dock = DockStyle.Fill;
                _tlpPanel.Location = new Point(0, 0);
                _tlpPanel.Name = "tlpPanel";
                _tlpPanel.RowCount = 1;
                _tlpPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                _tlpPanel.Size = new Size(387, 319);
                _tlpPanel.TabIndex = 0;
                Controls.Add(_tlpPanel);
            }

            if (_tlpPanel != null)
            {
                // Each child control is created only if the panel does not already contain it, so
                // repeated calls do not duplicate controls or handlers.
                if (!_tlpPanel.Contains(_tableControl))
                {
                    _tableControl = new ZentevikAmpDimTableControl { ShowEnabled = _viewModel.HasEnabled, Dock = DockStyle.Fill };
                    _tlpPanel.Controls.Add(_tableControl, 0, 0);
                    _tableControl.ValuesChanged += AmpDimTableOnValuesChanged;
                    _tableControl.FeatureEnabledChanged += AmpDimTableOnFeatureEnabledChanged;
                }

                if (!_tlpPanel.Contains(_graphControl))
                {
                    // The view model's MinvaluesDistance is passed to the graph on construction.
                    _graphControl = new ZentevikAmpDimGraphControl(0, 100, 70, 280, _viewModel.MinvaluesDistance) { Dock = DockStyle.Fill };
                    _tlpPanel.Controls.Add(_graphControl, 1, 0);
                    _graphControl.ValuesChanged += AmpDimGraphOnValuesChanged;
                }
            }

            // Limits are set before values, so the graph has its bounds when the values arrive;
            // privileges come last.
            InitMinMaxValues();
            PutValuesInView();
            InitializePrivileges();
        }

        private void InitMinMaxValues()
        {
            // only control affected, at the moment
            if (_graphControl == null)
            {
                // Only the graph takes limits; the table gets none here.
                return;
            }

            _graphControl.MinStopVoltage = _viewModel.Values.StopVoltage.Min;
            _graphControl.MaxStopVoltage = _viewModel.Values.StopVoltage.Max;
            // Levels get only a minimum; no maximum level is passed.
            _graphControl.MinStopLevel = _viewModel.Values.StopLevel.Min;
            _graphControl.MinStartVoltage = _viewModel.Values.StartVoltage.Min;
            _graphControl.MaxStartVoltage = _viewModel.Values.StartVoltage.Max;
            _graphControl.MinStartLevel = _viewModel.Values.StartLevel.Min;
        }

        private void InitializePrivileges()
        {
            if (_tableControl != null)
            {
                _tableControl.EnablingAllowed = _privileges.OperationAllowedOnFeature(Feature.AmpDim, FeatureOperation.EnabledModify);
                _tableControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.AmpDim, FeatureOperation.ConfigurationModify);
            }

            if (_graphControl != null)
            {
                // The graph gets the configuring privilege but not the enabling one, since it has
                // no enabled control.
                _graphControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.AmpDim, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Clones Values, overwrites the four fields, then copies the clone back in one Copy call.
        /// For example, moving the graph's start voltage from 200 to 210 changes only StartVoltage
        /// in the clone, and the other three keep the values the controls reported.
        /// </summary>
        private void PutValuesInViewModel(LordeMex.Features.AmpDimValues values)
        {
            AmpDimValuesParameter paramToBeChanged = (AmpDimValuesParameter)_viewModel.Values.Clone();
            paramToBeChanged.StopVoltage.Value = values.StopVoltage;
            paramToBeChanged.StopLevel.Value = values.StopLevel;
            paramToBeChanged.StartVoltage.Value = values.StartVoltage;
            paramToBeChanged.StartLevel.Value = values.StartLevel;
            _viewModel.Values.Copy(paramToBeChanged);
        }

        private void ViewModelOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            if (_tableControl != null)
            {
                _tableControl.FeatureEnabled = _viewModel.FeatureEnabled;
            }
        }

        private void AmpDimGraphOnValuesChanged(object sender, EventArgs eventArgs)
        {
            // Both the graph and the table feed the same method, so an edit from either control
            // replaces all four values.
            PutValuesInViewModel(_graphControl.Values);
        }

        private void AmpDimTableOnFeatureEnabledChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.FeatureEnabled = _tableControl.FeatureEnabled;
        }

        private void AmpDimTableOnValuesChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel(_tableControl.Values);
        }

        #region Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AmpDimView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AmpDimView";
            this.Size = new System.Drawing.Size(387, 319);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
