// Stand-in for the host program's API: the symbol access (Vector.SymbolAccess.SymbolAccess). It serves
// symbols from plain XML stand-in database files, not from the host's real database formats.
//
// XML format. The root element (any name) holds the top-level symbols. Every element is a symbol: element
// name = kind, attribute "name" = name, other attributes = properties (names matched ignoring case),
// nested elements = children. Kinds (element names, case-sensitive) and where they sit:
//   COMdbLib file  network > node > frame|pdu (> pdu) > signal > valueTableEntry
//                  network > envVar > valueTableEntry
//                  network > node > service > serviceEvent|serviceField > serviceParameter (nested = struct members)
//   sys-var file   sysVarNamespace (nested) > sysVar > valueTableEntry
//   parameter / ctrl-var / waveform files   parameterNamespace > parameter, ctrlVarNamespace > ctrlVar,
//                  waveformNamespace > waveform (namespaces may nest)
//   CANdela file   ecu > diagnosticClass > diagnosticService > diagnosticPrimitive > diagnosticParameter (nested)
//                  ecu > dtc > envData > dtcData;   ecu > dtc > dtcParameter (nested)
//   function bus file (read by Vector.CANoe.FunctionBus.FunctionBusLibrary)
//                  functionBusNamespace (nested) > communicationObject > functionalEndPoint|port > valueEntity (nested)
// Attributes read:
//   network  busType (VBusType: CAN, LIN, FlexRay, Ethernet, AFDX, A429, Wlan; every symbol below it is on
//            that bus), formatVersion (Fibex20|Fibex21|Fibex30), supportsPDUModel, numberOfStaticSlots
//   node isIndependentHelperNode; frame/pdu isIndependentHelperFrameOrPDU, slotID; frame isGMLAN (Utilities.IsGMLAN)
//   sysVar   arraySize="n": an array with n elements (SysVarItems, Index 0..n-1);  valueSequence="true": with
//            ISysVarFilter.InsertLatestForValueSequences its latest-value item follows it;  customIconIndex
//   communicationObject coType (VCOType, e.g. eService);  functionalEndPoint/port role (VFEPRole, e.g. eSender)
//            functionalEndPoint/port isValueEntity="true": Utilities.IsFunctionBusValueEntity answers true (as for valueEntity)
//   filters  an attribute named like a filter property (dataType, accessType, anlyzLocalMode, transmitDir,
//            frameFormats, itemType, curveType, primitiveType, coTypes, types, states, roles, dataTypes,
//            valueEntityTypes, j1939ProtocolFilter, pduStreamingFormatFilter, busType) is parsed as that
//            property's enum ("Int4", "Read, Write"); a non-zero filter value keeps the symbol if they share a
//            flag. Symbols without the attribute pass.
//   Translate: ItemType from the kind (valueEntity -> FunctionBusFunctionalEndPointItem; envData, service,
//            serviceEvent, serviceField -> null), FullName = names from the top-level symbol joined with "::"
//            (valueTableEntry: "entry.ownerFullName"), BusType from the network (LIN -> My_BusTypeLIN, FlexRay ->
//            My_BusTypeFlexRay, others BUS_*; sysVar: -1, element index, -2 latest), NodeName/MessageName/
//            SignalName/EnvVarName/DatabaseName = nearest enclosing node|ecu|diagnosticClass|serviceParameter /
//            frame|pdu|diagnosticPrimitive|envData / signal|diagnosticService|dtc / envVar / ecu (else the
//            database alias or file name). Then each attribute named like a SymbolSelectionItem property that
//            parses as its type overrides: id, fullName, nodeName, paramType (My_ParamList), paramSymbolType,
//            variableType (otvtDSzArray), busType (My_BusTypeJ1939), ...
// Example:
//   <database>
//     <network name="PowerTrain" busType="CAN">
//       <node name="Engine"><frame name="EngineData" frameFormats="StandardFrame">
//         <signal name="EngineSpeed" dataType="Physical"><valueTableEntry name="Idle"/></signal></frame></node>
//       <envVar name="EnvIgnition" dataType="Int" accessType="Read, Write"/>
//     </network>
//   </database>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;

namespace Vector.SymbolAccess
{
    public class SymbolAccess : ISymbolAccess
    {
        private readonly Dictionary<DataSourceKind, List<Symbol>> mRoots = new Dictionary<DataSourceKind, List<Symbol>>();

