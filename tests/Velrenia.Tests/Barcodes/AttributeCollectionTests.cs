using System;
using Selfscan.Barcodes;
using Velrenia.Selfscan.Attributes;
using Xunit;
using LegacyAttributeCollection = Selfscan.Attributes.AttributeCollection;

namespace Velrenia.Tests.Barcodes
{
    public class AttributeCollectionTests
    {
        [Fact]
        public void Attributes_are_read_typed_ignoring_case_with_defaults()
        {
            var attributes = new AttributeCollection { { "QuantitySpecified", true }, { "Origin", "app" } };
            attributes["ItemMessage"].Add("7");
            attributes["ItemMessage"].Add("9");
            ReadOnlyAttributeCollection copy = attributes;
            attributes.ClearValue("Origin");

            Assert.True(copy.GetValueOrDefault("quantityspecified", false));
            Assert.Equal(9, copy.GetValueOrDefault("ItemMessage", 0));
            Assert.Equal(new[] { "7", "9" }, copy["ItemMessage"].GetValues<string>());
            Assert.Equal("app", copy.GetValueOrDefault("Origin", string.Empty));
            Assert.Equal(5, copy.GetValueOrDefault("Points", 5));
            Assert.False(copy.TryGetAttribute("Points", out _));
            Assert.Equal(3, copy.Count);
        }

        [Fact]
        public void Values_are_read_back_from_their_text_form()
        {
            var attributes = new LegacyAttributeCollection();
            attributes.SetValue("Day", DayOfWeek.Friday);
            attributes.SetValue("Visible", "0");
            attributes.SetValue("Weight", 1.5m);
            attributes.AddValue("Weight", "2.25");
            attributes.SetValue("Date", "251231");
            attributes.SetValue("Amount", "012.50");

            Assert.Equal(DayOfWeek.Friday, attributes.GetValueOrDefault<DayOfWeek>("day"));
            Assert.False(attributes.GetValueOrDefault("Visible", true));
            Assert.Equal(2.25m, attributes.GetValueOrDefault<decimal?>("Weight"));
            Assert.False(attributes.TryGetValue("Weight", out int _));
            Assert.Null(attributes.GetValueOrDefault<decimal?>("Price"));
            Assert.Equal(new DateTime(2025, 12, 31), attributes.GetValueOrDefault<DateTime?>("Date"));
            Assert.Equal("12.5", attributes.GetValueOrDefault<NumericString>("Amount").ToString());
        }
    }
}
