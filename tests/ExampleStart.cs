using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the example host on a fresh copy of example/data, with dialogs handed to the test.</summary>
    public static class ExampleStart
    {
        public static Session Start()
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "example", "data");
            string target = Path.Combine(Path.GetTempPath(), "av-example-" + Guid.NewGuid().ToString("N"));
            Copy(source, target);
            // The relay listens on a free port of its own, so that test runs side by side do not collide.
            string configuration = Path.Combine(target, "AntiVirusServerConfiguration.xml");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            File.WriteAllText(configuration, File.ReadAllText(configuration).Replace("<Port>7724</Port>", "<Port>" + port + "</Port>"));
            return new Session(target);
        }

        private static void Copy(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(source))
            {
                if (Path.GetFileName(dir) != "state")
                {
                    Copy(dir, Path.Combine(target, Path.GetFileName(dir)));
                }
            }
        }
    }
}
