/*
 * Declares shared contracts and implements no behaviour. It holds the application profile and
 * feature type enums, interfaces that describe a feature and its settings, a success or failure
 * signal for test results, and USB detectors. The detectors raise insert and remove events and
 * relate connected devices to COM ports.
 */
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System;
using System.Collections.Generic;
using System.Management;

namespace Utility
{
    public enum ApplicationProfile
    {
        Engineering,
        Expert,
        /// <summary>
        /// Because Engineer is set to Engineering (0), the implicit values count on from 0 again:
        /// All takes 1, the same value as Expert, Advanced takes 2, and so on.
        /// </summary>
        Engineer = Engineering,
        All,
        Advanced,
        Workflow,
        MultiOne,
        EvdaRia,
        Production,
        Factory,
        Service,
        QualiLiteDtl,
        QualiLiteDtlAdvanced,
        ProductLight,
        ProductExpert,
        MultiOneBasic,
        MultiOneExpress,
        DaliLine,
        EcoFactoryLine,
        GuiWorkflow,
        FeatureLoading,
        Mosaic,
        Ace,
        Lamp,
        DALI,
        LUNATONE,
        ZENTEVIK_Livia
    }

    public enum FeatureType
    {
        None,
        Configuration,
        Diagnostics,
        Support,
        Installer,
        Update,
        TestFeature,
        EnergyMeter,
        DIAGNOSTICS = Diagnostics,
        DEVICE_TEST = TestFeature,
        /// <summary>
        /// DIAGNOSTICS and DEVICE_TEST reuse the values of Diagnostics (2) and TestFeature (6), so
        /// Unknown takes 7, the value EnergyMeter already holds, and later members continue from 8.
        /// </summary>
        Unknown,
        LampSelectionFeature,
        GroundStaff,
        Expert,
        Admin,
        Dimming
    }

    public interface IFeatures
    {
        string FeatureId { get; }

        /// <summary>
        /// Full name of feature
        /// </summary>
        string LongName { get; }

        /// <summary>
        /// Short name of feature
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Extended short name of OwpFeature
        /// </summary>
        string OwpExtendedShortName { get; }
    }

    public interface IMakeSound
    {
        /// <summary>
        /// The signal the user needs to receive when a test has failed its specification
        /// </summary>
        void Failure();

        /// <summary>
        /// The signal the user needs to receive when a test has been successfully completed
        /// </summary>
        void Success();
    }

    public interface IFeatureSettings : IEquatable<IFeatureSettings>
    {
        string FeatureId { get; set; }
        int FeatureVersion { get; set; }
        /// <summary>
        /// Nullable, so a settings object may carry no extension value.
        /// </summary>
        int? FeatureIdExtension { get; set; }
    }
}
namespace Utility.IO
{
    public interface IUsbDeviceDetector : IDisposable
    {
        /// <summary>
        /// Both events carry UsbDeviceInsertedRemovedEventArgs rather than plain EventArgs.
        /// </summary>
        event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceInserted;
        event EventHandler<UsbDeviceInsertedRemovedEventArgs> UsbDeviceRemoved;
        int VendorId { get; }
        int ProductId { get; }
        bool IsUsbDeviceConnected(UsbDevice usbDevice);
        void AddConnectedUsbDevices(List<UsbDevice> listOfUsbDevices);
    }

    /// <summary>
    /// Adds COM-port lookups on top of the base detector, keyed by port name strings.
    /// </summary>
    public interface IZigbeeUsbDeviceDetector : IUsbDeviceDetector, IDisposable
    {
        string GetSerialNumberOfUsbDeviceByComPort(string comPort);
        List<string> GetListOfComPortsInUseByConnectedUsbDevices();
        bool IsComportInUseByUsbDevices(string comPort);
    }

    /// <summary>
    /// Its events are plain EventHandler events, and Dispose is declared directly rather than
    /// through IDisposable, so a using statement cannot take this type.
    /// </summary>
    public interface IUsbDetector
    {
        event EventHandler UsbDeviceInserted;
        event EventHandler UsbDeviceRemoved;
        List<string> GetComPortsForUsbDevice();
        bool IsConnected();
        bool ComportMatchesDevice(string port);
        void Dispose();
    }
}
