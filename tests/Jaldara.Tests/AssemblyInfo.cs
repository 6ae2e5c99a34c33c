using Xunit;

// The app keeps its state in static classes and one settings file, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
