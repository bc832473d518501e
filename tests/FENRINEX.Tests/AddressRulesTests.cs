using Shared.Connect.Model;
using Xunit;

namespace FENRINEX.Tests
{
    // A booking needs a source with both a text address and a real position.
    public class AddressRulesTests
    {
        [Fact]
        public void AddressIsAvailableOnlyWithTextAndPosition()
        {
            Assert.True(new AddressInfo { Lat = 10.77f, Lng = 106.7f, FormattedAddress = "1 Main St" }.IsAvailable());
            Assert.False(new AddressInfo { Lat = 10.77f, Lng = 0f, FormattedAddress = "1 Main St" }.IsAvailable());
            Assert.False(new AddressInfo { Lat = 10.77f, Lng = 106.7f, FormattedAddress = " " }.IsAvailable());
            Assert.False(((AddressInfo)null).IsAvailable());
        }
    }
}
