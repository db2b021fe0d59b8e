using System;
using System.IO;
using System.Linq;
using Vector.PopupList.Data;
using Xunit;
using HostBus = Vector.CANalyzer.BusType;

// Bus symbols from the stand-in database Data/busNetworks.xml (one network per bus and read path) and physical networks.
// Items are written "image index + text". Icons (SymbolListImageIndex): 0 NetworkCAN, 2 NetworkFlexRay, 6/7/8 Node CAN/LIN/FlexRay,
// 12/13 Message CAN/LIN, 18/19/20 Signal CAN/LIN/FlexRay, 24 EnvVar, 41/42 static/dynamic FlexRay frame, 43 PDUCAN,
// 47 ValueTableEntry, 48..53 SignalFilter CAN/LIN/FlexRay/Ethernet/AFDX/A429, 54 EnvVarFilter.
// Buses without an icon of their own (Ethernet, AFDX, A429) show the CAN icons.
public class BusSymbolTests
{
    const BusTypes AllBuses = BusTypes.CAN | BusTypes.LIN | BusTypes.FlexRay | BusTypes.Ethernet | BusTypes.Afdx | BusTypes.A429;
    const SymbolTypes BusSymbols = SymbolTypes.Node | SymbolTypes.Message | SymbolTypes.Pdu | SymbolTypes.Signal;

    static string[] Items(SymbolListDataProvider p) => p.Groups[0].Items.Select(i => i.ImageIndex + " " + i.Text).ToArray();

    static string[] Shown(SymbolListDataProvider p, string input) =>
        p.Groups[0].Items.Where(i => { i.Preprocess(input); return i.ShowItem(input, false); }).Select(i => i.Text).ToArray();

