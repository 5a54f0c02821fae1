using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Grid;
using Nursery;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the stand-in grid on 127.0.0.1 for the tests of one collection and stops it at the end.
    /// </summary>
    public class GridFixture : IDisposable
    {
        private readonly StringWriter log = new StringWriter();
        private readonly GridServer grid;

        public GridFixture()
        {
            grid = new GridServer(1440, null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.txt"), log);
            grid.Start();
            // Mono reads application settings from the entry assembly's config, and the test host
            // has none: the Nursery's IPA setting gets the address of tests/App.config here.
            Type settings = typeof(MsgInterface).Assembly.GetType("Nursery.Properties.Settings");
            ApplicationSettingsBase nursery = (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            nursery["IPA"] = ConfigurationManager.AppSettings["IPA"];
        }

        public string Log { get { return log.ToString(); } }

        public void Dispose() { grid.Stop(); }

        /// <summary>
        /// Pumps the window messages (the prim snooper is a Windows Forms timer) until the
        /// condition holds or ten seconds pass.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }
    }

    [CollectionDefinition("Grid")]
    public class GridCollection : ICollectionFixture<GridFixture> { }
}
