/*
 * Abstract base for device details read from a node. Subclasses supply the property table, and
 * each display helper turns one stored value into text, falling back to the same localized
 * placeholder when that value is missing or unusable.
 */
using System;
using System.Data;

using Utility;



namespace NetworkLayout
{
    public abstract class NodeInfo : INodeInfo
    {
        public bool PropertiesRead { get; set; }
        public int? FirmwareRevision { get; set; }
        public int? FamilyType { get; set; }
        public byte[] TwelveNumberedCode { get; set; }
        public DeviceType DeviceType { get; set; }
        public UidType UidType { get; set; }
        public string DeviceIdentifier { get; set; }
        public string FirmwareReleaseLevel { get; set; }

        public abstract DataTable GetProperties();


        /// <summary>
        /// The base has no hardware data and returns the placeholder; subclasses override this to
        /// show a real value.
        /// </summary>
        public virtual string GetDisplayableHardwareVersion()
        {
            return Strings.LocalizedTextPb;
        }

        public string GetDisplayableFirmwareVersion()
        {
            return FirmwareRevision != null ? FirmwareRevision.ToString() : Strings.LocalizedTextPb;
        }

        public string GetDisplayableTwelveNumberedCode()
        {
            // A null or zero-length code shows the placeholder; otherwise the bytes are passed to
            // the hex converter.
            return TwelveNumberedCode != null && TwelveNumberedCode.Length > 0 ? Conversion.ParseByteArrayToHexString(TwelveNumberedCode) : Strings.LocalizedTextPb;
        }

        public string GetDisplayableDeviceType()
        {
            // A value not declared in the enum, such as one cast from an unknown number, shows the
            // placeholder instead of a bare number.
            return Enum.IsDefined(typeof(DeviceType), DeviceType) ? Enum.GetName(typeof(DeviceType), DeviceType) : Strings.LocalizedTextPb;
        }

        public string GetDisplayableDeviceIdentifier()
        {
            return !string.IsNullOrEmpty(DeviceIdentifier) ? DeviceIdentifier : Strings.LocalizedTextPb;
        }

        public string GetDisplayableFirmwareReleaseLevel()
        {
            // Unlike the identifier check above, a whitespace-only release level also counts as
            // missing here.
            return !string.IsNullOrWhiteSpace(FirmwareReleaseLevel) ? FirmwareReleaseLevel : Strings.LocalizedTextPb;
        }
    }
}
