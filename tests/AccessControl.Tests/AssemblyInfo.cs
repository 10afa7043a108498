using Xunit;

// The WinForms tests share one display; run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
