/*
 * Event data carrying a single boolean outcome, set once at construction and exposed read-only
 * through Result.
 */
using System;

internal class ResultEventArgs2 : EventArgs
{
    private readonly bool commIsOk;

    internal ResultEventArgs2 (bool result)
    {
        this.commIsOk = result;
    }

    internal bool Result
    {
        get {
            return this.commIsOk;
        }
    }
}
