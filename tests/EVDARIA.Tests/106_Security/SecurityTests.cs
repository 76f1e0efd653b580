using System;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using FeatureGenerics.Scripts;
using FeatureOwp;
using Security.Factory;
using SecurityInterface;
using Utility;
using Xunit;

namespace EVDARIA.Tests.Security
{
    [Collection("CommunicationManager")]
    public class SecurityTests
    {
        private static OemProtectionEventArgs Verify(OwpStrategy strategy, byte[] password, IDevice device)
        {
            OemProtectionEventArgs result = null;
            var done = new ManualResetEventSlim();
            EventHandler<OemProtectionEventArgs> onVerified = (s, e) => { result = e; done.Set(); };
            strategy.PasswordVerified += onVerified;
            strategy.VerifyPassword(password, ApplicationProfile.Production, CommunicationManager.Instance, true, device.Node);
            Assert.True(done.Wait(10000), "not verified");
            strategy.PasswordVerified -= onVerified;
            return result;
        }

        [Fact]
        public void OwpPasswordSetOnDeviceIsVerifiedAndAWrongOneRefused()
        {
            // Over Ethernet (the selected connection; the device answers over the simulated DALI bus) the strategy
            // reads the device's OWP banks. Version 1: protection enabled in bank 0x2B, password in bank 0x2C at 4.
            var device = SimulatedDevice.Connect(CommType.Ethernet,
                "<Bank number=\"0x2B\" data=\"08 00 00 00 01 00 00 00 00\" />" +
                "<Bank number=\"0x2C\" data=\"08 00 00 00 00 00 00 00 00\" />");
            try
            {
                var password = new byte[] { 0x12, 0x34, 0x56, 0x78 };
                var script = (OwpScript)new global::FeatureOwp.FeatureOwp().GetScript("OwpScriptV1", CommunicationManager.Instance, null);
                FeatureEventArgs written = null;
                var done = new ManualResetEventSlim();
                script.FeatureWritten += (s, e) => { written = e; done.Set(); };
                script.WritePassword(password, device.Node, false);
                Assert.True(done.Wait(10000) && written.Result, "password not written");
                Assert.Equal(password, SimulatedDevice.Read(device.Node, 0x2C00, 4, 4));

                var strategy = OemProtectionStrategyFactory.GetOwpStrategy(CommunicationManager.Instance, 1, null);
                Assert.Equal(OemProtectionStatus.Verified, Verify(strategy, password, device).Status);
                Assert.Equal(OemProtectionStatus.NullOrInvalidPassword, Verify(strategy, new byte[] { 0x12, 0x34, 0x56, 0x79 }, device).Status);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }

        [Fact]
        public void UsbStrategiesSetTheAccessLevelWithoutReadingTheDevice()
        {
            // Over the DALI (USB) interface the password goes to the device as an access level (AccessControl); the
            // level is accepted as set, whatever password, and a blank ORP password is reported without the device.
            var device = SimulatedDevice.Connect(CommType.Dali, "");
            try
            {
                var owp = OemProtectionStrategyFactory.GetOwpStrategy(CommunicationManager.Instance, 1, null);
                Assert.Equal(OemProtectionStatus.Verified, Verify(owp, new byte[] { 1, 2, 3, 4 }, device).Status);

                var orp = OemProtectionStrategyFactory.GetOrpStrategy(CommunicationManager.Instance);
                Assert.True(orp.UserNeedToPresentPassword(ApplicationProfile.Production));
                OemProtectionEventArgs set = null;
                orp.PasswordSet += (s, e) => set = e;
                orp.SetPassword(0x0A, new byte[] { 1, 2, 3, 4 }, ApplicationProfile.Production, device.Node);
                Assert.Equal(OemProtectionStatus.Verified, set.Status);
                orp.SetPassword(0x0A, null, ApplicationProfile.Production, device.Node);
                Assert.Equal(OemProtectionStatus.VerifiedWithBlankPassword, set.Status);
            }
            finally
            {
                CommunicationManager.Instance.StopServices();
            }
        }
    }
}
