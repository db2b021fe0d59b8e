// Stand-in for the host program's API: the interfaces and enums of Vector.SymbolAccess.
// The access itself and the XML stand-in database format are in SymbolAccess.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using Vector.CANalyzer;

namespace Vector.SymbolAccess
{
    public interface ISymbolAccess : IDisposable
    {
        bool IsReadOnly { get; }
        event EventHandler<DataSourcesChangedEventArgs> DataSourcesChanged;
        IEnumerable<Icon> GetAdditionalIcons();
        Configurator COMdbLibConfigurator { get; }
        Configurator CANdelaConfigurator { get; }
        Configurator SysVarConfigurator { get; }
        Configurator ParameterServerConfigurator { get; }
        Configurator PhysicalNetworkConfigurator { get; }
        Configurator FunctionBusConfigurator { get; }
        SymbolUtilities Utilities { get; }
        SymbolSelectionItem Translate(ISymbolItem item);

        INetworkFilter CreateNetworkFilter();
        INodeFilter CreateNodeFilter();
        ISignalFilter CreateSignalFilter();
        IFrameOrPDUFilter CreateFrameOrPDUFilter();
        IEnvVarFilter CreateEnvVarFilter();
        IServiceFilter CreateServiceFilter();
        IServiceEventFilter CreateServiceEventFilter();
        IServiceFieldFilter CreateServiceFieldFilter();
        IServiceParameterFilter CreateServiceParameterFilter();
        ISysVarFilter CreateSysVarFilter();
        ISysVarNamespaceFilter CreateSysVarNamespaceFilter();
        IParameterCommonFilter CreateParameterCommonFilter();
        IParameterNamespaceFilter CreateParameterNamespaceFilter();
        IControlVariableFilter CreateControlVariableFilter();
        IControlVariableNamespaceFilter CreateControlVariableNamespaceFilter();
        IWaveformFilter CreateWaveformFilter();
        IWaveformNamespaceFilter CreateWaveformNamespaceFilter();
        IPhysicalNetworkFilter CreatePhysicalNetworkFilter();
        ICANdelaECUFilter CreateCANdelaECUFilter();
        ICANdelaClassFilter CreateCANdelaClassFilter();
        ICANdelaServiceFilter CreateCANdelaServiceFilter();
        ICANdelaPrimitiveFilter CreateCANdelaPrimitiveFilter();
        ICANdelaParameterFilter CreateCANdelaParameterFilter();
        ICANdelaDTCFilter CreateCANdelaDTCFilter();
        ICANdelaEnvDataFilter CreateCANdelaEnvDataFilter();
        ICANdelaDTCDataFilter CreateCANdelaDTCDataFilter();
        ICANdelaDTCParameterFilter CreateCANdelaDTCParameterFilter();
        IFunctionBusNamespaceFilter CreateFunctionBusNamespaceFilter();
        IFunctionBusCommunicationObjectFilter CreateFunctionBusCommunicationObjectFilter();
        IFunctionBusFunctionalEndPointFilter CreateFunctionBusFunctionalEndPointFilter();
        IFunctionBusPortFilter CreateFunctionBusPortFilter();
        IFunctionBusValueEntityFilter CreateFunctionBusValueEntityFilter();

