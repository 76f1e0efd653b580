/*
 * Settable event data for one logged frame: timestamps, data, an error code and text, an answer
 * flag and command details, mostly held as strings.
 */
using System;

namespace CommLayerInterface
{
	public class SniffingDataEventArgs : EventArgs 
	{ 	// Log data
		public string TimeStamp { get; set; }
		public string Data { get; set; }
		public int ErrorCode { get; set; }
		public string ErrorMessage { get; set; }
		public string IsAnswer { get; set; }

		public string FrameTimeStamp { get; set; }

		
		public string CommandId { get; set; }

		public string CommandName { get; set; }
		public string CommandType { get; set; }
		public string CommandAddress { get; set; }

    }
}
