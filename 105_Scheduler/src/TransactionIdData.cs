/*
 * Pairs an integer transaction id with the ScheduleItem it belongs to; both are set once, in the
 * constructor.
 */
namespace Scheduler
{
    public class TransactionIdData
    {
        public TransactionIdData(int transactionId, ScheduleItem item)
        {
            TransactionId = transactionId;
            TransactionItem = item;
        }

        public int TransactionId { get; }
        public ScheduleItem TransactionItem { get; }
    }
}
