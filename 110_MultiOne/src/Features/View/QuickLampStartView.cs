namespace MultiOne.Features.View
{
    using System;
    using System.Windows.Forms;

    using FeatureGenerics.ViewModel;

    using FeatureQuickLampStart;

    using LordeMex.Features;

    using PrivilegesWrapper;

    /// <summary>
    /// Implements the Quick Lamp Start specific view.
    /// </summary>
    internal class QuickLampStartView : ViewBase
    {
        #region Attributes

        /// <summary>The quick lamp start feature view model.</summary>
        private readonly QuickLampStartViewModel _viewModel;

        /// <summary>The privileges adapter.</summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>The Zentevik quick lamp start control.</summary>
        private ZentevikFeatureEnabler _control;

        #endregion Attributes

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickLampStartView"/> class.
        /// </summary>
        /// <param name="viewModel">The Quick Lamp Start view model.</param>
        /// <param name="privileges">The privileges adapter.</param>
        internal QuickLampStartView(QuickLampStartViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // Both fields must be set before AddControls, which reads _viewModel and, through
            // InitializePrivileges, _privileges.
            this._viewModel = viewModel;
            this._privileges = privileges;
            this.InitializeComponent();
            this.AddControls();
            // Subscribed only once _control exists, so the handler has a control to update.
            // DisposeControls removes this subscription.
            this._viewModel.FeatureEnabledChanged += this.ViewModelFeatureEnabledChanged;
        }

        /// <summary>Releases the event handler for value changed and removes the controls that belongs to the view.</summary>
        /// <returns>Indication whether the disposing is done or not.</returns>
        protected override bool DisposeControls()
        {
            this._viewModel.FeatureEnabledChanged -= this.ViewModelFeatureEnabledChanged;

            if (this._control != null)
            {
                this._control.FeatureEnabledChanged -= this.QuickLampGuiFeatureEnabledChanged;
            }

            return true;
        }

        /// <summary>
        /// Copies the information from the view models to the appropriate fields in the MultiOne GUI.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (this._control != null)
            {
                this._control.FeatureEnabled = this._viewModel.FeatureEnabled;
            }
        }

        /// <summary>Initializes the Zentevik quick lamp start control and add its to the view.</summary>
        private void AddControls()
        {
            // _control is null on the first call and Contains(null) is false, so the control is
            // created once. Later calls do nothing while it is still in Controls.
            if (!this.Controls.Contains(this._control))
            {
                this._control = new ZentevikFeatureEnabler();

                this.Controls.Add(this._control);
                this._control.Dock = DockStyle.Fill;

                // Seeded before FeatureEnabledChanged is hooked, so this assignment cannot reach
                // QuickLampGuiFeatureEnabledChanged.
                this._control.FeatureEnabled = this._viewModel.FeatureEnabled;

                // Rights are applied after the control exists; InitializePrivileges does nothing
                // while _control is null.
                this.InitializePrivileges();
                this._control.FeatureEnabledChanged += this.QuickLampGuiFeatureEnabledChanged;
            }
        }

        /// <summary>Copies the privileges to the appropriate fields in the MultiOne GUI.</summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                // Only the right to switch the feature on or off is checked; this feature has no
                // configuration right here.
                this._control.EnablingAllowed =
                    this._privileges.OperationAllowedOnFeature(Feature.QuickLampStart, FeatureOperation.EnabledModify);
            }
        }

        /// <summary>
        /// Event handler for feature enable changes in the GUI check box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void QuickLampGuiFeatureEnabledChanged(object sender, EventArgs e)
        {
            // No null check is needed: this handler is attached only after _control is created.
            this._viewModel.FeatureEnabled = this._control.FeatureEnabled;
        }

        /// <summary>
        /// Event handler for feature enable changes in the view model.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Additional information.</param>
        private void ViewModelFeatureEnabledChanged(object sender, EventArgs e)
        {
            if (this._control != null)
            {
                this._control.FeatureEnabled = this._viewModel.FeatureEnabled;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // QuickLampStartView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QuickLampStartView";
            this.ResumeLayout(false);
        }
    }
}
