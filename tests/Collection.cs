using Xunit;

// The shared DBConnect connection is static, so the tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
