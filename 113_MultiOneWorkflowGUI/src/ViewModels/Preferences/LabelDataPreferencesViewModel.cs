/*
 * Backs the label preferences tab. It loads label and printer options from the workflow storage,
 * lets the user edit them, renders a live preview of a sample label and saves everything back.
 * Most content setters call UpdatePreviewImage. That method builds the item list, fills in sample
 * values, asks the label module for the minimum label size and draws the label. The minimum size
 * is shown as text, and the IDataErrorInfo indexer uses it to reject a width or height that is too
 * small. The two feature selectors are linked: a pick in one rebuilds the other's list so that it
 * cannot offer the same feature while that feature's print flag is on.
 */
using ActivitiesInterface;
using LblModule;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using WorkflowActivities.Storage;
using MultiOneWorkflowGUI.Models;
using PrinterModule;
using WpfUtility.Commands;

namespace MultiOneWorkflowGUI.ViewModels.Preferences
{
    internal class LabelDataPreferencesViewModel : PreferencesTabItemGenericViewModel, IDataErrorInfo
    {
        #region Constants

        private const decimal MIN_LABLEL_HEIGHT = 0.5M;
        private const decimal MAX_LABLEL_HEIGHT = 2;
        private const decimal MIN_LABLEL_WIDTH = 0.5M;
        private const decimal MAX_LABLEL_WIDTH = 2;
        /// <summary>
        /// Lower bound that the LabelFontSize setter enforces.
        /// </summary>
        private const int MIN_FONT_SIZE = 6;

        #endregion

        #region Fields

        /// <summary>
        /// Backing fields for the content toggles; their setters re-render the preview only when
        /// the value actually changes.
        /// </summary>
        private bool _labelPrintingPrintFeature1;
        private bool _labelPrintingPrintFeature2;
        private bool _labelPrintingCustomField1;
        private bool _labelPrintingCustomField2;
        private bool _labelPrintingDate;
        private bool _labelPrintingDeviceUniqueId;
        private bool _labelPrintingVersion;
        private bool _labelDataEnabled;
        private bool _labelDataEnablePrinter;
        private bool _labelPrintingQrCode;

        private int _labelFontSize;
        private decimal _labelWidth;
        private decimal _labelHeight;
        /// <summary>
        /// Minimum label size in inches from the latest preview render. It stays zero until a
        /// preview is drawn, which keeps DynamicLabel empty and lets validation accept any
        /// non-negative entry.
        /// </summary>
        private SizeF _dynamicLabelSize;

        private BitmapSource _bmpPreviewSource;
        /// <summary>
        /// Current feature selections; each setter also rebuilds the other selector's choice list.
        /// </summary>
        private LabelFeature _labelFeature1;
        private LabelFeature _labelFeature2;

        /// <summary>
        /// Choice lists for the two feature selectors, keyed by localized display text; each is
        /// rebuilt when the opposite selector changes.
        /// </summary>
        private Dictionary<string, LabelFeature> _labelFeaturesList1;
        private Dictionary<string, LabelFeature> _labelFeaturesList2;
        #endregion

        #region Constructor

        public LabelDataPreferencesViewModel(WorkflowStorage storage) : base(storage)
        {
            //Label Printing properties
            _labelDataEnabled = Storage.LabelDataEnabled;
            LabelDataLocation = Storage.LabelDataLocation;
            LabelPrintingSpecificData = Storage.LabelPrintingSpecificData;
            LabelPrintingIncludeUniqueIdOfDevice = Storage.LabelPrintingIncludeUniqueIdOfDevice;
            // The printer is enabled before the remaining values are loaded, so each later setter
            // that calls UpdatePreviewImage renders again, and the last render reflects all loaded
            // values.
            LabelDataEnablePrinter = Storage.LabelPrintingEnablePrinter;
            UpdatePrinterList();
            // The feature lists must exist before the selections below are set; at first both hold
            // the full three-entry list.
            UpdateFeatureList();
            LabelPrintingCustomField1 = Storage.LabelPrintingPrintCustomField1;
            LabelPrintingCustomField2 = Storage.LabelPrintingPrintCustomField2;
            LabelPrintingDate = Storage.LabelPrintingPrintDate;
            LabelPrintingDeviceUniqueId = Storage.LabelPrintingPrintDeviceUniqueId;
            LabelPrintingVersion = Storage.LabelPrintingPrintVersion;
            LabelPrintingQrCode = Storage.LabelPrintingPrintQrCode;
            LabelWidth = storage.LabelWidth;
            LabelHeight = storage.LabelHeight;
            // The font family is fixed here rather than loaded from storage, and StorePreferences
            // does not save it.
            FontFamilySelectedFamily = "Arial";
            LabelFontSize = storage.LabelFontSize;
            // The print flags are set before the selected features so that the LabelFeature
            // setters can use them when they filter the opposite list.
            LabelPrintingFeature1 = storage.LabelPrintingPrintFeature1;
            LabelPrintingFeature2 = storage.LabelPrintingPrintFeature2;
            LabelFeature1 = storage.LabelFeature1;
            LabelFeature2 = storage.LabelFeature2;
        }

