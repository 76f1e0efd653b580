/*
 * Edits DMX driver addressing: the DMX address, optional grouping with a size and an address, and,
 * when supported, a personality. The constructor creates the control once, hooks its three change
 * events and fills it with PutValuesInView. Address and personality edits are copied field by
 * field. A grouping change runs PutValuesInViewModel, which rebuilds the group values. The view
 * model has no separate grouping flag: grouping counts as off when GroupSize equals DisabledValue,
 * and _groupingEnabled caches that result on each pass.
 */
using System;
using System.Collections.Generic;
using FeatureDriverAddressing;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class DriverAddressingView : ViewBase
    {
        #region construction

        private readonly DriverAddressingViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;

        private ZentevikDriverAddressingControl _control;
        /// <summary>
        /// Mirrors whether grouping is on. It is recomputed from the view model in PutValuesInView
        /// and from the control in PutValuesInViewModel.
        /// </summary>
        private bool _groupingEnabled = false;

        internal DriverAddressingView(DriverAddressingViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;
            _privileges = privileges;

            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.DmxAddressChanged -= DriverAddressingControlOnDmxAddressChanged;
                _control.GroupingChanged -= DriverAddressingControlOnGroupingChanged;
                _control.PersonalityChanged -= DriverAddressingControlOnPersonalityChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            _control.SuspendEvents();

            _control.DmxAddress = _viewModel.DmxAddress.Value;
            // Example: if GroupSize holds DisabledValue, grouping shows as off, the size list is
            // replaced by DisabledDefaults, and both group fields show DisabledValue. Any other
            // size turns grouping on with the normal size list.
            _groupingEnabled = _viewModel.GroupSize.Value != _viewModel.DisabledValue;
            _control.GroupingEnabled = _groupingEnabled;

            if (_groupingEnabled)
            {
                // The size list is loaded before GroupSize is set, so the value is assigned
                // against the matching list.
                _control.InitializeGroupSize(DriverAddressingViewModelDefaults.GroupSize);
                _control.GroupSize = _viewModel.GroupSize.Value;
                _control.GroupAddress = _viewModel.GroupAddress.Value;
            }
            else
            {
                _control.InitializeGroupSize(DriverAddressingViewModelDefaults.DisabledDefaults);
                _control.GroupSize = _viewModel.DisabledValue;
                _control.GroupAddress = _viewModel.DisabledValue;
            }

            // Personality options are rebuilt from NrOfDmxPersonalities on each refresh, and only
            // when the view model has a personality.
            _control.HasPersonality = _viewModel.HasPersonality;
            if (_viewModel.HasPersonality)
            {
                _control.InitializePersonality(CreatePersonalityOptions());
                _control.Personality = _viewModel.Personality.Value;
            }

            _control.ResumeEvents();
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikDriverAddressingControl();
                Controls.Add(_control);
                _control.Dock = System.Windows.Forms.DockStyle.Fill;
                // The handlers are hooked before PutValuesInView, and that fill runs between
                // SuspendEvents and ResumeEvents on the control.
                _control.DmxAddressChanged += DriverAddressingControlOnDmxAddressChanged;
                _control.GroupingChanged += DriverAddressingControlOnGroupingChanged;
                _control.PersonalityChanged += DriverAddressingControlOnPersonalityChanged;
                PutValuesInView();
                InitializePrivileges();
            }
        }

        #endregion construction

        #region DriverAddressing contol events

        private void DriverAddressingControlOnDmxAddressChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.DmxAddress.Value = _control.DmxAddress;
        }

        private void DriverAddressingControlOnGroupingChanged(object sender, EventArgs eventArgs)
        {
            PutValuesInViewModel();
        }

        private void DriverAddressingControlOnPersonalityChanged(object sender, EventArgs eventArgs)
        {
            _viewModel.Personality.Value = _control.Personality;
        }

        #endregion DriverAddressing control events

        #region privileges

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.DriverAddressing,
                    FeatureOperation.ConfigurationModify);
            }
        }

        #endregion privileges

        #region PutValuesInViewModels

        private void PutValuesInViewModel()
        {
            if (_control == null)
            {
                return;
            }

            // The control decides the new grouping state, and the view model is then brought in
            // line with it.
            _groupingEnabled = _control.GroupingEnabled;

            if (!_groupingEnabled)
            {
                // Turning grouping off stores DisabledValue in both group fields and returns, so
                // personality is not copied on this path. Personality edits are copied by their
                // own handler.
                _viewModel.GroupSize.Value = _viewModel.DisabledValue;
                _viewModel.GroupAddress.Value = _viewModel.DisabledValue;
                return;
            }
            else
            {
                // If the view model already holds a real group size, the control's size and
                // address are copied. If it still holds DisabledValue, grouping has just been
                // switched on, so the view model's starting values are stored instead of what the
                // control shows.
                if (_viewModel.GroupSize.Value != _viewModel.DisabledValue)
                {
                    _viewModel.GroupSize.Value = _control.GroupSize;
                    _viewModel.GroupAddress.Value = _control.GroupAddress;
                }
                else
                {
                    _viewModel.GroupSize.Value = _viewModel.GroupSizeStartingValue;
                    _viewModel.GroupAddress.Value = _viewModel.GroupAddressStartingValue;
                }
            }

            if (_viewModel.HasPersonality)
            {
                _viewModel.Personality.Value = _control.Personality;
            }
        }

        #endregion PutValuesInViewModels

        private Dictionary<int, string> CreatePersonalityOptions()
        {
            var personalityOptions = new Dictionary<int, string>();

            // Keys run from 1 to NrOfDmxPersonalities. With 3, the keys are 1, 2 and 3, each label
            // formatted from ViewStrings.DriverAddressingPersonality with its number. A count
            // below 1 gives an empty dictionary.
            for (int i = 1; i <= _viewModel.NrOfDmxPersonalities; i++)
            {
                personalityOptions.Add(i, string.Format(ViewStrings.DriverAddressingPersonality, i));
            }

            return personalityOptions;
        }
        #region Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            AutoScroll = true;
            Name = "DriverAddressingView";
            Size = new System.Drawing.Size(378, 159);
            ResumeLayout(false);
        }

        #endregion
    }
}
