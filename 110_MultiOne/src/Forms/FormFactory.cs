using System.Windows.Forms;
using CommLayerInterface;
using DatabaseHandler.EcoFactoryLink;
using Logging;
using MultiOne.Forms.FeaturesForm;
using MultiOne.Forms.Network;
using MultiOne.Privileges;
using MultiOne.Scheduler;
using Traceability;

namespace MultiOne.Forms
{
    /// <summary>
    /// Builds the panels of the main window from the shared form data: the network panel of the
    /// selected protocol (with its controller, view factory and groups) and every other panel.
    /// </summary>
    internal class FormFactory
    {
        private readonly FormData _formData;
        private readonly ICloudDatabaseHandler _cloudDbHandler;
        private readonly ITraceabilityController _traceabilityController;
        private readonly Control _mainForm;

        internal FormFactory(FormData formData, ICloudDatabaseHandler cloudDbHandler, ITraceabilityController traceabilityController, Control mainForm)
        {
            _formData = formData;
            _cloudDbHandler = cloudDbHandler;
            _traceabilityController = traceabilityController;
            _mainForm = mainForm;
        }

        /// <summary>
        /// The network panel of the selected protocol: DALI gets its tree factory, controller and
        /// groups tab, NFC its own controller and tree factory, any other protocol the empty one.
        /// </summary>
        internal NetworkView GetNetworkView(out NetworkController controller)
        {
            Preferences preferences = _formData.PreferencesManager.Preferences;
            CommType commType = preferences.SelectedProtocol;
            var viewModel = new NetworkViewModel(_formData.CommManager.GetNetworkLayout(commType), commType);
            INetworkViewFactory viewFactory;
            GroupsUserControl groups = null;
            if (commType == CommType.COMM_ID_DALI)
            {
                controller = new NetworkDaliController(viewModel, _formData.CommManager, _formData.DeviceLayer, preferences, _mainForm);
                viewFactory = new NetworkDaliViewFactory(controller, viewModel);
                var groupsViewModel = new GroupsViewModel(viewModel);
                var groupsController = new GroupsDaliController(groupsViewModel, _formData.CommManager, _mainForm);
                groups = new GroupsUserControl(groupsViewModel, new GroupsDaliViewFactory(groupsController, groupsViewModel), controller, groupsController);
            }
            else if (commType == CommType.COMM_ID_NFC)
            {
                controller = new NetworkNfcController(viewModel, _formData.CommManager, _formData.DeviceLayer, preferences, _mainForm);
                viewFactory = new NetworkNfcViewFactory(controller, viewModel);
            }
            else
            {
                controller = new NetworkNullController(viewModel, _formData.CommManager, _formData.DeviceLayer, preferences, _mainForm);
                viewFactory = new NetworkNullViewFactory(controller, viewModel);
            }
            return new NetworkView(viewModel, controller, viewFactory, groups);
        }

        internal ParentUserForm GetFeaturesForm(PrivilegesController privilegesController, ILogging errorLogger)
        {
            return new ConfigFeaturesForm(_formData, _cloudDbHandler, privilegesController, errorLogger, _traceabilityController,
                new FeaturesFormDaliSettingsController(_formData.DeviceLayer, _formData.CommManager, _mainForm));
        }

        internal ParentUserForm GetTestFeaturesForm(PrivilegesController privilegesController, ILogging errorLogger)
        {
            return new TestFeaturesForm(_formData, _cloudDbHandler, privilegesController, _traceabilityController);
        }

        internal ParentUserForm GetCommandsForm()
        {
            return new CommandsForm(_formData);
        }

        internal ParentUserForm GetDevicePropertiesForm()
        {
            return new DevicePropertiesForm(_formData);
        }

        internal ParentUserForm GetTraceabilityForm()
        {
            return new TraceabilityForm(_formData, _traceabilityController);
        }

        internal ParentUserForm GetLoggingForm()
        {
            return new Logging(_formData);
        }

        internal ParentUserForm GetQueryForm()
        {
            return new QueryForm(_formData);
        }

        internal SchedulerForm GetSchedulerForm()
        {
            return new SchedulerForm(_formData, _traceabilityController);
        }

        internal ParentUserForm GetEnergyMeterForm(PrivilegesController privilegesController)
        {
            return new EnergyMeterForm(_formData, privilegesController, _traceabilityController);
        }

        internal ParentUserForm GetDiagnosticsForm(PrivilegesController privilegesController, ILogging errorLogger)
        {
            return new DiagnosticsForm(_formData, _cloudDbHandler, privilegesController, _traceabilityController);
        }

        internal ParentUserForm GetInstallerForm(PrivilegesController privilegesController, ILogging errorLogger)
        {
            return new InstallerForm(_formData, _cloudDbHandler, privilegesController, _traceabilityController);
        }

        internal ParentUserForm GetDataContainerForm(PluginManager.PluginManager pluginManager)
        {
            return new DataContainerForm(_formData, _traceabilityController, pluginManager);
        }

        internal ParentUserForm GetDetailedLoggingForm()
        {
            return new DetailedLoggingForm(_formData);
        }

        internal ParentUserForm GetSniffingForm()
        {
            return new SniffingForm(_formData);
        }

        internal PluginForm GetPluginForm(UserControl userControl)
        {
            return new PluginForm(_formData, userControl);
        }
    }
}
