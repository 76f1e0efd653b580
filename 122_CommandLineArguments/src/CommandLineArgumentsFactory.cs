using System;
using System.Collections.Generic;

namespace CommandLineArguments
{
    /// <summary>
    ///     Creates an argument list from command-line arguments given as flag/value pairs.
    /// </summary>
    public class CommandLineArgumentsFactory
    {
        /// <summary>
        ///     Turns every flag in <paramref name="args" /> (the even positions) into an <see cref="IArgument" />.
        /// </summary>
        public IEnumerable<IArgument> Create(string[] args)
        {
            var arguments = new List<IArgument>();
            for (var i = 0; i < args.Length; i += 2)
            {
                arguments.Add(new Argument(args[i]));
            }

            return arguments;
        }

        /// <summary>
        ///     A flag given on the command line; no combination of flags is declared not recommended.
        /// </summary>
        private class Argument : IArgument
        {
            public Argument(string flag)
            {
                Flag = flag;
            }

            public string Flag { get; }

            public IEnumerable<Type> NotRecommendedCombination()
            {
                return Type.EmptyTypes;
            }
        }
    }
}
