using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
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
            return Start(folder => { });
        }

        /// <summary>As Start(), with the copied data folder handed to prepare before the host starts on it.</summary>
        public static Session Start(Action<string> prepare)
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "example", "data");
            string target = Path.Combine(Path.GetTempPath(), "av-example-" + Guid.NewGuid().ToString("N"));
            Copy(source, target);
            UseFreeRelayPort(Path.Combine(target, "AntiVirusServerConfiguration.xml"));
            prepare(target);
            return new Session(target);
        }

        /// <summary>Tests run beside other runs of the example: the relay of the copy listens on a port of its own.</summary>
        private static void UseFreeRelayPort(string configuration)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string text = File.ReadAllText(configuration);
            File.WriteAllText(configuration, Regex.Replace(text, "(<VirusDefServerInfo>(?:(?!</VirusDefServerInfo>).)*?<Port>)\\d+(</Port>)",
                m => m.Groups[1].Value + port + m.Groups[2].Value, RegexOptions.Singleline));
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
