/*
 * Checks which function bus items SymbolListDataProvider lists once a FunctionBusLibrary, read
 * from an XML file in the Data folder, is advised as a data source. Tests compare the image index
 * and text of each item in the first group, or the texts of symbol items alone. They check the
 * icon chosen by object type and end point role, the filter item added for each parent, and how
 * selectable types and options narrow the list.
 */
using System;
using System.IO;
using System.Linq;
using Vector.CANoe.FunctionBus;
using Vector.PopupList.Data;
using Xunit;

// Function bus symbols served once a function bus library is advised. Items are written "image index + text".
// Icons (SymbolListImageIndex): 141 communication object, 143 its Function, 145 Service, 146 Signal type;
// 147 functional end point, 148 Consumer, 149 Provider, 150 Sender, 151 Receiver role; 152..156 the same for a port;
// 157 value entity, 158 namespace, 159 namespace filter.
public class FunctionBusTests
{
    /// <summary>
    /// Every function bus kind, used to list all of them at once.
    /// </summary>
    const SymbolTypes AllFunctionBusTypes = SymbolTypes.FunctionBusNamespace | SymbolTypes.FunctionBusCommunicationObject
        | SymbolTypes.FunctionBusFunctionalEndPoint | SymbolTypes.FunctionBusPort | SymbolTypes.FunctionBusValueEntity;

    static string[] Items(SymbolListDataProvider p) => p.Groups[0].Items.Select(i => i.ImageIndex + " " + i.Text).ToArray();

    /// <summary>
    /// The library is advised, not added to a DataSources list, before the selectable types are
    /// set. The caller disposes the returned provider.
    /// </summary>
    static SymbolListDataProvider Advised(string file, SymbolTypes types)
    {
        var p = new SymbolListDataProvider();
        p.DataSources.AdviseDataSource(new FunctionBusLibrary(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", file)));
        p.SelectableSymbolTypes = types;
        return p;
    }

    [Fact]
    public void NamespacesObjectsEndPointsAndPortsWithTheIconsOfTheirTypeAndRole()
    {
        using (var p = Advised("fbIcons.xml", AllFunctionBusTypes))
        {
            // Communication objects take an icon by type: Service 145, Signal 146, Function 143,
            // none 141. End points take one by role, and ports take the same role icon plus 5. For
            // example, NS::Svc::Tx, a sender end point, gets 150, and NS::Dat::Tx, a sender port,
            // gets 155. End points and ports without a role get 147 and 152. Filter items close
            // the list.
            Assert.Equal(new[]
            {
                "158 NS", "158 NS::Sub", "145 NS::Svc", "146 NS::Dat", "143 NS::Fn", "141 NS::Sub::Co",
                "150 NS::Svc::Tx", "151 NS::Svc::Rx", "148 NS::Svc::Cl", "149 NS::Svc::Sv", "147 NS::Svc::Ep",
                "155 NS::Dat::Tx", "156 NS::Dat::Rx", "153 NS::Dat::Cl", "154 NS::Dat::Sv", "152 NS::Dat::P",
                "159 NS::", "159 NS::Svc::", "159 NS::Dat::", "159 NS::Sub::",
            }, Items(p));
        }
    }

    [Fact]
    public void ValueEntitiesOfEndPointsAndPortsAndEndPointsOrPortsThatAreValueEntities()
    {
        using (var p = Advised("fbValues.xml", SymbolTypes.FunctionBusFunctionalEndPoint | SymbolTypes.FunctionBusPort | SymbolTypes.FunctionBusValueEntity))
        {
            // An end point or port that is itself a value entity (EpVe, PVe) gets the value entity
            // icon 157. Nested entities such as V1::V2 are listed by full path, and each parent
            // with children gets a filter item.
            Assert.Equal(new[]
            {
                "150 NS::Co::Ep", "157 NS::Co::EpVe", "152 NS::Co::P", "157 NS::Co::PVe",
                "157 NS::Co::Ep::V1", "157 NS::Co::Ep::V1::V2", "157 NS::Co::P::V3",
                "159 NS::Co::", "159 NS::Co::Ep::", "159 NS::Co::Ep::V1::", "159 NS::Co::P::",
            }, Items(p));
        }
    }

    [Fact]
    public void EachKindIsListedOnlyForItsSelectableTypeAndFilteredByTheOptions()
    {
        // Starts with nothing selectable, so the first check expects an empty list.
        using (var p = Advised("fbValues.xml", SymbolTypes.None))
        {
            // Filter items are left out so only the symbols of each kind are compared.
            Func<string[]> symbols = () => p.Groups[0].Items.Where(i => !i.IsInstantFilter).Select(i => i.Text).ToArray();
            Assert.Empty(symbols());
            p.SelectableSymbolTypes = SymbolTypes.FunctionBusNamespace;
            Assert.Equal(new[] { "NS" }, symbols());
            p.SelectableSymbolTypes = SymbolTypes.FunctionBusCommunicationObject;
            Assert.Equal(new[] { "NS::Co", "NS::Sig" }, symbols());
            p.SelectableSymbolTypes = SymbolTypes.FunctionBusFunctionalEndPoint;
            Assert.Equal(new[] { "NS::Co::Ep", "NS::Co::EpVe" }, symbols());
            p.SelectableSymbolTypes = SymbolTypes.FunctionBusPort;
            Assert.Equal(new[] { "NS::Co::P", "NS::Co::PVe" }, symbols());
            p.SelectableSymbolTypes = SymbolTypes.FunctionBusValueEntity;
            Assert.Equal(new[] { "NS::Co::Ep::V1", "NS::Co::Ep::V1::V2", "NS::Co::P::V3" }, symbols());

            // Combined with the options, only the Service object NS::Co, the Sender end point Ep
            // and Integer value entities remain. The namespace and port P are still listed.
            p.SelectableSymbolTypes = AllFunctionBusTypes;
            p.Options.VisibleFunctionBusCOTypes = FunctionBusCOTypes.Service;
            p.Options.VisibleFunctionBusFEPRoles = FunctionBusFEPRoles.Sender;
            p.Options.VisibleFunctionBusVEDataTypes = FunctionBusVEDataTypes.Integer;
            Assert.Equal(new[] { "NS", "NS::Co", "NS::Co::Ep", "NS::Co::P", "NS::Co::Ep::V1", "NS::Co::Ep::V1::V2" }, symbols());
        }
    }
}
