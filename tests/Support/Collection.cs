using Xunit;

// C4System is one per program, so tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
