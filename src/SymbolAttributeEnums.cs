using System;
using System.Diagnostics.CodeAnalysis;

namespace Vector.PopupList.Data
{
  #region Enumerations

  /// <summary>
  /// Enumeration types of the connected CAN bus.
  /// </summary>
  [Flags]
  public enum BusTypes
  {
    /// <summary>
    /// No bus type.
    /// </summary>
    None = 0x0,

    /// <summary>
    /// CAN.
    /// </summary>
    CAN = 0x1,

    /// <summary>
    /// LIN.
    /// </summary>
    LIN = 0x2,

    /// <summary>
    /// FlexRay.
    /// </summary>
    FlexRay = 0x4,

    /// <summary>
    /// MOST.
    /// </summary>
    MOST = 0x8,

    /// <summary>
    /// BEAN.
    /// </summary>
    BEAN = 0x10,

    /// <summary>
    /// SAE 1708.
    /// </summary>
    J1708 = 0x20,

    /// <summary>
    /// Ethernet.
    /// </summary>
    Ethernet = 0x40,

    /// <summary>
    /// Wlan.
    /// </summary>
    Wlan = 0x80,

    /// <summary>
    /// AFDX.
    /// </summary>
    Afdx = 0x100,

    /// <summary>
    /// A429.
    /// </summary>
    A429 = 0x200,
  }

  /// <summary>
  /// Enumeration of the data source options.
  /// </summary>
  [Flags]
  internal enum DataSourceOptions
  {
    /// <summary>
    /// No data source.
    /// </summary>
    None = 0x0,

    /// <summary>
    /// COMdbLib data source.
    /// </summary>
    COMdbLibDatabase = 0x1,

    /// <summary>
    /// CANdela data source.
    /// </summary>
    CANdelaDatabase = 0x2,

    /// <summary>
    /// SysVar data source.
    /// </summary>
    SysVarDatabase = 0x4,

    /// <summary>
    /// Parameter configuration data source.
    /// </summary>
    ParameterDatabase = 0x8,

    /// <summary>
    /// PhysicalNetwork data source.
    /// </summary>
    PhysicalNetwork = 0x10,

    /// <summary>
    /// PredefinedSymbols data source.
    /// </summary>
    PredefinedSymbol = 0x20,

    /// <summary>
    /// CtrlVar data source.
    /// </summary>
    CtrlVarDatabase = 0x40,

    /// <summary>
    /// Waveform data source.
    /// </summary>
    WaveformDatabase = 0x80,

    /// <summary>
    /// FunctionBus data source.
    /// </summary>
    FunctionBusDatabase = 0x100
  }

  /// <summary>
  /// Enumeration of the different data source types.
  /// </summary>
  public enum DataSourceType
  {
    /// <summary>
    /// No data base.
    /// </summary>
    None = 0,

    /// <summary>
    /// COMdbLib data base.
    /// </summary>
    COMdbLibDatabase = 1,

    /// <summary>
    /// CANdela data brase.
    /// </summary>
    CANdelaDatabase = 2,

    /// <summary>
    /// System variables base.
    /// </summary>
    SysVarDatabase = 3,

    /// <summary>
    /// Parameter configuration.
    /// </summary>
    ParameterDatabase = 4,

    /// <summary>
    /// Physical network.
    /// </summary>
    PhysicalNetwork = 5,

    /// <summary>
    /// Predefined symbols base.
    /// </summary>
    PredefinedSymbol = 6,

    /// <summary>
    /// Control variable base.
    /// </summary>
    CtrlVarDatabase = 7,

    /// <summary>
    /// Waveform base.
    /// </summary>
    WaveformDatabase = 8,

    /// <summary>
    /// FunctionBus base.
    /// </summary>
    FunctionBusDatabase = 9
  }

  /// <summary>
  /// Enum FormatFilter.
  /// </summary>
  public enum FormatFilter
  {
    /// <summary>
    /// No filter.
    /// </summary>
    None = 0,

    /// <summary>
    /// Show.
    /// </summary>
    Show = 1,

    /// <summary>
    /// Hide.
    /// </summary>
    Hide = 2
  }

  /// <summary>
  /// Enumerations of the supported frame format.
  /// </summary>
  [Flags]
  public enum FrameFormats
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Standard message ID (11bit).
    /// </summary>
    Standard = 0x1,

    /// <summary>
    /// Extended message ID (29bit).
    /// </summary>
    Extended = 0x2,

