using System;
using System.Collections.Generic;

namespace CommandLineArguments
{
    /// <summary>
    ///     A command-line argument (a flag given on the command line).
    /// </summary>
    public interface IArgument
    {
        /// <summary>
        ///     The flag as given on the command line.
        /// </summary>
        string Flag { get; }

        /// <summary>
        ///     The argument types that should not be combined with this argument.
        /// </summary>
        IEnumerable<Type> NotRecommendedCombination();
    }
}
