using System;
using System.IO;
using EvnoTec.ZaldeLix.Customization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvnoTec.Tests
{
    /// <summary>
    /// Hands in the host stand-in as the CAD program does and gives each test its own folder.
    /// </summary>
    public abstract class HostedTest : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "evnotec-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Both host slots are static and shared by every section. That is why the assembly turns
        /// off parallel test runs.
        /// </summary>
        protected HostedTest()
        {
            Directory.CreateDirectory(dir);
            var host = new ZaldeLixHost.HostServices();
            CustomizationSection.HostServices = host;
            Util.HostService = host;
        }

        protected string PathOf(string name) => Path.Combine(dir, name);

        public virtual void Dispose()
        {
            // Cleared so no host is left behind for a test that does not set one.
            CustomizationSection.HostServices = null;
            Util.HostService = null;
            Directory.Delete(dir, true);
        }
    }
}
