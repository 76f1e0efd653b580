namespace MultiOne.Features.View
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using FeatureGenerics.ViewModel;
    using FeatureLpt;
    using LordeMex.Features;
    using PrivilegesWrapper;

    /// <summary>
    /// Defines the <see cref="LptView" />
    /// </summary>
    internal class LptView : ViewBase
    {
        #region Fields

        /// <summary>
        /// Defines the _viewModel
        /// Defines the _viewModel
        /// </summary>
        private readonly LptViewModel _viewModel;

        /// <summary>
        /// Defines the _privileges
        /// Defines the _privileges
        /// </summary>
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Defines the _control
        /// Defines the _control
        /// </summary>
        private ZentevikLptControl _control;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LptView"/> class.
        /// Initializes a new instance of the <see cref="LptView"/> class.
        /// </summary>
        /// <param name="viewModel">The viewModel<see cref="LptViewModel"/></param>
        /// <param name="privileges">The privileges<see cref="IPrivilegesAdapter"/></param>
        internal LptView(LptViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            this.InitializeComponent();
            this.AddControls();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// This method is ised to dispose the controls created.
        /// This method is ised to dispose the controls created.
        /// </summary>
        /// <returns>The <see cref="bool"/> Always returns true.</returns>
        protected override bool DisposeControls()
        {
            // Handlers were attached only if AddControls put the control in Controls. Before that
            // _control is null and Contains returns false.
            if (this.Controls.Contains(this._control))
            {
                this._control.ExecutorStateValueChanged -= this.ExecutorStateValueChanged;
                this._control.TestIdValueChanged -= this.TestIdValueChanged;
            }

            return true;
        }

        /// <summary>
        /// Puts the value in the view
        /// Puts the value in the view
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            if (this._control == null)
            {
                return;
            }

            // Events are suspended while values are pushed in, so the change handlers do not write
            // these same values back into the view model.
            this._control.SuspendEvents();
            this._control.ExecutionState = this._viewModel.ExecutionState.Value;
            this._control.ExecutionStateMessage = this._viewModel.ExecutionState.StatusMessage;
            this._control.ExecutionStateStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.ExecutionState.Status);
            // The test result value is used to look up its entry in TestResultDefaults, so it must
            // be one of that table's entries.
            this._control.TestResult = LptViewModelDefaults.TestResultDefaults[this._viewModel.TestResult.Value];
            // Each available test id becomes an option with its own text, for example 3 gives "3".
            // The options are set before TestId so that the selected id is among them.
            this._control.SetTestIdOptions(this._viewModel.AvailableTestId.ToDictionary(x => x, x => x.ToString()));
            this._control.TestId = this._viewModel.TestId.Value;
            this._control.TestIdMessage = this._viewModel.TestId.StatusMessage;
            this._control.TestIdStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.TestId.Status);
            this._control.ResumeEvents();
        }

        /// <summary>
        /// This method is used to add controls inside main panel of the corresponding feature.
        /// This method is used to add controls inside main panel of the corresponding feature.
        /// </summary>
        private void AddControls()
        {
            if (!this.Controls.Contains(this._control))
            {
                this._control = new ZentevikLptControl { Dock = DockStyle.Fill };
                this.Controls.Add(this._control);
                // The combo boxes are filled before PutValuesInView, so the execution state can be
                // selected.
                this._control.InitializeComboBoxes(LptViewModelDefaults.ExecutionStateDefaults);
                // Values are pushed and privileges applied before the handlers are attached, so
                // this initial fill is not sent back to the view model.
                this.PutValuesInView();
                this.InitializePrivileges();
                this._control.ExecutorStateValueChanged += this.ExecutorStateValueChanged;
                this._control.TestIdValueChanged += this.TestIdValueChanged;
            }
        }

        /// <summary>
        /// This method is used to apply the privileges to the control.
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                // This panel checks ConfigurationModify rather than EnabledModify, and it gates
                // both the execution state and the test id.
                this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.Lpt, FeatureOperation.ConfigurationModify);
            }
        }

        private void ExecutorStateValueChanged(object sender, EventArgs e)
        {
            this._viewModel.ExecutionState.Value = this._control.ExecutionState;            
        }

        private void TestIdValueChanged(object sender, EventArgs e)
        {
            // With no available test ids, the control's selection is not written and the view
            // model keeps its current TestId.
            if (this._viewModel.AvailableTestId.Any())
            {
                this._viewModel.TestId.Value = this._control.TestId;
            }
        }

        /// <summary>
        /// This method is used to initialize the components of the control is created.
        /// This method is used to initialize the components of the control is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // LptView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "LptView";
            this.Size = new Size(616, 125);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
