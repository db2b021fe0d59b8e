/*
 * Defines the enumerations shared by the symbol list data layer: a plain set of update reasons, a
 * 64-bit flag set of symbol kinds, a three-bit flag set for value table instances, and a gap-free
 * numbering of symbol icons. The two flag enums are combined with bitwise OR and tested with AND
 * or HasFlag, while the other two are used as single values. Their numbers are separate spaces, so
 * casting a member of one enum does not give the same-named member of another.
 */
using System;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// Flags for symbol list update processes
    /// </summary>
    internal enum SymbolListProcessFlag
    {
        /// <summary>
        /// Not marked [Flags] and numbered implicitly from 0 to 6, so OR-ing members gives another
        /// member or an undefined value; for example DataSourcesChanged |
        /// SelectableSymbolTypesChanged is 1 | 2 = 3, which is RefreshDatabases.
        /// </summary>
        OptionsChanged,
        DataSourcesChanged,
        SelectableSymbolTypesChanged,
        RefreshDatabases,
        RefreshDatabase,
        DataSourceAdvised,
        SymbolAccessChanged
    }

    /// <summary>
    /// Backed by long so bit positions above 31 fit. None is 0 and is contained in every value, so
    /// HasFlag(None) is true for any input and testing for None needs equality.
    /// </summary>
    [Flags]
    public enum SymbolTypes : long
    {
        None = 0,
        Message = 0x1 << 0,
        Signal = 0x1 << 1,
        Node = 0x1 << 2,
        Pdu = 0x1 << 3,
        EnvVar = 0x1 << 4,
        SysVar = 0x1 << 5,
        SysVarNamespace = 0x1 << 6,
        DiagnosticsService = 0x1 << 7,
        DiagnosticsParameter = 0x1 << 8,
        DiagnosticsEcu = 0x1 << 9,
        DiagnosticsPrimitive = 0x1 << 10,
        DiagnosticsDtc = 0x1 << 11,
        DiagnosticsEnvData = 0x1 << 12,
        DiagnosticsClass = 0x1 << 13,
        Parameter = 0x1 << 14,
        CtrlVar = 0x1 << 15,
        PhysicalNetwork = 0x1 << 16,
        ParameterNamespace = 0x1 << 17,
        CtrlVarNamespace = 0x1 << 18,
        ValueTableEntry = 0x1 << 19,
        Waveform = 0x1 << 20,
        WaveformNamespace = 0x1 << 21,
        /// <summary>
        /// Bits 22 through 26 carry no member, so values built from these names never set them.
        /// </summary>
        FunctionBusNamespace = 0x1 << 27,
        FunctionBusCommunicationObject = 0x1 << 28,
        FunctionBusDataType = 0x1 << 29,
        FunctionBusFunctionalEndPoint = 0x1 << 30,
        /// <summary>
        /// The L suffix makes the shift 64-bit; an int 0x1 &lt;&lt; 31 is int.MinValue, which
        /// widens to a long with the upper 33 bits set and would overlap every member from here on.
        /// </summary>
        FunctionBusPort = 0x1L << 31,
        FunctionBusParticipant = 0x1L << 32,
        FunctionBusParameter = 0x1L << 33,
        FunctionBusSemanticDataType = 0x1L << 34,
        FunctionBusValueEntity = 0x1L << 35,
        DiagnosticsDtcParameter = 0x1L << 36
    }

    /// <summary>
    /// Bit field of types of symbols which may be available in value tables "Instance" combo box
    /// </summary>
    [Flags]
    public enum ValueTableSymbolTypes
    {
        None = 0x00,
        /// <summary>
        /// Signal is 0x01 here but 0x2 in SymbolTypes, so converting between the two enums needs a
        /// member-by-member mapping rather than a cast.
        /// </summary>
        Signal = 0x01,
        EnvVar = 0x02,
        SysVar = 0x04
    }

    /// <summary>
    /// Not a flag set: members run from 0x0 to 0xA0 without gaps, giving 161 indices, and None (-1)
    /// lies outside that range.
    /// </summary>
    internal enum SymbolListImageIndex
    {
        None = -1,

        /// <summary>
        /// The network, node, message and signal blocks each hold six entries in the order CAN,
        /// LIN, FlexRay, Ethernet, AFDX, A429, so a member is its block start plus the protocol
        /// position; MessageEthernet is 0xC + 3 = 0xF.
        /// </summary>
        NetworkCAN = 0x0,
        NetworkLIN = 0x1,
        NetworkFlexRay = 0x2,
        NetworkEthernet = 0x3,
        NetworkAFDX = 0x4,
        NetworkA429 = 0x5,

        NodeCAN = 0x6,
        NodeLIN = 0x7,
        NodeFlexRay = 0x8,
        NodeEthernet = 0x9,
        NodeAFDX = 0xA,
        NodeA429 = 0xB,

        MessageCAN = 0xC,
        MessageLIN = 0xD,
        MessageFlexRay = 0xE,
        MessageEthernet = 0xF,
        MessageAFDX = 0x10,
        MessageA429 = 0x11,

        SignalCAN = 0x12,
        SignalLIN = 0x13,
        SignalFlexRay = 0x14,
        SignalEthernet = 0x15,
        SignalAFDX = 0x16,
        SignalA429 = 0x17,

        EnvVar = 0x18,

        ParameterScalar = 0x19,
        ParameterScalarMulti = 0x1A,
        ParameterList = 0x1B,
        ParameterListMulti = 0x1C,
        ParameterStruct = 0x1D,
        ParameterStructMulti = 0x1E,
        ParameterStructList = 0x1F,
        ParameterStructListMulti = 0x20,
        ParameterNamespace = 0x21,

        CtrlVar = 0x22,

        CtrlVarNamespace = 0x23,

        SysVar = 0x24,
        SysVarNamespace = 0x25,

        SysVarNamespaceFilter = 0x26,
        ParameterNamespaceFilter = 0x27,
        CtrlVarNamespaceFilter = 0x28,

        StaticFrameFlexRay = 0x29,
        DynamicFrameFlexRay = 0x2A,

        /// <summary>
        /// Only four PDU entries, without LIN and A429, so the six-entry protocol pattern breaks
        /// here.
        /// </summary>
        PDUCAN = 0x2B,
        PDUFlexRay = 0x2C,
        PDUEthernet = 0x2D,
        PDUAFDX = 0x2E,

        ValueTableEntry = 0x2F,

        /// <summary>
        /// Same protocol order as the signal block, offset by 0x1E, so SignalFilterLIN is SignalLIN
        /// (0x13) + 0x1E = 0x31.
        /// </summary>
        SignalFilterCAN = 0x30,
        SignalFilterLIN = 0x31,
        SignalFilterFlexRay = 0x32,
        SignalFilterEthernet = 0x33,
        SignalFilterAFDX = 0x34,
        SignalFilterA429 = 0x35,

        EnvVarFilter = 0x36,
        SysVarFilter = 0x37,

        DiagnosticsParameter = 0x38,
        DiagnosticsPrimitiveRequest = 0x39,
        DiagnosticsPrimitiveResponsePositive = 0x3A,
        DiagnosticsPrimitiveResponseNegative = 0x3B,
        DiagnosticsService = 0x3C,
        DiagnosticsClass = 0x3D,
        DiagnosticsEcu = 0x3E,
        DiagnosticsDtc = 0x3F,
        DiagnosticsEnvData = 0x40,
        DiagnosticsEnvDataFilter = 0x41,

        Waveform = 0x42,
        WaveformNamespace = 0x43,
        WaveformNamespaceFilter = 0x44,

        /// <summary>
        /// Parameter icons form a grid of eight kinds (Scalar, ScalarMulti, List, ListMulti,
        /// Struct, StructMulti, StructList, StructListMulti) by nine targets (Signal, EnvVar,
        /// SysVar, Network, Node, Message, PDU, FlexRayFrame, FlexRayPDU), so the value is 0x45 +
        /// kind * 9 + target; ParameterListMessage is 0x45 + 2 * 9 + 5 = 0x5C, and the last cell is
        /// 0x45 + 7 * 9 + 8 = 0x8C.
        /// </summary>
        ParameterScalarSignal = 0x45,
        ParameterScalarEnvVar = 0x46,
        ParameterScalarSysVar = 0x47,
        ParameterScalarNetwork = 0x48,
        ParameterScalarNode = 0x49,
        ParameterScalarMessage = 0x4A,
        ParameterScalarPDU = 0x4B,
        ParameterScalarFlexRayFrame = 0x4C,
        ParameterScalarFlexRayPDU = 0x4D,
        ParameterScalarMultiSignal = 0x4E,
        ParameterScalarMultiEnvVar = 0x4F,
        ParameterScalarMultiSysVar = 0x50,
        ParameterScalarMultiNetwork = 0x51,
        ParameterScalarMultiNode = 0x52,
        ParameterScalarMultiMessage = 0x53,
        ParameterScalarMultiPDU = 0x54,
        ParameterScalarMultiFlexRayFrame = 0x55,
        ParameterScalarMultiFlexRayPDU = 0x56,
        ParameterListSignal = 0x57,
        ParameterListEnvVar = 0x58,
        ParameterListSysVar = 0x59,
        ParameterListNetwork = 0x5A,
        ParameterListNode = 0x5B,
        ParameterListMessage = 0x5C,
        ParameterListPDU = 0x5D,
        ParameterListFlexRayFrame = 0x5E,
        ParameterListFlexRayPDU = 0x5F,
        ParameterListMultiSignal = 0x60,
        ParameterListMultiEnvVar = 0x61,
        ParameterListMultiSysVar = 0x62,
        ParameterListMultiNetwork = 0x63,
        ParameterListMultiNode = 0x64,
        ParameterListMultiMessage = 0x65,
        ParameterListMultiPDU = 0x66,
        ParameterListMultiFlexRayFrame = 0x67,
        ParameterListMultiFlexRayPDU = 0x68,
        ParameterStructSignal = 0x69,
        ParameterStructEnvVar = 0x6A,
        ParameterStructSysVar = 0x6B,
        ParameterStructNetwork = 0x6C,
        ParameterStructNode = 0x6D,
        ParameterStructMessage = 0x6E,
        ParameterStructPDU = 0x6F,
        ParameterStructFlexRayFrame = 0x70,
        ParameterStructFlexRayPDU = 0x71,
        ParameterStructMultiSignal = 0x72,
        ParameterStructMultiEnvVar = 0x73,
        ParameterStructMultiSysVar = 0x74,
        ParameterStructMultiNetwork = 0x75,
        ParameterStructMultiNode = 0x76,
        ParameterStructMultiMessage = 0x77,
        ParameterStructMultiPDU = 0x78,
        ParameterStructMultiFlexRayFrame = 0x79,
        ParameterStructMultiFlexRayPDU = 0x7A,
        ParameterStructListSignal = 0x7B,
        ParameterStructListEnvVar = 0x7C,
        ParameterStructListSysVar = 0x7D,
        ParameterStructListNetwork = 0x7E,
        ParameterStructListNode = 0x7F,
        ParameterStructListMessage = 0x80,
        ParameterStructListPDU = 0x81,
        ParameterStructListFlexRayFrame = 0x82,
        ParameterStructListFlexRayPDU = 0x83,
        ParameterStructListMultiSignal = 0x84,
        ParameterStructListMultiEnvVar = 0x85,
        ParameterStructListMultiSysVar = 0x86,
        ParameterStructListMultiNetwork = 0x87,
        ParameterStructListMultiNode = 0x88,
        ParameterStructListMultiMessage = 0x89,
        ParameterStructListMultiPDU = 0x8A,
        ParameterStructListMultiFlexRayFrame = 0x8B,
        ParameterStructListMultiFlexRayPDU = 0x8C,

        FunctionBusCommunicationObject = 0x8D,
        FunctionBusCommunicationObjectField = 0x8E,
        FunctionBusCommunicationObjectFunction = 0x8F,
        FunctionBusCommunicationObjectPDU = 0x90,
        FunctionBusCommunicationObjectService = 0x91,
        FunctionBusCommunicationObjectSignal = 0x92,

        /// <summary>
        /// Endpoints and ports both start with a base icon followed by Consumer, Provider, Sender,
        /// Receiver, so FunctionBusPortSender - FunctionBusPort equals
        /// FunctionBusFunctionalEndPointSender - FunctionBusFunctionalEndPoint, which is 3.
        /// </summary>
        FunctionBusFunctionalEndPoint = 0x93,
        FunctionBusFunctionalEndPointConsumer = 0x94,
        FunctionBusFunctionalEndPointProvider = 0x95,
        FunctionBusFunctionalEndPointSender = 0x96,
        FunctionBusFunctionalEndPointReceiver = 0x97,

        FunctionBusPort = 0x98,
        FunctionBusPortConsumer = 0x99,
        FunctionBusPortProvider = 0x9A,
        FunctionBusPortSender = 0x9B,
        FunctionBusPortReceiver = 0x9C,

        FunctionBusValueEntity = 0x9D,

        FunctionBusNamespace = 0x9E,
        FunctionBusNamespaceFilter = 0x9F,
        /// <summary>
        /// Highest index; every member sets its value explicitly, so moving lines renumbers
        /// nothing.
        /// </summary>
        CustomSysVarIcon = 0xA0,
    }
}
