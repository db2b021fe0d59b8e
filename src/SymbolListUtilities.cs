/*
 * Classifies system-variable selection items by an index stored in their BusType, and maps a mask
 * of symbol types to the DataSourceOptions flags of the sources that supply them.
 */
using System;
using Vector.CANalyzer;
using Vector.CANalyzer.BasicTypes;
using Vector.SymbolSelection.Controls;

namespace Vector.PopupList.Data {
	internal class SymbolListUtilities {
		/// <summary>
		/// All three checks need the variable type to be otvtDSArray or otvtDSzArray. They then
		/// differ only in the index: -1 here, 0 or more for an element, -2 for the latest-value
		/// item. A given item therefore matches at most one of them.
		/// </summary>
		public static bool IsSysVarArray(SymbolSelectionItem item) {
			return (((item.VariableType == SymbolVariableType.otvtDSArray) || (item.VariableType == SymbolVariableType.otvtDSzArray))
				&& (GetSysVarArrayIndex(item) == -1));
		}

		public static bool IsSysVarArrayItem(SymbolSelectionItem item) {
			return (((item.VariableType == SymbolVariableType.otvtDSArray) || (item.VariableType == SymbolVariableType.otvtDSzArray))
				&& (GetSysVarArrayIndex(item) >= 0));
		}

		public static bool IsSysVarValueSequenceLatestItem(SymbolSelectionItem item) {
			return (((item.VariableType == SymbolVariableType.otvtDSArray) || (item.VariableType == SymbolVariableType.otvtDSzArray))
				&& (GetSysVarArrayIndex(item) == -2));
		}

		/// <summary>
		/// Converts the item's BusType enum to int through Convert.ToInt32. The result is read as
		/// the array index in the checks above.
		/// </summary>
		public static int GetSysVarArrayIndex(SymbolSelectionItem item) {
			return Convert.ToInt32(item.BusType);
		}

		/// <summary>
		/// Each group test adds its source flag when any of the group's symbol types is set. For
		/// example, Signal | SysVar gives COMdbLibDatabase | SysVarDatabase. An empty mask returns
		/// None.
		/// </summary>
		internal static DataSourceOptions TranslateDataSourceOptions(SymbolTypes symbolTypes) {
			DataSourceOptions options = DataSourceOptions.None;

			if ((symbolTypes & (SymbolTypes.Message | SymbolTypes.Signal | SymbolTypes.Node | SymbolTypes.Pdu | SymbolTypes.EnvVar)) != 0) {
				options |= DataSourceOptions.COMdbLibDatabase;
			}
			if ((symbolTypes & (SymbolTypes.SysVar | SymbolTypes.SysVarNamespace)) != 0) {
				options |= DataSourceOptions.SysVarDatabase;
			}
			if ((symbolTypes & (SymbolTypes.DiagnosticsService | SymbolTypes.DiagnosticsParameter | SymbolTypes.DiagnosticsEcu
				| SymbolTypes.DiagnosticsPrimitive | SymbolTypes.DiagnosticsDtc | SymbolTypes.DiagnosticsEnvData | SymbolTypes.DiagnosticsClass
				| SymbolTypes.DiagnosticsDtcParameter))
				!= 0) {
				options |= DataSourceOptions.CANdelaDatabase;
			}
			if ((symbolTypes & (SymbolTypes.Parameter | SymbolTypes.ParameterNamespace)) != 0) {
				options |= DataSourceOptions.ParameterDatabase;
			}
			if ((symbolTypes & (SymbolTypes.CtrlVar | SymbolTypes.CtrlVarNamespace)) != 0) {
				options |= DataSourceOptions.CtrlVarDatabase;
			}
			if ((symbolTypes & SymbolTypes.PhysicalNetwork) != 0) {
				options |= DataSourceOptions.PhysicalNetwork;
			}
			// ValueTableEntry alone sets two flags, matching the pair VisibleValueTableSymbolTypes
			// posts when it changes.
			if ((symbolTypes & SymbolTypes.ValueTableEntry) != 0) {
				options |= DataSourceOptions.COMdbLibDatabase | DataSourceOptions.SysVarDatabase;
			}
			
			if ((symbolTypes & (SymbolTypes.Waveform| SymbolTypes.WaveformNamespace)) != 0) {
				options |= DataSourceOptions.WaveformDatabase;
			}

			if ((symbolTypes & (SymbolTypes.FunctionBusNamespace | SymbolTypes.FunctionBusCommunicationObject | SymbolTypes.FunctionBusDataType |
				SymbolTypes.FunctionBusFunctionalEndPoint | SymbolTypes.FunctionBusPort | SymbolTypes.FunctionBusParticipant |
				SymbolTypes.FunctionBusParameter | SymbolTypes.FunctionBusSemanticDataType | SymbolTypes.FunctionBusValueEntity))
				!= 0) {
				options |= DataSourceOptions.FunctionBusDatabase;
			}
			return options;
		}
	}

}
