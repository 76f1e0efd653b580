using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FeatureGenerics.ViewModel;
using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    /// <summary>
    /// Summary of a feature that lists its view model as it stands: whether the feature is on (for
    /// features that can be switched) and each parameter's name, value and unit.
    /// </summary>
    internal abstract class ParameterSummary : SummaryBase
    {
        private readonly FeatureViewModel _viewModel;
        private readonly FeatureViewModel[] _relatedViewModels;
        private readonly ZentevikGroupBox _group = new ZentevikGroupBox { Dock = DockStyle.Fill };
        private readonly TableLayoutPanel _rows = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };

        /// <param name="relatedViewModels">View models of features shown with this one, whose parameters follow its own.</param>
        protected ParameterSummary(FeatureViewModel viewModel, params FeatureViewModel[] relatedViewModels)
            : base(viewModel)
        {
            _viewModel = viewModel;
            _relatedViewModels = relatedViewModels;
            ViewType = SummaryViewType.RowLayout;
            _group.Text = viewModel.ReadableName;
            _group.Controls.Add(_rows);
            Controls.Add(_group);
            InitValues();
        }

        protected sealed override void InitValues()
        {
            _rows.SuspendLayout();
            _rows.Controls.Clear();
            if (_viewModel.HasEnabled)
                AddRow(SummaryStrings.Enabled, _viewModel.FeatureEnabled ? SummaryStrings.Yes : SummaryStrings.No);
            foreach (Parameter parameter in new[] { _viewModel }.Concat(_relatedViewModels ?? new FeatureViewModel[0]).SelectMany(viewModel => viewModel.Parameters.Values))
            {
                SerializedFeatureItemData item = parameter.Serialize();
                AddRow(parameter.ReadableName ?? parameter.Name, string.Join(" ", new[] { item?.ItemValue, item?.ItemUnit }.Where(text => !string.IsNullOrEmpty(text))));
            }
            _rows.ResumeLayout();
            Height = _rows.Controls.Count / 2 * 20 + 40;
        }

        private void AddRow(string name, string value)
        {
            _rows.Controls.Add(new ZentevikLabel { Text = name, AutoSize = true });
            _rows.Controls.Add(new ZentevikLabel { Text = value, AutoSize = true });
        }
    }

    /// <summary>The features of the device that are switched off, one name per row.</summary>
    internal class DisabledFeaturesSummary : SummaryBase
    {
        private readonly List<FeatureViewModel> _viewModels = new List<FeatureViewModel>();
        private readonly ZentevikGroupBox _group = new ZentevikGroupBox { Dock = DockStyle.Fill, Text = SummaryStrings.DisabledFeatures };
        private readonly FlowLayoutPanel _names = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

        internal DisabledFeaturesSummary()
            : base(null)
        {
            ViewType = SummaryViewType.RowLayout;
            _group.Controls.Add(_names);
            Controls.Add(_group);
        }

        /// <summary>True when one of the added features is switched off.</summary>
        internal bool HasEnabled => _viewModels.Any(viewModel => !viewModel.FeatureEnabled);

        internal void Add(FeatureViewModel viewModel)
        {
            _viewModels.Add(viewModel);
            InitValues();
        }

        protected sealed override void InitValues()
        {
            _names.Controls.Clear();
            foreach (FeatureViewModel viewModel in _viewModels.Where(viewModel => !viewModel.FeatureEnabled))
                _names.Controls.Add(new ZentevikLabel { Text = viewModel.ReadableName, AutoSize = true });
            Height = _names.Controls.Count * 20 + 40;
        }
    }
}
