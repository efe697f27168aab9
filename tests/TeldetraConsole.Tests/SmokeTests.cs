using Xunit;

namespace TeldetraConsole.Tests
{
  public class SmokeTests
  {
    [Fact]
    public void Runs() { Assert.True(true); }
  }
}
