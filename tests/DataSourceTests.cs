/*
 * Checks how SymbolListDataProvider rebuilds its symbol list when its data sources, options or
 * selectable types change, reading XML databases from the Data folder beside the test assembly.
 * Some tests edit a copy of a file on disk, so a stale name in the list shows which source was not
 * read again. Other tests cover a symbol access advised from outside, changes held back between
 * SuspendUpdate and ResumeUpdate, and how recently used symbols are filtered by the current
 * selectable types.
 */
using System;
using System.IO;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data;
using Vector.SymbolAccess;
using Xunit;
using SymbolTypes = Vector.PopupList.Data.SymbolTypes;
using BusType = Vector.CANalyzer.BusType;

// Data sources, an advised symbol access, recently used symbols and queued changes.
public class DataSourceTests
{
    /// <summary>
    /// Paths are resolved against the AppDomain base directory, so the data files must sit in a
    /// Data folder in the test output folder.
    /// </summary>
    static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

    static string[] Texts(SymbolListDataProvider p) => p.Groups[0].Items.Select(i => i.Text).ToArray();

    // A copy of a data file that the test may change on disk.
    static string Copy(string name)
    {
        // Overwriting lets a rerun reuse the copy. For example, srcNet.xml is copied to
        // copysrcNet.xml in the same folder.
        File.Copy(Data(name), Data("copy" + name), true);
        return Data("copy" + name);
    }

    /// <summary>
    /// A plain text replace over the whole file, so every occurrence changes, including occurrences
    /// inside longer names.
    /// </summary>
    static void Rename(string path, string from, string to) => File.WriteAllText(path, File.ReadAllText(path).Replace(from, to));

    static SymbolSelectionItem SysVar(string fullName) =>
        new SymbolSelectionItem { ItemType = SymbolItemType.SysVarItem, FullName = fullName, BusType = (BusType)(-1) };

    // A source is opened again only when its own list changes or it is refreshed, so a change on disk
    // shows which sources were read again.
    [Fact]
    public void DataSourceAndOptionChangesReadOnlyTheSourcesConcerned()
    {
        string net = Copy("srcNet.xml"), vars = Copy("srcVars.xml");
        var netDb = new COMdbLibDatabase(net);
        var varDb = new SysVarDatabase(vars);
        using (var p = new SymbolListDataProvider())
        {
            p.Options.VisibleBusTypes = BusTypes.CAN;
            p.SelectableSymbolTypes = SymbolTypes.Node | SymbolTypes.SysVar;
            p.DataSources.SysVarDatabases.Add(varDb);
            // The variables file is edited after its database was added. "Car::Speed" below then
            // proves it was read at Add and is not read again when another source is added.
            Rename(vars, "Speed", "Gear");

            p.DataSources.COMdbLibDatabases.Add(netDb);
            // The expected order is the node, then the system variable, then the namespace filter
            // item "Car::".
            Assert.Equal(new[] { "Net::Engine", "Car::Speed", "Car::" }, Texts(p));

            Rename(net, "Engine", "Motor");
            // Only netDb is refreshed, so only the edited network file is read again.
            p.DataSources.RefreshDatabase(netDb);
            Assert.Equal(new[] { "Net::Motor", "Car::Speed", "Car::" }, Texts(p));

            // The item object is kept to check that an option change reuses it instead of building
            // a new one.
            PopupListItem speed = p.Groups[0].Items[1];
            p.Options.VisibleBusTypes = BusTypes.CAN | BusTypes.LIN;
            // Showing LIN adds the node Body::Door ahead of Speed, moving Speed from index 1 to
            // index 2.
            Assert.Equal(new[] { "Net::Motor", "Body::Door", "Car::Speed", "Car::" }, Texts(p));
            Assert.Same(speed, p.Groups[0].Items[2]);

            // A disabled database gives no items, and enabling it again restores them.
            netDb.Enabled = false;
            Assert.Equal(new[] { "Car::Speed", "Car::" }, Texts(p));
            netDb.Enabled = true;
            Assert.Equal(new[] { "Net::Motor", "Body::Door", "Car::Speed", "Car::" }, Texts(p));

            // The network file is edited, but only the variables source is refreshed. Net::Motor
            // therefore stays, while the earlier Speed to Gear edit now shows.
            Rename(net, "Motor", "Pump");
            p.DataSources.RefreshDatabase(varDb);
            Assert.Equal(new[] { "Net::Motor", "Body::Door", "Car::Gear", "Car::" }, Texts(p));

            // RefreshDatabases reads every source again, so the pending Pump rename appears.
            p.DataSources.RefreshDatabases();
            Assert.Equal(new[] { "Net::Pump", "Body::Door", "Car::Gear", "Car::" }, Texts(p));

            p.SelectableSymbolTypes = SymbolTypes.SysVar;
            Assert.Equal(new[] { "Car::Gear", "Car::" }, Texts(p));

            // Removing the only remaining source empties the list.
            p.DataSources.SysVarDatabases.Remove(varDb);
            Assert.Empty(Texts(p));
        }
    }

