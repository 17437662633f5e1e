/*
 * Round-trips a configuration through JSON between two managers and checks that the printer name
 * arrives, which shows ConfigurationFromJson replaces the empty starting configuration.
 */
using FrontDesk.Client.BusinessLogic.Models;
using FrontDesk.Client.BusinessLogic.Models.Managers;
using Xunit;

namespace FrontDesk.Client.Tests
{
    public class ConfigurationManagerTests
    {
        [Fact]
        public void PrinterSurvivesJson()
        {
            var written = new ConfigurationManager(new Configuration { Printer = "Reception" });
            var read = new ConfigurationManager(new Configuration());

            read.ConfigurationFromJson(written.ConfigurationToJson());

            Assert.Equal("Reception", read.Configuration.Printer);
        }
    }
}
