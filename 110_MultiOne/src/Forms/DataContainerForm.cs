/*
 * Shows the data containers of the device layer's current memory layout in a list and, on demand,
 * builds a panel of status controls for the selected container, one row per field element. Read,
 * Write and SetAccessLevel first ask the communication initialization proxy whether user action is
 * needed. If it is, the continuation runs behind a modal waiting form. If the node needs
 * initialization, the work waits for the proxy's done event. Each reply comes back through
 * DataChanged, which updates controls under a lock and counts finished controls against those
 * sent. When the counts match, it finalizes communication or reports the collected error, warning
 * and collision flags. Choosing the standard or custom memory bank file changes the layout, and
 * the layout change event rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CapabilitiesModule;
using CommLayer;
using CommLayer.InterfaceProxy;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureDiagnostics;
using FileHandler.MemoryMap;
using NetworkLayout;
using ZentevikStatusControl;
using LordeMex;
using PluginInterface;
using Strings = PluginInterface.Strings;
using Traceability;
using Utility;

// ReSharper disable LocalizableElement

namespace MultiOne.Forms
{
	[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
		Justification = "Controls are always disposed because of the dumping in the Controls collection of the layout panel, that has a dispose method.")]
	internal class DataContainerForm : ParentUserForm
	{
		/// <summary>
		/// Wraps _commManager; it is asked whether initialization is needed and then used to start,
		/// abort and finalize communication around each operation.
		/// </summary>
		private readonly CommInitializationProxy _commInitProxy;
		private readonly PreferencesManager _preferencesManager;
		private readonly PluginManager.PluginManager _pluginManager;
		private readonly ITraceabilityController _traceabilityController;
		/// <summary>
		/// Kept so AccessControlSetAccessLevel can detach the one-shot lambda attached in
		/// ContinueSet; it stays null until ContinueSet runs.
		/// </summary>
		private EventHandler<StatusEventArgs> _commInitializationDoneHandler;
		/// <summary>
		/// Replies processed in the current operation; DataChanged compares this with
		/// _statusControlCount to detect the end of a read or write.
		/// </summary>
		private int _numberOfControlsDone;
		/// <summary>
		/// Controls marked Processing in the current operation; when it is still zero after
		/// sending, nothing was sent and the done event fires at once.
		/// </summary>
		private int _statusControlCount;
		/// <summary>
		/// The three result flags are cleared by ResetLocalParameters and read by InvokeDoneEvent,
		/// where errors win over warnings and warnings win over collision.
		/// </summary>
		private bool _errors;
		private bool _collision;
		private bool _warnings;
		/// <summary>
		/// Containers of the current layout keyed by name; it is replaced whenever the layout
		/// changes.
		/// </summary>
		private Dictionary<string, DataContainer> _availableDataContainers = new Dictionary<string, DataContainer>();
		/// <summary>
		/// Field-to-controls map of the container on screen. The selection handler's TryGetValue
		/// sets it to null when the container has no built controls, so the checkbox methods test
		/// for null.
		/// </summary>
		private Dictionary<DcDataKey, IZentevikStatusControl[]> _selectedDc = new Dictionary<DcDataKey, IZentevikStatusControl[]>();
		/// <summary>
		/// Control maps per container name, filled lazily on first selection; HasMemoryBanks treats
		/// an empty map as having no memory banks.
		/// </summary>
		private readonly Dictionary<string, Dictionary<DcDataKey, IZentevikStatusControl[]>> _dataContainerControls = new Dictionary<string, Dictionary<DcDataKey, IZentevikStatusControl[]>>();
		/// <summary>
		/// One layout panel per built container, under the same name keys as
		/// _dataContainerControls.
		/// </summary>
		private readonly Dictionary<string, TableLayoutPanel> _dataContainerPanels = new Dictionary<string, TableLayoutPanel>();
		private readonly ToolTip _toolTip = new ToolTip();
		/// <summary>
		/// Serializes DataChanged so that the counting and control updates of concurrent callbacks
		/// do not interleave.
		/// </summary>
		private readonly object _lockObject = new object();
		/// <summary>
		/// Path shown in lblFileName, kept so the label can be compacted again when it is resized.
		/// </summary>
		private string _customMbFilePath;
		/// <summary>
		/// Set when UpdateRead/WriteCheckboxes finds an enabled control, so the resulting master
		/// checkbox change is not pushed back onto every control; the change handler or a user
		/// click clears it.
		/// </summary>
		private bool _skipCheckboxUpdates;
		/// <summary>
		/// Waiting form of the last ShowWaitingForm call; it stays referenced after disposal, so
		/// users check IsDisposed.
		/// </summary>
		private WaitingForm _waitingForm;

		internal DataContainerForm(FormData formData, ITraceabilityController traceabilityController, PluginManager.PluginManager pluginManager)
			: base(formData.DeviceLayer, formData.CommManager, formData.PreferencesManager.Preferences, formData.FocusDelegate, null)
		{
			// The proxy is created before InitializeComponent, and the layout subscription is made
			// before LoadDefaultMB, so any layout change raised by loading the default bank
			// already reaches NewMbMemoryLayoutChanged.
			_commInitProxy = new CommInitializationProxy(_commManager);
			_traceabilityController = traceabilityController;
			InitializeComponent();
			_preferencesManager = formData.PreferencesManager;
			_pluginManager = pluginManager;
			_devLayer.MemBankLoader.MemoryLayoutChanged += NewMbMemoryLayoutChanged;
			_devLayer.LoadDefaultMB();
			AccessControl.AddDefaultKeys();
		}

		/// <summary>
		/// Disables input and sets Reading before the user-action check, because CanAbortInitialize
		/// only offers abort while reading or writing.
		/// </summary>
		public override void Read()
		{
			CheckDisposedStatus();
			SwitchControlsForReadingAndWriting(false);
			var selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
			Status = ReadWriteStatus.Reading;
			// When user action is required, ContinueRead is handed to the modal waiting form;
			// otherwise it runs directly.
			if (_commInitProxy.InitializationRequiresUserAction(selectedNode, out var waitingFormHeaderText, out var waitingFormText))
			{
				ShowWaitingForm(() => { ContinueRead(selectedNode); }, waitingFormHeaderText, waitingFormText, CanAbortInitialize());
			}
			else
			{
				ContinueRead(selectedNode);
			}
		}

		/// <summary>
		/// Unlike Read and Write, this leaves Status and the input controls untouched, so the abort
		/// button appears only if an operation is already in progress.
		/// </summary>
		public override void SetAccessLevel(int accessLevelId)
		{
			CheckDisposedStatus();
			var selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
			if (_commInitProxy.InitializationRequiresUserAction(selectedNode, out string waitingFormHeaderText, out string waitingFormText))
			{
				ShowWaitingForm(() => ContinueSet(accessLevelId, selectedNode), waitingFormHeaderText, waitingFormText,
					CanAbortInitialize());
			}
			else
			{
				// No user action is needed, so it skips the initialization event and calls the
				// handler directly with a status argument built here.
				AccessControlSetAccessLevel(new StatusEventArgs(true, false), accessLevelId, selectedNode);
			}
		}

		/// <summary>
		/// All three must hold. The status must be Ok. The node must support memory banks and at
		/// least one container panel must exist. There must also be a real (non-virtual) selected
		/// device, or the virtual device properties must allow reading. Because &amp;&amp; binds
		/// tighter than ||, a virtual or missing device falls through to CanReadDataContainers.
		/// </summary>
		public override bool CanRead()
		{
			CheckDisposedStatus();
			var isStatusOk = Status == ReadWriteStatus.Ok;
			var hasMemoryBanks = HasMemoryBanks(_commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode);
			var hasDataContainerSupport = _devLayer.SelectedDevice != null && !_devLayer.SelectedDevice.IsVirtualDevice
				|| _commManager.GetCommunicationHandler(_preferences.SelectedProtocol).GetVirtualDeviceProperties().CanReadDataContainers;
			return isStatusOk && hasMemoryBanks && hasDataContainerSupport;
		}

		/// <summary>
		/// Same rule as CanRead, but the virtual device fallback uses CanWriteDataContainers.
		/// </summary>
		public override bool CanWrite()
		{
			CheckDisposedStatus();
			var isStatusOk = Status == ReadWriteStatus.Ok;
			var hasMemoryBanks = HasMemoryBanks(_commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode);
			var hasDataContainerSupport = _devLayer.SelectedDevice != null && !_devLayer.SelectedDevice.IsVirtualDevice
				|| _commManager.GetCommunicationHandler(_preferences.SelectedProtocol).GetVirtualDeviceProperties().CanWriteDataContainers;
			return isStatusOk && hasMemoryBanks && hasDataContainerSupport;
		}

		/// <summary>
		/// Status is set to Writing before the user-action check for the same reason as in Read.
		/// </summary>
		public override void Write()
		{
			CheckDisposedStatus();
			SwitchControlsForReadingAndWriting(false);
			Status = ReadWriteStatus.Writing;
			var selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
			if (_commInitProxy.InitializationRequiresUserAction(selectedNode, out string waitingFormHeaderText, out string waitingFormText))
			{
				ShowWaitingForm(() => { ContinueWrite(selectedNode); }, waitingFormHeaderText, waitingFormText,
					CanAbortInitialize());
			}
			else
			{
				ContinueWrite(selectedNode);
			}
		}

		/// <summary>
		/// On OK, the file is loaded first. Only if loading does not throw is the path stored in
		/// preferences and the custom radio checked. A cancelled dialog changes nothing, which
		/// SwitchMemoryBanks relies on to revert to the standard file. An InvalidOperationException
		/// shows the fixed incorrect-file message; any other exception shows its own message.
		/// </summary>
		public void LoadCustomMbFile()
		{
			CheckDisposedStatus();
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = @"XML files (*.xml)|*.xml";
				openFileDialog.RestoreDirectory = true;
				openFileDialog.DefaultExt = ".xml";
				openFileDialog.Multiselect = false;

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						LoadCustomMbFile(openFileDialog.FileName);
						_preferencesManager.Preferences.LastCustomMbFile = openFileDialog.FileName;
						_preferencesManager.SavePreferences();
						radCustom.Checked = true;
					}
					catch (InvalidOperationException)
					{
						Invoke(new Action(() =>
						{
							ZentevikMessageBox.Show(this, DataContainerFormStrings.ErrorIncorrectMemoryBankFile, DataContainerFormStrings.ErrorString,
								MessageBoxButtons.OK);
						}));
					}
					catch (Exception ex)
					{
						Invoke(new Action(() =>
						{
							ZentevikMessageBox.Show(this, ex.Message, DataContainerFormStrings.ErrorString, MessageBoxButtons.OK);
						}));
					}
				}
			}
		}

		/// <summary>
		/// Detaches from the memory bank loader so it no longer calls back into this disposed form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_toolTip.Dispose();
			if (_devLayer?.MemBankLoader != null)
			{
				_devLayer.MemBankLoader.MemoryLayoutChanged -= NewMbMemoryLayoutChanged;
			}
			base.Dispose(disposing);
		}

		private static byte[] RetrieveMbSubMbFromDataContainer(DataContainer container)
		{
			// Formats DC as four hex digits and parses that text into bytes; UpdateListBoxToolTip
			// only uses the result when it has exactly two bytes.
			Conversion.TryParseHexStringToByteArray(container.DC.ToString("X4"), out byte[] ret);
			return ret;
		}

		private void CheckDisposedStatus()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		/// <summary>
		/// The lambda is stored in a field so it can be detached after initialization. It is
		/// attached before InitializeCommunication so a done event raised during the call is not
		/// missed.
		/// </summary>
		private void ContinueSet(int id, NetworkNode selectedNode)
		{
			_commInitializationDoneHandler = (sender, args) => { AccessControlSetAccessLevel(args, id, selectedNode); };
			_commInitProxy.CommInitializationDone += _commInitializationDoneHandler;
			_commInitProxy.InitializeCommunication(selectedNode, ReadWriteStatus.Ok, true);
		}

		/// <summary>
		/// Detaches the one-shot init handler. On success it attaches AccessLevelSet before calling
		/// SetAccessLevel for the same reason. On failure it marks an error and finishes the
		/// operation.
		/// </summary>
		private void AccessControlSetAccessLevel(StatusEventArgs eventArgs, int accessLevelId, NetworkNode node)
		{
			if (_commInitializationDoneHandler != null)
			{
				_commInitProxy.CommInitializationDone -= _commInitializationDoneHandler;
			}
			if (eventArgs.Result)
			{
				AccessControl.AccessLevelSet += AccessLevelSet;
				AccessControl.SetAccessLevel(accessLevelId, node);
			}
			else
			{
				_errors = true;
				InvokeDoneEvent();
			}
		}

		/// <summary>
		/// One-shot handler. It finalizes communication only for nodes that need initialization,
		/// then raises the done event without waiting for a finalization event.
		/// </summary>
		private void AccessLevelSet(object sender, AccessLevelSetEventArgs e)
		{
			AccessControl.AccessLevelSet -= AccessLevelSet;
			if (_commInitProxy.InitializationRequired(e.NetworkNode))
			{
				_commInitProxy.FinalizeCommunication(e.NetworkNode);
			}
			InvokeDoneEvent();
		}

		/// <summary>
		/// When the node needs initialization, the read continues from
		/// CommInitProxyOnCommInitializationDone (Status is Reading); otherwise the controls are
		/// read at once.
		/// </summary>
		private void ContinueRead(NetworkNode selectedNode)
		{
			if (_commInitProxy.InitializationRequired(selectedNode))
			{
				_commInitProxy.CommInitializationDone += CommInitProxyOnCommInitializationDone;
				_commInitProxy.InitializeCommunication(selectedNode, ReadWriteStatus.Ok, true);
			}
			else
			{
				ReadControls();
			}
		}

		/// <summary>
		/// Disabled at the start of every read or write and re-enabled by InvokeDoneEvent, so
		/// selection, file choice and checkboxes cannot change mid-operation.
		/// </summary>
		private void SwitchControlsForReadingAndWriting(bool enabled)
		{
			DCListBox.Enabled = enabled;
			pnlSelectMbFile.Enabled = enabled;
			chkRead.Enabled = enabled;
			chkWrite.Enabled = enabled;
			dcPanel.Enabled = enabled;
		}

		/// <summary>
		/// Same as ContinueRead; the shared done handler uses Status (Writing) to route to
		/// StartTraceabilitySession.
		/// </summary>
		private void ContinueWrite(NetworkNode selectedNode)
		{
			if (_commInitProxy.InitializationRequired(selectedNode))
			{
				_commInitProxy.CommInitializationDone += CommInitProxyOnCommInitializationDone;
				_commInitProxy.InitializeCommunication(selectedNode, ReadWriteStatus.Ok, true);
			}
			else
			{
				StartTraceabilitySession();
			}
		}

		/// <summary>
		/// A traceability session is started only when some control of the shown container has
		/// writing enabled, and writing then waits for SessionStarted. With nothing to write,
		/// WriteControls runs directly and finishes at once.
		/// </summary>
		private void StartTraceabilitySession()
		{
			var sessionStarted = false;
			foreach (KeyValuePair<DcDataKey, IZentevikStatusControl[]> pair in _selectedDc)
			{
				if (pair.Value.Any(control => control.WriteEnabled))
				{
					sessionStarted = true;
				}
			}
			if (sessionStarted)
			{
				_traceabilityController.SessionStarted += TraceabilityControllerSessionStarted;
				_traceabilityController.StartSession(_devLayer.SelectedDevice, TraceabilityProgrammerType.MemoryBank, false);
			}
			else
			{
				WriteControls();
			}
		}

		/// <summary>
		/// One-shot: it detaches before writing so a later session does not trigger a second write.
		/// </summary>
		private void TraceabilityControllerSessionStarted(object sender, EventArgs eventArgs)
		{
			_traceabilityController.SessionStarted -= TraceabilityControllerSessionStarted;
			WriteControls();
		}

		/// <summary>
		/// Abort is offered only while reading or writing, and only if no device is selected or the
		/// proxy supports aborting for the selected device's node.
		/// </summary>
		private bool CanAbortInitialize()
		{
			var isReadOrWriteInProgress = Status == ReadWriteStatus.Reading || Status == ReadWriteStatus.Writing;
			var isAbortInitializeEnabled = _devLayer.SelectedDevice == null || _commInitProxy.AbortInitializationSupported(_devLayer.SelectedDevice.Node);
			return isReadOrWriteInProgress && isAbortInitializeEnabled;
		}

		/// <summary>
		/// The action goes to WaitingForm and the form is shown modally over this form. The using
		/// block disposes it when ShowDialog returns, while _waitingForm keeps the reference.
		/// </summary>
		private void ShowWaitingForm(Action actionHandler, string header, string text, bool showAbortButton)
		{
			using (_waitingForm = new WaitingForm(actionHandler))
			{
				_waitingForm.HeaderText = header;
				_waitingForm.CustomTextLine1 = text;
				_waitingForm.ShowAbortButton(showAbortButton);
				if (showAbortButton)
				{
					_waitingForm.AbortButtonClicked += WaitingFormAbortButtonClicked;
				}
				_waitingForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// One-shot: it detaches and aborts initialization for the current communication type.
		/// </summary>
		private void WaitingFormAbortButtonClicked(object sender, EventArgs e)
		{
			_waitingForm.AbortButtonClicked -= WaitingFormAbortButtonClicked;
			_commInitProxy.AbortInitialization(_commManager.CurrentCommType);
		}

		/// <summary>
		/// Both updates go through Threading.ExecuteAction with this form, as every UI change from
		/// callbacks here does. The status labels update before the list is rebuilt.
		/// </summary>
		private void NewMbMemoryLayoutChanged(object sender, EventArgs e)
		{
			Threading.ExecuteAction(SetStatusMessages, this);
			Threading.ExecuteAction(InitDataContainers, this);
		}

		/// <summary>
		/// Disposes the old panels and controls, then lists the new layout's containers. Containers
		/// with DC 0x2c00 or 0x2b00 are listed only when the plugin found under Strings.ProPlugin
		/// is loaded. An empty list gets a placeholder entry whose name is not a known container,
		/// so selecting it builds nothing. Selecting index 0 builds and shows the first entry's
		/// panel through DcListBoxSelectedIndexChanged.
		/// </summary>
		private void InitDataContainers()
		{
			RemoveOldMemoryBankControls();
			_availableDataContainers = _devLayer.MemBankLoader.MemoryLayout.GetDataContainers();

			IMultiOnePlugin proPlugin = _pluginManager.GetPlugin(Strings.ProPlugin);

			List<DataContainer> containers = new List<DataContainer>();
			foreach (DataContainer container in _availableDataContainers.Values)
			{
				if (container.DC == 0x2c00 || container.DC == 0x2b00)
				{
					if (proPlugin != null && proPlugin.IsLoaded)
					{
						containers.Add(container);
					}
				}
				else
				{
					containers.Add(container);
				}
			}
			AddItemsToListBox(containers);
			if (DCListBox.Items.Count == 0)
			{
				var invalidContainer = new DataContainer { Name = DataContainerFormStrings.NoMbFilePresentText };
				AddItemToListBox(invalidContainer);
			}
			DCListBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Takes the panel off screen first, then disposes every panel and every status control. It
		/// clears both maps so the next selection rebuilds lazily.
		/// </summary>
		private void RemoveOldMemoryBankControls()
		{
			dcPanel.Controls.Clear();
			foreach (TableLayoutPanel container in _dataContainerPanels.Values)
			{
				container.Dispose();
			}
			_dataContainerPanels.Clear();
			foreach (var entry in _dataContainerControls)
			{
				foreach (var control in entry.Value.Values.ToList().SelectMany(c => c))
				{
					((IDisposable)control).Dispose();
				}
			}
			_dataContainerControls.Clear();
		}

		/// <summary>
		/// Builds the controls of one container and files them under its name. A field with a value
		/// list and a positive Count gets Count controls (Count 3 gives three rows); any other
		/// field gets one control covering all its elements. Keys use the layout root as node; the
		/// send methods replace it with the selected node.
		/// </summary>
		private void CreateDataContainerPanel(DataContainer container)
		{
			TableLayoutPanel panel = CreatePanelForDataContainer(container.Name);
			panel.SuspendLayout();

			Dictionary<DcDataKey, IZentevikStatusControl[]> controls = new Dictionary<DcDataKey, IZentevikStatusControl[]>();
			NetworkNode root = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).Root;

			foreach (DataContainerItem field in container.DCItems.Values)
			{
				List<IZentevikStatusControl> statusControls = new List<IZentevikStatusControl>();
				if (field.ValueList.Count > 0 && field.Count > 0)
				{
					for (int i = 0; i < field.Count; i++)
					{
						IZentevikStatusControl statusControl = CreateStatusControl(field);
						if (field.ValueList.Count > 0)
						{
							var list = field.ValueList.Select(e => new KeyValuePair<int, string>(Convert.ToInt32(e.SValue), e.SText)).ToList();
							try
							{
								// The try covers only the dictionary build, which throws when two
								// list entries share a value; the control is still added without
								// enum items.
								statusControl.EnumItems = list.ToDictionary(x => x.Key, x => x.Value);
							}
							catch (Exception)
							{
								ZentevikMessageBox.Show(this, DataContainerFormStrings.ErrorIncorrectItemInDataContainerValueList);
							}
						}
						statusControls.Add(statusControl);
						AddControlToPanel(panel, statusControl, field);
					}
				}
				else
				{
					IZentevikStatusControl statusControl = CreateStatusControl(field);
					if (field.ValueList.Count > 0)
					{
						var list = field.ValueList.Select(e => new KeyValuePair<int, string>(Convert.ToInt32(e.SValue), e.SText)).ToList();
						try
						{
							statusControl.EnumItems = list.ToDictionary(x => x.Key, x => x.Value);
						}
						catch (Exception)
						{
							Threading.ExecuteAction(
								() => { ZentevikMessageBox.Show(this, DataContainerFormStrings.ErrorIncorrectItemInDataContainerValueList); }, this);
						}
					}

					statusControls.Add(statusControl);
					AddControlToPanel(panel, statusControl, field);
				}
				var dataContainerKey = new DcDataKey
				{
					Node = root,
					DataContainer = container.Name,
					Field = field.Identifier
				};
				// On a duplicate field identifier the first key wins and a message is shown; the
				// later field's controls stay on the panel but are not in the map, so they are
				// never read or written.
				if (!controls.ContainsKey(dataContainerKey))
				{
					controls.Add(dataContainerKey, statusControls.ToArray());
				}
				else
				{
					Threading.ExecuteAction(() =>
					{
						ZentevikMessageBox.Show(this, string.Format(DataContainerFormStrings.ErrorDuplicateFielsInDataContainer, container.Name));
					}, this);
				}
			}

			panel.ResumeLayout();

			_dataContainerControls.Add(container.Name, controls);
		}

		/// <summary>
		/// The panel is registered under the container name as soon as it is created. AutoSize with
		/// GrowAndShrink and top docking let its height follow its rows.
		/// </summary>
		private TableLayoutPanel CreatePanelForDataContainer(string name)
		{
			var p = new TableLayoutPanel
			{
				Dock = DockStyle.Top,
				Visible = true,
				AutoSize = true,
				AutoSizeMode = AutoSizeMode.GrowAndShrink,
				Margin = new Padding(0),
				AutoScroll = false
			};
			_dataContainerPanels.Add(name, p);
			return p;
		}

		private void AddItemToListBox(DataContainer container)
		{
			var containers = new List<DataContainer> { container };
			AddItemsToListBox(containers);
		}

		private void AddItemsToListBox(IEnumerable<DataContainer> containers)
		{
			// Each item is a pair whose key is the label, or the name when the label is empty, and
			// whose value is the name. The selection handler reads Value as the container key, so
			// ("", "X") becomes ("X", "X").
			DCListBox.DataSource = containers.Select(c => new KeyValuePair<string, string>((c.Label != string.Empty) ? c.Label : c.Name, c.Name)).ToList();
			DCListBox.ValueMember = "Key";
		}

		private IZentevikStatusControl CreateStatusControl(DataContainerItem entry)
		{
			IZentevikStatusControl statusControl = InitializeStatusControl(entry);
			InitializeStatusControlToolTip(entry, statusControl);
			((Control)statusControl).Dock = DockStyle.Fill;
			// Each control's own checkbox changes recompute the master Read and Write checkboxes.
			statusControl.ReadCheckBoxCheckedChanged += ReadCheckboxChanged;
			statusControl.WriteCheckBoxCheckedChanged += WriteCheckboxChanged;
			return statusControl;
		}

		private IZentevikStatusControl InitializeStatusControl(DataContainerItem entry)
		{
			IZentevikStatusControl statusControl;
			// Read-only fields get a label; writable fields with a value list get a combo box;
			// other writable fields get a text box.
			if (entry.Access == AccessType.Read)
			{
				statusControl = new ZentevikStatusLabel();
			}
			else if (entry.ValueList.Count > 0)
			{
				statusControl = new ZentevikStatusComboBox();
			}
			else
			{
				statusControl = new ZentevikStatusTextBox();
			}

			((Control)statusControl).SuspendLayout();
			statusControl.NumberOfBytes = entry.Size;
			statusControl.Count = entry.Count;
			statusControl.LabelText = entry.AddresName;
			statusControl.ShowCheckBox = true;
			statusControl.ShowLabel = true;
			statusControl.ShowUnitLabel = true;
			statusControl.LabelWidth = 240;
			statusControl.UnitLabelWidth = 80;
			statusControl.MinimumControlSize = new Size(454, 36);
			statusControl.UnitLabelText = entry.Unit;
			statusControl.Style = ZentevikStatusBaseControl.DisplayStyle.Both;

			// Without a given Max, the limit is the largest unsigned value of Size bytes: Size 2
			// gives 2^16-1 = 65535. Min defaults to 0.
			statusControl.MaxValue = entry.Max ?? Math.Pow(2, entry.Size * 8) - 1;
			statusControl.MinValue = entry.Min ?? 0;
			statusControl.ConversionOffset = (int)entry.ConversionOffset;
			statusControl.Count = entry.Count;

			// Starts with zero bytes sized for all elements, for example Size 2 and Count 3 give 6
			// bytes.
			statusControl.Value = new byte[entry.Size * entry.Count];
			((Control)statusControl).ResumeLayout();
			return statusControl;
		}

		/// <summary>
		/// Builds text like Description(offset/type, min/max, factor, offset). Min/max appears only
		/// when both are set and differ; factor and offset appear only when nonzero.
		/// </summary>
		private void InitializeStatusControlToolTip(DataContainerItem entry, IZentevikStatusControl statusControl)
		{
			var toolTip = entry.Description;
			toolTip += "(";
			List<string> infoParts = new List<string>
			{
				string.Format(DataContainerFormStrings.OffsetTypeTooltipString, entry.Addr, entry.Type)
			};
			if (entry.Max.HasValue && entry.Min.HasValue)
			{
				var max = entry.Max.Value;
				var min = entry.Min.Value;
				if (Math.Abs(max - min) > 0)
				{
					infoParts.Add(string.Format(DataContainerFormStrings.MinMaxTooltipString, entry.Min, entry.Max));
				}
			}
			if (entry.ConversionFactor > 0 || entry.ConversionFactor < 0)
			{
				infoParts.Add(string.Format(DataContainerFormStrings.ConversionFactorTooltipString, entry.ConversionFactor));
			}
			if (entry.ConversionOffset > 0 || entry.ConversionOffset < 0)
			{
				infoParts.Add(string.Format(DataContainerFormStrings.ConversionOffsetTooltipString, entry.ConversionOffset));
			}
			toolTip += string.Join(", ", infoParts.ToArray());
			toolTip += ")";

			statusControl.ToolTipText = toolTip;
			// A zero factor is not assigned, so the control keeps its own default factor.
			if (entry.ConversionFactor > 0 || entry.ConversionFactor < 0)
			{
				statusControl.ConversionFactor = entry.ConversionFactor;
			}
		}

		private void AddControlToPanel(TableLayoutPanel panel, IZentevikStatusControl statusControl, DataContainerItem field)
		{
			// Text boxes for fields with more than 7 elements become multiline; every control gets
			// its own auto-sized row.
			if (field.Count > 7 && statusControl is ZentevikStatusTextBox textBox)
			{
				textBox.IsMultiLine = true;
			}
			panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			panel.Controls.Add((Control)statusControl);
		}

		private void SetStatusMessages()
		{
			var memBankLoader = _devLayer.MemBankLoader;
			// Database and FileSys sources map to their own status text; any other source shows
			// the unknown-file text.
			var status = (memBankLoader.PreferredMemoryBankSource == MbFileSource.Database)
				? DataContainerFormStrings.StatusMbFileFromDataBase
				: ((memBankLoader.PreferredMemoryBankSource == MbFileSource.FileSys)
					? DataContainerFormStrings.StatusDefaultMB0
					: DataContainerFormStrings.StatusUnknownMbFile);

			lblStatus.Text = status;
			// With no custom file, the literal "none loaded" is shown and stored, so resizing
			// keeps showing it.
			_customMbFilePath = string.IsNullOrEmpty(memBankLoader.CustomMemoryBankFileName) ? "none loaded" : memBankLoader.CustomMemoryBankFileName;
			lblFileName.Text = GetCompactedFilePathString(_customMbFilePath, lblFileName.Size.Width, lblFileName.Font);
		}

		private void DcListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (DCListBox.SelectedItem != null)
			{
				var selectedItem = (KeyValuePair<string, string>)DCListBox.SelectedItem;
				var selectedDataContainer = selectedItem.Value;
				// The panel is built on first selection, and only for names in the current layout,
				// so the placeholder entry builds nothing.
				if (!_dataContainerControls.ContainsKey(selectedDataContainer) && _availableDataContainers.ContainsKey(selectedDataContainer))
				{
					CreateDataContainerPanel(_availableDataContainers[selectedDataContainer]);
					UpdateListBoxToolTip(_availableDataContainers[selectedDataContainer]);
				}
				// TryGetValue always assigns _selectedDc, setting it to null when the container
				// has no controls. The panel swap happens only when a panel exists for that name.
				if (_dataContainerControls.TryGetValue(selectedDataContainer, out _selectedDc) && _dataContainerPanels.Count > 0 && _dataContainerPanels.ContainsKey(selectedDataContainer))
				{
					dcPanel.SuspendLayout();
					UpdateListBoxToolTip(_availableDataContainers[selectedDataContainer]);
					TableLayoutPanel panel = _dataContainerPanels[selectedDataContainer];
					panel.Click += TableLayoutPanelClick;
					panel.Visible = true;
					// dcPanel holds at most one container panel; the old one loses its click
					// handler and is removed before the new one is added.
					if (dcPanel.Controls.Count > 0)
					{
						dcPanel.Controls[0].Click -= TableLayoutPanelClick;
						dcPanel.Controls.Remove(dcPanel.Controls[0]);
					}
					dcPanel.Controls.Add(panel);
					dcPanel.ResumeLayout();
				}
			}
			// Re-syncs the master checkboxes with the newly shown container.
			UpdateReadCheckboxes();
			UpdateWriteCheckboxes();
		}

		private void UpdateListBoxToolTip(DataContainer container)
		{
			_toolTip.RemoveAll();
			byte[] memoryBankId = RetrieveMbSubMbFromDataContainer(container); //Retrieve the mb + submb
			var memoryBankLabel = container.DC.ToString(CultureInfo.InvariantCulture);

			// With two bytes the label is both bytes in decimal joined by a dash, so bytes 0x12
			// and 0x03 give "18-3"; otherwise it is the decimal DC.
			if (memoryBankId.Length == 2)
			{
				memoryBankLabel = Convert.ToInt32(memoryBankId[0]) + @"-" + Convert.ToInt32(memoryBankId[1]);
			}

			var tooltip = @"MemoryBankID: " + memoryBankLabel + Environment.NewLine;
			tooltip += @"Name: " + container.Name + Environment.NewLine;
			tooltip += @"Type: " + container.DCType + Environment.NewLine;
			tooltip += @"Description: " + container.DCDescription;
			_toolTip.SetToolTip(DCListBox, tooltip);
		}

		/// <summary>
		/// Clicking empty space in a container panel gives focus to the panel shown in dcPanel.
		/// </summary>
		private void TableLayoutPanelClick(object sender, EventArgs e)
		{
			if (dcPanel.Controls.Count > 0)
			{
				dcPanel.Controls[0].Focus();
			}
		}

		/// <summary>
		/// Needs a node that supports memory banks and at least one built container; containers are
		/// built lazily, so this is false before anything has been selected.
		/// </summary>
		private bool HasMemoryBanks(NetworkNode node)
		{
			return node != null && node.SupportsMemoryBanks && _dataContainerControls.Any();
		}

		/// <summary>
		/// Must run before each read or write so the counters and flags from the previous operation
		/// do not leak into the next one.
		/// </summary>
		private void ResetLocalParameters()
		{
			_numberOfControlsDone = 0;
			_statusControlCount = 0;
			_errors = false;
			_collision = false;
			_warnings = false;
		}

		/// <summary>
		/// For each field, every read-enabled control is marked Processing and counted, and one
		/// read request is sent per field. With 3 controls of which 2 are enabled, the count rises
		/// by 2 and one request goes out. TrackStart and TrackStopCounting bracket the requests on
		/// the current communication layer.
		/// </summary>
		private void ReadControls()
		{
			ResetLocalParameters();
			NetworkNode selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;

			_commManager.GetCurrentCommunicationLayer.TrackStart();
			foreach (KeyValuePair<DcDataKey, IZentevikStatusControl[]> pair in _selectedDc)
			{
				DcDataKey fullKey = pair.Key;
				IZentevikStatusControl[] controls = pair.Value;

				bool generateReadMessage = false;
				foreach (IZentevikStatusControl control in controls)
				{
					if (control.ReadEnabled)
					{
						generateReadMessage = true;

						_statusControlCount += 1;
						Threading.ExecuteAction(() =>
						{
							control.State = ZentevikStatusBaseControl.ControlState.Processing;
						}, this);
					}
				}
				if (generateReadMessage)
				{
					fullKey.Node = selectedNode;
					_devLayer.MemBankLoader.DataContainerRead(fullKey.Node, fullKey.DataContainer, fullKey.Field, DataChanged, null);
				}
			}
			_commManager.GetCurrentCommunicationLayer.TrackStopCounting();

			if (_statusControlCount == 0)
			{
				InvokeDoneEvent();
			}
		}

		/// <summary>
		/// Validates all fields first so IsValueCorrectToWrite reflects the current input. For each
		/// field, the values of enabled, valid controls are joined in order into one payload. With
		/// three 2-byte controls where the first and third are valid, a 4-byte payload is sent and
		/// the count rises by 2.
		/// </summary>
		private void WriteControls()
		{
			ValidateAllFields();

			ResetLocalParameters();
			NetworkNode selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;

			List<IZentevikStatusControl> controlsInvalidValue = new List<IZentevikStatusControl>();

			_commManager.GetCurrentCommunicationLayer.TrackStart();
			foreach (KeyValuePair<DcDataKey, IZentevikStatusControl[]> pair in _selectedDc)
			{
				DcDataKey fullKey = pair.Key;
				IZentevikStatusControl[] controls = pair.Value;

				bool generateWriteMessage = false;
				byte[] data = new byte[0];
				foreach (IZentevikStatusControl control in controls)
				{
					if (control.WriteEnabled && control.IsValueCorrectToWrite())
					{
						generateWriteMessage = true;

						_statusControlCount += 1;
						Threading.ExecuteAction(() =>
						{
							control.State = ZentevikStatusBaseControl.ControlState.Processing;
						}, this);

						Threading.ExecuteAction(() =>
						{
							data = data.Concat(control.Value).ToArray();
						}, this);
					}
					else if (control.WriteEnabled)
					{
						// Check the controls that are skipped to write because of invalid values
						controlsInvalidValue.Add(control);
					}
				}
				if (generateWriteMessage)
				{
					fullKey.Node = selectedNode;
					_devLayer.MemBankLoader.DataContainerWrite(fullKey.Node, fullKey.DataContainer, fullKey.Field, data, DataChanged);
				}
			}
			_commManager.GetCurrentCommunicationLayer.TrackStopCounting();

			if (_statusControlCount == 0)
			{
				InvokeDoneEvent();
			}

			// Only on Write display the message when controls are ignored
			if (controlsInvalidValue.Any())
			{
				StringBuilder listOfNamesOfSkippedControls = new StringBuilder("\n");
				foreach (IZentevikStatusControl control in controlsInvalidValue)
				{
					listOfNamesOfSkippedControls.Append("- " + control.LabelText + "\n");
					control.State = ZentevikStatusBaseControl.ControlState.Timeout;
				}

				Threading.ExecuteAction(() =>
				{
					ZentevikMessageBox.Show(this, string.Format(DataContainerFormStrings.SkippedToWriteControls, listOfNamesOfSkippedControls), DataContainerFormStrings.ValueError);
				}, this);
				_warnings = true;
			}
		}

		/// <summary>
		/// Each validation runs through Threading.ExecuteAction with this form, like the other
		/// control updates.
		/// </summary>
		private void ValidateAllFields()
		{
			foreach (KeyValuePair<DcDataKey, IZentevikStatusControl[]> pair in _selectedDc)
			{
				IZentevikStatusControl[] controls = pair.Value;
				foreach (IZentevikStatusControl control in controls)
				{
					Threading.ExecuteAction(() =>
					{
						control.ValidateValues();
					}, this);

				}
			}
		}

		private void DataChanged(object sender, DataChangedEventArgs eventArgs)
		{
			var message = eventArgs.CommunicationMessage;
			// The message's DC and address are mapped back through the memory layout to a
			// container name and field identifier to find the controls.
			var fullKey = new DcDataKey()
			{
				Node = message.Node,
				DataContainer = _devLayer.MemBankLoader.MemoryLayout.GetItem(message.DC, message.Addr).DCName,
				Field = _devLayer.MemBankLoader.MemoryLayout.GetItem(message.DC, message.Addr).Identifier
			};

			// Stop the auto read timer if error occurs
			if (message.Result == Result.Error)
			{
				StopAutoReadTimer();
			}
			lock (_lockObject)
			{
				var isKeyNotFound = false;
				IZentevikStatusControl[] controls = null;
				try
				{
					controls = _selectedDc[fullKey];
				}
				catch (KeyNotFoundException)
				{
					{
						var errorMessage = string.Format(DataContainerFormStrings.ErrorUnexpectedDataReceived, fullKey.DataContainer, fullKey.Field);
						Threading.ExecuteAction(() =>
						{
							ZentevikMessageBox.Show(this, errorMessage, DataContainerFormStrings.ErrorString);
						}, this);
					}

					_numberOfControlsDone++;
					isKeyNotFound = true;
				}
				if (!isKeyNotFound && controls.Length != 0)
				{
					UpdateControls(controls, message);
				}

				// When every sent control has been answered, communication is finalized for nodes
				// that need it, and the done event then comes from
				// CommInitProxyOnCommFinalizationDone; otherwise done is raised directly.
				if (_numberOfControlsDone == _statusControlCount)
				{
					NetworkNode selectedNode = _commManager.GetNetworkLayout(_preferences.SelectedProtocol).SelectedNode;
					if (_commInitProxy.InitializationRequired(selectedNode))
					{
						_commInitProxy.CommFinalizationDone += CommInitProxyOnCommFinalizationDone;
						_commInitProxy.FinalizeCommunication(selectedNode);
					}
					else
					{
						InvokeDoneEvent();
					}
				}
			}
		}

		private void UpdateControls(IZentevikStatusControl[] controls, CommunicationMessage message)
		{
			// The reply is split evenly with integer division: 6 bytes over 3 controls give 2
			// bytes each at offsets 0, 2 and 4, while 7 bytes would still give 2 each and leave
			// the last byte unused.
			int numberOfBytesPerControl = message.Data.Length / controls.Length;
			int startPos = 0;

			byte[] returnedData = new byte[numberOfBytesPerControl];

			foreach (IZentevikStatusControl control in controls)
			{
				// Only controls enabled for the current operation take their slice and count as
				// done; the offset still advances past disabled ones so the slices stay aligned.
				if ((Status == ReadWriteStatus.Reading && control.ReadEnabled) || (Status == ReadWriteStatus.Writing && control.WriteEnabled))
				{
					_numberOfControlsDone++;
					Array.Copy(message.Data, startPos, returnedData, 0, numberOfBytesPerControl);
					control.Value = returnedData;

					UpdateControlState(control, message.Result);
				}
				startPos += numberOfBytesPerControl;
			}
		}

		/// <summary>
		/// Error and AckTimeout set Timeout and errors; MultipleDVTError sets Timeout and
		/// collision; UnsupportedCommand sets Unsupported and warnings; every other result counts
		/// as Ok.
		/// </summary>
		private void UpdateControlState(IZentevikStatusControl control, Result result)
		{
			switch (result)
			{
				case Result.Error:
				case Result.AckTimeout:
					control.State = ZentevikStatusBaseControl.ControlState.Timeout;
					_errors = true;
					break;
				case Result.MultipleDVTError:
					control.State = ZentevikStatusBaseControl.ControlState.Timeout;
					_collision = true;
					break;
				case Result.UnsupportedCommand:
					control.State = ZentevikStatusBaseControl.ControlState.Unsupported;
					_warnings = true;
					break;
				default:
					control.State = ZentevikStatusBaseControl.ControlState.Ok;
					break;
			}
		}

		/// <summary>
		/// Stops the waiting form and returns Status to Ok. It then reports one result, in the
		/// order errors, warnings, collision, success. Errors also show a connection dialog and
		/// stop the auto-read timer. Finally, the input controls are enabled again.
		/// </summary>
		private void InvokeDoneEvent()
		{
			StopWaitingForm();
			Status = ReadWriteStatus.Ok;

			if (_errors)
			{
				Threading.ExecuteAction(() => { ZentevikMessageBox.Show(this, DataContainerFormStrings.InfoCheckConnectionSettings, DataContainerFormStrings.InfoCommunicationFailed); }, this);
				InvokeCommunicationStatusEvent(DataContainerFormStrings.InfoCommunicationFailed, ComResult.Failed);
				StopAutoReadTimer();
			}
			else if (_warnings)
			{
				InvokeCommunicationStatusEvent(DataContainerFormStrings.InfoSomeWarnings, ComResult.Warning);
			}
			else if (_collision)
			{
				InvokeCommunicationStatusEvent(DataContainerFormStrings.InfoMultipleDevices, ComResult.Failed);
			}
			else
			{
				InvokeCommunicationStatusEvent(DataContainerFormStrings.InfoStatusOk, ComResult.Succes);
			}

			Threading.ExecuteAction(() =>
			{
				SwitchControlsForReadingAndWriting(true);
			}, this);
		}

		/// <summary>
		/// The form may already be closed and disposed by its using block, so Stop is only called
		/// on a live form.
		/// </summary>
		private void StopWaitingForm()
		{
			if (_waitingForm != null && !_waitingForm.IsDisposed)
			{
				_waitingForm.Stop();
			}
		}

		private void ReadCheckboxChanged(object sender, EventArgs e)
		{
			UpdateReadCheckboxes();
		}

		private void WriteCheckboxChanged(object sender, EventArgs e)
		{
			UpdateWriteCheckboxes();
		}

		/// <summary>
		/// The master Read box is checked when any control of the shown container has reading
		/// enabled; the skip flag stops that change from being pushed back to the controls.
		/// </summary>
		private void UpdateReadCheckboxes()
		{
			if (_selectedDc == null) { return; }
			var read = false;
			foreach (KeyValuePair<DcDataKey, IZentevikStatusControl[]> pair in _selectedDc)
			{
				if (pair.Value.Any(control => control.ReadEnabled))
				{
					read = true;
					_skipCheckboxUpdates = true;
				}
			}
			chkRead.Checked = read;
		}

		/// <summary>
		/// Same as UpdateReadCheckboxes, for the write checkboxes.
		/// </summary>
		private void UpdateWriteCheckboxes()
		{
			if (_selectedDc == null) { return; }
			var write = false;
			foreach (KeyValuePair<DcDataKey, IZentevikStatusControl[]> pair in _selectedDc)
			{
				if (pair.Value.Any(control => control.WriteEnabled))
				{
					write = true;
					_skipCheckboxUpdates = true;
				}
			}
			chkWrite.Checked = write;
		}

		/// <summary>
		/// Copies the master state onto every control of the shown container. Each control's
		/// handler is detached during the assignment so the master is not recomputed mid-loop. The
		/// skip flag is always cleared afterwards.
		/// </summary>
		private void ChkReadCheckChangedEvent(object sender, EventArgs e)
		{
			if (!_skipCheckboxUpdates && _selectedDc != null)
			{
				foreach (var pair in _selectedDc.Values)
				{
					foreach (var control in pair)
					{
						control.ReadCheckBoxCheckedChanged -= ReadCheckboxChanged;
						control.ReadEnabled = chkRead.Checked;
						control.ReadCheckBoxCheckedChanged += ReadCheckboxChanged;
					}
				}
			}
			_skipCheckboxUpdates = false;
		}

		/// <summary>
		/// Same as ChkReadCheckChangedEvent, for write enablement.
		/// </summary>
		private void ChkWriteCheckChangedEvent(object sender, EventArgs e)
		{
			if (!_skipCheckboxUpdates && _selectedDc != null)
			{
				foreach (var pair in _selectedDc.Values)
				{
					foreach (var control in pair)
					{
						control.WriteCheckBoxCheckedChanged -= WriteCheckboxChanged;
						control.WriteEnabled = chkWrite.Checked;
						control.WriteCheckBoxCheckedChanged += WriteCheckboxChanged;
					}
				}
			}
			_skipCheckboxUpdates = false;
		}

		/// <summary>
		/// A real click clears any skip flag left by a sync, so the change that follows is applied
		/// to all controls.
		/// </summary>
		private void ChkReadOrWriteClick(object sender, EventArgs e)
		{
			_skipCheckboxUpdates = false;
		}

		/// <summary>
		/// Reacts only when this radio becomes checked, so one toggle causes one switch.
		/// </summary>
		private void RadCustomCheckedChanged(object sender, EventArgs e)
		{
			if (radCustom.Checked)
			{
				SwitchMemoryBanks();
			}
		}

		private void RadStandardCheckedChanged(object sender, EventArgs e)
		{
			if (radStandard.Checked)
			{
				SwitchMemoryBanks();
			}
		}

		/// <summary>
		/// Choosing custom without a loaded file opens the file dialog. If still no file is loaded,
		/// it reverts to standard with both handlers detached so the revert does not re-enter here,
		/// saves the preference as not custom and returns. Otherwise it saves the choice and
		/// selects the matching layout.
		/// </summary>
		private void SwitchMemoryBanks()
		{
			if (radCustom.Checked && string.IsNullOrEmpty(_devLayer.MemBankLoader.CustomMemoryBankFileName))
			{
				LoadCustomMbFile();
				if (string.IsNullOrEmpty(_devLayer.MemBankLoader.CustomMemoryBankFileName))
				{
					radStandard.CheckedChanged -= RadStandardCheckedChanged;
					radCustom.CheckedChanged -= RadCustomCheckedChanged;
					radStandard.Checked = true;
					radStandard.Focus();
					radStandard.CheckedChanged += RadStandardCheckedChanged;
					radCustom.CheckedChanged += RadCustomCheckedChanged;
					_preferencesManager.Preferences.UseCustomMbFile = radCustom.Checked;
					_preferencesManager.SavePreferences();
					return;
				}
			}
			_preferencesManager.Preferences.UseCustomMbFile = radCustom.Checked;
			_preferencesManager.SavePreferences();
			_devLayer.MemBankLoader.CurrentMemoryLayout = radStandard.Checked ? MemoryLayoutSwitch.Standard : MemoryLayoutSwitch.Custom;
			UpdateReadCheckboxes();
			UpdateWriteCheckboxes();
		}

		/// <summary>
		/// Setting Checked on both radios fires their CheckedChanged handlers, so the checked one
		/// runs SwitchMemoryBanks.
		/// </summary>
		private void SetCustomMemoryBankUsage(bool custom)
		{
			radStandard.Checked = !custom;
			radCustom.Checked = custom;
		}

		private void LoadCustomMbFile(string file)
		{
			_devLayer.MemBankLoader.LoadMbFileAsCustom(file, false);
		}

		private void BtnBrowseClick(object sender, EventArgs e)
		{
			LoadCustomMbFile();
		}

		/// <summary>
		/// One-shot handler that hides the abort button now that initialization is over. It goes on
		/// with the operation recorded in Status when the result is true, or when the event reports
		/// a Cancel status value. A cancelled event finishes without an error; any other failure
		/// finishes with one.
		/// </summary>
		private void CommInitProxyOnCommInitializationDone(object sender, StatusEventArgs eventArgs)
		{
			_commInitProxy.CommInitializationDone -= CommInitProxyOnCommInitializationDone;
			DisableWaitFormAbort();
			var initializeFinalizeStatusEventArgs = eventArgs as InitializeFinalizeStatusEventArgs;
			if (eventArgs.Result || initializeFinalizeStatusEventArgs != null && initializeFinalizeStatusEventArgs.StatusResult.Equals(StatusResultValue.Cancel))
			{
				if (Status == ReadWriteStatus.Reading)
				{
					ReadControls();
				}
				else
				{
					StartTraceabilitySession();
				}
			}
			else if (eventArgs.Cancelled)
			{
				InvokeDoneEvent();
			}
			else
			{
				_errors = true;
				InvokeDoneEvent();
			}
		}

		/// <summary>
		/// Runs only while the waiting form is alive; the button is hidden through
		/// Threading.ExecuteAction.
		/// </summary>
		private void DisableWaitFormAbort()
		{
			if (_waitingForm != null && !_waitingForm.IsDisposed)
			{
				_waitingForm.AbortButtonClicked -= WaitingFormAbortButtonClicked;
				Threading.ExecuteAction(() => { _waitingForm.ShowAbortButton(false); }, this);
			}
		}

		/// <summary>
		/// One-shot: raises the done event once finalization reports back.
		/// </summary>
		private void CommInitProxyOnCommFinalizationDone(object sender, StatusEventArgs eventArgs)
		{
			_commInitProxy.CommFinalizationDone -= CommInitProxyOnCommFinalizationDone;
			InvokeDoneEvent();
		}

		/// <summary>
		/// Recompacts the stored path whenever the label's width changes; it skips while the label
		/// is still empty.
		/// </summary>
		private void LblFileNameSizeChanged(object sender, EventArgs e)
		{
			if (sender is Label label && !string.IsNullOrEmpty(label.Text))
			{
				label.Text = GetCompactedFilePathString(_customMbFilePath, label.Size.Width, label.Font);
			}
		}

		private string GetCompactedFilePathString(string input, int maxWidth, Font font)
		{
			// TextRenderer.MeasureText with ModifyString writes the ellipsized text into the
			// string it is given, so a separate copy is passed and returned. A long path comes
			// back with its middle replaced by an ellipsis so it fits maxWidth.
			var label = string.Copy(input);
			var size = new Size(maxWidth, 0);
			TextRenderer.MeasureText(label, font, size, TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);
			return label;
		}

		#region Component designer generated code

		/// <summary>
		/// The layout places the file selection panel across the top row, the container list on the
		/// left spanning two rows, the Read and Write master checkboxes beside it, and dcPanel
		/// below them spanning two columns.
		/// </summary>
		private TableLayoutPanel dcLayoutPanel;
		private Panel dcPanel;
		private ZentevikCheckBox chkRead;
		private ZentevikCheckBox chkWrite;

		private ListBox DCListBox;
		private Panel pnlSelectMbFile;
		private RadioButton radStandard;
		private Label lblFileName;
		private RadioButton radCustom;
		private Label lblStatus;
		private ZentevikButton btnBrowse;
		private Panel panel2;

		/// <summary>
		/// Initializes the GUI.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This method is generated by the Forms Designer editor")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code by VS")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "GUI code auto generated by VS")]
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(DataContainerForm));
			dcLayoutPanel = new TableLayoutPanel();
			DCListBox = new ListBox();
			dcPanel = new Panel();
			chkRead = new ZentevikCheckBox();
			chkWrite = new ZentevikCheckBox();
			pnlSelectMbFile = new Panel();
			lblStatus = new Label();
			lblFileName = new Label();
			radCustom = new RadioButton();
			radStandard = new RadioButton();
			panel2 = new Panel();
			btnBrowse = new ZentevikButton();
			dcLayoutPanel.SuspendLayout();
			pnlSelectMbFile.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			// 
			// dcLayoutPanel
			// 
			dcLayoutPanel.AutoScroll = true;
			dcLayoutPanel.BackColor = Color.Transparent;
			dcLayoutPanel.ColumnCount = 3;
			dcLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 185F));
			dcLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 66F));
			dcLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			dcLayoutPanel.Controls.Add(DCListBox, 0, 1);
			dcLayoutPanel.Controls.Add(dcPanel, 1, 2);
			dcLayoutPanel.Controls.Add(chkRead, 1, 1);
			dcLayoutPanel.Controls.Add(chkWrite, 2, 1);
			dcLayoutPanel.Controls.Add(pnlSelectMbFile, 0, 0);
			dcLayoutPanel.Dock = DockStyle.Fill;
			dcLayoutPanel.Location = new Point(0, 0);
			dcLayoutPanel.Name = "dcLayoutPanel";
			dcLayoutPanel.RowCount = 3;
			dcLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			dcLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			dcLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			dcLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			dcLayoutPanel.Size = new Size(848, 543);
			dcLayoutPanel.TabIndex = 0;
			// 
			// DCListBox
			// 
			DCListBox.Dock = DockStyle.Fill;
			DCListBox.FormattingEnabled = true;
			DCListBox.IntegralHeight = false;
			DCListBox.Location = new Point(3, 63);
			DCListBox.Name = "DCListBox";
			dcLayoutPanel.SetRowSpan(DCListBox, 2);
			DCListBox.Size = new Size(179, 477);
			DCListBox.TabIndex = 0;
			DCListBox.SelectedIndexChanged += DcListBoxSelectedIndexChanged;
			// 
			// dcPanel
			// 
			dcPanel.AutoScroll = true;
			dcPanel.AutoSize = true;
			dcPanel.BackColor = Color.White;
			dcPanel.BorderStyle = BorderStyle.FixedSingle;
			dcLayoutPanel.SetColumnSpan(dcPanel, 2);
			dcPanel.Dock = DockStyle.Fill;
			dcPanel.Location = new Point(188, 93);
			dcPanel.Name = "dcPanel";
			dcPanel.Size = new Size(657, 447);
			dcPanel.TabIndex = 1;
			// 
			// chkRead
			// 
			chkRead.Checked = true;
			chkRead.ChildTag = null;
			chkRead.Dock = DockStyle.Fill;
			chkRead.Font = new Font("Verdana", 8F);
			chkRead.LabelText = "Read";
			chkRead.Location = new Point(188, 63);
			chkRead.Name = "chkRead";
			chkRead.ParentTag = null;
			chkRead.Size = new Size(60, 24);
			chkRead.TabIndex = 2;
			chkRead.WidgetStatus = BorderStatus.Standard;
			chkRead.CheckChangedEvent += ChkReadCheckChangedEvent;
			chkRead.Click += ChkReadOrWriteClick;
			// 
			// chkWrite
			// 
			chkWrite.Checked = true;
			chkWrite.ChildTag = null;
			chkWrite.Font = new Font("Verdana", 8F);
			chkWrite.LabelText = "Write";
			chkWrite.Location = new Point(254, 63);
			chkWrite.Name = "chkWrite";
			chkWrite.ParentTag = null;
			chkWrite.Size = new Size(64, 24);
			chkWrite.TabIndex = 3;
			chkWrite.WidgetStatus = BorderStatus.Standard;
			chkWrite.CheckChangedEvent += ChkWriteCheckChangedEvent;
			chkWrite.Click += ChkReadOrWriteClick;
			// 
			// pnlSelectMbFile
			// 
			dcLayoutPanel.SetColumnSpan(pnlSelectMbFile, 3);
			pnlSelectMbFile.Controls.Add(lblStatus);
			pnlSelectMbFile.Controls.Add(lblFileName);
			pnlSelectMbFile.Controls.Add(radCustom);
			pnlSelectMbFile.Controls.Add(radStandard);
			pnlSelectMbFile.Controls.Add(panel2);
			pnlSelectMbFile.Dock = DockStyle.Fill;
			pnlSelectMbFile.Location = new Point(3, 3);
			pnlSelectMbFile.Name = "pnlSelectMbFile";
			pnlSelectMbFile.Size = new Size(842, 54);
			pnlSelectMbFile.TabIndex = 4;
			lblStatus.AutoSize = true;
			lblStatus.Location = new Point(121, 8);
			lblStatus.Name = "lblStatus";
			lblStatus.Size = new Size(0, 13);
			lblStatus.TabIndex = 3;
			lblFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblFileName.Location = new Point(121, 31);
			lblFileName.Name = "lblFileName";
			lblFileName.Size = new Size(525, 13);
			lblFileName.TabIndex = 2;
			lblFileName.SizeChanged += LblFileNameSizeChanged;
			radCustom.AutoSize = true;
			radCustom.Location = new Point(9, 29);
			radCustom.Name = "radCustom";
			radCustom.Size = new Size(98, 17);
			radCustom.TabIndex = 1;
			radCustom.Text = "Custom MB file:";
			radCustom.UseVisualStyleBackColor = true;
			radCustom.CheckedChanged += RadCustomCheckedChanged;
			// 
			// radStandard
			// 
			radStandard.AutoSize = true;
			radStandard.Checked = true;
			radStandard.Location = new Point(9, 6);
			radStandard.Name = "radStandard";
			radStandard.Size = new Size(106, 17);
			radStandard.TabIndex = 0;
			radStandard.TabStop = true;
			radStandard.Text = "Standard MB file:";
			radStandard.UseVisualStyleBackColor = true;
			radStandard.CheckedChanged += RadStandardCheckedChanged;
			// 
			// panel2
			// 
			panel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			panel2.Controls.Add(btnBrowse);
			panel2.Location = new Point(751, 0);
			panel2.Name = "panel2";
			panel2.Size = new Size(91, 54);
			panel2.TabIndex = 5;
			// 
			// btnBrowse
			// 
			btnBrowse.BorderColor = Color.Transparent;
			btnBrowse.FocusRectangleEnabled = true;
			btnBrowse.Font = new Font("Verdana", 8F);
			btnBrowse.ImageBorderColor = Color.Chocolate;
			btnBrowse.ImageBorderEnabled = true;
			btnBrowse.ImageDropShadow = true;
			btnBrowse.ImageFocused = null;
			btnBrowse.ImageInactive = null;
			btnBrowse.ImageMouseOver = null;
			btnBrowse.ImageNormal = null;
			btnBrowse.ImagePressed = null;
			btnBrowse.InnerBorderColor = Color.LightGray;
			btnBrowse.InnerBorderColor_Focus = Color.LightBlue;
			btnBrowse.InnerBorderColor_MouseOver = Color.Gold;
			btnBrowse.Location = new Point(7, 26);
			btnBrowse.Name = "btnBrowse";
			btnBrowse.OffsetPressedContent = true;
			btnBrowse.Pressed = false;
			btnBrowse.Size = new Size(75, 23);
			btnBrowse.StretchImage = false;
			btnBrowse.TabIndex = 4;
			btnBrowse.Text = "Browse...";
			btnBrowse.TextDropShadow = false;
			btnBrowse.UseVisualStyleBackColor = true;
			btnBrowse.Click += BtnBrowseClick;
			// 
			// DataContainerForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(848, 543);
			Controls.Add(dcLayoutPanel);
			DoubleBuffered = true;
			Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Name = "DataContainerForm";
			Text = "Data containers";
			dcLayoutPanel.ResumeLayout(false);
			dcLayoutPanel.PerformLayout();
			pnlSelectMbFile.ResumeLayout(false);
			pnlSelectMbFile.PerformLayout();
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion Component designer generated code
	}
}
