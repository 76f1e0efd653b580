/*
 * Hosts a proxy preferences editor in a small dialog and saves its values only when OK passes
 * validation. The constructor builds the layout, then creates a view model over the given
 * Preferences and logger and a view bound to it, and places the view in pnlControls. OK saves
 * through the view model and closes the dialog. Cancel closes through its DialogResult and makes
 * no save call. Dispose detaches the view and drops both references before base disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Logging;
using MultiOne.Forms.UserPreferences;
using MultiOne.Forms.UserPreferences.PreferencesViews;
using MultiOne.Forms.UserPreferences.PreferencesViewModels;
using LordeMex;

namespace MultiOne.Forms
{
    public class ActivationFormProxySettings : Form
    {
        #region Internal members 

        internal ActivationFormProxySettings(Preferences preferences, ILogging logger)
        {
            // This must run first, because pnlControls does not exist until the designer code
            // creates it.
            InitializeComponent();
            _proxyPreferencesViewModel = new ProxyPreferencesViewModel(preferences, logger,  true);
            _proxyPreferencesView = new ProxyPreferencesView(_proxyPreferencesViewModel);
            pnlControls.Controls.Add(_proxyPreferencesView);
        }
        protected override void Dispose(bool disposing)
        {
            if (_proxyPreferencesView != null)
            {
                if (pnlControls.Controls.Contains(_proxyPreferencesView))
                {
                    pnlControls.Controls.Remove(_proxyPreferencesView);
                }
                _proxyPreferencesView = null;
            }
            _proxyPreferencesViewModel = null;
            base.Dispose(disposing);
        }
        #endregion Internal members.

        #region Private members

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Invalid input blocks OK only after the proxy control has been visited. If it was
            // never visited, the values are saved even when ProxyTabValid returns false.
            if (!_proxyPreferencesViewModel.ProxyTabValid() && _proxyPreferencesViewModel.ProxyControlVisited)
            {
                ShowProxyStatusError();
                return;
            }
            _proxyPreferencesViewModel.SaveValueToPreferences();
            Close();
        }

        private void ShowProxyStatusError()
        {
            ZentevikMessageBox.Show(this, PreferencesFormStrings.ProxyTabInvalidInput, Text, MessageBoxButtons.OK);
        }
        #endregion Private members.

        #region Add for HBALL-8455

        private void InitializeComponent()
        {
            this.cancelButton = new ZentevikButton();
            this.okButton = new ZentevikButton();
            this.pnlControls = new Panel();
            this.tlpMain = new TableLayoutPanel();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.BorderColor = Color.Transparent;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.FocusRectangleEnabled = true;
            this.cancelButton.Font = new Font("Verdana", 8F);
            this.cancelButton.ImageBorderColor = Color.Chocolate;
            this.cancelButton.ImageBorderEnabled = true;
            this.cancelButton.ImageDropShadow = true;
            this.cancelButton.ImageFocused = null;
            this.cancelButton.ImageInactive = null;
            this.cancelButton.ImageMouseOver = null;
            this.cancelButton.ImageNormal = null;
            this.cancelButton.ImagePressed = null;
            this.cancelButton.InnerBorderColor = Color.LightGray;
            this.cancelButton.InnerBorderColor_Focus = Color.LightBlue;
            this.cancelButton.InnerBorderColor_MouseOver = Color.Gold;
            this.cancelButton.Location = new Point(166, 118);
            this.cancelButton.Margin = new Padding(3, 3, 5, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.OffsetPressedContent = true;
            this.cancelButton.Pressed = false;
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.StretchImage = false;
            this.cancelButton.TabIndex = 16;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.TextDropShadow = false;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.BorderColor = Color.Transparent;
            this.okButton.FocusRectangleEnabled = true;
            this.okButton.Font = new Font("Verdana", 8F);
            this.okButton.ImageBorderColor = Color.Chocolate;
            this.okButton.ImageBorderEnabled = true;
            this.okButton.ImageDropShadow = true;
            this.okButton.ImageFocused = null;
            this.okButton.ImageInactive = null;
            this.okButton.ImageMouseOver = null;
            this.okButton.ImageNormal = null;
            this.okButton.ImagePressed = null;
            this.okButton.InnerBorderColor = Color.LightGray;
            this.okButton.InnerBorderColor_Focus = Color.LightBlue;
            this.okButton.InnerBorderColor_MouseOver = Color.Gold;
            this.okButton.Location = new Point(81, 118);
            this.okButton.Margin = new Padding(3, 3, 5, 5);
            this.okButton.Name = "okButton";
            this.okButton.OffsetPressedContent = true;
            this.okButton.Pressed = false;
            this.okButton.Size = new Size(75, 23);
            this.okButton.StretchImage = false;
            this.okButton.TabIndex = 15;
            this.okButton.Text = "OK";
            this.okButton.TextDropShadow = false;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(OkButtonClick);
            // 
            // pnlControls
            // 
            this.pnlControls.AutoSize = true;
            this.pnlControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpMain.SetColumnSpan(this.pnlControls, 3);
            this.pnlControls.Dock = DockStyle.Fill;
            this.pnlControls.Location = new Point(3, 3);
            this.pnlControls.MinimumSize = new Size(240, 100);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new Size(240, 100);
            this.pnlControls.TabIndex = 17;
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.tlpMain.Controls.Add(this.cancelButton, 2, 1);
            this.tlpMain.Controls.Add(this.pnlControls, 0, 0);
            this.tlpMain.Controls.Add(this.okButton, 1, 1);
            this.tlpMain.Location = new Point(1, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlpMain.Size = new Size(246, 146);
            this.tlpMain.TabIndex = 18;
            // 
            // ActivationFormProxySettings
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(251, 150);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ActivationFormProxySettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proxy Settings";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZentevikButton cancelButton;
        private ZentevikButton okButton;
        private Panel pnlControls;
        private TableLayoutPanel tlpMain;

        private ProxyPreferencesView _proxyPreferencesView;
        private ProxyPreferencesViewModel _proxyPreferencesViewModel;
        #endregion Add for HBALL-8455
    }
}
