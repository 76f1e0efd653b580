using System;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// This class provides a customized DataGridView column.
    /// </summary>
    public class ZentevikDataGridViewCheckBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// The template is the Zentevik cell, so every cell added to this column paints and toggles
        /// through it.
        /// </summary>
        public ZentevikDataGridViewCheckBoxColumn():base(new ZentevikDataGridViewCheckBoxCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                 return base.CellTemplate; 
            }
            set
            {
                // Null, the Zentevik cell type, or a type it derives from is accepted. Anything
                // else throws InvalidCastException.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(ZentevikDataGridViewCheckBoxCell)))
                    throw new InvalidCastException("Must be a Zentevik Check box cell");

                base.CellTemplate = value;
            }
        }
    }
}
