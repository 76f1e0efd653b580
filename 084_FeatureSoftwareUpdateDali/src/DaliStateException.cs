/*
 * Message-only exception thrown when the update state matches no read or write step.
 */
using System;


namespace FeatureSoftwareUpdateDali
{
  public class DaliStateException : Exception
  {
    public DaliStateException(string message)
      : base(message)
    {
    }
  }
}
