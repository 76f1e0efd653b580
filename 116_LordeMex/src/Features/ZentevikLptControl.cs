/*
 * A user control that shows an execution-state drop-down, a test-id drop-down and a test-result
 * label, and exposes them as byte and string properties. Every public accessor first throws
 * ObjectDisposedException once the control is disposed, and every setter applies its UI change
 * through Utility.Threading.ExecuteAction with this control. The lists are filled by
 * InitializeComboBoxes and later SetTestIdOptions, which bind byte keys as values and strings as
 * display text. Selection changes in either list raise ExecutorStateValueChanged or
 * TestIdValueChanged unless SuspendEvents has been called. Each list also has a status decorator
 * whose message is exposed here and disposed with the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public partial class ZentevikLptControl : UserControl
    {
        /// <summary>
        /// Each decorator is bound to one combo box in the constructor and holds the status message
        /// for it; both are disposed in Dispose.
        /// </summary>
        private readonly ZentevikStatusDecorator _executionStatusDecorator;
        private readonly ZentevikStatusDecorator _testIdDecorator;
        /// <summary>
        /// Starts true, matching the enabled combo boxes the designer creates;
        /// ConfigureAllowedUpdates copies it onto both lists' Enabled.
        /// </summary>
        private bool _configuringAllowed = true;
        /// <summary>
        /// While true, both SelectedIndexChanged handlers return without raising the public events.
        /// It is a plain flag rather than a counter, so one ResumeEvents ends any number of
        /// SuspendEvents calls.
        /// </summary>
        private bool _suspendEvents;
        private TableLayoutPanel tlpLpt;
        private ZentevikLabel lblTestId;
        private ZentevikComboBox cboTestId;
        private ZentevikLabel lblDescriptionTestId;
        private ZentevikLabel lblExecutionState;
        private ZentevikLabel lblTestResultValue;
        private ZentevikLabel lblTestResult;
        private ZentevikComboBox cboExecutionState;

        public ZentevikLptControl()
        {
            InitializeComponent();
            // The decorators wrap the combo boxes, so they can only be created after
            // InitializeComponent has built them.
            _executionStatusDecorator = new ZentevikStatusDecorator(cboExecutionState);
            _testIdDecorator = new ZentevikStatusDecorator(cboTestId);
        }

        public event EventHandler ExecutorStateValueChanged;
        public event EventHandler TestIdValueChanged;

        public byte ExecutionState
        {
            get
            {
                CheckDisposedStatus();
                // SelectedValue is the dictionary key because ValueMember is "Key"; it is unboxed
                // straight to byte, so it needs a bound list with an item selected.
                return (byte)cboExecutionState.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                // A value that is not a key in the bound list does not select anything; if the
                // list has items, the selection is cleared instead.
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboExecutionState, value), this);
            }
        }

        public string ExecutionStateMessage
        {
            get
            {
                CheckDisposedStatus();
                return _executionStatusDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _executionStatusDecorator.StatusMessage = value, this);
            }
        }

        public BorderStatus ExecutionStateStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboExecutionState.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboExecutionState.WidgetStatus = value, this);
            }
        }

        public byte TestId
        {
            get
            {
                CheckDisposedStatus();
                return (byte)cboTestId.SelectedValue;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => SetComboBoxValue(cboTestId, value), this);
            }
        }

        public string TestIdMessage
        {
            get
            {
                CheckDisposedStatus();
                return _testIdDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => _testIdDecorator.StatusMessage = value, this);
            }
        }

        public BorderStatus TestIdStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboTestId.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => cboTestId.WidgetStatus = value, this);
            }
        }

        public string TestResult
        {
            get
            {
                CheckDisposedStatus();
                return lblTestResultValue.Text;
            }
            set
            {
                CheckDisposedStatus();
                Utility.Threading.ExecuteAction(() => lblTestResultValue.Text = value, this);
            }
        }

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
                // The Enabled update runs only when the value actually changes.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;

                    Utility.Threading.ExecuteAction(ConfigureAllowedUpdates, this);
                }
            }
        }

        public void InitializeComboBoxes(Dictionary<byte, string> executionStateOptions)
        {
            InitializeComboBox(cboExecutionState, executionStateOptions);
            // The test-id list starts bound to an empty list; SetTestIdOptions replaces it later.
            InitializeComboBox(cboTestId, new Dictionary<byte, string>());
        }

        public void SetTestIdOptions(Dictionary<byte, string> testIdOptions)
        {
            Utility.Threading.ExecuteAction(() =>
            {
                // Rebinding replaces the whole option list, so the previous selection is not
                // carried over by this call.
                InitializeComboBox(cboTestId, testIdOptions);
            }, this);
        }

        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _suspendEvents = true;
        }

        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _suspendEvents = false;
        }

        protected override void Dispose(bool disposing)
        {
            _executionStatusDecorator.Dispose();
            _testIdDecorator.Dispose();
            base.Dispose(disposing);
        }

        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        private void InvokeExecutorStateValueChanged(object sender, EventArgs e)
        {
            if (_suspendEvents)
            {
                return;
            }

            // The sender is this control rather than the inner combo box, so subscribers read the
            // new value through the public properties.
            ExecutorStateValueChanged?.Invoke(this, new EventArgs());
        }

        private void InvokeTestIdValueChanged(object sender, EventArgs e)
        {
            if (_suspendEvents)
            {
                return;
            }

            TestIdValueChanged?.Invoke(this, new EventArgs());
        }

        private void ConfigureAllowedUpdates()
        {
            cboExecutionState.Enabled = _configuringAllowed;
            cboTestId.Enabled = _configuringAllowed;
        }

        private void InitializeComboBox(ComboBox comboBox, Dictionary<byte, string> dataSource)
        {
            if (dataSource is null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";

            // ToList yields a List<KeyValuePair<byte, string>>, the exact type SetComboBoxValue
            // pattern-matches on; binding any other list type makes that method do nothing.
            comboBox.DataSource =
                dataSource.ToList();
        }

        /// <summary>
        /// For example, with keys {0, 1, 2}: value 1 selects that item, value 5 sets SelectedIndex
        /// to -1, and with an empty or unbound list nothing changes.
        /// </summary>
        private void SetComboBoxValue(ComboBox comboBox, byte value)
        {
            if (comboBox.DataSource is null)
            {
                return;
            }

            if (comboBox.DataSource is List<KeyValuePair<byte, string>> dataSource)
            {
                // Any walks the list once per call, so the cost grows with the number of options.
                if (dataSource.Any(x => x.Key == value))
                {
                    comboBox.SelectedValue = value;
                }
                else if (dataSource.Any())
                {
                    // Reached only when the value is missing and the list has items; an empty list
                    // keeps its current state.
                    comboBox.SelectedIndex = -1;
                }
            }
        }
    }
}