        public SymbolAccess()
        {
            COMdbLibConfigurator = new Configurator(this, DataSourceKind.COMdbLibDatabase);
            CANdelaConfigurator = new Configurator(this, DataSourceKind.CANdelaDatabase);
            SysVarConfigurator = new Configurator(this, DataSourceKind.SysVarDatabase);
            ParameterServerConfigurator = new Configurator(this, DataSourceKind.ParameterDatabase);
            PhysicalNetworkConfigurator = new Configurator(this, DataSourceKind.PhysicalNetwork);
            FunctionBusConfigurator = new Configurator(this, DataSourceKind.FunctionBusDatabase);
        }

        public bool IsReadOnly => false;
        public event EventHandler<DataSourcesChangedEventArgs> DataSourcesChanged;
        public IEnumerable<Icon> GetAdditionalIcons() => new Icon[0];
        public Configurator COMdbLibConfigurator { get; }
        public Configurator CANdelaConfigurator { get; }
        public Configurator SysVarConfigurator { get; }
        public Configurator ParameterServerConfigurator { get; }
        public Configurator PhysicalNetworkConfigurator { get; }
        public Configurator FunctionBusConfigurator { get; }
        public SymbolUtilities Utilities { get; } = new SymbolUtilities();
        public void Dispose() => mRoots.Clear();

        private List<Symbol> Roots(DataSourceKind kind) => mRoots.TryGetValue(kind, out var list) ? list : (mRoots[kind] = new List<Symbol>());

        /// <summary>Drops the symbols of a kind of source (when clear) and/or adds some, then raises DataSourcesChanged.</summary>
        internal void Change(DataSourceKind kind, bool clear, IEnumerable<Symbol> add)
        {
            if (clear) Roots(kind).Clear();
            if (add != null) Roots(kind).AddRange(add);
            DataSourcesChanged?.Invoke(this, new DataSourcesChangedEventArgs(kind));
        }

        // The symbols of the given kinds ('|'-separated) in level (and below, when recursive, without entering
        // a symbol of stopKind) that pass the filter and, when bus is not 0, are on a network of that bus.
        private static List<T> Find<T>(IEnumerable<Symbol> level, string kinds, object filter, VBusType bus = 0, bool recursive = false, string stopKind = null)
        {
            var result = new List<T>();
            foreach (Symbol s in level)
            {
                if (kinds.Split('|').Contains(s.Kind) && (bus == 0 || (s.Bus & bus) != 0) && ((filter as Filter)?.Accepts(s) ?? true))
                    result.Add((T)(object)s);
                if (recursive && s.Kind != stopKind)
                    result.AddRange(Find<T>(s.Children, kinds, filter, bus, true, stopKind));
            }
            return result;
        }

        private static List<T> Sub<T>(ISymbolItem parent, string kinds, object filter, VBusType bus = 0) => Find<T>(((Symbol)parent).Children, kinds, filter, bus);
        private List<T> All<T>(DataSourceKind source, ISymbolItem parent, string kind, object filter, string stopKind = null) =>
            Find<T>(parent == null ? Roots(source) : ((Symbol)parent).Children, kind, filter, 0, true, stopKind);

        private static readonly Dictionary<string, SymbolItemType> ItemTypes = new Dictionary<string, SymbolItemType>
        {
            ["network"] = SymbolItemType.NetworkItem, ["node"] = SymbolItemType.My_NodeItem, ["frame"] = SymbolItemType.My_MessageItem,
            ["pdu"] = SymbolItemType.My_PDUItem, ["signal"] = SymbolItemType.My_SignalItem, ["valueTableEntry"] = SymbolItemType.My_ValueTableEntryItem,
            ["envVar"] = SymbolItemType.My_EnvVarItem, ["serviceParameter"] = SymbolItemType.My_ServiceParameterItem,
            ["sysVarNamespace"] = SymbolItemType.SysVarNamespaceItem, ["sysVar"] = SymbolItemType.SysVarItem,
            ["parameterNamespace"] = SymbolItemType.My_ParameterNamespaceItem, ["parameter"] = SymbolItemType.My_ParameterItem,
            ["ctrlVarNamespace"] = SymbolItemType.My_ControlNamespaceItem, ["ctrlVar"] = SymbolItemType.My_ControlItem,
            ["waveformNamespace"] = SymbolItemType.WaveformNamespaceItem, ["waveform"] = SymbolItemType.WaveformItem,
            ["ecu"] = SymbolItemType.My_ECUItem, ["diagnosticClass"] = SymbolItemType.My_ServiceClassItem,
            ["diagnosticService"] = SymbolItemType.My_ServiceItem, ["diagnosticPrimitive"] = SymbolItemType.My_ServicePrimitiveItem,
            ["diagnosticParameter"] = SymbolItemType.My_DiagnosticsParameterItem, ["dtc"] = SymbolItemType.My_DTCItem,
            ["dtcData"] = SymbolItemType.My_DTCEnvdataItem, ["dtcParameter"] = SymbolItemType.My_DTCServiceParameterItem,
            ["functionBusNamespace"] = SymbolItemType.FunctionBusNamespaceItem, ["communicationObject"] = SymbolItemType.FunctionBusCommunicationObjectItem,
            ["functionalEndPoint"] = SymbolItemType.FunctionBusFunctionalEndPointItem, ["port"] = SymbolItemType.FunctionBusPortItem,
            ["valueEntity"] = SymbolItemType.FunctionBusFunctionalEndPointItem,
        };

