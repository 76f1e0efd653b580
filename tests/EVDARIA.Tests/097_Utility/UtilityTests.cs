using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.CSharp;
using Utility;
using Utility.Retry;
using Xunit;

namespace EVDARIA.Tests.Utility
{
    public class FeatureSetTests
    {
        [Fact]
        public void NamesAreFoundByFeatureId()
        {
            var fcc = FeatureSet.Fcc;
            Assert.Equal(fcc.LongName, FeatureSet.GetLongNameByFeatureId(fcc.FeatureId));
            Assert.Equal(fcc.ShortName, FeatureSet.GetShortNameByFeatureId(fcc.FeatureId));
            Assert.Equal(FeatureLongName.ActiveMode, FeatureSet.GetDisplayName(FeatureName.FAA_ActiveMode));
            Assert.Same(typeof(FccFeatures), FeatureSet.GetFeatureByLongName(fcc.LongName).GetType());
        }

        [Fact]
        public void UnknownIdsAndKeys()
        {
            Assert.Null(FeatureSet.GetLongNameByFeatureId("no such feature"));
            Assert.Null(FeatureSet.GetOwpExtendedShortNameByFeatureId("no such feature"));
            Assert.Throws<KeyNotFoundException>(() => FeatureSet.GetDisplayName("no such key"));
        }

        [Fact]
        public void OwpExtendedShortNameFallsBackToShortNameOnlyWhenEmpty()
        {
            var fcc = FeatureSet.Fcc;
            var tunableWhite = FeatureSet.TunableWhite;
            Assert.Equal(fcc.ShortName, FeatureSet.GetOwpExtendedShortNameByFeatureId(fcc.FeatureId));
            Assert.Equal(tunableWhite.OwpExtendedShortName, FeatureSet.GetOwpExtendedShortNameByFeatureId(tunableWhite.FeatureId));
            Assert.NotEqual(tunableWhite.ShortName, tunableWhite.OwpExtendedShortName);
        }
    }

    public class NamesAndOrderTests
    {
        [Fact]
        public void ActiLumeModeCodesGetTheirNames()
        {
            Assert.Equal("External control", FeatureSet.ActiLumeMode.GetActiLumeModeName(3));
        }

        [Fact]
        public void WiredModeCodesWithANameGetItAndHigherCodesReadAsDaliCommands()
        {
            Assert.Equal("Accelerated hold", FeatureSet.ActiLumeWiredMode.GetActiLumeWiredModeName(18));
            Assert.Equal("SCM Battery support", FeatureSet.ActiLumeWiredMode.GetActiLumeWiredModeName(38));
            Assert.Equal("24 bit DALI command", FeatureSet.ActiLumeWiredMode.GetActiLumeWiredModeName(39));
        }

        [Fact]
        public void NumbersInNamesSortByTheirValue()
        {
            Assert.True(new NaturalStringComparer().Compare("Scene 9", "Scene 10") < 0);
        }
    }

    public class ConversionTests
    {
        [Fact]
        public void HexRoundTripKeepsLeadingZeros()
        {
            byte[] bytes = Conversion.ParseHexStringToByteArray("0x0A01FF");
            Assert.Equal(new byte[] { 0x0A, 0x01, 0xFF }, bytes);
            Assert.Equal("0A01FF", Conversion.ParseByteArrayToHexString(bytes));
        }

        [Fact]
        public void BadHexIsRejected()
        {
            Assert.Throws<ArgumentException>(() => Conversion.ParseHexStringToByteArray(""));
            Assert.Throws<ArgumentException>(() => Conversion.ParseHexStringToByteArray("ABC"));
            Assert.Throws<FormatException>(() => Conversion.ParseHexStringToByteArray("ZZ"));
            Assert.False(Conversion.TryParseHexStringToByteArray("ABC", out byte[] result));
            Assert.Empty(result);
        }

        [Fact]
        public void Bcd()
        {
            Assert.Equal(new byte[] { 0x01, 0x23, 0x45 }, Conversion.ConvertUnsignedLongToBcd(12345));
            Assert.Equal(new byte[] { 0x91, 0x23, 0x45 }, Conversion.ConvertUnsignedLongToBcd(12345, '9'));
            Assert.Equal(new byte[] { 0x00, 0x01, 0x23, 0x45 }, Conversion.ConvertUnsignedLongToBcdWithLeftPadding(12345, 4));
            Assert.Throws<ArgumentException>(() => Conversion.ConvertUnsignedLongToBcdWithLeftPadding(12345, 2));
            Assert.Throws<ArgumentOutOfRangeException>(() => Conversion.ConvertUnsignedLongToBcd(1, 'a'));
        }

