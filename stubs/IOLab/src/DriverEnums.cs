// Stand-in for the USB DALI interface library (IOLab.DaliBuster2Driver.Types.Enums): command codes of the
// DaliBuster2 driver that EVDARIA sends through its own command path.
namespace IOLab.DaliBuster2Driver.Types.Enums
{
    public enum DaliDefaultCommands : byte
    {
        EnableDeviceType = 0xC1,
    }

    public enum DaliSpecialDaliCommands : byte
    {
        SetSearchAddH = 0xB1,
    }

    public enum ControlDeviceCommands : byte
    {
        DTR0_FostatusInformation = 0x98,
    }
}
