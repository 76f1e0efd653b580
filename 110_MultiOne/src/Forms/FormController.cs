/*
 * Builds the application's docked panels once, keeps them in a dictionary keyed by panel type, and
 * decides which of them are shown from the selected protocol, the application mode and the
 * application profile. BuildForms must run first: it sets the preferences, factory and form data
 * that nearly every other member reads, and it builds the first network view. UpdateFormVisibility
 * recomputes the available list, hides every other panel and re-docks the network and device
 * property panels. ReInitializeForms first swaps in a network view for the current protocol and
 * then does the same. Events from the dock panel, state, network view and scheduler are passed on
 * through UpdateMenuItems or through the form data's focus delegate.
 */
using ComponentCloud;
using CommLayerInterface;
using DatabaseHandler.EcoFactoryLink;
using Logging;
using MultiOne.Forms.Network;
using MultiOne.Forms.Theme;
using MultiOne.Privileges;
using MultiOne.Scheduler;
using PluginInterface;
using PluginManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Traceability;
using Utility;
using Threading = Utility.Threading;
using WeifenLuo.WinFormsUI.Docking;

namespace MultiOne.Forms
{
	internal class FormController
	{
		/// <summary>
		/// Holds every panel built by BuildForms, including ones the current protocol does not
		/// offer. Only the Network entry is replaced afterwards, by RebuildSpecificPanels.
		/// </summary>
		private readonly Dictionary<MultiOnePanels, DockContent> _builtPanels =
			new Dictionary<MultiOnePanels, DockContent>();
		private readonly MultiOneDockPanel _dockPanel;
		/// <summary>
		/// Panels the current protocol and profile allow, refilled by InitAvailablePanels. It never
		/// contains Network or the logging panels, which are added separately wherever they are
		/// needed.
		/// </summary>
		private readonly List<MultiOnePanels> _availablePanels = new List<MultiOnePanels>();
		private readonly PluginManager.PluginManager _pluginManager;
		private readonly ILogging _errorLogger;
		private readonly PrivilegesController _privilegesController;
		private readonly ITraceabilityController _traceabilityController;
		private readonly System.Windows.Forms.Control _mainForm;
		private readonly ApplicationState _state;
		/// <summary>
		/// Controller paired with the network view now stored under Network in _builtPanels; the
		/// two are swapped together when the protocol changes.
		/// </summary>
		private NetworkController _networkController;
		private FormFactory _factory;
		/// <summary>
		/// Keeps one network view and its controller per protocol, so switching back to a protocol
		/// reuses the view built for it instead of creating another.
		/// </summary>
		private readonly Dictionary<CommType, KeyValuePair<NetworkView, NetworkController>> _networkViews
			= new Dictionary<CommType, KeyValuePair<NetworkView, NetworkController>>();
		/// <summary>
		/// The first network view built; its TabChangedEvent is the one detached in
		/// UnsubscribeEvents.
		/// </summary>
		private NetworkView _networkView;
		private SchedulerForm _schedulerForm;
		private Preferences _preferences;
		private FormData _formData;

		/// <summary>
		/// The handlers subscribed here read _formData and _preferences, which stay null until
		/// BuildForms runs.
		/// </summary>
		internal FormController(PrivilegesController privilegesController,
			ILogging errorLogger, ITraceabilityController traceabilityController,
			System.Windows.Forms.Control mainForm, PluginManager.PluginManager pluginManager,
			MultiOneDockPanel dockPanel, ApplicationState state)
		{
			_dockPanel = dockPanel;
			_dockPanel.ActiveDocumentChanged += DockPanelOnActiveDocumentChanged;
			_dockPanel.MouseClick += DockPanelOnClick;
			_privilegesController = privilegesController;
			_errorLogger = errorLogger;
			_traceabilityController = traceabilityController;
			_mainForm = mainForm;
			_pluginManager = pluginManager;
			_state = state;
			_state.StateChanged += StateOnStateChanged;
		}

		internal event EventHandler UpdateMenuItems;

		internal NetworkController NetworkControl
		{
			get { return _networkController; }
		}

		internal bool FormsClosing { get; set; }

