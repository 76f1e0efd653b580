/*
 * Shows the selected dimming interface and, when any override interfaces are enabled, lists those
 * overrides and stacks their summary controls below it. The constructor first fills a fixed table
 * of long name, feature id and row height, then builds the controls and renders once. Callers then
 * register each interface's summary control by long name through the public AddInterfaceSummary,
 * and every registration triggers a re-render. A render clears the panel, adds the selected
 * interface's summary and then each enabled override's summary, and sets Height to a fixed base
 * plus the summed row heights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FeatureControlsInterfaceSelection;
using FeatureGenerics.ViewModel;
using Utility;

namespace MultiOne.Forms.Summary.Views
{
    internal partial class ControlsInterfaceSelectionSummary : SummaryBase
    {
        #region Private constants

        /// <summary>
        /// Base height under the stacked summaries. For example, a selected interface of height 400
        /// with one override of height 165 gives 75 + 565 = 640.
        /// </summary>
        private const int MINIMUM_HEIGHT = 75;

        #endregion Private constants

        #region Private readonly fields

        /// <summary>
        /// Supplies the selected index, the available interfaces, and the parallel override-id and
        /// override-enabled lists.
        /// </summary>
        private readonly ControlsInterfaceSelectionViewModel _viewModel;

        /// <summary>
        /// Keyed by feature id, although callers register by long name. Dictionary.Add throws if
        /// the same interface is registered twice.
        /// </summary>
        private readonly Dictionary<string, UserControl> _interfaceSummaries = new Dictionary<string, UserControl>();
        /// <summary>
        /// Each entry holds the long name (Item1), the feature id (Item2) and the height in pixels
        /// its summary adds (Item3).
        /// </summary>
        private readonly List<Tuple<string, string, int>> _interfacesAndKeys = new List<Tuple<string, string, int>>();

        #endregion Private readonly fields

        #region Private fields

        /// <summary>
        /// Running total of the heights of the summaries added during the current render.
        /// </summary>
        private int _currentSummariesHeight;

        #endregion Private fields

        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlsInterfaceSelectionSummary"/> class.
        /// </summary>
        /// <param name="viewModel"></param>
        internal ControlsInterfaceSelectionSummary(ControlsInterfaceSelectionViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;

            // The table must be filled before InitValues, because every lookup goes through it. At
            // construction no summaries are registered yet, so only the label text is set.
            InitInterfacesAndKeys();
            CreateControl();
            InitValues();
        }

        #endregion Internal constructors

        #region Public methods

        /// <summary>
        /// Registers the summary of an interface and refreshes the view
        /// </summary>
        /// <param name="featureName"></param>
        /// <param name="summary"></param>
        public void AddInterfaceSummary(string featureName, UserControl summary)
        {
            CheckDisposedStatus();
            // A name missing from the table is ignored, but the view is still re-rendered.
            if (_interfacesAndKeys.Any(x => x.Item1 == featureName))
            {
                _interfaceSummaries.Add(_interfacesAndKeys.First(x => x.Item1 == featureName).Item2, summary);
            }
            InitValues();
        }

        #endregion Public methods

        #region Protected methods
        protected sealed override void InitValues()
        {
            // A negative index means nothing is selected; the label and panel then keep whatever
            // they last showed.
            if (_viewModel.SelectedInterface.Value >= 0)
            {
                interfaceLabel.Text = _viewModel.SelectedInterfaceText;
                InitSelectedInterfaceView(_viewModel.AvailableInterfaces.Parameters[_viewModel.SelectedInterface.Value].Value);
            }
        }
        #endregion Protected methods

        #region Private methods
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InitSelectedInterfaceView(string featureId)
        {
            // Reset on each render so heights from earlier renders are not added again.
            _currentSummariesHeight = 0;
            interfacePanel.Controls.Clear();

            overridenDescriptionLabel.Visible = false;
            overridenLabel.Visible = false;

            AddInterfaceSummary(featureId);

            if (_viewModel.OverrideInterfacesEnabled.Parameters.Any(i => i.Value == true))
            {
                List<string> enabledOverridenInterfaces = new List<string>();
                for (int index = 0; index < _viewModel.OverrideInterfacesEnabled.Parameters.Count; index++)
                {
                    if (_viewModel.OverrideInterfacesEnabled.Parameters[index].Value)
                    {
                        // Reads the override id at the same position as its enabled flag, so the
                        // two lists are treated as parallel.
                        enabledOverridenInterfaces.Add(_viewModel.OverrideInterfaces.Parameters[index].Value);
                    }
                }

                // Falls back to the raw feature id when no long name is found.
                overridenDescriptionLabel.Text = string.Join(", ", enabledOverridenInterfaces.Select(s => FeatureSet.GetLongNameByFeatureId(s) ?? s).ToArray());
                overridenDescriptionLabel.Visible = true;
                overridenLabel.Visible = true;

                foreach (Parameter<bool> overridenInterfaceEnabled in _viewModel.OverrideInterfacesEnabled.Parameters)
                {
                    string interfaceName = _viewModel.OverrideInterfaces.Parameters[_viewModel.OverrideInterfacesEnabled.Parameters.IndexOf(overridenInterfaceEnabled)].Value;
                    // An enabled override missing from the table is still named in the label but
                    // gets no summary control.
                    if (overridenInterfaceEnabled.Value && _interfacesAndKeys.Any(x => x.Item2 == interfaceName))
                    {
                        AddInterfaceSummary(interfaceName);
                    }
                }
            }
        }

        private void AddInterfaceSummary(string featureId)
        {
            // A summary not yet registered is skipped and adds no height; a later
            // AddInterfaceSummary call re-renders it in.
            if (_interfaceSummaries.ContainsKey(featureId))
            {
                var summary = _interfaceSummaries[featureId];
                // Adds the row height of the table entry whose feature id matches.
                _currentSummariesHeight += _interfacesAndKeys.First(x => x.Item2 == featureId).Item3;
                interfacePanel.Controls.Add(summary);
                summary.Dock = DockStyle.Fill;
                Height = MINIMUM_HEIGHT + _currentSummariesHeight;
            }
        }

        private void InitInterfacesAndKeys()
        {
            // The third value is the height in pixels this interface's summary adds to the
            // control.
            _interfacesAndKeys.Add(new Tuple<string, string, int>(FeatureSet.Dynadim.LongName, FeatureSet.Dynadim.FeatureId, 400));
            _interfacesAndKeys.Add(new Tuple<string, string, int>(FeatureSet.DynadimmerDualChannel.LongName, FeatureSet.DynadimmerDualChannel.FeatureId, 400));
            _interfacesAndKeys.Add(new Tuple<string, string, int>(FeatureSet.LineSwitch.LongName, FeatureSet.LineSwitch.FeatureId, 165));
            _interfacesAndKeys.Add(new Tuple<string, string, int>(FeatureSet.AmpDim.LongName, FeatureSet.AmpDim.FeatureId, 400));
            _interfacesAndKeys.Add(new Tuple<string, string, int>(FeatureSet.MinDimLevelOneToTenVolt.LongName, FeatureSet.MinDimLevelOneToTenVolt.FeatureId, 55));
            _interfacesAndKeys.Add(new Tuple<string, string, int>(FeatureSet.CodedMains.LongName, FeatureSet.CodedMains.FeatureId, 250));
        }
        #endregion Private methods
    }

    // Designer functions
    internal partial class ControlsInterfaceSelectionSummary
    {
        private LordeMex.ZentevikGroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private LordeMex.ZentevikLabel label1;
        private TableLayoutPanel tableLayoutPanel3;
        private LordeMex.ZentevikLabel overridenLabel;
        private TableLayoutPanel interfacePanel;
        private LordeMex.ZentevikLabel overridenDescriptionLabel;
        private LordeMex.ZentevikLabel interfaceLabel;

        private void InitializeComponent()
        {
            groupBox1 = new LordeMex.ZentevikGroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            interfacePanel = new TableLayoutPanel();
            overridenLabel = new LordeMex.ZentevikLabel();
            overridenDescriptionLabel = new LordeMex.ZentevikLabel();
            label1 = new LordeMex.ZentevikLabel();
            interfaceLabel = new LordeMex.ZentevikLabel();
            tableLayoutPanel3 = new TableLayoutPanel();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.AutoSize = true;
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Margin = new Padding(0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(402, 150);
            groupBox1.WidgetStatus = LordeMex.BorderStatus.EvaluationDisabled;
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Dimming Interface";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 396F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(396, 131);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 145F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(interfacePanel, 0, 3);
            tableLayoutPanel2.SetColumnSpan(interfacePanel, 2);
            tableLayoutPanel2.Controls.Add(overridenLabel, 0, 2);
            tableLayoutPanel2.Controls.Add(overridenDescriptionLabel, 1, 2);
            tableLayoutPanel2.Controls.Add(label1, 0, 1);
            tableLayoutPanel2.Controls.Add(interfaceLabel, 1, 1);
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 4;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(390, 125);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // interfacePanel
            // 
            interfacePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 391F));
            interfacePanel.Dock = DockStyle.Fill;
            interfacePanel.Location = new System.Drawing.Point(0, 48);
            interfacePanel.Margin = new Padding(0);
            interfacePanel.Name = "interfacePanel";
            interfacePanel.Size = new System.Drawing.Size(390, 77);
            interfacePanel.TabIndex = 5;
            // 
            // overridenLabel
            // 
            overridenLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            overridenLabel.Dock = DockStyle.Fill;
            overridenLabel.Font = new System.Drawing.Font("Verdana", 8F);
            overridenLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            overridenLabel.Location = new System.Drawing.Point(3, 28);
            overridenLabel.Name = "overridenLabel";
            overridenLabel.Size = new System.Drawing.Size(139, 20);
            overridenLabel.TabIndex = 4;
            overridenLabel.Text = "Can be overridden by:";
            overridenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // overridenDescriptionLabel
            // 
            overridenDescriptionLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            overridenDescriptionLabel.Dock = DockStyle.Fill;
            overridenDescriptionLabel.Font = new System.Drawing.Font("Verdana", 8F);
            overridenDescriptionLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            overridenDescriptionLabel.Location = new System.Drawing.Point(148, 28);
            overridenDescriptionLabel.Name = "overridenDescriptionLabel";
            overridenDescriptionLabel.Size = new System.Drawing.Size(239, 20);
            overridenDescriptionLabel.TabIndex = 3;
            overridenDescriptionLabel.Text = "Overridden by";
            overridenDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            label1.Dock = DockStyle.Fill;
            label1.Font = new System.Drawing.Font("Verdana", 8F);
            label1.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            label1.Location = new System.Drawing.Point(3, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(139, 20);
            label1.TabIndex = 0;
            label1.Text = "Selected interface:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // interfaceLabel
            // 
            interfaceLabel.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            interfaceLabel.Dock = DockStyle.Fill;
            interfaceLabel.Font = new System.Drawing.Font("Verdana", 8F);
            interfaceLabel.ForeColor = System.Drawing.Color.FromArgb(75, 75, 75);
            interfaceLabel.Location = new System.Drawing.Point(148, 8);
            interfaceLabel.Name = "interfaceLabel";
            interfaceLabel.Size = new System.Drawing.Size(239, 20);
            interfaceLabel.TabIndex = 1;
            interfaceLabel.Text = "None";
            interfaceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(402, 150);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // ControlsInterfaceSelectionSummary
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(tableLayoutPanel3);
            MinimumSize = new System.Drawing.Size(400, 70);
            Name = "ControlsInterfaceSelectionSummary";
            Size = new System.Drawing.Size(402, 150);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
