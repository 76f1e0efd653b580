/*
 * Shows a dialog where the user picks which device features take part in a write, read, save or
 * reset, and copies the choice into the feature infos' Selected flags on confirm. The constructor
 * builds the designer controls first. It then adds one checkbox per view-model item, plus an
 * indented child checkbox for related features. Finally it adapts titles, texts and layout to the
 * action, shrinking the form as rows and option checkboxes are hidden. Each feature checkbox
 * carries its feature list in Tag, and the check-changed handlers keep the select-all box,
 * parent/child pairs and the OWP password checkbox in step. The option flags are captured at
 * confirm and read by the caller through properties that throw once the form is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommLayerInterface;
using FeatureActiLume.ViewModel;
using FeatureAlo;
using FeatureGenerics.ViewModel;
using FeaturesHandler;
using FeaturesHandler.MasterFeatureHandler;
using FeatureGenerics;
using LordeMex;
using Utility;
using FeatureOwp;
using MultiOne.Properties;

namespace MultiOne.Forms
{
    public class FeatureSelectionForm : Form
    {
        #region Private constants

        private const string CHECK_ALL_BOX_NAME = "checkAll";
        /// <summary>
        /// Row indices of tableLayoutPanel and the amounts the form Height drops when that row is
        /// hidden. Index 3 is the option panel, 4 the OEM lock image and label, and 5 the detailed
        /// explanation. Hiding a row sets its row style to 0 and subtracts the matching height
        /// constant.
        /// </summary>
        private const int SAVE_DEVICE_INFO_ROW_INDEX = 3;
        private const int SAVE_DEVICE_INFO_ROW_HEIGHT = 53;
        private const int OWP_EXPLANATION_ROW_INDEX = 4;
        private const int OWP_EXPLANATION_ROW_HEIGHT = 25;
        private const int DETAILED_EXPLANATION_ROW_INDEX = 5;
        private const int DETAILED_EXPLANATION_ROW_HEIGHT = 100;
        /// <summary>
        /// Feature list layout in pixels: the header sits 10 from the top and each following
        /// checkbox 20 lower. Boxes start 10 from the left with 30 kept free on the right, and
        /// indented child boxes move a further 15 right.
        /// </summary>
        private const int CHECKBOX_MARGIN_TOP = 10;
        private const int CHECKBOX_MARGIN_LEFT = 10;
        private const int CHECKBOX_MARGIN_RIGHT = 30;
        private const int CHECKBOX_VERTICAL_SPACING = 20;
        /// <summary>
        /// Amounts the option area shrinks by, or its controls move up by, when an option checkbox
        /// or the device info label is hidden.
        /// </summary>
        private const int CHECKBOX_HEIGHT = 20;
        private const int LABEL_HEIGHT = 13;
        private const int INDENT_LEFT = 15;

        #endregion

        #region Private variables

        /// <summary>
        /// Decides which texts, rows and option checkboxes are shown, and which warnings run at
        /// confirm.
        /// </summary>
        private readonly ReadWriteStatus _action;
        /// <summary>
        /// All feature groups passed in; on confirm every feature info under their master handlers
        /// is deselected before the checkbox states are applied.
        /// </summary>
        private readonly LinkedList<MultiOneFeatureInfo> _features;
        private readonly FeatureSelectionFormViewModel _viewModel;
        private readonly string _deviceName;
        private readonly string _deviceVersion;
        /// <summary>
        /// Feature and child checkboxes in creation order, without the select-all box; each Tag
        /// holds a List&lt;IFeatureInfo&gt; that the handlers cast back, so any other Tag type
        /// throws.
        /// </summary>
        private readonly List<ZentevikCheckBox> _checkBoxes;
        private readonly PreferencesManager _preferences;
        /// <summary>
        /// View model of the first OWP feature info found, or null when none exists, in which case
        /// SetOwpCheckboxState leaves chkOWP untouched.
        /// </summary>
        private readonly OwpViewModelData _owpViewModel;
        private readonly bool _isVirtualDevice;
        private ZentevikCheckBox _checkAllBox;
        /// <summary>
        /// Copied from the option checkboxes only when Confirm closes the form with OK; they stay
        /// false after Cancel.
        /// </summary>
        private bool _includeDeviceInfo;
        private bool _setOwpPassword;

        private ZentevikButton cancelButton;
        private ZentevikButton confirmButton;
        private Label generalExplanationLabel;
        private FlickerFreePanel featureListPanel;
        private Label featureSelectionExplanationLabel;
        private TableLayoutPanel tableLayoutPanel;
        private ZentevikCheckBox chkSaveDeviceInfo;
        private FlickerFreePanel saveDeviceInfoPanel;
        private ZentevikLabel lblDeviceInfo;
        private Label oemProtectionLabel;
        private PictureBox imgOemProtection;
        private ZentevikCheckBox chkOWP;
        private ZentevikCheckBox chkSaveDali;

        #endregion

        #region Public properties

        public bool IncludeDeviceInfo
        {
            get
            {
                CheckDisposedStatus();
                return _includeDeviceInfo;
            }
        }

        /// <summary>
        /// Gets the checkbox that controls if the dali settings are included when saving the profile to file.
        /// </summary>
        public bool IncludeDaliSettings
        {
            get
            {
                CheckDisposedStatus();
                // Reads the checkbox itself instead of a value captured at confirm, so it reports
                // the box state even after Cancel.
                return chkSaveDali.Checked;
            }
        }

        public bool SetOwpPassword
        {
            get
            {
                CheckDisposedStatus();
                return _setOwpPassword;
            }
        }

        /// <summary>
        /// Drives whether Write and Save show the OWP password option and the write-protection
        /// explanation.
        /// </summary>
        public bool HasWriteProtection
        {
            get
            {
                CheckDisposedStatus();
                return _viewModel.HasWriteProtection;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        /// <param name="features"></param>
        /// <param name="deviceName"></param>
        /// <param name="deviceVersion"></param>
        /// <param name="action"></param>
        /// <param name="preferences"></param>
        /// <param name="isVirtualDevice"></param>
        public FeatureSelectionForm(LinkedList<MultiOneFeatureInfo> features, string deviceName,
            string deviceVersion, ReadWriteStatus action, PreferencesManager preferences, bool isVirtualDevice)
        {
            // A null or empty feature list stops construction, so the form always has at least one
            // group to show.
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }
            if (!features.Any())
            {
                throw new ArgumentException(FeatureSelectionFormStrings.FeaturesEmpty, "features");
            }
            string name;
            // For Save only, a null or empty device name becomes a placeholder string, because
            // Save shows the name in lblDeviceInfo; other actions keep the name as given, even
            // null.
            if (action == ReadWriteStatus.Save && string.IsNullOrEmpty(deviceName))
            {
                name = FeatureSelectionFormStrings.EmptyDeviceName;
            }
            else
            {
                name = deviceName;
            }

            _viewModel = new FeatureSelectionFormViewModel(features, action);
            _action = action;
            _features = features;
            _deviceName = name;
            _deviceVersion = deviceVersion;
            _preferences = preferences;
            _isVirtualDevice = isVirtualDevice;
            _checkBoxes = new List<ZentevikCheckBox>();

            // Searches the feature infos of every master handler for the first with the OWP
            // feature id; the cast below throws if that info's ViewModel is not OwpViewModelData.
            var owpFeature = _features.SelectMany(f => f.MasterFeatureHandler.FeatureInfos)
                .FirstOrDefault(fi => fi.Feature.FeatureId == FeatureSet.Owp.FeatureId);

            _owpViewModel = (OwpViewModelData)owpFeature?.ViewModel;

            // Order matters: controls must exist before checkboxes are added to featureListPanel.
            // The checkboxes must exist before InitializeFormForCurrentAction, whose OWP handling
            // reads their checked states.
            InitializeComponent();
            GenerateCheckboxes();
            InitializeFormForCurrentAction();
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Guards the public properties against use after Dispose; a form shown with ShowDialog and
        /// then closed is hidden rather than disposed, so the properties stay readable until the
        /// caller disposes it.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Initialize form for current set action.
        /// </summary>
        private void InitializeFormForCurrentAction()
        {
            // Each action sets the title, confirm text and general explanation, then hides the
            // rows it does not use; only Write keeps the detailed explanation. Example: Write
            // without write protection hides the option row (53) and the OEM row (25), shrinking
            // the form by 78 pixels.
            switch (_action)
            {
                case ReadWriteStatus.Write:
                    Text = FeatureSelectionFormStrings.TitleWrite;
                    confirmButton.Text = FeatureSelectionFormStrings.ConfirmButtonWrite;
                    generalExplanationLabel.Text = FeatureSelectionFormStrings.GeneralExplanationWrite;
                    SetWriteExplanationText();
                    ChangeCheckBoxesVisibility(false);
                    if (HasWriteProtection)
                    {
                        SetOwpExplanationText();
                    }
                    else
                    {
                        HideOemProtectionExplanation();
                    }
                    break;
                
                case ReadWriteStatus.Read:
                    Text = FeatureSelectionFormStrings.TitleRead;
                    confirmButton.Text = FeatureSelectionFormStrings.ConfirmButtonRead;
                    generalExplanationLabel.Text = FeatureSelectionFormStrings.GeneralExplanationRead;
                    HideDetailedExplanation();
                    ChangeCheckBoxesVisibility(false);

                    // Read shows the read-protection text, keyed on IsReadProtected, instead of
                    // the write-protection text used by Write and Save.
                    if (_viewModel.IsReadProtected)
                    {
                        SetOrpExplanationText();
                    }
                    else
                    {
                        HideOemProtectionExplanation();
                    }

                    break;
                
                case ReadWriteStatus.Save:
                    Text = FeatureSelectionFormStrings.TitleSave;
                    confirmButton.Text = FeatureSelectionFormStrings.ConfirmButtonSave;
                    generalExplanationLabel.Text = FeatureSelectionFormStrings.GeneralExplanationSave;
                    HideDetailedExplanation();
                    ChangeCheckBoxesVisibility(true);

                    if (HasWriteProtection)
                    {
                        SetOwpExplanationText();
                    }
                    else
                    {
                        HideOemProtectionExplanation();
                    }
                    break;

                // Reset never shows the OEM protection row and hides the device info option like
                // Write and Read.
                case ReadWriteStatus.Reset:
                    Text = FeatureSelectionFormStrings.TitleReset;
                    confirmButton.Text = FeatureSelectionFormStrings.ConfirmButtonReset;
                    generalExplanationLabel.Text = FeatureSelectionFormStrings.GeneralExplanationReset;
                    HideDetailedExplanation();
                    ChangeCheckBoxesVisibility(false);
                    HideOemProtectionExplanation();
                    break;

                // Any other ReadWriteStatus value stops construction with an exception.
                default:
                    throw new InvalidOperationException(string.Format(
                        FeatureSelectionFormStrings.UnknownAction, _action));
            }
        }

        private void GenerateCheckboxes()
        {
            // Controls stack downward 20 pixels apart: header at 10, select-all at 30, the first
            // item at 50, its child (if any) at 70, and so on.
            int top = CHECKBOX_MARGIN_TOP;

            Label label = new Label
            {
                Font = new Font("Verdana", 8f, FontStyle.Bold),
                Text = FeatureSelectionFormStrings.FeatureListPanelHeader,
                Left = CHECKBOX_MARGIN_LEFT,
                Top = top
            };
            featureListPanel.Controls.Add(label);
            top += CHECKBOX_VERTICAL_SPACING;

            _checkAllBox = new ZentevikCheckBox
            {
                LabelText = FeatureSelectionFormStrings.SelectDeselectAll,
                Name = CHECK_ALL_BOX_NAME,
                Left = CHECKBOX_MARGIN_LEFT,
                Top = top,
                Style = ZentevikCheckBox.DisplayStyle.Checkbox,
            };
            _checkAllBox.CheckChangedEvent += CheckAllCheckChangedEvent;
            featureListPanel.Controls.Add(_checkAllBox);
            top += CHECKBOX_VERTICAL_SPACING;

            foreach (FeatureSelectionFormItem item in _viewModel.FormFeatures)
            {
                // Items without features get no checkbox, and their indented features get none
                // either.
                if (item.Features.Any())
                {
                    // DisplayName is used as a format string filled with the first feature's
                    // FeatureIdExtension; the box starts checked only if every feature in the item
                    // is selected.
                    ZentevikCheckBox checkbox = CreateCheckbox(
                        string.Format(item.DisplayName, item.Features.First().FeatureSettings.FeatureIdExtension),
                        item.Features, item.Features.All(f => f.Selected), item.HasLock, top);
                    featureListPanel.Controls.Add(checkbox);
                    _checkBoxes.Add(checkbox);
                    top += CHECKBOX_VERTICAL_SPACING;

                    // Related features share one indented child checkbox that always shows the
                    // lock image. Parent and child hold each other's feature lists in ChildTag and
                    // ParentTag so the handler can find the partner box by comparing lists.
                    if (item.IndentedFeatures.Any())
                    {
                        string relatedLabel = string.Format(FeatureSelectionFormStrings.OWPSettings,
                            string.Join(", ", item.IndentedFeatures.Select(f => f.Feature.ShortName).ToArray()));

                        ZentevikCheckBox childCheckbox = CreateCheckbox(relatedLabel, item.IndentedFeatures,
                            item.IndentedFeatures.All(f => f.Selected), true, top, true);
                        checkbox.ChildTag = item.IndentedFeatures;
                        childCheckbox.ParentTag = item.Features;
                        featureListPanel.Controls.Add(childCheckbox);
                        _checkBoxes.Add(childCheckbox);
                        top += CHECKBOX_VERTICAL_SPACING;
                    }
                }
            }

            // Select-all starts checked only when every created box is checked, which also holds
            // when no boxes were created.
            _checkAllBox.Checked = _checkBoxes.All(c => c.Checked);
        }

        /// <summary>
        /// Creates a single checkbox and adds the required info.
        /// </summary>
        private ZentevikCheckBox CreateCheckbox(string labelText, object tag, bool isSelected, bool showLock,
            int topOffset, bool indentLeft = false)
        {
            // Width and left edge account for the indent: with a 412-pixel panel a normal box is
            // 382 wide at left 10, and an indented one is 367 wide at left 25.
            ZentevikCheckBox checkbox = new ZentevikCheckBox(showLock ? Properties.Resources.oemlock : null)
            {
                LabelText = labelText,
                Tag = tag,
                Width = featureListPanel.Width - CHECKBOX_MARGIN_RIGHT - (indentLeft ? INDENT_LEFT : 0), 
                Left = CHECKBOX_MARGIN_LEFT + (indentLeft ? INDENT_LEFT : 0),
                Top = topOffset,
                Style = ZentevikCheckBox.DisplayStyle.Checkbox,
                Checked = isSelected
            };
            checkbox.CheckChangedEvent += AddFeatureOnCheckChangedEvent;
            return checkbox;
        }

        /// <summary>
        /// Hides the detailed explanation and resizes the form.
        /// </summary>
        private void HideDetailedExplanation()
        {
            featureSelectionExplanationLabel.Text = string.Empty;
            // ReSharper disable once LocalizableElement
            featureSelectionExplanationLabel.Visible = false;
            // Each call zeroes the row and takes a fixed 100 pixels off the form, so it must run
            // at most once per form.
            tableLayoutPanel.RowStyles[DETAILED_EXPLANATION_ROW_INDEX].Height = 0;
            Height -= DETAILED_EXPLANATION_ROW_HEIGHT;
        }

        private void HideOemProtectionExplanation()
        {
            oemProtectionLabel.Text = string.Empty;
            // ReSharper disable once LocalizableElement
            oemProtectionLabel.Visible = false;
            imgOemProtection.Visible = false;
            // Like the detailed explanation row, each call takes another 25 pixels off the form,
            // so it runs once per form.
            tableLayoutPanel.RowStyles[OWP_EXPLANATION_ROW_INDEX].Height = 0;
            Height -= OWP_EXPLANATION_ROW_HEIGHT;
        }

        /// <summary>
        /// Hides/shows option checkboxes depending on which action set for this form.
        /// </summary>
        /// <param name="deviceInfo"><c>true</c> if the device info checkbox is shown, <c>false</c> if it is hidden.</param>
        private void ChangeCheckBoxesVisibility(bool deviceInfo)
        {
            // Order matters: the OWP and DALI methods move the controls below them up before the
            // device info method shrinks or hides the option row.
            ChangeOwpVisibility();
            ChangeDaliSettingsVisibility();
            ChangeDeviceInfoVisibility(deviceInfo);
        }

        private void ChangeDeviceInfoVisibility(bool deviceInfo)
        {
            if (deviceInfo)
            {
                chkSaveDeviceInfo.LabelText = FeatureSelectionFormStrings.IncludeDeviceInfoForSaving;
                lblDeviceInfo.Text = $"({_deviceName} {_deviceVersion})";
                
                // Save without write protection hides the OWP box, so the row and the form lose
                // one checkbox height, e.g. the row goes from 96 to 76.
                if (!HasWriteProtection)
                {
                    Height -= CHECKBOX_HEIGHT;
                    tableLayoutPanel.RowStyles[SAVE_DEVICE_INFO_ROW_INDEX].Height -= CHECKBOX_HEIGHT;
                }
            }
            else
            {// ReSharper disable LocalizableElement
                chkSaveDeviceInfo.Text = string.Empty;
                chkSaveDeviceInfo.Visible = false;
                lblDeviceInfo.Text = string.Empty;
                lblDeviceInfo.Visible = false;
                // ReSharper restore LocalizableElement

                if (!HasWriteProtection || (_action == ReadWriteStatus.Read))
                {
                    // ReSharper disable once LocalizableElement
                    saveDeviceInfoPanel.Visible = false;
                    // The whole option row is hidden when there is no write protection, or for
                    // Read, where the OWP box is always hidden.
                    tableLayoutPanel.RowStyles[SAVE_DEVICE_INFO_ROW_INDEX].Height = 0;
                    Height -= SAVE_DEVICE_INFO_ROW_HEIGHT;
                }
                else
                {
                    // ReSharper disable once LocalizableElement
                    saveDeviceInfoPanel.Visible = true;
                    // Here the OWP box stays visible, so only the device info box and label are
                    // removed: row and form lose 33 pixels, e.g. the row goes from 96 to 63.
                    Height -= CHECKBOX_HEIGHT + LABEL_HEIGHT;
                    tableLayoutPanel.RowStyles[SAVE_DEVICE_INFO_ROW_INDEX].Height -= CHECKBOX_HEIGHT + LABEL_HEIGHT;
                }
            }
        }

        private void ChangeOwpVisibility()
        {
            // The OWP password option is offered for Write and Save with write protection.
            // Otherwise it is hidden, and the DALI box, device info box and label each move up 20
            // pixels, e.g. DALI from y 25 to 5.
            if (_action != ReadWriteStatus.Read && HasWriteProtection)
            {
                chkOWP.LabelText = FeatureSelectionFormStrings.OWPSetPassword;
            }
            else
            {// ReSharper disable LocalizableElement
                chkOWP.Height = 0;
                chkOWP.Text = string.Empty;
                chkOWP.Visible = false;
                // ReSharper restore LocalizableElement

                chkSaveDali.Location = new Point(chkSaveDali.Location.X, chkSaveDali.Location.Y - CHECKBOX_HEIGHT);
                chkSaveDeviceInfo.Location = new Point(chkSaveDeviceInfo.Location.X, chkSaveDeviceInfo.Location.Y - CHECKBOX_HEIGHT);
                lblDeviceInfo.Location = new Point(lblDeviceInfo.Location.X, lblDeviceInfo.Location.Y - CHECKBOX_HEIGHT);
            }

            // Runs in both branches, so chkOWP's checked state follows the initial selection even
            // while hidden; ConfirmButtonClick copies it into SetOwpPassword either way.
            SetOwpCheckboxState();
        }

        private void ChangeDaliSettingsVisibility()
        {
            // The DALI option appears only when preferences ask to save the DALI configuration,
            // the communication mode is DALI and the device is not virtual. Otherwise the device
            // info box and label move up another 20 pixels.
            if (_preferences.Preferences.SaveDaliConfiguration
                && _preferences.Preferences.CommunicationMode == CommunicationMode.Dali
                && !_isVirtualDevice)
            {
                chkSaveDali.LabelText = FeatureSelectionFormStrings.IncludeDaliSettingsForSaving;
            }
            else
            {// ReSharper disable LocalizableElement
                chkSaveDali.Height = 0;
                chkSaveDali.Text = string.Empty;
                chkSaveDali.Visible = false;
                // ReSharper restore LocalizableElement

                chkSaveDeviceInfo.Location = new Point(chkSaveDeviceInfo.Location.X, chkSaveDeviceInfo.Location.Y - CHECKBOX_HEIGHT);
                lblDeviceInfo.Location = new Point(lblDeviceInfo.Location.X, lblDeviceInfo.Location.Y - CHECKBOX_HEIGHT);
            }
        }

        /// <summary>
        /// Sets the detailed explanation for Write Action.
        /// </summary>
        private void SetWriteExplanationText()
        {
            // Builds an intro, a bullet list of one or two lines depending on WriteAndVerify, and
            // a closing note, separated by blank lines.
            string bulletLine = string.Format("- {0}",
                FeatureSelectionFormStrings.DetailedWriteExplanationWrite);
            
            if (_preferences.Preferences.WriteAndVerify)
            {
                bulletLine += string.Format("\n- {0}",
                    FeatureSelectionFormStrings.DetailedWriteExplanationVerify);
            }

            featureSelectionExplanationLabel.Text = string.Format("{0}\n\n{1}\n\n{2}",
                FeatureSelectionFormStrings.DetailedWriteExplanation, bulletLine,
                FeatureSelectionFormStrings.DetailedWriteExplanationAdjust);
        }

        private void SetOwpExplanationText()
        {
            // Fills the OEM row with the write-protection text and shows the lock image next to
            // it.
            oemProtectionLabel.Text = FeatureSelectionFormStrings.OWPExplanation;
            imgOemProtection.Visible = true;
        }

        private void SetOrpExplanationText()
        {
            oemProtectionLabel.Text = FeatureSelectionFormStrings.ORPExplanation;
            imgOemProtection.Visible = true;
        }
        #endregion

        #region Events

        /// <summary>
        /// Adds or removes features on a change of the checkbox state.
        /// </summary>
        /// <param name="sender">Control that caused the event.</param>
        /// <param name="eventArgs">Does nothing.</param>
        private void AddFeatureOnCheckChangedEvent(object sender, EventArgs eventArgs)
        {
            // The select-all handler is detached while its state is recomputed, so updating it
            // does not push that state onto every box.
            _checkAllBox.CheckChangedEvent -= CheckAllCheckChangedEvent;
            _checkAllBox.Checked = _checkBoxes.All(c => c.Checked);
            _checkAllBox.CheckChangedEvent += CheckAllCheckChangedEvent;
            var checkBox = (ZentevikCheckBox)sender;
            // Checking a child also checks the box whose feature list equals this box's ParentTag,
            // and unchecking a parent unchecks its child. Lists are matched with SequenceEqual, by
            // element order and equality rather than by reference.
            if (checkBox.Checked && checkBox.ParentTag != null)
            {
                foreach (ZentevikCheckBox cb in _checkBoxes.Where(
                    c => ((List<IFeatureInfo>)c.Tag).SequenceEqual((List<IFeatureInfo>)checkBox.ParentTag)))
                {
                    cb.Checked = true;
                }
            }
            if (!checkBox.Checked && checkBox.ChildTag != null)
            {
                foreach (ZentevikCheckBox cb in _checkBoxes.Where(
                    c => ((List<IFeatureInfo>)c.Tag).SequenceEqual((List<IFeatureInfo>)checkBox.ChildTag)))
                {
                    cb.Checked = false;
                }
            }

            // The OWP option state is recomputed after every feature checkbox change.
            SetOwpCheckboxState();
        }

        /// <summary>
        /// Selects or deselects all features in the list.
        /// </summary>
        /// <param name="sender">Control that caused the event.</param>
        /// <param name="e">Does nothing.</param>
        private void CheckAllCheckChangedEvent(object sender, EventArgs e)
        {
            // Each box's handler is detached during the assignment, so parent/child propagation is
            // skipped and the OWP state is refreshed once here instead of per box.
            foreach (ZentevikCheckBox box in _checkBoxes)
            {
                box.CheckChangedEvent -= AddFeatureOnCheckChangedEvent;
                box.Checked = _checkAllBox.Checked;
                box.CheckChangedEvent += AddFeatureOnCheckChangedEvent;
            }

            SetOwpCheckboxState();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            // Cancel leaves every feature's Selected flag and the captured option flags unchanged.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Sets the visible (= resolved) features to selected in the checkbox list.
        /// </summary>
        /// <param name="sender">Control that invoked the event.</param>
        /// <param name="e">Does nothing.</param>
        private void ConfirmButtonClick(object sender, EventArgs e)
        {
            // Deselects every feature info first, so any feature that has no checkbox ends up
            // unselected.
            foreach (IFeatureInfo feature in _features
                .Select(f => f.MasterFeatureHandler).SelectMany(x => x.FeatureInfos))
            {
                feature.Selected = false;
            }

            bool featureSelected = false;
            // Both labels are compared literally with each checkbox's LabelText; a count of 2
            // means both boxes are checked. Only then, on Write, is the ALO view model flagged
            // with IsAloWrite, and that cast throws if the view model is not AloViewModel.
            string aloFullName = "Adjustable Light Output";
            string aocFullName = "Adjustable Output Current";
            List<ZentevikCheckBox> aloAoc = _checkBoxes.Where(x => x.Checked && (x.LabelText == aloFullName || x.LabelText == aocFullName)).ToList();
            foreach (ZentevikCheckBox checkBox in _checkBoxes)
            {
                foreach (IFeatureInfo featureInfo in (List<IFeatureInfo>)checkBox.Tag)
                {                    
                    if (_action == ReadWriteStatus.Write && aloAoc.Count == 2 && featureInfo.Feature.FeatureId == "ALO")
                    {
                        ((AloViewModel)featureInfo.ViewModel).IsAloWrite = true;
                    }
                    featureInfo.Selected = checkBox.Checked;

                    // Becomes true once any checked box carries at least one feature.
                    featureSelected |= checkBox.Checked;

                    if (_action == ReadWriteStatus.Write)
                    {
                        // The warning can appear once per matching feature info; after the user
                        // ticks don't-show-again the preference turns false and later matches skip
                        // it.
                        if (featureInfo.FeatureSettings.FeatureId == Utility.FeatureSet.LampSelection.FeatureId && checkBox.Checked && _preferences.Preferences.ShowLampSelectionWarning)
                        {
                            ShowLampSelectionWarning();
                        }

                        if (featureInfo.FeatureSettings.FeatureId == Utility.FeatureSet.ActiLumeGeneral.FeatureId ||
                            featureInfo.FeatureSettings.FeatureId == Utility.FeatureSet.ActiLumeWiredGeneral.FeatureId)
                        {
                            if (checkBox.Checked && _preferences.Preferences.ShowActiLumeConfigWarning)
                            {
                                ShowActiLumeWarning();
                            }
                        }
                    }

                    if (_action == ReadWriteStatus.Save)
                    {//check if selected mode to save has been saved
                        // On Save, a checked wired general feature whose selected mode has no
                        // checked mode box triggers a warning, but the save still goes ahead.
                        if ((featureInfo.FeatureSettings.FeatureId.Equals(Utility.FeatureSet.ActiLumeWiredGeneral.FeatureId))
                            && checkBox.Checked 
                            && !ActiLumeWiredGeneralSelectedModeSaved(featureInfo))
                        {
                            ShowActiLumeWiredGeneralSelectedModeNotSavedWarning();
                        }
                    }
                }
            }

            // Option values are captured before Close. With nothing selected the form stays open
            // after the message, and every feature info is now deselected.
            if (featureSelected)
            {
                _includeDeviceInfo = chkSaveDeviceInfo.Checked;
                _setOwpPassword = chkOWP.Checked;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                ZentevikMessageBox.Show(this, FeatureSelectionFormStrings.NoFeaturesSelectedText,
                    FeatureSelectionFormStrings.NoFeaturesSelectedTitle);
            }
        }

        /// <summary>
        /// Checks if the selected mode of ActiLume General feature has been saved so that the mode persists when flashed into the driver
        /// </summary>
        /// <param name="actiLumeWiredGeneralFeatureInfo"></param>
        /// <returns>if selected mode has been saved</returns>
        private bool ActiLumeWiredGeneralSelectedModeSaved(IFeatureInfo actiLumeWiredGeneralFeatureInfo)
        {
            // True only if some checked box carries a wired mode feature info whose
            // FeatureIdExtension equals the general view model's Mode value; any other view model
            // type gives false.
            if (actiLumeWiredGeneralFeatureInfo.ViewModel is ActiLumeWiredGeneralViewModel gVm)
            {
                foreach (var checkBox in _checkBoxes)
                {
                    if (((List<IFeatureInfo>)checkBox.Tag).Any(featureInfo => featureInfo.FeatureSettings.FeatureId.Equals(FeatureSet.ActiLumeWiredMode.FeatureId) 
                        && featureInfo.FeatureSettings.FeatureIdExtension.HasValue 
                        && featureInfo.FeatureSettings.FeatureIdExtension.Value.Equals(gVm.Mode.Value) 
                        && checkBox.Checked))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Shows the lamp selection warning and disables further display if required.
        /// </summary>
        private void ShowLampSelectionWarning()
        {
            ZentevikMessageBox.Show(this, FeatureSelectionFormStrings.LampSelectionWarningText,
                                   FeatureSelectionFormStrings.LampSelectionWarningTitle,
                                   MessageBoxButtons.OK, true,
                                   out bool dontShowAgain);
            // Stores the opposite of don't-show-again and saves the preferences each time the
            // warning is shown.
            _preferences.Preferences.ShowLampSelectionWarning = !dontShowAgain;
            _preferences.SavePreferences();
        }

        /// <summary>
        /// Shows the Active Lume warning and disables further display if required.
        /// </summary>
        private void ShowActiLumeWarning()
        {
            ZentevikMessageBox.Show(this, FeatureSelectionFormStrings.ActiLumeWarningText,
                                   FeatureSelectionFormStrings.ActiLumeWarningTitle,
                                   MessageBoxButtons.OK, true,
                                   out bool dontShowAgain);

            // Same handling as the lamp selection warning: the preference is the inverse of
            // don't-show-again and is saved at once.
            _preferences.Preferences.ShowActiLumeConfigWarning = !dontShowAgain;
            _preferences.SavePreferences();
        }

        /// <summary>
        /// Shows the ActiLume General Selected Mode Not Saved warning
        /// </summary>
        private void ShowActiLumeWiredGeneralSelectedModeNotSavedWarning()
        {
            ZentevikMessageBox.Show(this, FeatureSelectionFormStrings.ActiLumeGeneralSelectedModeNotSavedWarningText,
                                    FeatureSelectionFormStrings.ActiLumeGeneralSelectedModeNotSavedWarningTitle,
                                    MessageBoxButtons.OK);
        }

        private void FeatureSelectionFormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the checkbox handlers on every close path, including Confirm, Cancel and
            // the window's close box.
            UnsubscribeToEvents();
        }

        private void UnsubscribeToEvents()
        {
            if (_checkAllBox != null)
            {
                _checkAllBox.CheckChangedEvent -= CheckAllCheckChangedEvent;
            }

            foreach (ZentevikCheckBox box in _checkBoxes)
            {
                box.CheckChangedEvent -= AddFeatureOnCheckChangedEvent;
            }
        }

        /// <summary>
        /// Sets the OWP Checkbox to the right state depending on whether other features are selected to be saved that
        /// should use write protection
        /// </summary>
        private void SetOwpCheckboxState()
        {
            // Without an OWP view model, chkOWP keeps whatever state it already has.
            if (_owpViewModel != null)
            {
                // Feature version 2 or lower: checked when OWP is enabled in the driver and any
                // checked box carries a feature marked OEM-write-protectable.
                if (_owpViewModel.FeatureVersion <= 2)
                {
                    chkOWP.Checked = _owpViewModel.IsEnabledInDriver && _checkBoxes.Where(c => c.Checked)
                        .SelectMany(c => (List<IFeatureInfo>)c.Tag).Any(f => f.IsOemWriteProtectable);
                }
                else
                {
                    // Higher versions: checked when a checked box carries a feature whose id
                    // matches a selected OWP entry. It is also checked when a box carries the OWP
                    // feature itself while OWP is enabled in the driver and any entry is selected.
                    // Example: a checked box with feature id X and a selected entry X gives true;
                    // the break only leaves the innermost loop.
                    bool clearOwp = false;
                    foreach (ZentevikCheckBox feature in _checkBoxes) 
                    {
                        if (feature.Checked)
                        {
                            foreach (OwpFeature owpFeature in _owpViewModel.Features)
                            {
                                foreach (IFeatureInfo featureInfo in (List<IFeatureInfo>)feature.Tag)
                                {
                                    if ((featureInfo.Feature.FeatureId == owpFeature.FeatureId)
                                        || (featureInfo.Feature.FeatureId == FeatureSet.Owp.FeatureId
                                            && _owpViewModel.IsEnabledInDriver))
                                    {
                                        if (owpFeature.Selected)
                                        {
                                            clearOwp = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    chkOWP.Checked = clearOwp;
                }
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// The table has six row styles: general text (25), feature list (fills the rest), spacer
        /// (5), option panel (96), OEM lock image and label (29) and detailed explanation (83).
        /// Inside the option panel, chkOWP sits at y 8, chkSaveDali at 25, chkSaveDeviceInfo
        /// (initially checked) at 42 and lblDeviceInfo at 65; the visibility methods shift these
        /// and shrink the row. InitializeFormForCurrentAction replaces the placeholder texts, and
        /// AcceptButton and CancelButton map Enter and Escape to the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new ZentevikButton();
            confirmButton = new ZentevikButton();
            generalExplanationLabel = new Label();
            featureListPanel = new FlickerFreePanel();
            featureSelectionExplanationLabel = new Label();
            tableLayoutPanel = new TableLayoutPanel();
            oemProtectionLabel = new Label();
            saveDeviceInfoPanel = new FlickerFreePanel();
            chkSaveDali = new ZentevikCheckBox();
            chkOWP = new ZentevikCheckBox();
            lblDeviceInfo = new ZentevikLabel();
            chkSaveDeviceInfo = new ZentevikCheckBox();
            imgOemProtection = new PictureBox();
            tableLayoutPanel.SuspendLayout();
            saveDeviceInfoPanel.SuspendLayout();
            ((ISupportInitialize)imgOemProtection).BeginInit();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.BorderColor = Color.Transparent;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.FocusRectangleEnabled = true;
            cancelButton.Font = new Font("Verdana", 8f);
            cancelButton.ImageBorderColor = Color.Chocolate;
            cancelButton.ImageBorderEnabled = true;
            cancelButton.ImageDropShadow = true;
            cancelButton.ImageFocused = null;
            cancelButton.ImageInactive = null;
            cancelButton.ImageMouseOver = null;
            cancelButton.ImageNormal = null;
            cancelButton.ImagePressed = null;
            cancelButton.InnerBorderColor = Color.LightGray;
            cancelButton.InnerBorderColor_Focus = Color.LightBlue;
            cancelButton.InnerBorderColor_MouseOver = Color.Gold;
            cancelButton.Location = new Point(337, 367);
            cancelButton.Name = "cancelButton";
            cancelButton.OffsetPressedContent = true;
            cancelButton.Pressed = false;
            cancelButton.Size = new Size(75, 23);
            cancelButton.StretchImage = false;
            cancelButton.TabIndex = 1;
            cancelButton.Text = "Cancel";
            cancelButton.TextDropShadow = false;
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += CancelButtonClick;
            // 
            // confirmButton
            // 
            confirmButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            confirmButton.BorderColor = Color.Transparent;
            confirmButton.FocusRectangleEnabled = true;
            confirmButton.Font = new Font("Verdana", 8f);
            confirmButton.ImageBorderColor = Color.Chocolate;
            confirmButton.ImageBorderEnabled = true;
            confirmButton.ImageDropShadow = true;
            confirmButton.ImageFocused = null;
            confirmButton.ImageInactive = null;
            confirmButton.ImageMouseOver = null;
            confirmButton.ImageNormal = null;
            confirmButton.ImagePressed = null;
            confirmButton.InnerBorderColor = Color.LightGray;
            confirmButton.InnerBorderColor_Focus = Color.LightBlue;
            confirmButton.InnerBorderColor_MouseOver = Color.Gold;
            confirmButton.Location = new Point(256, 367);
            confirmButton.Name = "confirmButton";
            confirmButton.OffsetPressedContent = true;
            confirmButton.Pressed = false;
            confirmButton.Size = new Size(75, 23);
            confirmButton.StretchImage = false;
            confirmButton.TabIndex = 0;
            confirmButton.Text = "Confirm placeholder";
            confirmButton.TextDropShadow = false;
            confirmButton.UseVisualStyleBackColor = true;
            confirmButton.Click += ConfirmButtonClick;
            // 
            // generalExplanationLabel
            // 
            generalExplanationLabel.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(generalExplanationLabel, 2);
            generalExplanationLabel.Dock = DockStyle.Fill;
            generalExplanationLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            generalExplanationLabel.Location = new Point(3, 0);
            generalExplanationLabel.Name = "generalExplanationLabel";
            generalExplanationLabel.Size = new Size(412, 25);
            generalExplanationLabel.TabIndex = 0;
            generalExplanationLabel.Text = "General explanation placeholder";
            // 
            // featureListPanel
            // 
            featureListPanel.AutoScroll = true;
            featureListPanel.BackColor = Color.White;
            featureListPanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanel.SetColumnSpan(featureListPanel, 2);
            featureListPanel.Dock = DockStyle.Fill;
            featureListPanel.Location = new Point(3, 28);
            featureListPanel.Name = "featureListPanel";
            featureListPanel.Padding = new Padding(10);
            featureListPanel.Size = new Size(412, 104);
            featureListPanel.TabIndex = 3;
            // 
            // featureSelectionExplanationLabel
            // 
            featureSelectionExplanationLabel.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(featureSelectionExplanationLabel, 2);
            featureSelectionExplanationLabel.Dock = DockStyle.Fill;
            featureSelectionExplanationLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            featureSelectionExplanationLabel.Location = new Point(3, 268);
            featureSelectionExplanationLabel.Margin = new Padding(3, 3, 3, 0);
            featureSelectionExplanationLabel.Name = "featureSelectionExplanationLabel";
            featureSelectionExplanationLabel.Size = new Size(412, 80);
            featureSelectionExplanationLabel.TabIndex = 4;
            featureSelectionExplanationLabel.Text = "Detailed explanation placeholder";
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.Controls.Add(oemProtectionLabel, 1, 4);
            tableLayoutPanel.Controls.Add(generalExplanationLabel, 0, 0);
            tableLayoutPanel.Controls.Add(featureListPanel, 0, 1);
            tableLayoutPanel.Controls.Add(featureSelectionExplanationLabel, 0, 5);
            tableLayoutPanel.Controls.Add(saveDeviceInfoPanel, 0, 3);
            tableLayoutPanel.Controls.Add(imgOemProtection, 0, 4);
            tableLayoutPanel.Location = new Point(3, 12);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 96f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 83f));
            tableLayoutPanel.Size = new Size(418, 348);
            tableLayoutPanel.TabIndex = 5;
            // 
            // oemProtectionLabel
            // 
            oemProtectionLabel.AutoSize = true;
            oemProtectionLabel.Dock = DockStyle.Fill;
            oemProtectionLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            oemProtectionLabel.Location = new Point(23, 242);
            oemProtectionLabel.Margin = new Padding(3, 6, 3, 0);
            oemProtectionLabel.Name = "oemProtectionLabel";
            oemProtectionLabel.Size = new Size(392, 23);
            oemProtectionLabel.TabIndex = 6;
            oemProtectionLabel.Text = "Detailed explanation placeholder";
            // 
            // saveDeviceInfoPanel
            // 
            saveDeviceInfoPanel.AutoScroll = true;
            saveDeviceInfoPanel.BackColor = Color.White;
            saveDeviceInfoPanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanel.SetColumnSpan(saveDeviceInfoPanel, 2);
            saveDeviceInfoPanel.Controls.Add(chkSaveDali);
            saveDeviceInfoPanel.Controls.Add(chkOWP);
            saveDeviceInfoPanel.Controls.Add(lblDeviceInfo);
            saveDeviceInfoPanel.Controls.Add(chkSaveDeviceInfo);
            saveDeviceInfoPanel.Dock = DockStyle.Fill;
            saveDeviceInfoPanel.Location = new Point(3, 143);
            saveDeviceInfoPanel.Name = "saveDeviceInfoPanel";
            saveDeviceInfoPanel.Padding = new Padding(10);
            saveDeviceInfoPanel.Size = new Size(412, 90);
            saveDeviceInfoPanel.TabIndex = 5;
            // 
            // chkSaveDali
            // 
            chkSaveDali.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkSaveDali.BackColor = Color.Transparent;
            chkSaveDali.Checked = false;
            chkSaveDali.ChildTag = null;
            chkSaveDali.Font = new Font("Verdana", 8f);
            chkSaveDali.LabelText = "Save dali settings placeholder";
            chkSaveDali.Location = new Point(10, 25);
            chkSaveDali.Name = "chkSaveDali";
            chkSaveDali.ParentTag = null;
            chkSaveDali.Size = new Size(395, 20);
            chkSaveDali.TabIndex = 8;
            chkSaveDali.WidgetStatus = BorderStatus.Normal;
            // 
            // chkOWP
            // 
            chkOWP.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkOWP.BackColor = Color.Transparent;
            chkOWP.Checked = false;
            chkOWP.ChildTag = null;
            chkOWP.Font = new Font("Verdana", 8f);
            chkOWP.LabelText = "Save device info placeholder";
            chkOWP.Location = new Point(10, 8);
            chkOWP.Name = "chkOWP";
            chkOWP.ParentTag = null;
            chkOWP.Size = new Size(395, 20);
            chkOWP.TabIndex = 7;
            chkOWP.WidgetStatus = BorderStatus.Normal;
            // 
            // lblDeviceInfo
            // 
            lblDeviceInfo.AutoSize = true;
            lblDeviceInfo.BackColor = Color.FromArgb(255, 255, 255);
            lblDeviceInfo.Font = new Font("Verdana", 8f);
            lblDeviceInfo.ForeColor = Color.FromArgb(75, 75, 75);
            lblDeviceInfo.Location = new Point(7, 65);
            lblDeviceInfo.Name = "lblDeviceInfo";
            lblDeviceInfo.Size = new Size(141, 13);
            lblDeviceInfo.TabIndex = 6;
            lblDeviceInfo.Text = "Device info placeholder";
            lblDeviceInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkSaveDeviceInfo
            // 
            chkSaveDeviceInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkSaveDeviceInfo.BackColor = Color.Transparent;
            chkSaveDeviceInfo.Checked = true;
            chkSaveDeviceInfo.ChildTag = null;
            chkSaveDeviceInfo.Font = new Font("Verdana", 8f);
            chkSaveDeviceInfo.LabelText = "Save device info placeholder";
            chkSaveDeviceInfo.Location = new Point(10, 42);
            chkSaveDeviceInfo.Name = "chkSaveDeviceInfo";
            chkSaveDeviceInfo.ParentTag = null;
            chkSaveDeviceInfo.Size = new Size(395, 20);
            chkSaveDeviceInfo.TabIndex = 5;
            chkSaveDeviceInfo.WidgetStatus = BorderStatus.Normal;
            // 
            // imgOemProtection
            // 
            imgOemProtection.Image = Properties.Resources.oemlock;
            imgOemProtection.Location = new Point(6, 242);
            imgOemProtection.Margin = new Padding(6, 6, 3, 3);
            imgOemProtection.Name = "imgOemProtection";
            imgOemProtection.Size = new Size(11, 12);
            imgOemProtection.TabIndex = 7;
            imgOemProtection.TabStop = false;
            // 
            // FeatureSelectionForm
            // 
            AcceptButton = confirmButton;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(225, 225, 225);
            CancelButton = cancelButton;
            ClientSize = new Size(424, 399);
            Controls.Add(tableLayoutPanel);
            Controls.Add(confirmButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(434, 433);
            Name = "FeatureSelectionForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Title placeholder";
            FormClosing += FeatureSelectionFormClosing;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            saveDeviceInfoPanel.ResumeLayout(false);
            saveDeviceInfoPanel.PerformLayout();
            ((ISupportInitialize)imgOemProtection).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
