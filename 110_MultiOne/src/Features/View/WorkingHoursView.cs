namespace MultiOne.Features.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using FeatureGenerics.ViewModel;

    using FeatureWorkingHours;

    using LordeMex.Features;

    using PrivilegesWrapper;

    /// <summary>
    /// Implements the working hours specific view.
    /// </summary>
    internal class WorkingHoursView : ViewBase
    {
        #region Attributes

        /// <summary>The working hours feature view model.</summary>
        private readonly WorkingHoursViewModel _viewModel;

        /// <summary>The privileges adapter.</summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>The Zentevik working hours control.</summary>
        private ZentevikSingleSliderControl _control;

        #endregion Attributes

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkingHoursView"/> class.
        /// </summary>
        /// <param name="viewModel">The Working Hours view model.</param>
        /// <param name="privileges">The privileges adapter.</param>
        internal WorkingHoursView(WorkingHoursViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // Both fields must be set before AddControls, which calls PutValuesInView and
            // InitializePrivileges.
            this._viewModel = viewModel;
            this._privileges = privileges;
            this.InitializeComponent();
            this.AddControls();
        }

        /// <summary>Stub.</summary>
        /// <returns>Always true.</returns>
        protected override bool DisposeControls()
        {
            // This view subscribes to no view model event, so there is nothing on the view model
            // side to unsubscribe.
            return true;
        }

        /// <summary>
        /// Copies the information from the view model to the appropriate fields in the MultiOne GUI.
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (this._control != null)
            {
                this._control.HasEnabled = this._viewModel.HasEnabled;
                // The unit is fixed to hours whatever the view model holds.
                this._control.Unit = "h";
                // MinValue and MaxValue are written before Value, so the control already has the
                // new range when the value arrives.
                this._control.MinValue = this._viewModel.WorkingHours.Min;
                this._control.MaxValue = this._viewModel.WorkingHours.Max;
                this._control.Value = this._viewModel.WorkingHours.Value;
                // Throws ArgumentException for any status other than UnderFlow, OverFlow or Ok.
                this._control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.WorkingHours.Status);
                this._control.ValueStatusMessage = this._viewModel.WorkingHours.StatusMessage;
            }
        }

        /// <summary>
        /// Initializes the Zentevik working hours control and add its to the view.
        /// </summary>
        private void AddControls()
        {
            if (!this.Controls.Contains(this._control))
            {
                this._control = new ZentevikSingleSliderControl();

                this._control.BackColor = Color.White;

                this._control.Dock = DockStyle.Fill;
                this._control.Name = "zentevikWorkingHoursControl";
                this._control.Size = new Size(701, 40);
                // Hooked before PutValuesInView. If the control raises ValueChanged while being
                // filled, the same value is written back to WorkingHours.
                this._control.ValueChanged += this.WorkingHoursSliderOnValueChangedEvent;
                this.Controls.Add(this._control);

                this.PutValuesInView();
                // Only the configuration right is checked. The enabled state shown through
                // HasEnabled has no separate right here.
                this.InitializePrivileges();
            }
        }

        /// <summary>Copies the privileges to the appropriate fields in the MultiOne GUI.</summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.WorkingHours, FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Event handler for working hours slider change event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event argument.</param>
        private void WorkingHoursSliderOnValueChangedEvent(object sender, EventArgs eventArgs)
        {
            // No null check is needed: this handler is attached only after _control is created.
            this._viewModel.WorkingHours.Value = this._control.Value;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorkingHoursView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Name = "WorkingHoursView";
            this.Size = new System.Drawing.Size(701, 40);
            this.ResumeLayout(false);
        }
    }
}
