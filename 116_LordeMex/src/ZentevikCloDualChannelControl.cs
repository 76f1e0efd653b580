/*
 * Presents two editable tables of scenes, one per channel, with each scene a working-hours and
 * power-level pair held as a PointF, plus an enable check box and add, delete and new buttons for
 * each channel. Callers push scene lists in through CLOvalues and CLOvalues2. Each setter stores a
 * private copy, refreshes its grid from a new thread that hands the work to
 * Utility.Threading.ExecuteAction, and raises that channel's change event. User edits flow the
 * other way: key filtering, then cell validation, then the validated row is written back into the
 * matching list slot by row index. The add and delete buttons never change the lists; they only
 * raise events carrying a row index, so the owner has to set the list again. Every public property
 * and method first checks that the control is not disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
  namespace Features
  {
    /// <summary>
    /// A feature describing the CLO properties to be configured for two lighting channels.
    /// The feature can take one or more scenes, with working hours and power level values.
    /// It is possible to enumerate the scenes for adding or removing the scenes.
    /// </summary>
    public class ZentevikCloDualChannelControl : UserControl
    {
      /// <summary>
      /// A lock object to serialize CLO sensor information
      /// </summary>
      private readonly object _lockObject = new object();
      //< The lock object

      /// <summary>
      /// Table widget decorator implementing the status and provide the status message display.
      /// </summary>
      private readonly ZentevikStatusDecorator _tableDecorator;
      //< The table widget decorator instance

      /// <summary>
      /// Table widget decorator 2 implementing the status and provide the status message display.
      /// </summary>
      private readonly ZentevikStatusDecorator _tableDecorator2;
      //< The table widget decorator 2 instance

      private readonly List<ZentevikDataGridView> _dataGridViews;

      #region Controls

      /// <summary>
      /// These are created and laid out in InitializeComponent; the two delete buttons start
      /// disabled and are switched by the grids' SelectionChanged handlers.
      /// </summary>
      private ZentevikCheckBox chkEnabled;
      private ZentevikButton btnAddScene;
      private ZentevikButton btnDeleteScene;
      private ZentevikButton btnNewSchedule;
      private TableLayoutPanel tableLayoutPanel1;
      private ZentevikGroupBox grpSchedule;
      private TableLayoutPanel tableLayoutPanel2;
      private ZentevikDataGridView zentevikDataGridView1;
      private ZentevikGroupBox zentevikGroupBox1;
      private TableLayoutPanel tableLayoutPanel3;
      private ZentevikDataGridView zentevikDataGridView2;
      private ZentevikButton btnAddSceneChannel2;
      private ZentevikButton btnDeleteSceneChannel2;
      private ZentevikButton btnNewScheduleChannel2;

      #endregion

      #region Data

      /// <summary>
      /// The list of CLO values containing the scenes of working hour and power level pairs
      /// for channel 1.
      /// </summary>
      private List<PointF> _cloValues = new List<PointF>();
      //< The scene list for channel 1

      /// <summary>
      /// The list of CLO values containing the scenes of working hour and power level pairs
      /// for channel 2.
      /// </summary>
      private List<PointF> _cloValues2 = new List<PointF>();
      //< The scene list for channel 2

      /// <summary>
      /// The flag, true, if event handling is suspended for the CLO scene values.
      /// </summary>
      private bool _suspendEvents;
      //< The event handling flag

      /// <summary>
      /// The flag, true, if event handling is suspended for the UI elements.
      /// </summary>
      private bool _suspendUpdate;
      //< The UI handling flag

      /// <summary>
      /// The maximum number of scenes.
      /// </summary>
      private int _maxNumberOfScenes = 16;
      //< The maximum number of scenes

      /// <summary>
      /// The flag to enable/disable the user to enable/disable the feature
      /// </summary>
      private bool _enablingAllowed = true;
      //< The enabling flag

      /// <summary>
      /// The flag to enable/disable the user to change the feature
      /// </summary>
      private bool _configuringAllowed = true;
      //< The configuration flag

      /// <summary>
      /// The current enabling state of the feature
      /// </summary>
      private bool _enabledValue;
      //< The current enabling flag

      #endregion

      /// <summary>
      /// Public constructor.
      /// </summary>
      public ZentevikCloDualChannelControl()
      {
        // InitializeComponent has to run first, because the grid fields used below are created
        // there.
        InitializeComponent();

        _dataGridViews = new List<ZentevikDataGridView> { zentevikDataGridView1, zentevikDataGridView2 };

        // Both columns are typed Int32, so the float X and Y of each PointF are stored as integers
        // when a grid is filled; for example a scene (1000, 80) shows as 1000 and 80.
        DataTable dataTable = new DataTable();
        dataTable.Columns.Add("Working hours", typeof (Int32));
        dataTable.Columns.Add("Power level", typeof (Int32));
        zentevikDataGridView1.DataSource = dataTable;
        // Sorting is turned off so that grid row order keeps matching list order, which the
        // CellValidated handlers rely on when they write back by row index.
        zentevikDataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
        zentevikDataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

        // Grid 2 is bound to the same DataTable object at first; PutValuesInGrid and
        // PutValuesInGrid2 later bind each grid to its own copy.
        zentevikDataGridView2.DataSource = dataTable;
        zentevikDataGridView2.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
        zentevikDataGridView2.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

        // Each decorator wraps one grid and holds that channel's status message; both are disposed
        // in Dispose.
        _tableDecorator = new ZentevikStatusDecorator(zentevikDataGridView1);
        _tableDecorator2 = new ZentevikStatusDecorator(zentevikDataGridView2);
      }

      #region Events

      /// <summary>
      /// This event occurs when the CLO value list has been changed for channel 1.
      /// </summary>
      public event EventHandler ValuesChanged;
      //< The value changed event

      /// <summary>
      /// This event occurs when the enable/disable feature is changed.
      /// </summary>
      public event EventHandler FeatureEnabledChanged;
      //< The feature enabled changed event

      /// <summary>
      /// This event occurs when scene is added
      /// </summary>
      public event EventHandler<SceneEventArgs> AddSceneEvent;
      //< The add scene event

      /// <summary>
      /// This event occurs when scene is removed
      /// </summary>
      public event EventHandler<SceneEventArgs> RemoveSceneEvent;
      //< The remove scene event

      /// <summary>
      /// This event occurs when the new button is clicked
      /// </summary>
      public event EventHandler NewScheduleEvent;
      //< The new schedule event

      /// <summary>
      /// This event occurs when the CLO value list has been changed for channel 2.
      /// </summary>
      public event EventHandler Values2Changed;
      //< The value changed event

      /// <summary>
      /// This event occurs when scene is added for channel 2
      /// </summary>
      public event EventHandler<SceneEventArgs> AddSceneChannel2Event;
      //< The add scene event

      /// <summary>
      /// This event occurs when scene is removed for channel 2
      /// </summary>
      public event EventHandler<SceneEventArgs> RemoveSceneChannel2Event;
      //< The remove scene event

      /// <summary>
      /// This event occurs when the new button is clicked
      /// </summary>
      public event EventHandler NewScheduleChannel2Event;
      //< The new schedule event

      /// <summary>
      /// This event occurs when the value is changed in the Grid
      /// </summary>
      public event EventHandler ValuesDataGridChangedEvent;
      //< The values changed in the grid

      /// <summary>
      /// This event occurs when the enable/disable check button is changed.
      /// </summary>
      public event EventHandler EnabledChangedEvent;
      //< The enabled state changed event

      #endregion

      /// <summary>
      /// Gets or sets the feature enabling state.
      /// </summary>
      public bool FeatureEnabled
      {
        get
        {
          CheckDisposedStatus();
          return chkEnabled.Checked;
        }
        set
        {
          CheckDisposedStatus();
          // This compares against the check box itself, not _enabledValue, so the write and the
          // event only happen when the visible state differs.
          if (FeatureEnabled != value)
          {
            Utility.Threading.ExecuteAction(() => { chkEnabled.Checked = value; }, this);
            // The event is raised directly by the setter, not through ExecuteAction;
            // ChkEnabledCheckChangedEvent also raises it whenever the check box reports a change.
            InvokeFeatureEnabledEvent();
          }
        }
      }

      /// <summary>
      /// The list of CLO values for channel 1
      /// </summary>
      /// <remarks>
      /// Gets or sets the list of CLO values (collection of vectors each containing
      /// the working hour value and power level value) for channel 1.
      /// </remarks>
      public List<PointF> CLOvalues
      {
        get
        {
          CheckDisposedStatus();
          // The getter returns a copy, so callers cannot change the stored scenes without going
          // through the setter.
          return _cloValues.ToList();
        }
        set
        {
          CheckDisposedStatus();
          lock (_lockObject)
          {
            // SequenceEqual compares the PointF values element by element, so assigning an equal
            // list does nothing and raises no event; a null value makes SequenceEqual throw
            // ArgumentNullException.
            if (!_cloValues.SequenceEqual(value))
            {
              // InvokeValuesChangedEvent reads this flag under the same lock, which this thread
              // already holds. The flag is cleared again before that call, so the event below is
              // still raised.
              _suspendEvents = true;
              // A copy is stored, so later changes to the caller's list do not reach the control.
              _cloValues = value.ToList();
              // This only starts a new thread, so the grid refresh can finish after the setter has
              // returned.
              PutValuesInDataGrid();
              // With the default limit of 16, a list of 15 scenes leaves the add button enabled,
              // while 16 disables it.
              Utility.Threading.ExecuteAction(() => { btnAddScene.Enabled = _cloValues.Count < _maxNumberOfScenes; }, this);
              _suspendEvents = false;
              InvokeValuesChangedEvent();
            }
          }
        }
      }

      /// <summary>
      /// Gets or sets the table border status of channel 1.
      /// </summary>
      public BorderStatus CloValuesStatus
      {
        get
        {
          CheckDisposedStatus();
          return zentevikDataGridView1.WidgetStatus;
        }
        set
        {
          CheckDisposedStatus();
          // Only the border status of grid 1 changes; no event is raised.
          Utility.Threading.ExecuteAction(() => { zentevikDataGridView1.WidgetStatus = value; }, this);
        }
      }

      /// <summary>
      /// Gets or sets the table status message.
      /// </summary>
      public string CloValuesStatusMessage
      {
        get
        {
          CheckDisposedStatus();
          return _tableDecorator.StatusMessage;
        }
        set
        {
          CheckDisposedStatus();
          // The message lives in _tableDecorator, which wraps grid 1.
          Utility.Threading.ExecuteAction(() => { _tableDecorator.StatusMessage = value; }, this);
        }
      }

      /// <summary>
      /// The list of CLO values for channel 2
      /// </summary>
      /// <remarks>
      /// Gets or sets the list of CLO values (collection of vectors each containing
      /// the working hour value and power level value) for channel 2.
      /// </remarks>
      public List<PointF> CLOvalues2
      {
        get
        {
          CheckDisposedStatus();
          return _cloValues2.ToList();
        }
        set
        {
          CheckDisposedStatus();
          lock (_lockObject)
          {
            // These are the same steps as the CLOvalues setter, applied to _cloValues2, grid 2,
            // the channel 2 add button and Values2Changed.
            if (!_cloValues2.SequenceEqual(value))
            {
              _suspendEvents = true;
              _cloValues2 = value.ToList();
              PutValuesInDataGrid2();
              Utility.Threading.ExecuteAction(() => { btnAddSceneChannel2.Enabled = _cloValues2.Count < _maxNumberOfScenes; }, this);
              _suspendEvents = false;
              InvokeValues2ChangedEvent();
            }
          }
        }
      }

      /// <summary>
      /// Gets or sets the table border status of channel 2.
      /// </summary>
      public BorderStatus CloValues2Status
      {
        get
        {
          CheckDisposedStatus();
          return zentevikDataGridView2.WidgetStatus;
        }
        set
        {
          CheckDisposedStatus();
          Utility.Threading.ExecuteAction(() => { zentevikDataGridView2.WidgetStatus = value; }, this);
        }
      }

      /// <summary>
      /// Gets or sets the table status message.
      /// </summary>
      public string CloValues2StatusMessage
      {
        get
        {
          CheckDisposedStatus();
          return _tableDecorator2.StatusMessage;
        }
        set
        {
          CheckDisposedStatus();
          Utility.Threading.ExecuteAction(() => { _tableDecorator2.StatusMessage = value; }, this);
        }
      }

      /// <summary>
      /// Gets or sets the maximum number of scenes.
      /// </summary>
      public int MaxNumberOfScenes
      {
        get
        {
          CheckDisposedStatus();
          return _maxNumberOfScenes;
        }
        set
        {
          CheckDisposedStatus();
          // There is no range check: a value of 0 or less disables both add buttons, and lists
          // already longer than the limit are not trimmed.
          _maxNumberOfScenes = value;
          // Each add button is recomputed from its own list; for example, with 16 scenes on
          // channel 1, 3 on channel 2 and a new limit of 10, only the channel 1 button is
          // disabled.
          Utility.Threading.ExecuteAction(() => { btnAddScene.Enabled = _cloValues.Count < _maxNumberOfScenes; }, this);
          Utility.Threading.ExecuteAction(() => { btnAddSceneChannel2.Enabled = _cloValues2.Count < _maxNumberOfScenes; }, this);
        }
      }

      /// <summary>
      /// Gets or sets the value indicating whether enable check box is checked. 
      /// </summary>
      /// <returns>true if enable/disable checkbox is checked; otherwise, false.</returns>
      public bool IsEnabled
      {
        get
        {
          CheckDisposedStatus();
          return _enabledValue;
        }
        set
        {
          CheckDisposedStatus();
          // IsEnabled reads this field and not the check box, unlike FeatureEnabled; no change
          // check is made and no event is raised here.
          _enabledValue = value;
          Utility.Threading.ExecuteAction(() => {chkEnabled.Checked = _enabledValue; }, this);
          // Both grids are set again from ConfiguringAllowed.
          Utility.Threading.ExecuteAction(ExecuteUpdates, this); 
        }
      }

      /// <summary>
      /// Called through ExecuteAction from the IsEnabled setter; the add, delete and new buttons
      /// are left as they are.
      /// </summary>
      private void ExecuteUpdates()
      {
        // Both grids follow _configuringAllowed.
        this.zentevikDataGridView1.Enabled = zentevikDataGridView2.Enabled = _configuringAllowed;
      }

      /// <summary>
      /// Gets or sets the configuration enabling flag to enable/disable the feature to be configured at the user.
      /// </summary>
      /// <value>true if configuration is enabled, otherwise false.</value>
      public bool ConfiguringAllowed
      {
        get
        {
          CheckDisposedStatus();
          return _configuringAllowed;
        }
        set
        {
          CheckDisposedStatus();
          // Only a real change calls UpdateViewState, which also applies EnablingAllowed to the
          // check box again.
          if (_configuringAllowed != value)
          {
            _configuringAllowed = value;
            Utility.Threading.ExecuteAction(UpdateViewState, this);
          }
        }
      }

      /// <summary>
      /// Gets or sets the widget enabling flag to enable/disable the feature to be configured at the user.
      /// </summary>
      /// <value>true if configuring is enabled, otherwise false.</value>
      public bool EnablingAllowed
      {
        get
        {
          CheckDisposedStatus();
          return _enablingAllowed;
        }
        set
        {
          CheckDisposedStatus();
          // Only a real change calls UpdateViewState, which also sets both grids from
          // ConfiguringAllowed again.
          if (_enablingAllowed != value)
          {
            _enablingAllowed = value;
            Utility.Threading.ExecuteAction(UpdateViewState, this);
          }
        }
      }

      /// <summary>
      /// Performs releasing of the resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        // The decorators are disposed on every call, before base.Dispose, whether disposing is
        // true or false.
        _tableDecorator.Dispose();
        _tableDecorator2.Dispose();
        base.Dispose(disposing);
      }

      /// <summary>
      /// Updates the items to be enabled/disabled according to the EnablingAllowed and ConfiguringAllowed values.
      /// </summary>
      private void UpdateViewState()
      {
        // The buttons are not touched here; only the check box follows EnablingAllowed, and the
        // grids follow ConfiguringAllowed.
        chkEnabled.Enabled = _enablingAllowed;
        zentevikDataGridView1.Enabled = _configuringAllowed;
        zentevikDataGridView2.Enabled = _configuringAllowed;
      }

      /// <summary>
      /// Checks if the instance is disposed.
      /// </summary>
      private void CheckDisposedStatus()
      {
        // Every public property and method calls this first, so any use after disposal throws
        // ObjectDisposedException carrying the runtime type's name.
        if (IsDisposed)
        {
          throw new ObjectDisposedException(GetType().Name);
        }
      }

      /// <summary>
      /// Updates the data grids in a thread
      /// </summary>
      private void PutValuesInDataGrid()
      {
        // A new thread is created on each call. It only hands PutValuesInGrid to ExecuteAction
        // with grid 1 as the target control, so the caller does not wait for the refresh.
        Thread putValueInDataGridThread = new Thread(PutValuesInDataGridThread);
        putValueInDataGridThread.Start();
      }

      /// <summary>
      /// Updates the data grid thread routine
      /// </summary>
      private void PutValuesInDataGridThread()
      {
        Utility.Threading.ExecuteAction(PutValuesInGrid, zentevikDataGridView1);
      }

      /// <summary>
      /// Updates the data grid
      /// </summary>
      private void PutValuesInGrid()
      {
        var data = (DataTable)zentevikDataGridView1.DataSource;
        // Clone copies the columns but not the rows, giving an empty table with the same Int32
        // schema.
        var dataTable = data.Clone();

        // Row i is filled from _cloValues[i], which is the index mapping that
        // zentevikDataGridView1CellValidated writes back through.
        foreach (PointF value in _cloValues)
        {
          // For a list [(0, 100), (5000, 70)], the new table gets rows 0/100 and 5000/70 in that
          // order.
          var newRow = dataTable.NewRow();
          newRow[0] = value.X;
          newRow[1] = value.Y;
          dataTable.Rows.Add(newRow);
        }

        // The rows of the table currently bound are cleared, and the grid is then bound to a fresh
        // copy of the rebuilt table, so the grid shows the list's contents.
        data.Rows.Clear();
        data = dataTable.Copy();

        zentevikDataGridView1.DataSource = data;
      }

      /// <summary>
      /// Updates the data grids for channel 2 in a thread
      /// </summary>
      private void PutValuesInDataGrid2()
      {
        Thread putValueInDataGridThread = new Thread(PutValuesInDataGrid2Thread);
        putValueInDataGridThread.Start();
      }

      /// <summary>
      /// Updates the data grid thread routine for channel 2
      /// </summary>
      private void PutValuesInDataGrid2Thread()
      {
        Utility.Threading.ExecuteAction(PutValuesInGrid2, zentevikDataGridView2);
      }

      /// <summary>
      /// Updates the data grid for channel 2
      /// </summary>
      private void PutValuesInGrid2()
      {
        // This is the same rebuild as PutValuesInGrid, applied to grid 2 and _cloValues2.
        var data = (DataTable)zentevikDataGridView2.DataSource;
        var dataTable = data.Clone();

        foreach (PointF value in _cloValues2)
        {
          var newRow = dataTable.NewRow();
          newRow[0] = value.X;
          newRow[1] = value.Y;
          dataTable.Rows.Add(newRow);
        }

        data.Rows.Clear();
        data = dataTable.Copy();

        zentevikDataGridView2.DataSource = data;
      }

      /// <summary>
      /// Invokes the value changed event, if the CLO values are changed.
      /// </summary>
      private void InvokeValuesChangedEvent()
      {
        // The delegate is copied to a local first, so the null check and the call act on the same
        // handler list.
        var eh = ValuesChanged;

        //Trigger ValuesChanged event
        bool suspended;
        // The flag is read under _lockObject; the CLOvalues setters change it while holding the
        // same lock.
        lock (_lockObject)
        {
          suspended = _suspendEvents;
        }

        if ((eh != null) && (!suspended))
        {
          eh(this, new EventArgs());
        }
      }

      /// <summary>
      /// Invokes the value changed event for channel 2, if the CLO values are changed.
      /// </summary>
      private void InvokeValues2ChangedEvent()
      {
        // These are the same steps as InvokeValuesChangedEvent, applied to Values2Changed.
        var eh = Values2Changed;

        //Trigger Values2Changed event
        bool suspended;
        lock (_lockObject)
        {
          suspended = _suspendEvents;
        }

        if ((eh != null) && (!suspended))
        {
          eh(this, new EventArgs());
        }
      }

      /// <summary>
      /// Invokes the feature enabled changed event.
      /// </summary>
      private void InvokeFeatureEnabledEvent()
      {
        var eh = FeatureEnabledChanged;
        // Unlike the value events, this one has no suspend check and fires whenever a handler is
        // attached.
        if (eh != null)
        {
          eh(this, new EventArgs());
        }
      }

      /// <summary>
      /// Invokes the enabled state changed event.
      /// </summary>
      private void InvokeEnabledChanged(object sender, EventArgs  e)
      {
        // _suspendUpdate is set by SuspendEvents and cleared by ResumeEvents; while it is set,
        // neither _enabledValue nor the event is updated.
        if (_suspendUpdate)
        {
          return;
        }
        _enabledValue = chkEnabled.Checked;
        // The incoming EventArgs are passed on, with this control as the sender.
        EnabledChangedEvent?.Invoke(this, e);
        // Both grids follow _configuringAllowed again after every unsuspended checkbox change.
        zentevikDataGridView1.Enabled = zentevikDataGridView2.Enabled = _configuringAllowed;
      }

      /// <summary>
      /// Suspends UI updates.
      /// </summary>
      public void SuspendEvents()
      {
        CheckDisposedStatus();
        // _suspendUpdate gates only InvokeDataGridValueChanged and InvokeEnabledChanged;
        // ValuesChanged and Values2Changed are governed by _suspendEvents instead.
        _suspendUpdate = true;
      }

      /// <summary>
      /// Resume UI updates.
      /// </summary>
      public void ResumeEvents()
      {
        CheckDisposedStatus();
        // Changes that happened while suspended are not replayed.
        _suspendUpdate = false;
      }

      //
      // Event handlers
      //

      /// <summary>
      /// Invokes the feature enabled changed event
      /// </summary>
      private void ChkEnabledCheckChangedEvent(object sender, EventArgs e)
      {
        InvokeFeatureEnabledEvent();
      }

      /// <summary>
      /// Runs before an edited cell of grid 1 is committed. If the text fails Int32.TryParse, for
      /// example an emptied cell or digits above 2147483647, the editor gets back the cell's stored
      /// value; e.Cancel is left unset.
      /// </summary>
      private void zentevikDataGridView1CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
      {
        var val = Convert.ToString(e.FormattedValue);

        int parsedValue;
        if (!Int32.TryParse(val, out parsedValue))
        {
          zentevikDataGridView1.EditingControl.Text = zentevikDataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
      }

      /// <summary>
      /// This runs whenever a cell of grid 1 passes validation, so ValuesChanged can be raised even
      /// when the values are unchanged.
      /// </summary>
      private void zentevikDataGridView1CellValidated(object sender, DataGridViewCellEventArgs e)
      {
        var workingHour = Convert.ToInt32(zentevikDataGridView1.Rows[e.RowIndex].Cells[0].Value);
        var powerLevel = Convert.ToInt32(zentevikDataGridView1.Rows[e.RowIndex].Cells[1].Value);
        // The row index equals the list index because rows are filled in list order, sorting is
        // off and users cannot add or delete rows; for example, editing row 2 to 3000 and 50
        // replaces _cloValues[2] with (3000, 50).
        _cloValues[e.RowIndex] = new PointF(workingHour, powerLevel);

        InvokeValuesChangedEvent();
      }

      /// <summary>
      /// Attaches the shared key filter to each editing control the grid shows; grid 2 attaches the
      /// same filter.
      /// </summary>
      private void ZentevikDataGridView1EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
      {
        e.Control.KeyPress += KeyPressNumbersOnly;
      }

      private void KeyPressNumbersOnly(object sender, KeyPressEventArgs e)
      {
        // Return validates the active control, which commits the cell, before the key itself is
        // marked handled below.
        if (e.KeyChar == (char)Keys.Return)
        {
          // Auto Enter press
          Validate();
        }

        // Validate only digits can be typed in the filed
        e.Handled = !Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back;
        // Tab is also marked handled by the line above because it is not a digit. An empty TextBox
        // editor is given 0 here, so the cell holds a parseable number.
        if (e.KeyChar == (char)Keys.Tab)
        {
          //Tab pressed
          if (sender is TextBox)
          {
            TextBox cellText = sender as TextBox;
            if (string.IsNullOrEmpty(cellText.Text))
            {
              cellText.Text = "0";
            }
          }
        }
      }

      /// <summary>
      /// SceneNumber is the index of the first selected row, or 0 when nothing is selected; only
      /// the event is raised, and the list is not changed.
      /// </summary>
      private void BtnAddSceneClick(object sender, EventArgs e)
      {
        AddSceneEvent?.Invoke(this, new SceneEventArgs { SceneNumber = zentevikDataGridView1.SelectedRows.Count == 0 ? 0 : zentevikDataGridView1.SelectedRows[0].Index });
      }

      private void BtnDeleteSceneClick(object sender, EventArgs e)
      {
        // SelectedRows[0] exists because this button is enabled only while a row is selected, as
        // set in zentevikDataGridView1SelectionChanged.
        RemoveSceneEvent?.Invoke(this, new SceneEventArgs{SceneNumber = zentevikDataGridView1.SelectedRows[0].Index});
      }

      /// <summary>
      /// Raises NewScheduleEvent with empty arguments; nothing in this control reacts to it.
      /// </summary>
      private void BtnNewScheduleClick(object sender, EventArgs e)
      {
        NewScheduleEvent?.Invoke(this, new EventArgs());
      }

      /// <summary>
      /// Rows are selected on the table.
      /// </summary>
      private void zentevikDataGridView1SelectionChanged(object sender, EventArgs e)
      {
        btnDeleteScene.Enabled = zentevikDataGridView1.SelectedRows.Count != 0;
      }

      #region Channel 2

      /// <summary>
      /// This is the channel 2 counterpart of BtnAddSceneClick: it sends the first selected row
      /// index of grid 2, or 0 when nothing is selected.
      /// </summary>
      private void BtnAddSceneChannel2Click(object sender, EventArgs e)
      {
        AddSceneChannel2Event?.Invoke(this, new SceneEventArgs { SceneNumber = zentevikDataGridView2.SelectedRows.Count == 0 ? 0 : zentevikDataGridView2.SelectedRows[0].Index });
      }

      private void BtnDeleteSceneChannel2Click(object sender, EventArgs e)
      {
        // A row is always selected here, because zentevikDataGridView2SelectionChanged enables
        // this button only when one is.
        RemoveSceneChannel2Event?.Invoke(this, new SceneEventArgs { SceneNumber = zentevikDataGridView2.SelectedRows[0].Index });
      }

      private void BtnNewScheduleChannel2Click(object sender, EventArgs e)
      {
        NewScheduleChannel2Event?.Invoke(this, new EventArgs());
      }

      /// <summary>
      /// Rows are selected on the table.
      /// </summary>
      private void zentevikDataGridView2SelectionChanged(object sender, EventArgs e)
      {
        btnDeleteSceneChannel2.Enabled = zentevikDataGridView2.SelectedRows.Count != 0;
      }

      /// <summary>
      /// This is the same check as zentevikDataGridView1CellValidating, applied to grid 2.
      /// </summary>
      private void zentevikDataGridView2CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
      {
        var val = Convert.ToString(e.FormattedValue);

        int parsedValue;
        if (!Int32.TryParse(val, out parsedValue))
        {
          zentevikDataGridView2.EditingControl.Text = zentevikDataGridView2[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
      }

      /// <summary>
      /// Writes the validated row of grid 2 back into _cloValues2 at the same index, then raises
      /// Values2Changed; like grid 1, this runs on every validation, not only on edits.
      /// </summary>
      private void zentevikDataGridView2CellValidated(object sender, DataGridViewCellEventArgs e)
      {
        var workingHour = Convert.ToInt32(zentevikDataGridView2.Rows[e.RowIndex].Cells[0].Value);
        var powerLevel = Convert.ToInt32(zentevikDataGridView2.Rows[e.RowIndex].Cells[1].Value);
        _cloValues2[e.RowIndex] = new PointF(workingHour, powerLevel);

        InvokeValues2ChangedEvent();
      }

      private void ZentevikDataGridView2EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
      {
        e.Control.KeyPress += KeyPressNumbersOnly;
      }

      #endregion 

      /// <summary>
      /// Invokes the data grid value changed event
      /// </summary>
      private void InvokeDataGridValueChanged(object sender, EventArgs e)
      {
        // Forwards CellValueChanged and ColumnNameChanged from either grid as
        // ValuesDataGridChangedEvent, with this control as the sender and the original arguments,
        // unless SuspendEvents is in effect.
        if (_suspendUpdate)
        {
          return;
        }
        ValuesDataGridChangedEvent?.Invoke(this, e);
      }

      #region Component Designer generated code

      /// <summary>
      /// Builds the layout of the control.
      /// </summary>
      private void InitializeComponent()
      {
        DataGridViewCellStyle columnHeaderStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeaderStyle1 = new DataGridViewCellStyle();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ZentevikCloDualChannelControl));
        DataGridViewCellStyle columnHeaderStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeaderStyle2 = new DataGridViewCellStyle();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.chkEnabled = new ZentevikCheckBox();
        this.grpSchedule = new ZentevikGroupBox();
        this.tableLayoutPanel2 = new TableLayoutPanel();
        this.zentevikDataGridView1 = new ZentevikDataGridView();
        this.btnAddScene = new ZentevikButton();
        this.btnDeleteScene = new ZentevikButton();
        this.btnNewSchedule = new ZentevikButton();
        this.zentevikGroupBox1 = new ZentevikGroupBox();
        this.tableLayoutPanel3 = new TableLayoutPanel();
        this.zentevikDataGridView2 = new ZentevikDataGridView();
        this.btnAddSceneChannel2 = new ZentevikButton();
        this.btnDeleteSceneChannel2 = new ZentevikButton();
        this.btnNewScheduleChannel2 = new ZentevikButton();
        this.tableLayoutPanel1.SuspendLayout();
        this.grpSchedule.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        ((ISupportInitialize)(this.zentevikDataGridView1)).BeginInit();
        this.zentevikGroupBox1.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        ((ISupportInitialize)(this.zentevikDataGridView2)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.BackColor = Color.Transparent;
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 193F));
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 193F));
        this.tableLayoutPanel1.Controls.Add(this.chkEnabled, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.grpSchedule, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.zentevikGroupBox1, 1, 1);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new Size(386, 418);
        this.tableLayoutPanel1.TabIndex = 2;
        // 
        // chkEnabled
        // 
        this.chkEnabled.AutoSize = true;
        this.chkEnabled.Checked = false;
        this.chkEnabled.ChildTag = null;
        this.chkEnabled.Dock = DockStyle.Fill;
        this.chkEnabled.Font = new Font("Verdana", 8F);
        this.chkEnabled.LabelText = "Enable";
        this.chkEnabled.Location = new Point(3, 3);
        this.chkEnabled.Name = "chkEnabled";
        this.chkEnabled.ParentTag = null;
        this.chkEnabled.Size = new Size(187, 29);
        this.chkEnabled.TabIndex = 0;
        this.chkEnabled.WidgetStatus = BorderStatus.Valid;
        this.chkEnabled.CheckChangedEvent += new EventHandler(this.ChkEnabledCheckChangedEvent);
        // 
        // grpSchedule
        // 
        this.grpSchedule.Controls.Add(this.tableLayoutPanel2);
        this.grpSchedule.Font = new Font("Verdana", 8F, FontStyle.Bold);
        this.grpSchedule.Location = new Point(3, 38);
        this.grpSchedule.Name = "grpSchedule";
        this.grpSchedule.Size = new Size(187, 377);
        this.grpSchedule.TabIndex = 2;
        this.grpSchedule.TabStop = false;
        this.grpSchedule.Text = "Channel 1";
        this.grpSchedule.WidgetStatus = BorderStatus.Valid;
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.ColumnCount = 3;
        this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        this.tableLayoutPanel2.Controls.Add(this.zentevikDataGridView1, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.btnAddScene, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.btnDeleteScene, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.btnNewSchedule, 2, 0);
        this.tableLayoutPanel2.Dock = DockStyle.Fill;
        this.tableLayoutPanel2.Location = new Point(3, 16);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.RowCount = 2;
        this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel2.Size = new Size(181, 358);
        this.tableLayoutPanel2.TabIndex = 2;
        // 
        // zentevikDataGridView1
        // 
        this.zentevikDataGridView1.AllowUserToAddRows = false;
        this.zentevikDataGridView1.AllowUserToDeleteRows = false;
        this.zentevikDataGridView1.AllowUserToResizeRows = false;
        this.zentevikDataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        columnHeaderStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        columnHeaderStyle1.BackColor = Color.FromArgb(125, 125, 125);
        columnHeaderStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold);
        columnHeaderStyle1.ForeColor = Color.FromArgb(255, 255, 255);
        columnHeaderStyle1.SelectionBackColor = Color.FromArgb(204, 255, 0);
        columnHeaderStyle1.SelectionForeColor = Color.FromArgb(25, 25, 25);
        columnHeaderStyle1.WrapMode = DataGridViewTriState.True;
        this.zentevikDataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle1;
        this.zentevikDataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanel2.SetColumnSpan(this.zentevikDataGridView1, 3);
        cellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle1.BackColor = Color.FromArgb(200, 200, 200);
        cellStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold);
        cellStyle1.ForeColor = Color.FromArgb(75, 75, 75);
        cellStyle1.SelectionBackColor = Color.FromArgb(204, 255, 0);
        cellStyle1.SelectionForeColor = Color.FromArgb(25, 25, 25);
        cellStyle1.WrapMode = DataGridViewTriState.False;
        this.zentevikDataGridView1.DefaultCellStyle = cellStyle1;
        this.zentevikDataGridView1.GridColor = Color.FromArgb(100, 100, 100);
        this.zentevikDataGridView1.Location = new Point(3, 33);
        this.zentevikDataGridView1.Name = "zentevikDataGridView1";
        rowHeaderStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeaderStyle1.BackColor = Color.FromArgb(125, 125, 125);
        rowHeaderStyle1.Font = new Font("Verdana", 8F, FontStyle.Bold);
        rowHeaderStyle1.ForeColor = Color.FromArgb(255, 255, 255);
        rowHeaderStyle1.SelectionBackColor = Color.FromArgb(204, 255, 0);
        rowHeaderStyle1.SelectionForeColor = Color.FromArgb(25, 25, 25);
        rowHeaderStyle1.WrapMode = DataGridViewTriState.True;
        this.zentevikDataGridView1.RowHeadersDefaultCellStyle = rowHeaderStyle1;
        this.zentevikDataGridView1.RowHeadersVisible = false;
        this.zentevikDataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.zentevikDataGridView1.RowTemplate.Height = 24;
        this.zentevikDataGridView1.ScrollBars = ScrollBars.Vertical;
        this.zentevikDataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.zentevikDataGridView1.Size = new Size(175, 322);
        this.zentevikDataGridView1.TabIndex = 30;
        this.zentevikDataGridView1.WidgetStatus = BorderStatus.Valid;
        this.zentevikDataGridView1.CellValidated += new DataGridViewCellEventHandler(this.zentevikDataGridView1CellValidated);
        this.zentevikDataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(this.zentevikDataGridView1CellValidating);
        this.zentevikDataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.InvokeDataGridValueChanged);
        this.zentevikDataGridView1.ColumnNameChanged += new DataGridViewColumnEventHandler(this.InvokeDataGridValueChanged);
        this.zentevikDataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.ZentevikDataGridView1EditingControlShowing);
        this.zentevikDataGridView1.SelectionChanged += new EventHandler(this.zentevikDataGridView1SelectionChanged);
        // 
        // btnAddScene
        // 
        this.btnAddScene.AutoSize = true;
        this.btnAddScene.BackColor = Color.FromArgb(234, 236, 255);
        this.btnAddScene.BorderColor = Color.Transparent;
        this.btnAddScene.Dock = DockStyle.Fill;
        this.btnAddScene.FocusRectangleEnabled = true;
        this.btnAddScene.Font = new Font("Verdana", 8F);
        this.btnAddScene.ForeColor = Color.FromArgb(32, 54, 124);
        this.btnAddScene.ImageBorderColor = Color.DarkBlue;
        this.btnAddScene.ImageBorderEnabled = true;
        this.btnAddScene.ImageDropShadow = true;
        this.btnAddScene.ImageFocused = null;
        this.btnAddScene.ImageInactive = null;
        this.btnAddScene.ImageMouseOver = null;
        this.btnAddScene.ImageNormal = null;
        this.btnAddScene.ImagePressed = null;
        this.btnAddScene.InnerBorderColor = Color.LightGray;
        this.btnAddScene.InnerBorderColor_Focus = Color.LightBlue;
        this.btnAddScene.InnerBorderColor_MouseOver = Color.Gold;
        this.btnAddScene.Location = new Point(3, 3);
        this.btnAddScene.Name = "btnAddScene";
        this.btnAddScene.OffsetPressedContent = true;
        this.btnAddScene.Pressed = false;
        this.btnAddScene.Size = new Size(54, 24);
        this.btnAddScene.StretchImage = false;
        this.btnAddScene.TabIndex = 1;
        this.btnAddScene.Text = "+";
        this.btnAddScene.TextDropShadow = false;
        this.btnAddScene.UseVisualStyleBackColor = true;
        this.btnAddScene.Click += new EventHandler(this.BtnAddSceneClick);
        // 
        // btnDeleteScene
        // 
        this.btnDeleteScene.AutoSize = true;
        this.btnDeleteScene.BackColor = Color.FromArgb(234, 236, 255);
        this.btnDeleteScene.BorderColor = Color.Transparent;
        this.btnDeleteScene.Dock = DockStyle.Fill;
        this.btnDeleteScene.Enabled = false;
        this.btnDeleteScene.FocusRectangleEnabled = true;
        this.btnDeleteScene.Font = new Font("Verdana", 8F);
        this.btnDeleteScene.ForeColor = Color.FromArgb(32, 54, 124);
        this.btnDeleteScene.ImageBorderColor = Color.DarkBlue;
        this.btnDeleteScene.ImageBorderEnabled = true;
        this.btnDeleteScene.ImageDropShadow = true;
        this.btnDeleteScene.ImageFocused = null;
        this.btnDeleteScene.ImageInactive = null;
        this.btnDeleteScene.ImageMouseOver = null;
        this.btnDeleteScene.ImageNormal = null;
        this.btnDeleteScene.ImagePressed = null;
        this.btnDeleteScene.InnerBorderColor = Color.LightGray;
        this.btnDeleteScene.InnerBorderColor_Focus = Color.LightBlue;
        this.btnDeleteScene.InnerBorderColor_MouseOver = Color.Gold;
        this.btnDeleteScene.Location = new Point(63, 3);
        this.btnDeleteScene.Name = "btnDeleteScene";
        this.btnDeleteScene.OffsetPressedContent = true;
        this.btnDeleteScene.Pressed = false;
        this.btnDeleteScene.Size = new Size(54, 24);
        this.btnDeleteScene.StretchImage = false;
        this.btnDeleteScene.TabIndex = 2;
        this.btnDeleteScene.Text = "-";
        this.btnDeleteScene.TextDropShadow = false;
        this.btnDeleteScene.UseVisualStyleBackColor = true;
        this.btnDeleteScene.Click += new EventHandler(this.BtnDeleteSceneClick);
        // 
        // btnNewSchedule
        // 
        this.btnNewSchedule.BackColor = Color.FromArgb(234, 236, 255);
        this.btnNewSchedule.BorderColor = Color.Transparent;
        this.btnNewSchedule.Dock = DockStyle.Fill;
        this.btnNewSchedule.FocusRectangleEnabled = true;
        this.btnNewSchedule.Font = new Font("Verdana", 8F);
        this.btnNewSchedule.ForeColor = Color.FromArgb(32, 54, 124);
        this.btnNewSchedule.ImageBorderColor = Color.DarkBlue;
        this.btnNewSchedule.ImageBorderEnabled = false;
        this.btnNewSchedule.ImageDropShadow = false;
        this.btnNewSchedule.ImageFocused = null;
        this.btnNewSchedule.ImageInactive = null;
        this.btnNewSchedule.ImageMouseOver = null;
        this.btnNewSchedule.ImageNormal = ((Image)(resources.GetObject("btnNewSchedule.ImageNormal")));
        this.btnNewSchedule.ImagePressed = null;
        this.btnNewSchedule.InnerBorderColor = Color.LightGray;
        this.btnNewSchedule.InnerBorderColor_Focus = Color.LightBlue;
        this.btnNewSchedule.InnerBorderColor_MouseOver = Color.Gold;
        this.btnNewSchedule.Location = new Point(123, 3);
        this.btnNewSchedule.Name = "btnNewSchedule";
        this.btnNewSchedule.OffsetPressedContent = true;
        this.btnNewSchedule.Pressed = false;
        this.btnNewSchedule.Size = new Size(55, 24);
        this.btnNewSchedule.StretchImage = false;
        this.btnNewSchedule.TabIndex = 3;
        this.btnNewSchedule.TextDropShadow = false;
        this.btnNewSchedule.UseVisualStyleBackColor = true;
        this.btnNewSchedule.Click += new EventHandler(this.BtnNewScheduleClick);
        // 
        // zentevikGroupBox1
        // 
        this.zentevikGroupBox1.Controls.Add(this.tableLayoutPanel3);
        this.zentevikGroupBox1.Font = new Font("Verdana", 8F, FontStyle.Bold);
        this.zentevikGroupBox1.Location = new Point(196, 38);
        this.zentevikGroupBox1.Name = "zentevikGroupBox1";
        this.zentevikGroupBox1.Size = new Size(187, 377);
        this.zentevikGroupBox1.TabIndex = 3;
        this.zentevikGroupBox1.TabStop = false;
        this.zentevikGroupBox1.Text = "Channel 2";
        this.zentevikGroupBox1.WidgetStatus = BorderStatus.Valid;
        // 
        // tableLayoutPanel3
        // 
        this.tableLayoutPanel3.ColumnCount = 3;
        this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
        this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
        this.tableLayoutPanel3.Controls.Add(this.zentevikDataGridView2, 0, 1);
        this.tableLayoutPanel3.Controls.Add(this.btnAddSceneChannel2, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.btnDeleteSceneChannel2, 1, 0);
        this.tableLayoutPanel3.Controls.Add(this.btnNewScheduleChannel2, 2, 0);
        this.tableLayoutPanel3.Dock = DockStyle.Fill;
        this.tableLayoutPanel3.Location = new Point(3, 16);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        this.tableLayoutPanel3.RowCount = 2;
        this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel3.Size = new Size(181, 358);
        this.tableLayoutPanel3.TabIndex = 2;
        // 
        // zentevikDataGridView2
        // 
        this.zentevikDataGridView2.AllowUserToAddRows = false;
        this.zentevikDataGridView2.AllowUserToDeleteRows = false;
        this.zentevikDataGridView2.AllowUserToResizeRows = false;
        this.zentevikDataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        columnHeaderStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        columnHeaderStyle2.BackColor = Color.FromArgb(125, 125, 125);
        columnHeaderStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold);
        columnHeaderStyle2.ForeColor = Color.FromArgb(255, 255, 255);
        columnHeaderStyle2.SelectionBackColor = Color.FromArgb(204, 255, 0);
        columnHeaderStyle2.SelectionForeColor = Color.FromArgb(25, 25, 25);
        columnHeaderStyle2.WrapMode = DataGridViewTriState.True;
        this.zentevikDataGridView2.ColumnHeadersDefaultCellStyle = columnHeaderStyle2;
        this.zentevikDataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanel3.SetColumnSpan(this.zentevikDataGridView2, 3);
        cellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle2.BackColor = Color.FromArgb(200, 200, 200);
        cellStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold);
        cellStyle2.ForeColor = Color.FromArgb(75, 75, 75);
        cellStyle2.SelectionBackColor = Color.FromArgb(204, 255, 0);
        cellStyle2.SelectionForeColor = Color.FromArgb(25, 25, 25);
        cellStyle2.WrapMode = DataGridViewTriState.False;
        this.zentevikDataGridView2.DefaultCellStyle = cellStyle2;
        this.zentevikDataGridView2.GridColor = Color.FromArgb(100, 100, 100);
        this.zentevikDataGridView2.Location = new Point(3, 33);
        this.zentevikDataGridView2.Name = "zentevikDataGridView2";
        rowHeaderStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeaderStyle2.BackColor = Color.FromArgb(125, 125, 125);
        rowHeaderStyle2.Font = new Font("Verdana", 8F, FontStyle.Bold);
        rowHeaderStyle2.ForeColor = Color.FromArgb(255, 255, 255);
        rowHeaderStyle2.SelectionBackColor = Color.FromArgb(204, 255, 0);
        rowHeaderStyle2.SelectionForeColor = Color.FromArgb(25, 25, 25);
        rowHeaderStyle2.WrapMode = DataGridViewTriState.True;
        this.zentevikDataGridView2.RowHeadersDefaultCellStyle = rowHeaderStyle2;
        this.zentevikDataGridView2.RowHeadersVisible = false;
        this.zentevikDataGridView2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.zentevikDataGridView2.RowTemplate.Height = 24;
        this.zentevikDataGridView2.ScrollBars = ScrollBars.Vertical;
        this.zentevikDataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.zentevikDataGridView2.Size = new Size(175, 322);
        this.zentevikDataGridView2.TabIndex = 30;
        this.zentevikDataGridView2.WidgetStatus = BorderStatus.Valid;
        this.zentevikDataGridView2.CellValidated += new DataGridViewCellEventHandler(this.zentevikDataGridView2CellValidated);
        this.zentevikDataGridView2.CellValidating += new DataGridViewCellValidatingEventHandler(this.zentevikDataGridView2CellValidating);
        this.zentevikDataGridView2.CellValueChanged += new DataGridViewCellEventHandler(this.InvokeDataGridValueChanged);
        this.zentevikDataGridView2.ColumnNameChanged += new DataGridViewColumnEventHandler(this.InvokeDataGridValueChanged);
        this.zentevikDataGridView2.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.ZentevikDataGridView2EditingControlShowing);
        this.zentevikDataGridView2.SelectionChanged += new EventHandler(this.zentevikDataGridView2SelectionChanged);
        // 
        // btnAddSceneChannel2
        // 
        this.btnAddSceneChannel2.AutoSize = true;
        this.btnAddSceneChannel2.BackColor = Color.FromArgb(234, 236, 255);
        this.btnAddSceneChannel2.BorderColor = Color.Transparent;
        this.btnAddSceneChannel2.Dock = DockStyle.Fill;
        this.btnAddSceneChannel2.FocusRectangleEnabled = true;
        this.btnAddSceneChannel2.Font = new Font("Verdana", 8F);
        this.btnAddSceneChannel2.ForeColor = Color.FromArgb(32, 54, 124);
        this.btnAddSceneChannel2.ImageBorderColor = Color.DarkBlue;
        this.btnAddSceneChannel2.ImageBorderEnabled = true;
        this.btnAddSceneChannel2.ImageDropShadow = true;
        this.btnAddSceneChannel2.ImageFocused = null;
        this.btnAddSceneChannel2.ImageInactive = null;
        this.btnAddSceneChannel2.ImageMouseOver = null;
        this.btnAddSceneChannel2.ImageNormal = null;
        this.btnAddSceneChannel2.ImagePressed = null;
        this.btnAddSceneChannel2.InnerBorderColor = Color.LightGray;
        this.btnAddSceneChannel2.InnerBorderColor_Focus = Color.LightBlue;
        this.btnAddSceneChannel2.InnerBorderColor_MouseOver = Color.Gold;
        this.btnAddSceneChannel2.Location = new Point(3, 3);
        this.btnAddSceneChannel2.Name = "btnAddSceneChannel2";
        this.btnAddSceneChannel2.OffsetPressedContent = true;
        this.btnAddSceneChannel2.Pressed = false;
        this.btnAddSceneChannel2.Size = new Size(54, 24);
        this.btnAddSceneChannel2.StretchImage = false;
        this.btnAddSceneChannel2.TabIndex = 1;
        this.btnAddSceneChannel2.Text = "+";
        this.btnAddSceneChannel2.TextDropShadow = false;
        this.btnAddSceneChannel2.UseVisualStyleBackColor = true;
        this.btnAddSceneChannel2.Click += new EventHandler(this.BtnAddSceneChannel2Click);
        // 
        // btnDeleteSceneChannel2
        // 
        this.btnDeleteSceneChannel2.AutoSize = true;
        this.btnDeleteSceneChannel2.BackColor = Color.FromArgb(234, 236, 255);
        this.btnDeleteSceneChannel2.BorderColor = Color.Transparent;
        this.btnDeleteSceneChannel2.Dock = DockStyle.Fill;
        this.btnDeleteSceneChannel2.Enabled = false;
        this.btnDeleteSceneChannel2.FocusRectangleEnabled = true;
        this.btnDeleteSceneChannel2.Font = new Font("Verdana", 8F);
        this.btnDeleteSceneChannel2.ForeColor = Color.FromArgb(32, 54, 124);
        this.btnDeleteSceneChannel2.ImageBorderColor = Color.DarkBlue;
        this.btnDeleteSceneChannel2.ImageBorderEnabled = true;
        this.btnDeleteSceneChannel2.ImageDropShadow = true;
        this.btnDeleteSceneChannel2.ImageFocused = null;
        this.btnDeleteSceneChannel2.ImageInactive = null;
        this.btnDeleteSceneChannel2.ImageMouseOver = null;
        this.btnDeleteSceneChannel2.ImageNormal = null;
        this.btnDeleteSceneChannel2.ImagePressed = null;
        this.btnDeleteSceneChannel2.InnerBorderColor = Color.LightGray;
        this.btnDeleteSceneChannel2.InnerBorderColor_Focus = Color.LightBlue;
        this.btnDeleteSceneChannel2.InnerBorderColor_MouseOver = Color.Gold;
        this.btnDeleteSceneChannel2.Location = new Point(63, 3);
        this.btnDeleteSceneChannel2.Name = "btnDeleteSceneChannel2";
        this.btnDeleteSceneChannel2.OffsetPressedContent = true;
        this.btnDeleteSceneChannel2.Pressed = false;
        this.btnDeleteSceneChannel2.Size = new Size(54, 24);
        this.btnDeleteSceneChannel2.StretchImage = false;
        this.btnDeleteSceneChannel2.TabIndex = 2;
        this.btnDeleteSceneChannel2.Text = "-";
        this.btnDeleteSceneChannel2.TextDropShadow = false;
        this.btnDeleteSceneChannel2.UseVisualStyleBackColor = true;
        this.btnDeleteSceneChannel2.Click += new EventHandler(this.BtnDeleteSceneChannel2Click);
        // 
        // btnNewScheduleChannel2
        // 
        this.btnNewScheduleChannel2.BackColor = Color.FromArgb(234, 236, 255);
        this.btnNewScheduleChannel2.BorderColor = Color.Transparent;
        this.btnNewScheduleChannel2.Dock = DockStyle.Fill;
        this.btnNewScheduleChannel2.FocusRectangleEnabled = true;
        this.btnNewScheduleChannel2.Font = new Font("Verdana", 8F);
        this.btnNewScheduleChannel2.ForeColor = Color.FromArgb(32, 54, 124);
        this.btnNewScheduleChannel2.ImageBorderColor = Color.DarkBlue;
        this.btnNewScheduleChannel2.ImageBorderEnabled = false;
        this.btnNewScheduleChannel2.ImageDropShadow = false;
        this.btnNewScheduleChannel2.ImageFocused = null;
        this.btnNewScheduleChannel2.ImageInactive = null;
        this.btnNewScheduleChannel2.ImageMouseOver = null;
        this.btnNewScheduleChannel2.ImageNormal = ((Image)(resources.GetObject("btnNewScheduleChannel2.ImageNormal")));
        this.btnNewScheduleChannel2.ImagePressed = null;
        this.btnNewScheduleChannel2.InnerBorderColor = Color.LightGray;
        this.btnNewScheduleChannel2.InnerBorderColor_Focus = Color.LightBlue;
        this.btnNewScheduleChannel2.InnerBorderColor_MouseOver = Color.Gold;
        this.btnNewScheduleChannel2.Location = new Point(123, 3);
        this.btnNewScheduleChannel2.Name = "btnNewScheduleChannel2";
        this.btnNewScheduleChannel2.OffsetPressedContent = true;
        this.btnNewScheduleChannel2.Pressed = false;
        this.btnNewScheduleChannel2.Size = new Size(55, 24);
        this.btnNewScheduleChannel2.StretchImage = false;
        this.btnNewScheduleChannel2.TabIndex = 3;
        this.btnNewScheduleChannel2.TextDropShadow = false;
        this.btnNewScheduleChannel2.UseVisualStyleBackColor = true;
        this.btnNewScheduleChannel2.Click += new EventHandler(this.BtnNewScheduleChannel2Click);
        // 
        // ZentevikCloDualChannelControl
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "ZentevikCloDualChannelControl";
        this.Size = new Size(386, 418);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.grpSchedule.ResumeLayout(false);
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        ((ISupportInitialize)(this.zentevikDataGridView1)).EndInit();
        this.zentevikGroupBox1.ResumeLayout(false);
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        ((ISupportInitialize)(this.zentevikDataGridView2)).EndInit();
        this.ResumeLayout(false);
      }

      #endregion

      /// <summary>
      /// A event argument type for CLO feature pending on scene addition or removal.
      /// </summary>
      public class SceneEventArgs : EventArgs
      {
        /// <summary>
        /// Gets or sets an index pointing to the modified scene.
        /// </summary>
        public int SceneNumber { get; set; }
      }
    }
  }
}
