// The runtime's dispatcher, settings and events are process-wide, as in the program: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
