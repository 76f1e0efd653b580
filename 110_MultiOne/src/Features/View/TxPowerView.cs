using System;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeatureTxPower;
using LordeMex;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Used to show the gui of the TxPower feature
    /// </summary>
    internal class TxPowerView : ViewBase
    {
        #region ViewFields
        private readonly TxPowerViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikTxPowerControl _control;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of the TxPowerView
        /// </summary>
        internal TxPowerView(TxPowerViewModel viewModel, IPrivilegesAdapter privileges)
            :base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }
        #endregion

        #region Override methods

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                // Only the handler is detached here. The widget itself is disposed with the
                // Controls collection when base.Dispose runs.
                _control.ChangedTxPower -= ZentevikTxPowerChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            //No need to put values into view if there are no controls yet
            if (_control == null)
            {
                return;
            }

            // Every path from here must reach ResumeEvents, so no early return may be added
            // between the two calls.
            _control.SuspendEvents();

            //Put values in the components
            _control.TxPowerStatus = _viewModel.TxPower.Status.ParameterStatusToBorderStatus();
            _control.TxPowerMessage = _viewModel.TxPower.StatusMessage;

            // The range is set before TxPower so the widget already holds the current Min and Max
            // when the value arrives.
            _control.TxPowerMin = _viewModel.TxPower.Min;
            _control.TxPowerMax = _viewModel.TxPower.Max;

            // A value above Max is written back to the view model as Max before it is shown, so
            // model and widget agree. With Max 14, a Value of 20 becomes 14.
            if (_viewModel.TxPower.Value > _viewModel.TxPower.Max)
            {
                _viewModel.TxPower.Value = _viewModel.TxPower.Max;
            }

            _control.TxPower = _viewModel.TxPower.Value;

            _control.ResumeEvents();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Add and intialize the components of the TxPowerView
        /// </summary>
        private void AddControls()
        {
            //don't add the view again when it's already there
            if (Controls.Contains(_control))
            {
                return;
            }

            // ControlCollection.Contains(null) is false, so the first call, with _control still
            // null, always creates and adds the widget.
            _control = new ZentevikTxPowerControl
            {
                Dock = DockStyle.Top
            };
            Controls.Add(_control);
            _control.ChangedTxPower += ZentevikTxPowerChanged;

            // Put values in the widgets
            PutValuesInView();
        }

        /// <summary>
        /// Initializes the layout of the TxPowerView
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Name = "TxPowerView";
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion

        #region Component event handlers
        /// <summary>
        /// eventhandler for the change of txPower
        /// </summary>
        private void ZentevikTxPowerChanged(object sender, EventArgs e)
        {
            // This value doesn't have to be set as enabled because the FeatureEnabled is linked
            _viewModel.TxPower.Value = (sbyte)_control.TxPower;
        }
        #endregion
    }
}
