using System.Collections.Generic;
using NetworkLayout;
using SecurityInterface;
using Utility;
using Xunit;

namespace EVDARIA.Tests.SecurityInterface
{
    public class NullStrategyTests
    {
        [Fact]
        public void NullOwpStrategyVerifiesEveryPasswordAtOnce()
        {
            var strategy = new NullOwpStrategy();
            var answers = new List<OemProtectionEventArgs>();
            strategy.PasswordVerified += (s, e) => answers.Add(e);
            var node = new NetworkNode(ProtocolType.Dali);

            strategy.VerifyPassword(new byte[] { 1, 2 }, ApplicationProfile.Production, null, false, node);
            strategy.VerifyPassword("wrong", ApplicationProfile.Production, null, true, node);
            strategy.EndCommunication(null, null);

            Assert.Equal(2, answers.Count);
            Assert.All(answers, a => Assert.Equal(OemProtectionStatus.Success, a.Status));
            Assert.All(answers, a => Assert.Equal(string.Empty, a.Message));
        }

        [Fact]
        public void NullOrpStrategyNeedsNoPasswordAndSetsAnyPassword()
        {
            IOrpStrategy strategy = new NullOrpStrategy();
            var answers = new List<OemProtectionStatus>();
            strategy.PasswordSet += (s, e) => answers.Add(e.Status);
            var node = new NetworkNode(ProtocolType.Dali);

            Assert.False(strategy.UserNeedToPresentPassword(ApplicationProfile.Production));
            strategy.SetPassword(3, null, ApplicationProfile.Production, node);
            strategy.SetPassword(null, node);

            Assert.Equal(new[] { OemProtectionStatus.Success, OemProtectionStatus.Success }, answers.ToArray());
        }
    }
}
