/*
 * A one-row composite made of a label in column 0, a caller-supplied control in column 1, and any
 * number of unit controls laid left to right in the nested tlpUnits table in column 2. Each change
 * to child controls is passed to Utility.Threading.ExecuteAction together with this control.
 */
namespace LordeMex;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public partial class ZentevikCombinedControl : UserControl
{
    private const int CONTROL_ROW_IDX = 0;
    private const int MODIFY_CONTROL_COLUMN_IDX = 1;

    public ZentevikCombinedControl() => InitializeComponent();

    public ZentevikCombinedControl(string itemLabel, Control modifyControl) : this()
    {
        SetItemLabel(itemLabel);
        SetModifyControl(modifyControl);
    }

    public ZentevikCombinedControl(string itemLabel, Control modifyControl, List<Control> unitItems) : this(itemLabel, modifyControl)
    {
        SetUnitItems(unitItems);
    }

    private void SetItemLabel(string labelText)
    {
        CheckDisposedStatus();

        if (lblItem.Text != labelText)
        {
            Utility.Threading.ExecuteAction(() => lblItem.Text = labelText, this);
        }
    }

    private void SetModifyControl(Control control)
    {
        CheckDisposedStatus();

        Utility.Threading.ExecuteAction(() => tlpControlMain.Controls.Add(control, MODIFY_CONTROL_COLUMN_IDX, CONTROL_ROW_IDX), this);
    }

    private void SetUnitItems(List<Control> unitItems)
    {
        // An empty list adds nothing and skips even the disposed check; a null list makes Any
        // throw ArgumentNullException.
        if (unitItems.Any())
        {
            CheckDisposedStatus();

            var currColumnIdx = 0;
            foreach (var control in unitItems)
            {
                control.AutoSize = true;

                // Copied on each iteration so each lambda keeps its own column even if the action
                // runs later: three units land in columns 0, 1 and 2.
                var columnIdx = currColumnIdx;

                Utility.Threading.ExecuteAction(() => tlpUnits.Controls.Add(control, columnIdx, CONTROL_ROW_IDX), this);

                ++currColumnIdx;
            }
        }
    }

    private void CheckDisposedStatus()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }
    }
}