        #endregion

        #region Properties

        public Dictionary<string, LabelFeature> LabelFeaturesList1
        {
            get { return _labelFeaturesList1; }
            // Raises a change only when a different dictionary instance is assigned;
            // GetFeatureList returns a new one on each call, so each rebuild notifies.
            private set
            {
                if(_labelFeaturesList1 != value)
                {
                    _labelFeaturesList1 = value;
                    InvokePropertyChanged(nameof(LabelFeaturesList1));
                }
            }
        }

        public Dictionary<string, LabelFeature> LabelFeaturesList2
        {
            get { return _labelFeaturesList2; }
            private set
            {
                if(_labelFeaturesList2 != value)
                {
                    _labelFeaturesList2 = value;
                    InvokePropertyChanged(nameof(LabelFeaturesList2));
                }
            }
        }

        /// <summary>
        ///     Get or Set font family selected
        /// </summary>
        public string FontFamilySelectedFamily { get; set; }

        /// <summary>
        ///     Directly change SelectedText.Font font size to change display
        ///     FontFamily doesn't have an API to Change its font size
        /// </summary>
        public int LabelFontSize
        {
            get { return _labelFontSize; }
            set
            {
                // The extra zero test makes the first assignment run even when the value is 0, so
                // an unset size is raised to MIN_FONT_SIZE: 0 or 4 becomes 6, while 10 stays 10.
                if (_labelFontSize != value || _labelFontSize == 0)
                {
                    _labelFontSize = value;
                    if (_labelFontSize < MIN_FONT_SIZE)
                    {
                        _labelFontSize = MIN_FONT_SIZE;
                    }
                    UpdatePreviewImage();
                }
            }
        }

        /// <summary>
        /// Configured Feature Selection 1
        /// </summary>
        public LabelFeature LabelFeature1
        {
            get { return _labelFeature1; }
            set
            {
                if (_labelFeature1 != value)
                {
                    _labelFeature1 = value;
                    // With feature 1 printing on, the second list is rebuilt without this choice;
                    // for example, picking Feature2 here leaves list 2 with only None and
                    // Feature1. With the flag off, list 2 gets all three entries.
                    LabelFeaturesList2 = GetFeatureList(LabelPrintingFeature1, LabelFeature1);
                    UpdatePreviewImage();
                }
            }
        }

        /// <summary>
        /// Configured Feature Selection 2
        /// </summary>
        public LabelFeature LabelFeature2
        {
            get { return _labelFeature2; }
            set
            {
                if (_labelFeature2 != value)
                {
                    _labelFeature2 = value;
                    // Mirror of LabelFeature1: with feature 2 printing on, list 1 drops the
                    // feature picked here.
                    LabelFeaturesList1 = GetFeatureList(LabelPrintingFeature2, LabelFeature2);
                    UpdatePreviewImage();
                }
            }
        }

        /// <summary>
        /// Label Width (in inches)
        /// </summary>
        public decimal LabelWidth
        {
            get { return _labelWidth; }
            set
            {
                // While the stored width is zero, any assignment raises a change notification,
                // even another 0.
                if (_labelWidth != value || _labelWidth == 0)
                {
                    _labelWidth = value;
                    InvokePropertyChanged(nameof(LabelWidth));
                }
            }
        }

        /// <summary>
        /// Label Height (In inches)
        /// </summary>
        public decimal LabelHeight
        {
            get { return _labelHeight; }
            set
            {
                // Same zero rule as LabelWidth: while the height is zero, each assignment
                // notifies.
                if (_labelHeight != value || _labelHeight == 0)
                {
                    _labelHeight = value;
                    InvokePropertyChanged(nameof(LabelHeight));
                }
            }
        }