        private static CANalyzer.BusType TranslateBus(VBusType bus) =>
            bus == VBusType.CAN ? CANalyzer.BusType.BUS_CAN : bus == VBusType.LIN ? CANalyzer.BusType.My_BusTypeLIN
            : bus == VBusType.FlexRay ? CANalyzer.BusType.My_BusTypeFlexRay : bus == VBusType.Ethernet ? CANalyzer.BusType.BUS_ETHERNET
            : bus == VBusType.AFDX ? CANalyzer.BusType.BUS_AFDX : bus == VBusType.A429 ? CANalyzer.BusType.BUS_A429 : 0;

        public SymbolSelectionItem Translate(ISymbolItem item)
        {
            var s = (Symbol)item;
            if (!ItemTypes.TryGetValue(s.Kind, out SymbolItemType itemType))
                return null;
            bool sysVar = s.Kind == "sysVar";
            var result = new SymbolSelectionItem
            {
                Symbol = s, ItemType = itemType, Name = s.Name, FullName = s.FullName,
                BusType = sysVar ? (CANalyzer.BusType)(s.Latest ? -2 : s.Index) : TranslateBus(s.Bus),
                VariableType = sysVar && (s.Latest || s.Attributes.ContainsKey("arraySize")) ? SymbolVariableType.otvtDSArray : 0,
                NodeName = s.Enclosing("node", "ecu", "diagnosticClass", "serviceParameter")?.Name,
                MessageName = s.Enclosing("frame", "pdu", "diagnosticPrimitive", "envData")?.Name,
                SignalName = s.Enclosing("signal", "diagnosticService", "dtc")?.Name,
                EnvVarName = s.Enclosing("envVar")?.Name,
                DatabaseName = s.Enclosing("ecu")?.Name ?? s.Database,
            };
            foreach (var property in typeof(SymbolSelectionItem).GetProperties())
            {
                object value = s.Attributes.TryGetValue(property.Name, out string text) ? Symbol.TryParse(property.PropertyType, text) : null;
                if (value != null) property.SetValue(result, value);
            }
            return result;
        }

        public INetworkFilter CreateNetworkFilter() => new Filter();
        public INodeFilter CreateNodeFilter() => new Filter();
        public ISignalFilter CreateSignalFilter() => new Filter();
        public IFrameOrPDUFilter CreateFrameOrPDUFilter() => new Filter();
        public IEnvVarFilter CreateEnvVarFilter() => new Filter();
        public IServiceFilter CreateServiceFilter() => new Filter();
        public IServiceEventFilter CreateServiceEventFilter() => new Filter();
        public IServiceFieldFilter CreateServiceFieldFilter() => new Filter();
        public IServiceParameterFilter CreateServiceParameterFilter() => new Filter();
        public ISysVarFilter CreateSysVarFilter() => new Filter();
        public ISysVarNamespaceFilter CreateSysVarNamespaceFilter() => new Filter();
        public IParameterCommonFilter CreateParameterCommonFilter() => new Filter();
        public IParameterNamespaceFilter CreateParameterNamespaceFilter() => new Filter();
        public IControlVariableFilter CreateControlVariableFilter() => new Filter();
        public IControlVariableNamespaceFilter CreateControlVariableNamespaceFilter() => new Filter();
        public IWaveformFilter CreateWaveformFilter() => new Filter();
        public IWaveformNamespaceFilter CreateWaveformNamespaceFilter() => new Filter();
        public IPhysicalNetworkFilter CreatePhysicalNetworkFilter() => new Filter();
        public ICANdelaECUFilter CreateCANdelaECUFilter() => new Filter();
        public ICANdelaClassFilter CreateCANdelaClassFilter() => new Filter();
        public ICANdelaServiceFilter CreateCANdelaServiceFilter() => new Filter();
        public ICANdelaPrimitiveFilter CreateCANdelaPrimitiveFilter() => new Filter();
        public ICANdelaParameterFilter CreateCANdelaParameterFilter() => new Filter();
        public ICANdelaDTCFilter CreateCANdelaDTCFilter() => new Filter();
        public ICANdelaEnvDataFilter CreateCANdelaEnvDataFilter() => new Filter();
        public ICANdelaDTCDataFilter CreateCANdelaDTCDataFilter() => new Filter();
        public ICANdelaDTCParameterFilter CreateCANdelaDTCParameterFilter() => new Filter();
        public IFunctionBusNamespaceFilter CreateFunctionBusNamespaceFilter() => new Filter();
        public IFunctionBusCommunicationObjectFilter CreateFunctionBusCommunicationObjectFilter() => new Filter();
        public IFunctionBusFunctionalEndPointFilter CreateFunctionBusFunctionalEndPointFilter() => new Filter();
        public IFunctionBusPortFilter CreateFunctionBusPortFilter() => new Filter();
        public IFunctionBusValueEntityFilter CreateFunctionBusValueEntityFilter() => new Filter();

