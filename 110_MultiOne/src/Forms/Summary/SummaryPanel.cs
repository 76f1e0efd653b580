/*
 * Lays out feature summary controls in a scrollable single-column table. Callers register each
 * SummaryBase with AddSummaryItem, which sorts it by its ViewType into row, graph, flow or
 * disabled storage. CreateLayout then rebuilds the main table top to bottom in that order, placing
 * graph items in a one- or two-column sub-table and flow items in a wrapping panel. An exception
 * during layout is swallowed and recorded in a flag that HasAnySummaries and ErrorOccured report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MultiOne.Forms.Summary
{
    public class SummaryPanel : UserControl
    {
        /// <summary>
        /// Width given to every flow-layout item so the wrapping panel lines them up in equal
        /// columns.
        /// </summary>
        private const int DEFAULT_WIDTH = 175;

        /// <summary>
        /// The three dictionaries are keyed by feature name, so Add throws if the same name is
        /// registered twice in one category.
        /// </summary>
        private readonly Dictionary<string, SummaryBase> _rowFeatures = new Dictionary<string, SummaryBase>();
        private readonly Dictionary<string, SummaryBase> _flowFeatures = new Dictionary<string, SummaryBase>();
        private readonly Dictionary<string, SummaryBase> _graphFeatures = new Dictionary<string, SummaryBase>();
        private readonly FlowLayoutPanel _flpFlowFeatures;
        private readonly TableLayoutPanel _tlpGraphFeatures;
        private TableLayoutPanel tlpMain;
        /// <summary>
        /// Only one disabled summary is kept; a later one replaces the earlier.
        /// </summary>
        private SummaryBase _disabledFeatures;
        /// <summary>
        /// Set by CreateLayout on any exception and never cleared afterwards.
        /// </summary>
        private bool _errorOccured;

        public SummaryPanel()
        {
            InitializeComponent();

            _tlpGraphFeatures = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 1,
                RowStyles = {new RowStyle(SizeType.AutoSize)},
                Margin = new Padding(0),
                AutoSize = true
            };

            _flpFlowFeatures = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = true,
                Margin = new Padding(0),
                AutoSize = true
            };

            // Reserve space in the paint for a vertical scrollbar
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            tlpMain.Padding = new Padding(0, 0, scrollBarWidth, 0);

            // Creates the control and its children now instead of waiting until it is first shown.
            CreateControl();
        }
        
        public bool HasAnySummaries
        {
            get
            {
                CheckDisposedStatus();
                if (_errorOccured) return false;
                // Graph and disabled items are not counted here, so a panel holding only those
                // reports false.
                return (_rowFeatures.Count > 0) || (_flowFeatures.Count > 0);
            }
        }

        public bool ErrorOccured
        {
            get
            {
                CheckDisposedStatus();
                return _errorOccured;
            }
        }

        public void AddSummaryItem(string featureName, SummaryBase content)
        {
            CheckDisposedStatus();
            // Any view type other than the three named cases falls through to the flow layout.
            switch (content.ViewType)
            {
                case SummaryViewType.GraphLayout:
                    _graphFeatures.Add(featureName, content);
                    break;
                case SummaryViewType.RowLayout:
                    _rowFeatures.Add(featureName, content);
                    break;
                case SummaryViewType.DisabledLayout:
                    _disabledFeatures = content;
                    break;
                default:
                    _flowFeatures.Add(featureName, content);
                    break;
            }
        }

        public void CreateLayout()
        {
            // Clearing styles and controls first lets CreateLayout be called again without
            // stacking duplicate rows.
            tlpMain.RowStyles.Clear();
            tlpMain.Controls.Clear();
            var currRow = 0;

            try
            {
                // Each step returns the row index the next step builds on, so the call order fixes
                // the vertical order of the sections.
                currRow = CreateRowLayoutFeatures(currRow);
                currRow = CreateGraphLayoutFeatures(currRow);
                currRow = CreateFlowLayoutFeatures(currRow);
                CreateDisabledFeatures(currRow);
            }
            catch (Exception)
            {
                // The panel stays in this error state from here on, and HasAnySummaries returns
                // false.
                _errorOccured = true;
            }
        }

        /// <summary>
        /// Only the two internally created panels are disposed here; the registered summaries are
        /// just dropped from the dictionaries.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _tlpGraphFeatures.Dispose();
            _flpFlowFeatures.Dispose(); 
            _rowFeatures.Clear();
            _flowFeatures.Clear();
            _graphFeatures.Clear();
            base.Dispose(disposing);
        }

        private int CreateRowLayoutFeatures(int currRow)
        {
            foreach (KeyValuePair<string, SummaryBase> feature in _rowFeatures )
            {
                // Interface-selection summaries fill a fixed-height row, while all others dock to
                // the top of an auto-sized row.
                if (feature.Value is Views.ControlsInterfaceSelectionSummary || feature.Value is Views.InterfaceSelectionSummary)
                {
                    UpdateInterfaceSelectionSummary(feature.Value);
                }
                else
                {
                    feature.Value.Dock = DockStyle.Top;
                    tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }

                // Post-increment puts the items in rows 0, 1, 2 and so on. With two items this
                // returns 2.
                tlpMain.Controls.Add(feature.Value, 0, currRow++);
                
            }

            return currRow;
        }

        private void UpdateInterfaceSelectionSummary(SummaryBase feature)
        {
            feature.Dock = DockStyle.Fill;
            // The row height includes the vertical margins. For example, Height 100 with top and
            // bottom margins of 3 gives a 106-pixel row.
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, feature.Height + feature.Margin.Bottom + feature.Margin.Top));
        }

        private int CreateGraphLayoutFeatures(int currRow)
        {
            // With no graph items the row index is returned unchanged and no sub-table is added.
            if (_graphFeatures.Count <= 0) return currRow;
            _tlpGraphFeatures.ColumnStyles.Clear();
            if (_graphFeatures.Count == 1)
            {
                _tlpGraphFeatures.ColumnCount = 1;
                _tlpGraphFeatures.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            }
            else
            {
                _tlpGraphFeatures.ColumnCount = 2;
                _tlpGraphFeatures.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
                _tlpGraphFeatures.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            }
            foreach (KeyValuePair<string, SummaryBase> feature in _graphFeatures)
            {
                feature.Value.Dock = DockStyle.Top;
                // Controls are added without a cell position, so the sub-table fills its cells in
                // insertion order.
                _tlpGraphFeatures.Controls.Add(feature.Value);
            }

            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // The sub-table goes one row past the index passed in. After two row items (currRow
            // 2), it lands in row 3 and 3 is returned.
            tlpMain.Controls.Add(_tlpGraphFeatures, 0, currRow + 1);
            return currRow + 1;
        }

        private int CreateFlowLayoutFeatures(int currRow)
        {
            if (_flowFeatures.Count <= 0) return currRow;
            // The flow panel is reused across layouts, so it is emptied first.
            _flpFlowFeatures.Controls.Clear();
            foreach (KeyValuePair<string, SummaryBase> feature in _flowFeatures)
            {
                feature.Value.Width = DEFAULT_WIDTH;
                _flpFlowFeatures.Controls.Add(feature.Value);
            }

            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpMain.Controls.Add(_flpFlowFeatures, 0, currRow + 1);
            return currRow + 1;
        }

        private void CreateDisabledFeatures(int currRow)
        {
            if (_disabledFeatures == null) return;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // Placed one row past the index passed in, like the graph and flow sections.
            tlpMain.Controls.Add(_disabledFeatures, 0, currRow + 1);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                // Guards the public members so they cannot be used after disposal.
                throw new ObjectDisposedException(GetType().Name);        
            }
        }

        private void ResizeHappened(object sender, EventArgs e)
        {
            // Force windows to re-draw the scroll bars
            // Toggling the AutoScroll property updates their style based on windows appearance
            tlpMain.AutoScroll = false;
            tlpMain.AutoScroll = true;
        }

        /// <summary>
        /// Builds tlpMain as a docked, auto-scrolling table with one full-width column and hooks
        /// Resize to ResizeHappened.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoScroll = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(150, 150);
            this.tlpMain.TabIndex = 0;
            // 
            // SummaryPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SummaryPanel";
            this.Resize += new System.EventHandler(this.ResizeHappened);
            this.ResumeLayout(false);
        }

    }
}
