/*
 * Shows the auxiliary supply voltage of a feature as a choice from a list and keeps it in step
 * with the view model. The constructor stores its inputs and calls AddControls. AddControls
 * creates the top-docked control once, hooks its change event, loads the voltage list, copies in
 * the current value and status, and applies the configuration privilege. A change to the view
 * model's AuxSupplyVoltage property refreshes the control, and a change made in the control writes
 * its value back to the view model.
 */
using FeatureAuxPowerSupply;
using FeatureGenerics.ViewModel;
using LordeMex.Features;
using PrivilegesWrapper;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Utility;
using Threading = Utility.Threading;

namespace MultiOne.Features.View
{
    /// <summary>
    /// Control to display aux power supply feature
    /// </summary>
    internal class AuxPowerSupplyView : ViewBase
    {
        #region Properties

        private readonly AuxPowerSupplyViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;        
        /// <summary>
        /// Not readonly because AddControls creates it after construction; it is null until then.
        /// </summary>
        private ZentevikAuxPowerSupplyControl _control;

        #endregion

        #region Constructor

        /// <summary>
        /// Construct aux power supply view
        /// </summary>
        /// <param name="viewModel">View Model</param>
        /// <param name="privileges">Privileges</param>
        internal AuxPowerSupplyView(AuxPowerSupplyViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            // Both fields are assigned before AddControls, because Init and InitializePrivileges
            // read them.
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        #endregion

        #region Overridden Methods
        /// <inheritdoc />
        protected override bool DisposeControls()
        {
            // Detaches the change handler that AddControls attached.
            if (_control != null)
            {
                _control.ChangedAuxSupplyVoltage -= ControlOnChangedAuxSupplyVoltage;
            }

            return true;
        }

        /// <inheritdoc />
        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // Control events are paused so that refreshing the voltage does not fire
            // ChangedAuxSupplyVoltage back into the view model.
            _control.SuspendEvent();
            UpdateAuxSupplyVoltage();
            _control.ResumeEvents();
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Created)
            {
                Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
            }
        }
        #endregion

        #region Events
        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Only AuxSupplyVoltage is handled; any other property name is ignored without
            // touching the update state.
            if (e.PropertyName == FeatureSet.AuxPowerSupply.AuxSupplyVoltage)
            {
                SetUpdateState(true);

                _control.SuspendEvent();
                UpdateAuxSupplyVoltage();
                _control.ResumeEvents();

                SetUpdateState(false);
                InvokeViewUpdateCompleted();
            }
        }
        #endregion

        #region Private methods

        private void AddControls()
        {
            // If the control is already a child, the method returns, so a repeated call adds no
            // second control and no second handler.
            if (Controls.Contains(_control))
            {
                return;
            }

            _control = new ZentevikAuxPowerSupplyControl
            {
                Dock = DockStyle.Top
            };
            _control.ChangedAuxSupplyVoltage += ControlOnChangedAuxSupplyVoltage;
            Controls.Add(_control);

            // The voltage list is loaded first, then the current value, and then the privileges.
            Init();
            PutValuesInView();
            InitializePrivileges();
        }

        /// <summary>
        /// Initialize the control
        /// </summary>
        private void Init()
        {
            if (_control == null)
            {
                return;
            }

            _control.SuspendEvent();
            // ToList hands the control a new list built from the view model's sequence.
            _control.AuxSupplyVoltageList = _viewModel.AuxSupplyVoltageList.ToList();
            _control.ResumeEvents();
        }

        private void UpdateAuxSupplyVoltage()
        {
            // Status and message are set before the value itself.
            _control.AuxSupplyVoltageStatus = _viewModel.AuxSupplyVoltage.Status.ParameterStatusToBorderStatus();
            _control.AuxSupplyVoltageStatusMessage = _viewModel.AuxSupplyVoltage.StatusMessage;
            _control.AuxSupplyVoltage = _viewModel.AuxSupplyVoltage.Value;
        }

        /// <summary>
        /// Initialize privileges
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }


            // Only the configuration privilege is applied; this control has no enable toggle to
            // restrict.
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(Feature.AuxPowerSupply, FeatureOperation.ConfigurationModify);
        }

        private void ControlOnChangedAuxSupplyVoltage(object sender, EventArgs e)
        {
            // Copies the voltage chosen in the control into the view model's parameter.
            _viewModel.AuxSupplyVoltage.Value = _control.AuxSupplyVoltage;
        }

        #endregion

        /// <summary>
        /// Designer layout: font-based autoscaling with no fixed size set.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AuxPowerSupplyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AuxPowerSupplyView";
            this.ResumeLayout(false);
        }
    }
}
