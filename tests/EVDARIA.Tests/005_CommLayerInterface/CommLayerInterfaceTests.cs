using System.Collections.Generic;
using CommLayerInterface;
using Xunit;

namespace EVDARIA.Tests.CommLayerInterface
{
    public class MemoryBankConverterTests
    {
        [Fact]
        public void MapsBothWaysAndPassesUnknownNumbersThrough()
        {
            ushort mb = MemoryBankConverter.ConvertMemorybankNumber(72, true, false);
            Assert.NotEqual(72, mb);
            Assert.Equal(72, MemoryBankConverter.ConvertMemorybankNumber(mb, false, false));
            Assert.Equal(60000, MemoryBankConverter.ConvertMemorybankNumber(60000, true, false));
            Assert.Equal(60000, MemoryBankConverter.ConvertMemorybankNumber(60000, false, true));
        }
    }

    public class SettingsTests
    {
        private static ItemValue Choice(string chosen) => new ItemValue
        {
            Name = "Port",
            Items = new[] { new ItemValue { Name = "A", Value = "COM1" }, new ItemValue { Name = "B", Value = "COM2" } },
            ChosenValue = chosen == null ? null : new ItemValue { Name = "B", Value = chosen }
        };

        [Fact]
        public void ItemValuesCompareByContent()
        {
            Assert.True(Choice("COM2").Equals(Choice("COM2")));
            Assert.False(Choice("COM2").Equals(Choice("COM1")));
            Assert.False(Choice("COM2").Equals(null));
        }

        [Fact]
        public void LoadSettingsPicksTheChoiceByValue()
        {
            var local = new CommunicationSetting { Groups = new[] { new SettingsGroup { Name = "Interface", Values = new[] { Choice(null) } } } };
            var saved = new CommunicationSetting { Groups = new[] { new SettingsGroup { Name = "Interface", Values = new[] { Choice("COM2") } } } };

            Assert.True(local.LoadSettings(saved));
            Assert.Same(local.Groups[0].Values[0].Items[1], local.Groups[0].Values[0].ChosenValue);
            Assert.Equal(saved, local);
        }
    }

    public class EventArgsTests
    {
        [Fact]
        public void NoDiscoveredDevicesReportsNoUncommissionedDevices()
        {
            Assert.Equal(NumberOfDevices.None, DiscoveredDevices.None.UncommissionedDevices);
            Assert.Empty(DiscoveredDevices.None.DevicesByShortAddress);
        }

        [Fact]
        public void InitializeResultFollowsStatusResult()
        {
            var args = new InitializeFinalizeStatusEventArgs(StatusResultValue.Successful, new List<ushort>());
            Assert.True(args.Result);
            args.StatusResult = StatusResultValue.DirtyBytes;
            Assert.False(args.Result);
        }

        [Fact]
        public void SuccessSpellingsAreOne()
        {
            Assert.Equal(1, (int)Result.Ok);
            Assert.Equal(Result.Success, Result.SUCCESS);
        }
    }
}
