using Xunit;

// The program's communication manager is one instance, and the simulated DALI bus is shared:
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
