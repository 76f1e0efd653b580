using System;
using DeviceLayerInterface;
using DeviceLayerInterface.FeatureProperties;
using Xunit;

namespace EVDARIA.Tests.DeviceLayerInterface
{
    public class DeviceLayerInterfaceTests
    {
        private sealed class FourBytePassword : AccessLevelPassword
        {
            public FourBytePassword(string text) : base(text, 4, "needs {0} values") { }
            public FourBytePassword(byte[] bytes) : base(bytes, 4, "needs {0} values") { }
        }

        [Fact]
        public void PasswordTextIsParsedAsDecimalBytesOfTheGivenLength()
        {
            Assert.Equal(new byte[] { 1, 200, 0, 255 }, new FourBytePassword("1 200 256 -1").PasswordBytes);
            Assert.Equal("needs 4 values", Assert.Throws<ArgumentException>(() => new FourBytePassword("1 2 3")).Message);
            Assert.Throws<ArgumentException>(() => new FourBytePassword(new byte[] { 1, 2 }));
            Assert.Throws<FormatException>(() => new FourBytePassword("1  2 3"));
        }

        [Fact]
        public void DevicePropertiesServeTheDualChannelFeatures()
        {
            IDeviceProperties properties = new DeviceProperties();
            ((DeviceProperties)properties).MaxPowerLevel = 80;
            ((DeviceProperties)properties).FastfadeTimelevel = 3;
            Assert.Equal(80, (properties as IPropertiesCloDualChannel)?.MaxPowerLevel);
            Assert.Equal((byte)3, (properties as IPropertiesDali207DC)?.FastfadeTimelevel);
        }
    }
}
