/*
 * Wraps a luminaire selection combo box and a hidden red failure label in a three-row table
 * layout, for a Windows Forms user control. Each public property reads straight from the combo box
 * or its status decorator, and each setter passes its change through Threading.ExecuteAction with
 * this control. Every public member first throws ObjectDisposedException once the control is
 * disposed. The combo box's SelectionChanged is re-raised from this control only while events are
 * enabled. Since _fireEvents starts false, ResumeEvents must be called before any event reaches
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace LordeMex.Features
{
    public class ZentevikFactoryLinkControl : UserControl
    {
        #region - internal fields -
        /// <summary>
        /// Built in the constructor around cboLuminaires; it holds the status message and is
        /// disposed together with this control.
        /// </summary>
        readonly ZentevikStatusDecorator _comboBoxLuminaireDataDecorator;
        #endregion - internal fields -
        #region - private fields -

        /// <summary>
        /// Starts true to match the panel's default Enabled state, so no update is needed at
        /// construction.
        /// </summary>
        bool _configuringAllowed =  true;
        /// <summary>
        /// Defaults to false, so SelectionChanged stays silent until ResumeEvents is called.
        /// </summary>
        private bool _fireEvents;
        #endregion - private fields -

        #region - internal UI -

        TableLayoutPanel tlpBase;
        ZentevikComboBoxSelection cboLuminaires;
        #endregion - internal UI -
        #region - public events -
        public event EventHandler SelectionChanged;
        #endregion - public events -

        #region - public properties -
        public List<string> Luminaires
        {
            get
            {
                CheckDisposedStatus();
                return cboLuminaires.Values;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboLuminaires.Values = value;
                }, this);
            }
        }
        public BorderStatus LuminaireStatus
        {
            get
            {
                CheckDisposedStatus();
                return cboLuminaires.WidgetStatus;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboLuminaires.WidgetStatus = value;
                }, this);
            }
        }
        public string LuminaireStatusMessage
        {
            get
            {
                CheckDisposedStatus();
                return _comboBoxLuminaireDataDecorator.StatusMessage;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    _comboBoxLuminaireDataDecorator.StatusMessage = value;
                }, this);
            }
        }
        public int SelectedIndex
        {
            get
            {
                CheckDisposedStatus();
                return cboLuminaires.SelectedIndex;
            }
            set
            {
                CheckDisposedStatus();
                Threading.ExecuteAction(() =>
                {
                    cboLuminaires.SelectedIndex = value;
                }, this);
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

                // Queues the panel update only when the value actually changes; setting the same
                // value twice does nothing.
                if (_configuringAllowed != value)
                {
                    _configuringAllowed = value;
                    Threading.ExecuteAction(ExecuteUpdates, this);
                }
            }
        }
        #endregion - public properties -

        #region - public methods -
        public ZentevikFactoryLinkControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because cboLuminaires is created there and would
            // still be null before it.
            _comboBoxLuminaireDataDecorator = new ZentevikStatusDecorator(cboLuminaires);
        }

        public void SetDataFailure(bool dataFailure)
        {
            CheckDisposedStatus();
            // Unlike the property setters, this sets Visible directly rather than through
            // Threading.ExecuteAction.
            lblDataFailure.Visible = dataFailure;
        }
        #endregion - public methods -
        #region - public methods -
        public void SuspendEvents()
        {
            CheckDisposedStatus();
            _fireEvents = false;
        }
        public void ResumeEvents()
        {
            CheckDisposedStatus();
            _fireEvents = true;
        }
        #endregion - public methods -

        #region - destructors -
        protected override void Dispose(bool disposing)
        {
            // Releases the decorator before the base class disposes the child controls, including
            // the combo box it wraps.
            _comboBoxLuminaireDataDecorator.Dispose();
            base.Dispose(disposing);
        }
        #endregion - destructors -
        #region - private methods -
        private void CheckDisposedStatus()
        {
            if (IsDisposed) { throw new ObjectDisposedException(GetType().Name); }
        }
        private void ExecuteUpdates()
        {
            // Disabling the table layout panel disables both of its children, the combo box and
            // the label.
            tlpBase.Enabled = _configuringAllowed;
        }
        private void ZentevikFactoryLinkControl_SelectionChanged(object sender, EventArgs e)
        {
            // Both checks are needed: no subscriber means nothing to call, and suspended events
            // swallow the combo box change.
            if (_fireEvents && SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }
        #endregion - private methods -

        #region - private UI -
        ZentevikLabel lblDataFailure;
        #endregion - private UI -

        /// <summary>
        /// Row 0 is an empty 16-pixel strip, so the combo box sits at Y 16 in row 1 and the label
        /// in row 2. The combo box's values come from the resource file, and the label stays hidden
        /// until SetDataFailure(true) is called.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentevikFactoryLinkControl));
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.cboLuminaires = new ZentevikComboBoxSelection();
            this.lblDataFailure = new LordeMex.ZentevikLabel();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.BackColor = System.Drawing.Color.White;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
            this.tlpBase.Controls.Add(this.cboLuminaires, 0, 1);
            this.tlpBase.Controls.Add(this.lblDataFailure, 0, 2);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 3;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpBase.Size = new System.Drawing.Size(490, 200);
            this.tlpBase.TabIndex = 0;
            // 
            // cboLuminaires
            // 
            this.cboLuminaires.BackColor = System.Drawing.Color.Transparent;
            this.cboLuminaires.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLuminaires.LabelText = "Luminaire:";
            this.cboLuminaires.Location = new System.Drawing.Point(3, 16);
            this.cboLuminaires.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cboLuminaires.Name = "cboLuminaires";
            this.cboLuminaires.SelectedIndex = -1;
            this.cboLuminaires.SelectedItem = "";
            this.cboLuminaires.Size = new System.Drawing.Size(304, 29);
            this.cboLuminaires.TabIndex = 0;
            this.cboLuminaires.Values = ((System.Collections.Generic.List<string>) (resources.GetObject("cboLuminaires.Values")));
            this.cboLuminaires.WidgetStatus = LordeMex.BorderStatus.Valid;
            this.cboLuminaires.SelectionChanged += new System.EventHandler(this.ZentevikFactoryLinkControl_SelectionChanged);
            // 
            // lblDataFailure
            // 
            this.lblDataFailure.AutoSize = true;
            this.lblDataFailure.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblDataFailure.Bold = true;
            this.lblDataFailure.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.lblDataFailure.ForeColor = System.Drawing.Color.FromArgb(204, 0, 0);
            this.lblDataFailure.Location = new System.Drawing.Point(3, 56);
            this.lblDataFailure.Name = "lblDataFailure";
            this.lblDataFailure.Padding = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.lblDataFailure.PredefinedForeColor = LordeMex.ZentevikLabel.AllowedForeColors.Red;
            this.lblDataFailure.Size = new System.Drawing.Size(405, 39);
            this.lblDataFailure.TabIndex = 0;
            this.lblDataFailure.Text = "Something went wrong while updating the list of luminaires.\nThis can be caused b" +
    "y an invalid internet connection.\nVerify your connection settings and restart " +
    "MultiOne.";
            this.lblDataFailure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDataFailure.Visible = false;
            // 
            // ZentevikFactoryLinkControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBase);
            this.Name = "ZentevikFactoryLinkControl";
            this.Size = new System.Drawing.Size(490, 200);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