    static SymbolListDataProvider Provider(BusTypes buses, SymbolTypes types, ValueTableSymbolTypes valueTables = ValueTableSymbolTypes.None)
    {
        var p = new SymbolListDataProvider();
        p.DataSources.COMdbLibDatabases.Add(new COMdbLibDatabase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "busNetworks.xml")));
        p.Options.VisibleBusTypes = buses;
        p.Options.VisibleValueTableSymbolTypes = valueTables;
        p.SelectableSymbolTypes = types;
        return p;
    }

    [Fact]
    public void CanAndLinListNodesMessagesPdusAndSignalsWithAndWithoutThePduModel()
    {
        using (var p = Provider(BusTypes.CAN | BusTypes.LIN, BusSymbols))
        {
            // CanPdu: frame > PDU > signal; Can and Lin: frame > signal. The helper node Tester lends its symbols but is
            // no node item; the helper frame BrakeHelper is left out.
            Assert.Equal(new[]
            {
                "18 CanPdu::Engine::EngineFrame::EnginePdu::Rpm", "18 Can::Brake::BrakeFrame::Pressure", "19 Lin::Door::DoorFrame::Window",
                "12 Can::Brake::BrakeFrame", "13 Lin::Door::DoorFrame",
                "12 CanPdu::Engine::EngineFrame", "12 CanPdu::Tester::TesterFrame",
                "43 CanPdu::Engine::EngineFrame::EnginePdu", "43 CanPdu::Tester::TesterFrame::TesterPdu",
                "6 CanPdu::Engine", "6 Can::Brake", "7 Lin::Door",
            }, Items(p));

            p.Options.ShowSymbolsWithoutTxNode = false;
            Assert.DoesNotContain(Items(p), i => i.Contains("Tester"));
        }
    }

    [Fact]
    public void FlexRayListsNodesPdusAndSignalsAlongTheFibex30FibexPlusAndFramePaths()
    {
        // Fr30: frame > PDU > signal; Fr21 (FIBEX+): node > PDU > signal; Fr20: frame > signal, no PDUs.
        using (var p = Provider(BusTypes.FlexRay, SymbolTypes.Node | SymbolTypes.Pdu | SymbolTypes.Signal))
        {
            Assert.Equal(new[]
            {
                "20 Fr30::Chassis::StaticFrame::ChassisPdu::Yaw", "20 Fr21::Steering::SteerPdu::Angle", "20 Fr20::Wheel::WheelFrame::Speed",
                "43 Fr30::Chassis::StaticFrame::ChassisPdu", "43 Fr21::Steering::SteerPdu",
                "8 Fr30::Chassis", "8 Fr21::Steering", "8 Fr20::Wheel",
            }, Items(p));
        }
    }

    [Fact]
    public void FlexRayFramesShowTheStaticOrDynamicFrameIconBySlot()
    {
        // A slot up to the network's number of static slots is static: Fr30 has 10 (slots 10, 11), Fr21 and Fr20 have 4
        // (slots 5 and 4). Fr30 is read on the FIBEX 3 path, Fr21 and Fr20 on the frame path.
        using (var p = Provider(BusTypes.FlexRay, SymbolTypes.Message))
        {
            Assert.Equal(new[]
            {
                "41 Fr30::Chassis::StaticFrame", "42 Fr30::Chassis::DynamicFrame", "42 Fr21::Steering::SteerFrame", "41 Fr20::Wheel::WheelFrame",
            }, Items(p));
        }
    }

    [Fact]
    public void EthernetAfdxAndA429ListTheirSymbolsAndTheLeafServiceParameters()
    {
        // Eth: frames and PDUs of the node > signal; Afdx: frame > PDU > signal; EthFlat, AfdxFlat, A429: frame > signal.
        // Service parameters of the service, its events and fields; a struct (Obj) gives its members instead.
        using (var p = Provider(BusTypes.Ethernet | BusTypes.Afdx | BusTypes.A429, BusSymbols))
        {
            Assert.Equal(new[]
            {
                "18 Eth::Camera::CamFrame::Exposure", "18 Eth::Camera::CamPdu::Gain", "18 EthFlat::Radar::RadarFrame::Range",
                "18 Afdx::Cabin::CabinFrame::CabinPdu::Temp", "18 AfdxFlat::Galley::GalleyFrame::Oven", "18 A429::Adc::Label203::Altitude",
                "12 EthFlat::Radar::RadarFrame", "12 AfdxFlat::Galley::GalleyFrame", "12 A429::Adc::Label203",
                "12 Eth::Camera::CamFrame", "12 Afdx::Cabin::CabinFrame",
                "43 Eth::Camera::CamPdu", "43 Afdx::Cabin::CabinFrame::CabinPdu",
                "6 Eth::Camera", "6 EthFlat::Radar", "6 Afdx::Cabin", "6 AfdxFlat::Galley", "6 A429::Adc",
                "18 Eth::Camera::Vision::Mode", "18 Eth::Camera::Vision::Resp[0]::Val[0]", "18 Eth::Camera::Vision::Seen::Obj::X", "18 Eth::Camera::Vision::Seen::Obj::Y",
                "18 Eth::Camera::Vision::Zoom::Level",
            }, Items(p));

            // The typed indexes go into the selected symbol; a longer index in front does not shift its name.
            var val = (SymbolListItem)p.Groups[0].Items.Single(i => i.Text.EndsWith("Val[0]"));
            val.Preprocess("Resp[12]::Val[3]");
            Assert.Equal(("Eth::Camera::Vision::Resp[12]::Val[3]", "Val[3]"), (val.SymbolSelectionItem.FullName, val.SymbolSelectionItem.NodeName));
        }
    }

    [Fact]
    public void OnlyTheVisibleBusTypesAreListedAfterTheOptionChanges()
    {
        using (var p = Provider(AllBuses, BusSymbols | SymbolTypes.ValueTableEntry, ValueTableSymbolTypes.Signal))
        {
            Assert.Contains("48 Pressure::", Items(p));

            p.Options.VisibleBusTypes = BusTypes.LIN;

            Assert.Equal(new[]
            {
                "19 Lin::Door::DoorFrame::Window", "13 Lin::Door::DoorFrame", "7 Lin::Door", "47 Up.Lin::Door::DoorFrame::Window", "49 Window::",
            }, Items(p));
        }
    }

    [Fact]
    public void ValueTableEntriesOfSignalsAndEnvVarsWithOneOwnerFilterItemEach()
    {
        // Signal entries are listed although signals are not selectable; each owner gives one "owner::" filter item
        // with its bus's filter icon.
        using (var p = Provider(AllBuses, SymbolTypes.EnvVar | SymbolTypes.ValueTableEntry, ValueTableSymbolTypes.Signal | ValueTableSymbolTypes.EnvVar))
        {
            Assert.Equal(new[]
            {
                "24 EvMode",
                "47 Low.Can::Brake::BrakeFrame::Pressure", "47 High.Can::Brake::BrakeFrame::Pressure", "47 Off.Can::EvMode",
                "47 Up.Lin::Door::DoorFrame::Window", "47 Left.Fr30::Chassis::StaticFrame::ChassisPdu::Yaw", "47 Auto.Eth::Camera::CamPdu::Gain",
                "47 Cold.Afdx::Cabin::CabinFrame::CabinPdu::Temp", "47 Ground.A429::Adc::Label203::Altitude",
                "48 Pressure::", "49 Window::", "50 Yaw::", "51 Gain::", "52 Temp::", "53 Altitude::", "54 EvMode::",
            }, Items(p));
            Assert.Equal("Low", p.Groups[0].Items.First(i => i.ImageIndex == 47).DisplayText);
            Assert.Equal(new[] { "Low.Can::Brake::BrakeFrame::Pressure", "High.Can::Brake::BrakeFrame::Pressure" }, Shown(p, "Pressure::"));
            Assert.Equal(new[] { "High.Can::Brake::BrakeFrame::Pressure" }, Shown(p, "Pressure::H"));

            p.Options.VisibleValueTableSymbolTypes = ValueTableSymbolTypes.EnvVar;
            Assert.Equal(new[] { "24 EvMode", "47 Off.Can::EvMode", "54 EvMode::" }, Items(p));
        }
    }

    [Fact]
    public void PhysicalNetworksOfTheVisibleBusTypesAreListed()
    {
        using (var p = new SymbolListDataProvider())
        {
            p.Options.VisibleBusTypes = BusTypes.CAN | BusTypes.FlexRay;
            p.SelectableSymbolTypes = SymbolTypes.PhysicalNetwork;
            var chassis = new PhysicalNetwork("Chassis") { BusType = HostBus.BUS_FLEXRAY, ChannelNumber = 2 };
            p.DataSources.PhysicalNetworks.Add(new PhysicalNetwork("PT") { BusType = HostBus.BUS_CAN, ChannelNumber = 1 });
            p.DataSources.PhysicalNetworks.Add(chassis);
            p.DataSources.PhysicalNetworks.Add(new PhysicalNetwork("Backbone") { BusType = HostBus.BUS_ETHERNET, ChannelNumber = 3 });
            Assert.Equal(new[] { "0 PT", "2 Chassis" }, Items(p));

            p.Options.VisibleBusTypes = BusTypes.FlexRay;
            Assert.Equal(new[] { "2 Chassis" }, Items(p));

            chassis.Enabled = false;
            Assert.Empty(Items(p));
        }
    }
}