		internal Dictionary<MultiOnePanels, string> AvailablePanels
		{
			get
			{
				// Starts from the built panels that are currently available, then adds Network and
				// the logging panels by hand. Add cannot hit a duplicate key, because
				// GetAvailablePanels never returns those types.
				var panels = _builtPanels
					.Where(pair => _availablePanels.Contains(pair.Key))
					.ToDictionary(pair => pair.Key, pair => pair.Value.Text);
				panels.Add(MultiOnePanels.Network, _builtPanels[MultiOnePanels.Network].Text);
				// Indexing here finds an entry because GetLoggingPanels returns Logging and
				// DetailedLogging only under the profiles for which BuildForms built them.
				foreach (var vPanel in GetLoggingPanels())
					panels.Add(vPanel, _builtPanels[vPanel].Text);
				return panels;
			}
		}

		internal void UpdateNetworkView()
		{
			// Does nothing when the selected protocol has no cached view yet or when no document
			// is active.
			if (_networkViews.ContainsKey(_preferences.SelectedProtocol))
			{
				var network = _networkViews[_preferences.SelectedProtocol];
				if (_dockPanel.ActiveDocument != null)
				{
					var panel = (DockContent)_dockPanel.ActiveDocument;
					// The network view is enabled only while the active document's status is
					// Ready; any other status disables it.
					network.Key.Enabled = ((ParentUserForm)panel).Status == ReadWriteStatus.Ready;
				}
			}
		}

