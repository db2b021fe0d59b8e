/*
 * Turns symbol selection items into entries for an input popup list. The four-argument Create does
 * the work, and the shorter overloads feed it a null service provider or a custom icon index of
 * -1. It switches on the item's kind and returns null when the name field it will display is empty
 * or ends in a separator. Otherwise it picks a list item subclass and an icon index from the bus
 * type, the parameter type, or answers fetched through the provider. Parameter icons come from
 * CreateParameterListItem, which builds an enum member name from two parts. Each subclass fixes
 * its icon and token category in its constructor, so its Clone only carries over Text and the
 * selection item.
 */
using System;
using System.Windows.Forms;
using Vector.SymbolAccess;
using Vector.CANalyzer;

namespace Vector.PopupList.Data
{
    using BusType = Vector.CANalyzer.BusType;

    /// <summary>
    /// Base class for the display elements of the input popup list.
    /// </summary>
    public class SymbolListItem : PopupListItem
    {
        #region Token Categories

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory SysVarListItemTokenCategory = new PopupListTokenCategory("SysVarListItem", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory SysVarInstantFilterTokenCategory = new PopupListTokenCategory("SysVarInstantFilter", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory SysVarNamespaceListItemTokenCategory = new PopupListTokenCategory("SysVarNamespaceListItem", "::");

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory ParameterListItemTokenCategory = new PopupListTokenCategory("ParameterListItem", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory ParameterInstantFilterTokenCategory = new PopupListTokenCategory("ParameterInstantFilter", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory ParameterNamespaceListItemTokenCategory = new PopupListTokenCategory("ParameterNamespaceListItem", "::");

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory CtrlVarListItemTokenCategory = new PopupListTokenCategory("CtrlVarListItem", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory CtrlVarInstantFilterTokenCategory = new PopupListTokenCategory("CtrlVarInstantFilter", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory CtrlVarNamespaceListItemTokenCategory = new PopupListTokenCategory("CtrlVarNamespaceListItem", "::");

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory WaveformListItemTokenCategory = new PopupListTokenCategory("WaveformListItem", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory WaveformInstantFilterTokenCategory = new PopupListTokenCategory("WaveformInstantFilter", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory WaveformNamespaceListItemTokenCategory = new PopupListTokenCategory("WaveformNamespaceListItem", "::");


        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory SignalValueTableEntryInstantFilterTokenCategory = new PopupListTokenCategory("SignalValueTableEntryInstantFilter", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory EnvVarValueTableEntryInstantFilterTokenCategory = new PopupListTokenCategory("EnvVarValueTableEntryInstantFilter", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory SysVarValueTableEntryInstantFilterTokenCategory = new PopupListTokenCategory("SysVarValueTableEntryInstantFilter", "::");

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory DiagnosticsEnvDataListItemTokenCategory = new PopupListTokenCategory("DiagnosticsEnvDataListItem", "::");
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory DiagnosticsEnvDataInstantFilterTokenCategory = new PopupListTokenCategory("DiagnosticsEnvDataInstantFilter", "::");

        /// <summary>
        /// FB BEGIN
        /// </summary>
        public static readonly PopupListTokenCategory FunctionBusInstantFilterTokenCategory = new PopupListTokenCategory("FunctionBusInstantFilter", "::");
        /// <summary>
        /// FB END
        /// </summary>
        public static readonly PopupListTokenCategory FunctionBusNamespaceListItemTokenCategory = new PopupListTokenCategory("FunctionBusNamespaceListItem", "::");
        #endregion



        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static SymbolListItem Create(SymbolSelectionItem item)
        {
            // Forwards with no provider and -1 as the custom icon index. This skips the GMLAN
            // message check and the function bus type and role lookups.
            return SymbolListItem.Create(null, item, -1);
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static SymbolListItem Create(IServiceProvider provider, SymbolSelectionItem item)
        {
            // Same as the four-argument form with -1 as customIconIndex. That value only reaches
            // the three system variable list item constructors.
            return SymbolListItem.Create(provider, item, -1);
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static SymbolListItem Create(SymbolSelectionItem item, int customIconIndex)
        {
            // No provider is passed, so messages are not checked for GMLAN and function bus items
            // keep their generic icons. customIconIndex is forwarded unchanged.
            return SymbolListItem.Create(null, item, customIconIndex);
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public static SymbolListItem Create(IServiceProvider provider, SymbolSelectionItem item, int customIconIndex)
        {
            // A null item yields null rather than an exception. Rejected names and item types with
            // no case also give null, so callers must check the result.
            if (item == null)
                return null;

            // Each case validates only the string it will show. Depending on the type, the label
            // is FullName, Name, DatabaseName, NodeName, SignalName, MessageName, or a combination
            // of two of them.
            switch (item.ItemType)
            {
                // Icons are SymbolListImageIndex members cast to int and passed to the list item
                // constructor.
                case SymbolItemType.My_SignalItem:
                    {
                        // A full name ending in the literal "::" is rejected. For example,
                        // "Net::Msg::" returns null while "Net::Msg::Sig" is built.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(@"::")))
                            return null;

                        // Only LIN and FlexRay signals get their own icons. MOST, J1939, K-Line
                        // and any other bus all show the CAN signal icon, so those explicit
                        // branches give the same result as the else branch.
                        if (item.BusType == BusType.My_BusTypeLIN)
                            return new SignalListItem(item.FullName, (int)SymbolListImageIndex.SignalLIN, item);
                        else if (item.BusType == BusType.My_BusTypeMOST)
                            return new SignalListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                        else if (item.BusType == BusType.My_BusTypeFlexRay)
                            return new SignalListItem(item.FullName, (int)SymbolListImageIndex.SignalFlexRay, item);
                        else if (item.BusType == BusType.My_BusTypeJ1939)
                            return new SignalListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                        else if (item.BusType == BusType.My_BusTypeKLine)
                            return new SignalListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
						else
							return new SignalListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                    }
                // PDUs share the trailing "::" rejection used for signals.
                case SymbolItemType.My_PDUItem:
                    {
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(@"::")))
                            return null;

                        // Every branch below yields a PDUListItem with the CAN PDU icon, whatever
                        // the bus type.
                        if (item.BusType == BusType.My_BusTypeMOST)
                            return new PDUListItem(item.FullName, (int)SymbolListImageIndex.PDUCAN, item);
                        else if (item.BusType == BusType.My_BusTypeJ1939)
                            return new PDUListItem(item.FullName, (int)SymbolListImageIndex.PDUCAN, item);
                        else if (item.BusType == BusType.My_BusTypeKLine)
                            return new PDUListItem(item.FullName, (int)SymbolListImageIndex.PDUCAN, item);
                        else
                            return new PDUListItem(item.FullName, (int)SymbolListImageIndex.PDUCAN, item);
                    }
                // LIN, MOST, J1939 and K-Line are tested before GMLAN, so the GMLAN query runs
                // only for messages on none of the listed buses, and only when a provider is
                // given. Without a provider, such a message ends in the final FrameOrPDUListItem
                // branch.
                case SymbolItemType.My_MessageItem:
                    {
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(@"::")))
                            return null;
                        
                        // FlexRay messages alone become FrameListItem; LIN, MOST, J1939, K-Line
                        // and the plain fallback all become FrameOrPDUListItem.
                        if (item.BusType == BusType.My_BusTypeLIN)
                            return new FrameOrPDUListItem(item.FullName, (int)SymbolListImageIndex.MessageLIN, item);
                        else if (item.BusType == BusType.My_BusTypeMOST)
                            return new FrameOrPDUListItem(item.FullName, (int)SymbolListImageIndex.MessageCAN, item);
                        else if (item.BusType == BusType.My_BusTypeFlexRay)
                            return new FrameListItem(item.FullName, (int)SymbolListImageIndex.MessageFlexRay, item);
                        else if (item.BusType == BusType.My_BusTypeJ1939)
                            return new FrameOrPDUListItem(item.FullName, (int)SymbolListImageIndex.MessageCAN, item);
                        else if (item.BusType == BusType.My_BusTypeKLine)
                            return new FrameOrPDUListItem(item.FullName, (int)SymbolListImageIndex.MessageCAN, item);
                        else if (provider != null && provider.GetService<ISymbolAccess>().Utilities.IsGMLAN(item))
                            return new GMLANFrameListItem(item.FullName, (int)SymbolListImageIndex.MessageCAN, item);
                        else
                            return new FrameOrPDUListItem(item.FullName, (int)SymbolListImageIndex.MessageCAN, item);
                    }
                case SymbolItemType.My_NodeItem:
                    {
                        // Nodes reject empty names and names ending in "::", like signals.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(@"::")))
                            return null;

						// Node icons follow the signal pattern: LIN and FlexRay have their own,
						// and every other bus shows the CAN node icon.
						if (item.BusType == BusType.My_BusTypeLIN)
							return new NodeListItem(item.FullName, (int)SymbolListImageIndex.NodeLIN, item);
                        else if (item.BusType == BusType.My_BusTypeMOST)
                            return new NodeListItem(item.FullName, (int)SymbolListImageIndex.NodeCAN, item);
                        else if (item.BusType == BusType.My_BusTypeFlexRay)
                            return new NodeListItem(item.FullName, (int)SymbolListImageIndex.NodeFlexRay, item);
                        else if (item.BusType == BusType.My_BusTypeJ1939)
                            return new NodeListItem(item.FullName, (int)SymbolListImageIndex.NodeCAN, item);
						else if (item.BusType == BusType.My_BusTypeKLine)
							return new NodeListItem(item.FullName, (int)SymbolListImageIndex.NodeCAN, item);
						else
							return new NodeListItem(item.FullName, (int)SymbolListImageIndex.NodeCAN, item);
                    }
                case SymbolItemType.My_ServiceParameterItem:
                    {
                        // Service parameters are only checked for an empty name, so a full name
                        // ending in "::" is still accepted here.
                        if ((String.IsNullOrEmpty(item.FullName)))
                            return null;
                        
                        // FlexRay has no branch here, so FlexRay service parameters reach the else
                        // branch and show the CAN signal icon. Only LIN gets the LIN signal icon.
                        if (item.BusType == BusType.My_BusTypeLIN)
                            return new ServiceParameterListItem(item.FullName, (int)SymbolListImageIndex.SignalLIN, item);
                        else if (item.BusType == BusType.My_BusTypeMOST)
                            return new ServiceParameterListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                        else if (item.BusType == BusType.My_BusTypeKLine)
                            return new ServiceParameterListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                        else if (item.BusType == BusType.My_BusTypeJ1939)
                            return new ServiceParameterListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                        else
                            return new ServiceParameterListItem(item.FullName, (int)SymbolListImageIndex.SignalCAN, item);
                    }
                case SymbolItemType.My_EnvVarItem:
                    {
                        // Environment variables are validated and labelled by their short Name,
                        // not FullName.
                        if (String.IsNullOrEmpty(item.Name))
                            return null;

                        // This constructor takes no icon argument, so EnvVarListItem supplies its
                        // own icon.
                        return new EnvVarListItem(item.Name, item);
                    }

                case SymbolItemType.SysVarItem:
                    {
                        // The separator is read from the token category instead of written as a
                        // literal. Every category declared in this class uses "::", so this check
                        // matches the literal checks in the bus cases.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(SysVarListItem.SysVarListItemTokenCategory.Separator)))
                            return null;

                        // Order matters here. The value-sequence-latest test runs before the array
                        // test, so an item passing both becomes a
                        // SysVarValueSequenceLatestListItem. Both of these take the array index
                        // from SymbolListUtilities, and all three branches receive
                        // customIconIndex.
                        if (SymbolListUtilities.IsSysVarValueSequenceLatestItem(item))
                            return new SysVarValueSequenceLatestListItem(item.FullName, item, SymbolListUtilities.GetSysVarArrayIndex(item), customIconIndex);
                        else if (SymbolListUtilities.IsSysVarArrayItem(item))
                            return new SysVarArrayListItem(item.FullName, item, SymbolListUtilities.GetSysVarArrayIndex(item), customIconIndex);
                        else
                            return new SysVarListItem(item.FullName, item, customIconIndex);
                    }
                case SymbolItemType.SysVarNamespaceItem:
                    {
                        // System variable namespaces also reject a trailing separator, but their
                        // constructor takes no custom icon index.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(SysVarNamespaceListItem.SysVarNamespaceListItemTokenCategory.Separator)))
                            return null;
                        
                        return new SysVarNamespaceListItem(item.FullName, item);
                    }

                case SymbolItemType.My_ParameterItem:
                    {
                        // After the name check, the parameter's kind picks an image family name.
                        // CreateParameterListItem then appends a suffix for the type of the
                        // referenced symbol.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(ParameterListItem.ParameterListItemTokenCategory.Separator)))
                            return null;

                        // Each family string must be the prefix of SymbolListImageIndex member
                        // names, or the enum lookup in CreateParameterListItem throws. Any kind
                        // not listed falls back to ParameterScalar.
                        switch (item.ParamType)
                        {
                            case ParamType.My_ParamScalar: { return CreateParameterListItem(item, @"ParameterScalar"); }
                            case ParamType.My_ParamScalarMul: { return CreateParameterListItem(item, @"ParameterScalarMulti"); }
                            case ParamType.My_ParamList: { return CreateParameterListItem(item, @"ParameterList"); }
                            case ParamType.My_ParamListMul: { return CreateParameterListItem(item, @"ParameterListMulti"); }
                            case ParamType.My_ParamStruct: { return CreateParameterListItem(item, @"ParameterStruct"); }
                            case ParamType.My_ParamStructMul: { return CreateParameterListItem(item, @"ParameterStructMulti"); }
                            // PropList kinds map to the StructList families.
                            case ParamType.My_ParamPropList: { return CreateParameterListItem(item, @"ParameterStructList"); }
                            case ParamType.My_ParamPropListMul: { return CreateParameterListItem(item, @"ParameterStructListMulti"); }
                            // Control enum kinds reuse the list families, so they show the same
                            // icons as ParameterList and ParameterListMulti.
                            case ParamType.My_ParamCtrlEnum: { return CreateParameterListItem(item, @"ParameterList"); }
                            case ParamType.My_ParamCtrlEnumMul: { return CreateParameterListItem(item, @"ParameterListMulti"); }
                            default: { return CreateParameterListItem(item, @"ParameterScalar"); }
                        }
                    }
                case SymbolItemType.My_ParameterNamespaceItem:
                    {
                        // Parameter namespaces reject empty names and names ending in the
                        // namespace category's separator.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(ParameterNamespaceListItem.ParameterNamespaceListItemTokenCategory.Separator)))
                            return null;
                        
                        return new ParameterNamespaceListItem(item.FullName, item);
                    }

                case SymbolItemType.My_ControlItem:
                    {
                        // Control variables are checked against their own category's separator.
                        // The CtrlVarListItem constructor then fixes the icon and token category.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(CtrlVarListItem.CtrlVarListItemTokenCategory.Separator)))
                            return null;

                        return new CtrlVarListItem(item.FullName, item);
                    }
                case SymbolItemType.My_ControlNamespaceItem:
                    {
                        // Control namespaces follow the same check with the namespace category's
                        // separator.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(CtrlVarNamespaceListItem.CtrlVarNamespaceListItemTokenCategory.Separator)))
                            return null;

                        return new CtrlVarNamespaceListItem(item.FullName, item);
                    }

                case SymbolItemType.WaveformItem:
                    {
                        // Waveforms reject a trailing separator taken from the waveform category.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(WaveformListItem.WaveformListItemTokenCategory.Separator)))
                            return null;

                        return new WaveformListItem(item.FullName, item);
                    }
                case SymbolItemType.WaveformNamespaceItem:
                    {
                        // Waveform namespaces use the waveform namespace category's separator for
                        // the same check.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(WaveformNamespaceListItem.WaveformNamespaceListItemTokenCategory.Separator)))
                            return null;

                        return new WaveformNamespaceListItem(item.FullName, item);
                    }

                case SymbolItemType.NetworkItem:
                    {
                        // Networks are only checked for an empty name, so a trailing separator is
                        // accepted.
                        if (String.IsNullOrEmpty(item.FullName))
                            return null;

                        // LIN and FlexRay networks have their own icons. MOST, J1939, K-Line and
                        // any other bus show the CAN network icon, and every branch builds a
                        // PhysicalNetworkListItem.
                        switch (item.BusType)
                        {
                            case BusType.My_BusTypeLIN: { return new PhysicalNetworkListItem(item.FullName, (int)SymbolListImageIndex.NetworkLIN, item); }
                            case BusType.My_BusTypeMOST: { return new PhysicalNetworkListItem(item.FullName, (int)SymbolListImageIndex.NetworkCAN, item); }
                            case BusType.My_BusTypeFlexRay: { return new PhysicalNetworkListItem(item.FullName, (int)SymbolListImageIndex.NetworkFlexRay, item); }
                            case BusType.My_BusTypeJ1939: { return new PhysicalNetworkListItem(item.FullName, (int)SymbolListImageIndex.NetworkCAN, item); }
                            case BusType.My_BusTypeKLine: { return new PhysicalNetworkListItem(item.FullName, (int)SymbolListImageIndex.NetworkCAN, item); }
                            default: { return new PhysicalNetworkListItem(item.FullName, (int)SymbolListImageIndex.NetworkCAN, item); }
                        }
                    }

                case SymbolItemType.My_ValueTableEntryItem:
                    {
                        // Value table entries reject a trailing "." instead of "::". For example,
                        // "Gear." returns null while "Gear.Park" is built.
                        if ((String.IsNullOrEmpty(item.FullName)) || (item.FullName.EndsWith(@".")))
                            return null;

                        return new ValueTableEntryListItem(item.FullName, item);
                    }
                case SymbolItemType.My_ECUItem:
                    {
                        // The ECU entry is labelled with the item's DatabaseName, so only that
                        // field is validated.
                        if (String.IsNullOrEmpty(item.DatabaseName))
                            return null;

                        return new DiagnosticsEcuListItem(item.DatabaseName, item);
                    }
                case SymbolItemType.My_ServiceClassItem:
                    {
                        // Service classes are labelled and validated by NodeName.
                        if (String.IsNullOrEmpty(item.NodeName))
                            return null;

                        return new DiagnosticsClassListItem(item.NodeName, item);
                    }
                case SymbolItemType.My_ServiceItem:
                    {
                        // Services are labelled and validated by SignalName.
                        if (String.IsNullOrEmpty(item.SignalName))
                            return null;

                        return new DiagnosticsServiceListItem(item.SignalName, item);
                    }
                case SymbolItemType.My_ServicePrimitiveItem:
                    {
                        // Primitives are labelled by MessageName, and the numeric ID then selects
                        // the icon.
                        if (String.IsNullOrEmpty(item.MessageName))
                            return null;

                        // ID 1 gets the positive response icon and 2 the negative response icon.
                        // ID 0 and any other value get the request icon. The chosen icon is
                        // carried into clones.
                        switch (item.ID)
                        {
                            case 0: { return new DiagnosticsPrimitiveListItem(item.MessageName, (int)SymbolListImageIndex.DiagnosticsPrimitiveRequest, item); }
                            case 1: { return new DiagnosticsPrimitiveListItem(item.MessageName, (int)SymbolListImageIndex.DiagnosticsPrimitiveResponsePositive, item); }
                            case 2: { return new DiagnosticsPrimitiveListItem(item.MessageName, (int)SymbolListImageIndex.DiagnosticsPrimitiveResponseNegative, item); }
                            default: { return new DiagnosticsPrimitiveListItem(item.MessageName, (int)SymbolListImageIndex.DiagnosticsPrimitiveRequest, item); }
                        }
                    }
                case SymbolItemType.My_DiagnosticsParameterItem:
                    {
                        // Diagnostic parameters are labelled with the short Name.
                        if (String.IsNullOrEmpty(item.Name))
                            return null;

                        return new DiagnosticsParameterListItem(item.Name, item);
                    }
                case SymbolItemType.My_DTCItem:
                    {
                        // Both parts of the label must be non-empty. For example, NodeName "Ecu1"
                        // with SignalName "Dtc7" gives the text "Ecu1: Dtc7".
                        if ((String.IsNullOrEmpty(item.NodeName)) || (String.IsNullOrEmpty(item.SignalName)))
                            return null;

                        return new DiagnosticsDtcListItem(item.NodeName + @": " + item.SignalName, item);
                    }
                case SymbolItemType.My_DTCServiceParameterItem:
                    {
                        // NodeName and Name must both be non-empty before the label is assembled.
                        if ((String.IsNullOrEmpty(item.NodeName)) || (String.IsNullOrEmpty(item.Name)))
                            return null;

                        // Only the first space-separated word of NodeName goes into the label. For
                        // example, "Ecu1 Door" with Name "P1" gives "Ecu1: P1". A NodeName that
                        // starts with a space yields an empty first word and a label such as ":
                        // P1".
                        String[] nodeNameWords = item.NodeName.Split(' ');
                        if (nodeNameWords.Length == 0)
                            return null;

                        return new DiagnosticsDtcParameterListItem(nodeNameWords[0] + @": " + item.Name, item);
                    }
                case SymbolItemType.My_DTCEnvdataItem:
                    {
                        // The label joins MessageName and Name with "::", so "Snap" and "Speed"
                        // give "Snap::Speed". The item uses the diagnostics environment data token
                        // category.
                        if ((String.IsNullOrEmpty(item.MessageName)) || (String.IsNullOrEmpty(item.Name)))
                            return null;

                        return new DiagnosticsDtcDataListItem(item.MessageName + @"::" + item.Name, item);
                    }


                // FUNCTION BUS - BEGIN

                case SymbolItemType.FunctionBusNamespaceItem:
                    {
                        // Function bus namespaces reject a trailing separator read from the
                        // function bus namespace category.
                        if (String.IsNullOrEmpty(item.FullName) || item.FullName.EndsWith(FunctionBusNamespaceListItem.FunctionBusNamespaceListItemTokenCategory.Separator))
                            return null;

                        return new FunctionBusNamespaceListItem(item.FullName, item);
                    }

                case SymbolItemType.FunctionBusCommunicationObjectItem:
                    {
                        // Communication objects reuse the namespace category's separator for this
                        // check.
                        if (String.IsNullOrEmpty(item.FullName) || item.FullName.EndsWith(FunctionBusNamespaceListItem.FunctionBusNamespaceListItemTokenCategory.Separator))
                            return null;

                        // Without a provider the object type cannot be queried, so the generic
                        // communication object icon is used.
                        if (provider == null)
                            return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObject, item);
                        // The three service-related object types share the service icon, data
                        // objects get the signal icon, client-server objects get the function
                        // icon, and other types get the generic icon. Every branch builds the same
                        // list item class.
                        switch (provider.GetService<ISymbolAccess>().Utilities.GetFunctionBusCommunicationObjectType(item))
                        {
                            case VCOType.eServiceProvision: { return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObjectService, item); }
                            case VCOType.eService: { return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObjectService, item); }
                            case VCOType.eServiceInterface: { return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObjectService, item); }
                            case VCOType.eData: { return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObjectSignal, item); }
                            case VCOType.eClientServer: { return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObjectFunction, item); }
                            default: { return new FunctionBusCommunicationObjectListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusCommunicationObject, item); }
                        }
                    }

                case SymbolItemType.FunctionBusFunctionalEndPointItem:
                    {
                        // End points share the namespace separator check used by communication
                        // objects.
                        if (String.IsNullOrEmpty(item.FullName) || item.FullName.EndsWith(FunctionBusNamespaceListItem.FunctionBusNamespaceListItemTokenCategory.Separator))
                            return null;

                        // Without a provider, neither the value entity test nor the role lookup
                        // can run, so the generic end point icon is used.
                        if (provider == null)
                            return new FunctionBusFunctionalEndPointListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusFunctionalEndPoint, item);
                        // Value entities are tested before the role, so they become
                        // FunctionBusValueEntityListItem whatever their role. That constructor
                        // takes no icon argument.
                        if (provider.GetService<ISymbolAccess>().Utilities.IsFunctionBusValueEntity(item))
                            return new FunctionBusValueEntityListItem(item.FullName, item);
                        // Client maps to the consumer icon and server to the provider icon. Any
                        // other role keeps the generic end point icon.
                        switch (provider.GetService<ISymbolAccess>().Utilities.GetFunctionBusFunctionalEndPointRole(item))
                        {
                            case VFEPRole.eSender: { return new FunctionBusFunctionalEndPointListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusFunctionalEndPointSender, item); }
                            case VFEPRole.eReceiver: { return new FunctionBusFunctionalEndPointListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusFunctionalEndPointReceiver, item); }
                            case VFEPRole.eClient: { return new FunctionBusFunctionalEndPointListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusFunctionalEndPointConsumer, item); }
                            case VFEPRole.eServer: { return new FunctionBusFunctionalEndPointListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusFunctionalEndPointProvider, item); }
                            default: { return new FunctionBusFunctionalEndPointListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusFunctionalEndPoint, item); }
                        }
                    }

                case SymbolItemType.FunctionBusPortItem:
                    {
                        // Ports follow the end point logic step by step, but build
                        // FunctionBusPortListItem with port icons.
                        if (String.IsNullOrEmpty(item.FullName) || item.FullName.EndsWith(FunctionBusNamespaceListItem.FunctionBusNamespaceListItemTokenCategory.Separator))
                            return null;

                        // With no provider, ports keep the generic port icon.
                        if (provider == null)
                            return new FunctionBusPortListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusPort, item);
                        // As with end points, a value entity wins over any role.
                        if (provider.GetService<ISymbolAccess>().Utilities.IsFunctionBusValueEntity(item))
                            return new FunctionBusValueEntityListItem(item.FullName, item);
                        // The port role is read through the same end point role query. Client
                        // gives the consumer port icon, server the provider port icon, and unknown
                        // roles the generic port icon.
                        switch (provider.GetService<ISymbolAccess>().Utilities.GetFunctionBusFunctionalEndPointRole(item))
                        {
                            case VFEPRole.eSender: { return new FunctionBusPortListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusPortSender, item); }
                            case VFEPRole.eReceiver: { return new FunctionBusPortListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusPortReceiver, item); }
                            case VFEPRole.eClient: { return new FunctionBusPortListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusPortConsumer, item); }
                            case VFEPRole.eServer: { return new FunctionBusPortListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusPortProvider, item); }
                            default: { return new FunctionBusPortListItem(item.FullName, (int)SymbolListImageIndex.FunctionBusPort, item); }
                        }
                    }

                // FUNCTION BUS - END


                default: return null;
            }
        }

        
        #region StaticMembers

        //The icon index must be different for each list item type
        //The order of enums determines the index (value) in the list

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        private static SymbolListItem CreateParameterListItem(SymbolSelectionItem item, string imageFamily)
        {
            // These guards cover direct calls: a null item or an empty family gives null.
            if (item == null)
                return null;
            if (String.IsNullOrEmpty(imageFamily))
                return null;

            // The icon is found by name: the family plus a suffix for the referenced symbol type
            // is parsed as a SymbolListImageIndex member and cast to int. For example, family
            // "ParameterListMulti" with a signal gives "ParameterListMultiSignal". Enum.Parse
            // throws ArgumentException if no member has that exact name, and the match is
            // case-sensitive.
            switch (item.ParamSymbolType)
            {
                case SymbolVariableItemType.My_SymbolVariableItemTypeSignal: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"Signal"), item); }
                // Environment variables and the simple and array system variable kinds share the
                // EnvVar suffix.
                case SymbolVariableItemType.My_SymbolVariableItemTypeEnvvar:
                case SymbolVariableItemType.My_SymbolVariableItemTypeSysvar:
                case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarSimple:
                case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarArray:
                    { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"EnvVar"), item); }
                // Plain strings, string system variables and every value sequence kind share the
                // SysVar suffix.
                case SymbolVariableItemType.My_SymbolVariableItemTypeString:
				case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarString:
				case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarArrayString:
				case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarValueSequenceString:
				case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarValueSequenceSimple:
				case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarValueSequenceArray:
				case SymbolVariableItemType.My_SymbolVariableItemTypeSysvarValueSequenceArrayString:
                    { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"SysVar"), item); }
                // Network, node and message symbols each use their own suffix.
                case SymbolVariableItemType.My_SymbolVariableItemTypeNetvar: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"Network"), item); }
                case SymbolVariableItemType.My_SymbolVariableItemTypeNode: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"Node"), item); }
                case SymbolVariableItemType.My_SymbolVariableItemTypeMessage: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"Message"), item); }
                // Cluster symbols use the PDU suffix.
                case SymbolVariableItemType.My_SymbolVariableItemTypeCluster: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"PDU"), item); }
                // FlexRay message and PDU variables get FlexRay-specific suffixes, separate from
                // the plain Message and PDU ones.
                case SymbolVariableItemType.My_SymbolVariableItemTypeFlexrayMessageVariable: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"FlexRayFrame"), item); }
                case SymbolVariableItemType.My_SymbolVariableItemTypeFlexrayPDUVariable: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily + @"FlexRayPDU"), item); }
                // An unlisted symbol type parses the bare family name, for example
                // "ParameterScalar". The enum therefore needs a member for each family on its own
                // as well.
                default: { return new ParameterListItem(item.FullName, (int)(SymbolListImageIndex)Enum.Parse(typeof(SymbolListImageIndex), imageFamily), item); }
            }
        }

        #endregion

        /// <summary>
        /// The item in the symbol selection.
        /// </summary>
        private SymbolSelectionItem mSymbolSelectionItem;

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        protected SymbolListItem(string text, SymbolSelectionItem item)
            : base(text)
        {
            // Stores the selection item as given, without a null check. The SymbolSelectionItem
            // property returns it later.
            mSymbolSelectionItem = item;
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        protected SymbolListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex)
        {
            // Same as above but with an explicit icon index; the text and icon are handed to
            // PopupListItem.
            mSymbolSelectionItem = item;
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        protected SymbolListItem(string text, PopupListTokenCategory tokenCategory, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.None, false, tokenCategory)
        {
            // This form uses the None icon and marks the item as not an instant filter, so only
            // the token category comes from the caller.
            mSymbolSelectionItem = item;
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        protected SymbolListItem(string text, bool isInstantFilter, PopupListTokenCategory tokenCategory, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.None, isInstantFilter, tokenCategory)
        {
            // Lets the caller set the instant filter flag and token category, while the icon stays
            // None.
            mSymbolSelectionItem = item;
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        protected SymbolListItem(string text, int imageIndex, bool isInstantFilter, PopupListTokenCategory tokenCategory, SymbolSelectionItem item)
            : base(text, imageIndex, isInstantFilter, tokenCategory)
        {
            // The most general form, used by CtrlVarListItem, CtrlVarNamespaceListItem and
            // DiagnosticsDtcDataListItem to fix both an icon and a token category.
            mSymbolSelectionItem = item;
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // Builds a plain SymbolListItem from the current text, icon, instant filter flag,
            // token category and the same selection item. The subclasses below override this so
            // their copies keep their own type.
            return new SymbolListItem(Text, ImageIndex, IsInstantFilter, TokenCategory, mSymbolSelectionItem);
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public virtual SymbolSelectionItem SymbolSelectionItem
        {
            // Virtual, so a subclass can return a different item. The subclasses shown pass this
            // property into their clones.
            get { return mSymbolSelectionItem; }
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class CtrlVarListItem : SymbolListItem
	{
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal CtrlVarListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.CtrlVar, false, CtrlVarListItemTokenCategory, item)
		{
		}

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
		{
			// The constructor supplies the control variable icon and token category, so only text
			// and selection item are carried over.
			return new CtrlVarListItem(Text, SymbolSelectionItem);
		}
	}

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class CtrlVarNamespaceListItem : SymbolListItem
	{
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal CtrlVarNamespaceListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.CtrlVarNamespace, false, CtrlVarNamespaceListItemTokenCategory, item)
		{
		}

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
		{
			// The constructor supplies the namespace icon and category, so the clone matches the
			// original without passing them explicitly.
			return new CtrlVarNamespaceListItem(Text, SymbolSelectionItem);
		}
	}

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsClassListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsClassListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsClass, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The DiagnosticsClass icon comes from the constructor; only text and selection item
            // are copied.
            return new DiagnosticsClassListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsDtcDataListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsDtcDataListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsEnvData, false, DiagnosticsEnvDataListItemTokenCategory, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The icon and the diagnostics environment data token category are fixed by the
            // constructor.
            return new DiagnosticsDtcDataListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsDtcListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsDtcListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsDtc, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The DTC icon is fixed by the constructor, so only text and selection item are passed
            // on.
            return new DiagnosticsDtcListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsDtcParameterListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsDtcParameterListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsParameter, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // Uses the same DiagnosticsParameter icon as DiagnosticsParameterListItem, fixed in
            // the constructor.
            return new DiagnosticsDtcParameterListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsEcuListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsEcuListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsEcu, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The ECU icon is fixed by the constructor; the label came from DatabaseName in
            // Create.
            return new DiagnosticsEcuListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsParameterListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsParameterListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsParameter, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The icon is fixed by the constructor; only text and selection item are copied.
            return new DiagnosticsParameterListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsPrimitiveListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsPrimitiveListItem(string text, int imageIndex, SymbolSelectionItem item)
            : base(text, imageIndex, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // ImageIndex is passed on because Create picks this icon per item from its ID. The
            // other diagnostics items fix their icon in the constructor instead.
            return new DiagnosticsPrimitiveListItem(Text, ImageIndex, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class DiagnosticsServiceListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal DiagnosticsServiceListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.DiagnosticsService, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The service icon is fixed by the constructor; only text and selection item are
            // copied.
            return new DiagnosticsServiceListItem(Text, SymbolSelectionItem);
        }
    }

    /// <summary>
    /// DES. BEGIN
    /// </summary>
    internal class EnvVarListItem : SymbolListItem
    {
        /// <summary>
        /// DES. BEGIN
        /// </summary>
        internal EnvVarListItem(string text, SymbolSelectionItem item)
            : base(text, (int)SymbolListImageIndex.EnvVar, item)
        {
        }

        /// <summary>
        /// DES. BEGIN
        /// </summary>
        public override PopupListItem Clone()
        {
            // The EnvVar icon is fixed by the constructor; the label came from the short Name in
            // Create.
            return new EnvVarListItem(Text, SymbolSelectionItem);
        }
    }

}
