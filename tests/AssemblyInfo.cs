using Xunit;

// The tests share one drive folder and the program's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
