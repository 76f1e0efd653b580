using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using Utility;

namespace DeviceLayerInterface
{
	/// <summary>
	/// IDevice interface.
	/// </summary>
	public interface IDevice : IDisposable, ICloneable
	{
        #region Events

        /// <summary>
        /// Event DeviceInitializedEvent
        /// </summary>
        event EventHandler DeviceInitializedEvent;

        /// <summary>
        /// Event DiagnosticsReadDone
        /// </summary>
        event EventHandler<DataChangedEventArgs> DiagnosticsReadDone;

        /// <summary>
        /// Event AccessLevelSet
        /// </summary>
        event EventHandler AccessLevelSet;

        /// <summary>
        /// Event CommInitializationDone
        /// </summary>
        event EventHandler<StatusEventArgs> CommInitializationDone;

        /// <summary>
        /// Event CommFinalizationDone
        /// </summary>
        event EventHandler<StatusEventArgs> CommFinalizationDone;

        /// <summary>
        /// Raised when FinalizeMemorybankWrite has completed; pair a subscription with
        /// FinalizeMemorybankWriteRequired so callers only wait when a finalize step actually runs.
        /// </summary>
        event EventHandler FinalizeMemorybankWriteDone;

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets the node of type NetworkNode.
		/// Exposes the NetworkNode used to instantiate this Device.
		/// The NetworkNode can be one of the following types:
		/// DeviceNode or GroupInfoNode.
		/// </summary>
		/// <value>
		/// The node of type NetworkNode.
		/// </value>
		NetworkNode Node { get; }

        /// <summary>
        /// Gets the init status for the device. 
        /// </summary>
        /// <value>
        /// Not sent, Success, or Failure.
        /// </value>
        DeviceInitStatus InitStatus { get; }
        /// <summary>
        /// Gets a value indicating whether this is a virtual device or actual hardware is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a virtual device; otherwise, <c>false</c> which means actual hardware is connected.
        /// </value>
        bool IsVirtualDevice { get; }



        /// <summary>
        /// Gets or sets the deviceId.
        /// </summary>
        /// <value>
        /// The deviceId.
        /// </value>
        int DeviceId { get; set; }
        /// <summary>
        /// Gets or sets the device groups.
        /// </summary>
        /// <value>
        /// The device groups.
        /// </value>
        string[] DeviceGroups { get; set; }
        /// <summary>
        /// Indicates if the Identification should be aborted
        /// This is set in the database for devices that cannot respond to a normal read request of FA.
        /// </summary>
        bool IdentificationAborted { get; set; }

        #region Device Database Properties

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        string DisplayName { get; set; }
        /// <summary>
        /// Gets or sets the device firmware version. This can either be the default or the user selected version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        string Version { get; set; }
        /// <summary>
        /// Gets the TwelveNC.
        /// </summary>
        /// <value>
        /// The TwelveNC.
        /// </value>
        string TwelveNC { get; }
        /// <summary>
        /// Gets or sets the database version.
        /// </summary>
        string DatabaseQueryVersion { get; set; }
        /// <summary>
        /// Gets or sets the memory bank content.
        /// </summary>
        /// <value>
        /// The content of the memory bank.
        /// </value>
        string MbContent { get; set; }

        #endregion


        #region Access Levels
        /// <summary>
        /// Gets or sets the diagnostics access level.
        /// </summary>
        /// <value>
        /// The diagnostics access level.
        /// </value>
        AccessLevel DiagnosticsAccessLevel { get; set; }
        /// <summary>
        /// Gets or sets the energy meter access level.
        /// </summary>
        /// <value>
        /// The energy meter access level.
        /// </value>
        AccessLevel EnergyMeterAccessLevel { get; set; }
        /// <summary>
        /// Gets or sets the firmware update access level.
        /// </summary>
        /// <value>
        /// The firmware update access level.
        /// </value>
        AccessLevel FirmwareUpdateAccessLevel { get; set; }
        /// <summary>
        /// Gets or sets the custom access level.
        /// </summary>
        /// <value>
        /// The custom access level.
        /// </value>
        AccessLevel CustomAccessLevel { get; set; }

        #endregion

        /// <summary>
        /// A list of all feature settings that are added from the feature files.
        /// </summary>
        List<Utility.IFeatureSettings> Features { get; }

        #region Device Diagnostics
        /// <summary>
        /// Gets or sets the diagnostics file content.
        /// </summary>
        /// <value>
        /// The diagnostics file content.
        /// </value>
        string DiagnosticsFileContent { get; set; }
        #endregion

        #region Device Statemachine Properties

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        DeviceState State { get; set; }

        #endregion

