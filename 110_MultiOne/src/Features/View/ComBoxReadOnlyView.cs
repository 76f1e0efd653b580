/*
 * Displays read-only ComBox data (CTC id, commercial designations and software and modem versions)
 * in one docked control. Values go only from the view model into the control through
 * PutValuesInView. Nothing is written back, so DisposeControls has no handlers to detach.
 */
using System.Drawing;
using FeatureComBox;
using LordeMex.Features;

namespace MultiOne.Features.View
{
    internal class ComBoxReadOnlyView : ViewBase
    {
        private readonly ComBoxReadOnlyViewModel _viewModel;
        private ZentevikComBoxReadOnlyControl _control;

        internal ComBoxReadOnlyView(ComBoxReadOnlyViewModel viewModel)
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

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // Each setter receives only the Value of the matching view model item; unlike the
                // editable ComBox view, no status or status message is shown.
                _control.SetCtcId(_viewModel.CtcId.Value);
                _control.SetCommercialDesignation10Nc(_viewModel.CommercialDesignation10Nc.Value);
                _control.SetCommercialDesignationLlc(_viewModel.CommercialDesignationLlc.Value);
                _control.SetSwVersion(_viewModel.SwVersion.Value);
                _control.SetModemHwSwVersion(_viewModel.ModemHwSwVersion.Value);
            }
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikComBoxReadOnlyControl {
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Location = new Point(0, 0),
                    Name = "zentevikComBoxReadOnlyControl",
                    Size = new Size(462, 232),
                    TabIndex = 0
                };

                Controls.Add(_control);
                // Fills the control right after it is added, so it does not stay empty until the
                // next refresh.
                PutValuesInView();
            }
        }

        private void ViewModelOnViewModelReplaced(object sender, System.EventArgs eventArgs)
        {
            PutValuesInView();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ComBoxReadOnlyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ComBoxReadOnlyView";
            this.Size = new System.Drawing.Size(462, 232);
            this.ResumeLayout(false);
        }
    }
}
