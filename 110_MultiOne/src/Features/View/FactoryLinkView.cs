/*
 * Shows a list of luminaires from a FactoryLinkViewModel in a ZentevikFactoryLinkControl, and
 * copies the selected luminaire's name and version back into the view model. The constructor
 * builds the control once, fills its list, pushes the view-model state into it and then applies
 * the FactoryLink configuration privilege. A user's selection reaches LuminaireSelectionChanged,
 * which remembers the index in _index. PutValuesInView works the other way, from the view model to
 * the control.
 */
using LordeMex;
using LordeMex.Features;
using System;
using System.Linq;
using static FeatureEcoFactoryLink.FactoryLinkViewModel;
using FeatureGenerics.ViewModel;
using System.Drawing;
using FeatureEcoFactoryLink;
using System.Windows.Forms;
using PrivilegesWrapper;
using Utility;

namespace MultiOne.Features.View
{
    internal class FactoryLinkView : ViewBase
    {
        #region Private members

        private readonly FactoryLinkViewModel _viewModel;
        private readonly IPrivilegesAdapter _privileges;
        private ZentevikFactoryLinkControl _control;
        /// <summary>
        /// Last index chosen by the user. It starts at 0, and PutValuesInView uses it when the
        /// control has no selection.
        /// </summary>
        private int _index = 0;

        #endregion Private members

        #region Constructor / destructor

        internal FactoryLinkView(FactoryLinkViewModel viewModel, IPrivilegesAdapter privileges) : base(viewModel)
        {
            _viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }

        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _control.SelectionChanged -= LuminaireSelectionChanged;
            }

            return true;
        }

        #endregion Constructor / destructor

        #region Protected methods

        protected sealed override void PutValuesInView()
        {
            if (_control != null)
            {
                // The control updates below run between SuspendEvents and ResumeEvents, so
                // ResumeEvents must stay after the last assignment.
                _control.SuspendEvents();

                if (_control.SelectedIndex < 0)
                {
                    _control.SelectedIndex = _index;
                }

                _control.SelectedIndex = _viewModel.GetSelectedLuminaireIndex();
                _control.LuminaireStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Luminaire.Status);
                _control.LuminaireStatusMessage = _viewModel.Luminaire.StatusMessage;

                Threading.ExecuteAction(() =>
                {
                    _control.SetDataFailure(_viewModel.DataFailure);
                }, _control);

                _control.ResumeEvents();
            }
        }

        #endregion Protected methods

        #region Private methods

        private void AddControls()
        {
            // On the first call _control is null, so Controls does not contain it and the control
            // is built and filled.
            if (!Controls.Contains(_control))
            {
                _control = new ZentevikFactoryLinkControl
                {
                    ConfiguringAllowed = true,
                    Location = new Point(0, 0),
                    LuminaireStatus = BorderStatus.BORDERSTATUS_UNKNOWN,
                    LuminaireStatusMessage = null,
                    Name = "_zentevikFactoryLinkControl",
                    SelectedIndex = -1,
                    Size = new Size(500, 100),
                    TabIndex = 0,
                    Dock = DockStyle.Fill
                };

                Controls.Add(_control);
                // This is subscribed before Init, so the SelectedIndex = 0 set there reaches
                // LuminaireSelectionChanged if the control raises the event for changes made in
                // code.
                _control.SelectionChanged += LuminaireSelectionChanged;

                // Init runs before PutValuesInView so that the list exists before an index is
                // selected in it.
                Init();
                PutValuesInView();
                InitializePrivileges();
            }
        }

        private void Init()
        {
            if (_control != null)
            {
                // Each (name, version) pair becomes one entry joined by a space, e.g. ("Lamp",
                // "2") gives "Lamp 2".
                _control.Luminaires = _viewModel.Luminaires.Select(x => $"{x.Item1} {x.Item2}").ToList();
                _control.SelectedIndex = 0;
                _control.SetDataFailure(_viewModel.DataFailure);
            }
        }

        private void LuminaireSelectionChanged(object sender, EventArgs e)
        {
            // The stored index lets a later PutValuesInView restore the selection when the
            // control's SelectedIndex is negative.
            _index = _control.SelectedIndex;
            Tuple<string, string> luminaire = _viewModel.GetLuminaireVersionByIndex(_index);

            _viewModel.Luminaire.Value = luminaire.Item1;
            _viewModel.LuminaireVersion.Value = luminaire.Item2;
        }

        private void InitializePrivileges()
        {
            if (_control != null)
            {
                // This replaces the ConfiguringAllowed = true that was set when the control was
                // created.
                _control.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(
                    Feature.FactoryLink,
                    FeatureOperation.ConfigurationModify);
            }
        }

        /// <summary>
        /// Layout is suspended while the view's own size and scaling are set. ResumeLayout(false)
        /// then resumes it without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Name = "FactoryLinkView";
            Size = new Size(503, 103);
            ResumeLayout(false);
        }

        #endregion Private methods
    }
}
