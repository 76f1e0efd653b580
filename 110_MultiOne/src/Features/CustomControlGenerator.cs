/*
 * Builds Windows Forms controls from the items of a ControlContentFormat and places them into a
 * TableLayoutPanel, one inserted row per item, with a caption label and an optional unit label
 * beside plain editors. ConvertToControl chooses the control from each item's ControlType and
 * recurses for combined and table items. SetHooksAndProperties then does two things for each
 * control: it wires control events that write user input back into the item, and it queues a
 * refresh action that reads value, status message, border status and enabled state back from the
 * item. The queued actions and status decorators are shared across every generation call on the
 * instance. HookEvents makes both view-model events run all queued actions, and UnhookEvents
 * detaches them, clears the actions and disposes the decorators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.ViewModel;

namespace MultiOne.Features
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LordeMex;
    using View;

    /// <summary>
    /// An instance keeps collecting decorators and refresh actions over every
    /// GenerateCustomControls call until UnhookEvents clears them.
    /// </summary>
    internal class CustomControlGenerator
    {
        /// <summary>
        /// Absolute row height used by the two-argument overload, and the unit from which group box
        /// heights are multiplied.
        /// </summary>
        private const float DEFAULT_ROW_HEIGHT = 27f;
        /// <summary>
        /// Column indices in the target tables: caption label, the control itself, and the optional
        /// unit label.
        /// </summary>
        private const int FIRST_COLUMN = 0;
        private const int SECOND_COLUMN = 1;
        private const int THIRD_COLUMN = 2;

        /// <summary>
        /// Decorators created for text boxes, numeric up-downs and check boxes; they are kept here
        /// only so that UnhookEvents can dispose them.
        /// </summary>
        private readonly List<ZentevikStatusDecorator> _statusDecorators = new List<ZentevikStatusDecorator>();

        /// <summary>
        /// Refresh closures, one per hooked control plus one per unit label, run in insertion order
        /// on every view-model event. The list is read at event time, so actions added after
        /// HookEvents still run.
        /// </summary>
        private readonly List<Action> _viewModelValuesReplacedActions = new List<Action>();

        internal void GenerateCustomControls(TableLayoutPanel destinationPanel, ControlContentFormat format)
        {
            // Delegates with DEFAULT_ROW_HEIGHT as the height of each added row.
            GenerateCustomControls(destinationPanel, format, DEFAULT_ROW_HEIGHT);
        }

        /// <summary>
        /// For each item this converts, hooks, inserts a row and places the control. An item whose
        /// conversion returns null is skipped, and no row is inserted for it.
        /// </summary>
        internal void GenerateCustomControls(TableLayoutPanel destinationPanel, ControlContentFormat format, float addedRowHeight)
        {
            foreach (var cci in format.Items)
            {
                var control = ConvertToControl(cci);
                if (control == null)
                    continue;

                SetHooksAndProperties(control, cci);

                // The panel must already hold at least one row style, and new rows go just before
                // the last one. With two existing styles, rowIndex is 1 and the old last row moves
                // to index 2.
                var rowIndex = destinationPanel.RowStyles.Count - 1;//should always generate before the bottom filling row.
                // A group box gets a header row plus one row per sub-item. For example, 3
                // sub-items at 27 give 27 + 3 * 27 = 108. Sub-items that later convert to null
                // still count toward this height.
                var rowHeight = control.GetType() == typeof(ZentevikGroupBox) ? addedRowHeight + (cci.Items.Count * addedRowHeight) : addedRowHeight;
                destinationPanel.RowStyles.Insert(rowIndex, new RowStyle(SizeType.Absolute, rowHeight));

                if (control.GetType() == typeof(ZentevikGroupBox))
                {
                    // The nested sub-item table is built and attached to the group box before the
                    // box is placed in the panel.
                    AddSubItems(ref control, cci.Items, addedRowHeight);
                    destinationPanel.Controls.Add(control, FIRST_COLUMN, rowIndex);
                    destinationPanel.SetColumnSpan(control, 2);
                }
                else if (control.GetType() == typeof(ZentevikCheckBox))
                {
                    // The check box shows its own LabelText, so no separate caption label is
                    // added.
                    destinationPanel.Controls.Add(control, FIRST_COLUMN, rowIndex);
                    destinationPanel.SetColumnSpan(control, 2);//checkbox occupies two columns
                }
                else if (control.GetType() == typeof(ZentevikCombinedControl))
                {
                    // Combined controls are built with their own label, so they span all three
                    // columns.
                    destinationPanel.Controls.Add(control, FIRST_COLUMN, rowIndex);
                    destinationPanel.SetColumnSpan(control, 3);
                }
                else if (control.GetType() == typeof(TableLayoutPanel))
                {
                    // Nested tables from ConvertToControl carry their own caption label as their
                    // first cell, so they also span all three columns.
                    destinationPanel.Controls.Add(control, FIRST_COLUMN, rowIndex);
                    destinationPanel.SetColumnSpan(control, 3);
                }
                else
                {
                    // Every other control gets a caption from LabelContent in the first column and
                    // sits in the second column.
                    destinationPanel.Controls.Add(new ZentevikLabel { Text = cci.LabelContent, Dock = DockStyle.Fill }, FIRST_COLUMN, rowIndex);
                    destinationPanel.Controls.Add(control, SECOND_COLUMN, rowIndex);
                    
                    // The unit label is created only if Unit() is non-blank at generation time.
                    // After that, its text is refreshed on each view-model event, even if the unit
                    // later becomes blank.
                    if (!string.IsNullOrWhiteSpace(cci.Unit()))
                    {
                        var unitLabel = new ZentevikLabel {Text = cci.Unit(), Dock = DockStyle.Fill};
                        // Each foreach iteration captures its own cci and unitLabel, so every
                        // closure refreshes its own row.
                        _viewModelValuesReplacedActions.Add(() =>
                        {
                            Utility.Threading.ExecuteAction(() => unitLabel.Text = cci.Unit(), unitLabel);
                        });
                        destinationPanel.Controls.Add(unitLabel, THIRD_COLUMN, rowIndex);
                    }
                }
            }
        }

        internal void HookEvents(FeatureViewModel viewModel)
        {
            // Both events go to the same handler, so any single property change refreshes every
            // generated control, not only the one bound to that property.
            viewModel.ViewModelReplaced += ViewModelValuesReplaced;
            viewModel.PropertyChanged += ViewModelValuesReplaced;
        }

        internal void UnhookEvents(FeatureViewModel viewModel)
        {
            // Must receive the same view model that was given to HookEvents. Controls already
            // generated keep their own write-back handlers, so only the view-model-to-control
            // direction stops.
            viewModel.ViewModelReplaced -= ViewModelValuesReplaced;
            viewModel.PropertyChanged -= ViewModelValuesReplaced;

            // After clearing, a later GenerateCustomControls call starts from empty lists.
            _viewModelValuesReplacedActions.Clear();

            foreach (var decorator in _statusDecorators)
                decorator.Dispose();

            _statusDecorators.Clear();
        }

        private void ViewModelValuesReplaced(object sender, EventArgs eventArgs)
        {
            // The actions run one after another, so an exception thrown by one action skips all
            // actions after it.
            foreach (var action in _viewModelValuesReplacedActions)
                action();
        }

        /// <summary>
        /// Attaches a decorator, a refresh action, write-back handlers and a self-removing Disposed
        /// handler, chosen by the exact runtime type. Group boxes, combined controls and nested
        /// tables match no branch; their children are hooked while they are being built.
        /// </summary>
        private void SetHooksAndProperties(Control control, ControlContentItem contentItem)
        {
            // The three text box types all bind to a ControlContentItem<string>.
            if (control.GetType() == typeof(ZentevikTextBox) || control.GetType() == typeof(ZentevikNumericTextbox) ||
                control.GetType() == typeof(ZentevikNumericWithSpecialCharacterTextbox))
            {
                // The initial status message is taken from the item's parameter at hook time; the
                // refresh action updates it afterwards.
                var newDecorator = new ZentevikStatusDecorator(control)
                {
                    StatusMessage = ((ControlContentItem<string>)contentItem).GetParameter().StatusMessage
                };

                _statusDecorators.Add(newDecorator);

                Action onViewModelValuesReplaced = () =>
                {
                    // The cast throws when the action runs unless every control reaching this
                    // branch is a ZentevikTextBox.
                    var typedControl = (ZentevikTextBox)control;

                    // The numeric variants limit input length to the digit count of MaxValue. For
                    // example, MaxValue 9999 gives "9999".Length = 4, and -100 also gives 4
                    // because the sign is counted.
                    if (control.GetType() == typeof(ZentevikNumericTextbox) ||
                        control.GetType() == typeof(ZentevikNumericWithSpecialCharacterTextbox))
                        Utility.Threading.ExecuteAction(() =>
                            typedControl.MaxLength = ((ControlContentItem<string>)contentItem).MaxValue.ToString().Length,
                            control);

                    // The control text is overwritten with the item value on every view-model
                    // event, which replaces any typing that has not yet been validated.
                    Action applyViewModelText = () => control.Text = ((ControlContentItem<string>)contentItem).GetValue();
                        
                    Utility.Threading.ExecuteAction(applyViewModelText, control);

                    // Refresh order is text, then status message, then border status, then enabled
                    // state.
                    Action updateStatusAction = () => newDecorator.StatusMessage =
                        ((ControlContentItem<string>)contentItem).GetParameter().StatusMessage;

                    Utility.Threading.ExecuteAction(updateStatusAction, control);

                    Utility.Threading.ExecuteAction(() => 
                        typedControl.WidgetStatus = ((ControlContentItem<string>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus(), 
                        control);

                    Action setValueEnabled = () => control.Enabled = ((ControlContentItem<string>)contentItem).GetEnabledStatus();
                    
                    Utility.Threading.ExecuteAction(setValueEnabled, control);
                };

                _viewModelValuesReplacedActions.Add(onViewModelValuesReplaced);

                // User text is written into the item only on Validating, when focus leaves, not on
                // each keystroke. Cancel is never set, so validation never keeps the focus.
                CancelEventHandler handler = (s, e) => ((ControlContentItem<string>)contentItem).SetValue(control.Text);
                control.Validating += handler;
                // Declared as null first so that the lambda can refer to itself when it
                // unsubscribes.
                EventHandler disposeHandler = null;
                disposeHandler = (sender, args) =>
                {
                    control.Disposed -= disposeHandler;
                    control.Validating -= handler;
                };
                control.Disposed += disposeHandler;
            }
            else if (control.GetType() == typeof(ZentevikNumericUpDown))
            {
                var newDecorator = new ZentevikStatusDecorator(control)
                {
                    StatusMessage = ((ControlContentItem<int>)contentItem).GetParameter().StatusMessage
                };

                _statusDecorators.Add(newDecorator);

                // The cast happens once here, and the closures below share the typed reference.
                var typedControl = (ZentevikNumericUpDown)control;

                Action onViewModelValuesReplaced = () =>
                {
                    // Value must stay within Minimum..Maximum, so the range is widened when the
                    // item value falls outside it and then restored. For example, with range
                    // 0..100 and newVal 150, Maximum becomes 150, Value is set to 150, and then
                    // Minimum 0 and Maximum 100 are set again.
                    var min = typedControl.Minimum;
                    var max = typedControl.Maximum;

                    var newVal = ((ControlContentItem<int>)contentItem).GetValue();

                    if (newVal < min)
                        Utility.Threading.ExecuteAction(() => typedControl.Minimum = newVal, control);
                    else if (newVal > max)
                        Utility.Threading.ExecuteAction(() => typedControl.Maximum = newVal, control);

                    Utility.Threading.ExecuteAction(() => typedControl.Value = newVal, control);

                    Utility.Threading.ExecuteAction(() => typedControl.Minimum = min, control);
                    Utility.Threading.ExecuteAction(() => typedControl.Maximum = max, control);

                    Action updateStatusAction = () => newDecorator.StatusMessage =
                        ((ControlContentItem<int>)contentItem).GetParameter().StatusMessage;
                    
                    Utility.Threading.ExecuteAction(updateStatusAction, control);

                    Action updateWidgetStatusAction = () => typedControl.WidgetStatus =
                        ((ControlContentItem<int>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus();

                    Utility.Threading.ExecuteAction(updateWidgetStatusAction, control);

                    Action setValueEnabledAction = () =>
                        control.Enabled = ((ControlContentItem<int>)contentItem).GetEnabledStatus();

                    Utility.Threading.ExecuteAction(setValueEnabledAction, control);
                };

                _viewModelValuesReplacedActions.Add(onViewModelValuesReplaced);

                // Every ValueChanged writes the value into the item at once. Setting Value from
                // the refresh action above also raises this event when the value differs.
                var handler = new EventHandler((sender, args) => 
                    ((ControlContentItem<int>)contentItem).SetValue(Convert.ToInt32(typedControl.Value)));

                typedControl.ValueChanged += handler;
                // If the text is empty on Validating, it is restored from Value using invariant
                // culture. For example, cleared text while Value is 5 becomes "5".
                var validateHandler = new CancelEventHandler((sender, args) => 
                    Utility.Threading.ExecuteAction(() =>
                    {
                        if (string.IsNullOrEmpty(typedControl.Text))
                            typedControl.Text = typedControl.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        
                    }, control));

                typedControl.Validating += validateHandler;
                EventHandler disposeHandler = null;
                disposeHandler = (sender, args) =>
                {
                    typedControl.Disposed -= disposeHandler;
                    typedControl.ValueChanged -= handler;
                    typedControl.Validating -= validateHandler;
                };
                // Removing all three handlers on Disposed leaves no subscriptions from this
                // generator on a disposed control.
                typedControl.Disposed += disposeHandler;
            }
            else if (control.GetType() == typeof(ZentevikCheckBox))
            {
                var newDecorator = new ZentevikStatusDecorator(control)
                {
                    StatusMessage = ((ControlContentItem<bool>)contentItem).GetParameter().StatusMessage
                };

                _statusDecorators.Add(newDecorator);
                // Check boxes bind to a ControlContentItem<bool>; the refresh order is checked
                // state, then status message, border and enabled state.
                var typedControl = (ZentevikCheckBox)control;

                Action onViewModelValuesReplaced = () =>
                {
                    Action setCheckedAction = () => typedControl.Checked = ((ControlContentItem<bool>)contentItem).GetValue();
                    Utility.Threading.ExecuteAction(setCheckedAction, control);

                    Action updateStatusAction = () => newDecorator.StatusMessage =
                        ((ControlContentItem<bool>)contentItem).GetParameter().StatusMessage;

                    Utility.Threading.ExecuteAction(updateStatusAction, control);

                    Action updateWidgetStatusAction = () => typedControl.WidgetStatus =
                        ((ControlContentItem<bool>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus();

                    Utility.Threading.ExecuteAction(updateWidgetStatusAction, control);

                    Action setValueEnabled = () => control.Enabled = ((ControlContentItem<bool>)contentItem).GetEnabledStatus();
                    Utility.Threading.ExecuteAction(setValueEnabled, control);
                };

                _viewModelValuesReplacedActions.Add(onViewModelValuesReplaced);

                // Every CheckChangedEvent writes the current Checked state into the item.
                var handler = new EventHandler((sender, args) => 
                    ((ControlContentItem<bool>)contentItem).SetValue(typedControl.Checked));

                typedControl.CheckChangedEvent += handler;
                EventHandler disposeHandler = null;
                disposeHandler = (sender, args) =>
                {
                    typedControl.Disposed -= disposeHandler;
                    typedControl.CheckChangedEvent -= handler;
                };
                typedControl.Disposed += disposeHandler;
            }

            else if (control.GetType() == typeof(ZentevikLabel))
            {
                // Labels are display-only. They get no decorator and no write-back, and refresh
                // only their text and enabled state.
                var typedControl = (ZentevikLabel)control;

                Action onViewModelValuesReplaced = () =>
                {
                    Utility.Threading.ExecuteAction(() => typedControl.Text = ((ControlContentItem<string>)contentItem).GetValue(),
                        control);
                    Utility.Threading.ExecuteAction(() => control.Enabled = ((ControlContentItem<string>)contentItem).GetEnabledStatus(),
                        control);
                };

                _viewModelValuesReplacedActions.Add(onViewModelValuesReplaced);
            }
        }

        /// <summary>
        /// Fills a group box with a nested table of its sub-items. It does nothing when there are
        /// none.
        /// </summary>
        private void AddSubItems(ref Control parentControl, IReadOnlyCollection<ControlContentItem> subItems, float addedRowHeight)
        {
            if (!subItems.Any())
                return;

            // A single column is used only if every sub-item is a CheckBox. For example, three
            // CheckBox items give 1 column, and one TextBox among them gives 3.
            var columnCount = subItems.All(s => s.ControlType == typeof(CheckBox)) ? 1 : 3; 
            var subItemsTable = new TableLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            for (var i = 0; i < columnCount; ++i)
                subItemsTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            // A 100 percent filler row stays last, so each insert below lands just before it, as
            // in the destination panel.
            subItemsTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            // Any exception while building disposes the partial table and is swallowed, leaving
            // the group box without sub-controls.
            try
            {
                subItemsTable.Location = new Point(3, 15);
                subItemsTable.Dock = DockStyle.Fill;

                foreach (var cci in subItems)
                {
                    var control = ConvertToControl(cci);

                    if (control == null)
                        continue;

                    SetHooksAndProperties(control, cci);

                    var rowIndex = subItemsTable.RowStyles.Count - 1; //should always generate before the bottom filling row.

                    subItemsTable.RowStyles.Insert(rowIndex, new RowStyle(SizeType.Absolute, addedRowHeight));

                    // Non-check-box sub-items get the same caption, control and unit layout as
                    // top-level items.
                    if (control.GetType() != typeof(ZentevikCheckBox))
                    {
                        subItemsTable.Controls.Add(new ZentevikLabel { Text = cci.LabelContent, Dock = DockStyle.Fill },
                            FIRST_COLUMN, rowIndex);
                        subItemsTable.Controls.Add(control, SECOND_COLUMN, rowIndex);

                        if (!string.IsNullOrWhiteSpace(cci.Unit()))
                        {
                            var unitLabel = new ZentevikLabel { Text = cci.Unit(), Dock = DockStyle.Fill };
                            _viewModelValuesReplacedActions.Add(() =>
                            {
                                Utility.Threading.ExecuteAction(() => unitLabel.Text = cci.Unit(), unitLabel);
                            });
                            subItemsTable.Controls.Add(unitLabel, THIRD_COLUMN, rowIndex);
                        }
                    }
                    else
                    {
                        subItemsTable.Controls.Add(control, FIRST_COLUMN, rowIndex);
                        // A check box spans every column of the sub-table, which is 1 or 3.
                        subItemsTable.SetColumnSpan(control, columnCount);
                    }
                }

                // The sub-table is attached only after all rows are built.
                parentControl.Controls.Add(subItemsTable);
            }
            catch (Exception)
            {
                subItemsTable.Dispose();
            }
        }

        /// <summary>
        /// Maps an item's ControlType to a styled control, matching on both custom types and
        /// standard Windows Forms types. It returns null for unknown types and for combined or
        /// table items that have no children. The item's generic argument must fit the branch
        /// (string for text boxes and labels, int for NumericUpDown, bool for CheckBox), or the
        /// cast throws InvalidCastException.
        /// </summary>
        private Control ConvertToControl(ControlContentItem contentItem)
        {
            if (contentItem.ControlType == typeof(ZentevikNumericTextbox))
            {
                return new ZentevikNumericTextbox
                {
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.FixedSingle,
                    Font = new Font("Verdana", 8f),
                    MaxLength = contentItem.MaxValue,
                    Text = ((ControlContentItem<string>)contentItem).GetValue(),
                    WidgetStatus = ((ControlContentItem<string>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus(),
                    Name = "tb" + ((ControlContentItem<string>)contentItem).GetParameter().Name,
                    Enabled = ((ControlContentItem<string>)contentItem).GetEnabledStatus()
                };
            }
            else if (contentItem.ControlType == typeof(ZentevikNumericWithSpecialCharacterTextbox))
            {
                return new ZentevikNumericWithSpecialCharacterTextbox
                {
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.FixedSingle,
                    Font = new Font("Verdana", 8f),
                    MaxLength = contentItem.MaxValue,
                    Text = ((ControlContentItem<string>)contentItem).GetValue(),
                    WidgetStatus = ((ControlContentItem<string>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus(),
                    Name = "tb" + ((ControlContentItem<string>)contentItem).GetParameter().Name,
                    Enabled = ((ControlContentItem<string>)contentItem).GetEnabledStatus()
                };
            }
            else if (contentItem.ControlType == typeof(TextBox))
            {
                // A plain TextBox type produces a ZentevikTextBox.
                return new ZentevikTextBox
                {
                    Dock = DockStyle.Fill,
                    BorderStyle = BorderStyle.FixedSingle,
                    Font = new Font("Verdana", 8f),
                    MaxLength = contentItem.MaxValue,
                    Text = ((ControlContentItem<string>)contentItem).GetValue(),
                    WidgetStatus = ((ControlContentItem<string>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus(),
                    Name = "tb" + ((ControlContentItem<string>)contentItem).GetParameter().Name,
                    Enabled = ((ControlContentItem<string>)contentItem).GetEnabledStatus()
                };
            }
            else if (contentItem.ControlType == typeof(NumericUpDown))
            {
                // Maximum is raised to int.MaxValue in the initializer because NumericUpDown's
                // default range is 0 to 100, and a Value above that would throw when assigned
                // below.
                var numericUpDown = new ZentevikNumericUpDown
                {
                    Dock = DockStyle.Fill,
                    Font = new Font("Verdana", 8f),
                    WidgetStatus = ((ControlContentItem<int>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus(),
                    Name = "nud" + ((ControlContentItem<int>)contentItem).GetParameter().Name,
                    Enabled = ((ControlContentItem<int>)contentItem).GetEnabledStatus(),
                    Maximum = int.MaxValue
                };
                // Assigned only after the initializer has raised Maximum, and before the real
                // bounds are applied.
                numericUpDown.Value = ((ControlContentItem<int>)contentItem).GetValue();
                // Due to null check & value update order, Value, Minimum & Maximum update order can be important.
                // Set Minimum before Maximum!
                numericUpDown.Minimum = contentItem.MinValue;
                numericUpDown.Maximum = contentItem.MaxValue;
                return numericUpDown;
            }
            else if (contentItem.ControlType == typeof(CheckBox))
            {
                return new ZentevikCheckBox
                {
                    Dock = DockStyle.Fill,
                    Font = new Font("Verdana", 8f),
                    LabelText = contentItem.LabelContent,
                    Checked = ((ControlContentItem<bool>)contentItem).GetValue(),
                    WidgetStatus = ((ControlContentItem<bool>)contentItem).GetParameter().Status.ParameterStatusToBorderStatus(),
                    Name = "cb" + ((ControlContentItem<bool>)contentItem).GetParameter().Name,
                    Enabled = ((ControlContentItem<bool>)contentItem).GetEnabledStatus()
                };
            }
            else if (contentItem.ControlType == typeof(GroupBox))
            {
                // The name is built from title-cased words of the label joined together. For
                // example, "motor speed limits" gives "tbMotorSpeedLimits".
                return new ZentevikGroupBox
                {
                    Dock = DockStyle.Fill,
                    Font = new Font("Verdana", 8f),
                    FlatStyle = FlatStyle.System,
                    Text = contentItem.LabelContent,
                    Name = "tb" + string.Join(string.Empty, contentItem.LabelContent.Split(' ')
                        .Select(s => System.Globalization.CultureInfo.InvariantCulture.TextInfo
                            .ToTitleCase(s.ToLower(System.Globalization.CultureInfo.InvariantCulture)))),
                };
            }
            else if (contentItem.ControlType == typeof(Label))
            {
                return new ZentevikLabel
                {
                    Dock = DockStyle.Fill,
                    Font = new Font("Verdana", 8f),
                    Text = ((ControlContentItem<string>)contentItem).GetValue(),
                    Name = "lbl" + ((ControlContentItem<string>)contentItem).GetParameter().Name,
                    Enabled = ((ControlContentItem<string>)contentItem).GetEnabledStatus()
                };
            }
            else if (contentItem.ControlType == typeof(ZentevikCombinedControl) && contentItem.Items.Any())
            {
                // The first child is the main control; the remaining children become sub-controls,
                // and any that convert to null are dropped. A null first control is still passed
                // to the constructor.
                var control = ConvertToControl(contentItem.Items.First());
                if (control != null)
                {
                    SetHooksAndProperties(control, contentItem.Items.First());
                }
                
                var subControls = new List<Control>();
                foreach (var cci in contentItem.Items.Skip(1))
                {
                    var subControl = ConvertToControl(cci);

                    if (subControl == null)
                        continue;

                    SetHooksAndProperties(subControl, cci);
                    subControls.Add(subControl);
                }

                // The name uses the first child's parameter, so that child must be a
                // ControlContentItem<string>.
                return new ZentevikCombinedControl(contentItem.LabelContent, control, subControls)
                {
                    Dock = DockStyle.Fill,
                    Font = new Font("Verdana", 8f),
                    Name = "cc" + ((ControlContentItem<string>)contentItem.Items.First())
                        .GetParameter().Name
                };
            }
            else if (contentItem.ControlType == typeof(TableLayoutPanel) && contentItem.Items.Any())
            {
                // Same child handling as the combined control: the first child is the main
                // control, and later null children are dropped.
                var control = ConvertToControl(contentItem.Items.First());
                if (control != null)
                {
                    SetHooksAndProperties(control, contentItem.Items.First());
                }
               

                var subControls = new List<Control>();
                foreach (var cci in contentItem.Items.Skip(1))
                {
                    var subControl = ConvertToControl(cci);

                    if (subControl == null)
                        continue;

                    SetHooksAndProperties(subControl, cci);
                    subControls.Add(subControl);
                }

                // Cells run left to right: caption label, main control, then sub-controls, with
                // one column per cell in a single row.
                List<Control> orders = new List<Control>();
                orders.Add(new ZentevikLabel() { Text = contentItem.LabelContent, Width = 390});
                orders.Add(control);
                orders.AddRange(subControls);

                int columnCount = orders.Count;

                TableLayoutPanel tlp = new TableLayoutPanel
                {
                    Dock = DockStyle.Fill,
                    Font = new Font("Verdana", 8f),
                    Name = "tlp" + ((ControlContentItem<string>)contentItem.Items.First()).GetParameter().Name,
                    ColumnCount = columnCount,
                    AutoSize = true,
                    Location = new Point(0, 0),
                    Padding = new Padding(0, 0, 0, 0),
                    Margin = new Padding(0, 0, 0, 0),
                };

                int columnIndex = 0;
                tlp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                // The first column gets a fixed width. Later columns get a width chosen by exact
                // type: ZentevikTextBox, ZentevikLabel or any other. For example, label,
                // ZentevikTextBox and ZentevikLabel give widths 290, 118 and 40.
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 290));
                foreach (Control va in orders)
                {
                    if (columnIndex > 0)
                    {
                        if(va.GetType()== typeof(ZentevikTextBox)) tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 118));
                        else if(va.GetType() == typeof(ZentevikLabel)) tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
                        else tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
                    }
                    // orders[columnIndex] is the same element as va, so each cell lands in column
                    // 0, 1, 2 and so on.
                    tlp.Controls.Add(orders[columnIndex], columnIndex, 0);
                    columnIndex++;
                }
                return tlp;
            }

            // Callers treat null as "skip this item".
            return null;
        }
    }
}
