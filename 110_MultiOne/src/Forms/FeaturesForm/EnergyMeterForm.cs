/*
 * Shows energy meter readings for the selected device as a four-column table on each energy meter
 * tab, and hands every other feature tab to that feature's own view. On a device change,
 * InitDeviceFeatures fills InfoPerDevice through InitInfoPerDevice and CheckAndCreateFeaturePages,
 * which build feature entries from the energy meter handlers returned by the factory and record
 * whether showing them is permitted. When the active page changes or communication finalization
 * finishes, UpdateTabsContent decides whether a reset button is needed and rebuilds the view
 * through InitializeView, LoadEnergyMeterValues and CreateMasterTable. These steps share
 * _energyHandlers, _selectedEnergyMeterViewModelData, _autoResetEnergy and _isEnergyMeterAllowed,
 * so a table can only be built after the handlers exist and the values are loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CapabilitiesModule;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureEnergyMeter;
using FeatureGenerics.ViewModel;
using FeaturesHandler;
using FeaturesHandler.MasterFeatureHandler;
using MultiOne.Privileges;
using NetworkLayout;
using LordeMex;
using Scheduler;
using Strings = MultiOne.Properties.Resources;
using Traceability;
using Utility;

namespace MultiOne.Forms.FeaturesForm
{
    /// <summary>
    /// Display all the Energy Meter Parameter.
    /// </summary>
    internal class EnergyMeterForm : FeaturesForm
    {
        #region private member variables

        /// <summary>
        /// List of supported feature which is owned by this form
        /// this is gonna be used when device is virtual
        /// </summary>
        private readonly List<IFeatures> _supportedEnergyMeterFeatures = new List<IFeatures>()
        {
            FeatureSet.EnergyMeter,
            FeatureSet.DiiAEnergyMeter
        };
        
        /// <summary>
        /// True means no reset button row in the table. UpdateTabsContent reads the value from the
        /// EnergyMeter view model only while that tab is active and sets it to true for every other
        /// tab. When it is false, CreateMasterTable adds a button row and shifts every value row
        /// down by one.
        /// </summary>
        private bool _autoResetEnergy = true;
        private readonly PrivilegesController _privilegesController;
        private readonly PreferencesManager _preferencesManager;
        
        /// <summary>
        /// Starts false and is set in InitializeEnergyMeterFeatures. It becomes true as soon as one
        /// handler allows showing all its feature infos, and is set back to false only when the
        /// factory returns no handlers. CanRead and InitializeView are both gated by it.
        /// </summary>
        private bool _isEnergyMeterAllowed;

        #endregion

        #region private constant variables

        private const int LABEL_HEIGHT = 20;

        private const int LABEL_MARGIN = 3;

        private const int MASTER_TABLE_HEADER_HEIGHT = 20;

        /// <summary>
        /// Fixed widths of the name, value and unit columns. The fourth column takes the remaining
        /// width as a percentage, so value and unit stay aligned whatever the page width.
        /// </summary>
        private const int MASTER_TABLE_COL1_ABSOLUTE = 225;

        private const int MASTER_TABLE_COL2_ABSOLUTE = 150;

        private const int MASTER_TABLE_COL3_ABSOLUTE = 100;

        private const int MASTER_TABLE_COL4_PERCENT = 100;

        #endregion

        /// <summary>
        /// Initializes a new instance of the secondary form for Energy Meter
        /// </summary>
        /// <param name="formData"></param>
        /// <param name="privilegesController"></param>
        /// <param name="traceabilityController"></param>
        internal EnergyMeterForm(FormData formData, PrivilegesController privilegesController, ITraceabilityController traceabilityController)
            : base(formData, Strings.EnergyMeterFeaturesTabName, traceabilityController)
        {
            _privilegesController = privilegesController;
            _preferencesManager = formData.PreferencesManager;
            FeatureViewModel = new EnergyMeterDeviceViewModel(formData.DeviceLayer);
            // The view model's events drive this form: a device change, device initialization and
            // the end of communication each call back into the handlers below.
            FeatureViewModel.ViewModelReplaced += DevLayerDeviceSelectedEvent;
            FeatureViewModel.DeviceInitialized += DeviceOnDeviceInitializedEvent;
            FeatureViewModel.CommFinalizationDone += EnergyMeterHandlerActionDone;
            // A delegate rather than an event, so a tab switch runs
            // EnergyMeterFormOnActivePageChanged, which rebuilds the content of the newly active
            // page.
            OnActivePageChanged = EnergyMeterFormOnActivePageChanged;
        }

        #region Public methods

        /// <summary>
        /// This function check wheter Read can be performed or not.
        /// </summary>
        /// <returns></returns>
        public override bool CanRead()
        {
            CheckDisposedStatus();
            // Read needs an idle, fully initialized form, permission to show the energy meter, and
            // an InfoPerDevice entry with features for the current communication type. ContainsKey
            // is checked before the indexer so that the && short-circuit prevents a
            // KeyNotFoundException.
            var isValid = IsNotInitializingAndDeviceSelectedAndIdle()
                    && _isEnergyMeterAllowed && _devLayer.SelectedDevice != null
                    && FeatureViewModel.Features.Any() && InfoPerDevice[_commManager.CurrentCommType].ContainsKey(FeatureViewModel.SelectedDevice)
                    && InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features.Any();
            if (IsVirtualDevice())
            {
                // For a virtual device that cannot read the energy meter, read is allowed only if
                // the device has at least one page other than EnergyMeter or DiiAEnergyMeter. A
                // device with only those two pages gives false.
                return isValid && InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features
                    .Any(x => !_supportedEnergyMeterFeatures.Any(sf => sf.FeatureId.Equals(x.FeaturePage.UniqueId)));
            }
            
            return isValid;
        }

        /// <summary>
        ///  Protected. Inherited from FeatureForm to process scripts
        ///  for the next open feature if any.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        protected override bool ProcessNextFeature(MultiOneFeatureInfo feature)
        {
            // Open features keep StandardSet. A non-open feature uses the device's own mechanism,
            // except in the case below.
            AccessMechanism accessMechanism = AccessMechanism.StandardSet;
            if (!_accessMechanismReader.IsOpoenFeature(feature.LongName))
            {
                // The feature named "Energy Meter" falls back to StandardSet when the view model
                // lists no SrPowerSupply feature.
                if (feature.LongName == "Energy Meter"
                    && FeatureViewModel.Features.FirstOrDefault(f => f.FeatureId == FeatureSet.SrPowerSupply.FeatureId) == null)
                {
                    accessMechanism = AccessMechanism.StandardSet;
                }
                else
                {
                    accessMechanism = _accessMechanismReader.DeviceAccessMechanism;
                }
            }

            return ProcessAccessMechanismForNextFeature(accessMechanism);
        }

        /// <summary>
        /// Reset all the feature page of Energy Meter.
        /// </summary>
        public override void Reset()
        {
            CheckDisposedStatus();
            // Focus is requested through Threading.ExecuteAction bound to this form because Reset
            // can be entered from non-UI callers.
            Threading.ExecuteAction(() => Focus(), this);
            TraceabilityError = false;

            //Checking the Pre conditions
            if (!CheckPreConditions())
            {
                return;
            }

            // Status leaves Idle before the GUI is disabled, so CanRead returns false for the
            // whole reset.
            Status = ReadWriteStatus.Reading;
            FeatureGuiEnabled(false);

            ////communication status
            CommunicationStatus = true;

            // There are three paths. User action needed: initialize behind the waiting form. Plain
            // initialization needed: initialize directly. Neither: call the completion handler at
            // once.
            bool requiresUserAction = FeatureViewModel.InitializationRequiresUserAction(out string explanation, out string hint);
            List<ushort> featuresToWrite = GetFeaturesToWrite();
            if (requiresUserAction)
            {
                // The completion handler is subscribed before InitializeCommunication starts, so
                // the event cannot fire before anyone listens.
                FeatureViewModel.CommInitializationDone += DeviceCommInitializationDone;
                ShowWaitingForm(() =>
                    FeatureViewModel.InitializeCommunication(Status, featuresToWrite, null),
                    explanation, hint, CanAbortInitialize());
            }
            else if (FeatureViewModel.InitializationRequired())
            {
                FeatureViewModel.CommInitializationDone += DeviceCommInitializationDone;
                FeatureViewModel.InitializeCommunication(Status, featuresToWrite, null);
            }
            else
            {
                // No communication setup is needed, so the completion handler runs synchronously,
                // as if initialization had just finished.
                DeviceCommInitializationDone(this, new StatusEventArgs(true, false));
            }
        }
        
        protected override void HandleOemReadoutProtection()
        {
            _oemReadOutStat.Clear();
            // If any selected feature info belongs to an energy meter page and the node still
            // needs communication initialization, the access mechanism is read first. Otherwise
            // the base handling runs straight away.
            if (InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features
                .Where(x => _supportedEnergyMeterFeatures.Any(sf => sf.FeatureId.Equals(x.FeaturePage.UniqueId))).SelectMany(x => x.MasterFeatureHandler.FeatureInfos)
                .Any(x => x.Selected) && _commInitProxy.InitializationRequired(_devLayer.SelectedDevice.Node))
            {
                ReadAccessMechanism();
            }
            else
            {
                base.HandleOemReadoutProtection();
            }
        }

        protected override void OnAccessLevelSet()
        {
            // The base handling is called here, not the override, so the energy meter check does
            // not trigger ReadAccessMechanism a second time.
            base.HandleOemReadoutProtection();
        }

        protected override void OnAccessMechanismReceived()
        {
            base.HandleOemReadoutProtection();
        }

        protected override void Dispose(bool disposing)
        {
            // Detached first so that a late finalization event cannot rebuild content on a form
            // being disposed.
            FeatureViewModel.CommFinalizationDone -= EnergyMeterHandlerActionDone;

            // The null-conditional is needed because _energyHandlers is only assigned once
            // InitializeEnergyMeterFeatures has run.
            _energyHandlers?.Clear();
            _selectedEnergyMeterViewModelData = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates the content on this form on a device change, depending on what information is available for the actual device and device communication type.
        /// </summary>
        /// <param name="features">The list of available features for the new device.</param>
        protected override void InitDeviceFeatures(List<IFeatureInfo> features)
        {
            Threading.ExecuteAction(ClearWindow, this);

            // The field stays true while pages are rebuilt, so CanRead refuses reads until this
            // method ends.
            _isInitializing = true;

            DeviceFeatureInfo info = InitInfoPerDevice(FeatureViewModel.SelectedDevice, features);

            // Add the feature panels
            if (info.Features.Any())
            {
                Threading.ExecuteAction(() => ShowFeaturePanels(info.Features), this);

                // A virtual device that cannot read the energy meter gets its tab control hidden,
                // because those pages would only show a message.
                if (IsVirtualDevice())
                {
                    Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = false, this);
                }
                else
                {
                    Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = true, this);
                }
            }
            else
            {
                // With no features at all, a device that supports write protection errors is
                // marked Insecure and shown as not supported. The tabs are hidden either way.
                if (FeatureViewModel.DeviceSelected && FeatureViewModel.SelectedDevice.DeviceProperties.SupportsWriteProtectionError)
                {
                    FeatureViewModel.SelectedDevice.Node.SupportStatus = SupportStatus.Insecure;
                    Threading.ExecuteAction(() => lblMessage.Text = Strings.NotSupportedDevice, this);
                }
                Threading.ExecuteAction(() => zentevikVerticalTabControl.Visible = false, this);
            }

            // Let MOForm know we have finished our initialization and it can start its own work. This is necessary for the initial read
            if (IsInitializing)
            {
                // Raised only while IsInitializing reports true, which lets the main form start
                // its initial read after this setup is complete.
                InvokeInitializedEvent();
            }

            _isInitializing = false;
        }

        /// <summary>
        /// Initializes the PTS maps for the current selected device.
        /// </summary>
        /// <param name="device">The selected device to initialize the map of.</param>
        /// <param name="features">The device features to be used as a search base.</param>
        /// <returns>Returns the filled map for the device if information is available, or new map otherwise.</returns>
        protected override DeviceFeatureInfo InitInfoPerDevice(IDevice device, List<IFeatureInfo> features)
        {
            DeviceFeatureInfo featureInfo = new DeviceFeatureInfo();

            // An existing entry is reused only if it already has features. Otherwise a fresh
            // DeviceFeatureInfo is created and CheckAndCreateFeaturePages fills it.
            if (InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device)
                && InfoPerDevice[_commManager.CurrentCommType][device].Features.Any())
            {
                featureInfo = InfoPerDevice[_commManager.CurrentCommType][device];
            }

            //Checks whether tab pages are disposed or not
            CheckAndCreateFeaturePages(ref featureInfo);

            //update info per device
            if (!InfoPerDevice[_commManager.CurrentCommType].ContainsKey(device))
            {
                InfoPerDevice[_commManager.CurrentCommType].Add(device, featureInfo);
            }
            else
            {
                InfoPerDevice[_commManager.CurrentCommType][device] = featureInfo;
            }

            return featureInfo;
        }

        /// <summary>
        /// Opens the FeatureSelectionForm dialog.
        /// </summary>
        /// <param name="action">The current status, Read or Write, used as a flag to inform actions to show the dialog.</param>
        /// <param name="includeDeviceInfo">Whether the Include Settings is selected as an option on the dialog.</param>
        protected override DialogResult ShowFeatureSelectionDialog(ReadWriteStatus action, out bool includeDeviceInfo)
        {
            // The features are copied into a new list so that the removals below leave the stored
            // list intact. The feature objects themselves are shared, so clearing Selected also
            // changes the stored entries.
            LinkedList<MultiOneFeatureInfo> features = new LinkedList<MultiOneFeatureInfo>(InfoPerDevice[_commManager.CurrentCommType][FeatureViewModel.SelectedDevice].Features);

            // Energy meter features are not offered when reading, nor when writing to a virtual device
            if (action == ReadWriteStatus.Reading || (IsVirtualDevice() && action == ReadWriteStatus.Writing))
            {
                // ToList takes a snapshot, so removing items from the linked list while looping is
                // allowed. Clearing Selected keeps the hidden energy meter features out of the
                // action even though the dialog does not show them.
                foreach (var emFeature in features.Where(x => _supportedEnergyMeterFeatures.Any(sf => sf.FeatureId.Equals(x.FeaturePage.UniqueId))).ToList())
                {
                    emFeature.MasterFeatureHandler.FeatureInfos.ForEach(x => x.Selected = false);
                    features.Remove(emFeature);
                }
            }

            using (FeatureSelectionForm form = new FeatureSelectionForm(features, 
                                                                        FeatureViewModel.SelectedDevice.DisplayName, 
                                                                        FeatureViewModel.SelectedDevice.Version, 
                                                                        action, 
                                                                        _preferencesManager,
                                                                        FeatureViewModel.SelectedDevice.IsVirtualDevice))
            {
                // Every result is read after the modal dialog closes, including the write
                // protection and DALI options that the base form uses later.
                Threading.ExecuteAction(() => form.ShowDialog(this), this);
                includeDeviceInfo = form.IncludeDeviceInfo;
                SetOwpPassword = form.SetOwpPassword;
                HasWriteProtection = form.HasWriteProtection;
                IncludeDaliSettings = form.IncludeDaliSettings;
                return form.DialogResult;
            }
        }

        /// <summary>
        /// Dock Fill makes the label fill its table cell. AutoEllipsis cuts long names or values
        /// with an ellipsis instead of letting them spill over.
        /// </summary>
        private static Label CreateSingleTableLabel(string text, ContentAlignment alignment)
        {
            return new Label
            {
                Height = LABEL_HEIGHT,
                Margin = new Padding(LABEL_MARGIN),
                Dock = DockStyle.Fill,
                Text = text,
                AutoSize = true,
                AutoEllipsis = true,
                TextAlign = alignment
            };
        }

        private static Control CreateMessage(string text)
        {
            ZentevikLabel message = new ZentevikLabel()
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left,
                Font = new Font("Verdana", 8F),
                Padding = new Padding(0, 3, 0, 0),
                TextAlign = ContentAlignment.MiddleLeft,
                Location = new Point(12, 9),
                Size = new Size(58, 13),
                Text = text,
                AutoSize = true
            };

            return message;
        }

        /// <summary>
        /// Fills one row at the given index: name in column 0, formatted value in column 1, unit in
        /// column 2 and an empty filler in column 3.
        /// </summary>
        private static void AddValueToTable(TableLayoutPanel table, EnergyMeterValue value, int index)
        {
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, MASTER_TABLE_HEADER_HEIGHT));

            // Add the name of the EMU value, for example 'Energy Consumption' or 'Power'.
            table.Controls.Add(CreateSingleTableLabel(value.DisplayName, ContentAlignment.MiddleLeft), 0, index);

            string displayValue;
            // The raw value is formatted from its factor or its decimal digit count. Factor 100
            // appends zeros, so 12 becomes "1200". Factor 10 turns 12 into "120". Factor 0.1 turns
            // 5 into "0.5" and 123 into "12.3". Factor 0.01 turns 7 into "0.07", 45 into "0.45"
            // and 1234 into "12.34". Any other factor leaves the digits as they are.
            if (value.DisplayValue.HasValue)
            {
                displayValue = value.DisplayValue.Value.ToString();
                
                // A raw zero skips the factor branch and goes to the decimal digit branch below.
                // So with one decimal digit it shows "0.0", and with none it stays "0".
                if (displayValue != "0" && value.DisplayValueFactor.HasValue)
                {
                    // A dataset with correct 2 decimals.
                    if (value.DisplayValueFactor.Value == (float)100.0)
                    {
                        displayValue = displayValue + "00";
                    }
                    // A dataset with correct 1 decimal.
                    else if (value.DisplayValueFactor.Value == (float)10.0)
                    {
                        displayValue = displayValue + "0";
                    }
                    // Convert 2070 factors of 0.1 calculations
                    else if (value.DisplayValueFactor.Value == (float)0.1)
                    {
                        if (displayValue.Length == 1)
                        {
                            displayValue = "0" + displayValue;
                        }

                        displayValue = displayValue.Insert(displayValue.Length - 1, ".");
                    }
                    // Convert 2070 factors of 0.01 calculations
                    else if (value.DisplayValueFactor.Value == (float)0.01)
                    {
                        // Padding to three characters keeps one digit before the point once two
                        // digits are split off behind it.
                        if (displayValue.Length < 3)
                        {
                            if (displayValue.Length == 2)
                            {
                                displayValue = "0" + displayValue;
                            }
                            else
                            {
                                displayValue = "00" + displayValue;
                            }
                        }

                        displayValue = displayValue.Insert(displayValue.Length - 2, ".");
                    }
                }
                // A dataset where the impact of the decimal number will be determined by a bit
                // in the option byte. Apply default format.
                else if (value.DisplayNumberOfDecimalDigits > 0)
                {
                    // The value is padded so at least one digit stays before the point. With one
                    // decimal digit, "7" becomes "07" and then "0.7", and a raw 0 becomes "0.0".
                    // With two decimal digits, "5" becomes "0.05" and "1234" becomes "12.34".
                    if (displayValue.Length <= value.DisplayNumberOfDecimalDigits)
                    {
                        displayValue = displayValue.PadLeft(value.DisplayNumberOfDecimalDigits + 1, '0');
                    }
                    displayValue = displayValue.Insert(displayValue.Length - value.DisplayNumberOfDecimalDigits, ".");
                }
            }
            else
            {
                // "NA" is shown when the meter reported no value. The unit column is still filled.
                displayValue = "NA";
            }

            table.Controls.Add(CreateSingleTableLabel(displayValue, ContentAlignment.MiddleRight), 1, index);

            // Add the unit of the EMU value, for example W, kW, A.
            table.Controls.Add(CreateSingleTableLabel(value.DisplayUnit, ContentAlignment.MiddleLeft), 2, index);

            // Empty column between the unit value and the right part of the display 
            table.Controls.Add(CreateSingleTableLabel(string.Empty, ContentAlignment.MiddleRight), 3, index);
        }

        private void CheckAndCreateFeaturePages(ref DeviceFeatureInfo info)
        {
            DeviceFeatureInfo featureInfo = info;
            // There are two cases. With no features yet, entries are built from the factory
            // handlers. With existing features, the handler list is rebuilt from the stored
            // entries.
            if (info.Features == null || !info.Features.Any())
            {
                featureInfo.Features = new LinkedList<MultiOneFeatureInfo>();

                // The feature entries, and the MultiOneFeatureInfo objects that own page controls,
                // are built through Threading.ExecuteAction bound to this form.
                Threading.ExecuteAction(() =>
                {
                    List<MultiOneFeatureInfo> features = InitializeEnergyMeterFeatures();
                    if (features.Any())
                    {
                        foreach (MultiOneFeatureInfo feat in features)
                        {
                            // AddFirst reverses the handler order: handlers A then B give the list
                            // B, A.
                            featureInfo.Features.AddFirst(feat);
                        }
                    }
                }, this);

                if (featureInfo.Features.Any())
                {
                    //Checks whether tab pages are disposed or not
                    foreach (MultiOneFeatureInfo multiOneFeatureInfo in featureInfo.Features)
                    {
                        // Energy meter pages are always recreated. Other pages are recreated only
                        // when their page has been disposed.
                        if (_supportedEnergyMeterFeatures.Any(x => x.FeatureId.Equals(multiOneFeatureInfo.FeaturePage.UniqueId)) || multiOneFeatureInfo.FeaturePage.IsDisposed)
                        {
                            multiOneFeatureInfo.CreateFeaturePage();
                        }
                    }
                }
            }
            else
            {
                _energyHandlers.Clear();

                // Update the feature handlers in case a new device does not have the same features as the previous device
                info.Features.ToList().ForEach(f => _energyHandlers.Add(f.MasterFeatureHandler));

                // Reset this data as it belonged to the device that was switched
                _selectedEnergyMeterViewModelData = null;
            }

            // The possibly new instance is written back through ref so that InitInfoPerDevice
            // stores what was built here.
            info = featureInfo;
        }

        private bool IsNotInitializingAndDeviceSelectedAndIdle()
        {
            return !_isInitializing && FeatureViewModel.DeviceSelected && Status == ReadWriteStatus.Idle;
        }

        private bool IsVirtualDevice()
        {
            // True only when the selected device is among the virtual devices and the current
            // communication handler says it cannot read the energy meter. A virtual device that
            // can read the meter is treated like a real one here.
            return _devLayer.SelectedDevice != null && _devLayer.GetVirtualDevices().Contains(_devLayer.SelectedDevice) &&
                !_commManager.GetCommunicationHandler(_commManager.CurrentCommType).GetVirtualDeviceProperties().CanReadEnergyMeter;
        }
        
        private List<EnergyMeterValue> _selectedEnergyMeterViewModelData;

        private List<IMasterFeatureHandler> _energyHandlers;

        private void InitializeView()
        {
            if (_devLayer.SelectedDevice == null)
            {
                return;
            }

            DeviceFeatureInfo info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];
            // First throws if the active page has no entry. UpdateTabsContent calls this only
            // after checking that ActivePage is not null and belongs to an energy handler.
            MultiOneFeatureInfo multiOneFeatureInfo = info.Features.First(x => x.FeaturePage.UniqueId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId));

            // The not-allowed and virtual cases get a message instead of values. If there are no
            // handlers, nothing is assigned and the page keeps its current control.
            if (!_isEnergyMeterAllowed || IsVirtualDevice())
            {
                multiOneFeatureInfo.FeaturePage.Control = CreateMessage(EnergyMeterStrings.NoDeviceSelectedOrNoEnergyMeter);
            }
            else if (_energyHandlers.Any())
            {
                Threading.ExecuteAction(() => ClearControl(info), this);
                
                // Load the EMU data
                Threading.ExecuteAction(LoadEnergyMeterValues, this);

                if (_selectedEnergyMeterViewModelData != null)
                {
                    TableLayoutPanel masterTable = CreateMasterTable();
                    masterTable.AutoScroll = true;
                    int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                    // The right padding reserves the width of a vertical scroll bar, so a scroll
                    // bar does not cover the value and unit columns.
                    masterTable.Padding = new Padding(0, LABEL_MARGIN, verticalScrollBarWidth, 0);
                    masterTable.Height = 300;
                    
                    multiOneFeatureInfo.FeaturePage.Control = masterTable;
                }
                else
                {
                    multiOneFeatureInfo.FeaturePage.Control = CreateMessage(Strings.NoEnergyMeterRead);
                }
            }
        }

        private void LoadEnergyMeterValues()
        {
            if (!_energyHandlers.Any())
            {
                _selectedEnergyMeterViewModelData = null;
                return;
            }

            // Picks the handlers that own the active page, casts every feature info view model of
            // those handlers to IEnergyMeterValues, and flattens all their values into one list.
            // The Cast throws if any view model does not implement that interface.
            var energyMeterResults = _energyHandlers.Where(dh => dh.FeatureInfos.Any(fi => fi.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId))).
                SelectMany(dh => dh.FeatureInfos.Select(x => x.ViewModel).Cast<IEnergyMeterValues>().ToList()).ToList().SelectMany(data => data.GetValues()).ToList();

            if (energyMeterResults.Count != 0)
            {
                _selectedEnergyMeterViewModelData = energyMeterResults;
            }
            else
            {
                // An empty result is stored as null, and InitializeView then shows the
                // NoEnergyMeterRead message instead of an empty table.
                _selectedEnergyMeterViewModelData = null;
            }
        }

        private void EnergyMeterFormOnActivePageChanged(object sender, EventArgs e)
        {
            Threading.ExecuteAction(UpdateTabsContent, this);
        }

        /// <summary>
        /// initializes all the energy meter features .
        /// </summary>
        private List<MultiOneFeatureInfo> InitializeEnergyMeterFeatures()
        {
            // The handlers depend on the device layer and the application profile. The returned
            // list is shared state for every later step.
            _energyHandlers = TabbedFeatureFactory.GetEnergyMeterDataHandlers(_devLayer, Profile.GetApplicationProfile());

            if (!_energyHandlers.Any())
            {
                _isEnergyMeterAllowed = false;
                return new List<MultiOneFeatureInfo>();
            }

            List<MultiOneFeatureInfo> energyMeterFeatures = new List<MultiOneFeatureInfo>();

            foreach (IMasterFeatureHandler dataHandler in _energyHandlers)
            {
                if (dataHandler.FeatureInfos.Any())
                {
                    // Each handler with at least one feature info becomes one tab. The first info
                    // supplies the id and the short and long names.
                    IFeatureInfo featureInfo = dataHandler.FeatureInfos.First();
                    MultiOneFeatureInfo emFeature = new MultiOneFeatureInfo(featureInfo.Feature.FeatureId, dataHandler, DockStyle.Fill,
                        featureInfo.Feature.ShortName, featureInfo.Feature.LongName);
                    energyMeterFeatures.Add(emFeature);
                    // Because of |= one permitted handler is enough. A handler counts as permitted
                    // only if all its feature infos allow showing.
                    _isEnergyMeterAllowed |= dataHandler.FeatureInfos.All(fi => fi.ScriptHandler.PrivilegesShowAllowedOnFeature());
                }
            }

            return energyMeterFeatures;
        }

        /// <summary>
        /// Raised when the energy meter communication with the device has finished.
        /// </summary>
        /// <param name="sender">The sender where the event came from.</param>
        /// <param name="eventArgs">Holds information whether the action was cancelled by the user or was completed successfully.</param>
        private void EnergyMeterHandlerActionDone(object sender, StatusEventArgs eventArgs)
        {
            // A cancelled action leaves the values already displayed unchanged.
            if (eventArgs.Cancelled)
            {
                return;
            }

            Threading.ExecuteAction(UpdateTabsContent, this);
        }

        /// <summary>
        /// Update the listview and the datagrid with the all the values in the device structure.
        /// </summary>
        private void UpdateTabsContent()
        {
            if (zentevikVerticalTabControl.ActivePage != null)
            {
                DeviceFeatureInfo info = InfoPerDevice[_commManager.CurrentCommType][_devLayer.SelectedDevice];
                // Only the EnergyMeter page reads AutoResetEnergy: the first view model of the
                // first handler with that feature is cast to EnergyMeterViewModel. Other pages,
                // such as the DiiA meter, get no reset button.
                if (zentevikVerticalTabControl.ActivePage.UniqueId.Equals(FeatureSet.EnergyMeter.FeatureId))
                {
                    _autoResetEnergy = _energyHandlers
                                            .First(eh => eh.FeatureInfos.Any(fi => fi.Feature.FeatureId == FeatureSet.EnergyMeter.FeatureId)).FeatureInfos.Select(finfo => finfo.ViewModel)
                                                .Cast<EnergyMeterViewModel>().FirstOrDefault().AutoResetEnergy;
                }
                else
                {
                    _autoResetEnergy = true;
                }
                
                // A page owned by an energy handler is rebuilt as a value table. Any other page is
                // handed to its own feature view with the current privileges.
                if (_energyHandlers.Any(dh => dh.FeatureInfos.Any(fi => fi.Feature.FeatureId.Equals(zentevikVerticalTabControl.ActivePage.UniqueId))))
                {
                    Threading.ExecuteAction(InitializeView, this);
                }
                else
                {
                    Threading.ExecuteAction(() => info.Features.First(x => x.FeaturePage.UniqueId == zentevikVerticalTabControl.ActivePage.UniqueId).CreateFeatureView(_privilegesController.Privileges), this);
                }
            }
        }

        private TableLayoutPanel CreateMasterTable()
        {
            // The first three columns have absolute widths and the last takes the remaining width.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, MASTER_TABLE_COL1_ABSOLUTE));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, MASTER_TABLE_COL2_ABSOLUTE));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, MASTER_TABLE_COL3_ABSOLUTE));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, MASTER_TABLE_COL4_PERCENT));

            if (!_autoResetEnergy)
            {
                // The reset button sits alone in row 0 with empty labels in the other three cells,
                // so value rows start at row 1.
                ZentevikButton resetMeterButton = new ZentevikButton { Text = EnergyMeterStrings.ResetMeter, Width = 100 };
                resetMeterButton.Click += ResetMeterClickEvent;
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.Controls.Add(resetMeterButton, 0, 0);

                // Empty column for left and right part of the display
                table.Controls.Add(CreateSingleTableLabel(string.Empty, ContentAlignment.MiddleLeft), 1, 0);
                table.Controls.Add(CreateSingleTableLabel(string.Empty, ContentAlignment.MiddleLeft), 2, 0);
                table.Controls.Add(CreateSingleTableLabel(string.Empty, ContentAlignment.MiddleLeft), 3, 0);
            }

            for (int index = 0; index < _selectedEnergyMeterViewModelData.Count; index++)
            {
                // With the button row, three values go to rows 1, 2 and 3. Without it they go to
                // rows 0, 1 and 2.
                AddValueToTable(table, _selectedEnergyMeterViewModelData[index], index + (_autoResetEnergy ? 0 : 1));
            }

            //Empty column in order to avoid distortion of actual data
            table.Controls.Add(CreateSingleTableLabel(string.Empty, ContentAlignment.MiddleLeft));

            return table;
        }
        
        private void ResetMeterClickEvent(object sender, EventArgs e)
        {
            if (_energyHandlers != null)
            {
                // The flag is set on the EnergyMeter view model before Reset runs, so the reset
                // request is already in place when communication starts.
                _energyHandlers
                    .First(eh => eh.FeatureInfos.Any(fi => fi.Feature.FeatureId == FeatureSet.EnergyMeter.FeatureId)).FeatureInfos.Select(info => info.ViewModel)
                        .Cast<EnergyMeterViewModel>().FirstOrDefault().ResetEnabled.Value = true;
            }
            
            Reset();
        }

        #endregion
    }
}
