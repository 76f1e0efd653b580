/*
 * A DataGridView with fixed Zentevik styling that draws a coloured status border over its own
 * painting. InitializeComponent builds three cell styles kept in fields; the style properties
 * return those fields, and their setters push the field to the base grid whatever value is passed.
 * WndProc draws the border after the normal WM_PAINT handling and answers WM_NCPAINT by sending
 * erase and print-client messages itself. Changing WidgetStatus invalidates the grid, so the next
 * WM_PAINT draws the border in the new status.
 */
using System;
using System.Drawing;
using static LordeMex.User32;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
    /// <summary>
    ///     This class provides a specific DataGridView for the ZENTEVIK applications.
    /// </summary>
    public class ZentevikDataGridView : DataGridView, IWidgetStatus
    {
        /// <summary>
        /// Standard Win32 message identifiers handled or sent in WndProc.
        /// </summary>
        private const int WM_ERASEBKGND = 0x0014;
        private const int WM_PAINT = 0x000F;
        private const int WM_NC_PAINT = 0x0085;
        private const int WM_PRINTCLIENT = 0x0318;
        private DataGridViewCellStyle _dataGridViewCellStyle1;
        private DataGridViewCellStyle _dataGridViewCellStyle2;
        private DataGridViewCellStyle _dataGridViewCellStyle3;

        /// <summary>
        /// Starts as Valid, so a new grid draws the valid border until WidgetStatus is changed.
        /// </summary>
        private BorderStatus _borderStatus = BorderStatus.Valid;
        /// <summary>
        ///     Constructor
        /// </summary>
        public ZentevikDataGridView()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        ///     Gets or sets the background color for the control's display area.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof (Color), "0xEAECFF")]
        [System.ComponentModel.Description("BackgroundColor")]
        [System.ComponentModel.Category("Appearance")]
        public new Color BackgroundColor
        {
            // Always the same fixed colour; with no setter here, the colour is applied once
            // through base.BackgroundColor in InitializeComponent.
            get
            {
                CheckDisposedStatus();
                return Color.FromArgb(234, 236, 255);
            }
        }

        /// <summary>
        ///     Gets or sets the color of the dividing lines that appear between cells and column and row header cells.
        /// </summary>
        [System.ComponentModel.Description("GridColor")]
        [System.ComponentModel.Category("Appearance")]
        public new Color GridColor
        {
            get
            {
                CheckDisposedStatus();
                return ColorScheme.ZentevikDataGridViewColors.GridColor;
            }
            // The passed colour is not used; the base grid always gets the scheme's grid colour.
            set
            {
                CheckDisposedStatus();
                base.GridColor = ColorScheme.ZentevikDataGridViewColors.GridColor;
            }
        }

        /// <summary>
        ///     Gets or sets the cell style used for cells in the DataGridView for which no other style attributes are defined.
        /// </summary>
        public new DataGridViewCellStyle DefaultCellStyle
        {
            get
            {
                CheckDisposedStatus();
                return _dataGridViewCellStyle2;
            }
            // Assigns the field built in InitializeComponent to the base, so the argument has no
            // effect.
            set
            {
                CheckDisposedStatus();
                base.DefaultCellStyle = _dataGridViewCellStyle2;
            }
        }

        /// <summary>
        ///     Gets or sets the cell style that will be used as the default style for column header cells.
        /// </summary>
        public new DataGridViewCellStyle ColumnHeadersDefaultCellStyle
        {
            get
            {
                CheckDisposedStatus();
                return _dataGridViewCellStyle1;
            }
            set
            {
                CheckDisposedStatus();
                base.ColumnHeadersDefaultCellStyle = _dataGridViewCellStyle1;
            }
        }

        /// <summary>
        ///     Gets or sets the cell style used for all row header cells in the DataGridView.
        /// </summary>
        public new DataGridViewCellStyle RowHeadersDefaultCellStyle
        {
            get
            {
                CheckDisposedStatus();
                return _dataGridViewCellStyle3;
            }
            set
            {
                CheckDisposedStatus();
                base.RowHeadersDefaultCellStyle = _dataGridViewCellStyle3;
            }
        }
        #endregion

        #region Implementation of IWidgetStatus
        /// <summary>
        /// Gets or sets the widget status
        /// </summary>
        public BorderStatus WidgetStatus
        {
            get
            {
                CheckDisposedStatus();
                return _borderStatus;
            }
            set
            {
                CheckDisposedStatus();
                // Repaints only on a real change, so setting the same status twice costs no
                // redraw.
                if( _borderStatus != value )
                {
                    _borderStatus = value;
                    Invalidate();
                }
            }
        }

        #endregion

        private void CheckDisposedStatus()
        {
            if( IsDisposed )
                throw new ObjectDisposedException(GetType().Name);
        }

        /// <summary>
        /// Processes window messages and paints the status border
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PAINT:
                {
                    // The grid paints itself first, so the border is drawn on top of the cells.
                    base.WndProc(ref m);

                    //Paint the border
                    var hdc = GetWindowDC(Handle);
                    using (var graphics = Graphics.FromHdc(hdc))
                    {
                        // Uses the window DC, whose origin is the window's top-left, with
                        // DisplayRectangle as the border bounds.
                        WidgetStatusUtility.DrawBorder(graphics, DisplayRectangle, _borderStatus);
                    }
                    // Every window DC obtained here is released after use, in both paint branches.
                    ReleaseDC(m.HWnd, hdc);

                    break;
                }

                //This is the best option to force the repaint
                case WM_NC_PAINT:
                {
                    var hdc = GetWindowDC(Handle);
                    // Erases the background using the window DC before the client area is redrawn.
                    SendMessage(Handle, WM_ERASEBKGND, hdc, IntPtr.Zero);
                    // Asks the grid to paint its client area into a DC from CreateGraphics.
                    SendPrintClientMsg();
                    // Marks the message handled; the return below skips base.WndProc, so default
                    // non-client painting does not run.
                    m.Result = new IntPtr(1);
                    ReleaseDC(m.HWnd, hdc);
                    return;
                }

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        private void SendPrintClientMsg()
        {
            // The graphics object and its HDC are released in reverse order after the message is
            // sent.
            var gr = CreateGraphics();
            var hdc = gr.GetHdc();
            SendMessage(Handle, WM_PRINTCLIENT, hdc, IntPtr.Zero);
            gr.ReleaseHdc(hdc);
            gr.Dispose();
        }

        /// <summary>
        /// The three style fields must be built before the style properties are assigned, because
        /// those setters ignore their argument and read the fields; the later SelectionBackColor
        /// and SelectionForeColor assignments win, so selection uses the scheme colours.
        /// </summary>
        private void InitializeComponent()
        {
            this._dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this._dataGridViewCellStyle1.BackColor = ColorScheme.ZentevikDataGridViewColors.HeaderColor;
            this._dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._dataGridViewCellStyle1.ForeColor = ColorScheme.ZentevikDataGridViewColors.HeaderFontColor;
            this._dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this._dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this._dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dataGridViewCellStyle1.SelectionBackColor = ColorScheme.GeneralColors.SelectedBackColor;
            this._dataGridViewCellStyle1.SelectionForeColor = ColorScheme.GeneralColors.SelectedForeColor;
            
            this._dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this._dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this._dataGridViewCellStyle2.BackColor = ColorScheme.ZentevikDataGridViewColors.DarkColor;
            this._dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._dataGridViewCellStyle2.ForeColor = ColorScheme.ZentevikDataGridViewColors.TextColor;
            this._dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this._dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this._dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dataGridViewCellStyle2.SelectionBackColor = ColorScheme.GeneralColors.SelectedBackColor;
            this._dataGridViewCellStyle2.SelectionForeColor = ColorScheme.GeneralColors.SelectedForeColor;
            
            this._dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this._dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this._dataGridViewCellStyle3.BackColor = ColorScheme.ZentevikDataGridViewColors.HeaderColor;
            this._dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._dataGridViewCellStyle3.ForeColor = ColorScheme.ZentevikDataGridViewColors.HeaderFontColor;
            this._dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this._dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this._dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dataGridViewCellStyle3.SelectionBackColor = ColorScheme.GeneralColors.SelectedBackColor;
            this._dataGridViewCellStyle3.SelectionForeColor = ColorScheme.GeneralColors.SelectedForeColor;
            
            DefaultCellStyle = _dataGridViewCellStyle2;
            
            ColumnHeadersDefaultCellStyle = _dataGridViewCellStyle1;
            ColumnHeadersHeight = 48;

            RowHeadersDefaultCellStyle = _dataGridViewCellStyle3;

            base.BackgroundColor = Color.FromArgb(234, 236, 255);

            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            RowTemplate.Height = 24;
            AllowUserToAddRows = true;
            AllowUserToDeleteRows = true;
            AllowUserToResizeRows = false;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;


        }


    }
}
