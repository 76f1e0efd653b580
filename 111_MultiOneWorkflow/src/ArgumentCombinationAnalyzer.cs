namespace MultiOneWorkflow
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CommandLineArguments;

    #endregion

    /// <summary>
    ///     Allows for the analyzing of command-line argument combinations.
    /// </summary>
    internal class ArgumentCombinationAnalyzer
    {
        /// <summary>
        ///     The argument factory used to create an argument list based on command-line arguments.
        /// </summary>
        private readonly CommandLineArgumentsFactory _factory;

        /// <summary>
        ///     Creates a new instance of <see cref="ArgumentCombinationAnalyzer" />.
        /// </summary>
        /// <param name="factory">
        ///     The argument factory used to create an argument list based on command-line arguments.
        /// </param>
        /// <exception cref="ArgumentNullException">factory</exception>
        public ArgumentCombinationAnalyzer(CommandLineArgumentsFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(
                    nameof(factory),
                    "Cannot create an instance of ArgumentCombinationAnalyzer. Parameter is null.");
            }

            _factory = factory;
        }

        /// <summary>
        ///     Evaluates the given command-line arguments and returns a dictionary with an <see cref="IArgument" /> as key and
        ///     the <see cref="IArgument" /> which should not be combined with it as value.
        /// </summary>
        /// <param name="args">The command-line arguments.</param>
        /// <returns>
        ///     Returns a dictionary with an <see cref="IArgument" /> as key and the <see cref="IArgument" /> which
        ///     should not be combined with it as value.
        /// </returns>
        public Dictionary<IArgument, IArgument> CombinationsNotRecommended(string[] args)
        {
            // Every flag in args is turned into an IArgument by the factory, so a pair appears
            // only when both of its flags are present on the command line.
            var argumentList = _factory.Create(args);

            var doNotCombineDictionaryTuple = new Dictionary<IArgument, IArgument>();
            var doNotCombineWithTuples = new List<Tuple<IArgument, IArgument>>();

            foreach (var argument1 in argumentList)
            {
                var type = argument1.GetType();

                // A pair exists when argument2 names the runtime type of argument1 among its
                // not-recommended types. Only argument2's list is consulted, so one side declaring
                // the pair is enough.
                foreach (var argument2 in argumentList.Where(argument2 =>
                    argument2.NotRecommendedCombination().Any(x => x == type)))
                {
                    // Both orders of each pair are recorded below, so once (a, b) is reported, (b,
                    // a) is skipped and each pair is warned about once.
                    if (doNotCombineWithTuples.Any(z =>
                        z.Item1 == argument1 && z.Item2 == argument2))
                    {
                        /*
                         * The argument combination is already accounted for since for example [-v Verbosity.Info] 
                         * is equal to [-Verbosity Verbosity.Info] from a semantic standpoint and the command-line argument type is the same for both options.
                         */
                        continue;
                    }

                    // A key holds one value, so when argument1 is already a key because a second,
                    // different argument2 also conflicts with it, the pair is stored the other way round.
                    if (!doNotCombineDictionaryTuple.ContainsKey(argument1))
                    {
                        doNotCombineDictionaryTuple.Add(argument1, argument2);
                    }
                    else if (!doNotCombineDictionaryTuple.ContainsKey(argument2))
                    {
                        doNotCombineDictionaryTuple.Add(argument2, argument1);
                    }

                    doNotCombineWithTuples.Add(new Tuple<IArgument, IArgument>(argument1, argument2));
                    // The reverse order is stored so the same pair met later from the other side
                    // is not reported a second time.
                    doNotCombineWithTuples.Add(new Tuple<IArgument, IArgument>(argument2, argument1));
                }
            }

            return doNotCombineDictionaryTuple;
        }
    }
}
