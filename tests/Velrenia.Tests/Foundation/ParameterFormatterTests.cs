using System.Runtime.Serialization;
using Velrenia.ParameterIdentification;
using Velrenia.ParameterIdentification.ParametersLogic;
using Xunit;

namespace Velrenia.Tests.Foundation
{
    public class ParameterFormatterTests
    {
        [Fact]
        public void Server_values_are_read_into_their_types()
        {
            Assert.Equal("a|b", ParameterFormatter.DeserializeObject("\"a|b\"", typeof(string)));
            Assert.Equal(2.5m, ParameterFormatter.DeserializeObject("2.5", typeof(decimal)));
            Assert.Equal(ConfigurableDomain.Store, ParameterFormatter.DeserializeObject("store", typeof(ConfigurableDomain)));
            Assert.Equal(new[] { 1, 2, 3 }, ParameterFormatter.DeserializeObject("1|2|3", typeof(int[])));
            var grid = (string[][])ParameterFormatter.DeserializeObject("a|b/c", typeof(string[][]));
            Assert.Equal(new[] { "c" }, grid[1]);
        }

        [Fact]
        public void Values_outside_an_enum_are_refused()
        {
            Assert.Throws<SerializationException>(() => ParameterFormatter.DeserializeObject("99", typeof(ConfigurableDomain)));
        }
    }
}
