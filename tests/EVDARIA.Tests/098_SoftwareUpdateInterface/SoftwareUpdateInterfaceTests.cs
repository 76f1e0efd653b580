using SoftwareUpdateInterface;
using Xunit;

namespace EVDARIA.Tests.SoftwareUpdateInterface
{
    public class UpdateDevice : UpdateDeviceBase, IUpdateDevice
    {
        public UpdateDevice() : base(null) { }
        public override bool Initialized => true;
    }

    public class SoftwareUpdateViewModelTests
    {
        [Fact]
        public void SelectedDevicesReportTheirChangesUntilCleared()
        {
            var model = new SoftwareUpdateViewModel();
            var device = new UpdateDevice();
            int changed = 0, selection = 0;
            model.ViewModelChanged += (s, e) => changed++;
            model.DeviceSelectionChanged += (s, e) => selection++;

            model.AddSelectedDevice(device);
            device.SupportedState = UpdateSupportedState.Supported;
            device.Selected = true;
            device.Selected = true;
            Assert.Equal(2, changed);
            Assert.Equal(1, selection);
            Assert.Single(model.Devices);

            model.ClearSelectedDevices();
            device.SupportedState = UpdateSupportedState.NotSupported;
            device.Selected = false;
            Assert.Equal(3, changed);
            Assert.Equal(1, selection);
            Assert.Empty(model.Devices);
            Assert.Equal("Preparing software update ...", SoftwareUpdateStrings.PrepareSoftwareUpdate);
        }
    }
}