        /// <summary>
        ///     Return columns error
        /// </summary>
        public string Error { get; set; }

        public string DynamicLabel
        {
            get
            {
                // Both dimensions must be positive. Before any preview render, or when the printer
                // has been disabled since construction, the text is empty.
                if (_dynamicLabelSize.Width > 0 && _dynamicLabelSize.Height > 0)
                {
                    // Rounds half away from zero to two places; for example, a width of 1.236
                    // shows as 1.24. The validator rounds the same way, so the minimum as shown is
                    // itself accepted.
                    return $"Minimum Height = {Math.Round(_dynamicLabelSize.Height, 2, MidpointRounding.AwayFromZero)} in  x  Minimum Width = {Math.Round(_dynamicLabelSize.Width, 2, MidpointRounding.AwayFromZero)} in";
                }
                return string.Empty;

            }
            // The assigned value is ignored; an assignment only tells the view to read the getter
            // again.
            set
            {
                InvokePropertyChanged(nameof(DynamicLabel));
               

            }
        }
       

        /// <summary>
        /// Label Preview Image
        /// </summary>
        public BitmapSource LabelPreview
        {
            get { return _bmpPreviewSource; }
            set
            {
                _bmpPreviewSource = value;
                InvokePropertyChanged(nameof(LabelPreview));
            }
        }

        /// <summary>
        /// Constant Creates File Location Dialog for user to select labels storage path
        /// </summary>
        public ICommand OpenLabelDataLocationDialogCommand
        {
            get
            {
                // A new RelayCommand is created on every read, and the command parameter is not
                // used.
                return new RelayCommand(parameter =>
                {
                    ChangeLabelDataLocation();
                });
            }
        }

        /// <summary>
        /// Refreshes the list of printers to display
        /// </summary>
        public ICommand RefreshDropDownLisOfPrintersCommand
        {
            get
            {
                return new RelayCommand(parameter =>
                {
                    UpdateDropDownList();
                });
            }
        }

        /// <summary>
        ///     Get or Set the Enabled/Disabled option for Label Data.
        /// </summary>
        public bool LabelDataEnabled
        {
            get { return _labelDataEnabled; }
            set
            {
                _labelDataEnabled = value;
                InvokePropertyChanged(nameof(LabelDataEnabled));
            }
        }

        /// <summary>
        /// Get or Set Label Data Location, for storing labels.
        /// </summary>
        public string LabelDataLocation { get; set; }

        /// <summary>
        /// Get or Set if the Printer application should generate device specific labels or not.
        /// </summary>
        public bool LabelPrintingSpecificData { get; set; }

        public bool LabelPrintingIncludeUniqueIdOfDevice { get; set; }

        public bool LabelDataEnablePrinter
        {
            get { return _labelDataEnablePrinter; }
            // Always notifies and re-renders. Turning the printer off leaves the last preview
            // image and minimum size in place, because UpdatePreviewImage does nothing while the
            // printer is disabled.
            set
            {
                _labelDataEnablePrinter = value;
                InvokePropertyChanged(nameof(LabelDataEnablePrinter));
                UpdatePreviewImage();
            }
        }

        /// <summary>
        /// These auto-properties raise no change notification themselves; UpdateDropDownList raises
        /// the LabelPrinters change explicitly after a refresh.
        /// </summary>
        public List<string> LabelPrinters { get; private set; }

        public List<string> FeaturesList { get; private set; }

        public string LabelPrintingSelectedPrinter { get; set; }

        /// <summary>
        /// Toggling a feature print flag re-renders the preview but does not rebuild the feature
        /// lists; the lists are rebuilt only when LabelFeature1 or LabelFeature2 changes.
        /// </summary>
        public bool LabelPrintingFeature1
        {
            get { return _labelPrintingPrintFeature1; }
            set
            {
                if (_labelPrintingPrintFeature1 != value)
                {
                    _labelPrintingPrintFeature1 = value;
                    UpdatePreviewImage();
                }
            }
        }


        public bool LabelPrintingFeature2
        {
            get { return _labelPrintingPrintFeature2; }
            set
            {
                if (_labelPrintingPrintFeature2 != value)
                {
                    _labelPrintingPrintFeature2 = value;
                    UpdatePreviewImage();
                }
            }
        }


