/*
 * Carries one boolean outcome, set once at construction and read through Success.
 */
using System;

internal class ResultEventArgs : EventArgs
{
    private readonly bool _result;

    internal ResultEventArgs(bool result)
    {
        _result = result;
    }

    internal bool Success
    {
        get { return _result; }
    }
}