        IList<INetworkItem> GetNetworkSymbols(INetworkFilter filter);
        IList<INodeItem> GetNodeSymbols(INodeFilter filter, INetworkItem parent);
        IList<IFrameItem> GetCANFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetCANPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IPDUItem parent);
        IList<ISignalItem> GetCANSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<IFrameOrPDUItem> GetCANFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetLINFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<ISignalItem> GetLINSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<IFlexRayFrameItem> GetFlexRayFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, IFlexRayFrameItem parent);
        IList<IFlexRayPDUItem> GetFlexRayPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFlexRayPDUItem parent);
        IList<ISignalItem> GetFlexRaySignalSymbols(ISignalFilter filter, IFlexRayFrameItem parent);
        IList<IFrameItem> GetEthernetFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetEthernetPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IFrameOrPDUItem> GetEthernetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameItem parent);
        IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IPDUItem parent);
        IList<ISignalItem> GetEthernetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<IServiceItem> GetEthernetServiceSymbols(IServiceFilter filter, INodeItem parent);
        IList<IServiceEventItem> GetEthernetServiceEventSymbols(IServiceEventFilter filter, IServiceItem parent);
        IList<IServiceFieldItem> GetEthernetServiceFieldSymbols(IServiceFieldFilter filter, IServiceItem parent);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceItem parent);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceEventItem parent);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceFieldItem parent, VServiceFieldType fieldType);
        IList<IServiceParameterItem> GetEthernetServiceParameterSymbols(IServiceParameterFilter filter, IServiceParameterItem parent);
        IList<IFrameItem> GetAFDXFrameSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<IPDUItem> GetAFDXPDUSymbols(IFrameOrPDUFilter filter, IFrameItem parent);
        IList<IFrameOrPDUItem> GetAFDXFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IPDUItem parent);
        IList<ISignalItem> GetAFDXSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<IFrameOrPDUItem> GetFrameOrPDUSymbols(IFrameOrPDUFilter filter, INodeItem parent);
        IList<ISignalItem> GetSignalSymbols(ISignalFilter filter, IFrameOrPDUItem parent);
        IList<IEnvVarItem> GetEnvVarSymbols(IEnvVarFilter filter, INetworkItem parent);
        IList<ISysVarItem> GetAllSysVarSymbols(ISysVarFilter filter, ISysVarNamespaceItem parent);
        IList<ISysVarNamespaceItem> GetAllSysVarNamespaceSymbols(ISysVarNamespaceFilter filter, ISysVarNamespaceItem parent);
        IList<ISymbolItem> GetAllParameterCommonSymbols(IParameterCommonFilter filter, IParameterNamespaceItem parent);
        IList<IParameterNamespaceItem> GetAllParameterNamespaceSymbols(IParameterNamespaceFilter filter, IParameterNamespaceItem parent);
        IList<IControlVariableItem> GetAllControlVariableSymbols(IControlVariableFilter filter, IControlVariableNamespaceItem parent);
        IList<IControlVariableNamespaceItem> GetAllControlVariableNamespaceSymbols(IControlVariableNamespaceFilter filter, IControlVariableNamespaceItem parent);
        IList<IWaveformItem> GetAllWaveformSymbols(IWaveformFilter filter, IWaveformNamespaceItem parent);
        IList<IWaveformNamespaceItem> GetAllWaveformNamespaceSymbols(IWaveformNamespaceFilter filter, IWaveformNamespaceItem parent);
        IList<IPhysicalNetworkItem> GetPhysicalNetworkSymbols(IPhysicalNetworkFilter filter);
        IList<ICANdelaECUItem> GetCANdelaECUSymbols(ICANdelaECUFilter filter);
        IList<ICANdelaDTCItem> GetCANdelaDTCSymbols(ICANdelaDTCFilter filter, ICANdelaECUItem parent);
        IList<ICANdelaEnvDataItem> GetCANdelaEnvDataSymbols(ICANdelaEnvDataFilter filter, ICANdelaDTCItem parent);
        IList<ICANdelaDTCDataItem> GetCANdelaDTCDataSymbols(ICANdelaDTCDataFilter filter, ICANdelaEnvDataItem parent);
        IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameters(ICANdelaDTCParameterFilter filter, ICANdelaDTCItem parent);
        IList<ICANdelaDTCParameterItem> GetCANdelaDTCParameterSymbols(ICANdelaDTCParameterFilter filter, ICANdelaDTCParameterItem parent);
        IList<ICANdelaClassItem> GetCANdelaClassSymbols(ICANdelaClassFilter filter, ICANdelaECUItem parent);
        IList<ICANdelaServiceItem> GetCANdelaServiceSymbols(ICANdelaServiceFilter filter, ICANdelaClassItem parent);
        IList<ICANdelaPrimitiveItem> GetCANdelaPrimitiveSymbols(ICANdelaPrimitiveFilter filter, ICANdelaServiceItem parent);
        IList<ICANdelaParameterItem> GetAllCANdelaParametersRecursive(ICANdelaParameterFilter filter, ICANdelaPrimitiveItem parent);
        IList<IFunctionBusNamespaceItem> GetFunctionBusNamespaceSymbolsRecursive(IFunctionBusNamespaceFilter filter, IFunctionBusNamespaceItem parent);
        IList<IFunctionBusCommunicationObjectItem> GetFunctionBusCommunicationObjectSymbolsRecursive(IFunctionBusCommunicationObjectFilter filter, IFunctionBusNamespaceItem parent);
        IList<IFunctionBusFunctionalEndPointItem> GetFunctionBusFunctionalEndPointSymbols(IFunctionBusFunctionalEndPointFilter filter, IFunctionBusCommunicationObjectItem parent);
        IList<IFunctionBusPortItem> GetFunctionBusPortSymbols(IFunctionBusPortFilter filter, IFunctionBusCommunicationObjectItem parent);
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusFunctionalEndPointItem parent);
        IList<IFunctionBusValueEntityItem> GetFunctionBusValueEntitySymbolsRecursive(IFunctionBusValueEntityFilter filter, IFunctionBusPortItem parent);
    }

    /// <summary>Which kind of source changed; same member names and values as the library's own DataSourceType.</summary>
    public enum DataSourceKind
    {
        COMdbLibDatabase = 1, CANdelaDatabase = 2, SysVarDatabase = 3, ParameterDatabase = 4, PhysicalNetwork = 5,
        CtrlVarDatabase = 7, WaveformDatabase = 8, FunctionBusDatabase = 9
    }

    public class DataSourcesChangedEventArgs : EventArgs
    {
        public DataSourcesChangedEventArgs(DataSourceKind dataSourceType) { DataSourceType = dataSourceType; }
        public DataSourceKind DataSourceType { get; }
    }

    // Items. One stand-in class (Symbol) implements all of them.
    public interface ISymbolItem : IDisposable { string Name { get; } }
    public interface IValueTableAccess { IList<IValueTableEntry> ValueTableEntries { get; } }
    public interface IValueTableEntry : ISymbolItem { }
    public interface INetworkItem : ISymbolItem
    {
        VBusType BusType { get; }
        VFormatVersion FormatVersion { get; }
        bool SupportsPDUModel { get; }
        int NumberOfStaticSlots { get; }
    }
    public interface INodeItem : ISymbolItem { bool IsIndependentHelperNode { get; } VBusType BusType { get; } }
    public interface IFrameOrPDUItem : ISymbolItem { bool IsIndependentHelperFrameOrPDU { get; } }
    public interface IFrameItem : ISymbolItem { bool IsIndependentHelperFrameOrPDU { get; } }
    public interface IPDUItem : ISymbolItem { bool IsIndependentHelperFrameOrPDU { get; } }
    public interface IFlexRayFrameItem : ISymbolItem { bool IsIndependentHelperFrameOrPDU { get; } int SlotID { get; } }
    public interface IFlexRayPDUItem : ISymbolItem { bool IsIndependentHelperFrameOrPDU { get; } }
    public interface ISignalItem : ISymbolItem { IValueTableAccess ValueTableAccess { get; } }
    public interface IEnvVarItem : ISymbolItem { IValueTableAccess ValueTableAccess { get; } }
    public interface IServiceItem : ISymbolItem { }
    public interface IServiceEventItem : ISymbolItem { }
    public interface IServiceFieldItem : ISymbolItem { }
    public interface IServiceParameterItem : ISymbolItem { bool HasChildren(VSymbolType symbolType); }
    public interface ISysVarItem : ISymbolItem
    {
        IValueTableAccess ValueTableAccess { get; }
        int Index { get; }
        int CustomIconIndex { get; }
        IEnumerable<ISysVarItem> SysVarItems { get; }
    }
    public interface ISysVarNamespaceItem : ISymbolItem { }
    public interface IParameterNamespaceItem : ISymbolItem { }
    public interface IControlVariableItem : ISymbolItem { }
    public interface IControlVariableNamespaceItem : ISymbolItem { }
    public interface IWaveformItem : ISymbolItem { }
    public interface IWaveformNamespaceItem : ISymbolItem { }
    public interface IPhysicalNetworkItem : ISymbolItem { }
    public interface ICANdelaECUItem : ISymbolItem { }
    public interface ICANdelaClassItem : ISymbolItem { }
    public interface ICANdelaServiceItem : ISymbolItem { }
    public interface ICANdelaPrimitiveItem : ISymbolItem { }
    public interface ICANdelaParameterItem : ISymbolItem { }
    public interface ICANdelaDTCItem : ISymbolItem { }
    public interface ICANdelaEnvDataItem : ISymbolItem { }
    public interface ICANdelaDTCDataItem : ISymbolItem { }
    public interface ICANdelaDTCParameterItem : ISymbolItem { }
    public interface IFunctionBusNamespaceItem : ISymbolItem { }
    public interface IFunctionBusCommunicationObjectItem : ISymbolItem { }
    public interface IFunctionBusFunctionalEndPointItem : ISymbolItem { }
    public interface IFunctionBusPortItem : ISymbolItem { }
    public interface IFunctionBusValueEntityItem : ISymbolItem { }

    // Filters. One stand-in class (Filter) implements all of them.
    public interface INetworkFilter { VProtocolFilter J1939ProtocolFilter { set; } VFormatFilter PDUStreamingFormatFilter { set; } }
    public interface INodeFilter { }
    public interface ISignalFilter { VTransmitDir TransmitDir { set; } VSignalDataType DataType { set; } }
    public interface IFrameOrPDUFilter { VTransmitDir TransmitDir { set; } VFrameFormats FrameFormats { set; } }
    public interface IEnvVarFilter { VEnvVarDataType DataType { set; } VEnvVarAccessType AccessType { set; } }
    public interface IServiceFilter { }
    public interface IServiceEventFilter { }
    public interface IServiceFieldFilter { }
    public interface IServiceParameterFilter { }
    public interface ISysVarFilter
    {
        VSysVarDataType DataType { set; }
        VSysVarAnlyzLocalMode AnlyzLocalMode { set; }
        VSysVarAccessType AccessType { set; }
        bool InsertLatestForValueSequences { set; }
    }
    public interface ISysVarNamespaceFilter : IDisposable { }
    public interface IParameterCommonFilter : IDisposable { VParameterDataType DataType { set; } VParameterItemType ItemType { set; } }
    public interface IParameterNamespaceFilter : IDisposable { }
    public interface IControlVariableFilter : IDisposable { VCtrlVarDataType DataType { set; } }
    public interface IControlVariableNamespaceFilter : IDisposable { }
    public interface IWaveformFilter : IDisposable { VWaveformCurveType CurveType { set; } }
    public interface IWaveformNamespaceFilter : IDisposable { }
    public interface IPhysicalNetworkFilter : IDisposable { VBusType BusType { set; } }
    public interface ICANdelaECUFilter { }
    public interface ICANdelaClassFilter { }
    public interface ICANdelaServiceFilter { }
    public interface ICANdelaPrimitiveFilter { VCANdelaPrimitiveType PrimitiveType { set; } }
    public interface ICANdelaParameterFilter { VCANdelaPrimitiveType PrimitiveType { set; } VCANdelaParameterDataType DataType { set; } }
    public interface ICANdelaDTCFilter { }
    public interface ICANdelaEnvDataFilter { }
    public interface ICANdelaDTCDataFilter { }
    public interface ICANdelaDTCParameterFilter { }
    public interface IFunctionBusNamespaceFilter { }
    public interface IFunctionBusCommunicationObjectFilter { VCOTypes COTypes { set; } }
    public interface IFunctionBusFunctionalEndPointFilter { VFEPTypes Types { set; } VFEPStates States { set; } VFEPRoles Roles { set; } }
    public interface IFunctionBusPortFilter { VFEPTypes Types { set; } VFEPStates States { set; } VFEPRoles Roles { set; } }
    public interface IFunctionBusValueEntityFilter { VVEDataTypes DataTypes { set; } VValueEntityTypes ValueEntityTypes { set; } }

    // Enums. Where SymbolAccessUtilities reinterprets one of the library's own enums bit for bit, the
    // members listed in its mask carry the own enum's bits in mask order (VEnvVarDataType: own bits >> 4).
    public enum BusType { None, CAN, FlexRay, Ethernet, Afdx, A429 }
    [Flags] public enum VBusType { CAN = 0x1, Lin = 0x2, LIN = Lin, FlexRay = 0x4, Ethernet = 0x8, AFDX = 0x10, Afdx = AFDX, A429 = 0x20, Wlan = 0x40 }
    [Flags] public enum VSignalDataType { ASCII = 0x1, Binary = 0x2, Raw = 0x4, Physical = 0x8, TableText = 0x10 }
    [Flags] public enum VFrameFormats { StandardFrame = 0x1, ExtendedFrame = 0x2, DontCare = 0x4 }
    [Flags] public enum VEnvVarDataType { Float = 0x1, Int = 0x2, Data = 0x4, String = 0x8 }
    [Flags] public enum VEnvVarAccessType { Read = 0x1, Write = 0x2 }
    [Flags] public enum VSysVarDataType { Float = 0x1, Int1 = 0x2, Int2 = 0x4, Int4 = 0x8, Int8 = 0x10, UInt1 = 0x20, UInt2 = 0x40, UInt4 = 0x80, UInt8 = 0x100 }
    [Flags] public enum VSysVarAnlyzLocalMode { Monitored = 0x1, Enabled = 0x2, Disabled = 0x4 }
    [Flags] public enum VSysVarAccessType { Read = 0x1, Write = 0x2 }
    [Flags] public enum VParameterDataType { Integer = 0x1, Float = 0x2, Data = 0x4, IntegerArray = 0x8, FloatArray = 0x10, DataArray = 0x20 }
    [Flags] public enum VParameterItemType { Value = 0x1, Array = 0x2, String = 0x4, Group = 0x8, Function = 0x10 }
    [Flags] public enum VCtrlVarDataType { Float = 0x1, Int = 0x2, Constant = 0x4, Bool = 0x8 }
    [Flags] public enum VWaveformCurveType { Dependent = 0x1, Independent = 0x2, VariableOutput = 0x4, VariableInput = 0x8 }
    [Flags] public enum VCANdelaPrimitiveType { Service = 0x1, Unit = 0x2, Variable = 0x4 }
    [Flags] public enum VCANdelaParameterDataType { Boolean = 0x1, SignedDecimal = 0x2, UnsignedDecimal = 0x4, FloatingPoint = 0x8, ASCII = 0x10, Table = 0x20, Array = 0x40, HugeData = 0x80 }
    [Flags] public enum VVEDataTypes { Unknown = 0x1, Physical = 0x2, Raw = 0x4, Table = 0x8, R3Lut = 0x10, Map = 0x20, Curve = 0x40, Axis = 0x80, Parameter = 0x100, Variable = 0x200 }
    [Flags] public enum VValueEntityTypes
    {
        Unknown = 0x1, Value = 0x2, Array = 0x4, String = 0x8, Adjustable = 0x10, Internal = 0x20, Calculated = 0x40, SignalRef = 0x80,
        Group = 0x100, Switch = 0x200, Case = 0x400, Array2D = 0x800, Array3D = 0x1000, Axis = 0x2000, Curve = 0x4000,
        Map = 0x8000, Cuboid = 0x10000, CuboidPlane = 0x20000, Blob = 0x40000
    }
    [Flags] public enum VFEPTypes { Unknown = 0x1, Statement = 0x2, SourceSink = 0x4, Condition = 0x8, Bitmask = 0x10 }
    [Flags] public enum VFEPStates { Ok = 0x1, Unknown = 0x2, NoDataAvailable = 0x4 }
    [Flags] public enum VFEPRoles { None = 0x1, Source = 0x2, Sink = 0x4, SourceAndSink = 0x8 }
    [Flags] public enum VCOTypes { Unknown = 0x1, Statement = 0x2, SourceSink = 0x4, Condition = 0x8, Bitmask = 0x10 }
    [Flags] public enum VProtocolFilter { OBD = 0x1, TP_UDS = 0x2 }
    [Flags] public enum VFormatFilter { Physical = 0x1, Raw = 0x2 }
    public enum VFormatVersion { Fibex20 = 1, Fibex21, Fibex30 }
    public enum VTransmitDir { Tx = 1 }
    public enum VServiceFieldType { Result = 1 }
    public enum VSymbolType { StructSymbol = 1 }
    public enum VCOType { eServiceProvision = 1, eService, eServiceInterface, eData, eClientServer }
    public enum VFEPRole { eSender = 1, eReceiver, eClient, eServer }
}