        #region Device properties as defined in the database

        /// <summary>
        /// Database-derived flags shared across features; the nullable members stay null when the
        /// database gives no value, so callers must treat null as unknown rather than false.
        /// </summary>
        IDeviceProperties DeviceProperties { get; }

        #endregion

        #region Bootloader support

        /// <summary>
        /// Is true when this type of device support aborting. This aborts the initialization phase which in turn allows starting the bootloader and flash the device.
        /// </summary>
        bool AbortInitializationSupported { get; }


        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Sets the device node.
        /// </summary>
        /// <param name="node">The node.</param>
        void SetDeviceNode(DeviceNode node);

        /// <summary>
        /// True when the device supports the feature
        /// </summary>
        bool HasFeature(string featureId, int? featureIdExtension = null);

        /// <summary>
        /// Looks up the script identifier for a feature, keyed the same way as HasFeature; the
        /// extension is optional and null means the plain feature id.
        /// </summary>
        string GetFeatureScriptId(string featureId, int? featureIdExtension = null);
        /// <summary>
        /// Returns the structure of the diagnostics read from the device. Only used for legacy diagnostics
        /// </summary>
        /// <returns>Returns the structure of the diagnostics read from the device as an IList of DiagnosticsLegacyValue structs</returns>
        [Obsolete("Only used for legacy diagnostics")]
        IList<DiagnosticsLegacyValue> GetDiagnosticsStructure();

        /// <summary>
        /// Sets the values that are read from the device into the diagnostics structure. Only used for legacy diagnostics
        /// </summary>
        /// <param name="structure">The structure to set the read values in</param>
        [Obsolete("Only used for legacy diagnostics")]
        void LoadDiagnosticsValues(IList<DiagnosticsLegacyValue> structure);

        /// <summary>
        /// Gets the feature parameters.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <returns>The feature parameters</returns>
        Dictionary<string, string> GetFeatureParameters(string featureName);

        /// <summary>
        /// Determines whether the specified feature has feature parameters.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        bool HasFeatureParameters(string featureName);

        /// <summary>
        /// Sets the access levels in access control.
        /// </summary>
        void SetAccessLevelsInAccessControl();
        /// <summary>
        /// Sets the default access level.
        /// </summary>
        void SetDefaultAccessLevel();
        /// <summary>
        /// Sets the access level.
        /// </summary>
        /// <param name="id">The id.</param>
        void SetAccessLevel(int id);
        /// <summary>
        /// Sets the access level.
        /// </summary>
        /// <param name="name">The name.</param>
        void SetAccessLevel(string name);

        /// <summary>
        /// Load the device values
        /// </summary>
        /// <param name="isAborted">Tells if all features should be set to enabled or disabled</param>
        void LoadDeviceValues(bool isAborted = false);

        #region Database features
        /// <summary>
        /// Queries the product database for the features of this device rather than reading them
        /// from the hardware.
        /// </summary>
        List<FeatureResult> GetFeaturesFromDatabase();

        /// <summary>
        /// Returns true when initialization cannot continue without the user; header and text carry
        /// the message to show in that case.
        /// </summary>
        bool InitializationRequiresUserAction(out string header, out string text);
        #endregion

        /// <summary>
        /// Tells the caller whether InitializeCommunication must be run before reads or writes on
        /// this device.
        /// </summary>
        bool InitializationRequired();
        /// <summary>
        /// Prepares the device for a read or write session; the optional lists narrow the work to
        /// the given features and memory banks, and null leaves them unrestricted. Completion is
        /// reported through CommInitializationDone.
        /// </summary>
        void InitializeCommunication(ReadWriteStatus status, List<ushort> featuresToWrite = null, List<ushort> writableMemoryBanks = null);
      
        /// <summary>
        /// Ends the session opened by InitializeCommunication and reports completion through
        /// CommFinalizationDone.
        /// </summary>
        void FinalizeCommunication();
        /// <summary>
        /// Completes a memory bank write and raises FinalizeMemorybankWriteDone when it is done.
        /// </summary>
        void FinalizeMemorybankWrite();

        /// <summary>
        /// Returns true when a written memory bank still needs FinalizeMemorybankWrite to take
        /// effect.
        /// </summary>
        bool FinalizeMemorybankWriteRequired();

        #region Abort IOS
        /// <summary>
        /// Stops a LoadDevices run that is still in progress.
        /// </summary>
        void AbortLoadDevices();
        /// <summary>
        /// Aborts the initialization phase; only meaningful when AbortInitializationSupported is
        /// true, which then allows the bootloader to start.
        /// </summary>
        void AbortInitialization();
        #endregion

        #endregion
    }
}
