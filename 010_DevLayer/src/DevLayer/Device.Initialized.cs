using System;
using DeviceLayerInterface;

namespace DevLayer
{
    public partial class Device
    {
        /// <summary>
        /// Marks the device initialized (InitStatus Completed) and raises <see cref="DeviceInitializedEvent"/> once the
        /// device values are loaded (or the load ended).
        /// </summary>
        private void OnDeviceInitializedEvent()
        {
            _initStatus = DeviceInitStatus.Completed;
            var handler = DeviceInitializedEvent;
            if (handler == null)
                return;
            handler(this, new EventArgs());
        }
    }
}
