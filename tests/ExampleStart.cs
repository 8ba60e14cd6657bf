using System;
using System.IO;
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
