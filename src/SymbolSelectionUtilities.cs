/*
 * Converts each popup-list filter enum into the like-named enum of
 * Vector.SymbolSelection.Controls. Every translator follows the same path: Convert.ToInt32 reads
 * the flag value, a bitwise AND with a fixed mask clears any bit outside the union of the source
 * members, and the remaining number is cast to the target type. The cast matches target members by
 * number, not by name, so a translation keeps its meaning only where both enums use the same bit
 * values. The methods are static and share no state, so they can be called in any order.
 */
using System;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Holds only static translators; none of them reads or writes instance data.
  /// </summary>
  internal class SymbolSelectionUtilities
  {
    #region Translating Types

    /// <summary>
    /// Translates BusTypes.
    /// </summary>
    /// <param name="busTypes">BusTypes.</param>
    /// <returns>Translated BusTypes.</returns>
    public static Vector.SymbolSelection.Controls.BusTypes TranslateBusTypes(Vector.PopupList.Data.BusTypes busTypes)
    {
      // 0x3ff is the union of the ten BusTypes bits 0x1 through 0x200; for example CAN | Ethernet
      // = 0x41 passes unchanged, while a stray 0x400 bit is cleared.
      return (Vector.SymbolSelection.Controls.BusTypes)(Convert.ToInt32(busTypes) & 0x3ff);
    }

    /// <summary>
    /// Translates SignalDataTypes.
    /// </summary>
    /// <param name="dataTypes">SignalDataTypes.</param>
    /// <returns>Translated SignalDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.SignalDataTypes TranslateSignalDataTypes(Vector.PopupList.Data.SignalDataTypes dataTypes)
    {
      // 0x1f covers the five signal bits from Double 0x1 to Data 0x10; None stays 0.
      return (Vector.SymbolSelection.Controls.SignalDataTypes)(Convert.ToInt32(dataTypes) & 0x1f);
    }

    /// <summary>
    /// Translates EnvVarDataTypes.
    /// </summary>
    /// <param name="dataTypes">EnvVarDataTypes.</param>
    /// <returns>Translated EnvVarDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.EnvVarDataTypes TranslateEnvVarDataTypes(Vector.PopupList.Data.EnvVarDataTypes dataTypes)
    {
      // Environment variable types start at Integer = 0x10, so the mask 0x1f0 keeps 0x10 through
      // ValueTable 0x100 and clears the low nibble: Float | String = 0x60 stays 0x60, while a raw
      // 0x1 becomes 0.
      return (Vector.SymbolSelection.Controls.EnvVarDataTypes)(Convert.ToInt32(dataTypes) & 0x1f0);
    }

    /// <summary>
    /// Translates EnvVarAccessTypes.
    /// </summary>
    /// <param name="accessTypes">EnvVarAccessTypes.</param>
    /// <returns>Translated EnvVarAccessTypes.</returns>
    public static Vector.SymbolSelection.Controls.EnvVarAccessTypes TranslateEnvVarAccessTypes(Vector.PopupList.Data.EnvVarAccessTypes accessTypes)
    {
      // Only Read 0x1 and Write 0x2 survive; Read | Write gives 3.
      return (Vector.SymbolSelection.Controls.EnvVarAccessTypes)(Convert.ToInt32(accessTypes) & 0x3);
    }

    /// <summary>
    /// Translates SysVarDataTypes.
    /// </summary>
    /// <param name="dataTypes">SysVarDataTypes.</param>
    /// <returns>Translated SysVarDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.SysVarDataTypes TranslateSysVarDataTypes(Vector.PopupList.Data.SysVarDataTypes dataTypes)
    {
      // 0x1ff spans Integer 0x1 through ValueSequence 0x100, the nine defined system variable
      // types.
      return (Vector.SymbolSelection.Controls.SysVarDataTypes)(Convert.ToInt32(dataTypes) & 0x1ff);
    }

    /// <summary>
    /// Translates SysVarAnlyzLocalModes.
    /// </summary>
    /// <param name="anlyzLocalModes">SysVarAnlyzLocalModes.</param>
    /// <returns>Translated SysVarAnlyzLocalModes.</returns>
    public static Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes TranslateSysVarAnlyzLocalModes(Vector.PopupList.Data.SysVarAnlyzLocalModes anlyzLocalModes)
    {
      // NoChange, Write and Change occupy bits 0x1 to 0x4, hence the mask 0x7.
      return (Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes)(Convert.ToInt32(anlyzLocalModes) & 0x7);
    }

    /// <summary>
    /// Translates SysVarAccessTypes.
    /// </summary>
    /// <param name="accessTypes">SysVarAccessTypes.</param>
    /// <returns>Translated SysVarAccessTypes.</returns>
    public static Vector.SymbolSelection.Controls.SysVarAccessTypes TranslateSysVarAccessTypes(Vector.PopupList.Data.SysVarAccessTypes accessTypes)
    {
      // Same 0x3 mask as the environment variable access translator, since both source enums
      // define Read 0x1 and Write 0x2.
      return (Vector.SymbolSelection.Controls.SysVarAccessTypes)(Convert.ToInt32(accessTypes) & 0x3);
    }

    /// <summary>
    /// Translates ParameterDataTypes.
    /// </summary>
    /// <param name="dataTypes">ParameterDataTypes.</param>
    /// <returns>Translated ParameterDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.ParameterDataTypes TranslateParameterDataTypes(Vector.PopupList.Data.ParameterDataTypes dataTypes)
    {
      // 0x3fffff is the 22-bit union of Integer 0x1 through FlexRayPDU 0x200000; for example
      // Signal | Node = 0x20010 passes through unchanged.
      return (Vector.SymbolSelection.Controls.ParameterDataTypes)(Convert.ToInt32(dataTypes) & 0x3fffff);
    }

    /// <summary>
    /// Translates ParameterItemTypes.
    /// </summary>
    /// <param name="itemTypes">ParameterItemTypes.</param>
    /// <returns>Translated ParameterItemTypes.</returns>
    public static Vector.SymbolSelection.Controls.ParameterItemTypes TranslateParameterItemTypes(Vector.PopupList.Data.ParameterItemTypes itemTypes)
    {
      // Scalar 0x1 through StructListMember 0x10 give the mask 0x1f.
      return (Vector.SymbolSelection.Controls.ParameterItemTypes)(Convert.ToInt32(itemTypes) & 0x1f);
    }

    /// <summary>
    /// Translates CtrlVarDataTypes.
    /// </summary>
    /// <param name="dataTypes">CtrlVarDataTypes.</param>
    /// <returns>Translated CtrlVarDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.CtrlVarDataTypes TranslateCtrlVarDataTypes(Vector.PopupList.Data.CtrlVarDataTypes dataTypes)
    {
      // The four control variable types, 0x1 to 0x8, fit in 0xf.
      return (Vector.SymbolSelection.Controls.CtrlVarDataTypes)(Convert.ToInt32(dataTypes) & 0xf);
    }

    /// <summary>
    /// Translates WaveformCurveTypes.
    /// </summary>
    /// <param name="curveTypes">WaveformCurveTypes.</param>
    /// <returns>Translated WaveformCurveTypes.</returns>
    public static Vector.SymbolSelection.Controls.WaveformCurveTypes TranslateWaveformCurveTypes(Vector.PopupList.Data.WaveformCurveTypes curveTypes)
    {
      // BasicArb 0x1 to CustomArb 0x8 fit in 0xf; for example IQArb | CustomArb = 0xc is kept.
      return (Vector.SymbolSelection.Controls.WaveformCurveTypes)(Convert.ToInt32(curveTypes) & 0xf);
    }

    /// <summary>
    /// Translates DiagnosticsPrimitiveTypes.
    /// </summary>
    /// <param name="primitiveTypes">DiagnosticsPrimitiveTypes.</param>
    /// <returns>Translated DiagnosticsPrimitiveTypes.</returns>
    public static Vector.SymbolSelection.Controls.DiagnosticsPrimitiveTypes TranslateDiagnosticsPrimitiveTypes(Vector.PopupList.Data.DiagnosticsPrimitiveTypes primitiveTypes)
    {
      // Request, PositiveResponse and NegativeResponse are bits 0x1, 0x2 and 0x4, so 0x7 keeps any
      // mix of them.
      return (Vector.SymbolSelection.Controls.DiagnosticsPrimitiveTypes)(Convert.ToInt32(primitiveTypes) & 0x7);
    }

    /// <summary>
    /// Translates DiagnosticsParameterDataTypes.
    /// </summary>
    /// <param name="dataTypes">DiagnosticsParameterDataTypes.</param>
    /// <returns>Translated DiagnosticsParameterDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.DiagnosticsParameterDataTypes TranslateDiagnosticsParameterDataTypes(Vector.PopupList.Data.DiagnosticsParameterDataTypes dataTypes)
    {
      // 0xff spans Double 0x1 through Struct 0x80.
      return (Vector.SymbolSelection.Controls.DiagnosticsParameterDataTypes)(Convert.ToInt32(dataTypes) & 0xff);
    }

    /// <summary>
    /// Translates FunctionBusVeDataTypes.
    /// </summary>
    /// <param name="dataTypes">FunctionBusVeDataTypes.</param>
    /// <returns>Translated FunctionBusVeDataTypes.</returns>
    public static Vector.SymbolSelection.Controls.FunctionBusVEDataTypes TranslateFunctionBusVEDataTypes(Vector.PopupList.Data.FunctionBusVEDataTypes dataTypes)
    {
      // Void 0x1 through Pdu 0x200 give the mask 0x3ff.
      return (Vector.SymbolSelection.Controls.FunctionBusVEDataTypes)(Convert.ToInt32(dataTypes) & 0x3ff);
    }

    /// <summary>
    /// Translates ProtocolFilter.
    /// </summary>
    /// <param name="protocolFilter">ProtocolFilter.</param>
    /// <returns>Translated ProtocolFilter.</returns>
    public static Vector.SymbolSelection.Controls.ProtocolFilter TranslateProtocolFilter(Vector.PopupList.Data.ProtocolFilter protocolFilter)
    {
      // ProtocolFilter has no Flags attribute, yet the value is still masked: None 0, Show 1 and
      // Hide 2 pass, and anything higher keeps only its two low bits, so 5 becomes 1.
      return (Vector.SymbolSelection.Controls.ProtocolFilter)(Convert.ToInt32(protocolFilter) & 0x3);
    }

    /// <summary>
    /// Translates FormatFilter.
    /// </summary>
    /// <param name="formatFilter">FormatFilter.</param>
    /// <returns>Translated FormatFilter.</returns>
    public static Vector.SymbolSelection.Controls.FormatFilter TranslateFormatFilter(Vector.PopupList.Data.FormatFilter formatFilter)
    {
      // Uses the same two-bit mask as ProtocolFilter; None, Show and Hide pass unchanged.
      return (Vector.SymbolSelection.Controls.FormatFilter)(Convert.ToInt32(formatFilter) & 0x3);
    }

    /// <summary>
    /// Translates FunctionBusVETypes.
    /// </summary>
    /// <param name="veTypes">FunctionBusVETypes.</param>
    /// <returns>Translated FunctionBusVETypes.</returns>
    public static Vector.SymbolSelection.Controls.FunctionBusVETypes TranslateVETypes(Vector.PopupList.Data.FunctionBusVETypes veTypes)
    {
      // 0x7fff spans the fifteen entry point types from Signal 0x1 to FieldFEP 0x4000.
      return (Vector.SymbolSelection.Controls.FunctionBusVETypes)(Convert.ToInt32(veTypes) & 0x7fff);
    }

    /// <summary>
    /// Translates FunctionBusFEPTypes.
    /// </summary>
    /// <param name="fepTypes">FunctionBusFEPTypes.</param>
    /// <returns>Translated FunctionBusFEPTypes.</returns>
    public static Vector.SymbolSelection.Controls.FunctionBusFEPTypes TranslateFEPTypes(Vector.PopupList.Data.FunctionBusFEPTypes fepTypes)
    {
      // Signal 0x1 through Service 0x10 fit in 0x1f.
      return (Vector.SymbolSelection.Controls.FunctionBusFEPTypes)(Convert.ToInt32(fepTypes) & 0x1f);
    }

    /// <summary>
    /// Translates FunctionBusFEPStates.
    /// </summary>
    /// <param name="fepStates">FunctionBusFEPStates.</param>
    /// <returns>Translated FunctionBusFEPStates.</returns>
    public static Vector.SymbolSelection.Controls.FunctionBusFEPStates TranslateFEPStates(Vector.PopupList.Data.FunctionBusFEPStates fepStates)
    {
      // Simulated, Real and VTT are bits 0x1 to 0x4, hence 0x7.
      return (Vector.SymbolSelection.Controls.FunctionBusFEPStates)(Convert.ToInt32(fepStates) & 0x7);
    }

    /// <summary>
    /// Translates FunctionBusFEPRoles.
    /// </summary>
    /// <param name="fepRoles">FunctionBusFEPRoles.</param>
    /// <returns>Translated FunctionBusFEPRoles.</returns>
    public static Vector.SymbolSelection.Controls.FunctionBusFEPRoles TranslateFEPRoles(Vector.PopupList.Data.FunctionBusFEPRoles fepRoles)
    {
      // Consumer 0x1 through Receiver 0x8 fit in 0xf; Provider | Sender = 0x6 stays 0x6.
      return (Vector.SymbolSelection.Controls.FunctionBusFEPRoles)(Convert.ToInt32(fepRoles) & 0xf);
    }

    /// <summary>
    /// Translates FunctionBusCOTypes.
    /// </summary>
    /// <param name="coTypes">FunctionBusCOTypes.</param>
    /// <returns>Translated FunctionBusCOTypes.</returns>
    public static Vector.SymbolSelection.Controls.FunctionBusCOTypes TranslateCOTypes(Vector.PopupList.Data.FunctionBusCOTypes coTypes)
    {
      // Signal 0x1 through Service 0x10 fit in 0x1f.
      return (Vector.SymbolSelection.Controls.FunctionBusCOTypes)(Convert.ToInt32(coTypes) & 0x1f);
    }

    #endregion
  }
}
