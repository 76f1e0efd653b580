/*
 * Reads a device's access mechanism from byte 7 of memory bank 0xC801 and reports it through an
 * event. ReadAccessMechanism starts the read, and AccessMechanismResponse decodes the reply into
 * DeviceAccessMechanism before raising AccessMechanismReturned. A static list names the features
 * treated as open.
 */
using System;
using System.Collections.Generic;
using CommLayer;
using static CommLayer.DataCollector;
using CommLayerInterface;
using NetworkLayout;

namespace CapabilitiesModule
{
    public class AccessMechanismReader
    {
        private const ushort ACCESS_MB = 0xC801;
        private const byte ACCESS_MECH_BYTE = 7;

        private readonly ICommunicationManager _commManager;

        //Fields
        public static readonly List<string> OpenFeatures = new List<string>()
        {
            Strings.Open215Options,
            Strings.Open600Rs,
            Strings.Open450a450bOptions,
            Strings.GCXThermocouple
        };

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="commManager">Communication manager of the device network</param>
        public AccessMechanismReader(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }

        /// <summary>
        ///     The last access mechanism reading (see the AccessMechanism
        ///     enum for the values of this enum)
        /// </summary>
        public AccessMechanism DeviceAccessMechanism { get; private set; }

        public event EventHandler AccessMechanismReturned;

        public void ReadAccessMechanism(NetworkNode node)
        {
            _commManager.DataContainerRead(node, ACCESS_MB, ACCESS_MECH_BYTE, 1, AccessMechanismResponse);
        }

        /// <summary>
        /// Exact, case-sensitive match against OpenFeatures.
        /// </summary>
        public bool IsOpoenFeature(string longName)
        {
            return OpenFeatures.Contains(longName);
        }

        private void AccessMechanismResponse(CommunicationMessage message)
        {
            // Only the low four bits count, and the result code isn't checked, so missing or empty
            // data leaves 0, which maps to Default. For example, 0x21 masks to 1 (Secondary) and
            // 0x0F stays 15 (Other).
            var accessMechanism = (byte)0;         
            if (message.Data != null && message.Data.Length > 0)
                accessMechanism = (byte)(message.Data[0] & 0x0F); //Mask

            switch (accessMechanism)
            {
                case 0:
                    DeviceAccessMechanism = AccessMechanism.Default;
                    break;
                case 1:
                    DeviceAccessMechanism = AccessMechanism.Secondary;
                    break;
                default:
                    DeviceAccessMechanism = AccessMechanism.Other;
                    break;
            }
            // Raised after the property is set, on every reply, so handlers read the new value.
            AccessMechanismReturned?.Invoke(this, EventArgs.Empty);
        }
    }
}
