/*
 * Supplies the allowed values and display texts for the LPT execution state and test result
 * parameters, as byte keys mapped to texts from Strings.
 */
using System.Collections.Generic;

namespace FeatureLpt
{
    public static class LptViewModelDefaults
    {
        public static Dictionary<byte, string> ExecutionStateDefaults
        {
            get
            {
                // Each get builds a new dictionary, so a caller that edits its copy leaves later
                // reads untouched. Two enum members with the same byte value would make this
                // initializer throw ArgumentException.
                Dictionary<byte, string> executionStateDict = new Dictionary<byte, string>()
                {
                    {(byte)LptConstants.ExecutionState.START, Strings.ExecutionStateOption1 },
                    {(byte)LptConstants.ExecutionState.STOP, Strings.ExecutionStateOption2 }
                };
                return executionStateDict;
            }
        }

        public static Dictionary<byte, string> TestResultDefaults
        {
            get
            {
                Dictionary<byte, string> testStateDict = new Dictionary<byte, string>()
                {
                    {(byte)LptConstants.TestResult.Clear, Strings.TestResultOption1  },
                    {(byte)LptConstants.TestResult.Successful, Strings.TestResultOption3 },
                    {(byte)LptConstants.TestResult.Error,Strings.TestResultOption2 },
                    {(byte)LptConstants.TestResult.Running, Strings.TestResultOption4  }
                };
                return testStateDict;
            }
        }
    }
}
