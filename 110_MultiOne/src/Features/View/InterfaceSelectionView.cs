/*
 * Hosts a ZentevikInterfaceSelectionControl bound to an InterfaceSelectionViewModel. The control
 * shows which dimming interfaces are available, the selected interface and the selected dimming
 * curve, each with its status border and message. The control is created and filled once from the
 * view model, and configuration is gated by privilege. Two control events then each write one
 * selection back to the view model. The view subscribes to no view model events, so later model
 * changes reach the control only when PutValuesInView is called again.
 */
using System;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeatureInterfaceSelection;
using LordeMex.Features;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal partial class InterfaceSelectionView : ViewBase
    {
        private readonly InterfaceSelectionViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikInterfaceSelectionControl _control;
        /// <summary>
        /// Fields are assigned before AddControls because filling the control and checking
        /// privileges read them.
        /// </summary>
        internal InterfaceSelectionView(InterfaceSelectionViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            // This view subscribes to no view model event, so only the two control handlers need
            // removing.
            if (_control!=null)
            {
                _control.InterFacesSelectionChanged -= InterFacesSelectionChanged;
                _control.InterFacesDimmingCurveChanged -= InterFacesDimmingCurveChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control!=null)
            {
                // The availability flags are assigned before the selected interface id, so the
                // selection is set after the control has been told which interfaces exist.
                _control.HasAmpDim = _viewModel.HasAmpDim;
                _control.Has1To10V = _viewModel.Has1To10V;
                _control.HasLineSwitch = _viewModel.HasLineSwitch;
                _control.SelectedDimInterfaceId = _viewModel.SelectedInterface.Value;
                _control.SelectedDimInterfaceStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SelectedInterface.Status);
                _control.SelectedDimInterfaceIdStatusMessage = _viewModel.SelectedInterface.StatusMessage;
                _control.SelectedDimmingCurve = _viewModel.SelectedDimmingCurve.Value;
                _control.SelectedDimmingCurveStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.SelectedDimmingCurve.Status);
                _control.SelectedDimmingCurveStatusMessage = _viewModel.SelectedDimmingCurve.StatusMessage;
            }
        }

        void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikInterfaceSelectionControl();
                Controls.Add(_control);
                _control.Dock = DockStyle.Fill;
            
                PutValuesInView();
                InitializePrivileges();

                // Handlers are attached after the initial fill, so events raised while the control
                // is being filled do not write back into the view model.
                _control.InterFacesSelectionChanged += InterFacesSelectionChanged;
                _control.InterFacesDimmingCurveChanged += InterFacesDimmingCurveChanged;
            }
        }

        #region User feature value changed events (GUI -> ViewModel)
        void InterFacesDimmingCurveChanged(object sender, EventArgs e)
        {
            // Each handler writes only its own parameter, so a curve change leaves the selected
            // interface untouched, and a selection change leaves the curve untouched.
            _viewModel.SelectedDimmingCurve.Value = _control.SelectedDimmingCurve;
        }

        void InterFacesSelectionChanged(object sender, EventArgs e)
        {
            _viewModel.SelectedInterface.Value = _control.SelectedDimInterfaceId;
        }
        #endregion User feature value changed events (GUI -> ViewModel)


        void InitializePrivileges()
        {
            if (_control!=null)
            {
                // Only the configuration privilege is applied; unlike the EOL and Emergency views,
                // no enabling privilege is set.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.InterfaceSelection, FeatureOperation.ConfigurationModify);
            }
        }
    }
}
