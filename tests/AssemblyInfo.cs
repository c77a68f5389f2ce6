using Xunit;

// The tests drive Windows Forms under Mono, whose drawing code is not safe across parallel UI threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
