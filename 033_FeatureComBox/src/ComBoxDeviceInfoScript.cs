/*
 * Reads five ASCII text fields of device information from one memory bank of a network node and
 * stores them as a single row in the script's device info table. ReadParameters_L resets the
 * cached strings, then issues one read per field, and every reply is routed to OnReadParameters.
 * That callback picks the field by the address carried in the reply. The row is added only when
 * the modem version reply is handled.
 */
using System.Collections.Generic;
using System.Text;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

// ReSharper disable once InconsistentNaming
internal class ComBoxDeviceInfoScript : ComBoxReadOnlyScript
{
    private const byte CTC_ID_ADDRESS = 0x04;
    private const byte COMMERCIAL_DESIGNATION10_NC_ADDRESS = 0x21;
    private const byte COMMERCIAL_DESIGNATIONLLC_ADDRESS = 0x31;
    private const byte SWVERSION_ADDRESS = 0x52;
    private const byte MODEM_HW_SW_VERSION_ADDRESS = 0x6E;
    private const ushort COMBOX_MB = 0x5300;

    private string _ctcId;
    private string _10Nc;
    private string _llc;
    private string _swVersion;
    private string _modemHwSwVersion;

    internal ComBoxDeviceInfoScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Only this one bank is reported, because every field read below lives in it.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        List<ushort> addresses = new List<ushort>();
        addresses.Add(COMBOX_MB);

        return addresses;
    }

    /// <summary>
    /// Start and end addresses are passed equal, so each request covers a single address.
    /// </summary>
    protected override void ReadParameters_L(NetworkNode node)
    {
        // Empty the read fields 
        Clear();

        // Read CTCID
        ReadMemoryBank(COMBOX_MB, CTC_ID_ADDRESS, CTC_ID_ADDRESS, OnReadParameters, node);

        // Read commercialDesignation10nc
        ReadMemoryBank(COMBOX_MB, COMMERCIAL_DESIGNATION10_NC_ADDRESS, COMMERCIAL_DESIGNATION10_NC_ADDRESS, OnReadParameters, node);

        // Read LLC
        ReadMemoryBank(COMBOX_MB, COMMERCIAL_DESIGNATIONLLC_ADDRESS, COMMERCIAL_DESIGNATIONLLC_ADDRESS, OnReadParameters, node);

        // Read SWVersion
        ReadMemoryBank(COMBOX_MB, SWVERSION_ADDRESS, SWVERSION_ADDRESS, OnReadParameters, node);

        // Read ModemHWSWVersion
        ReadMemoryBank(COMBOX_MB, MODEM_HW_SW_VERSION_ADDRESS, MODEM_HW_SW_VERSION_ADDRESS, OnReadParameters, node);
    }

    private void OnReadParameters(CommunicationMessage message)
    {
        byte addr = message.Addr;
        
        // Get CTC ID
        if (addr == CTC_ID_ADDRESS)
        {
            // ASCII decoding maps each byte to one character, so bytes 0x41 0x42 give "AB"; bytes
            // above 0x7F become '?'.
            _ctcId = Encoding.ASCII.GetString(message.Data);
        }
        
        // Get commercial designation 10NC
        if (addr == COMMERCIAL_DESIGNATION10_NC_ADDRESS)
        {
            _10Nc = Encoding.ASCII.GetString(message.Data);
        }

        // Get llc
        if (addr == COMMERCIAL_DESIGNATIONLLC_ADDRESS)
        {
            _llc = Encoding.ASCII.GetString(message.Data);
        }

        // Get SW version
        if (addr == SWVERSION_ADDRESS)
        {
            _swVersion = Encoding.ASCII.GetString(message.Data);
        }

        // Get modem HW SW version
        if (addr == MODEM_HW_SW_VERSION_ADDRESS)
        {
            // Because the row is written here, any field whose reply has not been handled yet goes
            // in as the empty string set by Clear, and every modem reply adds another row.
            _modemHwSwVersion = Encoding.ASCII.GetString(message.Data);

            // Add data row 
            AddDeviceInfoRow(_ctcId, _10Nc, _llc, _swVersion, _modemHwSwVersion);
        }
    }

    /// <summary>
    /// Clears variables
    /// </summary>
    private void Clear()
    {
        _10Nc = string.Empty;
        _llc = string.Empty;
        _swVersion = string.Empty;
        _modemHwSwVersion = string.Empty;
        _ctcId = string.Empty;
    }
}
