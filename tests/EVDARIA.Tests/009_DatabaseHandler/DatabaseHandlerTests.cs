using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DatabaseHandler;
using DatabaseHandler.EcoFactoryLink;
using Utility;
using Xunit;

namespace EVDARIA.Tests.DatabaseHandler
{
    // One collection: the handlers are process-wide singletons over the shipped database.db3.
    [CollectionDefinition("DriverDatabase", DisableParallelization = true)]
    public class DriverDatabaseCollection
    {
    }

    [Collection("DriverDatabase")]
    public class DriverDatabaseTests
    {
        private static ISqliteDatabaseHandler Db()
        {
            var db = SqliteDatabaseHandler.Instance;
            db.ValidateDatabaseConnection();
            return db;
        }

        [Fact]
        public void ShippedDatabaseValidates()
        {
            Assert.True(DatabaseHandlerUtility.ValidateDatabaseConnections());
        }

        [Fact]
        public void ListsDriversByProfileAndProtocol()
        {
            var all = Db().GetSupportedDrivers(ApplicationProfile.All);
            Assert.Equal(new[] { "SimLED 40W DALI", "SimLED 75W DALI" }, all.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["driverName"]));

            // Only the visible profiles are listed; no device speaks LPC (asked as "LPC", stored as "LPC80x").
            Assert.Single(Db().GetSupportedDriversByProtocol("DALI", ApplicationProfile.Engineering, new[] { 2 }).Rows);
            Assert.Equal(2, Db().GetSupportedDriversByProtocol("DALI", ApplicationProfile.All, new[] { 1, 2 }).Rows.Count);
            Assert.Empty(Db().GetSupportedDriversByProtocol("LPC", ApplicationProfile.All, new[] { 1, 2 }).Rows);
        }

        [Fact]
        public void FindsDeviceAndItsDataContainerByNameVersionAndProtocol()
        {
            var table = Db().GetDeviceIdAndDataContainerFile("SimLED 40W DALI", "1.0", "dali");
            Assert.Equal(1, table.Rows[0]["deviceId"]);
            Assert.StartsWith("<?xml", (string)table.Rows[0]["dataContainerFile"]);

            // Name and version must match exactly.
            Assert.Empty(Db().GetDeviceIdAndDataContainerFile("SimLED 40W DALI", "2.1", "DALI").Rows);
        }

        [Fact]
        public void ReadsFeaturesByVisibilityFromProtocolAndDevice()
        {
            var engineering = Db().GetFeaturesForDeviceEngineering(1, "DALI").Rows.Cast<System.Data.DataRow>().Select(r => (int)r["featureId"]);
            Assert.Equal(new[] { 1, 2, 5 }, engineering.OrderBy(id => id));
            // Feature 4 comes through the protocol, feature 3 through the device.
            var expert = Db().GetFeaturesForDeviceExpert(2, "DALI").Rows.Cast<System.Data.DataRow>().Select(r => (int)r["featureId"]);
            Assert.Equal(new[] { 3, 4 }, expert.OrderBy(id => id));
            Assert.Empty(Db().GetFeaturesForDeviceEngineering(2, "DALI").Rows);
        }

        [Fact]
        public void ReadsAccessLevelsAndFirmwareUpdateLevel()
        {
            var levels = Db().GetAccessLevelsForDevice(1).Rows.Cast<System.Data.DataRow>();
            Assert.Equal(new[] { 1, 2 }, levels.Select(r => (int)r["engineeringLevelId"]));

            bool traceability = false, readout = true, firmware = false;
            Db().GetDeviceProperties(1, ref traceability, ref readout, ref firmware);
            Assert.True(traceability && firmware && !readout);
            int level = 0;
            string password = null;
            Assert.True(Db().GetFirmwareUpdateAccessLevel(1, ref level, ref password));
            Assert.Equal(Tuple.Create(2, "2 2 2 2 2 2 2"), Tuple.Create(level, password));

            // Device 2 does not provide the memory feature: no level, empty password.
            Assert.False(Db().GetFirmwareUpdateAccessLevel(2, ref level, ref password));
            Assert.Equal(Tuple.Create(0, string.Empty), Tuple.Create(level, password));
        }

