using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LordeMex.Features
{
    /// <summary>
    /// Base of the feature editors that show their settings as a list of labelled fields (number,
    /// choice or check box), each with its value, border status and status message; with the
    /// feature-enable check box, the configuring/enabling rights and the change events the views
    /// listen to. A field is found by the name of the property that shows it.
    /// </summary>
    public abstract class ZentevikFeatureFieldsControl : UserControl
    {
        /// <summary>One labelled field of the editor.</summary>
        protected sealed class Field
        {
            internal ZentevikLabel Label;
            internal Control Widget;
            internal ZentevikStatusDecorator Decorator;
            internal BorderStatus Status = BorderStatus.Valid;

            /// <summary>Raised when the user (or a setter) changes the value while events are not suspended.</summary>
            public event EventHandler Changed;

            internal void RaiseChanged(object sender) => Changed?.Invoke(sender, EventArgs.Empty);
        }

        private readonly Dictionary<string, Field> _fields = new Dictionary<string, Field>();
        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        private readonly ZentevikCheckBox _enabler = new ZentevikCheckBox();
        private bool _holdEvents;
        private bool _configuringAllowed = true;
        private bool _enablingAllowed = true;

        public event EventHandler ValuesChanged;
        public event EventHandler FeatureEnabledChanged;

        protected ZentevikFeatureFieldsControl()
        {
            _table.ColumnCount = 2;
            _table.AutoSize = true;
            _table.Dock = DockStyle.Top;
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _enabler.LabelText = "Enable feature";
            _enabler.Dock = DockStyle.Top;
            _enabler.Height = 24;
            _enabler.Visible = false;
            _enabler.CheckChangedEvent += (sender, args) =>
            {
                UpdateEnabledState();
                if (!_holdEvents)
                {
                    FeatureEnabledChanged?.Invoke(this, EventArgs.Empty);
                }
            };
            AutoScroll = true;
            Controls.Add(_table);
            Controls.Add(_enabler);
        }

        #region Fields

        protected Field AddNumeric(string name, decimal minimum, decimal maximum, int decimalPlaces = 0)
        {
            var box = new ZentevikNumericUpDown { Minimum = minimum, Maximum = maximum, DecimalPlaces = decimalPlaces, Width = 120 };
            Field field = AddField(name, box);
            box.ValueChanged += (sender, args) => OnFieldChanged(field);
            return field;
        }

        protected Field AddCombo(string name)
        {
            var box = new ZentevikComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
            Field field = AddField(name, box);
            box.SelectedIndexChanged += (sender, args) => OnFieldChanged(field);
            return field;
        }

        protected Field AddCheck(string name)
        {
            var box = new ZentevikCheckBox { LabelText = string.Empty, Width = 40, Height = 24 };
            Field field = AddField(name, box);
            box.CheckChangedEvent += (sender, args) => OnFieldChanged(field);
            return field;
        }

        protected Field AddText(string name)
        {
            var box = new ZentevikTextBox { Width = 120 };
            Field field = AddField(name, box);
            box.TextChanged += (sender, args) => OnFieldChanged(field);
            return field;
        }

        private Field AddField(string name, Control widget)
        {
            var field = new Field
            {
                Label = new ZentevikLabel { Text = LabelFromName(name), AutoSize = true, Anchor = AnchorStyles.Left },
                Widget = widget
            };
            field.Decorator = new ZentevikStatusDecorator(widget);
            _fields.Add(name, field);
            _table.RowCount = _fields.Count;
            _table.Controls.Add(field.Label, 0, _fields.Count - 1);
            _table.Controls.Add(widget, 1, _fields.Count - 1);
            return field;
        }

        /// <summary>"Group1OccupancyMode" -> "Group 1 occupancy mode".</summary>
        private static string LabelFromName(string name)
        {
            string spaced = Regex.Replace(name, "(?<=[a-z])(?=[A-Z0-9])|(?<=[0-9])(?=[A-Z])", " ");
            return spaced.Substring(0, 1) + spaced.Substring(1).ToLowerInvariant();
        }

        protected Field GetField(string name)
        {
            return _fields[name];
        }

        private void OnFieldChanged(Field field)
        {
            if (_holdEvents)
            {
                return;
            }
            field.RaiseChanged(this);
            ValuesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The value of a field converted to T (a choice gives the key of the selected option).</summary>
        protected T Get<T>(string name)
        {
            Control widget = GetField(name).Widget;
            object value;
            if (widget is ZentevikNumericUpDown number)
            {
                value = number.Value;
            }
            else if (widget is ZentevikCheckBox check)
            {
                value = check.Checked;
            }
            else if (widget is TextBox text)
            {
                value = text.Text;
            }
            else
            {
                value = ((ComboBox)widget).SelectedItem is KeyValuePair<int, string> item ? item.Key : 0;
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>Shows a value; a number is kept within the field's bounds, a choice not offered selects nothing.</summary>
        protected void Set<T>(string name, T value)
        {
            Utility.Threading.ExecuteAction(() =>
            {
                Control widget = GetField(name).Widget;
                bool hold = _holdEvents;
                _holdEvents = true;
                if (widget is ZentevikNumericUpDown number)
                {
                    decimal v = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, v));
                }
                else if (widget is ZentevikCheckBox check)
                {
                    check.Checked = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                }
                else if (widget is TextBox text)
                {
                    text.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    var combo = (ComboBox)widget;
                    int key = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    combo.SelectedItem = combo.Items.Cast<KeyValuePair<int, string>>().FirstOrDefault(i => i.Key == key);
                    if (combo.SelectedItem == null || ((KeyValuePair<int, string>)combo.SelectedItem).Key != key)
                    {
                        combo.SelectedIndex = -1;
                    }
                }
                _holdEvents = hold;
            }, this);
        }

        protected BorderStatus GetStatus(string name) => GetField(name).Status;

        protected void SetStatus(string name, BorderStatus status)
        {
            Field field = GetField(name);
            field.Status = status;
            Utility.Threading.ExecuteAction(() => { if (field.Widget is IWidgetStatus widget) { widget.WidgetStatus = status; } }, this);
        }

        protected string GetMessage(string name) => GetField(name).Decorator.StatusMessage;

        protected void SetMessage(string name, string message) => GetField(name).Decorator.StatusMessage = message;

        /// <summary>The options of a choice field (key shown by its text).</summary>
        protected void SetOptions(string name, IDictionary<int, string> options)
        {
            var combo = (ComboBox)GetField(name).Widget;
            Utility.Threading.ExecuteAction(() =>
            {
                bool hold = _holdEvents;
                _holdEvents = true;
                combo.DisplayMember = "Value";
                combo.Items.Clear();
                foreach (KeyValuePair<int, string> option in options ?? new Dictionary<int, string>())
                {
                    combo.Items.Add(option);
                }
                _holdEvents = hold;
            }, this);
        }

        /// <summary>Shows the unit after the field's label.</summary>
        protected void SetUnit(string name, string unit)
        {
            ZentevikLabel label = GetField(name).Label;
            label.Text = LabelFromName(name) + (string.IsNullOrEmpty(unit) ? string.Empty : " (" + unit + ")");
        }

        protected void SetMinimum(string name, decimal minimum)
        {
            var box = (ZentevikNumericUpDown)GetField(name).Widget;
            box.Minimum = Math.Min(minimum, box.Maximum);
        }

        protected void SetMaximum(string name, decimal maximum)
        {
            var box = (ZentevikNumericUpDown)GetField(name).Widget;
            box.Maximum = Math.Max(maximum, box.Minimum);
        }

        /// <summary>Shows or hides the fields whose names contain the given part (for the Has* switches).</summary>
        protected void ShowFields(string namePart, bool visible)
        {
            foreach (KeyValuePair<string, Field> pair in _fields.Where(p => p.Key.Contains(namePart)))
            {
                pair.Value.Label.Visible = visible;
                pair.Value.Widget.Visible = visible;
            }
        }

        #endregion

        #region Events and rights

        /// <summary>Changes made while suspended raise no events (they are dropped, not queued).</summary>
        public void SuspendEvents()
        {
            _holdEvents = true;
        }

        public void ResumeEvents()
        {
            _holdEvents = false;
        }

        protected bool EventsSuspended => _holdEvents;

        /// <summary>Shows the feature-enable check box.</summary>
        public bool ShowEnabled
        {
            get { return _enabler.Visible; }
            set { _enabler.Visible = value; }
        }

        public bool FeatureEnabled
        {
            get { return _enabler.Checked; }
            set
            {
                bool hold = _holdEvents;
                _holdEvents = true;
                _enabler.Checked = value;
                _holdEvents = hold;
                UpdateEnabledState();
            }
        }

        public bool EnablingAllowed
        {
            get { return _enablingAllowed; }
            set { _enablingAllowed = value; UpdateEnabledState(); }
        }

        public bool ConfiguringAllowed
        {
            get { return _configuringAllowed; }
            set { _configuringAllowed = value; UpdateEnabledState(); }
        }

        /// <summary>The fields can be changed when configuring is allowed and, with an enable box, the feature is on.</summary>
        private void UpdateEnabledState()
        {
            Utility.Threading.ExecuteAction(() =>
            {
                _enabler.Enabled = _enablingAllowed;
                _table.Enabled = _configuringAllowed && (!_enabler.Visible || _enabler.Checked);
            }, this);
        }

        #endregion
    }
}
