/*
 * Checks that a new SymbolListDataProvider has 160 images, each under a distinct key, the
 * recent-symbols caption, and a first group titled Symbols.
 */
using System.Linq;
using Vector.PopupList.Data;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void NewSymbolListDataProvider()
    {
        using (var provider = new SymbolListDataProvider())
        {
            Assert.Equal(160, provider.ImageList.Images.Count);
            Assert.Equal(160, provider.ImageList.Images.Keys.Cast<string>().Distinct().Count()); // each image under its own key
            Assert.Equal("Recently used symbols", provider.MRUItems.GroupCaption);
            Assert.Equal("Symbols", provider.Groups[0].Text);
        }
    }
}
