/*
 * Shows a startup window where the user picks an application mode or opens a bundled document.
 * Every mode link and its icon call SwitchMode, which writes the mode into the shared preferences,
 * sets DialogResult to OK and closes the form. The FormClosing handler runs on every close, chosen
 * mode or not: it stores whether to show this window again, taken from the checkbox, and saves
 * preferences. The constructor builds the controls through InitializeComponent and then overrides
 * the title, icon, focus and checkbox state. The document links open files from the folder of the
 * running assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using MultiOne.Properties;
using LordeMex;
using System.IO;

namespace MultiOne.Forms
{
    internal class ModeSelector : Form
    {
        /// <summary>
        /// Shared with the caller: SwitchMode sets the mode on it and ModeSelectorOnClosing
        /// persists it.
        /// </summary>
        private readonly PreferencesManager _preferences;

        private CheckBox chkRemember;
        private Label    lblInfo;
        private PictureBox pbxHeader;
        private Panel pnlBottom;
        private Label label1;
        private Label label2;
        private Panel pnlApplicationMode;
        private Panel pnlRecentDocuments;
        private LinkLabel lblManual;
        private LinkLabel lblGettingStarted;
        private Panel panel1;
        private LinkLabel lblSingleDriver;
        private PictureBox pictureBoxSingleDriver;
        private PictureBox pictureBoxAll;
        private LinkLabel lblAll;
        private PictureBox pictureBoxManual;
        private PictureBox pictureBoxGettingStarted;
        private PictureBox pictureBoxDataContainer;
        private PictureBox pictureBoxDiagnostics;
        private PictureBox pictureBoxQuery;
        private PictureBox pictureBoxCommands;
        private PictureBox pictureBoxFeatures;
        private LinkLabel lblDataContainer;
        private LinkLabel lblDiagnostics;
        private LinkLabel lblQuery;
        private LinkLabel lblCommands;
        private LinkLabel lblFeatures;
        private PictureBox pictureBoxScheduler;
        private LinkLabel lblScheduler;
        private PictureBox pictureBoxSniffer;
        private LinkLabel lblSniffer;
        private LinkLabel labelInstaller;
        private PictureBox pictureBox1;
        private LinkLabel lblEULA;
        private PictureBox pictureBoxEULA;

        internal ModeSelector(PreferencesManager preferences, string programName, bool showInTaskbar)
        {
            Hide();
            // Must run before any control field is used, since the fields stay null until
            // InitializeComponent creates them.
            InitializeComponent();

            _preferences = preferences;

            // The formatted title replaces the "Placeholder title" text that InitializeComponent
            // assigns; it is applied when the form loads.
            Load += (sender, args) =>
            {
                this.Text=string.Format(Languages.Resources.MultiOneStrings.ModeSelectorFormText, programName);
            };

            ActiveControl  = lblSingleDriver;
            // Overrides the icon loaded from the form's resource file in InitializeComponent with
            // one chosen by the application profile.
            Icon             = GuiUtility.GetApplicationIcon(Profile.GetApplicationProfile());
            ShowInTaskbar = showInTaskbar;
            ShowIcon      = true;

            // The data container link and icon are hidden, so that mode cannot be picked here even
            // though their click handlers are wired.
            lblDataContainer.Visible = false;
            pictureBoxDataContainer.Visible = false;

            // The checkbox holds the inverse of ShowModeSelectorWindow, and the closing handler
            // writes the inverse back, so closing without touching it keeps the stored value.
            chkRemember.Checked = !_preferences.Preferences.ShowModeSelectorWindow;
        }

        private void SwitchMode(
            MainForm.ApplicationMode mode)
        {
            _preferences.Preferences.ApplicationMode = mode;

            // Lets the caller tell a picked mode apart from a close through the title bar. Close
            // then raises FormClosing, which saves the new mode.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds the path from the folder of the executing assembly and the file name stored in
        /// resources, then starts it. Only FileNotFoundException is caught, and any other exception
        /// from StartProcess reaches the caller.
        /// </summary>
        private void ShowGettingStarted()
        {
            try
            {
                Utility.Process.StartProcess(Path.Combine(Directory.GetParent(
                    Assembly.GetExecutingAssembly().Location).ToString(), Properties.Resources.gettingStartedFile));
            }
            catch (FileNotFoundException)
            {
                ZentevikMessageBox.Show(@"The requested document was not found", @"Document missing");
            }
        }

        private void ShowUserManual()
        {
            try
            {
                Utility.Process.StartProcess(Path.Combine(Directory.GetParent(
                    Assembly.GetExecutingAssembly().Location).ToString(), Properties.Resources.manualFile));
            }
            catch (FileNotFoundException)
            {
                ZentevikMessageBox.Show(@"The requested document was not found", @"Document missing");
            }
        }
        /// <summary>
        /// Uses the same pattern as the other two document methods, but with the EULA resource name
        /// and its own message.
        /// </summary>
        private void ShowEULADocument()
        {
            try
            {
                Utility.Process.StartProcess(Path.Combine(Directory.GetParent(
                    Assembly.GetExecutingAssembly().Location).ToString(), Properties.Resources.EULA));
            }
            catch (FileNotFoundException)
            {
                ZentevikMessageBox.Show(@"The requested End User License Agreement document was not found", @"Document missing");
            }
        }

        private void LblGettingStartedLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowGettingStarted();
        }

        private void LblManualLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUserManual();
        }
        private void pictureBoxEULAClick(object sender, EventArgs e)
        {
            ShowEULADocument();
        }
        private void lblEULALinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowEULADocument();
        }
        /// <summary>
        /// Each mode has a link handler and an icon handler, and both pass the same enum value to
        /// SwitchMode.
        /// </summary>
        private void LblSingleDriverLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.SingleDriver);
        }

        private void LblAllLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.All);
        }

        private void PictureBoxAllClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.All);
        }

        private void PictureBoxSingleDriverClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.SingleDriver);
        }

        /// <summary>
        /// The cursor is set on the whole form, not on the icon, and is reset on MouseLeave. These
        /// handlers are attached only when SetupDocumentIcon gets hoverCursor true.
        /// </summary>
        private void PictureBoxMouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void PictureBoxMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void PictureBoxGettingStartedClick(object sender, EventArgs e)
        {
            ShowGettingStarted();
        }

        private void PictureBoxManualClick(object sender, EventArgs e)
        {
            ShowUserManual();
        }

        private void PictureBoxCommandsClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.CommandsTab);
        }

        private void LblCommandsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.CommandsTab);
        }

        private void PictureBoxFeaturesClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.FeaturesTab);
        }

        private void LblFeaturesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.FeaturesTab);
        }

        private void PictureBoxQueryClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.QueryTab);
        }

        private void LblQueryLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.QueryTab);
        }

        private void LblDiagnosticsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.Diagnostics);
        }

        private void PictureBoxDiagnosticsClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.Diagnostics);
        }

        private void LblSchedulerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.SchedulerTab);
        }

        private void PictureBoxSchedulerClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.SchedulerTab);
        }
        private void LblDataContainerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.DataContainerTab);
        }

        private void PictureBoxDataContainerClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.DataContainerTab);
        }
        private void LblSnifferLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.SnifferTab);
        }

        private void PictureBoxSnifferClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.SnifferTab);
        }

        private void LblInstallerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.Installer);
        }
        private void PictureBoxInstallerClick(object sender, EventArgs e)
        {
            SwitchMode(MainForm.ApplicationMode.Installer);
        }

        /// <summary>
        /// Saves all preferences, including any mode SwitchMode set just before, on every close.
        /// </summary>
        private void ModeSelectorOnClosing(object sender, FormClosingEventArgs e)
        {
            _preferences.Preferences.ShowModeSelectorWindow = !chkRemember.Checked;
            _preferences.SavePreferences();
        }

        /// <summary>
        /// Every icon gets the same document image stretched to 16 by 16 and is kept out of tab
        /// order. When hoverCursor is false, as for the installer icon, no hand cursor appears.
        /// </summary>
        private void SetupDocumentIcon(PictureBox box, string name, int x, int y, int tabIndex, EventHandler click, bool hoverCursor)
        {
            box.Image = Properties.Resources.document_icon;
            box.Location = new Point(x, y);
            box.Name = name;
            box.Size = new Size(16, 16);
            box.SizeMode = PictureBoxSizeMode.StretchImage;
            box.TabIndex = tabIndex;
            box.TabStop = false;
            box.Click += click;
            if (hoverCursor)
            {
                box.MouseLeave += PictureBoxMouseLeave;
                box.MouseMove += PictureBoxMouseMove;
            }
        }

        /// <summary>
        /// Links are white in every state and never underlined, so only the bold Verdana font marks
        /// them. AutoSize is true, so the width passed in is only a starting size that the text
        /// then resizes.
        /// </summary>
        private static void SetupLink(LinkLabel link, string name, string text, int x, int y, int width, int tabIndex,
            LinkLabelLinkClickedEventHandler clicked)
        {
            link.ActiveLinkColor = Color.White;
            link.AutoSize = true;
            link.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            link.LinkBehavior = LinkBehavior.NeverUnderline;
            link.LinkColor = Color.White;
            link.Location = new Point(x, y);
            link.Name = name;
            link.Size = new Size(width, 13);
            link.TabIndex = tabIndex;
            link.TabStop = true;
            link.Text = text;
            link.VisitedLinkColor = Color.White;
            link.LinkClicked += clicked;
        }

        /// <summary>
        /// Picture boxes get BeginInit, and panels and the form get SuspendLayout, before any
        /// property is set. The matching EndInit, ResumeLayout and PerformLayout calls come at the
        /// end, so layout is computed once. The header image depends on whether the profile's
        /// string form equals "Expert". Mode icons are stacked 22 pixels apart from y 46 (All) to
        /// 222 (single device) and then 244 (Installer), and each link sits 3 pixels below its
        /// icon. The bottom panel docks below, the recent documents panel docks right, and the mode
        /// panel keeps a fixed location under the 104-pixel header.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ModeSelector));
            chkRemember = new CheckBox();
            lblInfo = new Label();
            pbxHeader = new PictureBox();
            pnlBottom = new Panel();
            pictureBoxManual = new PictureBox();
            pictureBoxGettingStarted = new PictureBox();
            lblManual = new LinkLabel();
            lblGettingStarted = new LinkLabel();
            pictureBoxEULA = new PictureBox();
            lblEULA = new LinkLabel();
            panel1 = new Panel();
            label1 = new Label();
            label2 = new Label();
            pnlApplicationMode = new Panel();
            labelInstaller = new LinkLabel();
            pictureBox1 = new PictureBox();
            pictureBoxAll = new PictureBox();
            lblAll = new LinkLabel();
            pictureBoxScheduler = new PictureBox();
            pictureBoxSniffer = new PictureBox();
            pictureBoxDataContainer = new PictureBox();
            pictureBoxDiagnostics = new PictureBox();
            pictureBoxQuery = new PictureBox();
            pictureBoxCommands = new PictureBox();
            pictureBoxFeatures = new PictureBox();
            pictureBoxSingleDriver = new PictureBox();
            lblScheduler = new LinkLabel();
            lblSniffer = new LinkLabel();
            lblDataContainer = new LinkLabel();
            lblDiagnostics = new LinkLabel();
            lblQuery = new LinkLabel();
            lblCommands = new LinkLabel();
            lblFeatures = new LinkLabel();
            lblSingleDriver = new LinkLabel();
            pnlRecentDocuments = new Panel();

            PictureBox[] pictureBoxes =
            {
                pbxHeader, pictureBoxManual, pictureBoxGettingStarted, pictureBoxEULA, pictureBox1, pictureBoxAll,
                pictureBoxScheduler, pictureBoxSniffer, pictureBoxDataContainer, pictureBoxDiagnostics,
                pictureBoxQuery, pictureBoxCommands, pictureBoxFeatures, pictureBoxSingleDriver
            };
            Panel[] panels = { pnlBottom, panel1, pnlApplicationMode, pnlRecentDocuments };

            foreach (var box in pictureBoxes)
                ((ISupportInitialize)box).BeginInit();
            foreach (var panel in panels)
                panel.SuspendLayout();
            SuspendLayout();

            // Remember choice check box
            chkRemember.AutoSize = true;
            chkRemember.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkRemember.ForeColor = Color.White;
            chkRemember.Location = new Point(9, 7);
            chkRemember.Name = "chkRemember";
            chkRemember.Size = new Size(342, 17);
            chkRemember.TabIndex = 9;
            chkRemember.Text = "Remember my choice and don't show this screen again";
            chkRemember.UseVisualStyleBackColor = true;

            // Info label
            lblInfo.AutoSize = true;
            lblInfo.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInfo.ForeColor = Color.White;
            lblInfo.Location = new Point(6, 30);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(488, 13);
            lblInfo.TabIndex = 2;
            lblInfo.Text = "You can always go back to this screen by clicking View -> Application Mode Selector";

            // Header
            pbxHeader.Dock = DockStyle.Top;
            pbxHeader.Image = Profile.GetApplicationProfile().ToString() == "Expert"
                ? Properties.Resources.mode_selector_header_text_expert
                : Properties.Resources.mode_selector_header_text;
            pbxHeader.Location = new Point(0, 0);
            pbxHeader.Name = "pbxHeader";
            pbxHeader.Size = new Size(645, 104);
            pbxHeader.SizeMode = PictureBoxSizeMode.StretchImage;
            pbxHeader.TabIndex = 3;
            pbxHeader.TabStop = false;

            // Bottom panel
            pnlBottom.BackColor = Color.FromArgb(175, 175, 175);
            pnlBottom.Controls.AddRange(new Control[]
            {
                pictureBoxManual, pictureBoxGettingStarted, lblManual, lblGettingStarted, pictureBoxEULA, lblEULA, panel1
            });
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 388);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(645, 130);
            pnlBottom.TabIndex = 4;

            SetupDocumentIcon(pictureBoxManual, "pictureBoxManual", 18, 30, 27, PictureBoxManualClick, true);
            pictureBoxManual.Cursor = Cursors.Default;
            SetupDocumentIcon(pictureBoxGettingStarted, "pictureBoxGettingStarted", 18, 8, 26, PictureBoxGettingStartedClick, true);
            SetupLink(lblManual, "lblManual", "User manual...", 38, 33, 101, 8, LblManualLinkClicked);
            SetupLink(lblGettingStarted, "lblGettingStarted", "Getting started...", 38, 11, 117, 7, LblGettingStartedLinkClicked);
            SetupDocumentIcon(pictureBoxEULA, "pictureBoxEULA", 18, 53, 27, pictureBoxEULAClick, true);
            pictureBoxEULA.Cursor = Cursors.Default;
            SetupLink(lblEULA, "lblEULA", "End User License Agreement...", 38, 53, 206, 8, lblEULALinkClicked);

            // Remember panel
            panel1.BackColor = Color.FromArgb(100, 100, 100);
            panel1.Controls.AddRange(new Control[] { chkRemember, lblInfo });
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 74);
            panel1.Name = "panel1";
            panel1.Size = new Size(645, 56);
            panel1.TabIndex = 9;

            // Section titles
            label1.AutoSize = true;
            label1.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(8, 10);
            label1.Name = "label1";
            label1.Size = new Size(177, 23);
            label1.TabIndex = 6;
            label1.Text = "Application mode";

            label2.AutoSize = true;
            label2.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.White;
            label2.Location = new Point(5, 10);
            label2.Name = "label2";
            label2.Size = new Size(185, 23);
            label2.TabIndex = 10;
            label2.Text = "Recent documents";

            // Application mode panel
            pnlApplicationMode.BackColor = Color.FromArgb(100, 100, 100);
            pnlApplicationMode.Controls.AddRange(new Control[]
            {
                labelInstaller, pictureBox1, pictureBoxAll, lblAll, pictureBoxScheduler, pictureBoxSniffer,
                pictureBoxDataContainer, pictureBoxDiagnostics, pictureBoxQuery, pictureBoxCommands,
                pictureBoxFeatures, pictureBoxSingleDriver, lblScheduler, lblSniffer, lblDataContainer,
                lblDiagnostics, lblQuery, lblCommands, lblFeatures, lblSingleDriver, label1
            });
            pnlApplicationMode.Location = new Point(0, 104);
            pnlApplicationMode.Name = "pnlApplicationMode";
            pnlApplicationMode.Size = new Size(322, 284);
            pnlApplicationMode.TabIndex = 11;

            SetupLink(labelInstaller, "labelInstaller", "Installer", 38, 247, 63, 27, LblInstallerLinkClicked);
            SetupDocumentIcon(pictureBox1, "pictureBox1", 18, 244, 26, PictureBoxInstallerClick, false);
            SetupDocumentIcon(pictureBoxAll, "pictureBoxAll", 18, 46, 25, PictureBoxAllClick, true);
            SetupLink(lblAll, "lblAll", "All", 38, 49, 24, 6, LblAllLinkClicked);
            SetupDocumentIcon(pictureBoxScheduler, "pictureBoxScheduler", 18, 156, 13, PictureBoxSchedulerClick, true);
            SetupDocumentIcon(pictureBoxSniffer, "pictureBoxSniffer", 18, 200, 13, PictureBoxSnifferClick, true);
            SetupDocumentIcon(pictureBoxDataContainer, "pictureBoxDataContainer", 18, 178, 13, PictureBoxDataContainerClick, true);
            SetupDocumentIcon(pictureBoxDiagnostics, "pictureBoxDiagnostics", 18, 134, 13, PictureBoxDiagnosticsClick, true);
            SetupDocumentIcon(pictureBoxQuery, "pictureBoxQuery", 18, 112, 13, PictureBoxQueryClick, true);
            SetupDocumentIcon(pictureBoxCommands, "pictureBoxCommands", 18, 68, 13, PictureBoxCommandsClick, true);
            SetupDocumentIcon(pictureBoxFeatures, "pictureBoxFeatures", 18, 90, 13, PictureBoxFeaturesClick, true);
            SetupDocumentIcon(pictureBoxSingleDriver, "pictureBoxSingleDriver", 18, 222, 13, PictureBoxSingleDriverClick, true);
            SetupLink(lblScheduler, "lblScheduler", "Scheduler", 38, 159, 72, 0, LblSchedulerLinkClicked);
            SetupLink(lblSniffer, "lblSniffer", "Sniffer", 38, 203, 51, 0, LblSnifferLinkClicked);
            SetupLink(lblDataContainer, "lblDataContainer", "Data containers", 38, 181, 110, 0, LblDataContainerLinkClicked);
            SetupLink(lblDiagnostics, "lblDiagnostics", "Diagnostics", 38, 137, 82, 0, LblDiagnosticsLinkClicked);
            SetupLink(lblQuery, "lblQuery", "Query", 38, 115, 46, 0, LblQueryLinkClicked);
            SetupLink(lblCommands, "lblCommands", "Commands", 38, 71, 78, 0, LblCommandsLinkClicked);
            SetupLink(lblFeatures, "lblFeatures", "Features", 38, 93, 65, 0, LblFeaturesLinkClicked);
            SetupLink(lblSingleDriver, "lblSingleDriver", "Single device programming", 38, 225, 186, 0, LblSingleDriverLinkClicked);

            // Recent documents panel
            pnlRecentDocuments.BackColor = Color.FromArgb(100, 100, 100);
            pnlRecentDocuments.Controls.Add(label2);
            pnlRecentDocuments.Dock = DockStyle.Right;
            pnlRecentDocuments.Location = new Point(323, 104);
            pnlRecentDocuments.Name = "pnlRecentDocuments";
            pnlRecentDocuments.Size = new Size(322, 284);
            pnlRecentDocuments.TabIndex = 12;

            // Form
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(75, 75, 75);
            ClientSize = new Size(645, 518);
            Controls.AddRange(new Control[] { pnlRecentDocuments, pnlApplicationMode, pnlBottom, pbxHeader });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "ModeSelector";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Placeholder title";
            FormClosing += ModeSelectorOnClosing;

            foreach (var box in pictureBoxes)
                ((ISupportInitialize)box).EndInit();
            foreach (var panel in panels)
            {
                panel.ResumeLayout(false);
                panel.PerformLayout();
            }
            ResumeLayout(false);
        }
    }
}