    /// <summary>
    /// J1939 message ID.
    /// </summary>
    J1939PG = 0x4
  }

  /// <summary>
  /// Enumerations of the supported signal data types.
  /// </summary>
  [Flags]
  public enum SignalDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Double.
    /// </summary>
    Double = 0x1,

    /// <summary>
    /// Float.
    /// </summary>
    Float = 0x2,

    /// <summary>
    /// Integer.
    /// </summary>
    Integer = 0x4,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x8,

    /// <summary>
    /// Data.
    /// </summary>
    Data = 0x10
  }

  /// <summary>
  /// Enumerations of the supported environment variable types.
  /// </summary>
  [Flags]
  public enum EnvVarDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Integer.
    /// </summary>
    Integer = 0x10,

    /// <summary>
    /// Float.
    /// </summary>
    Float = 0x20,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x40,

    /// <summary>
    /// Data.
    /// </summary>
    Data = 0x80,

    /// <summary>
    /// Value table.
    /// </summary>
    ValueTable = 0x100
  }

  /// <summary>
  /// Enumerations of the supported environment variable access types.
  /// </summary>
  [Flags]
  public enum EnvVarAccessTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Read access.
    /// </summary>
    Read = 0x1,

    /// <summary>
    /// Write access.
    /// </summary>
    Write = 0x2
  }

  /// <summary>
  /// Enumerations of the supported value sequence data types.
  /// </summary>
  [Flags]
  public enum ValueSequenceDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Integer.
    /// </summary>
    Integer = 0x400,

    /// <summary>
    /// Float.
    /// </summary>
    Float = 0x800,

    /// <summary>
    /// Long long.
    /// </summary>
    LongLong = 0x1000,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x2000
  }

  /// <summary>
  /// Enumerations of the supported parameter data types.
  /// </summary>
  [Flags]
  public enum ParameterDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Integer data type (not array) - byte, word, long.
    /// </summary>
    Integer = 0x1,

    /// <summary>
    /// Double data type (not array) - float or double.
    /// </summary>
    Double = 0x2,

    /// <summary>
    /// String (not array) - string or bytestring.
    /// </summary>
    String = 0x4,

    /// <summary>
    /// binary object.
    /// </summary>
    Data = 0x8,

    /// <summary>
    /// Reference to signal of interface.
    /// </summary>
    Signal = 0x10,

    /// <summary>
    /// Reference to environment variable of type integer.
    /// </summary>
    EnvVarInt = 0x20,

    /// <summary>
    /// Reference to environment variable of type float.
    /// </summary>
    EnvVarFloat = 0x40,

    /// <summary>
    /// Reference to environment variable of type string.
    /// </summary>
    EnvVarString = 0x80,

    /// <summary>
    /// Reference to environment variable of type array.
    /// </summary>
    EnvVarData = 0x100,

    /// <summary>
    /// Reference to system variable of type integer.
    /// </summary>
    SysVarInt = 0x200,

    /// <summary>
    /// Reference to system variable of type LongLong.
    /// </summary>
    SysVarLongLong = 0x400,

    /// <summary>
    /// Reference to system variable of type float.
    /// </summary>
    SysVarFloat = 0x800,

    /// <summary>
    ///  Reference to system variable of type string.
    /// </summary>
    SysVarString = 0x1000,

    /// <summary>
    /// Reference to system variable of type array.
    /// </summary>
    SysVarData = 0x2000,

    /// <summary>
    /// Reference to system variable array of type integer.
    /// </summary>
    SysVarIntArray = 0x4000,

    /// <summary>
    /// Reference to system variable array of type float.
    /// </summary>
    SysVarFloatArray = 0x8000,

    /// <summary>
    /// Reference to network.
    /// </summary>
    Network = 0x10000,

    /// <summary>
    /// Reference to node.
    /// </summary>
    Node = 0x20000,

    /// <summary>
    /// Reference to message.
    /// </summary>
    Message = 0x40000,

    /// <summary>
    /// Reference to pdu.
    /// </summary>
    PDU = 0x80000,

    /// <summary>
    /// Reference to flexray frame.
    /// </summary>
    FlexRayFrame = 0x100000,

    /// <summary>
    /// Reference to flexray pdu.
    /// </summary>
    FlexRayPDU = 0x200000
  }

  /// <summary>
  /// Enumerations of the supported system variable data types.
  /// </summary>
  [Flags]
  public enum SysVarDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Integer.
    /// </summary>
    Integer = 0x1,

    /// <summary>
    /// Double.
    /// </summary>
    Double = 0x2,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x4,

    /// <summary>
    /// Data.
    /// </summary>
    Data = 0x8,

    /// <summary>
    /// IntegerArray.
    /// </summary>
    IntegerArray = 0x10,

    /// <summary>
    /// DoubleArray.
    /// </summary>
    DoubleArray = 0x20,

    /// <summary>
    /// LongLong.
    /// </summary>
    LongLong = 0x40,

    /// <summary>
    /// Struct.
    /// </summary>
    Struct = 0x80,

    /// <summary>
    /// ValueSequence.
    /// </summary>
    ValueSequence = 0x100
  }

  /// <summary>
  /// Enumerations of the supported system variable analyzer local modes.
  /// </summary>
  [Flags]
  public enum SysVarAnlyzLocalModes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// No change.
    /// </summary>
    NoChange = 0x1,

    /// <summary>
    /// Write.
    /// </summary>
    Write = 0x2,

    /// <summary>
    /// Change.
    /// </summary>
    Change = 0x4
  }

  /// <summary>
  /// Enumerations of the supported system variable access types.
  /// </summary>
  [Flags]
  public enum SysVarAccessTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Read access.
    /// </summary>
    Read = 0x1,

    /// <summary>
    /// Write access.
    /// </summary>
    Write = 0x2
  }

  /// <summary>
  /// Enumerations of the supported control variable data types.
  /// </summary>
  [Flags]
  public enum CtrlVarDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Integer.
    /// </summary>
    Integer = 0x1,

    /// <summary>
    /// Double.
    /// </summary>
    Double = 0x2,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x4,

    /// <summary>
    /// Data.
    /// </summary>
    Data = 0x8
  }

  /// <summary>
  /// Enumerations of the supported waveform curve types.
  /// </summary>
  [Flags]
  public enum WaveformCurveTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Basic arb.
    /// </summary>
    BasicArb = 0x1,

    /// <summary>
    /// Non-integer arb.
    /// </summary>
    NonIntegerArb = 0x2,

    /// <summary>
    /// IQArb.
    /// </summary>
    IQArb = 0x4,

    /// <summary>
    /// CustomArb.
    /// </summary>
    CustomArb = 0x8
  }
  /// <summary>
  /// Enum ProtocolFilter.
  /// </summary>
  public enum ProtocolFilter
  {
    /// <summary>
    /// No filter.
    /// </summary>
    None = 0,

    /// <summary>
    /// Show system variables.
    /// </summary>
    Show = 0x1,

    /// <summary>
    /// Hide system variables.
    /// </summary>
    Hide = 0x2
  }

  /// <summary>
  /// Enum CommunicationCycle
  /// </summary>
  internal enum CommunicationCycle
  {
    /// <summary>
    /// no cycle.
    /// </summary>
    None = 0x0,

    /// <summary>
    /// Flexray static cycle.
    /// </summary>
    Static = 0x1,

    /// <summary>
    /// Flexray dynamic cycle.
    /// </summary>
    Dynamic = 0x2,
  }

  /// <summary>
  /// Enumerations of the supported data types.
  /// </summary>
  [Flags]
  public enum DiagnosticsParameterDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Double.
    /// </summary>
    Double = 0x1,

    /// <summary>
    /// Long.
    /// </summary>
    Long = 0x2,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x4,

    /// <summary>
    /// DoubleArray.
    /// </summary>
    DoubleArray = 0x8,

    /// <summary>
    /// LongArray.
    /// </summary>
    LongArray = 0x10,

    /// <summary>
    /// LongLong.
    /// </summary>
    LongLong = 0x20,

    /// <summary>
    /// ByteArray.
    /// </summary>
    ByteArray = 0x40,

    /// <summary>
    /// Struct.
    /// </summary>
    Struct = 0x80
  }

  /// <summary>
  /// Enumerations of the supported primiitve types.
  /// </summary>
  [Flags]
  public enum DiagnosticsPrimitiveTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Request.
    /// </summary>
    Request = 0x1,

    /// <summary>
    /// PositiveResponse.
    /// </summary>
    PositiveResponse = 0x2,

    /// <summary>
    /// NegativeResponse.
    /// </summary>
    NegativeResponse = 0x4
  }

  /// <summary>
  /// Enumerations of the supported Parameter item types.
  /// </summary>
  [Flags]
  public enum ParameterItemTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Scalar.
    /// </summary>
    Scalar = 0x1,

    /// <summary>
    /// List.
    /// </summary>
    List = 0x2,

    /// <summary>
    /// Struct.
    /// </summary>
    Struct = 0x4,

    /// <summary>
    /// StructList.
    /// </summary>
    StructList = 0x8,

    /// <summary>
    /// Structlist member.
    /// </summary>
    StructListMember = 0x10
  }

  /// <summary>
  /// Enumerations of the supported FunctionBus Provided Entry Point types.
  /// </summary>
  [Flags]
  public enum FunctionBusFEPTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Signal.
    /// </summary>
    Signal = 0x1,

    /// <summary>
    /// CallFunctionCall.
    /// </summary>
    Function = 0x2,

    /// <summary>
    /// Pdu.
    /// </summary>
    Pdu = 0x4,

    /// <summary>
    /// Field.
    /// </summary>
    Field = 0x8,

    /// <summary>
    /// ServiceAPState.
    /// </summary>
    Service = 0x10
  }

  /// <summary>
  /// Enumerations of the supported FunctionBus Provided Entry Point states.
  /// </summary>
  [Flags]
  public enum FunctionBusFEPStates
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Simulated.
    /// </summary>
    Simulated = 0x1,

    /// <summary>
    /// Real.
    /// </summary>
    Real = 0x2,

    /// <summary>
    /// VTT.
    /// </summary>
    VTT = 0x4
  }

  /// <summary>
  /// Enumerations of the supported FunctionBus Provided Entry Point roles.
  /// </summary>
  [Flags]
  public enum FunctionBusFEPRoles
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Consumer.
    /// </summary>
    Consumer = 0x1,

    /// <summary>
    /// Provider.
    /// </summary>
    Provider = 0x2,

    /// <summary>
    /// Sender.
    /// </summary>
    Sender = 0x4,

    /// <summary>
    /// Receiver.
    /// </summary>
    Receiver = 0x8
  }

  /// <summary>
  /// Enumerations of the supported FunctionBus vitaual entry point types.
  /// </summary>
  [Flags]
  public enum FunctionBusVETypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Signal, variables with they type nSignal.
    /// </summary>
    Signal = 0x1,

    /// <summary>
    /// FunctionCall, variables with the type nFunctionCall.
    /// </summary>
    FunctionCall = 0x2,

    /// <summary>
    /// FunctionReturn, variables with the type nFunctionReturn.
    /// </summary>
    FunctionReturn = 0x4,

    /// <summary>
    /// FunctionDefaults, variables with the type nFunctionDefaults.
    /// </summary>
    FunctionDefaults = 0x8,

    /// <summary>
    /// ServiceAPState, variables with the type nServiceAPState.
    /// </summary>
    ServiceAPState = 0x10,

    /// <summary>
    /// ServiceFEPState, variables with the type nServiceFEPState.
    /// </summary>
    ServiceFEPState = 0x20,

    /// <summary>
    /// EventState, variables with the type nEventState.
    /// </summary>
    EventState = 0x40,

    /// <summary>
    /// EventFEP, variables with the type nEventFEP.
    /// </summary>
    EventFEP = 0x80,

    /// <summary>
    /// Pdu, variables with the type nPdu.
    /// </summary>
    Pdu = 0x100,

    /// <summary>
    /// PduState, variables with the type nPduState
    /// </summary>
    PduState = 0x200,

    /// <summary>
    /// PduFEP, variables with the type nPduFEP.
    /// </summary>
    PduFEP = 0x400,

    /// <summary>
    /// PduSignal, variables with the type nPduSignal.
    /// </summary>
    PduSignal = 0x800,

    /// <summary>
    /// PduFEPSignal, variables with the type nPduFEPSignal.
    /// </summary>
    PduFEPSignal = 0x1000,

    /// <summary>
    /// Field, variables with the type nField.
    /// </summary>
    Field = 0x2000,

    /// <summary>
    /// FieldFEP, variables with the type nFieldFEP.
    /// </summary>
    FieldFEP = 0x4000
  }

  /// <summary>
  /// Enumerations of the supported FunctionBus vitaual entry point data types.
  /// </summary>
  [Flags]
  public enum FunctionBusVEDataTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Void.
    /// </summary>
    Void = 0x1,

    /// <summary>
    /// Integer.
    /// </summary>
    Integer = 0x2,

    /// <summary>
    /// Float.
    /// </summary>
    Float = 0x4,

    /// <summary>
    /// String.
    /// </summary>
    String = 0x8,

    /// <summary>
    /// Array.
    /// </summary>
    Array = 0x10,

    /// <summary>
    /// C struct or C++ class with data members and member functions.
    /// </summary>
    Struct = 0x20,

    /// <summary>
    /// Union.
    /// </summary>
    Union = 0x40,

    /// <summary>
    /// Function pointer.
    /// </summary>
    Function = 0x80,

    /// <summary>
    /// C++ class with public, protected and private sections.
    /// </summary>
    Class = 0x100,

    /// <summary>
    /// Service configuration values.
    /// </summary>
    Pdu = 0x200
  }

  /// <summary>
  /// Enumerations of the supported FunctionBus communication object types.
  /// </summary>
  [Flags]
  public enum FunctionBusCOTypes
  {
    /// <summary>
    /// Nothing.
    /// </summary>
    None = 0,

    /// <summary>
    /// Variables with types nSignalType.
    /// </summary>
    Signal = 0x1,

    /// <summary>
    /// Variables with types nFunctionType.
    /// </summary>
    Function = 0x2,

    /// <summary>
    /// Variables with types nPDU.
    /// </summary>
    Pdu = 0x4,

    /// <summary>
    /// Variables with types nFieldType.
    /// </summary>
    Field = 0x8,

    /// <summary>
    /// Variables with types nServiceType.
    /// </summary>
    Service = 0x10
  }

  #endregion
}
