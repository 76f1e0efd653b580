/*
 * Stand-in for the one Windows kernel32.dll entry point the desktop program P/Invokes
 * (110 PreferencesManager.UpdateThreadStateForSleepMode): SetThreadExecutionState. There is no
 * Windows power manager here; the stand-in keeps the calling thread's requested state and
 * returns the previous one, as the Windows call does.
 */

/* ES_CONTINUOUS: the state a thread starts with. */
static __thread unsigned int execution_state = 0x80000000u;

unsigned int SetThreadExecutionState(unsigned int flags)
{
    unsigned int previous = execution_state;
    execution_state = flags;
    return previous;
}