    [Fact]
    public void AnAdvisedAccessIsReadButNeitherFilledFromTheDataSourcesNorDisposed()
    {
        // The access has srcVars.xml (Car::Speed) open before it is advised. The provider's own
        // access holds only srcMoreVars.xml (Eng::Rpm).
        var access = new Vector.SymbolAccess.SymbolAccess();
        access.SysVarConfigurator.OpenDatabase(Data("srcVars.xml"));
        using (var p = new SymbolListDataProvider())
        {
            p.SelectableSymbolTypes = SymbolTypes.SysVar;
            p.DataSources.SysVarDatabases.Add(new SysVarDatabase(Data("srcMoreVars.xml")));
            // Taken before AdviseDataSource so the test can check what happens to the provider's
            // own access afterwards.
            var own = p.GetService<ISymbolAccess>();
            Assert.Equal(new[] { "Eng::Rpm", "Eng::" }, Texts(p));

            p.DataSources.AdviseDataSource(access);
            // After advising, the provider's own access is expected to hold no system variables.
            Assert.Empty(own.GetAllSysVarSymbols(own.CreateSysVarFilter(), null));

            // A data source change reads the advised access without opening the database in it.
            p.DataSources.SysVarDatabases.Add(new SysVarDatabase(Data("srcMoreVars.xml")));
            // Only Car::Speed is listed: the added srcMoreVars.xml database is not opened in the
            // advised access.
            Assert.Equal(new[] { "Car::Speed", "Car::" }, Texts(p));

            // The advised access raises DataSourcesChanged.
            access.SysVarConfigurator.OpenDatabase(Data("srcMoreVars.xml"));
            // No provider call is made here; the list updates from the access's own event.
            Assert.Equal(new[] { "Car::Speed", "Eng::Rpm", "Car::", "Eng::" }, Texts(p));
        }
        // The provider has been disposed, yet the access still answers with both variables, Speed
        // and Rpm.
        Assert.Equal(2, access.GetAllSysVarSymbols(access.CreateSysVarFilter(), null).Count);
    }

    [Fact]
    public void QueuedChangesRaiseItemsChangedAndRecentSymbolsShowWhileListed()
    {
        using (var p = new SymbolListDataProvider())
        {
            // Counts SymbolListItemsChanged events to check that queued changes are raised
            // together.
            int changed = 0;
            p.SymbolListItemsChanged += (s, e) => changed++;
            p.SuspendUpdate();
            p.DataSources.SysVarDatabases.Add(new SysVarDatabase(Data("srcVars.xml")));
            p.SelectableSymbolTypes = SymbolTypes.SysVar;
            // While suspended, neither the source nor the type change raises an event or fills the
            // list.
            Assert.Equal(0, changed);
            Assert.Empty(Texts(p));
            p.ResumeUpdate();
            // Both queued changes end in a single event on resume.
            Assert.Equal(1, changed);
            Assert.Equal(new[] { "Car::Speed", "Car::" }, Texts(p));

            // The null entry is skipped. Car::Gone is kept but filtered because no listed item has
            // its name, while Car::Speed matches a listed item.
            p.InsertMRUSymbols(new[] { SysVar("Car::Gone"), null, SysVar("Car::Speed") });
            Assert.Equal(new[] { "Car::Gone", "Car::Speed" }, p.MRUItems.Select(i => i.Text));
            Assert.Equal(new[] { true, false }, p.MRUItems.Select(i => i.IsFiltered));

            // With only nodes selectable no system variable is listed, so both recent items are
            // filtered. Switching back unfilters Speed again.
            p.SelectableSymbolTypes = SymbolTypes.Node;
            Assert.Equal(new[] { true, true }, p.MRUItems.Select(i => i.IsFiltered));
            p.SelectableSymbolTypes = SymbolTypes.SysVar;
            Assert.Equal(new[] { true, false }, p.MRUItems.Select(i => i.IsFiltered));
        }
    }
}
