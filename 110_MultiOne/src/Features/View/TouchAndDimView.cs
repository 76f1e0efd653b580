namespace MultiOne.Features.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using FeatureGenerics.ViewModel;

    using FeatureTouchAndDim;


    using LordeMex;
    using LordeMex.Features;

    using PrivilegesWrapper;

    /// <summary>
    /// Implements the Touch and Dim specific view.
    /// </summary>
    internal class TouchAndDimView : ViewBase
    {
        #region Attributes

        /// <summary>The view model.</summary>
        private readonly TouchAndDimViewModel _viewModel;

        /// <summary>The privileges adapter.</summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>The Zentevik Touch And Dim control.</summary>
        private ZentevikTouchAndDimControl _control;

        #endregion Attributes

        /// <summary>
        /// Initializes a new instance of the <see cref="TouchAndDimView"/> class.
        /// </summary>
        /// <param name="viewModel">The viewModel.</param>
        /// <param name="privileges">The privileges adapter.</param>
        internal TouchAndDimView(TouchAndDimViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            this.InitializeComponent();

            this._privileges = privileges;
            this._viewModel = viewModel;
            // AddControls must run after both fields are set, because it calls PutValuesInView and
            // InitializePrivileges, which read them.
            this.AddControls();
            this._viewModel.FeatureEnabledChanged += this.ViewModelFeatureEnabledChanged;
        }

        /// <summary>Releases the event handler for value changed and removes the controls that belongs to the view.</summary>
        /// <returns>Indication whether the disposing is done or not.</returns>
        protected override bool DisposeControls()
        {
            this._viewModel.FeatureEnabledChanged -= this.ViewModelFeatureEnabledChanged;

            if (this._control != null)
            {
                // Each handler attached in AddControls is removed here. Keep both lists in step
                // when adding a control event.
                this._control.BrownOutLevelChanged -= this.ZentevikBrownOutLevelValueChanged;
                this._control.LastKnowLevelEnabledChanged -= this.ZentevikBrownOutLevelEnabledChanged;
                this._control.IgnoreToggleLimitsChanged -= this.ZentevikIgnoreToggleLimitsChanged;
                this._control.EnabledCheckBoxChanged -= this.ZentevikTouchAndDimControlOnEnabledCheckBoxChanged;
                this._control.EnabledTunableWhiteCheckBoxChanged -= this.ZentevikTouchAndDimControlOnTunableWhiteEnabledCheckBoxChanged;
                this._control.PowerOnCCTLevelChanged -= this.ZentevikPowerOnCCTLevelChanged;
            }

            return true;
        }

        /// <summary>
        /// Copies the information from the view model to the appropriate fields in the MultiOne GUI.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (this._control != null)
            {
                this._control.LastKnowLevelEnabled = this._viewModel.UseLastKnownLevel.Value;
                this._control.IgnoreToggleLimitsEnabled = this._viewModel.IgnoreToggleLimits.Value;
                // The limits are written before the value, so the control already holds the new
                // range when BrownOutValue arrives. Keep this order.
                this._control.Minimum = this._viewModel.BrownOutLevel.Min;
                this._control.Maximum = this._viewModel.BrownOutLevel.Max;
                this._control.BrownOutValue = this._viewModel.BrownOutLevel.Value;
                // ParameterStatusToBorderStatus throws for any status other than UnderFlow,
                // OverFlow or Ok, which stops the rest of this refresh.
                this._control.BrownOutValueStatus = ViewUtility.ParameterStatusToBorderStatus((this._viewModel.BrownOutLevel).Status);
                this._control.BrownOutValueStatusMessage = (this._viewModel.BrownOutLevel).StatusMessage;
                this._control.ShowIgnoreToggleLimits = this._viewModel.HasIgnoreToggleLimits;
                this._control.ShowEnabledTW = this._viewModel.HasTWEnabled;
                this._control.EnablingTunableWhiteAllowed = this._viewModel.TouchAndDimTWEnabled.Value;
                this._control.TunableWhiteFeatureEnabled = this._viewModel.TouchAndDimTWEnabled.Value;
                this._control.FeatureEnabled = this._viewModel.FeatureEnabled;
                // ShowEnabled starts false in AddControls; only the view model's HasEnabled turns
                // the checkbox on.
                this._control.ShowEnabled = this._viewModel.HasEnabled;
                this._control.PowerOnCCTValue = this._viewModel.PowerOnCCT.Value;
                this._control.PowerOnCCTValueStatus = ViewUtility.ParameterStatusToBorderStatus((this._viewModel.PowerOnCCT).Status);
                this._control.PowerOnCCTValueStatusMessage = (this._viewModel.PowerOnCCT).StatusMessage;
            }
        }

        /// <summary>
        /// Initializes the Zentevik Touch and Dim control and add its to the view.
        /// </summary>
        private void AddControls()
        {
            if (!this.Controls.Contains(this._control))
            {
                // The values given here (0, OK, null) are placeholders; PutValuesInView overwrites
                // them from the view model before AddControls returns.
                this._control = new ZentevikTouchAndDimControl
                {
                    BackColor = Color.FromArgb(255, 255, 255),
                    Dock = DockStyle.Fill,
                    FeatureEnabled = true,
                    IgnoreToggleLimitsEnabled = false,
                    LastKnowLevelEnabled = true,
                    Location = new Point(0, 0),
                    Name = "_zentevikTouchAndDimControl",
                    ShowEnabled = false,
                    ShowIgnoreToggleLimits = true,
                    Size = new Size(633, 310),
                    TabIndex = 0,
                    BrownOutValue = 0,
                    BrownOutValueStatus = BorderStatus.OK,
                    BrownOutValueStatusMessage = null,
                    PowerOnCCTValue = 0,
                    PowerOnCCTValueStatus = BorderStatus.OK,
                    PowerOnCCTValueStatusMessage = null
                };

                this.Controls.Add(this._control);
                // Handlers are attached before PutValuesInView. Any change events the control
                // raises while it is filled go straight back to the view model.
                this._control.BrownOutLevelChanged += this.ZentevikBrownOutLevelValueChanged;
                this._control.LastKnowLevelEnabledChanged += this.ZentevikBrownOutLevelEnabledChanged;
                this._control.IgnoreToggleLimitsChanged += this.ZentevikIgnoreToggleLimitsChanged;
                this._control.EnabledCheckBoxChanged += this.ZentevikTouchAndDimControlOnEnabledCheckBoxChanged;
                this._control.EnabledTunableWhiteCheckBoxChanged += this.ZentevikTouchAndDimControlOnTunableWhiteEnabledCheckBoxChanged;
                this._control.PowerOnCCTLevelChanged += this.ZentevikPowerOnCCTLevelChanged;

                this.PutValuesInView();
                // Runs after PutValuesInView, so the rights decide the final editable state.
                // ShowEnabledTW is set again here from the same HasTWEnabled.
                this.InitializePrivileges();
            }
        }

        /// <summary>Copies the privileges to the appropriate fields in the MultiOne GUI.</summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                // Two separate rights: EnabledModify lets the user switch the feature on or off,
                // and ConfigurationModify lets them edit its levels.
                this._control.EnablingAllowed = this._privileges.OperationAllowedOnFeature(Feature.TouchAndDim, FeatureOperation.EnabledModify);
                this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.TouchAndDim, FeatureOperation.ConfigurationModify);
                this._control.ShowEnabledTW = this._viewModel.HasTWEnabled;
            }
        }

        /// <summary>
        /// Event handler for feature enable changes in the view model.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            // Any change of the enabled state refreshes every field, not just the checkbox.
            // Dependent fields therefore follow along.
            this.PutValuesInView();
        }

        /// <summary>Copies the manipulated value in the provided control to the appropriate fields in the MultiOne view model.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ZentevikBrownOutLevelValueChanged(object sender, EventArgs e)
        {
            this._viewModel.BrownOutLevel.Value = this._control.BrownOutValue;
        }

        /// <summary>Copies the manipulated value in the provided control to the appropriate fields in the MultiOne view model.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ZentevikBrownOutLevelEnabledChanged(object sender, EventArgs e)
        {
            this._viewModel.UseLastKnownLevel.Value = this._control.LastKnowLevelEnabled;
        }

        /// <summary>Copies the manipulated value in the provided control to the appropriate fields in the MultiOne view model.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ZentevikIgnoreToggleLimitsChanged(object sender, EventArgs e)
        {
            this._viewModel.IgnoreToggleLimits.Value = this._control.IgnoreToggleLimitsEnabled;
        }

        /// <summary>
        /// Event handler for feature enable changes in the zentevik touch and dim control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ZentevikTouchAndDimControlOnEnabledCheckBoxChanged(object sender, EventArgs e)
        {
            this._viewModel.FeatureEnabled = this._control.FeatureEnabled;
        }

        /// <summary>
        /// Event handler for feature enable changes in the zentevik touch and dim control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ZentevikTouchAndDimControlOnTunableWhiteEnabledCheckBoxChanged(object sender, EventArgs e)
        {
            this._viewModel.TouchAndDimTWEnabled.Value = this._control.TunableWhiteFeatureEnabled;
        }

        /// <summary>Copies the manipulated value in the provided Zentevik control to the appropriate fields in the view model.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ZentevikPowerOnCCTLevelChanged(object sender, EventArgs e)
        {
            this._viewModel.PowerOnCCT.Value = this._control.PowerOnCCTValue;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TouchAndDimView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TouchAndDimView";
            this.Size = new System.Drawing.Size(633, 175);
            this.ResumeLayout(false);
        }
    }
}
