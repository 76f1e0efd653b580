namespace DeviceLayerInterface
{
    /// <summary>
    /// The device properties interface contains properties from the database,
    /// like Driver Temperature Protection, Lumistep, or Dynadimmer.
    /// The properties are named after the feature they set, and Access objects wraps these properties to create access values
    /// and instance the feature to set the values on the device.
    /// 
    /// There are also general properties which defines features like energy meter, protocol selection, etc. which are 
    /// needed all over.
    /// </summary>
    public interface IDeviceProperties
    {
        #region Device properties as defined in the database
        /// <summary>
        /// When true, the device must be given an access level before its protected features can be
        /// used.
        /// </summary>
        bool AccessLevelRequired { get; set; }
        /// <summary>
        /// Null means the database gave no value for this option.
        /// </summary>
        DynadimTwBased? ShowTwBased { get; set; }
        /// <summary>
        /// The nullable flags below stay null when the database does not define the option, which
        /// is distinct from false.
        /// </summary>
        bool? SupportsZentevikTraceability { get; set; }
        bool? SupportsOemReadoutProtection { get; set; }
        bool? SupportsOemWriteProtection { get; set; }
        bool SupportsWriteProtectionError { get; set; }
        /// <summary>
        /// Selects how a sub memory bank is stored to non-volatile memory; null means the database
        /// gives no rule.
        /// </summary>
        StoreSubmbToNvram? StoreSubmbToNvram { get; set; }

        /// <summary>
        /// Enables optional device functions taken from the database; null means not specified.
        /// </summary>
        bool? AutoResetEnergyConsumedEnabled { get; set; }
        bool? ResetToFactoryDefaultsEnabled { get; set; }
        bool? FactoryLoggingEnabled { get; set; }
        bool? FirmwareUpdateUsingUuFileEnabled { get; set; }
        bool? FeatureSelling { get; set; }

        /// <summary>
        /// Null means the database does not say whether the option applies.
        /// </summary>
        bool? OwpPerFeatureSupported { get; set; }
        bool? ResetToFactoryDefaultsViaCommand { get; set; }
        #endregion
    }

    /// <summary>
    /// Ways a sub memory bank may be committed to non-volatile memory after a write.
    /// </summary>
    public enum StoreSubmbToNvram
    {
        /// <summary>
        /// Nothing has to be sent to store the data.
        /// </summary>
        NoStoreNeeded,
        /// <summary>
        /// Storing is done through the command entry of the sub memory bank.
        /// </summary>
        CommandEntrySubmemoryBank,
        /// <summary>
        /// Storing needs a command memory bank of its own.
        /// </summary>
        SpecificCommandMemorybank,
        None = NoStoreNeeded,
        FlashSubmbSingle = CommandEntrySubmemoryBank,
        EEPROM = CommandEntrySubmemoryBank,
        FlashSubmbBatch = SpecificCommandMemorybank,
        NEW = SpecificCommandMemorybank
    }
}
