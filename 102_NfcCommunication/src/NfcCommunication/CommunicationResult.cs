/*
 * Pairs an outcome value with its bytes; the constructor sets both, and callers can only read
 * them.
 */
namespace NfcCommunication
{
    public class CommunicationResult
    {
        public CommunicationResult(ResultValue result, byte[] data)
        {
            Result = result;
            Data = data;
        }

        public ResultValue Result { get; private set; }

        public byte[] Data { get; private set; }
    }
}
