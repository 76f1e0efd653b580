using System;

namespace DevLayer
{
    public partial class Device
    {
        /// <summary>
        /// Raises <see cref="DeviceInitializedEvent"/> once the device values are loaded (or the load ended).
        /// </summary>
        private void OnDeviceInitializedEvent()
        {
            var handler = DeviceInitializedEvent;
            if (handler == null)
                return;
            handler(this, new EventArgs());
        }
    }
}
