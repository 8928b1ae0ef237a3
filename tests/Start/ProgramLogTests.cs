using System;
using System.IO;
using log4net;
using log4net.Config;
using log4net.Repository;
using Xunit;

namespace AnnualReport.Tests.Start
{
    /// <summary>
    /// The log of the two programs, AnnualReport.Start and 020's simplified client: App.OnStartup configures log4net
    /// from the program's config (XmlConfigurator.Configure), here the .dll.config the build ships beside the program.
    /// </summary>
    public class ProgramLogTests
    {
        [Theory]
        [InlineData("AnnualReport.Start")]
        [InlineData("Beldevo.JYJF.Simplified")]
        public void ShippedConfigWritesTheLogBesideTheProgram(string program)
        {
            string file = Path.Combine(AppContext.BaseDirectory, program + ".log");
            ILoggerRepository repository = LogManager.CreateRepository(Guid.NewGuid().ToString("N"));
            XmlConfigurator.Configure(repository, new FileInfo(Path.Combine(AppContext.BaseDirectory, program + ".dll.config")));
            LogManager.GetLogger(repository.Name, "App").Error("Unknown database");
            repository.Shutdown();
            try
            {
                Assert.Contains("ERROR App - Unknown database", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
