// Stand-in for the host program's API: the symbol selection item and its enums
// (namespaces Vector.CANalyzer and Vector.CANalyzer.BasicTypes). Filled by SymbolAccess.Translate.
namespace Vector.CANalyzer
{
    public class SymbolSelectionItem
    {
        public SymbolItemType ItemType { get; set; }
        /// <summary>The bus of the item's network; for system variables the array index (-1 whole, -2 latest value, >= 0 element).</summary>
        public BusType BusType { get; set; }
        public int ID { get; set; }
        public string FullName { get; set; }
        public string Name { get; set; }
        public string DatabaseName { get; set; }
        public string NodeName { get; set; }
        public string MessageName { get; set; }
        public string SignalName { get; set; }
        public string EnvVarName { get; set; }
        public ParamType ParamType { get; set; }
        public SymbolVariableItemType ParamSymbolType { get; set; }
        public BasicTypes.SymbolVariableType VariableType { get; set; }
        /// <summary>The stand-in symbol this item was translated from (null for items made elsewhere).</summary>
        internal object Symbol;

        /// <summary>Items naming the same symbol are equal, whoever made them.</summary>
        public override bool Equals(object obj) => obj is SymbolSelectionItem o && o.ItemType == ItemType && o.BusType == BusType && o.FullName == FullName;
        public override int GetHashCode() => (FullName ?? string.Empty).GetHashCode();
    }

    public enum BusType
    {
        BUS_CAN = 1, BUS_FLEXRAY, BUS_ETHERNET, BUS_AFDX, BUS_A429,
        My_BusTypeLIN, My_BusTypeMOST, My_BusTypeFlexRay, My_BusTypeJ1939, My_BusTypeKLine
    }

    public enum SymbolItemType
    {
        My_SignalItem = 1, My_PDUItem, My_MessageItem, My_NodeItem, My_ServiceParameterItem, My_EnvVarItem,
        SysVarItem, SysVarNamespaceItem, My_ParameterItem, My_ParameterNamespaceItem, My_ControlItem,
        My_ControlNamespaceItem, WaveformItem, WaveformNamespaceItem, NetworkItem, My_ValueTableEntryItem,
        My_ECUItem, My_ServiceClassItem, My_ServiceItem, My_ServicePrimitiveItem, My_DiagnosticsParameterItem,
        My_DTCItem, My_DTCServiceParameterItem, My_DTCEnvdataItem, FunctionBusNamespaceItem,
        FunctionBusCommunicationObjectItem, FunctionBusFunctionalEndPointItem, FunctionBusPortItem
    }

    public enum ParamType
    {
        My_ParamScalar = 1, My_ParamScalarMul, My_ParamList, My_ParamListMul, My_ParamStruct, My_ParamStructMul,
        My_ParamPropList, My_ParamPropListMul, My_ParamCtrlEnum, My_ParamCtrlEnumMul
    }

    public enum SymbolVariableItemType
    {
        My_SymbolVariableItemTypeSignal = 1, My_SymbolVariableItemTypeEnvvar, My_SymbolVariableItemTypeSysvar,
        My_SymbolVariableItemTypeSysvarSimple, My_SymbolVariableItemTypeSysvarArray, My_SymbolVariableItemTypeString,
        My_SymbolVariableItemTypeSysvarString, My_SymbolVariableItemTypeSysvarArrayString,
        My_SymbolVariableItemTypeSysvarValueSequenceString, My_SymbolVariableItemTypeSysvarValueSequenceSimple,
        My_SymbolVariableItemTypeSysvarValueSequenceArray, My_SymbolVariableItemTypeSysvarValueSequenceArrayString,
        My_SymbolVariableItemTypeNetvar, My_SymbolVariableItemTypeNode, My_SymbolVariableItemTypeMessage,
        My_SymbolVariableItemTypeCluster, My_SymbolVariableItemTypeFlexrayMessageVariable,
        My_SymbolVariableItemTypeFlexrayPDUVariable
    }
}

namespace Vector.CANalyzer.BasicTypes
{
    public enum SymbolVariableType { otvtDSArray = 1, otvtDSzArray }
}
