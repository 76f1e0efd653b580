/*
 * Shows a ZentevikLabel inside a one-pixel ring whose colour reports a BorderStatus. The control
 * has Padding(1) and a docked TableLayoutPanel holding the white-backed label, so only the
 * control's own BackColor shows in that ring. Setting WidgetStatus stores the status, then runs
 * UpdateBorder through Threading.ExecuteAction, which picks the BackColor and invalidates. Reading
 * Label or WidgetStatus, or setting WidgetStatus, after disposal throws ObjectDisposedException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
    /// <summary>
    /// ZentevikBorderLabel is a ZentevikLabel which support borders to indicate status
    /// </summary>
    public class ZentevikBorderLabel : UserControl, IWidgetStatus
    {
        #region Fields

        private BorderStatus _borderStatus;
        private TableLayoutPanel tlpPanel;
        private ZentevikLabel lblZentevikLabel;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a ZentevikBorderLabel that contains a ZentevikLabel and supports
        /// a border to indicate status
        /// </summary>
        public ZentevikBorderLabel()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets BackColor to SystemColors.Control; this
            // call replaces that with the colour for the current status.
            UpdateBorder();
        }

      #endregion

        #region Properties

       /// <summary>Gets the ZentevikLabel contained by the ZentevikBorderLabel</summary>
        public ZentevikLabel Label
        {
           get { CheckDisposedStatus(); return lblZentevikLabel; }
        }

      /// <summary>
      /// Gets / Sets the border status.
      /// </summary>
      public BorderStatus WidgetStatus
      {
         get { CheckDisposedStatus(); return _borderStatus; }
         // The field is assigned before UpdateBorder runs because UpdateBorder reads
         // _borderStatus, not the incoming value.
         set { CheckDisposedStatus(); _borderStatus = value; Threading.ExecuteAction(UpdateBorder, this); }
      }

      /// <summary>Gets the label text</summary>
        [Browsable(false), Bindable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
         // Always returns empty, so any text to show must be set through Label.
         get { return string.Empty; }
        }

      #endregion

        #region Methods
      /// <summary>Checks to see if the component has been disposed of and if so then this method
      /// throws an ObjectDisposedException.</summary>
      /// <exception cref="ObjectDisposedException">The component has been disposed</exception>
      private void CheckDisposedStatus()
      {
         if (IsDisposed)
         {
            throw new ObjectDisposedException(GetType().Name);
         }
      }

      private void UpdateBorder()
        {
            switch (_borderStatus)
            {
                case BorderStatus.Invalid:
                    BackColor = ColorScheme.GeneralColors.StatusBorderError;
                    break;
                case BorderStatus.Unknown:
                    BackColor = ColorScheme.GeneralColors.StatusBorderWarning;
                    break;
                case BorderStatus.Busy:
                    BackColor = ColorScheme.GeneralColors.StatusBorderBusy;
                    break;
                // Valid and any other value land here, so the ring turns white and blends into the
                // white label background.
                default:
                    BackColor = ColorScheme.GeneralColors.StatusBorderNoBorder;
                    break;
            }

            Invalidate();
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tlpPanel = new TableLayoutPanel();
            this.lblZentevikLabel = new ZentevikLabel();
            this.tlpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPanel
            // 
            this.tlpPanel.ColumnCount = 1;
            this.tlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpPanel.Controls.Add(this.lblZentevikLabel, 0, 0);
            this.tlpPanel.Dock = DockStyle.Fill;
            this.tlpPanel.Location = new Point(1, 1);
            this.tlpPanel.Margin = new Padding(0);
            this.tlpPanel.Name = "tlpPanel";
            this.tlpPanel.RowCount = 1;
            this.tlpPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.tlpPanel.Size = new Size(146, 44);
            this.tlpPanel.TabIndex = 0;
            // 
            // lblZentevikLabel
            // 
            this.lblZentevikLabel.AutoSize = true;
            this.lblZentevikLabel.BackColor = Color.FromArgb(255, 255, 255);
            this.lblZentevikLabel.Dock = DockStyle.Fill;
            this.lblZentevikLabel.Font = new Font("Verdana", 8F);
            this.lblZentevikLabel.ForeColor = Color.FromArgb(75, 75, 75);
            this.lblZentevikLabel.Location = new Point(0, 0);
            this.lblZentevikLabel.Margin = new Padding(0);
            this.lblZentevikLabel.Name = "lblZentevikLabel";
            this.lblZentevikLabel.Size = new Size(146, 44);
            this.lblZentevikLabel.TabIndex = 0;
            this.lblZentevikLabel.Text = "";
            this.lblZentevikLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ZentevikBorderLabel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.tlpPanel);
            this.Margin = new Padding(0);
            this.Name = "ZentevikBorderLabel";
            this.Padding = new Padding(1);
            this.Size = new Size(148, 46);
            this.tlpPanel.ResumeLayout(false);
            this.tlpPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