        [Fact]
        public void Endianness()
        {
            Assert.Equal(new byte[] { 0x12, 0x34 }, ((ushort)0x1234).ToBigEndianByteArray());
            Assert.Equal(new byte[] { 0x34, 0x12 }, ((ushort)0x1234).ToLittleEndianByteArray());
            Assert.Equal(new byte[] { 0xFF, 0xFE }, ((short)-2).ToBigEndianByteArray());
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, 0x12345678u.ToLittleEndianByteArray());
            Assert.Equal(0x123456u, new byte[] { 0x12, 0x34, 0x56 }.ToUInt());
            Assert.Equal((ushort)0x0203, new byte[] { 0x01, 0x02, 0x03 }.ToUShort());
            Assert.Equal((short)-2, new byte[] { 0xFF, 0xFE }.ToShort());
        }

        [Fact]
        public void WrongByteCountNamesTheParameter()
        {
            var empty = Assert.Throws<ArgumentOutOfRangeException>(() => new byte[0].ToUInt());
            Assert.Equal("bigEndianBytes", empty.ParamName);
            var tooLong = Assert.Throws<ArgumentOutOfRangeException>(() => new byte[5].ToShort());
            Assert.Equal("bigEndianBytes", tooLong.ParamName);
        }
    }

    public class DaliTests
    {
        [Fact]
        public void ArcPowerAndFadeConversions()
        {
            for (int index = 0; index < 16; index++)
                Assert.True(Dali.FadeIndexToSecond(index) >= 0);
            int level = Dali.ArcPowerToLightLevel(10);
            Assert.InRange(Dali.LightLevelToArcPower(level), 0, 1000);
            Assert.True(Dali.ArcPowerToLinearPercentage(30) >= Dali.ArcPowerToLinearPercentage(1));
        }

        [Fact]
        public void OutOfRangeInputsAreClampedOrFallBack()
        {
            Assert.Equal(Dali.FadeIndexToSecond(0), Dali.FadeIndexToSecond(16));
            Assert.Equal(Dali.FadeIndexToSecond(0), Dali.FadeIndexToSecond(-1));
            Assert.Equal(Dali.ArcPowerToLightLevel(-100), Dali.ArcPowerToLightLevel(int.MinValue));
            Assert.Equal(Dali.ArcPowerToLightLevel(1000), Dali.ArcPowerToLightLevel(int.MaxValue));
            Assert.Equal(Dali.ArcPowerToLinearPercentage(1000), Dali.ArcPowerToLinearPercentage(int.MaxValue));
            Assert.Equal(Dali.LightLevelToArcPower(-100), Dali.LightLevelToArcPower(int.MinValue));
        }
    }

    public class CalculationTests
    {
        [Fact]
        public void NtcTemperatureAndResistance()
        {
            Assert.Equal(10000.0, Calculation.TemperatureToResistanceDouble(25, 3950, 10000), 6);
            Assert.Equal(25.0, Calculation.ResistanceToTemperatureDouble(10000, 3950, 10000), 6);
            double r = Calculation.TemperatureToResistanceDouble(60, 3950, 10000, 1000);
            Assert.Equal(60.0, Calculation.ResistanceToTemperatureDouble(r, 3950, 10000, 1000), 6);
            Assert.True(Calculation.TemperatureToResistanceDouble(80, 3950, 10000) < Calculation.TemperatureToResistanceDouble(20, 3950, 10000));
        }

        [Fact]
        public void IntegerNtcResultsRoundUp()
        {
            double r = Calculation.TemperatureToResistanceDouble(30, 3950, 10000);
            Assert.Equal((int)Math.Ceiling(r), Calculation.TemperatureToResistance(30, 3950, 10000));
            Assert.Equal(31, Calculation.ResistanceToTemperature(Calculation.TemperatureToResistanceDouble(30.2, 3950, 10000), 3950, 10000));
            Assert.Equal(-3, Calculation.ResistanceToTemperature(Calculation.TemperatureToResistanceDouble(-3.7, 3950, 10000), 3950, 10000));
        }

        [Fact]
        public void ChecksumsAndCrcs()
        {
            Assert.Equal(253, Calculation.CalculateCheckSum(new byte[] { 1 }, 2));
            byte[] data = { 0x10, 0xF0, 0x33 };
            Assert.Equal(0, (byte)(0x10 + 0xF0 + 0x33 + Calculation.CalculateCheckSum(data)));
            Assert.Equal(0x29B1, Calculation.CalculateCrc16Ccitt(Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(254, Calculation.Calculate16BitAdditiveCrc(Enumerable.Repeat((byte)0xFF, 258).ToArray()));
        }
    }

    public class AssemblyInfoTests
    {
        [Fact]
        public void BuildTimeIsReadFromTheLinkTimestamp()
        {
            Assembly utility = typeof(AssemblyInfo).Assembly;
            DateTime built = AssemblyInfo.GetBuildDateTime(utility);
            Assert.InRange(built, File.GetLastWriteTime(utility.Location).AddDays(-1), File.GetLastWriteTime(utility.Location).AddMinutes(1));
        }

        [Fact]
        public void AnEntryProgramGetsItsDataPathsAndATrialFromItsLinkTime()
        {
            string bin = Path.GetDirectoryName(typeof(AssemblyInfo).Assembly.Location);
            string exe = Path.Combine(Path.GetTempPath(), "UtilityProbe" + Guid.NewGuid().ToString("N") + ".exe");
            var options = new CompilerParameters(new[] { typeof(AssemblyInfo).Assembly.Location }, exe) { GenerateExecutable = true };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options,
                "[assembly: System.Reflection.AssemblyProduct(\"EvdariaProbe\")] [assembly: Utility.AssemblyInfoAttributes.Profile(\"Test\")]" +
                "static class P { static void Main() { var d = System.AppDomain.CurrentDomain;" +
                " d.SetData(\"path\", Utility.AssemblyInfo.GetApplicationDataPath());" +
                " d.SetData(\"hashed\", Utility.AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash());" +
                " d.SetData(\"trial\", Utility.AssemblyInfo.WithinTrialPeriod());" +
                " d.SetData(\"end\", Utility.AssemblyInfo.EndOfTrialPeriod()); } }");
            Assert.Empty(compiled.Errors);
            AppDomain domain = AppDomain.CreateDomain("probe", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                domain.ExecuteAssembly(exe);
                string path = (string)domain.GetData("path");
                Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EvdariaProbe.Test"), path);
                Assert.True(Directory.Exists(path));
                string hashed = (string)domain.GetData("hashed");
                Assert.Equal(path, Path.GetDirectoryName(hashed));
                Assert.Matches("^[0-9A-F]{40}$", Path.GetFileName(hashed));
                // mcs writes no link time (0), so the probe counts as built in 1970: its trial is over.
                Assert.False((bool)domain.GetData("trial"));
                Assert.Equal(new DateTime(1970, 1, 1).ToLocalTime().AddMonths(2), (DateTime)domain.GetData("end"));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(exe);
            }
        }
    }

    public class RetryTests
    {
        [Fact]
        public void EachTryWaitsForItsOwnAsynchronousResult()
        {
            int calls = 0;
            var handler = new RetryHandler(3);
            Action method = () =>
            {
                IRetrySync sync = RetryHandler.GetSync();
                int call = Interlocked.Increment(ref calls);
                Task.Run(() => { Thread.Sleep(50); sync.Set(call >= 2); });
            };
            handler.Add(method);
            handler.Execute();
            Assert.Equal(2, calls);
        }

        [Fact]
        public void OperationsDoNotShareTheirWaitEvent()
        {
            var first = new DefaultRetry();
            var second = new DefaultRetry();
            first.Reset();
            second.Set(true);
            Assert.False(first.Wait(20));
        }
    }

    public class UsbDetectorTests
    {
        [Fact]
        public void FindsTheDeviceAndItsPortByHexadecimalVendorAndProductIds()
        {
            string settings = Path.GetTempFileName();
            File.WriteAllText(settings, @"<Wmi>
  <Win32_PnPEntity Name=""Interface (COM7)"" PNPDeviceID=""USB\VID_0403&amp;PID_6001\A1"" />
  <Win32_PnPEntity Name=""Other (COM8)"" PNPDeviceID=""USB\VID_1027&amp;PID_24577\B2"" />
</Wmi>");
            Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", settings);
            try
            {
                var detector = new global::Utility.IO.UsbDetector(0x0403, 0x6001);
                Assert.True(detector.IsConnected());
                Assert.Equal(new[] { "COM7" }, detector.GetComPortsForUsbDevice());
                Assert.False(new global::Utility.IO.UsbDetector(0x0403, 0x6002).IsConnected());
            }
            finally
            {
                Environment.SetEnvironmentVariable("EVDARIA_WMI_SETTINGS", null);
                File.Delete(settings);
            }
        }
    }

    /// <summary>
    /// An action from another thread runs on the control's thread: also while the form's Load runs (Mono's InvokeRequired
    /// is false until the handle creation around Load returns) and for a child without a handle of its own (asked of the
    /// nearest control with one).
    /// </summary>
    public class ThreadingTests
    {
        [Fact]
        public void ActionsFromAnotherThreadRunOnTheControlsThreadDuringLoadAndForAChildWithoutAHandle()
        {
            var ui = Thread.CurrentThread;
            var ran = new List<bool>();
            using (var form = new System.Windows.Forms.Form())
            {
                var hidden = new System.Windows.Forms.Panel { Visible = false };
                form.Controls.Add(hidden);
                Action<System.Windows.Forms.Control> fromAnotherThread = control =>
                {
                    var worker = new Thread(() => global::Utility.Threading.ExecuteAction(() => ran.Add(Thread.CurrentThread == ui), control));
                    worker.Start();
                    while (worker.IsAlive) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(10); }
                };
                form.Load += (s, e) => fromAnotherThread(form);
                form.Show();
                Assert.False(hidden.IsHandleCreated);
                fromAnotherThread(hidden);
            }
            Assert.Equal(new[] { true, true }, ran);
        }
    }
}
