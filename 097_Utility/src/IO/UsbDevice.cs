/*
 * Describes a USB device by vendor id, product id, serial number and name, with hex-string views
 * of the ids. The ids are fixed at construction; serial number and name stay settable. Two devices
 * are equal when vendor id, product id and serial number match, with the serial compared
 * case-insensitively; the name plays no part.
 */
using System;

namespace Utility.IO
{
    public class UsbDevice : IEquatable<UsbDevice>
    {
        #region Property Accessors

        private readonly int _vendorId;
        public int VendorId
        {
            get
            {
                return _vendorId;
            }
        }
        /// <summary>
        /// Uppercase hex without padding, so vendor id 1133 gives "0x46D".
        /// </summary>
        public string VendorIdAsString
        {
            get
            {
                return string.Format("0x{0}", _vendorId.ToString("X"));
            }
        }

        private readonly int _productId;
        public int ProductId
        {
            get
            {
                return _productId;
            }
        }
        public string ProductIdAsString
        {
            get
            {
                return string.Format("0x{0}", _productId.ToString("X"));
            }
        }

        public string SerialNumber { get; set; }
        public string Name { get; set; }

        #endregion Property Accessors

        #region Constructors

        public UsbDevice(int vendorId, int productId, string serialNumber, string name)
        {
            _vendorId = vendorId;
            _productId = productId;
            SerialNumber = serialNumber;
            Name = name;
        }

        #endregion Constructors

        #region public Functions

        /// <summary>
        /// Both serials are uppercased with invariant culture, so "ab12" matches "AB12".
        /// </summary>
        public bool Equals(int vendorId, int productId, string serialNumber)
        {
            return _vendorId == vendorId
                && _productId == productId
                && SerialNumber.ToUpperInvariant() == serialNumber.ToUpperInvariant();
        }

        public bool Equals(UsbDevice other)
        {
            return Equals(other.VendorId, other.ProductId, other.SerialNumber);
        }

        #endregion public Functions
    }
}
