/*
 * Shows the adjustable startup time value in one ZentevikSingleSliderControl and writes slider
 * changes back to the view model's AstValue. The constructor builds the control, sets its range
 * and unit, fills it, applies privileges, and only then attaches the ValueChanged handler. Unlike
 * the other views here, no view model event is subscribed.
 */
using System;
using System.Windows.Forms;
using FeatureStartFadeUpTime;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    /// <summary>
    ///     The view to display the Adjustable Startup Time settings.
    /// </summary>
    internal class AdjustableStartupTimeView : ViewBase
    {
        private readonly AdjustableStartupTimeViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        /// <summary>
        /// Created in AddControls; null before that, which PutValuesInView checks.
        /// </summary>
        private ZentevikSingleSliderControl _control;

        internal AdjustableStartupTimeView(AdjustableStartupTimeViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;

            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Detaches the only handler attached in AddControls and always allows disposal.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ValueChanged -= ValuesChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Only the value, its status and its message are pushed; range and unit are set once
            // in AddControls.
            _control.Value = _viewModel.AstValue.Value;
            _control.ValueStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.AstValue.Status);
            _control.ValueStatusMessage = _viewModel.AstValue.StatusMessage;
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                // HasEnabled comes from the view model, so the control's enabled option depends on
                // the device feature.
                _control = new ZentevikSingleSliderControl { Dock = DockStyle.Fill, HasEnabled = _viewModel.HasEnabled};
                _control.MinValue = _viewModel.AstValue.Min;
                _control.MaxValue = _viewModel.AstValue.Max;
                // An AstUnit of 0 gives "ms"; any other value gives "s".
                _control.Unit = _viewModel.AstUnit == 0 ? "ms" : "s";
                Controls.Add(_control);
                PutValuesInView();
                InitializePrivileges();
                // Attached after the initial fill, so any ValueChanged raised while filling finds
                // no handler and does not write back to AstValue.
                _control.ValueChanged += ValuesChanged;
            }
        }
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // EnablingAllowed is set even though this view handles no enabled-state event.
                _control.EnablingAllowed =
                    _privileges.OperationAllowedOnFeature(Feature.Ast, FeatureOperation.EnabledModify);
                _control.ConfiguringAllowed =
                    _privileges.OperationAllowedOnFeature(Feature.Ast, FeatureOperation.ConfigurationModify);
            }
        }

        private void ValuesChanged(object sender, EventArgs e)
        {
            // Writes the slider value straight into AstValue; the view does no range check itself.
            _viewModel.AstValue.Value = _control.Value;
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
            // AdjustableStartupTimeView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "AdjustableStartupTimeView";
            this.Size = new System.Drawing.Size(701, 82);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