        public bool LabelPrintingCustomField1
        {
            get { return _labelPrintingCustomField1; }
            set
            {
                if (_labelPrintingCustomField1 != value)
                {
                    _labelPrintingCustomField1 = value;
                    UpdatePreviewImage();
                }
            }
        }

        public bool LabelPrintingCustomField2
        {
            get { return _labelPrintingCustomField2; }
            set
            {
                if (_labelPrintingCustomField2 != value)
                {
                    _labelPrintingCustomField2 = value;
                    UpdatePreviewImage();
                }
            }
        }

        public bool LabelPrintingDate
        {
            get { return _labelPrintingDate; }
            set
            {
                if (_labelPrintingDate != value)
                {
                    _labelPrintingDate = value;
                    UpdatePreviewImage();
                }
            }
        }

        public bool LabelPrintingDeviceUniqueId
        {
            get { return _labelPrintingDeviceUniqueId; }
            set
            {
                if (_labelPrintingDeviceUniqueId != value)
                {
                    _labelPrintingDeviceUniqueId = value;
                    UpdatePreviewImage();
                }
            }
        }

        public bool LabelPrintingVersion
        {
            get { return _labelPrintingVersion; }
            set
            {
                if (_labelPrintingVersion != value)
                {
                    _labelPrintingVersion = value;
                    UpdatePreviewImage();
                }
            }
        }

