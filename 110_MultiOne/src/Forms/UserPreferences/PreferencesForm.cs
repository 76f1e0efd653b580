/*
 * Shows a preferences dialog with General, DALI and Proxy pages on a vertical tab control. Each
 * page has a view model that is created once in the constructor around the shared Preferences
 * object, while a new view is built every time its page becomes active. The general and DALI views
 * pass each edit to their view model, so values held there outlast a page switch. On OK, the proxy
 * input is checked if its page was visited; invalid input marks that page with an error and keeps
 * the form open. Otherwise every view model writes back, the manager saves, and the sleep-mode
 * thread state is updated.
 */
using System;
using MultiOne.Forms.UserPreferences.PreferencesControls;
using MultiOne.Forms.UserPreferences.PreferencesViews;
using MultiOne.Forms.UserPreferences.PreferencesViewModels;
using MultiOne.Privileges;
using static LordeMex.ZentevikStatusTab;
using static LordeMex.ZentevikVerticalTabControl;
using Logging;
using Utility;

namespace MultiOne.Forms.UserPreferences
{
    /// <summary>
    /// The preferences form
    /// </summary>
    public class PreferencesForm : System.Windows.Forms.Form
    {
        #region Variables

        /// <summary>
        /// Page ids given to UniqueId in InitializeVerticalTabControl and compared in
        /// OnActivePageChanged to pick which view to build for the active page.
        /// </summary>
        private const string GENERAL = "GeneralPreferences";
        private const string DALI = "DaliPreferences";
        private const string PROXY = "ProxyPreferences";

        private readonly PreferencesManager _preferences;
        private readonly bool _showUpdatesPreferences;
        private readonly global::Cpp.LuminaireTypeSynchronizer _cpp;
        private readonly ComponentCloud.IComponentCloud _componentCloud;
        private readonly ILogging _logger;
        private readonly PrivilegesController _privilegesController;

        private GeneralPreferencesView _generalPreferencesView;
        private DaliPreferencesView _daliPreferencesView;
        private ProxyPreferencesView _proxyPreferencesView;

        private GeneralPreferencesViewModel _generalPreferencesViewModel;
        private DaliPreferencesViewModel _daliPreferencesViewModel;
        private ProxyPreferencesViewModel _proxyPreferencesViewModel;

        /// <summary>
        /// Only the proxy page is kept in a field, because its Action, Status and StatusMessage are
        /// changed after creation by UpdateProxyTabStatus and ShowProxyTabStatusError.
        /// </summary>
        private Page _proxyPreferencesPage;

        private LordeMex.ZentevikButton cancelButton;
        private LordeMex.ZentevikButton okButton;
        private LordeMex.ZentevikVerticalTabControl verticalTabControl;

        #endregion

        #region Construction

