using System;
using System.IO;
using System.Runtime.CompilerServices;
using Shared.Connect;
using Xamarin.Forms.Internals;
using Xunit;

// Static state (NetStore, ConnectionManager, the main-thread queue, the stores) is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENRINEX.Tests
{
    internal static class TestEnvironment
    {
        /// <summary>
        /// Every store of the run (Realm files, preferences) goes to a folder of its own, made before any store opens.
        /// </summary>
        [ModuleInitializer]
        internal static void IsolateStoredData()
        {
            var folder = Path.Combine(Path.GetTempPath(), "fenrinex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            AppDomain.CurrentDomain.ProcessExit += (_, _) =>
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
            };
        }

        /// <summary>
        /// Runs the main-thread queue until the condition holds (10 s at most).
        /// </summary>
        public static void Until(Func<bool> condition, string what)
        {
            Assert.True(MainThreadQueue.RunUntil(condition, TimeSpan.FromSeconds(10)), "timed out waiting for " + what);
        }
    }

    /// <summary>
    /// The server stand-in, in-process on loopback; the trip moves only on the test's commands.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public TaxiServer.Server Server { get; } =
            new TaxiServer.Server { StepDelay = 200, AutoPlay = false, Log = _ => { } }.Start(TaxiServer.Server.FreePort(), 0);

        public TaxiServer.Server Use()
        {
            NetStore.Current.RegistryMajorDomain("127.0.0.1", Server.TcpPort, Server.HttpUrl);
            NetStore.Current.RegistryMinorDomain(null, 0, null);
            return Server;
        }

        public void Dispose() => Server.Stop();
    }

    [CollectionDefinition(Name)]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
        public const string Name = "server";
    }
}
