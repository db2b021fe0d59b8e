/*
 * Builds the symbol group of a popup list from several symbol databases reached through an
 * ISymbolAccess service held in the provider's service registry. Changes to selectable types,
 * options, data sources or the access itself become SymbolListProcessEventArgs passed to Process.
 * Process handles each event at once, or queues it while updates are suspended so that
 * PerformUpdate can drain the queue later. Handling reopens or re-reads the affected sources into
 * per-kind item lists and instant filter entries, and ExposePopupListItems then rebuilds the group
 * from them. Item selection commands open an advised SymbolSelectionDialog whose options are
 * copied from SymbolListOptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Vector.SymbolAccess;
using Vector.PopupList.Data.Services;
using Vector.PopupList.Data.Properties;
using Vector.SymbolSelection.Controls;
using System.Windows.Forms;

namespace Vector.PopupList.Data
{
    #region Public members

    /// <summary>
    /// Represents a symbol list data provider allowing to select symbols from a symbol list.
    /// </summary>
    /// <remarks>
    /// A symbol list data provider collects symbols from different symbol sources as
    /// specified by the <see cref="SelectableSymbolTypes"/>.
    /// 
    /// The data of the collected symbol sources is returned as a group of selectable items.
    /// </remarks>
    public partial class SymbolListDataProvider : PopupListDataProvider
    {

        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolListDataProvider"/> class.
        /// </summary>
        public SymbolListDataProvider()
        {

            // Data sources and options are created first and are handed this provider, so they
            // exist before any later step can raise a process event through them.
            mDataSources = new SymbolListDataSources(this);
            mOptions = new SymbolListOptions(this);

            // Registers a newly created SymbolAccess as the ISymbolAccess service. It runs before
            // the icon loop and the reader objects below, which look the service up. A later
            // advised access replaces it in ProcessSymbolAccessAdvised.
            RegisterServices(this);

            // Holds process events that arrive while updates are suspended. PerformUpdate empties
            // it and handles each event through ProcessCore.
            mProcessEventArgsQueue = new SymbolListProcessEventArgsQueue();

            // Opens a suspend bracket around the group, image and token category setup.
            // ResumeUpdate further down closes it before the readers and commands are built.
            SuspendUpdate();

            // The single group that ExposePopupListItems clears and refills on every rebuild. Its
            // caption is read and written through SymbolGroupCaption.
            mGroup = new PopupListGroup(Resources.StrSymbolsGroupCaption);
            this.Groups.Add(mGroup);

            #region Adding Icons

            // Each image is stored under a resource string key. The blocks that follow cover
            // networks, nodes, messages and signals, with one entry per bus variant in each block.
            this.ImageList.Images.Add(Resources.StrNWCAN, Resources.network);
            this.ImageList.Images.Add(Resources.StrNWLIN, Resources.networkLIN);
            this.ImageList.Images.Add(Resources.StrNWFR, Resources.networkFR);
            this.ImageList.Images.Add(Resources.StrNWEthernet, Resources.networkEthernet);
            this.ImageList.Images.Add(Resources.StrNetworkAFDX, Resources.networkAFDX);
            this.ImageList.Images.Add(Resources.StrNetworkA429, Resources.networkA429);

            // Node glyphs, one per bus variant, in the same bus order as the network block above.
            this.ImageList.Images.Add(Resources.StrNode, Resources.ImgNode);
            this.ImageList.Images.Add(Resources.StrNodeLIN, Resources.ImgNodeLIN);
            this.ImageList.Images.Add(Resources.StrNodeFR, Resources.ImgNodeFR);
            this.ImageList.Images.Add(Resources.StrNodeEthernet, Resources.nodeEthernet);
            this.ImageList.Images.Add(Resources.StrNodeAFDX, Resources.nodeAFDX);
            this.ImageList.Images.Add(Resources.StrNodeA429, Resources.nodeA429);

            // Message glyphs per bus variant. FlexRay static and dynamic frames get their own keys
            // further down.
            this.ImageList.Images.Add(Resources.StrCANMsg, Resources.ImgMessage);
            this.ImageList.Images.Add(Resources.StrLINMsg, Resources.ImgMessageLIN);
            this.ImageList.Images.Add(Resources.StrFRMsg, Resources.ImgMessageFR);
            this.ImageList.Images.Add(Resources.StrMsgEthernet, Resources.messageEthernet);
            this.ImageList.Images.Add(Resources.StrMsgAFDX, Resources.messageAFDX);
            this.ImageList.Images.Add(Resources.StrMsgA429, Resources.messageA429);

            // Signal glyphs per bus variant. These use the same bus order as the message, node and
            // network blocks.
            this.ImageList.Images.Add(Resources.StrCANSignals, Resources.ImgSignal);
            this.ImageList.Images.Add(Resources.StrLINSignals, Resources.ImgSignalLIN);
            this.ImageList.Images.Add(Resources.StrFlexRaySignals, Resources.ImgSignalFR);
            this.ImageList.Images.Add(Resources.StrSignalEthernet, Resources.signalEthernet);
            this.ImageList.Images.Add(Resources.StrSignalAFDX, Resources.signalAFDX);
            this.ImageList.Images.Add(Resources.StrSignalA429, Resources.signalA429);

            this.ImageList.Images.Add(Resources.StrEnvVars, Resources.ImgEnvironmentVariable);

            // Parameter glyphs come in plain and Multi forms for the scalar, list, struct and
            // struct list kinds, followed by the parameter namespace glyph.
            this.ImageList.Images.Add(Resources.StrParamScalar, Resources.CharPar);
            this.ImageList.Images.Add(Resources.StrParamScalarMulti, Resources.CharParCtrlVar);
            this.ImageList.Images.Add(Resources.StrParamList, Resources.CharParList);
            this.ImageList.Images.Add(Resources.StrParamListMulti, Resources.CharParListCtrlVar);
            this.ImageList.Images.Add(Resources.StrParamStruct, Resources.CharParSet);
            this.ImageList.Images.Add(Resources.StrParamStructMulti, Resources.CharParSetCtrlVar);
            this.ImageList.Images.Add(Resources.StrParamStructList, Resources.CharParSetList);
            this.ImageList.Images.Add(Resources.StrParamStructListMulti, Resources.CharParSetListCtrlVar);
            this.ImageList.Images.Add(Resources.StrParamNamespace, Resources.NameSpaceCharPar);

            this.ImageList.Images.Add(Resources.StrCtrlVar, Resources.CtrlVar);
            this.ImageList.Images.Add(Resources.StrCtrlVarNamespace, Resources.NameSpaceCtrlVar);

            this.ImageList.Images.Add(Resources.StrSysVars, Resources.ImgSystemVariable);
            this.ImageList.Images.Add(Resources.StrSysVarNamespace, Resources.NameSpaceSysVariable3);

            // Namespace filter glyphs. The Read methods pass SymbolListImageIndex values such as
            // SysVarNamespaceFilter when they add instant filter entries.
            this.ImageList.Images.Add(Resources.StrSysVarNamespaceFilter, Resources.FilterNameSpaceSysVariable);
            this.ImageList.Images.Add(Resources.StrParamNamespaceFilter, Resources.FilterNameSpaceCharPar);
            this.ImageList.Images.Add(Resources.StrCtrlVarNamespaceFilter, Resources.FilterNameSpaceCtrlVar);

            this.ImageList.Images.Add(Resources.StrFlexRayStaticFrame, Resources.messageFRstatic);
            this.ImageList.Images.Add(Resources.StrFlexRayDynamicFrame, Resources.messageFRdynamic);

            // PDU glyphs for four bus variants. The PDU selection command uses a separate PDU
            // image.
            this.ImageList.Images.Add(Resources.StrCANPDU, Resources.PDUCAN);
            this.ImageList.Images.Add(Resources.StrFlexRayPDU, Resources.PDUFR);
            this.ImageList.Images.Add(Resources.StrEthernetPDU, Resources.PDUEthernet);
            this.ImageList.Images.Add(Resources.StrAfdxPDU, Resources.PDUAFDX);

            this.ImageList.Images.Add(Resources.StrValueTableEntry, Resources.ValueTable);

            // Signal filter glyphs per bus variant, followed by filter glyphs for environment and
            // system variables.
            this.ImageList.Images.Add(Resources.StrSignalFilterCAN, Resources.FilterSignal);
            this.ImageList.Images.Add(Resources.StrSignalFilterLIN, Resources.FilterSignalLIN);
            this.ImageList.Images.Add(Resources.StrSignalFilterFlexRay, Resources.FilterSignalFR);
            this.ImageList.Images.Add(Resources.StrSignalFilterEthernet, Resources.FilterSignalEthernet);
            this.ImageList.Images.Add(Resources.StrSignalFilterAFDX, Resources.FilterSignalAFDX);
            this.ImageList.Images.Add(Resources.StrSignalFilterA429, Resources.FilterSignalA429);
            this.ImageList.Images.Add(Resources.StrEnvVarFilter, Resources.FilterEnvironmentVariable);
            this.ImageList.Images.Add(Resources.StrSysVarFilter, Resources.FilterSystemVariable);

            // Diagnostics glyphs for parameters, the request and the positive and negative
            // response primitives, services, classes, the target qualifier and DTCs.
            this.ImageList.Images.Add(Resources.StrDiagnosticsParameter, Resources.DiagnosticsParameter);

            this.ImageList.Images.Add(Resources.StrDiagnosticsPrimitiveRequest, Resources.Request);
            this.ImageList.Images.Add(Resources.StrDiagnosticsPrimitiveResponsePositive, Resources.PositiveResponse);
            this.ImageList.Images.Add(Resources.StrDiagnosticsPrimitiveResponseNegative, Resources.NegativeResponse);

            this.ImageList.Images.Add(Resources.StrDiagnosticsService, Resources.DiagnosticsService);
            this.ImageList.Images.Add(Resources.StrDiagnosticsClass, Resources.DiagnosticsClass);

            this.ImageList.Images.Add(Resources.StrDiagnosticsTargetQualifier, Resources.CANdela);
            this.ImageList.Images.Add(Resources.StrDiagnosticsDtc, Resources.DiagnosticsDTC);

            // The environment data key reuses the DiagnosticsDTC bitmap from the DTC key, so both
            // kinds show the same picture.
            this.ImageList.Images.Add(Resources.StrDiagnosticsEnvData, Resources.DiagnosticsDTC);

            this.ImageList.Images.Add(Resources.StrDiagnosticsEnvDataFilter, Resources.FilterDTC);

            // Waveform glyphs for the curve, its namespace and its namespace filter.
            this.ImageList.Images.Add(Resources.StrWaveform, Resources.Curve);
            this.ImageList.Images.Add(Resources.StrWaveformNamespace, Resources.NameSpaceCurve);
            this.ImageList.Images.Add(Resources.StrWaveformNamespaceFilter, Resources.FilterNameSpaceCurve);

            // Each parameter kind (scalar, list, struct and struct list, each also in a Multi
            // form) gets nine composites here: its base glyph with a signal, environment variable,
            // system variable, network, node, message, PDU, FlexRay frame or FlexRay PDU overlay.
            // Eight bases times nine overlays gives 72 new bitmaps, each one built by
            // CombineImages.
            this.ImageList.Images.Add(Resources.StrParamScalarSignal, CombineImages(Resources.CharParBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarEnvVar, CombineImages(Resources.CharParBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarSysVar, CombineImages(Resources.CharParBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarNetwork, CombineImages(Resources.CharParBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarNode, CombineImages(Resources.CharParBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMessage, CombineImages(Resources.CharParBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarPDU, CombineImages(Resources.CharParBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarFlexRayFrame, CombineImages(Resources.CharParBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarFlexRayPDU, CombineImages(Resources.CharParBase, Resources.FlexRayPDUOverlay));

            // Multi scalar composites use the CharParCtrlVarBase glyph with the same nine
            // overlays, in the same order as the plain scalar block.
            this.ImageList.Images.Add(Resources.StrParamScalarMultiSignal, CombineImages(Resources.CharParCtrlVarBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiEnvVar, CombineImages(Resources.CharParCtrlVarBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiSysVar, CombineImages(Resources.CharParCtrlVarBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiNetwork, CombineImages(Resources.CharParCtrlVarBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiNode, CombineImages(Resources.CharParCtrlVarBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiMessage, CombineImages(Resources.CharParCtrlVarBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiPDU, CombineImages(Resources.CharParCtrlVarBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiFlexRayFrame, CombineImages(Resources.CharParCtrlVarBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamScalarMultiFlexRayPDU, CombineImages(Resources.CharParCtrlVarBase, Resources.FlexRayPDUOverlay));

            this.ImageList.Images.Add(Resources.StrParamListSignal, CombineImages(Resources.CharParListBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamListEnvVar, CombineImages(Resources.CharParListBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamListSysVar, CombineImages(Resources.CharParListBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamListNetwork, CombineImages(Resources.CharParListBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamListNode, CombineImages(Resources.CharParListBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMessage, CombineImages(Resources.CharParListBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamListPDU, CombineImages(Resources.CharParListBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamListFlexRayFrame, CombineImages(Resources.CharParListBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamListFlexRayPDU, CombineImages(Resources.CharParListBase, Resources.FlexRayPDUOverlay));

            this.ImageList.Images.Add(Resources.StrParamListMultiSignal, CombineImages(Resources.CharParListCtrlVarBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiEnvVar, CombineImages(Resources.CharParListCtrlVarBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiSysVar, CombineImages(Resources.CharParListCtrlVarBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiNetwork, CombineImages(Resources.CharParListCtrlVarBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiNode, CombineImages(Resources.CharParListCtrlVarBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiMessage, CombineImages(Resources.CharParListCtrlVarBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiPDU, CombineImages(Resources.CharParListCtrlVarBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiFlexRayFrame, CombineImages(Resources.CharParListCtrlVarBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamListMultiFlexRayPDU, CombineImages(Resources.CharParListCtrlVarBase, Resources.FlexRayPDUOverlay));

            this.ImageList.Images.Add(Resources.StrParamStructSignal, CombineImages(Resources.CharParSetBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructEnvVar, CombineImages(Resources.CharParSetBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructSysVar, CombineImages(Resources.CharParSetBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructNetwork, CombineImages(Resources.CharParSetBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructNode, CombineImages(Resources.CharParSetBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMessage, CombineImages(Resources.CharParSetBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructPDU, CombineImages(Resources.CharParSetBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructFlexRayFrame, CombineImages(Resources.CharParSetBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructFlexRayPDU, CombineImages(Resources.CharParSetBase, Resources.FlexRayPDUOverlay));

            this.ImageList.Images.Add(Resources.StrParamStructMultiSignal, CombineImages(Resources.CharParSetCtrlVarBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiEnvVar, CombineImages(Resources.CharParSetCtrlVarBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiSysVar, CombineImages(Resources.CharParSetCtrlVarBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiNetwork, CombineImages(Resources.CharParSetCtrlVarBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiNode, CombineImages(Resources.CharParSetCtrlVarBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiMessage, CombineImages(Resources.CharParSetCtrlVarBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiPDU, CombineImages(Resources.CharParSetCtrlVarBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiFlexRayFrame, CombineImages(Resources.CharParSetCtrlVarBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructMultiFlexRayPDU, CombineImages(Resources.CharParSetCtrlVarBase, Resources.FlexRayPDUOverlay));

            this.ImageList.Images.Add(Resources.StrParamStructListSignal, CombineImages(Resources.CharParSetListBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListEnvVar, CombineImages(Resources.CharParSetListBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListSysVar, CombineImages(Resources.CharParSetListBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListNetwork, CombineImages(Resources.CharParSetListBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListNode, CombineImages(Resources.CharParSetListBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMessage, CombineImages(Resources.CharParSetListBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListPDU, CombineImages(Resources.CharParSetListBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListFlexRayFrame, CombineImages(Resources.CharParSetListBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListFlexRayPDU, CombineImages(Resources.CharParSetListBase, Resources.FlexRayPDUOverlay));

            this.ImageList.Images.Add(Resources.StrParamStructListMultiSignal, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.SignalOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiEnvVar, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.EnVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiSysVar, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.SysVarOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiNetwork, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.NetworkOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiNode, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.NodeOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiMessage, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.MessageOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiPDU, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.PDUOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiFlexRayFrame, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.FlexRayFrameOverlay));
            this.ImageList.Images.Add(Resources.StrParamStructListMultiFlexRayPDU, CombineImages(Resources.CharParSetListCtrlVarBase, Resources.FlexRayPDUOverlay));

            // Function bus communication object glyphs: the object itself, then one glyph each for
            // field, function, PDU, service and signal members.
            this.ImageList.Images.Add(Resources.StrFunctionBusCO, Resources.CO);
            this.ImageList.Images.Add(Resources.StrFunctionBusCOField, Resources.COField);
            this.ImageList.Images.Add(Resources.StrFunctionBusCOFunction, Resources.COFunction);
            this.ImageList.Images.Add(Resources.StrFunctionBusCOPDU, Resources.COPDU);
            this.ImageList.Images.Add(Resources.StrFunctionBusCOService, Resources.COService);
            this.ImageList.Images.Add(Resources.StrFunctionBusCOSignal, Resources.COSignal);

            // Functional endpoint glyphs: the endpoint itself, then its consumer, provider, sender
            // and receiver roles. The port block below uses the same role order.
            this.ImageList.Images.Add(Resources.StrFunctionBusFEP, Resources.EndPointReal);
            this.ImageList.Images.Add(Resources.StrFunctionBusFEPConsumer, Resources.FEPConsumer);
            this.ImageList.Images.Add(Resources.StrFunctionBusFEPProvider, Resources.FEPProvider);
            this.ImageList.Images.Add(Resources.StrFunctionBusFEPSender, Resources.FEPSender);
            this.ImageList.Images.Add(Resources.StrFunctionBusFEPReceiver, Resources.FEPReceiver);

            this.ImageList.Images.Add(Resources.StrFunctionBusPort, Resources.Port);
            this.ImageList.Images.Add(Resources.StrFunctionBusPortConsumer, Resources.PortConsumer);
            this.ImageList.Images.Add(Resources.StrFunctionBusPortProvider, Resources.PortProvider);
            this.ImageList.Images.Add(Resources.StrFunctionBusPortSender, Resources.PortSender);
            this.ImageList.Images.Add(Resources.StrFunctionBusPortReceiver, Resources.PortReceiver);

            // Value entity, namespace and namespace filter glyphs for the function bus.
            this.ImageList.Images.Add(Resources.StrFunctionBusValueEntity, Resources.Parameter);
            this.ImageList.Images.Add(Resources.StrFunctionBusNamespace, Resources.FunctionBusNameSpace);
            this.ImageList.Images.Add(Resources.StrFunctionBusNamespaceFilter, Resources.FilterNameSpaceFunctionBus);
            #endregion

            // Icons supplied by the symbol access are appended without keys, after every keyed
            // image. Their positions in the ImageList therefore depend on how many images are
            // added above, and adding or removing an image above shifts them.
            foreach (Icon icon in ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>().GetAdditionalIcons())
            {
                this.ImageList.Images.Add(icon);
            }

            #region Adding Categories

            // Registers the token categories that the Read methods and ExposePopupListItems use
            // with TokenCategoryManager. Where a kind has both a list item category and an instant
            // filter category, the two are registered as a pair.
            this.TokenCategories.Add(SymbolListItem.SysVarListItemTokenCategory);
            this.TokenCategories.Add(SymbolListItem.SysVarInstantFilterTokenCategory);

            // Namespace list item categories have no instant filter partner of their own.
            // Namespace filter entries go into the matching variable's instant filter category.
            this.TokenCategories.Add(SymbolListItem.SysVarNamespaceListItemTokenCategory);

            this.TokenCategories.Add(SymbolListItem.ParameterListItemTokenCategory);
            this.TokenCategories.Add(SymbolListItem.ParameterInstantFilterTokenCategory);

            this.TokenCategories.Add(SymbolListItem.ParameterNamespaceListItemTokenCategory);

            this.TokenCategories.Add(SymbolListItem.CtrlVarListItemTokenCategory);
            this.TokenCategories.Add(SymbolListItem.CtrlVarInstantFilterTokenCategory);

            this.TokenCategories.Add(SymbolListItem.CtrlVarNamespaceListItemTokenCategory);

            // Waveform list item and instant filter categories. ReadWaveformData clears the filter
            // category and refills it.
            this.TokenCategories.Add(SymbolListItem.WaveformListItemTokenCategory);
            this.TokenCategories.Add(SymbolListItem.WaveformInstantFilterTokenCategory);

            this.TokenCategories.Add(SymbolListItem.WaveformNamespaceListItemTokenCategory);

            // Value table entry filter categories, one each for signals, environment variables and
            // system variables. ReadSysVarData fills the system variable category through
            // AddValueTableEntriesToList.
            this.TokenCategories.Add(SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);

            this.TokenCategories.Add(SymbolListItem.EnvVarValueTableEntryInstantFilterTokenCategory);

            this.TokenCategories.Add(SymbolListItem.SysVarValueTableEntryInstantFilterTokenCategory);

            // Diagnostics environment data categories. ReadCANdelaData clears the filter category
            // and refills it with DTC data entries.
            this.TokenCategories.Add(SymbolListItem.DiagnosticsEnvDataListItemTokenCategory);
            this.TokenCategories.Add(SymbolListItem.DiagnosticsEnvDataInstantFilterTokenCategory);

            // Function bus filter and namespace categories. ExposePopupListItems adds the filter
            // category's entries to the group.
            this.TokenCategories.Add(SymbolListItem.FunctionBusInstantFilterTokenCategory);

            this.TokenCategories.Add(SymbolListItem.FunctionBusNamespaceListItemTokenCategory);

            #endregion

            // Caption of the recently used group that InsertMRUSymbols fills.
            this.MRUItems.GroupCaption = Resources.StrRecentlyUsedSymbols;

            // Closes the suspend bracket opened before the group was added.
            ResumeUpdate();

            // Both readers are given this provider, its program context and the token category
            // manager. ProcessDataSourcesChanged and ReadDataSources make them read, and
            // ExposePopupListItems takes their item lists.
            mCOMdbLibReader = new COMdbLibReader(this, this.ProgramContext, this.TokenCategoryManager);
            mFunctionBusReader = new FunctionBusReader(this, this.ProgramContext, this.TokenCategoryManager);
            #region Instantiating item selection commands

            // Each command pairs a menu caption and image with the SymbolTypes mask that Execute
            // copies into the dialog. The signal command covers Signal and ServiceSignal together.
            // UpdateItemSelectionCommands decides which commands are offered.
            mSignalListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemSignal, Resources.ImgSignal, Vector.SymbolSelection.Controls.SymbolTypes.Signal | Vector.SymbolSelection.Controls.SymbolTypes.ServiceSignal);
            mPDUListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemPDU, Resources.PDU, Vector.SymbolSelection.Controls.SymbolTypes.Pdu);
            mMessageListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemMessage, Resources.ImgMessage, Vector.SymbolSelection.Controls.SymbolTypes.Message);
            mNodeListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemNode, Resources.ImgNode, Vector.SymbolSelection.Controls.SymbolTypes.Node);
            // The Variable command covers system and environment variables at once and is offered
            // only when both are selectable. The next two commands serve the cases where only one
            // of them is.
            mVariableListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemVariable, Resources.ImgSystemVariable, Vector.SymbolSelection.Controls.SymbolTypes.SysVar | Vector.SymbolSelection.Controls.SymbolTypes.EnvVar);
            mEnvVarListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemEnvVar, Resources.ImgEnvironmentVariable, Vector.SymbolSelection.Controls.SymbolTypes.EnvVar);
            mSysVarListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemSysVar, Resources.ImgSystemVariable, Vector.SymbolSelection.Controls.SymbolTypes.SysVar);
            mSysVarNamespaceListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemSysVarNamespace, Resources.NameSpaceSysVariable3, Vector.SymbolSelection.Controls.SymbolTypes.SysVarNamespace);
            mParameterListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemParameter, Resources.CharPar, Vector.SymbolSelection.Controls.SymbolTypes.Parameter);
            mParameterNamespaceListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemParameterNamespace, Resources.NameSpaceCharPar, Vector.SymbolSelection.Controls.SymbolTypes.ParameterNamespace);
            mCtrlVarListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemCtrlVar, Resources.CtrlVar, Vector.SymbolSelection.Controls.SymbolTypes.CtrlVar);
            mCtrlVarNamespaceListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemCtrlVarNamespace, Resources.NameSpaceCtrlVar, Vector.SymbolSelection.Controls.SymbolTypes.CtrlVarNamespace);
            mWaveformListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemWaveform, Resources.Curve, Vector.SymbolSelection.Controls.SymbolTypes.Waveform);
            mWaveformNamespaceListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemWaveformNamespace, Resources.NameSpaceCurve, Vector.SymbolSelection.Controls.SymbolTypes.WaveformNamespace);
            mPhysicalNetworkListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemPhysicalNetwork, Resources.network, Vector.SymbolSelection.Controls.SymbolTypes.PhysicalNetwork);
            // Diagnostics commands. The environment data command shares the DiagnosticsDTC image
            // with the DTC command.
            mDiagnosticsParameterListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsParameter, Resources.DiagnosticsParameter, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsParameter);
            mDiagnosticsPrimitiveListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsPrimitive, Resources.Request, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsPrimitive);
            mDiagnosticsServiceListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsService, Resources.DiagnosticsService, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsService);
            mDiagnosticsClassListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsClass, Resources.DiagnosticsClass, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsClass);
            mDiagnosticsEcuListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsTargetQualifier, Resources.CANdela, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsEcu);
            mDiagnosticsDtcListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsDtc, Resources.DiagnosticsDTC, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsDtc);
            mDiagnosticsEnvDataListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsEnvData, Resources.DiagnosticsDTC, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsEnvData);
            // Function bus commands, one per function bus symbol type, each shown with the same
            // image used for its list items above.
            mFunctionBusCommunicationObjectListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemFunctionBusCO, Resources.CO, Vector.SymbolSelection.Controls.SymbolTypes.FunctionBusCommunicationObject);
            mFunctionBusFunctionalEndPointListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemFunctionBusFEP, Resources.EndPointReal, Vector.SymbolSelection.Controls.SymbolTypes.FunctionBusFunctionalEndPoint);
            mFunctionBusPortListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemFunctionBusPort, Resources.Port, Vector.SymbolSelection.Controls.SymbolTypes.FunctionBusPort);
            mFunctionBusValueEntityListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemFunctionBusVE, Resources.Parameter, Vector.SymbolSelection.Controls.SymbolTypes.FunctionBusValueEntity);
            mFunctionBusNamespaceListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemFunctionBusNamespace, Resources.FunctionBusNameSpace, Vector.SymbolSelection.Controls.SymbolTypes.FunctionBusNamespace);
            // The DTC parameter command uses the DiagnosticsParameter image.
            mDiagnosticsDtcParameterListItemSelectionCommand = new SymbolListItemSelectionCommand(Resources.StrMenuItemDiagnosticsDtcParameter, Resources.DiagnosticsParameter, Vector.SymbolSelection.Controls.SymbolTypes.DiagnosticsDtcParameter);
            #endregion
        }

        /// <summary>
        /// When disposing is set, releases or detaches the symbol access and empties the service
        /// registry. Base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ISymbolAccess symbolAccess;
                // TryGetService lets the access step be skipped when no access is registered.
                if (ServiceRegistry.GetRegistry(this).TryGetService<ISymbolAccess>(out symbolAccess))
                {
                    // An advised access came from outside through ProcessSymbolAccessAdvised, so
                    // only this provider's handler is removed from it. When nothing was advised,
                    // the registered access is still the one RegisterServices created, so it is
                    // disposed instead.
                    if (mIsSymbolAccessAdvised)
                    {
                        symbolAccess.DataSourcesChanged -= new EventHandler<Vector.SymbolAccess.DataSourcesChangedEventArgs>(SymbolAccess_DataSourcesChanged);
                    }
                    else
                    {
                        symbolAccess.Dispose();
                    }
                }

                // Removes every registered service once the access has been detached or disposed.
                ServiceRegistry.GetRegistry(this).Clear();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the caption of the symbol group within the <see cref="PopupListDataProvider"/> generated <see cref="PopupList"/>.
        /// </summary>
        public string SymbolGroupCaption
        {
            get { return mGroup.Text; }
            // Only the caption changes, so the value is written straight to the group without a
            // process event.
            set { mGroup.Text = value; }
        }

        /// <summary>
        /// Gets or sets the types of symbol that can be selected. The types can be combined by using the logical OR operation.
        /// </summary>
        public SymbolTypes SelectableSymbolTypes
        {
            get { return mSelectableSymbolTypes; }
            set
            {
                // Assigning the current value is a no-op and raises no process event.
                if (mSelectableSymbolTypes == value)
                {
                    return;
                }

                // XOR keeps exactly the bits that were switched on or off. For example, going from
                // Signal|SysVar to Signal|Parameter gives SysVar|Parameter: SysVar was turned off
                // and Parameter turned on. Signal did not change, so it is left out.
                SymbolTypes changedTypes = value ^ mSelectableSymbolTypes;

                // The new value is stored before Process runs, because the Read methods,
                // UpdateItemSelectionCommands and ExposePopupListItems read the new set from the
                // field and the property.
                mSelectableSymbolTypes = value;

                // The event is handled at once or queued, depending on whether updates are
                // suspended (see Process).
                Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.SelectableSymbolTypesChanged, changedTypes));
            }
        }

        /// <summary>
        /// Gets the data sources that are used to collect the selectable symbols.
        /// </summary>
        public SymbolListDataSources DataSources
        {
            get { return mDataSources; }
        }

        /// <summary>
        /// Gets the options that allow to restrict the types of selectable symbols.
        /// </summary>
        public SymbolListOptions Options
        {
            get { return mOptions; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Puts a newly created SymbolAccess into the provider's registry as ISymbolAccess. When
        /// the provider has no registry it throws InvalidOperationException, which stops the
        /// constructor.
        /// </summary>
        private static void RegisterServices(IServiceProvider provider)
        {
            var registry = ServiceRegistry.GetRegistry(provider);
            if (registry == null)
            {
                throw new InvalidOperationException("InvalidOperation_ProviderNeedsServiceRegistry");
            }

            var symbolAccess = new Vector.SymbolAccess.SymbolAccess();
            registry.RegisterService<global::Vector.SymbolAccess.ISymbolAccess>(symbolAccess);
        }


        /// <summary>
        /// Advises a <see cref="SymbolSelectionDialog"/> instance that is shown when an item selection command is executed.
        /// </summary>
        /// <param name="dialog">A <see cref="SymbolSelectionDialog"/> instance.</param>
        public void AdviseSymbolSelectionDialog(SymbolSelectionDialog dialog)
        {
            // A null dialog is rejected, so once a dialog has been advised this method cannot set
            // mSymbolSelectionDialog back to null.
            if (dialog == null)
            {
                throw new ArgumentNullException("dialog");
            }

            mSymbolSelectionDialog = dialog;
        }

        /// <summary>
        /// Decides item identity with type-specific rules. In each branch, the same selection item
        /// instance on both sides (including both null) counts as equal, and exactly one null
        /// counts as different. GMLAN frame and service parameter items are tested before the
        /// general SymbolListItem branch, so if they derive from SymbolListItem their own rules
        /// apply first. Pairs of mixed types fall through to the later branches and finally to the
        /// base comparison.
        /// </summary>
        public override bool Equals(PopupListItem lhs, PopupListItem rhs)
        {
            if (lhs is GMLANFrameListItem && rhs is GMLANFrameListItem)
            {
                GMLANFrameListItem lhsItem = (GMLANFrameListItem)lhs;
                GMLANFrameListItem rhsItem = (GMLANFrameListItem)rhs;

                if (ReferenceEquals(lhsItem.SymbolSelectionItem, rhsItem.SymbolSelectionItem))
                {
                    return true;
                }

                if (ReferenceEquals(lhsItem.SymbolSelectionItem, null))
                {
                    return false;
                }
                if (ReferenceEquals(rhsItem.SymbolSelectionItem, null))
                {
                    return false;
                }

                // GMLAN frames are compared by the list items' own FullName, ignoring case, not by
                // SymbolSelectionItem.Equals.
                return string.Equals(lhsItem.FullName, rhsItem.FullName, StringComparison.OrdinalIgnoreCase);
            }

            if (lhs is ServiceParameterListItem && rhs is ServiceParameterListItem)
            {
                ServiceParameterListItem lhsItem = (ServiceParameterListItem)lhs;
                ServiceParameterListItem rhsItem = (ServiceParameterListItem)rhs;

                if (ReferenceEquals(lhsItem.SymbolSelectionItem, rhsItem.SymbolSelectionItem))
                {
                    return true;
                }

                if (ReferenceEquals(lhsItem.SymbolSelectionItem, null))
                {
                    return false;
                }
                if (ReferenceEquals(rhsItem.SymbolSelectionItem, null))
                {
                    return false;
                }

                // Service parameters match when their IDs are equal, their EnvVarName values agree
                // ignoring case, and their full names agree after every bracketed run of digits
                // becomes [0]. For example, Svc.Par[3] and svc.par[12] both become Svc.Par[0]
                // ignoring case and match. A bracket without digits, such as [i], is left as it
                // is. If this test fails, SymbolSelectionItem.Equals still decides.
                if (lhsItem.SymbolSelectionItem.ID == rhsItem.SymbolSelectionItem.ID &&
                    string.Equals(lhsItem.SymbolSelectionItem.EnvVarName, rhsItem.SymbolSelectionItem.EnvVarName, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(Regex.Replace(lhsItem.SymbolSelectionItem.FullName, @"\[\d+\]", "[0]"),
                                  Regex.Replace(rhsItem.SymbolSelectionItem.FullName, @"\[\d+\]", "[0]"), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                return lhsItem.SymbolSelectionItem.Equals(rhsItem.SymbolSelectionItem);
            }

            if (lhs is SymbolListItem && rhs is SymbolListItem)
            {
                SymbolListItem lhsItem = (SymbolListItem)lhs;
                SymbolListItem rhsItem = (SymbolListItem)rhs;

                if (ReferenceEquals(lhsItem.SymbolSelectionItem, rhsItem.SymbolSelectionItem))
                {
                    return true;
                }

                if (ReferenceEquals(lhsItem.SymbolSelectionItem, null))
                {
                    return false;
                }
                if (ReferenceEquals(rhsItem.SymbolSelectionItem, null))
                {
                    return false;
                }

                // Every other pair of symbol list items defers to the selection items' own Equals.
                return lhsItem.SymbolSelectionItem.Equals(rhsItem.SymbolSelectionItem);
            }

            return base.Equals(lhs, rhs);
        }

        /// <summary>
        /// Orders two SysVarArrayListItem entries with the same BaseText (ignoring case) by their
        /// numeric Index, so index 2 sorts before index 10. Every other pair, including array items
        /// with different base texts, uses the base comparison with the typed text.
        /// </summary>
        public override int CompareItems(PopupListItem lhs, PopupListItem rhs, string text)
        {
            if (lhs is SysVarArrayListItem && rhs is SysVarArrayListItem)
            {
                SysVarArrayListItem lhsItem = (SysVarArrayListItem)lhs;
                SysVarArrayListItem rhsItem = (SysVarArrayListItem)rhs;

                if (string.Equals(lhsItem.BaseText, rhsItem.BaseText, StringComparison.OrdinalIgnoreCase))
                {
                    return lhsItem.Index.CompareTo(rhsItem.Index);
                }
            }

            return base.CompareItems(lhs, rhs, text);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// The single entry point for process events from the properties, the data sources, the
        /// options and the symbol access. A null event is ignored. While updates are suspended the
        /// event is queued for PerformUpdate. Otherwise it is handled at once and the group is
        /// rebuilt immediately.
        /// </summary>
        internal void Process(SymbolListProcessEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (this.IsUpdateSuspended)
            {
                mProcessEventArgsQueue.Enqueue(e);
            }
            else
            {
                ProcessCore(e);
                // The direct path rebuilds the group after each event. The queued path in
                // PerformUpdate rebuilds it once, after all queued events have been handled.
                ExposePopupListItems();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Dispatches one event by its flag inside a suspend bracket without rebuilding the group,
        /// so callers run ExposePopupListItems afterwards. Param holds DataSourceOptions for
        /// OptionsChanged, SymbolTypes for SelectableSymbolTypesChanged, the advised object for
        /// DataSourceAdvised and a DataSourceType for the other flags. A flag not listed in the
        /// switch does nothing.
        /// </summary>
        private void ProcessCore(SymbolListProcessEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            this.SuspendUpdate();

            switch (e.Flag)
            {
                case SymbolListProcessFlag.OptionsChanged:
                    {
                        // Options changes only re-read sources. They never close or reopen
                        // databases.
                        ProcessOptionsChanged(e.Param, false);
                        break;
                    }
                case SymbolListProcessFlag.DataSourcesChanged:
                    {
                        ProcessDataSourcesChanged(e.Param, false);
                        break;
                    }
                case SymbolListProcessFlag.SelectableSymbolTypesChanged:
                    {
                        ProcessSelectableSymbolTypeChanged(e.Param);
                        break;
                    }
                case SymbolListProcessFlag.RefreshDatabases:
                    {
                        // RefreshDatabases forces every source to be reopened and re-read,
                        // whatever Param holds. RefreshDatabase, DataSourcesChanged and
                        // SymbolAccessChanged touch only the one source that Param names.
                        ProcessDataSourcesChanged(e.Param, true);
                        break;
                    }
                case SymbolListProcessFlag.RefreshDatabase:
                    {
                        ProcessDataSourcesChanged(e.Param, false);
                        break;
                    }
                case SymbolListProcessFlag.DataSourceAdvised:
                    {
                        ProcessDataSourceAdvised(e.Param);
                        break;
                    }
                case SymbolListProcessFlag.SymbolAccessChanged:
                    {
                        ProcessDataSourcesChanged(e.Param, false);
                        break;
                    }
            }

            this.ResumeUpdate();
        }

        private void ProcessOptionsChanged(object param, bool force)
        {
            this.ReadDataSources(param, force);
        }

        /// <summary>
        /// Accepts an advised object that may be a symbol access, a function bus library, or both.
        /// The two checks are independent, so both handlers can run for one object. A null object
        /// throws.
        /// </summary>
        private void ProcessDataSourceAdvised(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (item is ISymbolAccess)
            {
                ProcessSymbolAccessAdvised((ISymbolAccess)item);
            }

            // The function bus library is recognised by reflection: the full names of the
            // interfaces its runtime type implements are compared with a fixed interface name,
            // with no cast involved.
            if (item.GetType().GetInterfaces().Any(t => t.FullName.Equals("Vector.CANoe.FunctionBus.IFunctionBusLibrary")))
            {
                ProcessFunctionBusLibraryAdvised(item);
            }
        }

        /// <summary>
        /// Swaps the registered access for one supplied from outside. A null access throws
        /// ArgumentException.
        /// </summary>
        private void ProcessSymbolAccessAdvised(ISymbolAccess symbolAccess)
        {
            if (symbolAccess == null)
            {
                throw new ArgumentException("Argument_InvalidObjectType");
            }

            IServiceRegistry registry = ServiceRegistry.GetRegistry(this);
            // The outgoing access is detached if it was itself advised, so it is not disposed
            // here. If it is still the instance RegisterServices created, it is disposed.
            if (mIsSymbolAccessAdvised)
            {
                registry.GetService<ISymbolAccess>().DataSourcesChanged -= new EventHandler<Vector.SymbolAccess.DataSourcesChangedEventArgs>(SymbolAccess_DataSourcesChanged);
            }
            else
            {
                registry.GetService<ISymbolAccess>().Dispose();
            }
            registry.UnregisterService<ISymbolAccess>();
            registry.RegisterService<ISymbolAccess>(symbolAccess);
            // Subscribes the new access, so the source changes it reports come back through
            // Process.
            registry.GetService<ISymbolAccess>().DataSourcesChanged += new EventHandler<Vector.SymbolAccess.DataSourcesChangedEventArgs>(SymbolAccess_DataSourcesChanged);
            // The flag makes ProcessDataSourcesChanged stop closing and reopening databases on
            // this access, and makes Dispose detach the access rather than dispose it.
            mIsSymbolAccessAdvised = true;
        }

        /// <summary>
        /// Runs on the access's DataSourcesChanged event and goes through Process, so a change that
        /// arrives while updates are suspended is queued. The cast keeps the numeric value, so the
        /// access's enum values must line up with DataSourceType for the right block of
        /// ProcessDataSourcesChanged to run.
        /// </summary>
        private void SymbolAccess_DataSourcesChanged(object sender, Vector.SymbolAccess.DataSourcesChangedEventArgs e)
        {
            // The access names the kind of source that changed; only that source is read again.
            Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.SymbolAccessChanged, (DataSourceType)e.DataSourceType));
        }

        /// <summary>
        /// Hands an advised function bus library to the access's function bus configurator and then
        /// re-reads only the function bus symbols. A null library or a missing access leaves
        /// everything unchanged.
        /// </summary>
        private void ProcessFunctionBusLibraryAdvised(object functionBusLibrary)
        {
            if (functionBusLibrary == null)
            {
                return;
            }

            IServiceRegistry registry = ServiceRegistry.GetRegistry(this);
            ISymbolAccess symbolAccess = registry.GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            symbolAccess.FunctionBusConfigurator.SetFunctionBusLibrary(functionBusLibrary);

            ProcessDataSourcesChanged(DataSourceType.FunctionBusDatabase, false);
        }

        /// <summary>
        /// Brings one source, or every source when force is set, in line with mDataSources and
        /// re-reads its symbols. A null param maps to None, which matches no block, so nothing
        /// happens unless force is set. For example, SysVarDatabase without force runs only the
        /// system variable block, while RefreshDatabases runs all eight blocks in the order below.
        /// </summary>
        private void ProcessDataSourcesChanged(object param, bool force)
        {
            DataSourceType dataSource = DataSourceType.None;
            if (param != null)
            {
                dataSource = (DataSourceType)param;
            }

            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            // When no access was advised and the access is writable, all databases of this kind
            // are closed and only the enabled entries are reopened. A database disabled or removed
            // in mDataSources therefore drops out. The read below runs in every case.
            if (dataSource == DataSourceType.COMdbLibDatabase || force)
            {
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.COMdbLibConfigurator.CloseDatabases();
                    foreach (var db in mDataSources.COMdbLibDatabases.Where(d => d.Enabled))
                    {
                        symbolAccess.COMdbLibConfigurator.OpenDatabase(db.Path, db.Alias, db.NetworkNames);
                    }
                }
                // The reader is given the current selectable types and options on every call, so
                // its items follow the latest settings.
                mCOMdbLibReader.ReadCOMdbLibData(this.SelectableSymbolTypes, this.Options);
            }
            // CANdela databases are reopened with their ECU qualifier, variant qualifier and
            // language before ReadCANdelaData walks them.
            if (dataSource == DataSourceType.CANdelaDatabase || force)
            {
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.CANdelaConfigurator.CloseDatabases();
                    foreach (var db in mDataSources.CANdelaDatabases.Where(d => d.Enabled))
                    {
                        symbolAccess.CANdelaConfigurator.OpenDatabase(db.Path, db.EcuQualifier, db.VariantQualifier, db.Language);
                    }
                }
                ReadCANdelaData();
            }
            if (dataSource == DataSourceType.SysVarDatabase || force)
            {
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.SysVarConfigurator.CloseDatabases();
                    foreach (var db in mDataSources.SysVarDatabases.Where(d => d.Enabled))
                    {
                        symbolAccess.SysVarConfigurator.OpenDatabase(db.Path);
                    }
                }
                ReadSysVarData();
            }
            // Parameter, control variable and waveform databases each have their own close and
            // open pair on ParameterServerConfigurator, so reopening one kind leaves the other two
            // open.
            if (dataSource == DataSourceType.ParameterDatabase || force)
            {
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.ParameterServerConfigurator.CloseParameterDatabases();
                    foreach (var db in mDataSources.ParameterDatabases.Where(d => d.Enabled))
                    {
                        symbolAccess.ParameterServerConfigurator.OpenParameterDatabase(db.Path);
                    }
                }
                ReadParameterData();
            }
            if (dataSource == DataSourceType.CtrlVarDatabase || force)
            {
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.ParameterServerConfigurator.CloseCtrlVarDatabases();
                    foreach (var db in mDataSources.CtrlVarDatabases.Where(d => d.Enabled))
                    {
                        symbolAccess.ParameterServerConfigurator.OpenCtrlVarDatabase(db.Path);
                    }
                }
                ReadCtrlVarData();
            }
            if (dataSource == DataSourceType.WaveformDatabase || force)
            {
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.ParameterServerConfigurator.CloseWaveformDatabases();
                    foreach (var db in mDataSources.WaveformDatabases.Where(d => d.Enabled))
                    {
                        symbolAccess.ParameterServerConfigurator.OpenWaveformDatabase(db.Path);
                    }
                }
                ReadWaveformData();
            }
            if (dataSource == DataSourceType.FunctionBusDatabase || force)
            {
                // Function bus data has no open step. Its library comes from
                // ProcessFunctionBusLibraryAdvised, so only the read runs.
                mFunctionBusReader.ReadFunctionBusData(this.SelectableSymbolTypes, this.Options);
            }
            if (dataSource == DataSourceType.PhysicalNetwork || force)
            {
                // Physical networks are all removed and then added again from the enabled entries.
                // Each network's bus type is translated to the access's own bus type, together
                // with its name and channel number.
                if (!mIsSymbolAccessAdvised && !symbolAccess.IsReadOnly)
                {
                    symbolAccess.PhysicalNetworkConfigurator.RemovePhysicalNetworks();
                    foreach (var pn in mDataSources.PhysicalNetworks.Where(n => n.Enabled))
                    {
                        symbolAccess.PhysicalNetworkConfigurator.AddPhysicalNetwork(pn.Name, 
                                                                                    SymbolAccessUtilities.TranslateBusType(pn.BusType), 
                                                                                    pn.ChannelNumber); 
                    }
                }
                ReadPhysicalNetworkData();
            }
        }

        /// <summary>
        /// Re-reads the sources selected by the DataSourceOptions flags in param, or every source
        /// when force is set, without closing or reopening any database. A null param means None
        /// and reads nothing unless force is set. For example, SysVarDatabase|WaveformDatabase runs
        /// ReadSysVarData and then ReadWaveformData. The order is fixed by the code, not by the
        /// flags.
        /// </summary>
        private void ReadDataSources(object param, bool force)
        {
            DataSourceOptions dataSourceOptions = DataSourceOptions.None;
            if (param != null)
            {
                dataSourceOptions = (DataSourceOptions)param;
            }

            if ((dataSourceOptions & DataSourceOptions.COMdbLibDatabase) == DataSourceOptions.COMdbLibDatabase || force)
            {
                mCOMdbLibReader.ReadCOMdbLibData(this.SelectableSymbolTypes, this.Options);
            }
            if ((dataSourceOptions & DataSourceOptions.CANdelaDatabase) == DataSourceOptions.CANdelaDatabase || force)
            {
                ReadCANdelaData();
            }
            if ((dataSourceOptions & DataSourceOptions.SysVarDatabase) == DataSourceOptions.SysVarDatabase || force)
            {
                ReadSysVarData();
            }
            if ((dataSourceOptions & DataSourceOptions.ParameterDatabase) == DataSourceOptions.ParameterDatabase || force)
            {
                ReadParameterData();
            }
            if ((dataSourceOptions & DataSourceOptions.CtrlVarDatabase) == DataSourceOptions.CtrlVarDatabase || force)
            {
                ReadCtrlVarData();
            }
            if ((dataSourceOptions & DataSourceOptions.WaveformDatabase) == DataSourceOptions.WaveformDatabase || force)
            {
                ReadWaveformData();
            }
            if ((dataSourceOptions & DataSourceOptions.FunctionBusDatabase) == DataSourceOptions.FunctionBusDatabase || force)
            {
                mFunctionBusReader.ReadFunctionBusData(this.SelectableSymbolTypes, this.Options);
            }
            if ((dataSourceOptions & DataSourceOptions.PhysicalNetwork) == DataSourceOptions.PhysicalNetwork || force)
            {
                ReadPhysicalNetworkData();
            }
        }

        /// <summary>
        /// Turns value table entries into list items and adds a filter entry for each. The filter
        /// text is the owner name, two colons, and the item's display text, so an entry Park under
        /// owner Gear gives Gear::Park. Entries for which SymbolListItem.Create returns null get
        /// neither a list item nor a filter entry.
        /// </summary>
        private void AddValueTableEntriesToList(IList<IValueTableEntry> listValueTableEntry, IList<SymbolListItem> listSymbolListItems, string ownerName, 
                                                SymbolListImageIndex index, PopupListTokenCategory category)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listValueTableEntry)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem valueTableEntryListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (valueTableEntryListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(ownerName + "::" + valueTableEntryListItem.DisplayText, index, category);
                    listSymbolListItems.Add(valueTableEntryListItem);
                }
            }
        }

        /// <summary>
        /// Walks DTC parameters depth first. Each item that yields a list item is added, and its
        /// sub-parameters are fetched and walked before the next sibling. For A with children A1
        /// and A2, followed by B, the list receives A, A1, A2, B. Items that yield no list item are
        /// not descended into. Each level's list is disposed after its whole subtree, and an empty
        /// list ends the recursion.
        /// </summary>
        private void AddAllCANdelaDtcParametersWithSubParameters(ISymbolAccess symbolAccess, ICANdelaDTCParameterFilter filter, IList<ICANdelaDTCParameterItem> items)
        {
            if (items.Count == 0)
            {
                return;
            }

            foreach (var item in items)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem dtcParameterListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (dtcParameterListItem != null)
                {
                    mDiagnosticsDtcParameterItems.Add(dtcParameterListItem);

                    AddAllCANdelaDtcParametersWithSubParameters(symbolAccess, filter, symbolAccess.GetCANdelaDTCParameterSymbols(filter, item));
                }
            }
            DisposeSymbolAccessItems(items);
        }

        /// <summary>
        /// Rebuilds all eight diagnostics lists and the environment data filter entries. Under each
        /// ECU it walks two trees: DTC, then environment data and DTC data, plus DTC parameters;
        /// and class, then service, primitive and parameter. A level is fetched only when some type
        /// at or below it is selectable, so with only DiagnosticsEcu selected no DTC or class query
        /// runs.
        /// </summary>
        private void ReadCANdelaData()
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            mDiagnosticsParameterItems.Clear();
            mDiagnosticsPrimitiveItems.Clear();
            mDiagnosticsServiceItems.Clear();
            mDiagnosticsClassItems.Clear();
            mDiagnosticsEcuItems.Clear();
            mDiagnosticsDtcItems.Clear();
            mDiagnosticsDtcDataItems.Clear();
            mDiagnosticsDtcParameterItems.Clear();
            this.TokenCategoryManager.ClearFilterItems(SymbolListItem.DiagnosticsEnvDataInstantFilterTokenCategory);

            // Each filter is created once and reused for every ECU and for every level below it.
            ICANdelaECUFilter ecuFilter = symbolAccess.CreateCANdelaECUFilter();
            IList<ICANdelaECUItem> ecuItems = symbolAccess.GetCANdelaECUSymbols(ecuFilter);
            ICANdelaClassFilter classFilter = symbolAccess.CreateCANdelaClassFilter();
            IList<ICANdelaClassItem> classItems;
            ICANdelaServiceFilter serviceFilter = symbolAccess.CreateCANdelaServiceFilter();
            IList<ICANdelaServiceItem> serviceItems;
            ICANdelaPrimitiveFilter primitiveFilter = symbolAccess.CreateCANdelaPrimitiveFilter();
            IList<ICANdelaPrimitiveItem> primitiveItems;
            ICANdelaParameterFilter parameterFilter = symbolAccess.CreateCANdelaParameterFilter();
            IList<ICANdelaParameterItem> parameterItems;
            ICANdelaDTCFilter dtcFilter = symbolAccess.CreateCANdelaDTCFilter();
            IList<ICANdelaDTCItem> dtcItems;
            ICANdelaEnvDataFilter envDataFilter = symbolAccess.CreateCANdelaEnvDataFilter();
            IList<ICANdelaEnvDataItem> envDataItems;
            ICANdelaDTCDataFilter dtcDataFilter = symbolAccess.CreateCANdelaDTCDataFilter();
            IList<ICANdelaDTCDataItem> dtcDataItems;
            ICANdelaDTCParameterFilter dtcParameterFilter = symbolAccess.CreateCANdelaDTCParameterFilter();

            foreach (var ecuItem in ecuItems)
            {
                // These flags depend only on mSelectableSymbolTypes, which nothing in the loop
                // changes, so they have the same values for every ECU.
                bool isECUSelectable = (this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsEcu) == SymbolTypes.DiagnosticsEcu;
                bool isClassSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsClass) == SymbolTypes.DiagnosticsClass);
                bool isServiceSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsService) == SymbolTypes.DiagnosticsService);
                bool isPrimitiveSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsPrimitive) == SymbolTypes.DiagnosticsPrimitive);
                bool isParameterSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsParameter) == SymbolTypes.DiagnosticsParameter);
                bool isDtcSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsDtc) == SymbolTypes.DiagnosticsDtc);
                bool isEnvDataSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsEnvData) == SymbolTypes.DiagnosticsEnvData);
                bool isDtcParameterSelectable = ((this.mSelectableSymbolTypes & SymbolTypes.DiagnosticsDtcParameter) == SymbolTypes.DiagnosticsDtcParameter);

                if (isECUSelectable)
                {
                    Vector.CANalyzer.SymbolSelectionItem ecuSelectionItem = symbolAccess.Translate(ecuItem);
                    SymbolListItem ecuListItem = SymbolListItem.Create(this, ecuSelectionItem);
                    mDiagnosticsEcuItems.Add(ecuListItem);
                }
                // DTCs are queried when DTCs, environment data or DTC parameters are wanted,
                // because the latter two are fetched from each DTC.
                if (isDtcSelectable || isEnvDataSelectable || isDtcParameterSelectable)
                {
                    dtcItems = symbolAccess.GetCANdelaDTCSymbols(dtcFilter, ecuItem);
                    foreach (var dtcItem in dtcItems)
                    {
                        if (isDtcSelectable)
                        {
                            Vector.CANalyzer.SymbolSelectionItem dtcSelectionItem = symbolAccess.Translate(dtcItem);
                            SymbolListItem dtcListItem = SymbolListItem.Create(this, dtcSelectionItem);
                            mDiagnosticsDtcItems.Add(dtcListItem);
                        }
                        if (isEnvDataSelectable)
                        {
                            // Environment data items are not listed themselves. Only their DTC
                            // data children are, and each child also becomes an environment data
                            // filter entry keyed by its Text.
                            envDataItems = symbolAccess.GetCANdelaEnvDataSymbols(envDataFilter, dtcItem);
                            foreach (var envDataItem in envDataItems)
                            {
                                dtcDataItems = symbolAccess.GetCANdelaDTCDataSymbols(dtcDataFilter, envDataItem);
                                foreach (var dtcDataItem in dtcDataItems)
                                {
                                    Vector.CANalyzer.SymbolSelectionItem dtcDataSelectionItem = symbolAccess.Translate(dtcDataItem);
                                    SymbolListItem dtcDataListItem = SymbolListItem.Create(this, dtcDataSelectionItem);
                                    if (dtcDataListItem != null)
                                    {
                                        this.TokenCategoryManager.AddFilterItem(dtcDataListItem.Text, SymbolListImageIndex.DiagnosticsEnvDataFilter,
                                                                                SymbolListItem.DiagnosticsEnvDataInstantFilterTokenCategory);
                                        mDiagnosticsDtcDataItems.Add(dtcDataListItem);
                                    }
                                }
                                DisposeSymbolAccessItems(dtcDataItems);
                            }
                            DisposeSymbolAccessItems(envDataItems);
                        }
                        if (isDtcParameterSelectable)
                        {
                            // The DTC parameter list for each DTC is handed to the recursive walk,
                            // which adds the parameters and disposes the list.
                            AddAllCANdelaDtcParametersWithSubParameters(symbolAccess, dtcParameterFilter, 
                                                                        symbolAccess.GetCANdelaDTCParameters(dtcParameterFilter, dtcItem));
                        }
                    }
                    // The DTC list is disposed only after every DTC's environment data and
                    // parameters have been read from it.
                    DisposeSymbolAccessItems(dtcItems);
                }
                // Classes are queried when any of class, service, primitive or parameter is
                // selectable, because services hang below classes.
                if (isClassSelectable || isServiceSelectable || isPrimitiveSelectable || isParameterSelectable)
                {
                    classItems = symbolAccess.GetCANdelaClassSymbols(classFilter, ecuItem);
                    foreach (var classItem in classItems)
                    {
                        if (isClassSelectable)
                        {
                            Vector.CANalyzer.SymbolSelectionItem classSelectionItem = symbolAccess.Translate(classItem);
                            SymbolListItem classListItem = SymbolListItem.Create(this, classSelectionItem);
                            mDiagnosticsClassItems.Add(classListItem);
                        }
                        if (isServiceSelectable || isPrimitiveSelectable || isParameterSelectable)
                        {
                            serviceItems = symbolAccess.GetCANdelaServiceSymbols(serviceFilter, classItem);
                            foreach (var serviceItem in serviceItems)
                            {
                                if (isServiceSelectable)
                                {
                                    Vector.CANalyzer.SymbolSelectionItem serviceSelectionItem = symbolAccess.Translate(serviceItem);
                                    SymbolListItem serviceListItem = SymbolListItem.Create(this, serviceSelectionItem);
                                    mDiagnosticsServiceItems.Add(serviceListItem);
                                }
                                if (isPrimitiveSelectable || isParameterSelectable)
                                {
                                    // The primitive type filter is set again from the options
                                    // before each service query, so a change in
                                    // VisibleDiagnosticsPrimitiveTypes applies on the next read.
                                    primitiveFilter.PrimitiveType = SymbolAccessUtilities.TranslateDiagnosticsPrimitiveTypes(this.mOptions.VisibleDiagnosticsPrimitiveTypes);
                                    primitiveItems = symbolAccess.GetCANdelaPrimitiveSymbols(primitiveFilter, serviceItem);
                                    foreach (var primitiveItem in primitiveItems)
                                    {
                                        if (isPrimitiveSelectable)
                                        {
                                            Vector.CANalyzer.SymbolSelectionItem primitiveSelectionItem = symbolAccess.Translate(primitiveItem);
                                            SymbolListItem primitiveListItem = SymbolListItem.Create(this, primitiveSelectionItem);
                                            mDiagnosticsPrimitiveItems.Add(primitiveListItem);
                                        }
                                        if (isParameterSelectable)
                                        {
                                            // Parameters are fetched per primitive. The filter is
                                            // set from the primitive types and the parameter data
                                            // types in the options.
                                            parameterFilter.PrimitiveType = SymbolAccessUtilities.TranslateDiagnosticsPrimitiveTypes(this.mOptions.VisibleDiagnosticsPrimitiveTypes);
                                            parameterFilter.DataType = SymbolAccessUtilities.TranslateDiagnosticsParameterDataTypes(this.mOptions.VisibleDiagnosticsParameterDataTypes);
                                            parameterItems = symbolAccess.GetAllCANdelaParametersRecursive(parameterFilter, primitiveItem);
                                            foreach (var parameterItem in parameterItems)
                                            {
                                                Vector.CANalyzer.SymbolSelectionItem parameterSelectionItem = symbolAccess.Translate(parameterItem);
                                                SymbolListItem parameterListItem = SymbolListItem.Create(this, parameterSelectionItem);
                                                mDiagnosticsParameterItems.Add(parameterListItem);
                                            }
                                            DisposeSymbolAccessItems(parameterItems);
                                        }
                                    }
                                    DisposeSymbolAccessItems(primitiveItems);
                                }
                            }
                            DisposeSymbolAccessItems(serviceItems);
                        }
                    }
                    DisposeSymbolAccessItems(classItems);
                }
            }

            // The ECU list is disposed last, after every subtree below it has been read and
            // disposed.
            DisposeSymbolAccessItems(ecuItems);
        }

        /// <summary>
        /// Rebuilds the system variable, system variable namespace and system variable value table
        /// entry lists. Both filter categories are cleared first, before namespaces are also added
        /// to SysVarInstantFilterTokenCategory, so a re-read leaves no stale entries in either
        /// category.
        /// </summary>
        private void ReadSysVarData()
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            mSysVarItems.Clear();
            mSysVarNamespaceItems.Clear();
            mSysVarValueTableEntryItems.Clear();
            this.TokenCategoryManager.ClearFilterItems(SymbolListItem.SysVarInstantFilterTokenCategory);
            this.TokenCategoryManager.ClearFilterItems(SymbolListItem.SysVarValueTableEntryInstantFilterTokenCategory);

            ISysVarFilter sysVarFilter = null;

            bool isSysVarSelectable = (mSelectableSymbolTypes & SymbolTypes.SysVar) == SymbolTypes.SysVar;
            // Value table entries need two conditions: ValueTableEntry must be selectable, and the
            // options' VisibleValueTableSymbolTypes must include SysVar.
            bool isSysVarValueTableEntrySelectable = ((mSelectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry) &&
                                                     ((mOptions.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.SysVar) == ValueTableSymbolTypes.SysVar);

            if (isSysVarSelectable || isSysVarValueTableEntrySelectable)
            {
                // One filtered query serves both the list items and the value table entries. The
                // filter is set from the options' data types, AnlyzLocalMode values, access types
                // and ShowSysVarLatestForValueSequences.
                sysVarFilter = symbolAccess.CreateSysVarFilter();
                sysVarFilter.DataType = SymbolAccessUtilities.TranslateSysVarDataTypes(mOptions.VisibleSysVarDataTypes);
                sysVarFilter.AnlyzLocalMode = SymbolAccessUtilities.TranslateSysVarAnlyzLocalModes(mOptions.VisibleSysVarAnlyzLocalModes);
                sysVarFilter.AccessType = SymbolAccessUtilities.TranslateSysVarAccessTypes(mOptions.VisibleSysVarAccessTypes);
                sysVarFilter.InsertLatestForValueSequences = mOptions.ShowSysVarLatestForValueSequences;
                IList<ISysVarItem> listSysVar = symbolAccess.GetAllSysVarSymbols(sysVarFilter, null);
                if (isSysVarSelectable)
                {
                    AddSysVarItems(listSysVar, sysVarFilter);
                }

                if (isSysVarValueTableEntrySelectable)
                {
                    foreach (ISysVarItem sysVarItem in listSysVar)
                    {
                        // Each variable's entries use the variable's Name as the owner, so their
                        // filter text reads Name::entry.
                        AddValueTableEntriesToList(sysVarItem.ValueTableAccess.ValueTableEntries, mSysVarValueTableEntryItems, sysVarItem.Name, SymbolListImageIndex.SysVarFilter, SymbolListItem.SysVarValueTableEntryInstantFilterTokenCategory);
                    }
                }
                // The shared list is disposed once, after both uses.
                DisposeSymbolAccessItems(listSysVar);
            }

            {
                // Namespaces do not depend on the variable branch. They use their own filter,
                // which is created and disposed here.
                bool isSysVarNamespaceSelectable = (mSelectableSymbolTypes & SymbolTypes.SysVarNamespace) == SymbolTypes.SysVarNamespace;
                if (isSysVarNamespaceSelectable)
                {
                    ISysVarNamespaceFilter sysVarNamespaceFilter = symbolAccess.CreateSysVarNamespaceFilter();
                    IList<ISysVarNamespaceItem> listSysVarNamespace = symbolAccess.GetAllSysVarNamespaceSymbols(sysVarNamespaceFilter, null);
                    AddSysVarNamespaceItems(listSysVarNamespace, sysVarNamespaceFilter);

                    if (sysVarNamespaceFilter != null)
                    {
                        sysVarNamespaceFilter.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Adds list items for top-level system variables. Only entries whose Index is -1 are taken
        /// directly. When such a variable is an array, its elements from SysVarItems follow it in
        /// the list, carry the parent's CustomIconIndex and get no filter entry of their own. An
        /// empty list returns early.
        /// </summary>
        private void AddSysVarItems(IList<ISysVarItem> listSysVar, ISysVarFilter filterSysVar)
        {
            if (listSysVar.Count == 0)
            {
                return;
            }

            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (ISysVarItem item in listSysVar)
            {
                if (item.Index == -1)
                {
                    Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                    SymbolListItem sysVarListItem = SymbolListItem.Create(this, symbolSelectionItem, item.CustomIconIndex);
                    if (sysVarListItem != null)
                    {
                        // Only top-level variables get an instant filter entry, shown with the
                        // SysVarNamespaceFilter image.
                        this.TokenCategoryManager.AddFilterItem(sysVarListItem.Text, SymbolListImageIndex.SysVarNamespaceFilter, SymbolListItem.SysVarInstantFilterTokenCategory);
                        mSysVarItems.Add(sysVarListItem);

                        if (SymbolListUtilities.IsSysVarArray(symbolSelectionItem))
                        {
                            foreach (ISysVarItem subItem in item.SysVarItems)
                            {
                                symbolSelectionItem = symbolAccess.Translate(subItem);
                                sysVarListItem = SymbolListItem.Create(this, symbolSelectionItem, item.CustomIconIndex);
                                mSysVarItems.Add(sysVarListItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds namespace items and their filter entries to the same
        /// SysVarInstantFilterTokenCategory as the variables, so the instant filter covers both.
        /// Afterwards it disposes the namespace list.
        /// </summary>
        private void AddSysVarNamespaceItems(IList<ISysVarNamespaceItem> listSysVarNamespace, ISysVarNamespaceFilter filterSysVarNamespace)
        {
            if (listSysVarNamespace.Count == 0)
            {
                return;
            }

            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (ISysVarNamespaceItem item in listSysVarNamespace)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem sysVarNamespaceListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (sysVarNamespaceListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(sysVarNamespaceListItem.Text, SymbolListImageIndex.SysVarNamespaceFilter, SymbolListItem.SysVarInstantFilterTokenCategory);
                    mSysVarNamespaceItems.Add(sysVarNamespaceListItem);
                }
            }

            DisposeSymbolAccessItems(listSysVarNamespace);
        }

        /// <summary>
        /// Rebuilds the parameter and parameter namespace lists. The shared
        /// ParameterInstantFilterTokenCategory is cleared once, before either branch runs. Each
        /// filter lives in a using block and is disposed after its Add method has already disposed
        /// the item list.
        /// </summary>
        private void ReadParameterData()
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            mParameterItems.Clear();
            mParameterNamespaceItems.Clear();
            this.TokenCategoryManager.ClearFilterItems(SymbolListItem.ParameterInstantFilterTokenCategory);
            if ((mSelectableSymbolTypes & SymbolTypes.Parameter) == SymbolTypes.Parameter)
            {
                using (IParameterCommonFilter filter = symbolAccess.CreateParameterCommonFilter())
                {
                    // Only parameters whose data type and item type are visible in the options are
                    // fetched.
                    filter.DataType = SymbolAccessUtilities.TranslateParameterDataTypes(mOptions.VisibleParameterDataTypes);
                    filter.ItemType = SymbolAccessUtilities.TranslateParameterItemTypes(mOptions.VisibleParameterItemTypes);
                    IList<ISymbolItem> listParams = symbolAccess.GetAllParameterCommonSymbols(filter, null);
                    AddParameterItems(listParams, filter);
                }
            }
            if ((mSelectableSymbolTypes & SymbolTypes.ParameterNamespace) == SymbolTypes.ParameterNamespace)
            {
                using (IParameterNamespaceFilter filter = symbolAccess.CreateParameterNamespaceFilter())
                {
                    IList<IParameterNamespaceItem> listParameterNamespace = symbolAccess.GetAllParameterNamespaceSymbols(filter, null);
                    AddParameterNamespaceItems(listParameterNamespace, filter);
                }
            }
        }

        /// <summary>
        /// Creates a list item and a filter entry for each parameter, skipping items that yield no
        /// list item, and then disposes the raw items.
        /// </summary>
        private void AddParameterItems(IList<ISymbolItem> listParams, IParameterCommonFilter filterParams)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listParams)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem paramListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (paramListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(paramListItem.Text, SymbolListImageIndex.ParameterNamespaceFilter, SymbolListItem.ParameterInstantFilterTokenCategory);
                    mParameterItems.Add(paramListItem);
                }
            }
            DisposeSymbolAccessItems(listParams);
        }

        /// <summary>
        /// Parameter namespaces share the parameter filter category and the
        /// ParameterNamespaceFilter image with the parameters themselves.
        /// </summary>
        private void AddParameterNamespaceItems(IList<IParameterNamespaceItem> listParameterNamespace, IParameterNamespaceFilter filterParameterNamespace)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listParameterNamespace)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem paramNamespaceListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (paramNamespaceListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(paramNamespaceListItem.Text, SymbolListImageIndex.ParameterNamespaceFilter, SymbolListItem.ParameterInstantFilterTokenCategory);
                    mParameterNamespaceItems.Add(paramNamespaceListItem);
                }
            }
            DisposeSymbolAccessItems(listParameterNamespace);
        }

        /// <summary>
        /// Rebuilds the control variable and control variable namespace lists. The shared
        /// CtrlVarInstantFilterTokenCategory is cleared once before both branches.
        /// </summary>
        private void ReadCtrlVarData()
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            mCtrlVarItems.Clear();
            mCtrlVarNamespaceItems.Clear();
            this.TokenCategoryManager.ClearFilterItems(SymbolListItem.CtrlVarInstantFilterTokenCategory);
            if ((mSelectableSymbolTypes & SymbolTypes.CtrlVar) == SymbolTypes.CtrlVar)
            {
                using (IControlVariableFilter filter = symbolAccess.CreateControlVariableFilter())
                {
                    // Only control variables whose data type is visible in the options are
                    // fetched.
                    filter.DataType = SymbolAccessUtilities.TranslateCtrlVarDataTypes(mOptions.VisibleCtrlVarDataTypes);
                    IList<IControlVariableItem> listCtrlVar = symbolAccess.GetAllControlVariableSymbols(filter, null);
                    AddCtrlVarItems(listCtrlVar, filter);
                }
            }
            if ((mSelectableSymbolTypes & SymbolTypes.CtrlVarNamespace) == SymbolTypes.CtrlVarNamespace)
            {
                using (IControlVariableNamespaceFilter filter = symbolAccess.CreateControlVariableNamespaceFilter())
                {
                    IList<IControlVariableNamespaceItem> listCtrlVarNamespace = symbolAccess.GetAllControlVariableNamespaceSymbols(filter, null);
                    AddCtrlVarNamespaceItems(listCtrlVarNamespace, filter);
                }
            }
        }

        /// <summary>
        /// Creates a list item and a filter entry for each control variable, skipping items that
        /// yield no list item, and then disposes the raw items.
        /// </summary>
        private void AddCtrlVarItems(IList<IControlVariableItem> listCtrlVar, IControlVariableFilter filterCtrlVar)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listCtrlVar)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem ctrlVarListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (ctrlVarListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(ctrlVarListItem.Text, SymbolListImageIndex.CtrlVarNamespaceFilter, SymbolListItem.CtrlVarInstantFilterTokenCategory);
                    mCtrlVarItems.Add(ctrlVarListItem);
                }
            }
            DisposeSymbolAccessItems(listCtrlVar);
        }

        /// <summary>
        /// Control variable namespaces share the control variable filter category and image, so the
        /// instant filter matches both kinds.
        /// </summary>
        private void AddCtrlVarNamespaceItems(IList<IControlVariableNamespaceItem> listCtrlVarNamespace, IControlVariableNamespaceFilter filterCtrlVarNamespace)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listCtrlVarNamespace)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem ctrlVarNamespaceListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (ctrlVarNamespaceListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(ctrlVarNamespaceListItem.Text, SymbolListImageIndex.CtrlVarNamespaceFilter, SymbolListItem.CtrlVarInstantFilterTokenCategory);
                    mCtrlVarNamespaceItems.Add(ctrlVarNamespaceListItem);
                }
            }
            DisposeSymbolAccessItems(listCtrlVarNamespace);
        }

        /// <summary>
        /// Rebuilds the waveform and waveform namespace lists, clearing their shared filter
        /// category once beforehand.
        /// </summary>
        private void ReadWaveformData()
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            mWaveformItems.Clear();
            mWaveformNamespaceItems.Clear();
            this.TokenCategoryManager.ClearFilterItems(SymbolListItem.WaveformInstantFilterTokenCategory);
            if ((mSelectableSymbolTypes & SymbolTypes.Waveform) == SymbolTypes.Waveform)
            {
                using (IWaveformFilter filter = symbolAccess.CreateWaveformFilter())
                {
                    // Only waveforms whose curve type is visible in the options are fetched.
                    filter.CurveType = SymbolAccessUtilities.TranslateWaveformCurveTypes(mOptions.VisibleWaveformCurveTypes);
                    IList<IWaveformItem> listWaveform = symbolAccess.GetAllWaveformSymbols(filter, null);
                    AddWaveformItems(listWaveform, filter);
                }
            }
            if ((mSelectableSymbolTypes & SymbolTypes.WaveformNamespace) == SymbolTypes.WaveformNamespace)
            {
                using (IWaveformNamespaceFilter filter = symbolAccess.CreateWaveformNamespaceFilter())
                {
                    IList<IWaveformNamespaceItem> listWaveformNamespace = symbolAccess.GetAllWaveformNamespaceSymbols(filter, null);
                    AddWaveformNamespaceItems(listWaveformNamespace, filter);
                }
            }
        }

        /// <summary>
        /// Creates a list item and a filter entry for each waveform, skipping items that yield no
        /// list item, and then disposes the raw items.
        /// </summary>
        private void AddWaveformItems(IList<IWaveformItem> listWaveform, IWaveformFilter filterWaveform)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listWaveform)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem waveformListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (waveformListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(waveformListItem.Text, SymbolListImageIndex.WaveformNamespaceFilter, SymbolListItem.WaveformInstantFilterTokenCategory);
                    mWaveformItems.Add(waveformListItem);
                }
            }
            DisposeSymbolAccessItems(listWaveform);
        }

        /// <summary>
        /// Waveform namespaces go into the same filter category as waveforms, with the
        /// WaveformNamespaceFilter image.
        /// </summary>
        private void AddWaveformNamespaceItems(IList<IWaveformNamespaceItem> listWaveformNamespace, IWaveformNamespaceFilter filterWaveformNamespace)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in listWaveformNamespace)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem waveformNamespaceListItem = SymbolListItem.Create(this, symbolSelectionItem);
                if (waveformNamespaceListItem != null)
                {
                    this.TokenCategoryManager.AddFilterItem(waveformNamespaceListItem.Text, SymbolListImageIndex.WaveformNamespaceFilter, SymbolListItem.WaveformInstantFilterTokenCategory);
                    mWaveformNamespaceItems.Add(waveformNamespaceListItem);
                }
            }
            DisposeSymbolAccessItems(listWaveformNamespace);
        }

        /// <summary>
        /// Rebuilds only the physical network list. No instant filter category is involved.
        /// Networks are fetched by the bus types visible in the options.
        /// </summary>
        private void ReadPhysicalNetworkData()
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            mPhysicalNetworkItems.Clear();
            if ((mSelectableSymbolTypes & SymbolTypes.PhysicalNetwork) == SymbolTypes.PhysicalNetwork)
            {
                using (IPhysicalNetworkFilter filter = symbolAccess.CreatePhysicalNetworkFilter())
                {
                    filter.BusType = SymbolAccessUtilities.TranslateBusTypes(mOptions.VisibleBusTypes);
                    IList<IPhysicalNetworkItem> listPhysicalNetworks = symbolAccess.GetPhysicalNetworkSymbols(filter);
                    AddPhysicalNetworkItems(listPhysicalNetworks);
                }
            }
        }

        /// <summary>
        /// Translates each network into a list item, adds it and then disposes the raw items.
        /// </summary>
        private void AddPhysicalNetworkItems(IList<IPhysicalNetworkItem> items)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
            {
                return;
            }

            foreach (var item in items)
            {
                Vector.CANalyzer.SymbolSelectionItem symbolSelectionItem = symbolAccess.Translate(item);
                SymbolListItem physicalNetworkListItem = SymbolListItem.Create(this, symbolSelectionItem);
                mPhysicalNetworkItems.Add(physicalNetworkListItem);
            }
            DisposeSymbolAccessItems(items);
        }

        /// <summary>
        /// Rebuilds the group from scratch inside a suspend bracket. The group is cleared and then
        /// refilled from the readers, the per-kind lists and the instant filter entries. Only lists
        /// whose symbol type is selectable are added, in the order below.
        /// </summary>
        private void ExposePopupListItems()
        {
            this.SuspendUpdate();

            mGroup.Items.Clear();

            if ((this.SelectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.SignalListItems.ToArray());
            }
            // Message brings in both the frame-or-PDU items and the frame items, and Signal brings
            // in both the signal items and the service parameter items, so one type flag can add
            // two lists.
            if ((this.SelectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.FrameOrPDUItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.FrameItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Pdu) == SymbolTypes.Pdu)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.PDUItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Node) == SymbolTypes.Node)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.NodeItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.ServiceParameterItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.EnvVar) == SymbolTypes.EnvVar)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.EnvVarItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.SysVar) == SymbolTypes.SysVar)
            {
                mGroup.Items.AddRange(mSysVarItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.SysVarNamespace) == SymbolTypes.SysVarNamespace)
            {
                mGroup.Items.AddRange(mSysVarNamespaceItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Parameter) == SymbolTypes.Parameter)
            {
                mGroup.Items.AddRange(mParameterItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.ParameterNamespace) == SymbolTypes.ParameterNamespace)
            {
                mGroup.Items.AddRange(mParameterNamespaceItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.CtrlVar) == SymbolTypes.CtrlVar)
            {
                mGroup.Items.AddRange(mCtrlVarItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.CtrlVarNamespace) == SymbolTypes.CtrlVarNamespace)
            {
                mGroup.Items.AddRange(mCtrlVarNamespaceItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Waveform) == SymbolTypes.Waveform)
            {
                mGroup.Items.AddRange(mWaveformItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.WaveformNamespace) == SymbolTypes.WaveformNamespace)
            {
                mGroup.Items.AddRange(mWaveformNamespaceItems.ToArray());
            }
            // Function bus items come from mFunctionBusReader, one list per function bus symbol
            // type.
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusNamespace) == SymbolTypes.FunctionBusNamespace)
            {
                mGroup.Items.AddRange(mFunctionBusReader.FunctionBusNamespaceItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusCommunicationObject) == SymbolTypes.FunctionBusCommunicationObject)
            {
                mGroup.Items.AddRange(mFunctionBusReader.FunctionBusCommunicationObjectItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusFunctionalEndPoint) == SymbolTypes.FunctionBusFunctionalEndPoint)
            {
                mGroup.Items.AddRange(mFunctionBusReader.FunctionBusFunctionalEndPointItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusPort) == SymbolTypes.FunctionBusPort)
            {
                mGroup.Items.AddRange(mFunctionBusReader.FunctionBusPortItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusValueEntity) == SymbolTypes.FunctionBusValueEntity)
            {
                mGroup.Items.AddRange(mFunctionBusReader.FunctionBusValueEntityItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.PhysicalNetwork) == SymbolTypes.PhysicalNetwork)
            {
                mGroup.Items.AddRange(mPhysicalNetworkItems.ToArray());
            }
            // ValueTableEntry adds entries from the COMdbLib reader and from system variables. The
            // system variable entries already depend on VisibleValueTableSymbolTypes through
            // ReadSysVarData.
            if ((this.SelectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry)
            {
                mGroup.Items.AddRange(mCOMdbLibReader.ValueTableEntryItems.ToArray());
                mGroup.Items.AddRange(mSysVarValueTableEntryItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsParameter) == SymbolTypes.DiagnosticsParameter)
            {
                mGroup.Items.AddRange(mDiagnosticsParameterItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsPrimitive) == SymbolTypes.DiagnosticsPrimitive)
            {
                mGroup.Items.AddRange(mDiagnosticsPrimitiveItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsService) == SymbolTypes.DiagnosticsService)
            {
                mGroup.Items.AddRange(mDiagnosticsServiceItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsClass) == SymbolTypes.DiagnosticsClass)
            {
                mGroup.Items.AddRange(mDiagnosticsClassItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsEcu) == SymbolTypes.DiagnosticsEcu)
            {
                mGroup.Items.AddRange(mDiagnosticsEcuItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsDtc) == SymbolTypes.DiagnosticsDtc)
            {
                mGroup.Items.AddRange(mDiagnosticsDtcItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsEnvData) == SymbolTypes.DiagnosticsEnvData)
            {
                mGroup.Items.AddRange(mDiagnosticsDtcDataItems.ToArray());
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsDtcParameter) == SymbolTypes.DiagnosticsDtcParameter)
            {
                mGroup.Items.AddRange(mDiagnosticsDtcParameterItems.ToArray());
            }

            // Filter entries come straight from TokenCategoryManager and are added whenever their
            // category holds any, whatever SelectableSymbolTypes says. The Read methods in this
            // class fill their categories only for selectable types.
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.SysVarInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.SysVarInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.ParameterInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.ParameterInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.CtrlVarInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.CtrlVarInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.WaveformInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.WaveformInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.FunctionBusInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.FunctionBusInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.EnvVarValueTableEntryInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.EnvVarValueTableEntryInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.SysVarValueTableEntryInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.SysVarValueTableEntryInstantFilterTokenCategory).ToArray());
            }
            if (this.TokenCategoryManager.GetFilterItemCount(SymbolListItem.DiagnosticsEnvDataInstantFilterTokenCategory) > 0)
            {
                mGroup.Items.AddRange(this.TokenCategoryManager.GetFilterItems(SymbolListItem.DiagnosticsEnvDataInstantFilterTokenCategory).ToArray());
            }

            this.ResumeUpdate();
        }

        /// <summary>
        /// Rebuilds ItemSelectionCommands from the selectable types. The commands themselves are
        /// created once in the constructor and are only added or left out here.
        /// </summary>
        private void UpdateItemSelectionCommands()
        {
            this.SuspendUpdate();

            this.ItemSelectionCommands.Clear();

            if ((this.SelectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal)
            {
                this.ItemSelectionCommands.Add(mSignalListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Pdu) == SymbolTypes.Pdu)
            {
                this.ItemSelectionCommands.Add(mPDUListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message)
            {
                this.ItemSelectionCommands.Add(mMessageListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Node) == SymbolTypes.Node)
            {
                this.ItemSelectionCommands.Add(mNodeListItemSelectionCommand);
            }
            // EnvVar and SysVar share one rule. Both selectable gives the combined Variable
            // command; one alone gives its own command; neither gives none. For example, EnvVar
            // alone adds only mEnvVarListItemSelectionCommand.
            if ((this.SelectableSymbolTypes & SymbolTypes.EnvVar) == SymbolTypes.EnvVar && (this.SelectableSymbolTypes & SymbolTypes.SysVar) == SymbolTypes.SysVar)
            {
                this.ItemSelectionCommands.Add(mVariableListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.EnvVar) == SymbolTypes.EnvVar && (this.SelectableSymbolTypes & SymbolTypes.SysVar) == SymbolTypes.None)
            {
                this.ItemSelectionCommands.Add(mEnvVarListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.SysVar) == SymbolTypes.SysVar && (this.SelectableSymbolTypes & SymbolTypes.EnvVar) == SymbolTypes.None)
            {
                this.ItemSelectionCommands.Add(mSysVarListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.SysVarNamespace) == SymbolTypes.SysVarNamespace)
            {
                this.ItemSelectionCommands.Add(mSysVarNamespaceListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Parameter) == SymbolTypes.Parameter)
            {
                this.ItemSelectionCommands.Add(mParameterListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.ParameterNamespace) == SymbolTypes.ParameterNamespace)
            {
                this.ItemSelectionCommands.Add(mParameterNamespaceListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.CtrlVar) == SymbolTypes.CtrlVar)
            {
                this.ItemSelectionCommands.Add(mCtrlVarListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.CtrlVarNamespace) == SymbolTypes.CtrlVarNamespace)
            {
                this.ItemSelectionCommands.Add(mCtrlVarNamespaceListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.Waveform) == SymbolTypes.Waveform)
            {
                this.ItemSelectionCommands.Add(mWaveformListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.WaveformNamespace) == SymbolTypes.WaveformNamespace)
            {
                this.ItemSelectionCommands.Add(mWaveformNamespaceListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.PhysicalNetwork) == SymbolTypes.PhysicalNetwork)
            {
                this.ItemSelectionCommands.Add(mPhysicalNetworkListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsParameter) == SymbolTypes.DiagnosticsParameter)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsParameterListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsPrimitive) == SymbolTypes.DiagnosticsPrimitive)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsPrimitiveListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsService) == SymbolTypes.DiagnosticsService)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsServiceListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsClass) == SymbolTypes.DiagnosticsClass)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsClassListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsEcu) == SymbolTypes.DiagnosticsEcu)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsEcuListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsDtc) == SymbolTypes.DiagnosticsDtc)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsDtcListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsDtcParameter) == SymbolTypes.DiagnosticsDtcParameter)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsDtcParameterListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.DiagnosticsEnvData) == SymbolTypes.DiagnosticsEnvData)
            {
                this.ItemSelectionCommands.Add(mDiagnosticsEnvDataListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusCommunicationObject) == SymbolTypes.FunctionBusCommunicationObject)
            {
                this.ItemSelectionCommands.Add(mFunctionBusCommunicationObjectListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusFunctionalEndPoint) == SymbolTypes.FunctionBusFunctionalEndPoint)
            {
                this.ItemSelectionCommands.Add(mFunctionBusFunctionalEndPointListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusPort) == SymbolTypes.FunctionBusPort)
            {
                this.ItemSelectionCommands.Add(mFunctionBusPortListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusValueEntity) == SymbolTypes.FunctionBusValueEntity)
            {
                this.ItemSelectionCommands.Add(mFunctionBusValueEntityListItemSelectionCommand);
            }
            if ((this.SelectableSymbolTypes & SymbolTypes.FunctionBusNamespace) == SymbolTypes.FunctionBusNamespace)
            {
                this.ItemSelectionCommands.Add(mFunctionBusNamespaceListItemSelectionCommand);
            }

            ResumeUpdate();
        }

        /// <summary>
        /// Disposes each raw symbol access item, and ignores null. The typed lists passed in reach
        /// this parameter through IEnumerable covariance, so their element types are ISymbolItem
        /// types.
        /// </summary>
        private void DisposeSymbolAccessItems(IEnumerable<ISymbolItem> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// Offers commands for the whole new type set, then re-reads only the sources that
        /// TranslateDataSourceOptions maps the changed bits to, without reopening any database. A
        /// null param means no changed types.
        /// </summary>
        private void ProcessSelectableSymbolTypeChanged(object param)
        {
            SymbolTypes changedTypes = SymbolTypes.None;
            if (param != null)
            {
                changedTypes = (SymbolTypes)param;
            }

            this.UpdateItemSelectionCommands();
            this.ReadDataSources(SymbolListUtilities.TranslateDataSourceOptions(changedTypes), false);
        }

        /// <summary>
        /// Handles queued process events in one pass and rebuilds the group once. The queue is
        /// copied and the field cleared first, so any event queued while the loop runs goes into
        /// the emptied field instead of the collection being enumerated. SymbolListItemsChanged is
        /// raised only when something was queued, while base.PerformUpdate runs in every case.
        /// </summary>
        protected override void PerformUpdate()
        {
            if (mProcessEventArgsQueue.Count > 0)
            {
                SymbolListProcessEventArgsQueue queue = new SymbolListProcessEventArgsQueue(mProcessEventArgsQueue);
                mProcessEventArgsQueue.Clear();

                foreach (SymbolListProcessEventArgs e in queue)
                {
                    ProcessCore(e);
                }

                this.ExposePopupListItems();

                this.OnSymbolListItemsChanged(new SymbolListItemsChangedEventArgs());
            }

            base.PerformUpdate();
        }

        /// <summary>
        /// Runs an item selection command by showing the advised dialog. A null command throws. A
        /// command of another type, or no advised dialog, returns null without showing anything.
        /// </summary>
        public override PopupListItem Execute(PopupListItemSelectionCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            SymbolListItemSelectionCommand symbolListItemSelectionCommand = command as SymbolListItemSelectionCommand;
            if (symbolListItemSelectionCommand == null)
            {
                return null;
            }

            SymbolSelectionDialog dialog = mSymbolSelectionDialog;
            if (dialog == null)
            {
                return null;
            }
            
            // The dialog is reconfigured on every run. Its types come from the command and
            // selection is single. The Apply button and the bus statistic, predefined event and
            // predefined signal symbols are hidden, and every visibility option is translated from
            // mOptions.
            dialog.SelectableSymbolTypes = symbolListItemSelectionCommand.SelectableSymbolTypes;
            dialog.ShowApplyButton = false;
            dialog.Options.MultiSelect = false;
            dialog.Options.ShowBusStatisticSignals = false;
            dialog.Options.ShowPredefinedEvents = false;
            dialog.Options.ShowPredefinedSignals = false;
            dialog.Options.ShowSymbolsWithoutTxNode = mOptions.ShowSymbolsWithoutTxNode;
            dialog.Options.VisibleBusTypes = SymbolSelectionUtilities.TranslateBusTypes(mOptions.VisibleBusTypes);
            dialog.Options.VisibleSignalDataTypes = SymbolSelectionUtilities.TranslateSignalDataTypes(mOptions.VisibleSignalDataTypes);
            dialog.Options.VisibleEnvVarDataTypes = SymbolSelectionUtilities.TranslateEnvVarDataTypes(mOptions.VisibleEnvVarDataTypes);
            dialog.Options.VisibleEnvVarAccessTypes = SymbolSelectionUtilities.TranslateEnvVarAccessTypes(mOptions.VisibleEnvVarAccessTypes);
            dialog.Options.VisibleSysVarDataTypes = SymbolSelectionUtilities.TranslateSysVarDataTypes(mOptions.VisibleSysVarDataTypes);
            dialog.Options.VisibleSysVarAccessTypes = SymbolSelectionUtilities.TranslateSysVarAccessTypes(mOptions.VisibleSysVarAccessTypes);
            dialog.Options.VisibleSysVarAnlyzLocalModes = SymbolSelectionUtilities.TranslateSysVarAnlyzLocalModes(mOptions.VisibleSysVarAnlyzLocalModes);
            dialog.Options.VisibleParameterDataTypes = SymbolSelectionUtilities.TranslateParameterDataTypes(mOptions.VisibleParameterDataTypes);
            dialog.Options.VisibleParameterItemTypes = SymbolSelectionUtilities.TranslateParameterItemTypes(mOptions.VisibleParameterItemTypes);
            dialog.Options.VisibleCtrlVarDataTypes = SymbolSelectionUtilities.TranslateCtrlVarDataTypes(mOptions.VisibleCtrlVarDataTypes);
            dialog.Options.VisibleWaveformCurveTypes = SymbolSelectionUtilities.TranslateWaveformCurveTypes(mOptions.VisibleWaveformCurveTypes);
            dialog.Options.VisibleDiagnosticsPrimitiveTypes = SymbolSelectionUtilities.TranslateDiagnosticsPrimitiveTypes(mOptions.VisibleDiagnosticsPrimitiveTypes);
            dialog.Options.VisibleDiagnosticsParameterDataTypes = SymbolSelectionUtilities.TranslateDiagnosticsParameterDataTypes(mOptions.VisibleDiagnosticsParameterDataTypes);
            dialog.Options.VisibleFunctionBusVEDataTypes = SymbolSelectionUtilities.TranslateFunctionBusVEDataTypes(mOptions.VisibleFunctionBusVEDataTypes);
            dialog.Options.J1939ProtocolFilter = SymbolSelectionUtilities.TranslateProtocolFilter(mOptions.J1939ProtocolFilter);
            dialog.Options.PDUStreamingFormatFilter = SymbolSelectionUtilities.TranslateFormatFilter(mOptions.PDUStreamingFormatFilter);
            dialog.Options.VisibleFunctionBusFEPRoles = SymbolSelectionUtilities.TranslateFEPRoles(mOptions.VisibleFunctionBusFEPRoles);
            dialog.Options.VisibleFunctionBusFEPTypes = SymbolSelectionUtilities.TranslateFEPTypes(mOptions.VisibleFunctionBusFEPTypes);
            dialog.Options.VisibleFunctionBusCOTypes = SymbolSelectionUtilities.TranslateCOTypes(mOptions.VisibleFunctionBusCOTypes);
            dialog.Options.VisibleFunctionBusFEPStates = SymbolSelectionUtilities.TranslateFEPStates(mOptions.VisibleFunctionBusFEPStates);
            dialog.Options.VisibleFunctionBusVETypes = SymbolSelectionUtilities.TranslateVETypes(mOptions.VisibleFunctionBusVETypes);
            
            SymbolListItem item = null;
            // OK gives a list item for the first selected symbol. Any other dialog result returns
            // null.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                item = SymbolListItem.Create(this, dialog.SelectedItems.ToList().FirstOrDefault());
            }

            return item;
        }

        /// <summary>
        /// Replaces the recently used list with list items for the given symbols. A null array
        /// returns at once and leaves the current list untouched.
        /// </summary>
        public void InsertMRUSymbols(Vector.CANalyzer.SymbolSelectionItem[] items)
        {
            if (items == null)
            {
                return;
            }

            ICollection<PopupListItem> coll = new List<PopupListItem>();
            // The input is reversed while nulls and items that produce no list item are dropped.
            // Each item is then added at the front of the MRU list, so the list keeps the caller's
            // original order. For example, [A, null, C] gives MRU items A, C.
            foreach (var item in items.Reverse())
            {
                if (item != null)
                {
                    SymbolListItem symbolListItem = SymbolListItem.Create(this, item);
                    if (symbolListItem != null)
                    {
                        coll.Add(symbolListItem);
                    }
                }
            }

            // The old entries are cleared and the new ones added inside one suspend bracket, so
            // the list is replaced as a whole.
            this.SuspendUpdate();
            this.MRUItems.Clear();
            foreach (PopupListItem item in coll)
            {
                this.MRUItems.Add(item);
            }
            this.ResumeUpdate();
        }

        /// <summary>
        /// Copies the base bitmap and draws the overlay on the copy at the top-left corner at its
        /// own size, so the resource bitmaps are left unchanged. Either argument being null throws
        /// ArgumentNullException. Any part of the overlay beyond the copy's bounds is clipped.
        /// </summary>
        private Bitmap CombineImages(Bitmap baseImage, Bitmap overlayImage)
        {
            if (baseImage == null)
            {
                throw new ArgumentNullException("baseImage");
            }

            if (overlayImage == null)
            {
                throw new ArgumentNullException("OverlayImage");
            }

            Bitmap combinedImage = new Bitmap(baseImage);
            using (Graphics g = Graphics.FromImage(combinedImage))
            {
                g.DrawImage(overlayImage, 0, 0);
            }

            return combinedImage;
        }

        /// <summary>
        /// Occurs when the symbol list items of the data provider have changed.
        /// </summary>
        public event EventHandler<SymbolListItemsChangedEventArgs> SymbolListItemsChanged;

        /// <summary>
        /// Reads the handler into a local first, so a handler removed between the null check and
        /// the call cannot cause a null reference.
        /// </summary>
        protected virtual void OnSymbolListItemsChanged(SymbolListItemsChangedEventArgs e)
        {
            EventHandler<SymbolListItemsChangedEventArgs> handler = this.SymbolListItemsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Starts with no bits set, so every selectable-type test fails, and the Read methods clear
        /// their lists without filling them until the property is assigned.
        /// </summary>
        private SymbolTypes mSelectableSymbolTypes;

        private SymbolListDataSources mDataSources;
        private SymbolListOptions mOptions;

        private PopupListGroup mGroup;

        /// <summary>
        /// Created in the constructor, filled by Process while updates are suspended, and emptied
        /// by PerformUpdate.
        /// </summary>
        private SymbolListProcessEventArgsQueue mProcessEventArgsQueue;

        /// <summary>
        /// Per-kind lists that the Read methods rebuild and ExposePopupListItems copies into
        /// mGroup.
        /// </summary>
        private List<SymbolListItem> mSysVarItems = new List<SymbolListItem>();
        private List<SymbolListItem> mSysVarNamespaceItems = new List<SymbolListItem>();
        private List<SymbolListItem> mParameterItems = new List<SymbolListItem>();
        private List<SymbolListItem> mParameterNamespaceItems = new List<SymbolListItem>();
        private List<SymbolListItem> mCtrlVarItems = new List<SymbolListItem>();
        private List<SymbolListItem> mCtrlVarNamespaceItems = new List<SymbolListItem>();
        private List<SymbolListItem> mWaveformItems = new List<SymbolListItem>();
        private List<SymbolListItem> mWaveformNamespaceItems = new List<SymbolListItem>();
        private List<SymbolListItem> mPhysicalNetworkItems = new List<SymbolListItem>();
        private List<SymbolListItem> mSysVarValueTableEntryItems = new List<SymbolListItem>();

        /// <summary>
        /// Diagnostics lists, each cleared and refilled as a whole by ReadCANdelaData.
        /// </summary>
        private List<SymbolListItem> mDiagnosticsParameterItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsPrimitiveItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsServiceItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsClassItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsEcuItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsDtcItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsDtcDataItems = new List<SymbolListItem>();
        private List<SymbolListItem> mDiagnosticsDtcParameterItems = new List<SymbolListItem>();
        
        /// <summary>
        /// Set only through AdviseSymbolSelectionDialog. While it is null, Execute returns null.
        /// </summary>
        private SymbolSelectionDialog mSymbolSelectionDialog;

        /// <summary>
        /// Set once an external access has been advised. It decides between detaching and disposing
        /// in Dispose and ProcessSymbolAccessAdvised, and it stops ProcessDataSourcesChanged from
        /// closing or reopening databases.
        /// </summary>
        private bool mIsSymbolAccessAdvised;

        /// <summary>
        /// Readers for COMdbLib and function bus symbols, created once in the constructor and asked
        /// to read whenever their source is processed.
        /// </summary>
        private COMdbLibReader mCOMdbLibReader;
        private FunctionBusReader mFunctionBusReader;

        /// <summary>
        /// Commands created once in the constructor. UpdateItemSelectionCommands adds them to
        /// ItemSelectionCommands or leaves them out.
        /// </summary>
        private SymbolListItemSelectionCommand mSignalListItemSelectionCommand;
        private SymbolListItemSelectionCommand mPDUListItemSelectionCommand;
        private SymbolListItemSelectionCommand mMessageListItemSelectionCommand;
        private SymbolListItemSelectionCommand mNodeListItemSelectionCommand;
        private SymbolListItemSelectionCommand mVariableListItemSelectionCommand;
        private SymbolListItemSelectionCommand mEnvVarListItemSelectionCommand;
        private SymbolListItemSelectionCommand mSysVarListItemSelectionCommand;
        private SymbolListItemSelectionCommand mSysVarNamespaceListItemSelectionCommand;
        private SymbolListItemSelectionCommand mParameterListItemSelectionCommand;
        private SymbolListItemSelectionCommand mParameterNamespaceListItemSelectionCommand;
        private SymbolListItemSelectionCommand mCtrlVarListItemSelectionCommand;
        private SymbolListItemSelectionCommand mCtrlVarNamespaceListItemSelectionCommand;
        private SymbolListItemSelectionCommand mWaveformListItemSelectionCommand;
        private SymbolListItemSelectionCommand mWaveformNamespaceListItemSelectionCommand;
        private SymbolListItemSelectionCommand mPhysicalNetworkListItemSelectionCommand;

        private SymbolListItemSelectionCommand mDiagnosticsParameterListItemSelectionCommand;
        private SymbolListItemSelectionCommand mDiagnosticsPrimitiveListItemSelectionCommand;
        private SymbolListItemSelectionCommand mDiagnosticsServiceListItemSelectionCommand;
        private SymbolListItemSelectionCommand mDiagnosticsClassListItemSelectionCommand;
        private SymbolListItemSelectionCommand mDiagnosticsEcuListItemSelectionCommand;
        private SymbolListItemSelectionCommand mDiagnosticsDtcListItemSelectionCommand;
        private SymbolListItemSelectionCommand mDiagnosticsEnvDataListItemSelectionCommand;

        private SymbolListItemSelectionCommand mFunctionBusCommunicationObjectListItemSelectionCommand;
        private SymbolListItemSelectionCommand mFunctionBusFunctionalEndPointListItemSelectionCommand;
        private SymbolListItemSelectionCommand mFunctionBusPortListItemSelectionCommand;
        private SymbolListItemSelectionCommand mFunctionBusValueEntityListItemSelectionCommand;
        private SymbolListItemSelectionCommand mFunctionBusNamespaceListItemSelectionCommand;

        private SymbolListItemSelectionCommand mDiagnosticsDtcParameterListItemSelectionCommand;

        #endregion
    }

    #endregion
}
