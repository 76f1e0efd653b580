using System;
using CommLayer;
using Utility;
using FeatureOwp;
using SecurityInterface;
using FeatureGenerics;
using FeaturesHandler;
using NetworkLayout;
using Security;
using AccessLevel = DeviceLayerInterface.AccessLevel;
using CapabilitiesModule;

namespace Security
{
    /// <summary>
    /// The result of reading the write-protection password from a device.
    /// </summary>
    public class OwpEventArgs : EventArgs
    {
        /// <summary>
        /// PasswordData defaults to null, which the verifier treats as no password read.
        /// </summary>
        public OwpEventArgs(bool success, bool passwordEnabled, byte[] passwordData = null)
        {
            Success = success;
            PasswordEnabled = passwordEnabled;
            PasswordData = passwordData;
        }

        #region Properties

        public bool Success { get; private set; }

        public bool PasswordEnabled { get; private set; }

        public byte[] PasswordData { get; private set; }

        #endregion
    }
}
