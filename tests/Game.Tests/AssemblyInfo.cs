using Xunit;

// The framework keeps its settings and the game its state in statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
