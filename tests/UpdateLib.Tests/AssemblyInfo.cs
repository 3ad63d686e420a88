// The patch-client tests point WebRequest.DefaultWebProxy at a stand-in: no test may run beside them.
[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]