        public IList<INetworkItem> GetNetworkSymbols(INetworkFilter filter) => Find<INetworkItem>(Roots(DataSourceKind.COMdbLibDatabase), "network", filter);
        public IList<INodeItem> GetNodeSymbols(INodeFilter filter, INetworkItem parent) => Sub<INodeItem>(parent, "node", filter);
        public IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameItem>(parent, "frame", filter, VBusType.CAN);
        public IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent) => Sub<IPDUItem>(parent, "pdu", filter, VBusType.CAN);
        public IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.CAN);
        public IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.CAN);
        public IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameOrPDUItem>(parent, "frame|pdu", filter, VBusType.CAN);
        public IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameOrPDUItem>(parent, "frame|pdu", filter, VBusType.LIN);
        public IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.LIN);
        public IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFlexRayFrameItem>(parent, "frame", filter, VBusType.FlexRay);
        public IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, IFlexRayFrameItem parent) => Sub<IFlexRayPDUItem>(parent, "pdu", filter, VBusType.FlexRay);
        public IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFlexRayPDUItem>(parent, "pdu", filter, VBusType.FlexRay);
        public IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFlexRayPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.FlexRay);
        public IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFlexRayFrameItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.FlexRay);
        public IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameItem>(parent, "frame", filter, VBusType.Ethernet);
        public IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IPDUItem>(parent, "pdu", filter, VBusType.Ethernet);
        public IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameOrPDUItem>(parent, "frame|pdu", filter, VBusType.Ethernet);
        public IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.Ethernet);
        public IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.Ethernet);
        public IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.Ethernet);
        public IList<IServiceItem> GetEthernetServiceSymbols(IServiceFilter filter, INodeItem parent) => Sub<IServiceItem>(parent, "service", filter, VBusType.Ethernet);
        public IList<IServiceEventItem> GetEthernetServiceEventSymbols(IServiceEventFilter filter, IServiceItem parent) => Sub<IServiceEventItem>(parent, "serviceEvent", filter, VBusType.Ethernet);
        public IList<IServiceFieldItem> GetEthernetServiceFieldSymbols(IServiceFieldFilter filter, IServiceItem parent) => Sub<IServiceFieldItem>(parent, "serviceField", filter, VBusType.Ethernet);
        public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceItem parent) => Sub<IServiceParameterItem>(parent, "serviceParameter", filter, VBusType.Ethernet);
        public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceEventItem parent) => Sub<IServiceParameterItem>(parent, "serviceParameter", filter, VBusType.Ethernet);
        public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceFieldItem parent, VServiceFieldType fieldType) => Sub<IServiceParameterItem>(parent, "serviceParameter", filter, VBusType.Ethernet);
        public IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceParameterItem parent) => Sub<IServiceParameterItem>(parent, "serviceParameter", filter, VBusType.Ethernet);
        public IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameItem>(parent, "frame", filter, VBusType.AFDX);
        public IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent) => Sub<IPDUItem>(parent, "pdu", filter, VBusType.AFDX);
        public IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameOrPDUItem>(parent, "frame|pdu", filter, VBusType.AFDX);
        public IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.AFDX);
        public IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter, VBusType.AFDX);
        public IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent) => Sub<IFrameOrPDUItem>(parent, "frame|pdu", filter);
        public IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent) => Sub<ISignalItem>(parent, "signal", filter);
        public IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter, INetworkItem parent) => Sub<IEnvVarItem>(parent, "envVar", filter);

        public IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent)
        {
            List<ISysVarItem> list = All<ISysVarItem>(DataSourceKind.SysVarDatabase, parent, "sysVar", filter);
            if (((Filter)filter).InsertLatestForValueSequences)
            {
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    var s = (Symbol)list[i];
                    if (s.Attr("valueSequence", false)) list.Insert(i + 1, s.Variant(-1, true));
                }
            }
            return list;
        }

        public IList<ISysVarNamespaceItem> GetAllSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent) => All<ISysVarNamespaceItem>(DataSourceKind.SysVarDatabase, parent, "sysVarNamespace", filter);
        public IList<ISymbolItem> GetAllParameterCommonSymbols(IParameterCommonFilter filter, IParameterNamespaceItem parent) => All<ISymbolItem>(DataSourceKind.ParameterDatabase, parent, "parameter", filter);
        public IList<IParameterNamespaceItem> GetAllParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent) => All<IParameterNamespaceItem>(DataSourceKind.ParameterDatabase, parent, "parameterNamespace", filter);
        public IList<IControlVariableItem> GetAllControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent) => All<IControlVariableItem>(DataSourceKind.CtrlVarDatabase, parent, "ctrlVar", filter);
        public IList<IControlVariableNamespaceItem> GetAllControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent) => All<IControlVariableNamespaceItem>(DataSourceKind.CtrlVarDatabase, parent, "ctrlVarNamespace", filter);
        public IList<IWaveformItem> GetAllWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent) => All<IWaveformItem>(DataSourceKind.WaveformDatabase, parent, "waveform", filter);
        public IList<IWaveformNamespaceItem> GetAllWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent) => All<IWaveformNamespaceItem>(DataSourceKind.WaveformDatabase, parent, "waveformNamespace", filter);
        public IList<IPhysicalNetworkItem> GetPhysicalNetworkSymbols(IPhysicalNetworkFilter filter) => Find<IPhysicalNetworkItem>(Roots(DataSourceKind.PhysicalNetwork), "network", filter);

        public IList<ICANdelaECUItem> GetCANdelaECUSymbols(ICANdelaECUFilter filter) => Find<ICANdelaECUItem>(Roots(DataSourceKind.CANdelaDatabase), "ecu", filter);
        public IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUItem parent) => Sub<ICANdelaDTCItem>(parent, "dtc", filter);
        public IList<ICANdelaEnvDataItem> GetCANdelaEnvDataSymbols(ICANdelaEnvDataFilter filter, ICANdelaDTCItem parent) => Sub<ICANdelaEnvDataItem>(parent, "envData", filter);
        public IList<ICANdelaDTCDataItem> GetCANdelaDTCDataSymbols(ICANdelaDTCDataFilter filter, ICANdelaEnvDataItem parent) => Sub<ICANdelaDTCDataItem>(parent, "dtcData", filter);
        public IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameters(ICANdelaDTCParameterFilter filter, ICANdelaDTCItem parent) => Sub<ICANdelaDTCParameterItem>(parent, "dtcParameter", filter);
        public IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameterSymbols(ICANdelaDTCParameterFilter filter, ICANdelaDTCParameterItem parent) => Sub<ICANdelaDTCParameterItem>(parent, "dtcParameter", filter);
        public IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUItem parent) => Sub<ICANdelaClassItem>(parent, "diagnosticClass", filter);
        public IList<ICANdelaServiceItem> GetCANdelaServiceSymbols(ICANdelaServiceFilter filter, ICANdelaClassItem parent) => Sub<ICANdelaServiceItem>(parent, "diagnosticService", filter);
        public IList<ICANdelaPrimitiveItem> GetCANdelaPrimitiveSymbols(ICANdelaPrimitiveFilter filter, ICANdelaServiceItem parent) => Sub<ICANdelaPrimitiveItem>(parent, "diagnosticPrimitive", filter);
        public IList<ICANdelaParameterItem> GetAllCANdelaParametersRecursive(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent) => All<ICANdelaParameterItem>(DataSourceKind.CANdelaDatabase, parent, "diagnosticParameter", filter);

        public IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbolsRecursive(IFunctionBusNamespaceFilter filter, IFunctionBusNamespaceItem parent) => All<IFunctionBusNamespaceItem>(DataSourceKind.FunctionBusDatabase, parent, "functionBusNamespace", filter);
        // Nested namespaces are not entered: the caller asks each namespace (all of them, recursively listed) in turn.
        public IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsRecursive(IFunctionBusCommunicationObjectFilter filter, IFunctionBusNamespaceItem parent) => All<IFunctionBusCommunicationObjectItem>(DataSourceKind.FunctionBusDatabase, parent, "communicationObject", filter, "functionBusNamespace");
        public IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(IFunctionBusFunctionalEndPointFilter filter, IFunctionBusCommunicationObjectItem parent) => Sub<IFunctionBusFunctionalEndPointItem>(parent, "functionalEndPoint", filter);
        public IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusCommunicationObjectItem parent) => Sub<IFunctionBusPortItem>(parent, "port", filter);
        public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusFunctionalEndPointItem parent) => All<IFunctionBusValueEntityItem>(DataSourceKind.FunctionBusDatabase, parent, "valueEntity", filter);
        public IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusPortItem parent) => All<IFunctionBusValueEntityItem>(DataSourceKind.FunctionBusDatabase, parent, "valueEntity", filter);
    }

    /// <summary>One class for all configurators; each instance loads and drops the files of its kind of source.</summary>
    public class Configurator
    {
        private readonly SymbolAccess mAccess;
        private readonly DataSourceKind mKind;

        internal Configurator(SymbolAccess access, DataSourceKind kind) { mAccess = access; mKind = kind; }

        public void CloseDatabases() => mAccess.Change(mKind, true, null);
        public void OpenDatabase(string path) => mAccess.Change(mKind, false, Symbol.Load(path, null));
        public void OpenDatabase(string path, string ecuQualifier, string variantQualifier, string language) => mAccess.Change(mKind, false, Symbol.Load(path, null));
        /// <summary>Keeps only the networks named in networkNames when that list is not empty.</summary>
        public void OpenDatabase(string path, string alias, IList<string> networkNames) =>
            mAccess.Change(mKind, false, Symbol.Load(path, alias).Where(s => networkNames == null || networkNames.Count == 0 || s.Kind != "network" || networkNames.Contains(s.Name)));
        public void CloseParameterDatabases() => mAccess.Change(DataSourceKind.ParameterDatabase, true, null);
        public void OpenParameterDatabase(string path) => mAccess.Change(DataSourceKind.ParameterDatabase, false, Symbol.Load(path, null));
        public void CloseCtrlVarDatabases() => mAccess.Change(DataSourceKind.CtrlVarDatabase, true, null);
        public void OpenCtrlVarDatabase(string path) => mAccess.Change(DataSourceKind.CtrlVarDatabase, false, Symbol.Load(path, null));
        public void CloseWaveformDatabases() => mAccess.Change(DataSourceKind.WaveformDatabase, true, null);
        public void OpenWaveformDatabase(string path) => mAccess.Change(DataSourceKind.WaveformDatabase, false, Symbol.Load(path, null));
        public void RemovePhysicalNetworks() => mAccess.Change(DataSourceKind.PhysicalNetwork, true, null);

        /// <summary>Adds a network symbol with the attributes busType (unless None) and channel.</summary>
        public void AddPhysicalNetwork(string name, BusType busType, short channelNumber)
        {
            var attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["name"] = name, ["channel"] = channelNumber.ToString(CultureInfo.InvariantCulture) };
            if (busType != BusType.None) attributes["busType"] = busType.ToString();
            mAccess.Change(DataSourceKind.PhysicalNetwork, false, new[] { new Symbol("network", name, attributes, null, null) });
        }

        /// <summary>Serves the function bus symbols of the library (a stand-in FunctionBusLibrary), replacing earlier ones.</summary>
        public void SetFunctionBusLibrary(object functionBusLibrary) =>
            mAccess.Change(DataSourceKind.FunctionBusDatabase, true, (functionBusLibrary as CANoe.FunctionBus.FunctionBusLibrary)?.Symbols);
    }

    /// <summary>Answers from the attributes of the symbol an item was translated from.</summary>
    public class SymbolUtilities
    {
        private static Symbol Of(SymbolSelectionItem item) => item?.Symbol as Symbol;
        public bool IsGMLAN(SymbolSelectionItem item) => Of(item)?.Attr("isGMLAN", false) ?? false;
        public VCOType GetFunctionBusCommunicationObjectType(SymbolSelectionItem item) => Of(item)?.Attr("coType", (VCOType)0) ?? 0;
        public bool IsFunctionBusValueEntity(SymbolSelectionItem item) => Of(item)?.Kind == "valueEntity" || (Of(item)?.Attr("isValueEntity", false) ?? false);
        public VFEPRole GetFunctionBusFunctionalEndPointRole(SymbolSelectionItem item) => Of(item)?.Attr("role", (VFEPRole)0) ?? 0;
    }

    /// <summary>One class for all filters: each property set is kept under its name and checked against the same-named attribute.</summary>
    internal class Filter : INetworkFilter, INodeFilter, ISignalFilter, IFrameOrPDUFilter, IEnvVarFilter, IServiceFilter, IServiceEventFilter,
        IServiceFieldFilter, IServiceParameterFilter, ISysVarFilter, ISysVarNamespaceFilter, IParameterCommonFilter, IParameterNamespaceFilter,
        IControlVariableFilter, IControlVariableNamespaceFilter, IWaveformFilter, IWaveformNamespaceFilter, IPhysicalNetworkFilter,
        ICANdelaECUFilter, ICANdelaClassFilter, ICANdelaServiceFilter, ICANdelaPrimitiveFilter, ICANdelaParameterFilter, ICANdelaDTCFilter,
        ICANdelaEnvDataFilter, ICANdelaDTCDataFilter, ICANdelaDTCParameterFilter, IFunctionBusNamespaceFilter,
        IFunctionBusCommunicationObjectFilter, IFunctionBusFunctionalEndPointFilter, IFunctionBusPortFilter, IFunctionBusValueEntityFilter
    {
        private readonly Dictionary<string, Enum> mValues = new Dictionary<string, Enum>();

        internal bool Accepts(Symbol s) => mValues.All(f => Convert.ToInt64(f.Value) == 0 || !s.Attributes.TryGetValue(f.Key, out string text)
            || (Convert.ToInt64(Symbol.Parse(f.Value.GetType(), text)) & Convert.ToInt64(f.Value)) != 0);

        public bool InsertLatestForValueSequences { get; set; }
        public VProtocolFilter J1939ProtocolFilter { set => mValues["J1939ProtocolFilter"] = value; }
        public VFormatFilter PDUStreamingFormatFilter { set => mValues["PDUStreamingFormatFilter"] = value; }
        public VTransmitDir TransmitDir { set => mValues["TransmitDir"] = value; }
        public VFrameFormats FrameFormats { set => mValues["FrameFormats"] = value; }
        VSignalDataType ISignalFilter.DataType { set => mValues["DataType"] = value; }
        VEnvVarDataType IEnvVarFilter.DataType { set => mValues["DataType"] = value; }
        VEnvVarAccessType IEnvVarFilter.AccessType { set => mValues["AccessType"] = value; }
        VSysVarDataType ISysVarFilter.DataType { set => mValues["DataType"] = value; }
        VSysVarAccessType ISysVarFilter.AccessType { set => mValues["AccessType"] = value; }
        public VSysVarAnlyzLocalMode AnlyzLocalMode { set => mValues["AnlyzLocalMode"] = value; }
        VParameterDataType IParameterCommonFilter.DataType { set => mValues["DataType"] = value; }
        public VParameterItemType ItemType { set => mValues["ItemType"] = value; }
        VCtrlVarDataType IControlVariableFilter.DataType { set => mValues["DataType"] = value; }
        public VWaveformCurveType CurveType { set => mValues["CurveType"] = value; }
        public VBusType BusType { set => mValues["BusType"] = value; }
        public VCANdelaPrimitiveType PrimitiveType { set => mValues["PrimitiveType"] = value; }
        VCANdelaParameterDataType ICANdelaParameterFilter.DataType { set => mValues["DataType"] = value; }
        public VCOTypes COTypes { set => mValues["COTypes"] = value; }
        public VFEPTypes Types { set => mValues["Types"] = value; }
        public VFEPStates States { set => mValues["States"] = value; }
        public VFEPRoles Roles { set => mValues["Roles"] = value; }
        public VVEDataTypes DataTypes { set => mValues["DataTypes"] = value; }
        public VValueEntityTypes ValueEntityTypes { set => mValues["ValueEntityTypes"] = value; }
        public void Dispose() { }
    }

    /// <summary>A symbol of a stand-in database: kind, name, attributes, parent and children. It is every kind of item.</summary>
    internal class Symbol : INetworkItem, INodeItem, IFrameOrPDUItem, IFrameItem, IPDUItem, IFlexRayFrameItem, IFlexRayPDUItem, ISignalItem,
        IEnvVarItem, IServiceItem, IServiceEventItem, IServiceFieldItem, IServiceParameterItem, ISysVarItem, ISysVarNamespaceItem,
        IParameterNamespaceItem, IControlVariableItem, IControlVariableNamespaceItem, IWaveformItem, IWaveformNamespaceItem,
        IPhysicalNetworkItem, ICANdelaECUItem, ICANdelaClassItem, ICANdelaServiceItem, ICANdelaPrimitiveItem, ICANdelaParameterItem,
        ICANdelaDTCItem, ICANdelaEnvDataItem, ICANdelaDTCDataItem, ICANdelaDTCParameterItem, IFunctionBusNamespaceItem,
        IFunctionBusCommunicationObjectItem, IFunctionBusFunctionalEndPointItem, IFunctionBusPortItem, IFunctionBusValueEntityItem,
        IValueTableEntry, IValueTableAccess
    {
        public Symbol(string kind, string name, Dictionary<string, string> attributes, Symbol parent, string database)
        {
            Kind = kind; Name = name; Attributes = attributes; Parent = parent; Database = database;
        }

        public string Kind { get; }
        public string Name { get; }
        public Dictionary<string, string> Attributes { get; }
        public Symbol Parent { get; }
        public List<Symbol> Children { get; } = new List<Symbol>();
        public string Database { get; }
        /// <summary>-1, or the element index of a sys-var array element.</summary>
        public int Index { get; private set; } = -1;
        /// <summary>True for the item that stands for the latest value of a value sequence.</summary>
        public bool Latest { get; private set; }

        /// <summary>Reads the symbols of a stand-in XML file; database is the name they report (default: the file name).</summary>
        internal static List<Symbol> Load(string path, string database)
        {
            database = string.IsNullOrEmpty(database) ? Path.GetFileNameWithoutExtension(path) : database;
            return XDocument.Load(path).Root.Elements().Select(e => FromXml(e, null, database)).ToList();
        }

        private static Symbol FromXml(XElement element, Symbol parent, string database)
        {
            var attributes = element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value, StringComparer.OrdinalIgnoreCase);
            var s = new Symbol(element.Name.LocalName, (string)element.Attribute("name"), attributes, parent, database);
            s.Children.AddRange(element.Elements().Select(e => FromXml(e, s, database)));
            return s;
        }

        internal static object Parse(Type type, string text) => type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        internal static object TryParse(Type type, string text)
        {
            try { return Parse(type, text); }
            catch (ArgumentException) { return null; }
            catch (FormatException) { return null; }
        }

        public T Attr<T>(string name, T fallback) => Attributes.TryGetValue(name, out string text) ? (T)Parse(typeof(T), text) : fallback;
        public Symbol Enclosing(params string[] kinds) => kinds.Contains(Kind) ? this : Parent?.Enclosing(kinds);
        public VBusType Bus => Enclosing("network")?.Attr("busType", (VBusType)0) ?? 0;
        public string FullName => Kind == "valueTableEntry" ? Name + "." + Parent.FullName : Parent == null ? Name : Parent.FullName + "::" + Name;
        internal Symbol Variant(int index, bool latest) => new Symbol(Kind, Name, Attributes, Parent, Database) { Index = index, Latest = latest };

        public VBusType BusType => Bus;
        public VFormatVersion FormatVersion => Attr("formatVersion", (VFormatVersion)0);
        public bool SupportsPDUModel => Attr("supportsPDUModel", false);
        public int NumberOfStaticSlots => Attr("numberOfStaticSlots", 0);
        public bool IsIndependentHelperNode => Attr("isIndependentHelperNode", false);
        public bool IsIndependentHelperFrameOrPDU => Attr("isIndependentHelperFrameOrPDU", false);
        public int SlotID => Attr("slotID", 0);
        public int CustomIconIndex => Attr("customIconIndex", -1);
        public IValueTableAccess ValueTableAccess => this;
        public IList<IValueTableEntry> ValueTableEntries => Children.Where(c => c.Kind == "valueTableEntry").Cast<IValueTableEntry>().ToList();
        public bool HasChildren(VSymbolType symbolType) => Children.Any(c => c.Kind == Kind);
        public IEnumerable<ISysVarItem> SysVarItems =>
            Enumerable.Range(0, Index == -1 && !Latest ? Attr("arraySize", 0) : 0).Select(i => Variant(i, false));
        public void Dispose() { }
    }
}
