namespace LordeMex.Features
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Utility;

    /// <summary>
    /// Implementation of the widget that is used to show and set lamp selections.
    /// </summary>
    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "The widget is localized during unit tests.")]
    public partial class ZentevikLampSelectionControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Decorator used to take care of the validity readout of the control.
        /// </summary>
        private readonly ZentevikStatusDecorator _valueStatusDecorator;

        /// <summary>
        /// Defines whether configuring is allowed or not.
        /// </summary>
        private bool _configuringAllowed = true;

        /// <summary>
        /// Instantiates a new instance of the <see cref="ZentevikLampSelectionControl"/> class.
        /// </summary>
        public ZentevikLampSelectionControl()
        {
            InitializeComponent();

            // The decorator wraps the combo box, so it can only be created after
            // InitializeComponent has built that field.
            _valueStatusDecorator = new ZentevikStatusDecorator(zentevikComboBoxSelection1);
            // Goes through the Values setter, so the list starts with one empty entry rather than
            // with no entries.
            Values = new List<string>() { string.Empty };
        }

        #region Events
        /// <summary>
        /// Occurs when selection changes.
        /// </summary>
        public event EventHandler SelectionChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the values visible on the widget.
        /// </summary>
        /// <remarks>
        /// Property should not be visible on the GUI.
        /// The property should not be part of the designer serialization.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> Values
        {
            get
            {
                // Every accessor checks disposal first, so use after Dispose throws
                // ObjectDisposedException before the child control is touched.
                CheckDisposedStatus();

                return zentevikComboBoxSelection1.Values;
            }

            set
            {
                CheckDisposedStatus();

                // The write goes through Threading.ExecuteAction with this control, which routes
                // it to the interface thread.
                Threading.ExecuteAction(
                    delegate
                    {
                        zentevikComboBoxSelection1.Values = value;
                    },
                    this);
            }
        }

        /// <summary>
        /// Gets/Sets the selected index.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                CheckDisposedStatus();

                return zentevikComboBoxSelection1.SelectedIndex;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(
                    delegate
                    {
                        zentevikComboBoxSelection1.SelectedIndex = value;
                    },
                    this);
            }
        }

        /// <summary>
        /// Gets/Sets the status of the selection widget.
        /// </summary>
        public BorderStatus SelectedIndexStatus
        {
            get
            {
                CheckDisposedStatus();

                return zentevikComboBoxSelection1.WidgetStatus;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(
                    delegate
                    {
                        zentevikComboBoxSelection1.WidgetStatus = value;
                    },
                    this);
            }
        }

        /// <summary>
        /// Gets/sets the status message to be shown when the widget is in negative status.
        /// </summary>
        public string SelectedIndexStatusMessage
        {
            get
            {
                CheckDisposedStatus();

                return _valueStatusDecorator.StatusMessage;
            }

            set
            {
                CheckDisposedStatus();

                Threading.ExecuteAction(
                    delegate
                    {
                        _valueStatusDecorator.StatusMessage = value;
                    },
                    this);
            }
        }

        /// <summary>
        /// Gets/sets setting the allowed/disallowed to configure widget.
        /// </summary>
        /// <remarks>
        /// Property should not be visible on the GUI.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

                // Setting the current value again does no interface work.
                if (_configuringAllowed != value)
                {
                    // The field is stored before the update is dispatched, so UpdateViewState
                    // reads the new value.
                    _configuringAllowed = value;

                    Threading.ExecuteAction(UpdateViewState, this);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="UserControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// 	<see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The decorator is released on every call, whatever the value of disposing, and before
            // the base class releases the child controls it wraps.
            _valueStatusDecorator.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checks whether the control is disposed or not.
        /// </summary>
        private void CheckDisposedStatus()
        {
            // The runtime type name is used, so a derived control reports its own name in the
            // exception.
            if (IsDisposed)
            {
                // Base on agreed on code convention
                // ReSharper disable once NotResolvedInText
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        #region Update methods
        /// <summary>
        /// Updates the state of the widget.
        /// </summary>
        private void UpdateViewState()
        {
            // This blocks only user input; the SelectedIndex and Values setters do not consult the
            // flag, so code can still change the selection while configuring is disallowed.
            zentevikComboBoxSelection1.Enabled = _configuringAllowed;
        }

        /// <summary>
        /// Called when the selection has been changed. This trigger the <see cref="SelectionChanged"/> event.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.EventArgs"/> instance containing the event data.
        /// </param>
        private void ZentevikComboBoxSelection1SelectionChanged(object sender, EventArgs e)
        {
            // The event is raised with this control as sender rather than the inner combo box, and
            // the event data is passed on unchanged; nothing happens when there are no
            // subscribers.
            SelectionChanged?.Invoke(this, e);
        }
        #endregion
        #endregion
    }
}
