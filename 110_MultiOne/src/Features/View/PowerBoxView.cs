/*
 * Displays four power box values in one ZentevikPowerBoxControl that fills the view: serial
 * number, two commercial designations and software version. The constructor adds the control once
 * and fills it via PutValuesInView. Nothing is written back to the view model and no handlers are
 * attached, so DisposeControls has nothing to detach.
 */
using System.ComponentModel;
using System.Windows.Forms;
using FeaturePowerBox;
using LordeMex.Features;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Power box feature view.
    /// </summary>
    internal class PowerBoxView : ViewBase
    {
        private readonly PowerBoxViewModel _viewModel;
        private ZentevikPowerBoxControl _control;

        internal PowerBoxView(PowerBoxViewModel viewModel)
            : base(viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            return true;
        }

        protected override sealed void PutValuesInView()
        {
            // Only the values are passed to the control; the parameters' statuses and status
            // messages are not shown.
            if(_control != null)
            {
                _control.SetSerialNumber(_viewModel.SerialNumber.Value);
                _control.SetCommercialDesignation10Nc(_viewModel.CommercialDesignation10Nc.Value);
                _control.SetCommercialDesignationLlc(_viewModel.CommercialDesignationLlc.Value);
                _control.SetSwVersion(_viewModel.SwVersion.Value);
            }
        }

        private void AddControls()
        {
            // _control is null on the first call, so the control is created, added and filled just
            // once.
            if(!Controls.Contains(_control))
            {
                _control = new ZentevikPowerBoxControl {Dock = DockStyle.Fill, Name = "_zentevikPowerBoxControl"};
                Controls.Add(_control);
                PutValuesInView();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PowerBoxView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PowerBoxView";
            this.Size = new System.Drawing.Size(462, 232);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
