using Xunit;

// Several test classes point WebRequest.DefaultWebProxy at their own listener: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
