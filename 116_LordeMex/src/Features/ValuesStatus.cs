namespace LordeMex.Features
{
    /// <summary>
    ///     Combines a BorderStatus and a status message;
    ///     makes it easier to pass between classes.
    /// </summary>
    public class ValuesStatus
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ValuesStatus" /> class.
        /// </summary>
        /// <param name="message">The value's status messages.</param>
        /// <param name="status">The value's status.</param>
        public ValuesStatus(string message, BorderStatus status)
        {
            // Neither value is set anywhere else, so an instance keeps the message and status it
            // was built with while it is passed between classes. The message is not checked for
            // null.
            StatusMessage = message;
            Status = status;
        }

        /// <summary>
        ///     Gets the value's status message.
        /// </summary>
        public string StatusMessage { get; private set; }

        /// <summary>
        ///     Gets the value's status.
        /// </summary>
        public BorderStatus Status { get; private set; }
    }
}
