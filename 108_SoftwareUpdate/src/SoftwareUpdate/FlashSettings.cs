/*
 * Describes a firmware update package in the shape XmlSerializer reads and writes. The root holds
 * the package version and creation date, device and version information, the checks a target must
 * pass, and a list of flash parts. Constructors create the nested objects and lists they own, so
 * those start out non-null. Each part has a preparation step and a flash region. LoadPages turns
 * the region's hex file lines into pages, which are internal and kept out of the XML. LoadPages is
 * meant to run after the part's Flash and HexFile have been filled.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoftwareUpdate
{
    public class FlashSettings
    {
        public FlashSettings()
        {
            CreationDate = String.Empty;
            UpdateInformation = new UpdateInformation();
            Validation = new FlashSettingsValidation();
            FlashParts = new List<FlashPart>();
        }

        public byte Version { get; set; } = 0;

        public string CreationDate { get; set; }
        public UpdateInformation UpdateInformation { get; set; }

        public FlashSettingsValidation Validation { get; set; }

        /// <summary>
        /// XmlElement on the list writes each part as a repeated FlashPartList element, with no
        /// wrapping element around them.
        /// </summary>
        [XmlElement("FlashPartList")]
        public List<FlashPart> FlashParts { get; set; }
    }

    public class UpdateInformation
    {
        public string DeviceName { get; set; }
        public byte VersionMajor { get; set; }
        public byte VersionMinor { get; set; }
        public byte VersionPatch { get; set; }
        public ushort Revision { get; set; }

        [XmlElement("UniqueFlashID")]
        public List<byte> UniqueFlashId { get; set; }
    }

    public class FlashSettingsValidation
    {
        public FlashSettingsValidation()
        {
            Access = new ValidationAccess();
            FirmwareSupportedVersions = new List<SupportedVersion>();
            FamilySubTypes = new ValidationTypes();
            FamilyTypes = new ValidationTypes();
        }

        [XmlArrayItem("Code", IsNullable = false)]
        public byte[] ManufacturerCode { get; set; }

        public byte DriverType { get; set; }

        public ValidationTypes FamilyTypes { get; set; }

        public ValidationTypes FamilySubTypes { get; set; }

        [XmlElement("FirmwareSupportedVersion")]
        public List<SupportedVersion> FirmwareSupportedVersions { get; set; }

        public ValidationAccess Access { get; set; }
    }

    public class ValidationTypes
    {
        public bool DontCare { get; set; }
        public byte Value { get; set; }
    }

    public class SupportedVersion
    {
        [XmlAttribute("major")]
        public byte Major { get; set; }

        [XmlAttribute("minor")]
        public byte Minor { get; set; }
    }

    public class ValidationAccess
    {
        [XmlElement("Password")]
        public List<byte> Password { get; set; }

        public byte AccessLevel { get; set; }

    }

    public class FlashPart
    {
        private List<FlashPage> _flashPageCollection;

        public FlashPart()
        {
            Flash = new Flash();
            Prepare = new FlashPrepare();
            FlashPages = new List<FlashPage>();
        }

        public string PartName { get; set; }
        public FlashPrepare Prepare { get; set; }
        public Flash Flash { get; set; }

        /// <summary>
        /// Being internal, this is neither read nor written by XmlSerializer. It holds the empty
        /// list from the constructor until LoadPages replaces it.
        /// </summary>
        internal List<FlashPage> FlashPages
        {
            get => _flashPageCollection;
            private set => _flashPageCollection = value;
        }

        /// <summary>
        /// The backing field is passed straight as the out argument, so the list is swapped in
        /// place. After a false result it is an empty list, never a partial one.
        /// </summary>
        internal bool LoadPages()
        {
            var returnValue =
                FlashPageBuilder.ConvertFlash(Flash, out _flashPageCollection);
            return returnValue;
        }
    }

    public class FlashPrepare
    {
        public string FlashAction { get; set; } = String.Empty;
        public ushort WaitBeforeFlashActionInMSec { get; set; }
        public byte FlashActionCommand { get; set; }
        public ushort WaitTimeRestartInMSec { get; set; }
        public ushort CRC { get; set; }
    }

    public class Flash
    {
        public Flash()
        {
            HexFile = new HexFile();
        }

        public string ProgramSpace { get; set; }
        public ushort PageSize { get; set; }
        public ushort WaitTimePerPageInMsec { get; set; }
        public bool Reversed { get; set; }
        public bool Encoded { get; set; }
        public bool PageWriteClearsData { get; set; }
        /// <summary>
        /// Records whose address is below this value are skipped when pages are built.
        /// </summary>
        public int StartAddress { get; set; }
        /// <summary>
        /// Exact number of data bytes to collect. Zero means no pages, and a value that is not a
        /// multiple of PageSize makes page building fail.
        /// </summary>
        public int Size { get; set; }
        public byte SegmentOffset { get; set; }
        /// <summary>
        /// Number given to the first page. It widens to ushort, and later pages count up from it.
        /// </summary>
        public byte PageNrOffset { get; set; }
        public HexFile HexFile { get; set; }
    }

    public class HexFile
    {
        public HexFileFileType FileType { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Each string is one record line, parsed as an Intel or Motorola record according to
        /// FileType.
        /// </summary>
        [XmlElement("Data")]
        public List<string> Data { get; set; }
    }

    public class FlashPage
    {
        private readonly byte[] _data;
        private readonly ushort _crc;
        private readonly ushort _pageNumber;

        /// <summary>
        /// Stores the given array as is, without copying, and computes its 16-bit CRC once here.
        /// </summary>
        internal FlashPage(byte[] data, ushort pageNumber)
        {
            _data = data;
            _crc = Utility.Calculation.Calculate16BitCrc(data);
            _pageNumber = pageNumber;
        }


        internal byte[] PageData => _data;

        /// <summary>
        /// Matches PageData only as long as that shared array is not changed after construction.
        /// </summary>
        internal ushort Crc => _crc;

        internal ushort PageNumber => _pageNumber;
    }
}