        /// <summary>
        /// When this is on, the QR item gets the sample device id as its value; when it is off, the
        /// QR is drawn only as the fallback for an empty selection, with a blank value.
        /// </summary>
        public bool LabelPrintingQrCode
        {
            get { return _labelPrintingQrCode; }
            set
            {

                if (_labelPrintingQrCode != value)
                {
                    _labelPrintingQrCode = value;
                    UpdatePreviewImage();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Store Preferences in the storage
        /// </summary>
        internal override void StorePreferences()
        {
            // Store Preferences in the WorkflowStorage
            Storage.LabelDataEnabled = _labelDataEnabled;
            // Storage receives the raw feature print flags, while the settings copy below masks
            // them with the feature selection.
            Storage.LabelDataLocation = LabelDataLocation;
            Storage.LabelPrintingSpecificData = LabelPrintingSpecificData;
            Storage.LabelPrintingIncludeUniqueIdOfDevice = LabelPrintingIncludeUniqueIdOfDevice;
            Storage.LabelPrintingEnablePrinter = LabelDataEnablePrinter;
            Storage.LabelPrintingSelectedPrinter = LabelPrintingSelectedPrinter;
            Storage.LabelPrintingPrintFeature1 = LabelPrintingFeature1;
            Storage.LabelPrintingPrintFeature2 = LabelPrintingFeature2;
            Storage.LabelPrintingPrintCustomField1 = LabelPrintingCustomField1;
            Storage.LabelPrintingPrintCustomField2 = LabelPrintingCustomField2;
            Storage.LabelPrintingPrintDate = LabelPrintingDate;
            Storage.LabelPrintingPrintDeviceUniqueId = LabelPrintingDeviceUniqueId;
            Storage.LabelPrintingPrintVersion = LabelPrintingVersion;
            Storage.LabelPrintingPrintQrCode = LabelPrintingQrCode;
            Storage.LabelHeight = LabelHeight;
            Storage.LabelWidth = LabelWidth;
            Storage.LabelFontSize = LabelFontSize;
            Storage.LabelFeature1 = LabelFeature1;
            Storage.LabelFeature2 = LabelFeature2;

            // Store Preferences in the WorkflowSettings
            WorkflowSettingsManager.Settings.LabelDataEnabled = _labelDataEnabled;
            WorkflowSettingsManager.Settings.LabelDataLocation = LabelDataLocation;
            WorkflowSettingsManager.Settings.LabelPrintingSpecificData = LabelPrintingSpecificData;
            WorkflowSettingsManager.Settings.LabelPrintingIncludeUniqueIdOfDevice = LabelPrintingIncludeUniqueIdOfDevice;
            WorkflowSettingsManager.Settings.LabelPrintingEnablePrinter = LabelDataEnablePrinter;
            WorkflowSettingsManager.Settings.LabelPrintingSelectedPrinter = LabelPrintingSelectedPrinter;
            WorkflowSettingsManager.Settings.LabelFeature1 = LabelFeature1;
            WorkflowSettingsManager.Settings.LabelFeature2 = LabelFeature2;
            WorkflowSettingsManager.Settings.LabelPrintingPrintFeature1 = LabelPrintingFeature1;
            WorkflowSettingsManager.Settings.LabelPrintingPrintFeature2 = LabelPrintingFeature2;
            WorkflowSettingsManager.Settings.LabelPrintingPrintCustomField1 = LabelPrintingCustomField1;
            WorkflowSettingsManager.Settings.LabelPrintingPrintCustomField2 = LabelPrintingCustomField2;
            WorkflowSettingsManager.Settings.LabelPrintingPrintDate = LabelPrintingDate;
            WorkflowSettingsManager.Settings.LabelPrintingPrintDeviceUniqueId = LabelPrintingDeviceUniqueId;
            WorkflowSettingsManager.Settings.LabelPrintingPrintVersion = LabelPrintingVersion;
            WorkflowSettingsManager.Settings.LabelPrintingPrintQrCode = LabelPrintingQrCode;
            WorkflowSettingsManager.Settings.LabelWidth = LabelWidth;
            WorkflowSettingsManager.Settings.LabelHeight = LabelHeight;
            WorkflowSettingsManager.Settings.LabelFontSize = LabelFontSize;
            WorkflowSettingsManager.Settings.LabelFeature1 = LabelFeature1;
            WorkflowSettingsManager.Settings.LabelFeature2 = LabelFeature2;
            // These last two assignments override the earlier ones, so the settings record a
            // feature print flag as true only when a concrete feature is chosen for it.
            WorkflowSettingsManager.Settings.LabelPrintingPrintFeature1 = LabelPrintingFeature1 && LabelFeature1 != LabelFeature.None;
            WorkflowSettingsManager.Settings.LabelPrintingPrintFeature2 = LabelPrintingFeature2 && LabelFeature2 != LabelFeature.None;
        }

        private void ChangeLabelDataLocation()
        {
            // The using block disposes the WinForms dialog after it closes.
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The dialog opens on the current location. Cancelling leaves the location
                // unchanged, but both notifications below are raised either way.
                folderBrowserDialog.SelectedPath = LabelDataLocation;
                folderBrowserDialog.ShowNewFolderButton = true;
                System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    LabelDataLocation = folderBrowserDialog.SelectedPath;
                }
            }
            InvokePropertyChanged(nameof(LabelDataLocation));
            // SpecificDataIsEnabled is not declared in this class, so its change is raised with a
            // literal name that the compiler cannot check.
            InvokePropertyChanged("SpecificDataIsEnabled");
        }
        /// <summary>
        /// Target of the refresh command: reads the installed printers again and tells the view
        /// that the list changed.
        /// </summary>
        private void UpdateDropDownList()
        {
            UpdatePrinterList();
            InvokePropertyChanged(nameof(LabelPrinters));
        }
        private void UpdatePrinterList()
        {
            LabelPrinters = PrinterUtility.AllInstalledPrinters();
            // A stored printer name takes precedence; a null, empty or whitespace name falls back
            // to PrinterUtility's default printer name. A refresh applies this again, which
            // replaces any unsaved selection with the stored one.
            LabelPrintingSelectedPrinter = string.IsNullOrWhiteSpace(Storage.LabelPrintingSelectedPrinter) ? PrinterUtility.DefaultPrinterName() : Storage.LabelPrintingSelectedPrinter;
        }
        private void UpdateFeatureList()
        {
            // Neither list excludes anything at first, and both properties refer to the same
            // dictionary until a selection change replaces one of them.
            LabelFeaturesList1 = GetFeatureList(false, LabelFeature.None);
            LabelFeaturesList2 = LabelFeaturesList1;
        }

        /// <summary>
        /// Returns a new map from localized label to feature with the entries None, Feature1 and
        /// Feature2. When option is true and featureToExclude is not None, the entry holding that
        /// feature is removed.
        /// </summary>
        private Dictionary<string, LabelFeature> GetFeatureList(bool option, LabelFeature featureToExclude)
        {
            Dictionary<string, LabelFeature> features = new Dictionary<string, LabelFeature>()
            {
                { Languages.Resources.WorkflowStrings.PreferencesView_FeatureNone, LabelFeature.None },
                { Languages.Resources.WorkflowStrings.PreferencesView_Features1, LabelFeature.Feature1 },
                { Languages.Resources.WorkflowStrings.PreferencesView_Features2, LabelFeature.Feature2 }
            };

            if (option && featureToExclude != LabelFeature.None)
            {
                // When nothing matches, FirstOrDefault over key-value pairs yields a default pair
                // whose key is null, hence the null check before the removal.
                var key = features.Where(x => x.Value == featureToExclude).FirstOrDefault().Key;
                if (key != null)
                {
                    features.Remove(key);
                }
            }

            return features;
        }

        /// <summary>
        /// Normalize the width and height values
        /// </summary>
        private decimal CorrectLabelSizeValue(decimal value, decimal min, decimal max, decimal defValue)
        {
            decimal newVal = value;
            if (value == 0)
            {
                newVal = defValue;
            }
            else if (value < min)
            {
                newVal = min;
            }
            else if (value > max)
            {
                newVal = max;
            }
            return newVal;
        }

        /// <summary>
        /// Collects the items to draw in a fixed order: features, custom fields, date, device id,
        /// version, then QR. A feature is added only when its print flag is on and a concrete
        /// feature is chosen for it.
        /// </summary>
        private List<LabelContentItem> PrepareLabelContentItemsForPreview()
        {
            List<LabelContentItem> items = new List<LabelContentItem>();

            if (_labelPrintingPrintFeature1 && LabelFeature1 != LabelFeature.None)
            {
                items.Add(LabelContentItem.Feature1);
            }
            if (_labelPrintingPrintFeature2 && LabelFeature2 != LabelFeature.None)
            {
                items.Add(LabelContentItem.Feature2);
            }
            if (LabelPrintingCustomField1)
            {
                items.Add(LabelContentItem.CustomField1);
            }
            if (LabelPrintingCustomField2)
            {
                items.Add(LabelContentItem.CustomField2);
            }
            if (LabelPrintingDate)
            {
                items.Add(LabelContentItem.Date);
            }
            if (LabelPrintingDeviceUniqueId)
            {
                items.Add(LabelContentItem.DeviceId);
            }
            if (LabelPrintingVersion)
            {
                items.Add(LabelContentItem.Version);
            }
            // The QR item is also added when nothing else was chosen, so the returned list is
            // never empty.
            if (LabelPrintingQrCode || items.Count == 0)
            {
                items.Add(LabelContentItem.Qr);
            }
            
            return items;
        }

        /// <summary>
        /// Maps each item to fixed sample text for the preview, with today's date in dd/MM/yyyy
        /// form. Each item occurs at most once in the input list, so Add never meets a duplicate
        /// key.
        /// </summary>
        private Dictionary<LabelContentItem, string> GetDisplayValuesForPreview(List<LabelContentItem> items)
        {
            Dictionary<LabelContentItem, string> displayValues = new Dictionary<LabelContentItem, string>();

            foreach (LabelContentItem item in items)
            {
                switch (item)
                {
                    case LabelContentItem.Feature1:
                        displayValues.Add(LabelContentItem.Feature1,GetPreviewValueforFeature(LabelFeature1));                        
                        break;
                    case LabelContentItem.Feature2:
                        displayValues.Add(LabelContentItem.Feature2, GetPreviewValueforFeature(LabelFeature2));
                        break;
                    case LabelContentItem.CustomField1:
                        displayValues.Add(LabelContentItem.CustomField1, "Custom Field 123456");
                        break;
                    case LabelContentItem.CustomField2:
                        displayValues.Add(LabelContentItem.CustomField2, "Custom Field 234567");
                        break;
                    case LabelContentItem.Date:
                        displayValues.Add(LabelContentItem.Date, System.DateTime.Now.ToString("dd/MM/yyyy"));
                        break;
                    case LabelContentItem.DeviceId:
                        displayValues.Add(LabelContentItem.DeviceId, "AAF583E29B871A3FD3");
                        break;
                    case LabelContentItem.Version:
                        displayValues.Add(LabelContentItem.Version, "1.11");
                        break;
                    case LabelContentItem.Qr:
                        // A QR item that was added only as the fallback for an empty selection
                        // gets an empty value.
                        if (LabelPrintingQrCode)
                        {
                            displayValues.Add(LabelContentItem.Qr, "AAF583E29B871A3FD3");
                        }                        
                        else
                        {
                            displayValues.Add(LabelContentItem.Qr, string.Empty);
                        }
                        break;
                }
            }

            return displayValues;
        }

        /// <summary>
        /// Does nothing while the printer is disabled, so the previous image and minimum size
        /// remain.
        /// </summary>
        private void UpdatePreviewImage()
        {
            if(LabelDataEnablePrinter)
            {
                List<LabelContentItem> items = PrepareLabelContentItemsForPreview();
                if (items.Count > 0)
                {
                    Dictionary<LabelContentItem, string> displayValues = GetDisplayValuesForPreview(items);
                    CustomLabelSettings customLabelSettings = new CustomLabelSettings(LabelFontSize, 2f, 0.75f);
                    string previewLabelSize = string.Format("{0} x {1} in", 0.75, 2);
                    LabelModule label = new LabelModule(customLabelSettings);
                    // The label module measures the content and returns the smallest size that
                    // fits it; that size then serves as the render size and is copied into the
                    // label settings.
                    _dynamicLabelSize = label.CalculateMinimumLabelSize(previewLabelSize, items, displayValues);
                    customLabelSettings.LabelWidth = _dynamicLabelSize.Width;
                    customLabelSettings.LabelHeight = _dynamicLabelSize.Height;
                    // Assigning DynamicLabel only raises its change notification, so the minimum
                    // size text and the validation it drives refresh.
                    DynamicLabel = string.Empty;

                    using (Bitmap bmp = label.CreateLabel(_dynamicLabelSize, customLabelSettings, items, displayValues))
                    {
                        // GetHbitmap creates an unmanaged GDI bitmap that the garbage collector
                        // does not free. The finally block releases it with DeleteObject even if
                        // the conversion throws, while the using statement disposes the managed
                        // Bitmap.
                        IntPtr hBitmap = bmp.GetHbitmap();
                        try
                        {
                            LabelPreview = Imaging.CreateBitmapSourceFromHBitmap(
                            hBitmap,
                            IntPtr.Zero,
                            Int32Rect.Empty,
                            BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            DeleteObject(hBitmap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Win32 GDI function used to free the handle that GetHbitmap returns.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Sample text shown for each feature kind; None and any other value render as blank.
        /// </summary>
        private string GetPreviewValueforFeature(LabelFeature feature)
        {
            switch (feature)
            {
                case LabelFeature.Feature1:
                    return "AOC 230 mA";
                case LabelFeature.Feature2:
                    return "Min Dim 1 V";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region Validation

        // Validation for Height and Width
        public string this[string columnName]
        {
            // WPF calls this through IDataErrorInfo for each bound property. Any name other than
            // LabelWidth reads LabelHeight, but the validator checks only the two size names and
            // returns an empty string for anything else.
            get
            {
                // The decimal entry is cast to float so that it can be compared with the SizeF
                // minimum.
                float result = (float)(columnName == "LabelWidth" ? LabelWidth : LabelHeight);
                // Error keeps the message from the most recent check, whichever property that
                // check was for.
                Error = ValidateMinimumHeightAndWidth(columnName, result, _dynamicLabelSize);
                return Error;
            }
        }

        /// <summary>
        /// Returns an empty string when the value is at least the rounded minimum, or when the
        /// field is neither the width nor the height.
        /// </summary>
        private string ValidateMinimumHeightAndWidth(string fieldName, float value, SizeF minimumSize)
        {
            string errorMessageResult = string.Empty;


            switch (fieldName)
            {
                case nameof(LabelWidth):
                    // The entry is compared with the minimum rounded the way DynamicLabel shows
                    // it: with a minimum width of 1.236, an entry of 1.24 passes and 1.23 fails.
                    if (value < (float)Math.Round(minimumSize.Width, 2, MidpointRounding.AwayFromZero))
                    {
                        errorMessageResult = "Entered width value is less than the minimum width value shown!";
                    }
                    break;

                case nameof(LabelHeight):
                    if (value < (float)Math.Round(minimumSize.Height, 2, MidpointRounding.AwayFromZero))
                    {
                        errorMessageResult = "Entered height value is less than the minimum height value shown!";
                    }
                    break;
            }
            return errorMessageResult;
        }


        #endregion
    }
}
