using System;

namespace MultiOne.Forms
{
    /// <summary>
    /// Delegate for a focus timer.
    /// </summary>
    /// <param name="form">The parent form referenced timer.</param>
    public delegate void FocusDelegate(ParentUserForm form);
}
