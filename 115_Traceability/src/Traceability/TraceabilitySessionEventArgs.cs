/*
 * Carries the outcome of a traceability session start: the mode the session runs in and whether
 * starting succeeded, both fixed at construction.
 */
using FeaturesHandler;
using System;

namespace Traceability
{
	public class TraceabilitySessionEventArgs : EventArgs
	{
		public TraceabilitySessionEventArgs(TraceabilitySessionMode sessionMode, bool success)
		{
			SessionMode = sessionMode;
			Success = success;
		}

		public TraceabilitySessionMode SessionMode { get; private set; }

		public bool Success { get; private set; }
	}
}
