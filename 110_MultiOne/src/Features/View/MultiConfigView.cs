/*
 * Shows and edits a configuration mode through a selection control bound to its view model.
 * AddControls builds the control once and offers only those modes whose view-model flag parses to
 * 1. It then loads the current mode, its status and message, and applies the configuration
 * privilege. Selections in the control are written to ConfigurationMode.Value. Property changes
 * from the view model are handed to Threading.ExecuteAction, and a ConfigurationMode change
 * re-reads the control's state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using FeatureMultiConfigMode;
using LordeMex.Features;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class MultiConfigView : ViewBase
    {
        private readonly MultiConfigModeViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikMultiConfigModeControl _control;

        internal MultiConfigView(MultiConfigModeViewModel viewModel, IPrivilegesAdapter privileges)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        /// <summary>
        /// Removes the only handler this view attaches to the control; returning true reports the
        /// disposal as complete.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.ChangedConfigMode -= ControlOnChangedConfigMode;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            if (_control == null)
            {
                return;
            }

            // UpdateComboBoxes runs between SuspentEvents and ResumeEvents, the same pairing used
            // in AddControls and UpdateOnPropertyChanged.
            _control.SuspentEvents();
            UpdateComboBoxes();
            _control.ResumeEvents();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes that arrive before the view is created are dropped; the initial state comes
            // from PutValuesInView during AddControls instead.
            if (Created)
            {
                Threading.ExecuteAction(() => UpdateOnPropertyChanged(e), this);
            }
        }

        private void AddControls()
        {
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikMultiConfigModeControl
                {
                    Dock = DockStyle.Top
                };

                _control.ChangedConfigMode += ControlOnChangedConfigMode;
                Controls.Add(_control);
                _control.SuspentEvents();

                // Keys are the mode numbers 0 to 8 and match the bracketed number in each label,
                // and modes whose flag isn't 1 are left out, so keys can have gaps; for example,
                // if only TwoOf207 and OneOf209TC are 1, the list holds keys 1 and 4.
                var comboxTypeList = new Dictionary<byte, string>();

                // Each flag is turned into text and parsed, so any value whose ToString gives an
                // integer works; text that isn't an integer makes int.Parse throw.
                if (int.Parse(_viewModel.OneOf207.ToString()) == 1)
                {
                    comboxTypeList.Add(0, "[0]: 1 x 207");
                }

                if (int.Parse(_viewModel.TwoOf207.ToString()) == 1)
                {
                    comboxTypeList.Add(1, "[1]: 2 x 207");
                }

                if (int.Parse(_viewModel.ThreeOf207.ToString()) == 1)
                {
                    comboxTypeList.Add(2, "[2]: 3 x 207");
                }

                if (int.Parse(_viewModel.FourOf207.ToString()) == 1)
                {
                    comboxTypeList.Add(3, "[3]: 4 x 207");
                }

                if (int.Parse(_viewModel.OneOf209TC.ToString()) == 1)
                {
                    comboxTypeList.Add(4, "[4]: 1 x 209(TC)");
                }

                if (int.Parse(_viewModel.TwoOf209TC.ToString()) == 1)
                {
                    comboxTypeList.Add(5, "[5]: 2 x 209(TC)");
                }

                if (int.Parse(_viewModel.OneOf209RGBWAF.ToString()) == 1)
                {
                    comboxTypeList.Add(6, "[6]: 1 x 209(RGBWAF)");
                }

                if (int.Parse(_viewModel.OneOf209RGBWAFPlusXY.ToString()) == 1)
                {
                    comboxTypeList.Add(7, "[7]: 1 x 209(RGBWAF + xy)");
                }

                if (int.Parse(_viewModel.OneOf207PlusOneOf209TC.ToString()) == 1)
                {
                    comboxTypeList.Add(8, "[8]: 1 x 207 + 1 x 209(Tc)");
                }

                // The offered list and the current mode are passed both before and after
                // ConfigurationMode is assigned.
                _control.DimmingCurveConfigurations(comboxTypeList, _viewModel.ConfigurationMode.Value);
                _control.ConfigurationMode = _viewModel.ConfigurationMode.Value;
                _control.DimmingCurveConfigurations(comboxTypeList, _viewModel.ConfigurationMode.Value);
                _control.ResumeEvents();

                // Events are resumed first, and PutValuesInView then suspends and resumes them
                // again around its own update.
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void InitializePrivileges()
        {
            if (_control == null)
            {
                return;
            }

            // Only ConfigurationModify on Feature.MultiConfigMode is checked, since this view has
            // no enabling switch.
            _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                Feature.MultiConfigMode,
                FeatureOperation.ConfigurationModify);
        }

        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // SetUpdateState brackets the refresh, and InvokeViewUpdateCompleted is raised for
            // every property change, even one that leaves the control untouched.
            SetUpdateState(true);

            _control.SuspentEvents();

            // Only a ConfigurationMode change refreshes the control; other property names pass
            // straight through to the completion signal.
            if (e.PropertyName == FeatureSet.MultiConfigMode.ConfigurationMode)
            {
                UpdateComboBoxes();
            }

            _control.ResumeEvents();

            SetUpdateState(false);
            InvokeViewUpdateCompleted();
        }

        /// <summary>
        /// Shared by PutValuesInView and UpdateOnPropertyChanged, and both callers suspend the
        /// control's events around it.
        /// </summary>
        private void UpdateComboBoxes()
        {
            _control.ConfigurationMode = _viewModel.ConfigurationMode.Value;
            _control.ConfigModeStatus = _viewModel.ConfigurationMode.Status.ParameterStatusToBorderStatus();
            _control.ConfigModeStatusMessage = _viewModel.ConfigurationMode.StatusMessage;
        }

        /// <summary>
        /// Copies the mode the user picked into the view-model parameter.
        /// </summary>
        private void ControlOnChangedConfigMode(object sender, EventArgs args)
        {
            _viewModel.ConfigurationMode.Value = _control.ConfigurationMode;
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout are each called twice, so their counts stay balanced.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            SuspendLayout();
            //
            // MultiConfigView
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            Margin = new Padding(0);
            Name = "MultiConfigView";
            Size = new System.Drawing.Size(109, 74);
            ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