		internal void BuildForms(FormData formData, ICloudDatabaseHandler cloudDbHandler)
		{
			_formData = formData;
			_preferences = formData.PreferencesManager.Preferences;
			// The factory must exist before any panel is built; RebuildSpecificPanels and
			// ShowPlugin use it again later.
			_factory = new FormFactory(formData, cloudDbHandler, _traceabilityController, _mainForm);
			NetworkController controller;
			_networkView = _factory.GetNetworkView(out controller);
			_networkView.TabChangedEvent += InvokeUpdateMenuItemsEvent;
			_networkController = controller;
			// Caches this first view under the protocol that is selected at build time.
			_networkViews.Add(_preferences.SelectedProtocol, 
				new KeyValuePair<NetworkView, NetworkController>(_networkView, controller));

			_builtPanels.Add(MultiOnePanels.Network, _networkView);
			_builtPanels.Add(MultiOnePanels.Features,
				_factory.GetFeaturesForm(_privilegesController, _errorLogger));
			_builtPanels.Add(MultiOnePanels.TestFeatures,
				_factory.GetTestFeaturesForm(_privilegesController, _errorLogger));
			_builtPanels.Add(MultiOnePanels.Commands, _factory.GetCommandsForm());
			_builtPanels.Add(MultiOnePanels.DeviceProperties, _factory.GetDevicePropertiesForm());
			_builtPanels.Add(MultiOnePanels.Traceability, _factory.GetTraceabilityForm());
			// The logging, query, scheduler, energy meter, diagnostics and installer panels exist
			// only under the two QualiLiteDtl profiles. Other members check for these keys, or for
			// the same profiles, before they use them.
			if (ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType
				|| ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
			{
				_builtPanels.Add(MultiOnePanels.Logging, _factory.GetLoggingForm());
				_builtPanels.Add(MultiOnePanels.Query, _factory.GetQueryForm());
				_schedulerForm = _factory.GetSchedulerForm();
				if (_schedulerForm != null)
				{
					_schedulerForm.OnScheduleStateChanged += InvokeUpdateMenuItemsEvent;
				}
				_builtPanels.Add(MultiOnePanels.Scheduler, _schedulerForm);
				_builtPanels.Add(MultiOnePanels.EnergyMeter,
					_factory.GetEnergyMeterForm(_privilegesController));
				_builtPanels.Add(MultiOnePanels.Diagnostics,
					_factory.GetDiagnosticsForm(_privilegesController, _errorLogger));
				_builtPanels.Add(MultiOnePanels.Installer,
					_factory.GetInstallerForm(_privilegesController, _errorLogger));
			}
			if (ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
			{
				_builtPanels.Add(MultiOnePanels.Datacontainer, _factory.GetDataContainerForm(_pluginManager));
				_builtPanels.Add(MultiOnePanels.DetailedLogging, _factory.GetDetailedLoggingForm());
			}
			if (ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType ||
				ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
			{
				_builtPanels.Add(MultiOnePanels.Sniffer, _factory.GetSniffingForm());
			}
			// _availablePanels must be filled before the next line reads its first entry. That
			// entry is always Features, because GetAvailablePanels lists it first, so the Features
			// form gets the first focus call.
			InitAvailablePanels();
			((ParentUserForm)_builtPanels.First(p => p.Key == _availablePanels.First()).Value).InvokeFocusDelegate();
		}

		/// <summary>
		/// Leaving dockState at Unknown keeps the dock state the panel already has. A panel type
		/// that was never built throws ArgumentException.
		/// </summary>
		internal void Show(MultiOnePanels panelType, DockState dockState = DockState.Unknown)
		{
			var panel = GetDockContent(panelType);
			panel.Show(_dockPanel);
			if (dockState != DockState.Unknown)
			{
				panel.DockState = dockState;
			}
		}

		internal void ShowPlugin(string pluginName)
		{
			// Plugins that are not found, or that have no user control, are skipped.
			var plugin = _pluginManager.GetPlugin(pluginName);
			if (plugin?.UserControl != null)
			{
				plugin.UserControl.Dock = DockStyle.Fill;
				// Each call asks the factory for a host form and places the plugin's control
				// inside it.
				PluginForm pluginForm = _factory.GetPluginForm(plugin.UserControl);
				pluginForm.Text = plugin.Name;
				pluginForm.Tag = Strings.Plugin;
				pluginForm.Show(_dockPanel);
			}
		}

		internal void HidePlugin(string pluginName)
		{
			var plugin = _pluginManager.GetPlugin(pluginName);
			// The control's parent is the host form from ShowPlugin; a plugin that was never shown
			// has no parent and is skipped.
			if (plugin?.UserControl?.Parent != null)
			{
				((DockContent)plugin.UserControl.Parent).Hide();
			}
		}

		internal void EnableDisable(MultiOnePanels panelType, bool enable)
		{
			// Throws ArgumentException before anything runs if the panel was never built.
			var content = GetDockContent(panelType);
			Threading.ExecuteAction(() => {content.Enabled = enable;}, content);
		}

		internal void CloseForms()
		{
			// Handlers are detached before any panel closes, so closing the panels does not run
			// the focus or menu update handlers.
			UnsubscribeEvents();
			// FormsClosing is set before any panel closes, so it is already true during every
			// Close call below.
			FormsClosing = true;
			foreach (var builtPanel in _builtPanels.Values)
			{
				builtPanel.Close();
			}
			// Plugin host forms are closed through the control's parent; plugins that were never
			// shown have none and are skipped.
			foreach (IMultiOnePlugin plugin in _pluginManager.Plugins)
			{
				((DockContent)plugin.UserControl?.Parent)?.Close();
			}
		}

		internal void UpdateFormVisibility()
		{
			// Recomputed first so that visibility follows the current protocol and profile.
			InitAvailablePanels();
			// For example, DaliSerial under QualiLiteDtl in SchedulerTab mode gives Network,
			// Scheduler, DeviceProperties and Logging; every other built panel is then hidden.
			var panelsNotToHide = GetAvailableForms();
			HideOtherForms(panelsNotToHide);
			// Plugins are hidden here and shown again after the panels, so each loaded plugin gets
			// a new host form from ShowPlugin.
			HideAllPlugins();
			foreach (var panelType in panelsNotToHide)
			{
				Show(panelType);
			}
			ShowAllPlugins();
			// In SingleDriver mode the network panel auto-hides on the left; in every other mode
			// it stays pinned on the left.
			var singleDriver = _preferences.ApplicationMode == MainForm.ApplicationMode.SingleDriver;
			_builtPanels[MultiOnePanels.Network].DockState = singleDriver ? DockState.DockLeftAutoHide : DockState.DockLeft;
			_builtPanels[MultiOnePanels.Network].DockPanel.UpdateDockWindowZOrder(DockStyle.Left, true);
			if (panelsNotToHide.Contains(MultiOnePanels.Features))
			{
				_builtPanels[MultiOnePanels.Features].Activate();
			}
			if (panelsNotToHide.Contains(MultiOnePanels.Logging))
			{
				_builtPanels[MultiOnePanels.Logging].Activate();
			}
			// Outside SingleDriver mode, DeviceProperties is docked below the network pane and
			// takes a 0.249 share of that area. In SingleDriver mode it auto-hides on the left,
			// like the network panel.
			if (!singleDriver && panelsNotToHide.Contains(MultiOnePanels.DeviceProperties))
			{
				_builtPanels[MultiOnePanels.DeviceProperties]
					.Show(_builtPanels[MultiOnePanels.Network].Pane, DockAlignment.Bottom, 0.249);
				_builtPanels[MultiOnePanels.DeviceProperties].Activate();
			}
			else if (singleDriver && panelsNotToHide.Contains(MultiOnePanels.DeviceProperties))
			{
				_builtPanels[MultiOnePanels.DeviceProperties].DockState = DockState.DockLeftAutoHide;
			}
		}

		internal void ShowAllPlugins()
		{
			foreach (var plugin in _pluginManager.Plugins)
			{
				// Only loaded plugins are shown, while HideAllPlugins hides every plugin.
				if (plugin.IsLoaded)
				{
					ShowPlugin(plugin.Name);
				}
			}
		}

		internal void HideAllPlugins()
		{
			foreach (var plugin in _pluginManager.Plugins)
			{
				HidePlugin(plugin.Name);
			}
		}

		/// <summary>
		/// The cast needs the logging panel, which exists only under the QualiLiteDtl profiles;
		/// under any other profile GetDockContent throws ArgumentException.
		/// </summary>
		internal void SaveLogging()
		{
			((Logging)GetDockContent(MultiOnePanels.Logging)).SaveToFile(false);
		}

		/// <summary>
		/// The data container panel is built only under QualiLiteDtlAdvanced; under any other
		/// profile this call throws ArgumentException.
		/// </summary>
		internal void OpenDataContainerFile()
		{
			((DataContainerForm) GetDockContent(MultiOnePanels.Datacontainer))
				.LoadCustomMbFile();
		}

		internal void AddVirtualDevice()
		{
			// Has no effect before BuildForms sets a controller.
			_networkController?.AddVirtualDevice();
		}

		/// <summary>
		/// Only a NetworkDaliController adds user groups; for any other controller type the call
		/// does nothing.
		/// </summary>
		internal void AddUserGroup()
		{
			(_networkController as NetworkDaliController)?.AddNewUserDefinedGroup();
		}

		/// <summary>
		/// Runs three steps in a fixed order: hide the old network and logging panels, put the
		/// current protocol's network view in place, then recompute visibility, which shows the new
		/// view.
		/// </summary>
		internal void ReInitializeForms()
		{
			Threading.ExecuteAction(HideNetworkAndLoggingPanels, _dockPanel);
			Threading.ExecuteAction(RebuildSpecificPanels, _dockPanel);
			Threading.ExecuteAction(UpdateFormVisibility, _dockPanel);
		}

		internal bool IsNetworkTabActive()
		{
			// Indexes directly, so it throws KeyNotFoundException if the selected protocol has no
			// cached view. Only BuildForms and RebuildSpecificPanels add entries.
			return _networkViews[_preferences.SelectedProtocol].Key.IsNetworkTabActive();
		}

		private void InvokeUpdateMenuItemsEvent(object sender, EventArgs e)
		{
			UpdateMenuItems?.Invoke(sender, e);
		}

		private void StateOnStateChanged(object sender, EventArgs eventArgs)
		{
			UpdateNetworkView();
		}

		private void RebuildSpecificPanels()
		{
			// Reuses the cached view and controller for a protocol seen before; otherwise a new
			// pair is built and cached.
			if (_networkViews.ContainsKey(_preferences.SelectedProtocol))
			{
				_builtPanels[MultiOnePanels.Network] = _networkViews[_preferences.SelectedProtocol].Key;
				_networkController = _networkViews[_preferences.SelectedProtocol].Value;
			}
			else
			{
				var singleDriverNetworkView = _factory.GetNetworkView(out var controller);
				_networkController = controller;
				_builtPanels[MultiOnePanels.Network] = singleDriverNetworkView;
				_networkViews.Add(_preferences.SelectedProtocol,
					new KeyValuePair<NetworkView, NetworkController>(singleDriverNetworkView, controller));
			}

			_builtPanels[MultiOnePanels.Network].Activate();
		}

		private void HideNetworkAndLoggingPanels()
		{
			// Each key is checked first, because GetDockContent throws for a type that was not
			// built under the current profile.
			if (_builtPanels.ContainsKey(MultiOnePanels.Network))
			{
				GetDockContent(MultiOnePanels.Network).Hide();
			}
			if (_builtPanels.ContainsKey(MultiOnePanels.DetailedLogging))
			{
				GetDockContent(MultiOnePanels.DetailedLogging).Hide();
			}
			if (_builtPanels.ContainsKey(MultiOnePanels.Logging))
			{
				GetDockContent(MultiOnePanels.Logging).Hide();
			}
		}

		private void InitAvailablePanels()
		{
			// Cleared and refilled in place, so AvailablePanels and the other readers always see
			// the same list instance.
			_availablePanels.Clear();
			_availablePanels.AddRange(GetAvailablePanels());
		}

		private List<MultiOnePanels> GetAvailableForms()
		{
			var mode = _preferences.ApplicationMode;			
			// Network is always shown, whatever the mode.
			var panelsToShow = new List<MultiOnePanels> { MultiOnePanels.Network };
			// All mode shows every available panel. Any other mode shows at most one mapped panel,
			// plus DeviceProperties for DaliSerial.
			if (mode == MainForm.ApplicationMode.All)
			{
				panelsToShow.AddRange(_availablePanels);
			}
			else
			{
				var panelTypeToShow = ConvertApplicationModeToPanel(mode);
				// The mapped panel may not be available. For example, a protocol other than
				// DaliSerial and Default in SchedulerTab mode maps to Scheduler, which it does not
				// offer, so only Network is shown.
				if (_availablePanels.Contains(panelTypeToShow))
				{
					panelsToShow.Add(panelTypeToShow);
				}
				if (_preferences.SelectedProtocol == CommType.CommTypeDaliSerial)
				{
					panelsToShow.Add(MultiOnePanels.DeviceProperties);
				}
			}
			// Logging panels are added in every mode, because GetAvailablePanels never includes
			// them.
			panelsToShow.AddRange(GetLoggingPanels());
			return panelsToShow;
		}

		private void HideOtherForms(List<MultiOnePanels> panelsNotToHide)
		{
			foreach (var keyValuePair in _builtPanels)
			{
				// Panels not in the list are hidden, not closed, so they can be shown again later.
				if (!panelsNotToHide.Contains(keyValuePair.Key))
				{
					keyValuePair.Value.Hide();
				}
			}
		}

		private IEnumerable<MultiOnePanels> GetAvailablePanels()
		{
			// Features and TestFeatures are available for every protocol; protocols other than
			// DaliSerial and Default get only these two.
			var panels = new List<MultiOnePanels>{MultiOnePanels.Features, MultiOnePanels.TestFeatures};
			if (_preferences.SelectedProtocol == CommType.CommTypeDaliSerial)
			{
				panels.Add(MultiOnePanels.Commands);
				panels.Add(MultiOnePanels.DeviceProperties);
				if (ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType ||
					ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.Traceability);
					panels.Add(MultiOnePanels.Scheduler);
					panels.Add(MultiOnePanels.Query);
					panels.Add(MultiOnePanels.EnergyMeter);
					panels.Add(MultiOnePanels.Diagnostics);
					panels.Add(MultiOnePanels.Installer);
				}
				if (ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.Datacontainer);
				}
				if (ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType ||
					ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.Sniffer);
				}
			}
			else if (_preferences.SelectedProtocol == CommType.CommTypeDefault)
			{
				// The Default protocol gets DeviceProperties, plus energy meter, diagnostics and
				// installer under the QualiLiteDtl profiles. It never gets commands, traceability,
				// scheduler, query or sniffer.
				panels.Add(MultiOnePanels.DeviceProperties);
				if (ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType ||
					ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.EnergyMeter);
					panels.Add(MultiOnePanels.Diagnostics);
					panels.Add(MultiOnePanels.Installer);
				}
				if (ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.Datacontainer);
				}
			}
			return panels;
		}

		private IEnumerable<MultiOnePanels> GetLoggingPanels()
		{
			var panels = new List<MultiOnePanels>();
			// DetailedLogging is offered only for DaliSerial under QualiLiteDtlAdvanced. The
			// Default protocol gets at most Logging, and other protocols get none.
			if (_preferences.SelectedProtocol == CommType.CommTypeDaliSerial)
			{
				if (ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType ||
					ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.Logging);
				}
				if (ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.DetailedLogging);
				}
			}
			else if (_preferences.SelectedProtocol == CommType.CommTypeDefault)
			{
				if (ApplicationProfile.QualiLiteDtl == ApplicationState.ApplicationType ||
					ApplicationProfile.QualiLiteDtlAdvanced == ApplicationState.ApplicationType)
				{
					panels.Add(MultiOnePanels.Logging);
				}
			}
			return panels;
		}


		private DockContent GetDockContent(MultiOnePanels panelType)
		{
			// Turns a panel type missing under the current profile into an ArgumentException
			// instead of a KeyNotFoundException.
			if (!_builtPanels.ContainsKey(panelType))
				throw new ArgumentException(Exceptions.PanelNotFound);
			return _builtPanels[panelType];
		}

		/// <summary>
		/// Protocols other than DaliSerial and Default use the ArtNet mapping. It is reached only
		/// when the mode is not All.
		/// </summary>
		private MultiOnePanels ConvertApplicationModeToPanel(MainForm.ApplicationMode mode)
		{
			switch (_preferences.SelectedProtocol)
			{
				case CommType.CommTypeDaliSerial:
					return ConvertApplicationModeToDaliPanel(mode);
				case CommType.CommTypeDefault:
					return ConvertApplicationModeToDefaultPanel(mode);
				default:
					return ConvertApplicationModeToArtNetPanel(mode);
			}
		}

		private MultiOnePanels ConvertApplicationModeToDaliPanel(MainForm.ApplicationMode mode)
		{
			// SingleDriver, and any other mode not listed, falls through to Features.
			switch (mode)
			{
				case MainForm.ApplicationMode.CommandsTab:
					return MultiOnePanels.Commands;
				case MainForm.ApplicationMode.QueryTab:
					return MultiOnePanels.Query;
				case MainForm.ApplicationMode.Diagnostics:
					return MultiOnePanels.Diagnostics;
				case MainForm.ApplicationMode.SchedulerTab:
					return MultiOnePanels.Scheduler;
				case MainForm.ApplicationMode.SnifferTab:
					return MultiOnePanels.Sniffer;
				case MainForm.ApplicationMode.DataContainerTab:
					return MultiOnePanels.Datacontainer;
				case MainForm.ApplicationMode.Installer:
					return MultiOnePanels.Installer;
				case MainForm.ApplicationMode.TestFeature:
					return MultiOnePanels.TestFeatures;
				default:
					return MultiOnePanels.Features;
			}
		}

		private void UnsubscribeEvents()
		{
			// Undoes the subscriptions made in the constructor and in BuildForms.
			_dockPanel.ActiveDocumentChanged -= DockPanelOnActiveDocumentChanged;
			_dockPanel.MouseClick -= DockPanelOnClick;
			_state.StateChanged -= StateOnStateChanged;
			// Reads _networkView, so BuildForms must have run before CloseForms is called.
			_networkView.TabChangedEvent -= InvokeUpdateMenuItemsEvent;
			if (_schedulerForm != null)
			{
				_schedulerForm.OnScheduleStateChanged -= InvokeUpdateMenuItemsEvent;
			}
		}

		private MultiOnePanels ConvertApplicationModeToDefaultPanel(MainForm.ApplicationMode mode)
		{
			// Commands, query, scheduler and sniffer modes have no mapping for the Default
			// protocol and fall back to Features.
			switch (mode)
			{
				case MainForm.ApplicationMode.DataContainerTab:
					return MultiOnePanels.Datacontainer;
				case MainForm.ApplicationMode.Diagnostics:
					return MultiOnePanels.Diagnostics;
				case MainForm.ApplicationMode.Installer:
					return MultiOnePanels.Installer;
				case MainForm.ApplicationMode.TestFeature:
					return MultiOnePanels.TestFeatures;
				default:
					return MultiOnePanels.Features;
			}
		}

		private MultiOnePanels ConvertApplicationModeToArtNetPanel(MainForm.ApplicationMode mode)
		{
			// Unlike the Default mapping, SchedulerTab maps to Scheduler here; commands, query and
			// sniffer modes fall back to Features.
			switch (mode)
			{
				case MainForm.ApplicationMode.DataContainerTab:
					return MultiOnePanels.Datacontainer;
				case MainForm.ApplicationMode.Diagnostics:
					return MultiOnePanels.Diagnostics;
				case MainForm.ApplicationMode.SchedulerTab:
					return MultiOnePanels.Scheduler;
				case MainForm.ApplicationMode.Installer:
					return MultiOnePanels.Installer;
				case MainForm.ApplicationMode.TestFeature:
					return MultiOnePanels.TestFeatures;
				default:
					return MultiOnePanels.Features;
			}
		}

		private void DockPanelOnActiveDocumentChanged(object sender, EventArgs eventArgs)
		{
			// Passes the new active document to the form data's focus delegate only when both
			// exist. The cast expects every document in the dock panel to be a ParentUserForm.
			if (_formData.FocusDelegate != null && _dockPanel.ActiveDocument != null)
			{
				_formData.FocusDelegate((ParentUserForm) _dockPanel.ActiveDocument);
			}
		}

		/// <summary>
		/// A click runs the active document's own focus call again; nothing happens when no
		/// document is active.
		/// </summary>
		private void DockPanelOnClick(object sender, EventArgs eventArgs)
		{
			((ParentUserForm)_dockPanel.ActiveDocument)?.InvokeFocusDelegate();
		}
	}
}
