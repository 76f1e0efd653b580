/*
 * Keeps a bounded, timestamped text trace of activities and their results. LogActivity and
 * LogResult each format one line with the current invariant-culture time and the activity id, then
 * pass it to Log, which keeps only the newest entries. Trace returns a copy, headed by a marker
 * line once any entry has been dropped; Reset empties the queue and lowers that marker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ActivitiesInterface;
using ActivitiesExecutor;

internal class ActivityLog
{
	public enum ActivityResult
	{
		Unknown,
		Success,
		Failure,
		Cancel,
		Retry,
		Skip,
		Terminate
	}

	/// <summary>
	/// With this cap, the 101st call to Log drops the first entry.
	/// </summary>
	private const int MAX_TRACE_LENGTH = 100;

	private readonly Queue<string> _activityTrace;

	private bool _clipped;

	public List<string> Trace
	{
		get
		{
			// A new list on each read, so callers cannot change the queue; it holds up to 101
			// lines when clipped.
			List<string> trace = new List<string>();
			if (_clipped)
			{
				trace.Add(Strings.LookupText03);
			}
			trace.AddRange(_activityTrace);
			return trace;
		}
	}

	public ActivityLog()
	{
		_activityTrace = new Queue<string>();
		_clipped = false;
	}

	public void Reset()
	{
		_activityTrace.Clear();
		_clipped = false;
	}

	public void LogResult(IActivity activity, ActivityResult result, string activityId)
	{
		string message;
		switch (result)
		{
		case ActivityResult.Success:
			message = global::ActivitiesExecutor.Strings.LookupText05;
			break;
		case ActivityResult.Failure:
			message = global::ActivitiesExecutor.Strings.LookupText04;
			break;
		case ActivityResult.Cancel:
			message = global::ActivitiesExecutor.Strings.LookupText06;
			break;
		// Unknown, Retry, Skip and Terminate all share this message.
		default:
			message = global::ActivitiesExecutor.Strings.LookupText07;
			break;
		}
		Log(string.Format(global::ActivitiesExecutor.Strings.LookupText01, Now(), activityId, message));
	}

	public void LogActivity(IActivity activity, string activityId)
	{
		Log(string.Format(global::ActivitiesExecutor.Strings.LookupText02, Now(), activityId));
	}

	private void Log(string message)
	{
		_activityTrace.Enqueue(message);
		// Evicts oldest entries until at most MAX_TRACE_LENGTH remain. Setting _clipped here keeps
		// the flag raised until Reset.
		while (_activityTrace.Count > MAX_TRACE_LENGTH)
		{
			_clipped = true;
			_activityTrace.Dequeue();
		}
	}

	private string Now()
	{
		return DateTime.Now.ToString(CultureInfo.InvariantCulture);
	}
}
