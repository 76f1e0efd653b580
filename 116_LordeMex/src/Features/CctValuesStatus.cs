/*
 * Two plain mutable holders: one groups a BorderStatus for the values, warm and cold parts, the
 * other groups three strings in the same order, and neither class checks its members.
 */
using System.Windows.Forms;
using System.Resources;
using Utility;
namespace LordeMex.Features
{
    public class CctValuesStatus
    {
        public CctValuesStatus(BorderStatus valueStatus, BorderStatus warmStatus, BorderStatus coldStatus)
        {
            ValuesStatus = valueStatus;
            WarmStatus = warmStatus;
            ColdStatus = coldStatus;
        }

        /// <summary>
        /// Public setters let any holder replace a status after construction.
        /// </summary>
        public BorderStatus ValuesStatus { get; set; }
        public BorderStatus WarmStatus { get; set; }
        public BorderStatus ColdStatus { get; set; }
    }

    public class CctValuesStatusMessage
    {
        /// <summary>
        /// No argument is checked, so null or empty strings are stored unchanged.
        /// </summary>
        public CctValuesStatusMessage(string valueStatusMessage, string warmStatusMessage, string coldStatusMessage)
        {
            ValueStatusMessage = valueStatusMessage;
            WarmStatusMessage = warmStatusMessage;
            ColdStatusMessage = coldStatusMessage;
        }

        public string ValueStatusMessage { get; set; }
        public string WarmStatusMessage { get; set; }
        public string ColdStatusMessage { get; set; }
    }
}
