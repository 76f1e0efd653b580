namespace MultiOne.Features.View
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using FeatureCodedMainsReceiver;
    using LordeMex;
    using LordeMex.Features;
    using PrivilegesWrapper;

    /// <summary>
    /// Formulier die bediend kan worden om alles m.b.t. het apparaat aan/uit te kunnen schakelen
    /// </summary>
    internal class CodedMainsReceiverView : ViewBase
    {
        private readonly CodedMainsReceiverViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private readonly ZentevikCodedMainsReceiverControl _control;
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedMainsReceiverView"/> class
        /// </summary>
        /// <param name="viewModel">Datamodel van de CodedMainsReceiver welke in het scherm geladen moet worden</param>
        /// <param name="privileges">Privileges voor toegang tot functies</param>
        internal CodedMainsReceiverView(CodedMainsReceiverViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            this.InitializeComponent();

            this._viewModel = viewModel;
            this._privileges = privileges;

            this._control = new ZentevikCodedMainsReceiverControl
            {
                Dock = DockStyle.Fill
            };

            this.Controls.Add(this._control);

            // Attached before the initial values are put in view, and no events are suspended, so
            // any change event the control raises while they are set is written back to the view
            // model.
            this._control.ControlOutputChanged += this.ControlOutputChanged;

            this.PutValuesInView();
            this.InitializePrivileges();
        }

        /// <summary>
        /// Dispose controls
        /// </summary>
        /// <returns>True if successful.</returns>
        protected override bool DisposeControls()
        {
            // Detaches the handler so a disposed view no longer writes into the view model. Always
            // reports success.
            this._control.ControlOutputChanged -= this.ControlOutputChanged;

            return true;
        }

        /// <summary>
        /// Plaats de waarden in de view
        /// </summary>
        protected sealed override void PutValuesInView()
        {
            this._control.ControlOutput = this._viewModel.ControlOutput.Value;
            // The status message is set alongside the border status so that both describe the same
            // parameter state.
            this._control.ControlOuputStatus = ViewUtility.ParameterStatusToBorderStatus(this._viewModel.ControlOutput.Status);
            this._control.ControlOuputStatusMessage = this._viewModel.ControlOutput.StatusMessage;
        }

        /// <summary>
        /// Zet de priviliges
        /// </summary>
        private void InitializePrivileges()
        {
            if (this._control != null)
            {
                // Only configuration rights are checked; this panel has no separate enable switch.
                this._control.ConfiguringAllowed = this._privileges.OperationAllowedOnFeature(Feature.CodedMainsReceiver, FeatureOperation.ConfigurationModify);
            }
        }

        private void ControlOutputChanged(object sender, EventArgs e)
        {
            // Copies the control's value unchanged; no validation is run from this view.
            this._viewModel.ControlOutput.Value = this._control.ControlOutput;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
