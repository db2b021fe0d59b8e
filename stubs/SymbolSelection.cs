// Stand-in for the host program's API: the symbol selection namespaces and the enums of the
// symbol selection control. The filter enums have the members and bits of the same-named enums in
// src/SymbolAttributeEnums.cs, which SymbolSelectionUtilities maps onto them by value.
using System;

namespace Vector.SymbolSelection { }

// A namespace reaches another assembly's metadata only through a type, so this one holds a placeholder.
namespace Vector.CANdelaParser { internal static class NamespacePlaceholder { } }

namespace Vector.SymbolSelection.Controls
{
  [Flags]
  public enum SymbolTypes
  {
    Signal = 1 << 0, ServiceSignal = 1 << 1, Pdu = 1 << 2, Message = 1 << 3, Node = 1 << 4,
    SysVar = 1 << 5, EnvVar = 1 << 6, SysVarNamespace = 1 << 7, Parameter = 1 << 8,
    ParameterNamespace = 1 << 9, CtrlVar = 1 << 10, CtrlVarNamespace = 1 << 11, Waveform = 1 << 12,
    WaveformNamespace = 1 << 13, PhysicalNetwork = 1 << 14, DiagnosticsParameter = 1 << 15,
    DiagnosticsPrimitive = 1 << 16, DiagnosticsService = 1 << 17, DiagnosticsClass = 1 << 18,
    DiagnosticsEcu = 1 << 19, DiagnosticsDtc = 1 << 20, DiagnosticsEnvData = 1 << 21,
    FunctionBusCommunicationObject = 1 << 22, FunctionBusFunctionalEndPoint = 1 << 23,
    FunctionBusPort = 1 << 24, FunctionBusValueEntity = 1 << 25, FunctionBusNamespace = 1 << 26,
    DiagnosticsDtcParameter = 1 << 27
  }

  [Flags] public enum BusTypes { None = 0, CAN = 0x1, LIN = 0x2, FlexRay = 0x4, MOST = 0x8, BEAN = 0x10, J1708 = 0x20, Ethernet = 0x40, Wlan = 0x80, Afdx = 0x100, A429 = 0x200 }
  [Flags] public enum SignalDataTypes { None = 0, Double = 0x1, Float = 0x2, Integer = 0x4, String = 0x8, Data = 0x10 }
  [Flags] public enum EnvVarDataTypes { None = 0, Integer = 0x10, Float = 0x20, String = 0x40, Data = 0x80, ValueTable = 0x100 }
  [Flags] public enum EnvVarAccessTypes { None = 0, Read = 0x1, Write = 0x2 }
  [Flags] public enum SysVarDataTypes { None = 0, Integer = 0x1, Double = 0x2, String = 0x4, Data = 0x8, IntegerArray = 0x10, DoubleArray = 0x20, LongLong = 0x40, Struct = 0x80, ValueSequence = 0x100 }
  [Flags] public enum SysVarAnlyzLocalModes { None = 0, NoChange = 0x1, Write = 0x2, Change = 0x4 }
  [Flags] public enum SysVarAccessTypes { None = 0, Read = 0x1, Write = 0x2 }
  [Flags]
  public enum ParameterDataTypes
  {
    None = 0, Integer = 0x1, Double = 0x2, String = 0x4, Data = 0x8, Signal = 0x10, EnvVarInt = 0x20,
    EnvVarFloat = 0x40, EnvVarString = 0x80, EnvVarData = 0x100, SysVarInt = 0x200, SysVarLongLong = 0x400,
    SysVarFloat = 0x800, SysVarString = 0x1000, SysVarData = 0x2000, SysVarIntArray = 0x4000,
    SysVarFloatArray = 0x8000, Network = 0x10000, Node = 0x20000, Message = 0x40000, PDU = 0x80000,
    FlexRayFrame = 0x100000, FlexRayPDU = 0x200000
  }
  [Flags] public enum ParameterItemTypes { None = 0, Scalar = 0x1, List = 0x2, Struct = 0x4, StructList = 0x8, StructListMember = 0x10 }
  [Flags] public enum CtrlVarDataTypes { None = 0, Integer = 0x1, Double = 0x2, String = 0x4, Data = 0x8 }
  [Flags] public enum WaveformCurveTypes { None = 0, BasicArb = 0x1, NonIntegerArb = 0x2, IQArb = 0x4, CustomArb = 0x8 }
  [Flags] public enum DiagnosticsPrimitiveTypes { None = 0, Request = 0x1, PositiveResponse = 0x2, NegativeResponse = 0x4 }
  [Flags] public enum DiagnosticsParameterDataTypes { None = 0, Double = 0x1, Long = 0x2, String = 0x4, DoubleArray = 0x8, LongArray = 0x10, LongLong = 0x20, ByteArray = 0x40, Struct = 0x80 }
  [Flags] public enum FunctionBusVEDataTypes { None = 0, Void = 0x1, Integer = 0x2, Float = 0x4, String = 0x8, Array = 0x10, Struct = 0x20, Union = 0x40, Function = 0x80, Class = 0x100, Pdu = 0x200 }
  public enum ProtocolFilter { None = 0, Show = 1, Hide = 2 }
  public enum FormatFilter { None = 0, Show = 1, Hide = 2 }
  [Flags]
  public enum FunctionBusVETypes
  {
    None = 0, Signal = 0x1, FunctionCall = 0x2, FunctionReturn = 0x4, FunctionDefaults = 0x8,
    ServiceAPState = 0x10, ServiceFEPState = 0x20, EventState = 0x40, EventFEP = 0x80, Pdu = 0x100,
    PduState = 0x200, PduFEP = 0x400, PduSignal = 0x800, PduFEPSignal = 0x1000, Field = 0x2000, FieldFEP = 0x4000
  }
  [Flags] public enum FunctionBusFEPTypes { None = 0, Signal = 0x1, Function = 0x2, Pdu = 0x4, Field = 0x8, Service = 0x10 }
  [Flags] public enum FunctionBusFEPStates { None = 0, Simulated = 0x1, Real = 0x2, VTT = 0x4 }
  [Flags] public enum FunctionBusFEPRoles { None = 0, Consumer = 0x1, Provider = 0x2, Sender = 0x4, Receiver = 0x8 }
  [Flags] public enum FunctionBusCOTypes { None = 0, Signal = 0x1, Function = 0x2, Pdu = 0x4, Field = 0x8, Service = 0x10 }
}
