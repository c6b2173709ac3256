// Stand-in for the tester hardware: start it, then run the console (015) or the web app (016) against it.
//   dotnet run --project stubs/TesterStandIn [-- <loopback ip>]     (default: TESTER_IP, else 127.0.0.1)
namespace TesterStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using TesterServer server = new TesterServer(new Tester(), args.Length > 0 ? args[0] : null);
            server.Start();
            using C2Link c2Link = C2Link.Start(server.Address, server.Tester.C2);
            Console.WriteLine($"Tester stand-in on {server.Address}:{TesterServer.Port}; announcing \"{server.Announcement}\" to {server.Address}:{TesterServer.DiscoveryPort}. Ctrl+C to stop.");
            ManualResetEvent done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
            done.WaitOne();
        }
    }
}
