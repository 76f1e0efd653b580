using Xunit;
namespace EVDARIA.Tests.Smoke { public class SmokeTests { [Fact] public void Runs() { Assert.True(true); } } }
