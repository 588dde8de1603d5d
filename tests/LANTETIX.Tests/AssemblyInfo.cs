using Xunit;

// The language of the interface is global (GPlot.Languages), so tests that switch it must not run
// side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
