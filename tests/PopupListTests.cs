/*
 * Checks PopupListDataProvider with its groups, items and recently used (MRU) list. The tests
 * cover which changes raise DataChanged or MRUItemsChanged, how SuspendUpdate folds them into one
 * event, and the MRU limit of 50. They also check how items split by a "::" token category are
 * matched, shortened, accepted and ordered against typed text. The first block covers features;
 * the block after "Rules the jobs rest on" covers invariants they depend on, such as nested
 * suspend counting and each item or group being listed once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vector.PopupList.Data;
using Vector.SymbolAccess;
using Xunit;

public class PopupListTests
{
    /// <summary>
    /// A token category named "Ns" that splits item texts at "::".
    /// </summary>
    static readonly PopupListTokenCategory Ns = new PopupListTokenCategory("Ns", "::");

    /// <summary>
    /// Image index -1, not a filter item, split by the "::" category.
    /// </summary>
    static PopupListItem Item(string text) => new PopupListItem(text, -1, false, Ns);

    // A provider with the "::" category and one group holding the given items.
    static PopupListDataProvider Provider(params PopupListItem[] items)
    {
        var provider = new PopupListDataProvider();
        provider.TokenCategories.Add(Ns);
        var group = new PopupListGroup("G");
        group.Items.AddRange(items);
        provider.Groups.Add(group);
        return provider;
    }

    static string[] Texts(IEnumerable<PopupListItem> items) => items.Select(i => i.Text).ToArray();

    static string Shown(PopupListItem item, string input)
    {
        // DisplayText depends on the last typed input, so Preprocess must run first.
        item.Preprocess(input);
        return item.DisplayText;
    }

    // Jobs

    [Fact]
    public void EachGroupAndItemChangeRaisesDataChanged()
    {
        var provider = new PopupListDataProvider();
        int data = 0, mru = 0;
        provider.DataChanged += (s, e) => data++;
        provider.MRUItemsChanged += (s, e) => mru++;
        var group = new PopupListGroup("G");
        var item = new PopupListItem("A");

        provider.Groups.Add(group);
        provider.Groups.Insert(0, new PopupListGroup("H"));
        group.Items.Add(item);
        group.Items.Insert(0, new PopupListItem("B"));
        group.Items.Remove(item);
        group.Items.Clear();
        provider.Groups.RemoveAt(0);
        provider.Groups.Clear();

        // Eight changes give eight events: two group inserts, two item inserts, one item removal,
        // one item clear, one RemoveAt and one group clear. No MRU change was made.
        Assert.Equal(8, data);
        Assert.Equal(0, mru);
    }

    [Fact]
    public void SuspendedChangesRaiseOneDataChangedOnResume()
    {
        var provider = new PopupListDataProvider();
        int data = 0;
        provider.DataChanged += (s, e) => data++;

        // A group insert, an item insert and an MRU insert are queued while suspended.
        provider.SuspendUpdate();
        var group = new PopupListGroup("G");
        provider.Groups.Add(group);
        group.Items.Add(new PopupListItem("A"));
        provider.MRUItems.Add(new PopupListItem("A"));
        Assert.Equal(0, data);
        provider.ResumeUpdate();

        Assert.Equal(1, data);
    }

    [Fact]
    public void RecentlyUsedListKeepsTheNewestFiftyOnceEach()
    {
        var provider = new PopupListDataProvider();
        var first = new PopupListItem("0");
        provider.MRUItems.Add(first);
        // Adds "0" to "50", 51 items, then a new item with the text "25" again.
        for (int i = 1; i <= 50; i++) provider.MRUItems.Add(new PopupListItem(i.ToString()));
        provider.MRUItems.Add(new PopupListItem("25"));

        var texts = Texts(provider.MRUItems);
        // The oldest item "0" is dropped to keep 50. Newest comes first, and the repeated "25"
        // moves to the front instead of being added twice.
        Assert.Equal(50, texts.Length);
        Assert.Equal(new[] { "25", "50", "49" }, texts.Take(3));
        Assert.Equal("1", texts.Last());
        Assert.Single(texts, "25");
        var group = new PopupListGroup("G");
        // The dropped item can join a group, which shows the MRU list released it.
        group.Items.Add(first); // the dropped item is free again
        Assert.Single(group.Items);
    }

    [Fact]
    public void RecentlyUsedItemShowsOnlyWhileAnEqualItemIsInAnUnfilteredGroup()
    {
        var inGroup = new PopupListItem("A");
        var provider = Provider(inGroup);
        var a = new PopupListItem("A");
        var b = new PopupListItem("B");
        int data = 0, mru = 0;
        provider.DataChanged += (s, e) => data++;
        provider.MRUItemsChanged += (s, e) => mru++;

        provider.MRUItems.Add(a);
        provider.MRUItems.Add(b);
        // MRU inserts raise only MRUItemsChanged.
        Assert.Equal((0, 2), (data, mru));
        // "A" shows because an equal text sits in an unfiltered group; "B" has no such item.
        Assert.False(a.IsFiltered);
        Assert.True(b.IsFiltered);

        provider.Groups[0].IsFiltered = true;
        Assert.True(a.IsFiltered);
        provider.Groups[0].IsFiltered = false;
        Assert.False(a.IsFiltered);
        inGroup.IsFiltered = true;
        Assert.True(a.IsFiltered);
        // The three IsFiltered assignments each raise DataChanged; the MRU count stays at 2.
        Assert.Equal((3, 2), (data, mru));
    }

    [Fact]
    public void PlainItemMatchesTypedTextAnywhere()
    {
        // The item has no token category, so it is matched as plain text.
        var item = new PopupListItem("EngineSpeed");

        Assert.Equal("EngineSpeed", Shown(item, "speed"));
        // The match ignores case and may start anywhere, and a true second argument shows the item
        // whatever is typed.
        Assert.True(item.ShowItem("speed", false));
        Assert.False(item.ShowItem("temp", false));
        Assert.True(item.ShowItem("temp", true));
        // Accepting needs the whole text, ignoring case.
        Assert.True(item.AcceptItem("enginespeed"));
        Assert.False(item.AcceptItem("speed"));
    }

    [Fact]
    public void TokenItemShowsAShortUniqueNameOrHidesTheTypedNamespaces()
    {
        PopupListItem a = Item("Ns::A::Speed"), b = Item("Ns::B::Speed"), temp = Item("Ns::B::Temp");
        var filter = new PopupListItem("Ns::", -1, true, Ns);
        Provider(a, b, temp, filter);

        // A::Speed and B::Speed share their last token, so the shortest unique ending "A::Speed"
        // is shown, while Temp alone is unique.
        Assert.Equal("A::Speed", Shown(a, "Speed"));
        Assert.Equal("Temp", Shown(temp, "te"));
        // The typed namespace "ns::" is hidden regardless of case, leaving "B::Temp".
        Assert.Equal("B::Temp", Shown(temp, "ns::"));
        Assert.Equal("B::Temp", Shown(temp, "Ns::B")); // an unfinished token is not hidden
        Assert.Equal("Temp", Shown(temp, "Ns::B::"));
        // A unique ending of whole tokens is accepted ignoring case; "s::B::Temp" starts inside a
        // token and is rejected.
        Assert.True(temp.AcceptItem("b::temp"));
        Assert.False(temp.AcceptItem("s::B::Temp"));
        // For bare "::" only the filter item shows, and a filter item is hidden once its own text
        // is typed.
        Assert.False(temp.ShowItem("::", false));
        Assert.True(filter.ShowItem("::", false));
        Assert.False(filter.ShowItem("Ns::", false));
    }

    [Fact]
    public void CompareItemsOrdersNameStartThenNameMatchThenRestThenFilters()
    {
        var provider = new PopupListDataProvider();
        var items = new[] { "Other", "Filter", "EngSpeed", "Speedo", "Speed" }
            .Select(t => new PopupListItem(t, -1, t == "Filter")).ToList();
        // Each item is preprocessed with the same input the comparison uses.
        items.ForEach(i => i.Preprocess("sp"));

        items.Sort((l, r) => provider.CompareItems(l, r, "sp"));

        // Texts starting with "sp" come first, the shorter first, then texts containing it, then
        // the rest, with filter items last.
        Assert.Equal(new[] { "Speed", "Speedo", "EngSpeed", "Other", "Filter" }, Texts(items));
    }

    [Fact]
    public void TruncatedDisplayTextKeepsTheTypedPartAndTheName()
    {
        var item = Item("Namespace::SubNamespace::VariableName");
        Provider(item);
        item.Preprocess("Sub");
        var font = SystemFonts.DefaultFont;
        // The width fits exactly the expected text, so the front is cut to "..." from the typed
        // "Sub" token on.
        int width = TextRenderer.MeasureText("...SubNamespace::VariableName", font).Width;

        Assert.Equal("...SubNamespace::VariableName", item.GetTruncatedDisplayText("Sub", font, width));

        // A column too narrow even for "..." and a short name, or for the typed part of the name, still gives a text.
        PopupListItem x = Item("Namespace::X"), speed = Item("Ns::A::EngineSpeed");
        Provider(x, speed);
        x.Preprocess("Namespace");
        // A 1-pixel column still yields text: the name for x, and the start of the name with "..."
        // for speed.
        Assert.Contains("X", x.GetTruncatedDisplayText("Namespace", font, 1));
        speed.Preprocess("Speed");
        Assert.Equal("Spe...", speed.GetTruncatedDisplayText("Speed", font, 1));
    }

    [Fact]
    public void ToolTipTextComesFromItemToolTipTextNeeded()
    {
        var item = new PopupListItem("A");
        var provider = Provider(item);
        // The handler receives the item's text as the preset tooltip and extends it, giving "A:
        // A".
        provider.ItemToolTipTextNeeded += (s, e) => e.ToolTipText = e.Item.Text + ": " + e.ToolTipText;

        Assert.Equal("A: A", item.ToolTipText);
    }

    [Fact]
    public void GetServiceFindsTheRegisteredServiceAndThrowsForAMissingOne()
    {
        using (var symbols = new SymbolListDataProvider())
        using (var plain = new PopupListDataProvider())
        {
            // SymbolListDataProvider registers a SymbolAccess for ISymbolAccess; the plain
            // provider has none and throws.
            Assert.IsType<SymbolAccess>(symbols.GetService<ISymbolAccess>());
            Assert.Throws<KeyNotFoundException>(() => plain.GetService<ISymbolAccess>());
        }
    }

    // Rules the jobs rest on

    [Fact]
    public void SuspendCountsNestedCallsAndIgnoresExtraResumes()
    {
        var provider = new PopupListDataProvider();
        int data = 0;
        provider.DataChanged += (s, e) => data++;

        // A resume without a suspend is ignored. Two suspends then need two resumes, and the extra
        // resume raises nothing more.
        provider.ResumeUpdate();
        provider.SuspendUpdate();
        provider.SuspendUpdate();
        provider.Groups.Add(new PopupListGroup("G"));
        provider.ResumeUpdate();
        Assert.Equal(0, data);
        provider.ResumeUpdate();
        provider.ResumeUpdate();
        Assert.Equal(1, data);
    }

    [Fact]
    public void AnItemOrGroupIsListedOnceAndFreedByRemoval()
    {
        var provider = new PopupListDataProvider();
        var group = new PopupListGroup("G");
        var item = new PopupListItem("A");
        provider.Groups.Add(group);
        // Adding or inserting a group or item already listed is ignored. An item in a group cannot
        // join the MRU list until Clear frees it.
        provider.Groups.Add(group);
        group.Items.Add(item);
        group.Items.Add(item);
        group.Items.Insert(0, item);
        provider.MRUItems.Add(item);

        Assert.Single(provider.Groups);
        Assert.Single(group.Items);
        Assert.Empty(provider.MRUItems);

        group.Items.Clear();
        provider.MRUItems.Add(item);
        Assert.Single(provider.MRUItems);
    }

    [Fact]
    public void EqualTextsCountOnceInTheTokenTree()
    {
        PopupListItem speed = Item("Ns::A::Speed");
        var provider = Provider(speed);
        // An MRU item with the same text counts once in the token tree, so "Speed" stays unique.
        provider.MRUItems.Add(Item("Ns::A::Speed")); // the same text again does not make the name ambiguous

        Assert.Equal("Speed", Shown(speed, "Speed"));
    }

    [Fact]
    public void DataChangedHandlerMayChangeTheRecentlyUsedList()
    {
        var provider = new PopupListDataProvider();
        provider.MRUItems.Add(new PopupListItem("A"));
        // The Count check lets the handler add "B" only once, even though the addition raises
        // events itself.
        provider.DataChanged += (s, e) => { if (provider.MRUItems.Count() == 1) provider.MRUItems.Add(new PopupListItem("B")); };
        var group = new PopupListGroup("G");
        group.Items.Add(new PopupListItem("A"));

        provider.Groups.Add(group);

        Assert.Equal(new[] { "B", "A" }, Texts(provider.MRUItems));
    }
}
