using AppFrameWork;

// The code under test keeps process-wide state (FWAppObj.FWHost, decoder statics and singletons): a project's tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The application host the code under test logs through, on a temporary application folder (linked into each test project that needs one).</summary>
static class TestHost
{
    private static string Folder => Path.Combine(Path.GetTempPath(), typeof(TestHost).Assembly.GetName().Name);

    /// <summary>A new Host on root (else a fresh temporary folder), made the shared FWAppObj.FWHost.</summary>
    public static Host Create(string root = null)
    {
        root ??= Path.Combine(Folder, Guid.NewGuid().ToString("N"));
        FWAppObj.FWHost = null;
        Host host = new Host(root);
        FWAppObj.FWHost = host;
        return host;
    }

    /// <summary>The shared host, made once per test run.</summary>
    public static void Ensure()
    {
        lock (typeof(TestHost))
        {
            if (FWAppObj.FWHost == null)
                new Host(Folder);
        }
    }
}
