/*
 * Hosts a power-supply settings control inside a view and keeps it in step with its view model in
 * both directions. The constructor stores the view model and privilege adapter, applies base
 * layout, and then AddControls creates the hosted control once. AddControls fills it from the view
 * model, builds a check box for each optional setting the view model reports, applies edit
 * permissions and finally subscribes to the control's enabled-change event. PutValuesInView pushes
 * the enabled flag into the control, ZentevikFeatureEnableChanged sends it back, and
 * DisposeControls removes the generated controls and event links.
 */
using FeatureGenerics.ViewModel;
using FeatureSrPowerSupply;
using LordeMex.Features;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrivilegesWrapper;

namespace MultiOne.Features.View
{
    internal class SrPowerSupplyView : ViewBase
    {
        #region variables
        private readonly SrPowerSupplyViewModel _viewModel;
        private ZentevikSrPowerSupplyControl _control;
        private CustomControlGenerator _customControlGenerator;
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;
        #endregion

        #region constructor
        /// <summary>
        /// Both fields are assigned before AddControls runs, because PutValuesInView reads the view
        /// model and InitializePrivileges reads the privilege adapter.
        /// </summary>
        internal SrPowerSupplyView(SrPowerSupplyViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges) : base(viewModel)
        {
            this._viewModel = viewModel;
            _privileges = privileges;
            InitializeComponent();
            AddControls();
        }
        #endregion

        #region methods
        /// <summary>
        /// Does nothing if AddControls never created the control. Generator events are unhooked
        /// from the view model before the generated controls are disposed, and the handler is
        /// detached last. Returns true in every case.
        /// </summary>
        protected override bool DisposeControls()
        {
            if (_control != null)
            {
                _customControlGenerator.UnhookEvents(_viewModel);

                // ToList takes a snapshot, so removing children does not modify the collection
                // being enumerated.
                foreach (var control in _control.tlpDynamicItems.Controls.OfType<Control>().ToList())
                {
                    _control.tlpDynamicItems.Controls.Remove(control);
                    control.Dispose();
                }
                _control.tlpDynamicItems.Controls.Clear();

                _control.FeatureEnabledChanged -= ZentevikFeatureEnableChanged;
            }

            return true;
        }

        /// <summary>
        /// Returns early until AddControls has created the control. The enabled flag is copied
        /// while the view model's events are suspended.
        /// </summary>
        protected override sealed void PutValuesInView()
        {
            if (_control == null)
                return;

           this._viewModel.SuspendEvents();

            _control.FeatureEnabled = _viewModel.FeatureEnabled;

           this._viewModel.ResumeEvents();
        }
        #endregion

        #region private methods
        private void AddControls()
        {
            // Guards against adding a second hosted control when one is already in the view's
            // collection.
            if (!Controls.Contains(_control))
            {
                _customControlGenerator = new CustomControlGenerator();

                _control = new ZentevikSrPowerSupplyControl()
                {
                    BackColor = Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255))),
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Location = new System.Drawing.Point(0, 0),
                    Name = "_zentevikSrPowerSupplyControl"
                };

                Controls.Add(_control);
                // Runs before the handler is attached at the end, so a FeatureEnabledChanged
                // raised by this initial assignment does not reach ZentevikFeatureEnableChanged.
                PutValuesInView();

                UpdateFormatLayout();

                // Runs after the check boxes are generated, so the permission pass sees the
                // finished control tree.
                InitializePrivileges();

