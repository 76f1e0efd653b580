using System;
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// A check-box cell that renders a ZentevikCheckBox into the cell and flips its bool value on
    /// click.
    /// </summary>
    public class ZentevikDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// Gets the underlying edit control. Currently there is no edit control
        /// for a check box cell, as a single mouse click is enough to 
        /// check the Cell
        /// </summary>
        public override Type EditType => null;

        /// <summary>
        ///Gets the type of the value stored in the cell.
        /// </summary>
        public override Type ValueType => typeof(bool);

        /// <summary>
        ///Gets the value that a <see cref="DataGridViewCellCollection"/> should
        ///show for a new row. In this case it is false which represents unchecked state
        /// </summary>
        public override object DefaultNewRowValue => false;

        /// <summary>
        ///Paints the cell
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {

            // Since this column does not support editing, the cell itself will never return 
            // DataGridViewElementStates.Selected in elementState. We need to remove the Selected
            // flag in case the checkbox is checked and not drawn by the derived cell paint method.
            elementState &= ~DataGridViewElementStates.Selected;

            // Paint the base content    
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            //This makes the Checkbox evade painting Selection rectangle
            //it must be painted manually to simulate cell being selected
            _cb.Enabled = !ReadOnly;
            // A null or non-bool cell value is drawn as unchecked.
            _cb.Checked = value is bool checkedValue && checkedValue;

            _cb.BackColor = cellStyle.BackColor;

            _cb.Style = ZentevikCheckBox.DisplayStyle.Transparent;
            // This gives one pixel of inset on each side: the box is 2 pixels narrower and the
            // image is drawn 1 pixel right and down. A 100-pixel cell gets a 98-pixel box.
            _cb.Width = cellBounds.Width - 2;

            // The shared check box is rendered into a temporary bitmap on each paint, and the
            // bitmap is disposed once drawn.
            using (var bitmap = new Bitmap(cellBounds.Width, cellBounds.Height))
            {
                bitmap.MakeTransparent(Control.DefaultBackColor);
                _cb.DrawToBitmap(bitmap, new Rectangle(0, 0, cellBounds.Width, cellBounds.Height));

                graphics.DrawImage(bitmap, new Rectangle(cellBounds.X + 1, cellBounds.Y + 1, cellBounds.Width, cellBounds.Height));
            }
        }

        /// <summary>
        /// Provides handling for the <see cref="DataGridView.CellClick"/> event.
        /// This is called when the user clicks a cell and
        /// switches the Cell's value to either checked or unchecked
        /// </summary>
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Read-only cells ignore clicks. The same ReadOnly flag also draws the check box
            // disabled.
            if (!ReadOnly)
            {
                // A null or non-bool value counts as unchecked, as in Paint.
                var isChecked = Value is bool current && current;
                Value = !isChecked;
            }
        }

        /// <summary>
        /// A single check box shared by all cells, used only as a drawing source. It is never placed on a
        /// form.
        /// </summary>
        private static readonly ZentevikCheckBox _cb = new ZentevikCheckBox();
    }
}
