/*
 * Hosts a ZentevikLampSelectionControl that shows the lamp types from a LampSelectionViewModel and
 * the selected index. The control is created once, filled from the view model and gated by the
 * configuration privilege before its SelectionChanged event is handled. A selection made in the
 * control is written back as SelectedLampIndex.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeatureLampSelection;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    partial class LampSelectionView : ViewBase
    {
        private readonly LampSelectionViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikLampSelectionControl _control;

        internal LampSelectionView(LampSelectionViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _privileges = privileges;
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control!=null)
            {
                _control.SelectionChanged -= SelectionChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control!=null)
            {
                // Each selectable lamp parameter contributes its Type in list order, so position i
                // in the control lines up with lamp index i in the view model.
                var values = _viewModel.SelectableLamps.Parameters.Select(ls => ls.Type).ToList();
                // The list is assigned before SelectedIndex so the index refers to the new
                // entries.
                _control.Values = values;
                _control.SelectedIndex = _viewModel.SelectedLampIndex.Value;

                // statusMessage starts null and is passed by ref for GetCombinedStatus to set; the
                // border status combines the selected index and the lamp list.
                string statusMessage = null;
                ParameterStatus status = ViewModelUtility.GetCombinedStatus(
                    new System.Collections.Generic.List<Parameter> { _viewModel.SelectedLampIndex, _viewModel.SelectableLamps }, ref statusMessage);
                _control.SelectedIndexStatus = ViewUtility.ParameterStatusToBorderStatus(status);
                _control.SelectedIndexStatusMessage = statusMessage;
            }
        }

        void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                // SelectedIndex -1 is only a starting value; PutValuesInView replaces it right
                // after the control is added.
                _control = new ZentevikLampSelectionControl
                             {
                                 Dock = DockStyle.Fill,
                                 Location = new System.Drawing.Point(0, 0),
                                 Name = "_zentevikLampSelectionControl",
                                 SelectedIndex = -1,
                                 Size = new System.Drawing.Size(345, 29),
                                 TabIndex = 0
                             };
                Controls.Add(_control);
        
                PutValuesInView();
                InitializePrivileges();

                // Subscribing last keeps the initial fill from firing SelectionChanged into the
                // view model.
                _control.SelectionChanged += SelectionChanged;
            }
        }

        void InitializePrivileges()
        {
            if (_control!=null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.LampSelection, FeatureOperation.ConfigurationModify);
            }
        }

        void SelectionChanged(object sender, EventArgs e)
        {
            // Only the index is written back; the lamp list flows one way, from the view model to
            // the control.
            _viewModel.SelectedLampIndex.Value = _control.SelectedIndex;
        }
    }
}
