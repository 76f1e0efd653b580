namespace MultiOne.Features.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using FeatureDtlUnlock;
    using FeatureGenerics.ViewModel;
    using MultiOne.Features;
    using LordeMex.Features;
    using PrivilegesWrapper;
    using Utility;

    /// <summary>
    /// Defines the <see cref="DtlUnlockView" />
    /// </summary>
    internal class DtlUnlockView : ViewBase
    {
        #region Fields
        /// <summary>
        /// These are byte codes of the view model values. For the unlock command 0x00 means
        /// deactivated and 0x01 activated. For the lock status 0x00 means unlocked and 0x01 locked.
        /// </summary>
        private const byte DEACTIVATED = 0x00;

        private const byte ACTIVATED = 0x01;

        private const byte UNLOCKED = 0x00;

        private const byte LOCKED = 0x01;

        /// <summary>
        /// Defines the _viewModel
        /// </summary>
        private readonly DtlUnlockViewModel _viewModel;

        /// <summary>
        /// Defines the _privileges
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Defines the control
        /// </summary>
        private ZentevikDtlUnlockControl _control;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DtlUnlockView"/> class.
        /// </summary>
        /// <param name="viewModel">The viewModel<see cref="DtlUnlockViewModel"/></param>
        /// <param name="privileges">The privileges<see cref="IPrivilegesAdapter"/></param>
        public DtlUnlockView(DtlUnlockViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            this.InitializeComponent();
            this.AddControls();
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
            if (this._control != null)
            {
                // This is a static property, so it is shared by every instance of the control. It
                // is refreshed from this view model before each update.
                ZentevikDtlUnlockControl.IsUnLockStatusAvailable= this._viewModel.IsUnlockStatusAvailable;
                // Only 0x01 shows as true. Any other byte shows as false.
                this._control.UnlockCommand = this._viewModel.UnlockCommandValue.Value == ACTIVATED;
                this._control.LockStatus = this._viewModel.LockStatusValue.Value == LOCKED;
                // These calls come after the values above are assigned, so they work on the
                // current unlock command and lock status.
                this._control.UpdateVisibilityOfControls();
                this._control.ProcessLockStatus();
            }
        }

        /// <summary>
        /// This method is used to apply the privileges to the control.
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                this._control.EnablingAllowed = this._privileges.OperationAllowedOnFeature(Feature.DtlLock, FeatureOperation.EnabledModify);
                // The lock status is copied here only while the feature is enabled. AddControls
                // assigns it again afterwards in either case.
                if (this._viewModel.FeatureEnabled)
                {
                    this._control.LockStatus = this._viewModel.LockStatusValue.Value == LOCKED;
                }
            }
        }

        /// <summary>
        /// This method is used to add controls inside main panel of the corresponding feature.
        /// </summary>
        private void AddControls()
        {
            
            if (!this.Controls.Contains(this._control))
            {
                // The static flag is set before the control is created, so it already holds this
                // view model's value when the new control is built.
                ZentevikDtlUnlockControl.IsUnLockStatusAvailable = this._viewModel.IsUnlockStatusAvailable;
                this._control = new ZentevikDtlUnlockControl();
                this._control.Dock = DockStyle.Fill;
                this.Controls.Add(this._control);
                this.InitializePrivileges();
                this._control.FeatureEnabledChanged += this.EnabledChangedEvent;
                // A lock status change from the control is published in the shared ExchangeTags
                // dictionary. It is not written to this view model.
                this._control.FeatureLockStatusChanged += this.OnFeatureLockStatusChanged;
                this._control.LockStatus = this._viewModel.LockStatusValue.Value == LOCKED;
                this._control.UnlockCommand = this._viewModel.UnlockCommandValue.Value == ACTIVATED;
            }
        } 

        private void OnFeatureLockStatusChanged(object sender, bool e)
        {
            // Dictionary.Add throws when the key already exists. The first change therefore adds
            // the entry and later changes overwrite it.
            if (!FeatureViewModel.ExchangeTags.ContainsKey(FeatureSet.DtlUnlock.LockStatus))
            {
                FeatureViewModel.ExchangeTags.Add(FeatureSet.DtlUnlock.LockStatus, e);
            }
            else
            {
                FeatureViewModel.ExchangeTags[FeatureSet.DtlUnlock.LockStatus] = e;
            }
        }

        /// <summary>
        /// This event is for the binding the data to many to one model property of view model on change of event control property.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="eventArgs">The eventArgs<see cref="EventArgs"/></param>
        private void EnabledChangedEvent(object sender, EventArgs eventArgs)
        {
            // The control's FeatureEnabledChanged event drives the unlock command byte: true gives
            // 0x01 and false gives 0x00.
            this._viewModel.UnlockCommandValue.Value = _control.UnlockCommand? ACTIVATED : DEACTIVATED;            
        }

        /// <summary>
        /// This method is used to initialize the components of the control is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DtlUnlockView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DtlUnlockView";
            this.Size = new Size(624, 356);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