        internal PreferencesForm(PreferencesManager preferences, global::Cpp.LuminaireTypeSynchronizer cpp,
            ComponentCloud.IComponentCloud componentCloud, ILogging logger, PrivilegesController privilegesController)
        {
            _preferences = preferences;
            _showUpdatesPreferences = AssemblyInfo.GetUpdaterFlag();
            _cpp = cpp;
            _componentCloud = componentCloud;
            _logger = logger;
            _privilegesController = privilegesController;

            InitializeComponent();

            verticalTabControl.ActivePageChanged += OnActivePageChanged;
            // View models are created before the pages are added, so they already exist for any
            // page change the control raises while pages are added.
            InitializeViewModels();
            InitializeVerticalTabControl();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The proxy view model may not have been created, so unsubscribing is guarded.
            if (_proxyPreferencesViewModel != null)
            {
                // Detaching stops the view model from calling back into this form after disposal.
                _proxyPreferencesViewModel.ProxyInputChanged -= UpdateProxyTabStatus;
            }

            verticalTabControl.ActivePageChanged -= OnActivePageChanged;

            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void InitializeViewModels()
        {
            // All three view models wrap the same Preferences instance, so their
            // SaveValueToPreferences calls write into one object that SavePreferences then
            // persists.
            _generalPreferencesViewModel = new GeneralPreferencesViewModel(_preferences.Preferences);
            _daliPreferencesViewModel = new DaliPreferencesViewModel(_preferences.Preferences);
            _proxyPreferencesViewModel = new ProxyPreferencesViewModel(_preferences.Preferences, _cpp, _componentCloud,
                _logger);
            // Lets the proxy page status follow the proxy input live, not only when OK is pressed.
            _proxyPreferencesViewModel.ProxyInputChanged += UpdateProxyTabStatus;
        }

        private void InitializeVerticalTabControl()
        {
            // Overrides the designer value of true set in InitializeComponent.
            verticalTabControl.TabBarResizable = false;

            Page generalPreferencesPage = new Page
            {
                LongName = PreferencesFormStrings.GeneralPreferencesLongName,
                ShortName = PreferencesFormStrings.GeneralPreferencesShortName,
                UniqueId = GENERAL
            };
            verticalTabControl.Pages.Add(generalPreferencesPage);

            Page daliPreferencesPage = new Page
            {
                LongName = PreferencesFormStrings.DALIPreferencesLongName,
                ShortName = PreferencesFormStrings.DALIPreferencesShortName,
                UniqueId = DALI
            };
            verticalTabControl.Pages.Add(daliPreferencesPage);

            _proxyPreferencesPage = new Page
            {
                LongName = PreferencesFormStrings.ProxyPreferencesLongName,
                ShortName = PreferencesFormStrings.ProxyPreferencesShortName,
                UniqueId = PROXY
            };
            verticalTabControl.Pages.Add(_proxyPreferencesPage);
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            Preferences preferences = _preferences.Preferences;

            // Captured before the view models write back, because they write into this same object
            // and the old value is needed afterwards for the comparison in UpdateThreadState.
            bool prevSleepMode = preferences.PreventSleepMode;

            // Invalid proxy input blocks saving only if the proxy page was visited; with
            // ProxyTabValid false and ProxyControlVisited false the else branch still saves.
            if (!_proxyPreferencesViewModel.ProxyTabValid() && _proxyPreferencesViewModel.ProxyControlVisited)
            {
                ShowProxyTabStatusError();
            }
            else
            {
                _generalPreferencesViewModel.SaveValueToPreferences();
                _daliPreferencesViewModel.SaveValueToPreferences();
                _proxyPreferencesViewModel.SaveValueToPreferences();

                // Runs after all three view models have written their values, so the save includes
                // every page.
                _preferences.SavePreferences();
                UpdateThreadState(prevSleepMode, preferences.PreventSleepMode);

                // Reached only on success; after an error the form stays open so the input can be
                // corrected.
                Close();
            }
        }

        /// <summary>
        /// Cases: true to false calls UpdateThreadStateForSleepMode(true); false to true and true
        /// to true both call it with false; false to false makes no call.
        /// </summary>
        private void UpdateThreadState(bool prevSleepMode, bool currentSleepMode)
        {
            if (prevSleepMode && !currentSleepMode)
            {
                _preferences.UpdateThreadStateForSleepMode(true);
            }
            else if (currentSleepMode)
            {
                _preferences.UpdateThreadStateForSleepMode(false);
            }
        }

        /// <summary>
        /// Handler for ProxyInputChanged; unlike OkButtonClick it does not check
        /// ProxyControlVisited.
        /// </summary>
        private void UpdateProxyTabStatus(object sender, EventArgs e)
        {
            if (!_proxyPreferencesViewModel.ProxyTabValid())
            {
                ShowProxyTabStatusError();
            }
            else
            {
                // Resets the three properties that ShowProxyTabStatusError sets.
                _proxyPreferencesPage.Action = TabAction.None;
                _proxyPreferencesPage.Status = TabStatus.None;
                _proxyPreferencesPage.StatusMessage = string.Empty;
            }
        }

        /// <summary>
        /// Every activation builds a new view and sets it as the page Control; values shown come
        /// from the long-lived view model.
        /// </summary>
        private void OnActivePageChanged(object sender, EventArgs e)
        {
            if (verticalTabControl.ActivePage.UniqueId == GENERAL)
            {
                _generalPreferencesView = new GeneralPreferencesView(_generalPreferencesViewModel);
                verticalTabControl.ActivePage.Control = _generalPreferencesView;
            }
            if (verticalTabControl.ActivePage.UniqueId == DALI)
            {
                _daliPreferencesView = new DaliPreferencesView(_daliPreferencesViewModel);
                verticalTabControl.ActivePage.Control = _daliPreferencesView;
            }
            if (verticalTabControl.ActivePage.UniqueId == PROXY)
            {
                _proxyPreferencesView = new ProxyPreferencesView(_proxyPreferencesViewModel);
                verticalTabControl.ActivePage.Control = _proxyPreferencesView;
            }
        }

        /// <summary>
        /// Shared by OkButtonClick and UpdateProxyTabStatus so both show the same error state and
        /// message.
        /// </summary>
        private void ShowProxyTabStatusError()
        {
            _proxyPreferencesPage.Action = TabAction.Add | TabAction.Remove;
            _proxyPreferencesPage.Status = TabStatus.Error;
            _proxyPreferencesPage.StatusMessage = PreferencesFormStrings.ProxyTabInvalidInput;
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Cancel has DialogResult.Cancel and is the form CancelButton, so it closes a modally
        /// shown form without saving; OK has no DialogResult, so closing is left to OkButtonClick,
        /// and as AcceptButton it also runs on Enter.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new LordeMex.ZentevikButton();
            okButton = new LordeMex.ZentevikButton();
            verticalTabControl = new LordeMex.ZentevikVerticalTabControl();
            SuspendLayout();
            //
            // cancelButton
            //
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.BorderColor = System.Drawing.Color.Transparent;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.FocusRectangleEnabled = true;
            cancelButton.Font = new System.Drawing.Font("Verdana", 8F);
            cancelButton.ImageBorderColor = System.Drawing.Color.Chocolate;
            cancelButton.ImageBorderEnabled = true;
            cancelButton.ImageDropShadow = true;
            cancelButton.ImageFocused = null;
            cancelButton.ImageInactive = null;
            cancelButton.ImageMouseOver = null;
            cancelButton.ImageNormal = null;
            cancelButton.ImagePressed = null;
            cancelButton.InnerBorderColor = System.Drawing.Color.LightGray;
            cancelButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            cancelButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            cancelButton.Location = new System.Drawing.Point(500, 382);
            cancelButton.Name = "cancelButton";
            cancelButton.OffsetPressedContent = true;
            cancelButton.Pressed = false;
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.StretchImage = false;
            cancelButton.TabIndex = 14;
            cancelButton.Text = "Cancel";
            cancelButton.TextDropShadow = false;
            cancelButton.UseVisualStyleBackColor = true;
            //
            // okButton
            //
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.BorderColor = System.Drawing.Color.Transparent;
            okButton.FocusRectangleEnabled = true;
            okButton.Font = new System.Drawing.Font("Verdana", 8F);
            okButton.ImageBorderColor = System.Drawing.Color.Chocolate;
            okButton.ImageBorderEnabled = true;
            okButton.ImageDropShadow = true;
            okButton.ImageFocused = null;
            okButton.ImageInactive = null;
            okButton.ImageMouseOver = null;
            okButton.ImageNormal = null;
            okButton.ImagePressed = null;
            okButton.InnerBorderColor = System.Drawing.Color.LightGray;
            okButton.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            okButton.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            okButton.Location = new System.Drawing.Point(419, 382);
            okButton.Name = "okButton";
            okButton.OffsetPressedContent = true;
            okButton.Pressed = false;
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.StretchImage = false;
            okButton.TabIndex = 13;
            okButton.Text = "OK";
            okButton.TextDropShadow = false;
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButtonClick;
            //
            // verticalTabControl
            //
            verticalTabControl.ActivePage = null;
            verticalTabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            verticalTabControl.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            verticalTabControl.Location = new System.Drawing.Point(0, 0);
            verticalTabControl.Name = "verticalTabControl";
            verticalTabControl.Size = new System.Drawing.Size(587, 370);
            verticalTabControl.TabBarResizable = true;
            verticalTabControl.TabIndex = 16;
            //
            // PreferencesForm
            //
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(587, 417);
            Controls.Add(verticalTabControl);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "PreferencesForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Preferences";
            ResumeLayout(false);
        }
        #endregion
    }
}
