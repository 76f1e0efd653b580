/*
 * Base WinForms control that binds int-keyed dictionaries to combo boxes and raises a
 * ValuesChanged event that derived controls can batch. Derived classes call InvokeValuesChanged
 * after edits, and those calls are dropped between SuspendEvents and ResumeEvents. Combo boxes
 * must be filled through InitializeComboBox before GetComboBoxValue or SetComboBoxValue, because
 * SetComboBoxValue casts the data source back to the list stored there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LordeMex.Features
{
    public class ZentevikActiLumeParentControl : UserControl
    {
        #region Memmbers

        /// <summary>
        /// Flag checked by InvokeValuesChanged; it is true from construction onward.
        /// </summary>
        protected bool _fireEvents;

        #endregion

        #region Constructor
        public ZentevikActiLumeParentControl()
        {
            InitializeComponent();
            _fireEvents = true;
        }
        #endregion

        #region Events
        public event EventHandler ValuesChanged;
        #endregion

        #region Methods

        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _fireEvents = false;
        }

        /// <summary>
        /// Raises ValuesChanged once on resume, whether or not anything changed while events were
        /// suspended.
        /// </summary>
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _fireEvents = true;
            InvokeValuesChanged();
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Assignes the data source for the combo box.
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="dataSource"></param>
        protected void InitializeComboBox(ComboBox comboBox, Dictionary<int, string> dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException(nameof(dataSource));
            }

            if (dataSource.Count == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(dataSource), "Data source can't be empty");
            }

            // ToList produces a List<KeyValuePair<int, string>>, whose Key and Value properties
            // the member names below bind to, and SetComboBoxValue casts back to exactly this
            // type.
            var convertedSource = dataSource.ToList();

            comboBox.DataSource = convertedSource;
            comboBox.ValueMember = "Key";
            comboBox.DisplayMember = "Value";
            // Selecting the first entry lets GetComboBoxValue succeed right after initialization.
            comboBox.SelectedIndex = 0;
        }

        protected int GetComboBoxValue(ComboBox comboBox)
        {
            if (comboBox.SelectedIndex > -1)
            {
                // The cast assumes the box was bound by InitializeComboBox, so SelectedValue is a
                // boxed int key.
                return (int)comboBox.SelectedValue; 
            }
            else
            {
                //no item selected
                throw new IndexOutOfRangeException("No item was selected");
            }
        }

        protected void SetComboBoxValue(ComboBox comboBox, int value)
        {
            var list = (List<KeyValuePair<int, string>>)comboBox.DataSource;
            // An unknown value falls back to the first entry; for example, with keys {1, 2} and
            // value 5, key 1 is selected.
            if (list.Any(x => x.Key == value))
            {
                comboBox.SelectedValue = value;
            }
            else
            {
                comboBox.SelectedValue = list.First().Key;
            }
        }

        /// <summary>
        /// Raises ValuesChanged unless events are suspended.
        /// </summary>
        protected void InvokeValuesChanged()
        {
            if (_fireEvents)
            {
                ValuesChanged?.Invoke(this, new EventArgs());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Suspend and Resume call this so a disposed control throws instead of silently changing
        /// the flag.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

    }
}
