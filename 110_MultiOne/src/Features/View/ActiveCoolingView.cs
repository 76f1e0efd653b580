/*
 * Lets the user edit one fan cooling schedule through two controls side by side: a table of five
 * values on the left and a graph on the right. A graph edit writes the fan levels into Schedule
 * and the fan temperatures into TempSchedule, then refreshes the table. A table edit writes the
 * two R values and three levels into Schedule, then refreshes the graph. Property changes from the
 * view model refresh whichever control shows the changed data. _suspendEventHandling blocks both
 * refresh methods while a graph edit is being copied into the view model.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace MultiOne.Features.View
{
    internal class ActiveCoolingView : ViewBase
    {
        private readonly FeatureActiveCooling.ActiveCoolingViewModel _viewModel;
        private readonly PrivilegesWrapper.IPrivilegesAdapter _privileges;

        private LordeMex.Features.ZentevikActiveCoolingTableControl _tableControl;
        private LordeMex.Features.ZentevikActiveCoolingGraphControl _graphControl;
        /// <summary>
        /// Two-column panel created by AddControls: a 220-pixel column holding the table and a
        /// column holding the graph that takes the remaining width.
        /// </summary>
        private TableLayoutPanel _tlpActiveCoolingControls;
        /// <summary>
        /// True only while PutGraphValuesInViewModel copies into the view model; PutValuesInTable
        /// and PutValuesInGraph do nothing while it is set.
        /// </summary>
        private bool _suspendEventHandling;

        internal ActiveCoolingView(FeatureActiveCooling.ActiveCoolingViewModel viewModel, PrivilegesWrapper.IPrivilegesAdapter privileges) :
            base(viewModel)
        {
            // InitializeComponent runs before the fields are assigned, but AddControls must come
            // after, because it reads _viewModel and _privileges.
            InitializeComponent();

            _privileges = privileges;
            _viewModel = viewModel;

            AddControls();
        }

        /// <summary>
        /// This method is used to remove control event handlers.
        /// The method is called when the View is closed.
        /// </summary>
        /// <returns>False if cannot continue</returns>
        protected override bool DisposeControls()
        {
            // Each handler is detached only if its control was built. The method always returns
            // true, so closing never stops here.
            if (_tableControl != null)
            {
                _tableControl.ValuesChanged -= TableActiveCoolingOnValuesChanged;
            }

            if (_graphControl != null)
            {
                _graphControl.ValuesChanged -= GraphActiveCoolingOnValuesChanged;
            }

            return true;
        }

        protected sealed override void PutValuesInView()
        {
            PutValuesInGraph();
            PutValuesInTable();

            // Both controls show the single status of Schedule, so status is refreshed after the
            // values.
            UpdateControlsStatus();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications before the view's handle is created are ignored. Later ones run
            // UpdateOnPropertyChanged through Utility.Threading.ExecuteAction, with this view as
            // the target.
            if (Created)
            {
                Utility.Threading.ExecuteAction(() => { UpdateOnPropertyChanged(e); }, this);
            }
        }

        private void UpdateOnPropertyChanged(PropertyChangedEventArgs e)
        {
            // SetUpdateState brackets the refresh and is cleared before InvokeViewUpdateCompleted
            // is raised.
            SetUpdateState(true);

            // A Schedule change touches values shown in both controls, so both are refilled.
            if (e.PropertyName == FeatureActiveCooling.ActiveCoolingParameters.Schedule)
            {
                PutValuesInGraph();
                PutValuesInTable();
            }
            else if (e.PropertyName == FeatureActiveCooling.ActiveCoolingParameters.TempValues)
            {
                // TempValues only feeds the graph's start and max temperatures, because the table
                // has no temperature rows. Any other property name only refreshes status.
                PutValuesInGraph();
            }

            UpdateControlsStatus();

            SetUpdateState(false);

            InvokeViewUpdateCompleted();
        }

        private void AddControls()
        {
            // The panel is built only once, and on the first call Contains(null) is false. Each
            // child control is checked and added separately below.
            if (!Controls.Contains(_tlpActiveCoolingControls))
            {
                _tlpActiveCoolingControls = new TableLayoutPanel();
                _tlpActiveCoolingControls.ColumnCount = 2;
                _tlpActiveCoolingControls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));
                _tlpActiveCoolingControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                _tlpActiveCoolingControls.Dock = DockStyle.Fill;
                _tlpActiveCoolingControls.Location = new System.Drawing.Point(0, 0);
                _tlpActiveCoolingControls.Name = "tlpActiveCoolingControls";
                _tlpActiveCoolingControls.RowCount = 1;
                _tlpActiveCoolingControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                _tlpActiveCoolingControls.Size = new System.Drawing.Size(583, 440);
                _tlpActiveCoolingControls.TabIndex = 0;

                Controls.Add(_tlpActiveCoolingControls);
            }

            if (_tlpActiveCoolingControls != null)
            {
                // The table goes to column 0 and the graph to column 1. Each control's
                // ValuesChanged handler is attached before its first fill.
                if (!_tlpActiveCoolingControls.Contains(_tableControl))
                {
                    _tableControl = new LordeMex.Features.ZentevikActiveCoolingTableControl
                    {
                        Dock = DockStyle.Fill
                    };
                    _tlpActiveCoolingControls.Controls.Add(_tableControl, 0, 0);

                    //Register value changed event handler
                    _tableControl.ValuesChanged += TableActiveCoolingOnValuesChanged;

                    PutValuesInTable();
                }

                if (!_tlpActiveCoolingControls.Contains(_graphControl))
                {
                    _graphControl = new LordeMex.Features.ZentevikActiveCoolingGraphControl
                    {
                        Dock = DockStyle.Fill
                    };
                    _tlpActiveCoolingControls.Controls.Add(_graphControl, 1, 0);

                    //Register value changed event handler
                    _graphControl.ValuesChanged += GraphActiveCoolingOnValuesChanged;

                    PutValuesInGraph();
                }

                // Privileges and status are applied after both controls exist, because each method
                // skips a control that is still null.
                InitializePrivileges();
                UpdateControlsStatus();
            }
        }
        private void InitializePrivileges()
        {
            if (_tableControl != null)
            {
                // Both controls use the same check: ConfigurationModify on ActiveCooling. It is
                // evaluated once, at construction.
                _tableControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.ActiveCooling, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }

            if (_graphControl != null)
            {
                _graphControl.ConfiguringAllowed = _privileges.OperationAllowedOnFeature(PrivilegesWrapper.Feature.ActiveCooling, PrivilegesWrapper.FeatureOperation.ConfigurationModify);
            }
        }
        
        private void GraphActiveCoolingOnValuesChanged(object sender, EventArgs e)
        {
            PutGraphValuesInViewModel();
        }

        private void TableActiveCoolingOnValuesChanged(object sender, EventArgs e)
        {
            PutTableValuesInViewModel();
        }

        private void PutGraphValuesInViewModel()
        {
            // Any refresh that runs while this flag is set is skipped, so the graph is not
            // overwritten with values still being copied.
            _suspendEventHandling = true;

            var tempValues = new FeatureActiveCooling.ActiveCoolingTempSchedule();
            var schedule = new FeatureActiveCooling.ActiveCoolingSchedule();
            // A working schedule starts from the view model's current values, so the two R
            // temperatures that the graph does not edit keep their values.
            schedule.Copy(_viewModel.Schedule);

            schedule.FanMaxLevel.Value = _graphControl.FanMaxLevel;
            // The graph's FanMinDimLevel maps to the schedule's FanMinLevel.
            schedule.FanMinLevel.Value = _graphControl.FanMinDimLevel;
            schedule.FanStartLevel.Value = _graphControl.FanStartLevel;
            // The graph's temperatures go into a new TempSchedule rather than into the schedule's
            // R values, so the table, which shows only R values, is not affected by them.
            tempValues.FanMax = _graphControl.FanMaxTemp;
            tempValues.FanStart = _graphControl.FanStartTemp;

            _viewModel.Schedule.Copy(schedule);
            _viewModel.TempSchedule.Copy(tempValues);

            // The flag is cleared before PutValuesInTable, otherwise that refresh would be skipped
            // too.
            _suspendEventHandling = false;

            PutValuesInTable();
        }

        private void PutTableValuesInViewModel()
        {
            // Reads the DataTable that the control holds after the user's edit.
            DataTable values = _tableControl.Values;
            
            FeatureActiveCooling.ActiveCoolingSchedule schedule = new FeatureActiveCooling.ActiveCoolingSchedule(_viewModel.Schedule);

            // The rows are read by position and must follow the order built in PutValuesInTable.
            // An empty cell holds DBNull, so the table is then refilled from the view model instead.
            foreach (DataRow row in values.Rows)
            {
                if (row.IsNull(1))
                {
                    PutValuesInTable();
                    return;
                }
            }

            // Row order is R fan start, R fan max, fan min level, fan start level, fan max level,
            // all taken from column 1. The int casts hold because PutValuesInTable types that
            // column as int.
            schedule.RFanStartTemperature.Value = (int)values.Rows[0][1];
            schedule.RFanMaxTemperature.Value = (int)values.Rows[1][1];
            schedule.FanMinLevel.Value = (int)values.Rows[2][1];
            schedule.FanStartLevel.Value = (int)values.Rows[3][1];
            schedule.FanMaxLevel.Value = (int)values.Rows[4][1];

            // Unlike a graph edit, a table edit does not set _suspendEventHandling, and
            // TempSchedule is left unchanged.
            _viewModel.Schedule.Copy(schedule);

            PutValuesInGraph();
        }
        
        private void PutValuesInTable()
        {
            if (_tableControl == null)
            {
                return;
            }

            // While a graph edit is being copied, the table keeps its current contents;
            // PutGraphValuesInViewModel refreshes it once the flag is cleared.
            if (!_suspendEventHandling)
            {
                // A new DataTable replaces the control's whole value set on every refresh. The
                // Values column is typed int, which PutTableValuesInViewModel relies on when it
                // casts.
                DataTable table = new DataTable();
                table.Columns.Add("Labels", typeof(string));
                table.Columns.Add("Values", typeof(int));

                // Column 0 holds the display label and column 1 the value. Labels end in the unit:
                // ohms for the two R rows, percent for the three levels.
                table.Rows.Add("R fan start (Ω)", _viewModel.Schedule.RFanStartTemperature.Value);
                table.Rows.Add("R fan max (Ω)", _viewModel.Schedule.RFanMaxTemperature.Value);
                table.Rows.Add("Fan min level (%)", _viewModel.Schedule.FanMinLevel.Value);
                table.Rows.Add("Fan start level (%)", _viewModel.Schedule.FanStartLevel.Value);
                table.Rows.Add("Fan max level (%)", _viewModel.Schedule.FanMaxLevel.Value);

                _tableControl.Values = table;
            }
        }

        private void PutValuesInGraph()
        {
            if (_graphControl == null)
            {
                return;
            }

            if (!_suspendEventHandling)
            {
                // Levels come from Schedule, and start and max temperatures come from
                // TempSchedule; the graph shows no R values.
                _graphControl.FanMaxLevel = _viewModel.Schedule.FanMaxLevel.Value;
                _graphControl.FanMinDimLevel = _viewModel.Schedule.FanMinLevel.Value;
                _graphControl.FanStartLevel = _viewModel.Schedule.FanStartLevel.Value;

                _graphControl.FanStartTemp = _viewModel.TempSchedule.FanStart;
                _graphControl.FanMaxTemp = _viewModel.TempSchedule.FanMax;
            }
        }

        private void UpdateControlsStatus()
        {
            if (_tableControl != null)
            {
                // Table and graph each get the same border status and message, both taken from
                // Schedule.
                _tableControl.ValuesStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Schedule.Status);
                _tableControl.ValuesStatusMessage = _viewModel.Schedule.StatusMessage;
            }

            if (_graphControl != null)
            {
                _graphControl.GraphStatus = ViewUtility.ParameterStatusToBorderStatus(_viewModel.Schedule.Status);
                _graphControl.GraphStatusMessage = _viewModel.Schedule.StatusMessage;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // 
            // ActiveCoolingView 
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ActiveCoolingView";
            Size = new System.Drawing.Size(583, 440);

            ResumeLayout(false);
        }
    }
}
