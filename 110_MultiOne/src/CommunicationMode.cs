/*
 * Lists five communication modes; Dali is an alias that shares DALI's value.
 */
namespace MultiOne
{
    public enum CommunicationMode
    {
        DALI,
        ZigBee,
        ArtNet,
        NFC,
        Ace,
        Dali = DALI
    }
}
