using Xunit;

namespace Game.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void BuildLoads() { Assert.NotNull(typeof(SmokeTests)); }
	}
}
