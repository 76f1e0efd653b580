using System;
using System.IO;
using System.Linq;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using SoftwareUpdate;
using SoftwareUpdateInterface;
using Xunit;
using SimulatedDevice = EVDARIA.Tests.Security.SimulatedDevice;

namespace EVDARIA.Tests.SoftwareUpdate
{
    [Collection("CommunicationManager")]
    public class SoftwareUpdateTests
    {
        private static string Bank(int number, string data) => "<Bank number=\"" + number + "\" data=\"" + data + "\" />";

        private static readonly string CommandBank = "30" + string.Concat(Enumerable.Repeat(" 00", 0x30));

        /// <summary>A .uu file: tag, 8-byte big-endian size, value; tags 0 (type), 1 (hardware), 2 (software), 3.</summary>
        private static string UuFile(params byte[][] records)
        {
            var path = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N") + ".uu");
            File.WriteAllBytes(path, records.SelectMany(r => new[] { r[0], (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)(r.Length - 1) }.Concat(r.Skip(1))).ToArray());
            return path;
        }

        [Fact]
        public void LoadsUuFileAndUpdatesSimulatedDevice()
        {
            // Update parameters (bank 0x8E): packets of 2^4 bytes, no waits; status (bank 0x8D): no error, the
            // transfer complete, every packet status byte 9. The command banks 0x89-0x8C take what the update writes.
            var device = SimulatedDevice.Connect(CommType.Dali,
                Bank(0x8E, "0A 00 00 00 04 00 00 01 02 03 04") +
                Bank(0x8D, "0D 00 00 00 00 00 01 00 00 00 00 00 05 09") +
                Bank(0x89, CommandBank) + Bank(0x8A, CommandBank) + Bank(0x8B, CommandBank) + Bank(0x8C, CommandBank));
            try
            {
                var root = CommunicationManager.Instance.GetNetworkLayout(CommType.Dali).Root;
                var executor = SoftwareUpdateFactory.CreateSoftwareUpdateExecutor(CancellationToken.None, root);

                var malformed = UuFile(new byte[] { 2, 0, 1, 0, 5 }, new byte[] { 1, 0, 0, 2, 0, 0, 0, 1, 0 });
                Assert.Throws<InvalidOperationException>(() => executor.LoadFromFile(malformed));
                Assert.False(executor.ViewModel.UpdateValid);
                File.Delete(malformed);

                // 68 bytes: five packets of 16.
                var file = UuFile(new byte[] { 0, 1, 2, 3, 4 }, new byte[] { 1, 0, 0, 2, 0, 0, 0, 1, 0 }, new byte[] { 2, 0, 1, 0, 5 },
                    new byte[] { 3 }.Concat(Enumerable.Range(1, 16).Select(i => (byte)i)).ToArray());
                executor.LoadFromFile(file);
                File.Delete(file);
                Assert.True(executor.ViewModel.UpdateValid);

                device.FirmwareUpdateAccessLevel = new AccessLevel(0x0A, "Firmware", new global::CapabilitiesModule.ExtendedAccessLevelPassword(1, 2, 3, 4), false);
                executor.AddDevice(device);
                var added = executor.ViewModel.Devices.Single();
                Assert.True(SpinWait.SpinUntil(() => added.SupportedState == UpdateSupportedState.Supported, 10000), added.SupportedState.ToString());

                // Neither the program nor the executor sets the number of attempts; the caller does.
                executor.ViewModel.NumberOfAttempts = 1;
                var finished = new ManualResetEventSlim();
                executor.UpdateFinished += (s, e) => finished.Set();
                executor.Update();
                Assert.True(finished.Wait(30000), "update not finished");
                Assert.Equal(UpdateProcessState.Updated, added.UpdateState);
                // The last packet (id 4) is in the transfer bank after 1 + file id (8) bytes; the switch command is sent.
                Assert.Equal(new byte[] { 0, 4 }, SimulatedDevice.Read(device.Node, 0x8B00, 13, 2));
                Assert.Equal(1, SimulatedDevice.Read(device.Node, 0x8C00, 4, 1)[0]);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }
    }
}
