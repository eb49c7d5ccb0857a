using Xunit;

// The engine stand-in and the game keep static state (PlayerPrefs, singletons, statics), as a Unity player does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
