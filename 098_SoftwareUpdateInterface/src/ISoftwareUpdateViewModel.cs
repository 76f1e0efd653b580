/*
 * Defines the data an update screen works on: the chosen devices, the file details and parts, a
 * validity flag, and the attempt count. One event reports model changes and another reports device
 * selection changes. SoftwareUpdateViewModelData implements it.
 */
using NetworkLayout;
using System;
using System.Collections.Generic;

namespace SoftwareUpdateInterface
{
    public interface ISoftwareUpdateViewModel
    {
        event EventHandler ViewModelChanged;

        event EventHandler DeviceSelectionChanged;

        SoftwareUpdateState SoftwareUpdateState { get; set; }

        Dictionary<string, string> UpdateFileDetails { get; set; }

        bool UpdateValid { get; set; }

        Dictionary<int, string> UpdateParts { get; set; }

        /// <summary>
        /// This is read-only here, so devices are added and removed through AddSelectedDevice and
        /// ClearSelectedDevices.
        /// </summary>
        IEnumerable<IUpdateDevice> Devices { get; }

        IUpdateDevice DeviceInProgress { get; set; }

        NetworkNode BroadCastNode { get; set; }

        int NumberOfAttempts { get; set; }

        void AddSelectedDevice(IUpdateDevice dev);

        void ClearSelectedDevices();
    }
}
