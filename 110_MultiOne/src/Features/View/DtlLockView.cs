namespace MultiOne.Features.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using FeatureDtlLock;
    using FeatureGenerics.ViewModel;
    using LordeMex.Features;
    using PrivilegesWrapper;

    /// <summary>
    /// Defines the <see cref="DtlLockView" />
    /// </summary>
    internal class DtlLockView : ViewBase
    {
        #region Fields

        /// <summary>
        /// Defines the _viewModel
        /// </summary>
        private readonly DtlLockViewModel _viewModel;

        /// <summary>
        /// Defines the _privileges
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Defines the control
        /// </summary>
        private ZentevikDtlLockControl _control;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DtlLockView"/> class.
        /// </summary>
        /// <param name="viewModel">The viewModel<see cref="DtlLockViewModel"/></param>
        /// <param name="privileges">The privileges<see cref="IPrivilegesAdapter"/></param>
        public DtlLockView(DtlLockViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            // Both fields are assigned before AddControls runs, because AddControls reads the view
            // model and InitializePrivileges reads the privileges.
            _viewModel = viewModel;
            _privileges = privileges;
            this.InitializeComponent();
            this.AddControls();
            // This handler is subscribed only after the control exists. It is detached in
            // DisposeControls.
            this._viewModel.FeatureEnabledChanged += this.OnViewModelReplaced;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// This method is used to dispose the controls created.
        /// </summary>
        /// <returns>The <see cref="bool"/>Always true</returns>
        protected override bool DisposeControls()
        {
            // Detaching the handler added in the constructor stops the view model from calling
            // into this view after it has been disposed.
            this._viewModel.FeatureEnabledChanged -= this.OnViewModelReplaced;
            if (_control != null)
            {
                this._control.FeatureEnabledChanged -= this.EnabledChangedEvent;
            }

            return true;
        }

        /// <summary>
        /// To put all the values in view
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            // _control stays null until AddControls has run, so any call before then is ignored.
            if (this._control != null)
            {
                this._control.FeatureEnabled = this._viewModel.FeatureEnabled;
            }
        }

        /// <summary>
        /// This method is used to apply the privileges to the control.
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                this._control.EnablingAllowed = this._privileges.OperationAllowedOnFeature(Feature.CodedLightRandomize, FeatureOperation.EnabledModify);
            }
        }

        /// <summary>
        /// This method is used to add controls inside main panel of the corresponding feature.
        /// </summary>
        private void AddControls()
        {           
            // On the first call _control is null and Contains returns false, so the control is
            // created once. A repeat call adds no second control.
            if (!this.Controls.Contains(this._control))
            {
                this._control = new ZentevikDtlLockControl();
                this._control.Dock = DockStyle.Fill;
                this.Controls.Add(this._control);
                // This runs after _control is assigned, because InitializePrivileges does nothing
                // while _control is null.
                this.InitializePrivileges();
                // The starting value is assigned before the change handler is attached. An event
                // raised by this assignment is therefore not copied back into the view model.
                this._control.FeatureEnabled = this._viewModel.FeatureEnabled;
                this._control.FeatureEnabledChanged += this.EnabledChangedEvent;
            }
        }

        /// <summary>
        /// This event is for the binding the data to many to one model property of view model on change of event control property.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="eventArgs">The eventArgs<see cref="EventArgs"/></param>
        private void EnabledChangedEvent(object sender, EventArgs eventArgs)
        {
            // This copies the user's choice back into the view model.
            this._viewModel.FeatureEnabled = this._control.FeatureEnabled;
        }

        /// <summary>
        /// This method is used to initialize the components of the control is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DtlLockView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DtlLockView";
            this.Size = new Size(624, 356);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