                _control.FeatureEnabledChanged += ZentevikFeatureEnableChanged;
            }
        }

        /// <summary>
        /// Rebuilds the dynamic table from scratch with its layout suspended. Old events are
        /// unhooked and old controls disposed, then rows reset to zero with a single 100 percent
        /// row style before generation. Hooking again after generation keeps the generator's event
        /// links matched to the current controls.
        /// </summary>
        private void UpdateFormatLayout()
        {
            _control.tlpDynamicItems.SuspendLayout();
            _customControlGenerator.UnhookEvents(_viewModel);

            foreach (var control in _control.tlpDynamicItems.Controls.OfType<Control>().ToList())
            {
                _control.tlpDynamicItems.Controls.Remove(control);
                control.Dispose();
            }
            _control.tlpDynamicItems.Controls.Clear();

            _control.tlpDynamicItems.RowStyles.Clear();
            _control.tlpDynamicItems.RowCount = 0;

            _control.tlpDynamicItems.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            _customControlGenerator.GenerateCustomControls(_control.tlpDynamicItems, GetContentFormat());
            _customControlGenerator.HookEvents(_viewModel);

            _control.tlpDynamicItems.ResumeLayout();
            _control.tlpDynamicItems.PerformLayout();
        }

        /// <summary>
        /// Adds one check box item per supported setting, in a fixed order: current select, auto
        /// disable, heartbeat, last gasp. For example, if only HasAutoDisable and HasLastGasp are
        /// true, the format holds two items in that order. Each item gets the property object, a
        /// value reader and a setter that writes to Value.
        /// </summary>
        private ControlContentFormat GetContentFormat()
        {
            var controlContentFormat = new ControlContentFormat(_viewModel);

            if (_viewModel.HasCurrentSelect)
            {
                controlContentFormat.Items.Add(new ControlContentItem<Boolean>(typeof(CheckBox), ViewStrings.SrPsuCurrentSelect,
                                                                               () => _viewModel.CurrentSelect,
                                                                               () => _viewModel.CurrentSelect.Value,
                                                                               value => _viewModel.CurrentSelect.Value = value));
            }

            if (_viewModel.HasAutoDisable)
            {
                controlContentFormat.Items.Add(new ControlContentItem<Boolean>(typeof(CheckBox), ViewStrings.SrPsuAutoDisable,
                                                                               () => _viewModel.AutoDisable,
                                                                               () => _viewModel.AutoDisable.Value,
                                                                               value => _viewModel.AutoDisable.Value = value));
            }

            if (_viewModel.HasHeartBeat)
            {
                controlContentFormat.Items.Add(new ControlContentItem<Boolean>(typeof(CheckBox), ViewStrings.SrPsuHeartbeat,
                                                                               () => _viewModel.HeartBeat,
                                                                               () => _viewModel.HeartBeat.Value,
                                                                               value => _viewModel.HeartBeat.Value = value));
            }

            if (_viewModel.HasLastGasp)
            {
                controlContentFormat.Items.Add(new ControlContentItem<Boolean>(typeof(CheckBox), ViewStrings.SrPsuLastGasp,
                                                                               () => _viewModel.LastGasp,
                                                                               () => _viewModel.LastGasp.Value,
                                                                               value => _viewModel.LastGasp.Value = value));
            }

            return controlContentFormat;
        }

        /// <summary>
        /// The same permission query is made for every direct child, so all of them are enabled or
        /// disabled together.
        /// </summary>
        private void InitializePrivileges()
        {
            if (_control != null)
            {
                foreach (Control c in _control.Controls)
                {
                    c.Enabled = _privileges.OperationAllowedOnFeature(Feature.SrPowerSupply, FeatureOperation.ConfigurationModify);
                }
            }
        }

        /// <summary>
        /// Sets font-based scaling, margins and a default size of 200 by 185 for the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "SrPowerSupplyView";
            this.Size = new System.Drawing.Size(200, 185);
            this.ResumeLayout(false);
        }
        #endregion

        #region events
        /// <summary>
        /// Carries a change made in the control back to the view model, the reverse of
        /// PutValuesInView.
        /// </summary>
        private void ZentevikFeatureEnableChanged(object sender, EventArgs e)
        {
            _viewModel.FeatureEnabled = _control.FeatureEnabled;
        }
        #endregion
    }
}
