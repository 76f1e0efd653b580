namespace DaliCommunicationModule
{
    /// <summary>
    /// Spelling of a successful exchange used by the group commands.
    /// </summary>
    internal static class DaliAddressStatus
    {
        public const CommunicationResult Ok = CommunicationResult.Success;
    }

    /// <summary>
    /// Result of a memory bank read as the DALI communication state names it; success is 0 like
    /// CommunicationResult.Success.
    /// </summary>
    internal enum DALICommunicationState
    {
        DALI_COMMUNICATION_DATA_RECEIVED = 0,
    }

    /// <summary>
    /// Family and sub-family codes of DALI devices (numbered in order; the product values are not
    /// known here).
    /// </summary>
    internal static class DaliConstant
    {
        internal enum DaliFamilyType
        {
            DALI_SIGNALS_CONTROLLING_DEVICE = 1,
        }

        internal enum DaliSubFamilyType
        {
            DALI_ODG = 0,
            DALI_JRM = 1,
            DALI_CLEA_2D = 2,
            DALI_PHOTOCELL = 3,
        }
    }

    internal static class DALISubFamily
    {
        internal enum CommunicationProtocolSubffamily
        {
            ExoSoft = 0,
            DALI_RS485_Gateway = 1,
        }

        internal enum Exosoft_CommunicationProtocolSubffamily
        {
            TP485 = 0,
        }
    }
}