        [Fact]
        public void ReadsParametersAndDeviceInformation()
        {
            Assert.Equal("2", Db().GetDeviceParameters(1)["DaliMajorVersion"]);
            Assert.Equal("100", Db().GetFeatureParameters(1)["MinDimLevel"]["Max"]);
            var info = Db().GetDeviceInformationByDeviceId(2, false);
            Assert.Equal(new[] { "SimLED 75W DALI", "2.1", "DALI", "100000000002" }, new[] { info.Name, info.Version, info.Protocol, info.TwelveNc });
            Assert.Null(Db().GetDeviceInformationByDeviceId(99).Name);
        }

        [Fact]
        public void ChecksMemoryBanksAndParameterLocations()
        {
            var banks = MemoryBanksDatabaseHandler.Instance;
            banks.ValidateDatabaseConnection();
            Assert.True(banks.CheckIfMemoryBankIsSupported(0, 2, 0));
            Assert.False(banks.CheckIfMemoryBankIsSupported(0, 3, 0));

            var gtin = banks.GetParameterValues(0, 1, 0, "GTIN");
            Assert.Equal(Tuple.Create(3, 6), Tuple.Create(gtin.Offset, gtin.BytesToRead));
            Assert.Equal(2, banks.GetParameterValues(1, 1, "LockByte").Offset);
            Assert.Null(banks.GetParameterValues(0, 2, 0, "LockByte"));
        }
    }

    [Collection("DriverDatabase")]
    public class CloudDatabaseTests
    {
        // The cloud database lies in the entry program's application data folder, so the job runs in
        // a domain whose entry program is a probe with a product name and profile.
        [Fact]
        public void SavesAndReadsBackFixtureAndLuminaireTypes()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(CloudDatabaseTests).Assembly.CodeBase).LocalPath);
            string exe = Path.Combine(Path.GetTempPath(), "CloudProbe" + Guid.NewGuid().ToString("N") + ".exe");
            string home = Path.Combine(Path.GetTempPath(), "evdaria-cloud-" + Guid.NewGuid().ToString("N"));
            var options = new System.CodeDom.Compiler.CompilerParameters(new[] { typeof(AssemblyInfo).Assembly.Location }, exe) { GenerateExecutable = true };
            var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
                "[assembly: System.Reflection.AssemblyProduct(\"CloudProbe\")] [assembly: Utility.AssemblyInfoAttributes.Profile(\"Test\")] static class P { static void Main() { } }");
            Assert.Empty(compiled.Errors);
            var previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            AppDomain domain = AppDomain.CreateDomain("cloud", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                domain.ExecuteAssembly(exe);
                domain.DoCallBack(RunCloudJob);
                Assert.Equal("Street 1|900|2||100000000002", domain.GetData("result"));
                // The file lies inside the application data folder, not beside it.
                Assert.True(File.Exists(Path.Combine(home, "CloudProbe.Test", "cloud.db3")));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
                File.Delete(exe);
            }
        }

        private static void RunCloudJob()
        {
            ICloudDatabaseHandler cloud = new CloudDatabaseHandler(DatabaseEnvironment.Live);
            cloud.SaveFixtureTypes(new List<FixtureType> { new FixtureType { CommercialName = "Street 1", MinLumenOutput = 100, MaxLumenOutput = 900, Variant = 2, Uid12Nc = "100000000001" } });
            var fixture = cloud.GetFixtureTypes().Single();
#pragma warning disable 612, 618
            cloud.SaveLuminaireTypes(new List<LuminaireType> { new LuminaireType { IdLuminaire12Nc = "100000000002", LuminaireVersion = "3" } });
            var luminaire = cloud.GetLuminaireTypes().Single();
#pragma warning restore 612, 618
            AppDomain.CurrentDomain.SetData("result", string.Join("|", fixture.CommercialName, fixture.MaxLumenOutput, fixture.Variant, fixture.Version, luminaire.IdLuminaire12Nc));
        }
    }
}
