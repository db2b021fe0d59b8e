/*
 * Collects transmitted communication symbols from the symbol access service and turns them into
 * popup list items, sorted into separate lists by kind. ReadCOMdbLibData walks every network, then
 * every node of it, and for each visible bus type reads frames, PDUs, signals, value table entries
 * and, on Ethernet, service parameters; environment variables follow once per network name.
 * Private Add helpers translate each symbol, wrap it with SymbolListItem.Create and append it to a
 * list exposed by the ISymbolListReader properties. Each read first clears those lists and the two
 * value table filter categories, and disposes every fetched symbol list after use.
 */
using System;
using System.Collections.Generic;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;
using Vector.SymbolSelection;

namespace Vector.PopupList.Data
{
    /// <summary>
    /// The class COMdbLibReader provides a reader for all the COM values of the popup list.
    /// </summary>
    internal class COMdbLibReader : ISymbolListReader
    {
        #region Private Data

        /// <summary>
        /// Signal items from every bus branch; AddSignalsToList appends each signal returned for
        /// each frame, PDU or frame-or-PDU without checking whether an equal item is already in the
        /// list.
        /// </summary>
        private List<SymbolListItem>            mSignalListItems;
        /// <summary>
        /// Filled by AddMessagesToList from the flat frame-or-PDU queries: LIN, A429, and the CAN,
        /// Ethernet and AFDX fallbacks used when the network does not support the PDU model.
        /// </summary>
        private List<SymbolListItem>            mFrameOrPDUItems;
        /// <summary>
        /// Filled by the two AddFramesToList overloads: from the PDU-model paths of CAN, Ethernet
        /// and AFDX, and from both frame-based FlexRay paths, whose items also get a communication
        /// cycle.
        /// </summary>
        private List<SymbolListItem>            mFrameItems;
        /// <summary>
        /// Filled by the AddPDUsToList overloads from the CAN, AFDX and Ethernet PDU-model paths
        /// and from the IsMinFibex30 and Fibex-plus FlexRay paths.
        /// </summary>
        private List<SymbolListItem>            mPDUItems;
        /// <summary>
        /// Nodes whose own bus type is visible in the options, excluding independent helper nodes,
        /// and only when SymbolTypes.Node was selected.
        /// </summary>
        private List<SymbolListItem>            mNodeItems;
        /// <summary>
        /// Only leaf service parameters end up here; AddServiceParametersToList descends into
        /// struct parameters instead of listing them.
        /// </summary>
        private List<SymbolListItem>            mServiceParameterItems;
        /// <summary>
        /// Environment variables of each distinct network name, read after all nodes of that
        /// network.
        /// </summary>
        private List<SymbolListItem>            mEnvVarItems;
        /// <summary>
        /// Shared by signal and environment variable value table entries; the two kinds are told
        /// apart only through the image index and token category of the filter item registered for
        /// each entry.
        /// </summary>
        private List<SymbolListItem>            mValueTableEntryItems;
        /// <summary>
        /// Passed to SymbolListItem.Create for every item this class builds.
        /// </summary>
        private IServiceProvider                mServiceProvider;
        /// <summary>
        /// Key for ServiceRegistry.GetRegistry; the read method and each Add helper look up
        /// ISymbolAccess through it anew on every call.
        /// </summary>
        private object                          mProgramContext;
        /// <summary>
        /// Receives one instant-filter item per value table entry read, and has the two value table
        /// categories cleared at the start of every read.
        /// </summary>
        private PopupListTokenCategoryManager   mTokenCategoryManager;

        #endregion

        #region Constructors

        /// <summary>
        /// All three arguments are required and stored unchanged; the eight lists start empty, so
        /// the item properties return empty sequences, not null, before the first read.
        /// </summary>
        public COMdbLibReader(IServiceProvider serviceProvider, object programContext, 
            PopupListTokenCategoryManager tokenCategoryManager)
        {
            if (serviceProvider == null)
            {
                throw new ArgumentNullException("serviceProvider");
            }
            if (programContext == null)
            {
                throw new ArgumentNullException("programContext");
            }
            if (tokenCategoryManager == null)
            {
                throw new ArgumentNullException("tokenCategoryManager");
            }

            mServiceProvider = serviceProvider;
            mProgramContext = programContext;
            mTokenCategoryManager = tokenCategoryManager;
            // The list objects are created once here and afterwards only cleared and refilled, so
            // the properties keep handing out the same instances.
            mSignalListItems = new List<SymbolListItem>();
            mFrameOrPDUItems = new List<SymbolListItem>();
            mFrameItems = new List<SymbolListItem>();
            mPDUItems = new List<SymbolListItem>();
            mNodeItems = new List<SymbolListItem>();
            mServiceParameterItems = new List<SymbolListItem>();
            mEnvVarItems = new List<SymbolListItem>();
            mValueTableEntryItems = new List<SymbolListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposed to derived classes together with ProgramContext and TokenCategoryManager; all
        /// three hold the constructor's non-null arguments and are not reassigned in this class.
        /// </summary>
        protected IServiceProvider ServiceProvider
        {
            get { return mServiceProvider; }
        }

        protected object ProgramContext
        {
            get { return mProgramContext; }
        }
        
        protected PopupListTokenCategoryManager TokenCategoryManager
        {
            get { return mTokenCategoryManager; }
        }

        #endregion

        #region Interface ISymbolListReader

        /// <summary>
        /// Returns the backing list itself, not a copy, so a caller holding this sequence sees it
        /// cleared and refilled by the next ReadCOMdbLibData.
        /// </summary>
        public IEnumerable<SymbolListItem> SignalListItems
        {
            get { return mSignalListItems; }
        }

        /// <summary>
        /// Flat frame-or-PDU items from networks read without the frame and PDU hierarchy, plus LIN
        /// and A429.
        /// </summary>
        public IEnumerable<SymbolListItem> FrameOrPDUItems
        {
            get { return mFrameOrPDUItems; }
        }

        /// <summary>
        /// Frames from hierarchy-based reads; flat frame-or-PDU results go to FrameOrPDUItems
        /// instead.
        /// </summary>
        public IEnumerable<SymbolListItem> FrameItems
        {
            get { return mFrameItems; }
        }

        /// <summary>
        /// PDUs from the frame and PDU hierarchy and from Fibex-plus FlexRay networks.
        /// </summary>
        public IEnumerable<SymbolListItem> PDUItems
        {
            get { return mPDUItems; }
        }

        /// <summary>
        /// Stays empty unless SymbolTypes.Node was selected in the last read.
        /// </summary>
        public IEnumerable<SymbolListItem> NodeItems 
        {
            get { return mNodeItems; }
        }

        /// <summary>
        /// Filled only by Ethernet reads with the Signal flag set, since services are gated by that
        /// flag.
        /// </summary>
        public IEnumerable<SymbolListItem> ServiceParameterItems
        {
            get { return mServiceParameterItems; }
        }

        /// <summary>
        /// Stays empty unless SymbolTypes.EnvVar was selected.
        /// </summary>
        public IEnumerable<SymbolListItem> EnvVarItems
        {
            get { return mEnvVarItems; }
        }

        /// <summary>
        /// Holds value table entries of both signals and environment variables in one list.
        /// </summary>
        public IEnumerable<SymbolListItem> ValueTableEntryItems
        {
            get { return mValueTableEntryItems; }
        }
        
        #endregion

        #region Implementation
        /// <summary>
        /// Rebuilds every item list from the symbol access service. selectableSymbolTypes decides
        /// which kinds are collected at all; options narrow them by bus type, value table owner
        /// kind, signal and environment variable data types, environment variable access types,
        /// frame formats and protocol filters. Example: SymbolTypes.Signal with only BusTypes.LIN
        /// visible collects LIN signals and nothing else, because every other flag below evaluates
        /// to false. Requires non-null options; if no ISymbolAccess is registered it returns before
        /// clearing, so the previous results remain.
        /// </summary>
        public void ReadCOMdbLibData(SymbolTypes selectableSymbolTypes, SymbolListOptions options)
        {
            // Checked before the service lookup, so a null options throws even when no symbol
            // access service is registered.
            if (options == null)
                throw new ArgumentNullException("options");

            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            // Returning here leaves the lists and filter items of the previous read untouched.
            if (symbolAccess == null)
                return;

            // Clear all lists
            mSignalListItems.Clear();
            mFrameOrPDUItems.Clear();
            mFrameItems.Clear();
            mPDUItems.Clear();
            mNodeItems.Clear();
            mEnvVarItems.Clear();
            mValueTableEntryItems.Clear();
            mServiceParameterItems.Clear();

            // Only these two categories are reset; AddValueTableEntriesToList adds a filter item
            // for each entry read, so without this reset the filter would keep entries from
            // earlier reads alongside the new ones.
            TokenCategoryManager.ClearFilterItems(SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
            TokenCategoryManager.ClearFilterItems(SymbolListItem.EnvVarValueTableEntryInstantFilterTokenCategory);

            // The network filter applies the J1939 and PDU streaming format options once, so a
            // network excluded here contributes no nodes, frames or environment variables.
            INetworkFilter networkFilter = symbolAccess.CreateNetworkFilter();
            // Option values are translated into the service's own filter values before they are
            // assigned.
            networkFilter.J1939ProtocolFilter = SymbolAccessUtilities.TranslateProtocolFilter(options.J1939ProtocolFilter);
            networkFilter.PDUStreamingFormatFilter = SymbolAccessUtilities.TranslateFormatFilter(options.PDUStreamingFormatFilter);

            // Disposed only after the loop, because each network item is still passed to node,
            // environment variable and capability queries inside it.
            IList<INetworkItem> networks = symbolAccess.GetNetworkSymbols(networkFilter);

            // Filter for nodes
            INodeFilter nodeFilter = symbolAccess.CreateNodeFilter();
            // The list variables declared below are reused for every network and node; each
            // fetched list is disposed before the variable receives its next value.
            IList<INodeItem> nodes = null;

            // Filter for signals
            ISignalFilter signalFilter = symbolAccess.CreateSignalFilter();
            // Only transmit-direction signals are requested; the signal data type is set again
            // just before each signal query from options.VisibleSignalDataTypes.
            signalFilter.TransmitDir = VTransmitDir.Tx;
            
            IList<ISignalItem> signals = null;

            // Filter for frames and PDUs
            IFrameOrPDUFilter frameOrPDUFilter = symbolAccess.CreateFrameOrPDUFilter();
            // Shared by every frame, PDU and frame-or-PDU query of all bus types, so the Tx
            // direction and the visible frame formats restrict each of them.
            frameOrPDUFilter.TransmitDir = VTransmitDir.Tx;            
            frameOrPDUFilter.FrameFormats = SymbolAccessUtilities.TranslateFrameFormats(options.VisibleFrameFormats);            

            IList<IFrameOrPDUItem> framesOrPdus = null;
            IList<IFrameItem> frames = null;
            IList<IFlexRayFrameItem> flexRayFrames = null;
            IList<IPDUItem> pdus = null;
            IList<IFlexRayPDUItem> flexRayPDUs = null;

            // Filter for environment variables
            IEnvVarFilter envVarFilter = symbolAccess.CreateEnvVarFilter();
            IList<IEnvVarItem> envVars = null;

            // Filter for services
            IServiceFilter serviceFilter = symbolAccess.CreateServiceFilter();
            IList<IServiceItem> services = null;

            // Filter service events
            IServiceEventFilter serviceEventFilter = symbolAccess.CreateServiceEventFilter();
            IList<IServiceEventItem> serviceEvents = null;

            // Filter service fields
            IServiceFieldFilter serviceFieldFilter = symbolAccess.CreateServiceFieldFilter();
            IList<IServiceFieldItem> serviceFields = null;

            // Filter for service parameters
            IServiceParameterFilter serviceParameterFilter = symbolAccess.CreateServiceParameterFilter();
            IList<IServiceParameterItem> serviceParameters = null;

            // Names of networks whose environment variables were already read; a later network
            // with the same name adds none.
            List<string> envVarNetworkNames = new List<string>();

            // Per network: all nodes with their bus-specific symbols first, then the network's
            // environment variables.
            foreach (INetworkItem network in networks)
            {
                // nodeFilter has no settings applied, so every node the service returns for this
                // network is visited.
                nodes = symbolAccess.GetNodeSymbols(nodeFilter, network);
                // Node items need the Node flag plus the node's own bus type among
                // VisibleBusTypes; the seven per-bus booleans below combine the two. With Node
                // selected and VisibleBusTypes = CAN | LIN, only CAN and LIN nodes are added to
                // mNodeItems.
                bool bNodesExist = (selectableSymbolTypes & SymbolTypes.Node) == SymbolTypes.Node; 

                bool bNodesExistForCAN = 
                    bNodesExist && 
                    ((options.VisibleBusTypes & BusTypes.CAN) == BusTypes.CAN);

                bool bNodesExistForLIN =
                    bNodesExist && 
                    ((options.VisibleBusTypes & BusTypes.LIN) == BusTypes.LIN);

                bool bNodesExistForFlexRay =
                    bNodesExist &&
                    ((options.VisibleBusTypes & BusTypes.FlexRay) == BusTypes.FlexRay);

                bool bNodesExistForEthernet =
                    bNodesExist &&
                    ((options.VisibleBusTypes & BusTypes.Ethernet) == BusTypes.Ethernet);

                bool bNodesExistForAFDX =
                    bNodesExist &&
                    ((options.VisibleBusTypes & BusTypes.Afdx) == BusTypes.Afdx);

                bool bNodesExistForA429 =
                    bNodesExist &&
                    ((options.VisibleBusTypes & BusTypes.A429) == BusTypes.A429);

                bool bNodesExistForWlan =
                   bNodesExist &&
                   ((options.VisibleBusTypes & BusTypes.Wlan) == BusTypes.Wlan);
                    
                foreach (INodeItem node in nodes)
                {
                    // Independent helper nodes are skipped entirely unless
                    // options.ShowSymbolsWithoutTxNode is set; when it is, they still contribute
                    // frames, PDUs, signals and services but never a node item.
                    if (!node.IsIndependentHelperNode || options.ShowSymbolsWithoutTxNode)
                    {
                        if (!node.IsIndependentHelperNode)
                        {
                            // && binds tighter than ||, so each line pairs one bus flag with the
                            // matching node bus type.
                            if (bNodesExistForCAN && (node.BusType == VBusType.CAN) ||
                                bNodesExistForLIN && (node.BusType == VBusType.Lin) ||
                                bNodesExistForFlexRay && (node.BusType == VBusType.FlexRay) ||
                                bNodesExistForEthernet && (node.BusType == VBusType.Ethernet) ||
                                bNodesExistForAFDX && (node.BusType == VBusType.AFDX) ||
                                bNodesExistForA429 && (node.BusType == VBusType.A429) ||
                                bNodesExistForWlan && (node.BusType == VBusType.Wlan))
                            {
                                SymbolSelectionItem symbolSelectionElement = symbolAccess.Translate(node);
                                SymbolListItem listItem = SymbolListItem.Create(ServiceProvider, symbolSelectionElement);
                                mNodeItems.Add(listItem);
                            }
                        }

                        // CAN flags: each needs its symbol type flag plus CAN in VisibleBusTypes,
                        // and value table entries also need ValueTableSymbolTypes.Signal. The
                        // per-bus blocks below never test node.BusType; which symbols a node
                        // yields is left to the bus-specific queries.
                        bool messagesExist = (selectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message && 
                                             (options.VisibleBusTypes & BusTypes.CAN) == BusTypes.CAN;
                        bool pdusExist = (selectableSymbolTypes & SymbolTypes.Pdu) == SymbolTypes.Pdu && 
                                         (options.VisibleBusTypes & BusTypes.CAN) == BusTypes.CAN;
                        bool signalsExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal && 
                                            (options.VisibleBusTypes & BusTypes.CAN) == BusTypes.CAN;
                        bool valueTableEntriesForSignalsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry && 
                                                                (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.Signal) == ValueTableSymbolTypes.Signal &&                                           
                                                                (options.VisibleBusTypes & BusTypes.CAN) == BusTypes.CAN;

                        // Set once the PDU-model path has run, so the flat fallback further down
                        // does not read the same node again.
                        bool canSymbolsRead = false;
                        // On a PDU-model network the hierarchy frame, PDU, signal is walked. The
                        // fallback's condition is a subset of the condition inside, so the
                        // fallback only runs when the network lacks the PDU model: with only
                        // Signal selected on a PDU-model network this branch runs and
                        // canSymbolsRead becomes true; with nothing selected neither runs.
                        if (SymbolAccessUtilities.SupportsPDUModel(network, VBusType.CAN))
                        {
                            if (messagesExist || pdusExist || signalsExist || valueTableEntriesForSignalsExist)
                            {
                                // Frames are fetched once and iterated by the message, PDU and
                                // signal passes, then disposed after all three.
                                frames = symbolAccess.GetCANFrameSymbols(frameOrPDUFilter, node);
                                
                                if (messagesExist)
                                {
                                    AddFramesToList(frames);
                                }

                                // Each frame's PDU list is disposed right after its items have
                                // been added.
                                if (pdusExist)
                                {
                                    foreach (IFrameItem frame in frames)
                                    {
                                        pdus = symbolAccess.GetCANPDUSymbols(frameOrPDUFilter, frame);
                                        AddPDUsToList(pdus);
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(pdus);
                                    }
                                }

                                // PDUs are queried again per frame for the signal pass, since the
                                // PDU pass above already disposed its lists.
                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IFrameItem frame in frames)
                                    {
                                        pdus = symbolAccess.GetCANPDUSymbols(frameOrPDUFilter, frame);
                                        foreach (IPDUItem pdu in pdus)
                                        {
                                            // Reassigned before every signal query; the value is
                                            // the same throughout one call.
                                            signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                            signals = symbolAccess.GetCANSignalSymbols(signalFilter, pdu);

                                            if (signalsExist)
                                            {
                                                AddSignalsToList(signals);
                                            }

                                            // The signal list fetched above serves value table
                                            // entries too, so one query covers both flags.
                                            if (valueTableEntriesForSignalsExist)
                                            {
                                                foreach (ISignalItem signal in signals)
                                                {
                                                    // Each entry is registered under the signal's name
                                                    // with the CAN signal image;
                                                    // AddValueTableEntriesToList builds the filter text.
                                                    AddValueTableEntriesToList(
                                                        signal.ValueTableAccess.ValueTableEntries,
                                                        mValueTableEntryItems,
                                                        signal.Name,
                                                        SymbolListImageIndex.SignalFilterCAN,
                                                        SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                                }
                                            }
                                            // Disposed after both uses of this PDU's signals.
                                            SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                        }
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(pdus);
                                    }
                                }
                                // Released only after the message, PDU and signal passes have all
                                // iterated the frames.
                                SymbolAccessUtilities.DisposeSymbolAccessItems(frames);
                                canSymbolsRead = true;
                            }
                        }

                        // Non-PDU-model CAN: one flat frame-or-PDU list per node; PDUs are not
                        // listed on this path even when pdusExist is true.
                        if (!canSymbolsRead && (messagesExist || signalsExist || valueTableEntriesForSignalsExist))
                        {
                            framesOrPdus = symbolAccess.GetCANFrameOrPDUSymbols(frameOrPDUFilter, node);
                            if (messagesExist)
                            {
                                // Messages on this path land in mFrameOrPDUItems, not mFrameItems,
                                // so where CAN messages appear depends on the network's model.
                                AddMessagesToList(framesOrPdus);
                            }
                            if (signalsExist || valueTableEntriesForSignalsExist)
                            {
                                foreach (IFrameOrPDUItem frameOrPDU in framesOrPdus)
                                {
                                    signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                    // Signals are read directly from each frame-or-PDU, with no
                                    // PDU level in between.
                                    signals = symbolAccess.GetCANSignalSymbols(signalFilter, frameOrPDU);

                                    if (signalsExist)
                                    {
                                        AddSignalsToList(signals);
                                    }

                                    if (valueTableEntriesForSignalsExist)
                                    {
                                        foreach (ISignalItem signal in signals)
                                        {
                                            AddValueTableEntriesToList(
                                                signal.ValueTableAccess.ValueTableEntries,
                                                mValueTableEntryItems,
                                                signal.Name,
                                                SymbolListImageIndex.SignalFilterCAN,
                                                SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                        }
                                    }
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                }
                            }
                            // Released after both the message pass and the signal pass have
                            // iterated the flat list.
                            SymbolAccessUtilities.DisposeSymbolAccessItems(framesOrPdus);
                        }

                        // The same flag variables are reassigned for LIN; LIN has no PDU branch,
                        // so pdusExist keeps its CAN value and is not read in this block.
                        messagesExist = (selectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message &&
                                            (options.VisibleBusTypes & BusTypes.LIN) == BusTypes.LIN;
                        signalsExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal &&
                                            (options.VisibleBusTypes & BusTypes.LIN) == BusTypes.LIN;
                        valueTableEntriesForSignalsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry &&
                                                                    (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.Signal) == ValueTableSymbolTypes.Signal &&
                                                                    (options.VisibleBusTypes & BusTypes.LIN) == BusTypes.LIN;

                        // LIN always uses the flat frame-or-PDU query; no network capability is
                        // checked.
                        if (messagesExist || signalsExist || valueTableEntriesForSignalsExist)
                        {
                            framesOrPdus = symbolAccess.GetLINFrameOrPDUSymbols(frameOrPDUFilter, node);

                            if (messagesExist)
                            {
                                AddMessagesToList(framesOrPdus);
                            }

                            if (signalsExist || valueTableEntriesForSignalsExist)
                            {
                                foreach (IFrameOrPDUItem frameOrPDU in framesOrPdus)
                                {
                                    signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                    // LIN signals are read straight from each frame-or-PDU.
                                    signals = symbolAccess.GetLINSignalSymbols(signalFilter, frameOrPDU);

                                    if (signalsExist)
                                    {
                                        AddSignalsToList(signals);
                                    }

                                    if (valueTableEntriesForSignalsExist)
                                    {
                                        foreach (ISignalItem signal in signals)
                                        {
                                            AddValueTableEntriesToList(
                                                signal.ValueTableAccess.ValueTableEntries,
                                                mValueTableEntryItems,
                                                signal.Name,
                                                SymbolListImageIndex.SignalFilterLIN,
                                                SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                        }
                                    }
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                }
                            }
                            SymbolAccessUtilities.DisposeSymbolAccessItems(framesOrPdus);
                        }

                        // FlexRay flags, composed the same way as the CAN ones.
                        messagesExist = (selectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message && 
                                        (options.VisibleBusTypes & BusTypes.FlexRay) == BusTypes.FlexRay;
                        pdusExist = (selectableSymbolTypes & SymbolTypes.Pdu) == SymbolTypes.Pdu && 
                                    (options.VisibleBusTypes & BusTypes.FlexRay) == BusTypes.FlexRay;
                        signalsExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal && 
                                       (options.VisibleBusTypes & BusTypes.FlexRay) == BusTypes.FlexRay;
                        valueTableEntriesForSignalsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry &&
                                                           (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.Signal) == ValueTableSymbolTypes.Signal &&                                           
                                                           (options.VisibleBusTypes & BusTypes.FlexRay) == BusTypes.FlexRay;

                        // Marks that one of the first two FlexRay strategies ran, so the ones
                        // after it are skipped.
                        bool flexRaySymbolsRead = false;
                        // Networks passing IsMinFibex30 are read as frame, PDU, signal, like
                        // PDU-model CAN.
                        if (SymbolAccessUtilities.IsMinFibex30(network))
                        {
                            if (messagesExist || pdusExist || signalsExist || valueTableEntriesForSignalsExist)
                            {
                                // Frame list shared by the message, PDU and signal passes and
                                // disposed after them.
                                flexRayFrames = symbolAccess.GetFlexRayFrameSymbols(frameOrPDUFilter, node);

                                if (messagesExist)
                                {
                                    // The network is passed so each frame item can be classed as
                                    // static or dynamic from its slot ID.
                                    AddFramesToList(flexRayFrames, network);
                                }

                                if (pdusExist)
                                {
                                    // Per-frame PDU lists are released as soon as their items are
                                    // added.
                                    foreach (IFlexRayFrameItem frame in flexRayFrames)
                                    {
                                        flexRayPDUs = symbolAccess.GetFlexRayPDUSymbols(frameOrPDUFilter, frame);
                                        AddPDUsToList(flexRayPDUs);
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(flexRayPDUs);
                                    }
                                }

                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IFlexRayFrameItem frame in flexRayFrames)
                                    {                                    
                                        // PDUs are queried again for the signal pass, as in the
                                        // CAN branch.
                                        flexRayPDUs = symbolAccess.GetFlexRayPDUSymbols(frameOrPDUFilter, frame);
                                        foreach (IFlexRayPDUItem pdu in flexRayPDUs)
                                        {
                                            signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                            // FlexRay signals on this path are read per PDU.
                                            signals = symbolAccess.GetFlexRaySignalSymbols(signalFilter, pdu);

                                            if (signalsExist)
                                            {
                                                AddSignalsToList(signals);
                                            }

                                            if (valueTableEntriesForSignalsExist)
                                            {
                                                foreach (ISignalItem signal in signals)
                                                {
                                                    AddValueTableEntriesToList(
                                                        signal.ValueTableAccess.ValueTableEntries,
                                                        mValueTableEntryItems,
                                                        signal.Name,
                                                        SymbolListImageIndex.SignalFilterFlexRay,
                                                        SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                               }
                                            }
                                            SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                        }
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(flexRayPDUs);
                                    }
                                }
                                SymbolAccessUtilities.DisposeSymbolAccessItems(flexRayFrames);
                                flexRaySymbolsRead = true;
                            }
                        }

                        // Fibex-plus networks not read above are read as PDUs straight from the
                        // node, with no frame query. Its condition omits messagesExist and it adds
                        // no frames: with only Message selected this block is skipped and the
                        // frame fallback below lists the frames, while with Message and Signal
                        // selected this block runs, sets the flag, and no FlexRay frames are
                        // listed for the node.
                        if (!flexRaySymbolsRead && SymbolAccessUtilities.IsFibexPlus(network))
                        {
                            if (pdusExist || signalsExist || valueTableEntriesForSignalsExist)
                            {
                                // PDUs are requested per node here, not per frame.
                                flexRayPDUs = symbolAccess.GetFlexRayPDUSymbols(frameOrPDUFilter, node);

                                if (pdusExist)
                                {
                                    AddPDUsToList(flexRayPDUs);
                                }

                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IFlexRayPDUItem pdu in flexRayPDUs)
                                    {
                                        signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                        signals = symbolAccess.GetFlexRaySignalSymbols(signalFilter, pdu);

                                        if (signalsExist)
                                        {
                                            AddSignalsToList(signals);
                                        }

                                        if (valueTableEntriesForSignalsExist)
                                        {
                                            foreach (ISignalItem signal in signals)
                                            {
                                                AddValueTableEntriesToList(
                                                    signal.ValueTableAccess.ValueTableEntries,
                                                    mValueTableEntryItems,
                                                    signal.Name,
                                                    SymbolListImageIndex.SignalFilterFlexRay,
                                                    SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                            }
                                        }
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                    }
                                }
                                // Released after both the PDU pass and the signal pass.
                                SymbolAccessUtilities.DisposeSymbolAccessItems(flexRayPDUs);
                                flexRaySymbolsRead = true;
                            }
                        }

                        // Last FlexRay strategy: frames straight from the node, with signals read
                        // directly from each frame; PDUs are not listed here.
                        if (!flexRaySymbolsRead && (messagesExist || signalsExist || valueTableEntriesForSignalsExist))
                        {
                            flexRayFrames = symbolAccess.GetFlexRayFrameSymbols(frameOrPDUFilter, node);

                            if (messagesExist)
                            {
                                // Frames are listed with their communication cycle, as on the
                                // IsMinFibex30 path.
                                AddFramesToList(flexRayFrames, network);
                            }

                            if (signalsExist || valueTableEntriesForSignalsExist)
                            {
                                foreach (IFlexRayFrameItem frame in flexRayFrames)
                                {
                                    signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                    // The signal query takes the frame itself in place of a PDU.
                                    signals = symbolAccess.GetFlexRaySignalSymbols(signalFilter, frame);

                                    if (signalsExist)
                                    {
                                        AddSignalsToList(signals);
                                    }

                                    if (valueTableEntriesForSignalsExist)
                                    {
                                        foreach (ISignalItem signal in signals)
                                        {
                                            AddValueTableEntriesToList(
                                                signal.ValueTableAccess.ValueTableEntries,
                                                mValueTableEntryItems,
                                                signal.Name,
                                                SymbolListImageIndex.SignalFilterFlexRay,
                                                SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                        }
                                    }
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                }
                            }
                            SymbolAccessUtilities.DisposeSymbolAccessItems(flexRayFrames);
                        }

                        // Ethernet flags, composed the same way as the CAN ones.
                        messagesExist = (selectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message &&
                                        (options.VisibleBusTypes & BusTypes.Ethernet) == BusTypes.Ethernet;
                        pdusExist = (selectableSymbolTypes & SymbolTypes.Pdu) == SymbolTypes.Pdu &&
                                    (options.VisibleBusTypes & BusTypes.Ethernet) == BusTypes.Ethernet;
                        signalsExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal &&
                                        (options.VisibleBusTypes & BusTypes.Ethernet) == BusTypes.Ethernet;
                        
                        valueTableEntriesForSignalsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry &&
                                                           (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.Signal) == ValueTableSymbolTypes.Signal &&
                                                           (options.VisibleBusTypes & BusTypes.Ethernet) == BusTypes.Ethernet;

                        // Services use the same condition as signals: the Signal flag plus
                        // Ethernet visible; no other symbol type flag is consulted for them.
                        bool servicesExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal &&
                                             (options.VisibleBusTypes & BusTypes.Ethernet) == BusTypes.Ethernet;

                        bool ethernetSymbolsRead = false;
                        // Unlike CAN and AFDX, the PDU-model Ethernet path asks the node
                        // separately for its frames and its PDUs, and reads signals from both
                        // lists instead of going from frame to PDU.
                        if (SymbolAccessUtilities.SupportsPDUModel(network, VBusType.Ethernet))
                        {
                            if(messagesExist || pdusExist || signalsExist || valueTableEntriesForSignalsExist)
                            { 
                                frames = symbolAccess.GetEthernetFrameSymbols(frameOrPDUFilter, node);
                                
                                if (messagesExist)
                                {
                                    // Ethernet frames use the non-FlexRay overload, so their items
                                    // get no communication cycle.
                                    AddFramesToList(frames);
                                }

                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IFrameItem frame in frames)
                                    {
                                        signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                        // Signals are read from each Ethernet frame directly here,
                                        // and again below from each PDU.
                                        signals = symbolAccess.GetEthernetSignalSymbols(signalFilter, frame);

                                        if (signalsExist)
                                        {
                                            AddSignalsToList(signals);
                                        }

                                        if (valueTableEntriesForSignalsExist)
                                        {
                                            foreach (ISignalItem signal in signals)
                                            {
                                                AddValueTableEntriesToList(
                                                    signal.ValueTableAccess.ValueTableEntries,
                                                    mValueTableEntryItems,
                                                    signal.Name,
                                                    SymbolListImageIndex.SignalFilterEthernet,
                                                    SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                            }
                                        }
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                    }
                                }
                                // Frames are released here, before the PDU list is fetched.
                                SymbolAccessUtilities.DisposeSymbolAccessItems(frames);                          
                                
                                // PDUs are fetched whenever this block runs, whether or not
                                // pdusExist is set; they feed both the PDU list and the signal
                                // pass.
                                pdus = symbolAccess.GetEthernetPDUSymbols(frameOrPDUFilter, node);
                                
                                if (pdusExist)
                                {
                                    AddPDUsToList(pdus);
                                }

                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IPDUItem pdu in pdus)
                                    {
                                        signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                        // The same GetEthernetSignalSymbols call accepts a PDU
                                        // here.
                                        signals = symbolAccess.GetEthernetSignalSymbols(signalFilter, pdu);

                                        if (signalsExist)
                                        {
                                            AddSignalsToList(signals);
                                        }

                                        if (valueTableEntriesForSignalsExist)
                                        {
                                            foreach (ISignalItem signal in signals)
                                            {
                                                AddValueTableEntriesToList(
                                                    signal.ValueTableAccess.ValueTableEntries,
                                                    mValueTableEntryItems,
                                                    signal.Name,
                                                    SymbolListImageIndex.SignalFilterEthernet,
                                                    SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                            }
                                        }
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                    }
                                }
                                SymbolAccessUtilities.DisposeSymbolAccessItems(pdus);
                                ethernetSymbolsRead = true;
                            }
                        }

                        // Non-PDU-model Ethernet fallback, shaped like the CAN one: one flat list,
                        // no PDU items.
                        if (!ethernetSymbolsRead && (messagesExist || signalsExist || valueTableEntriesForSignalsExist))
                        {
                            framesOrPdus = symbolAccess.GetEthernetFrameOrPDUSymbols(frameOrPDUFilter, node);

                            if (messagesExist)
                            {
                                AddMessagesToList(framesOrPdus);
                            }

                            if (signalsExist || valueTableEntriesForSignalsExist)
                            {
                                foreach (IFrameOrPDUItem frameOrPDU in framesOrPdus)
                                {
                                    signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                    signals = symbolAccess.GetEthernetSignalSymbols(signalFilter, frameOrPDU);

                                    if (signalsExist)
                                    {
                                        AddSignalsToList(signals);
                                    }

                                    if (valueTableEntriesForSignalsExist)
                                    {
                                        foreach (ISignalItem signal in signals)
                                        {
                                            AddValueTableEntriesToList(
                                                signal.ValueTableAccess.ValueTableEntries,
                                                mValueTableEntryItems,
                                                signal.Name,
                                                SymbolListImageIndex.SignalFilterEthernet,
                                                SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                        }
                                    }

                                    SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                }
                            }
                            SymbolAccessUtilities.DisposeSymbolAccessItems(framesOrPdus);
                        }
                        // Service parameters are read whenever servicesExist holds, independent of
                        // the PDU model. For each service, its own parameters, the parameters of
                        // each of its events and the Result parameters of each of its fields all
                        // go to mServiceParameterItems.
                        if (servicesExist)
                        {
                            // serviceFilter, serviceEventFilter and serviceFieldFilter have no
                            // settings applied, so every service, event and field returned for the
                            // node is walked.
                            services = symbolAccess.GetEthernetServiceSymbols(serviceFilter, node);
                            foreach (IServiceItem service in services)
                            {
                                serviceParameters = symbolAccess.GetEthernetServiceParameterSymbols(serviceParameterFilter, service);
                                // The service's own parameters, with struct parameters expanded to
                                // their leaves.
                                AddServiceParametersToList(serviceParameterFilter, serviceParameters);
                                SymbolAccessUtilities.DisposeSymbolAccessItems(serviceParameters);
                                
                               
                                // Each event contributes its parameters to the same list.
                                serviceEvents = symbolAccess.GetEthernetServiceEventSymbols(serviceEventFilter, service);
                                foreach (IServiceEventItem serviceEvent in serviceEvents)
                                {
                                    serviceParameters = symbolAccess.GetEthernetServiceParameterSymbols(serviceParameterFilter, serviceEvent);
                                    AddServiceParametersToList(serviceParameterFilter, serviceParameters);
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(serviceParameters);
                                }
                                SymbolAccessUtilities.DisposeSymbolAccessItems(serviceEvents);

                                serviceFields = symbolAccess.GetEthernetServiceFieldSymbols(serviceFieldFilter, service);
                                foreach (IServiceFieldItem serviceField in serviceFields)
                                {
                                    // Only the Result parameters of a field are requested.
                                    serviceParameters = symbolAccess.GetEthernetServiceParameterSymbols(serviceParameterFilter, serviceField, VServiceFieldType.Result);
                                    AddServiceParametersToList(serviceParameterFilter, serviceParameters);
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(serviceParameters);
                                }
                                SymbolAccessUtilities.DisposeSymbolAccessItems(serviceFields);

                            }
                            // Services are disposed after all their events, fields and parameters
                            // have been processed.
                            SymbolAccessUtilities.DisposeSymbolAccessItems(services);
                        }

                        // AFDX flags and the two blocks after them follow the CAN pattern: frame,
                        // PDU, signal on PDU-model networks, otherwise a flat frame-or-PDU
                        // fallback.
                        messagesExist = (selectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message &&
                                        (options.VisibleBusTypes & BusTypes.Afdx) == BusTypes.Afdx;
                        pdusExist = (selectableSymbolTypes & SymbolTypes.Pdu) == SymbolTypes.Pdu &&
                                    (options.VisibleBusTypes & BusTypes.Afdx) == BusTypes.Afdx;
                        signalsExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal &&
                                        (options.VisibleBusTypes & BusTypes.Afdx) == BusTypes.Afdx;
                        valueTableEntriesForSignalsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry &&
                                                           (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.Signal) == ValueTableSymbolTypes.Signal &&
                                                           (options.VisibleBusTypes & BusTypes.Afdx) == BusTypes.Afdx;

                        bool afdxSymbolsRead = false;
                        if (SymbolAccessUtilities.SupportsPDUModel(network, VBusType.AFDX))
                        {
                            if (messagesExist || pdusExist || signalsExist || valueTableEntriesForSignalsExist)
                            {
                                // AFDX frames, disposed after the message, PDU and signal passes.
                                frames = symbolAccess.GetAFDXFrameSymbols(frameOrPDUFilter, node);

                                if (messagesExist)
                                {
                                    AddFramesToList(frames);
                                }

                                if (pdusExist)
                                {
                                    foreach (IFrameItem frame in frames)
                                    {
                                        // Per-frame PDU list, disposed as soon as its items are
                                        // added.
                                        pdus = symbolAccess.GetAFDXPDUSymbols(frameOrPDUFilter, frame);
                                        AddPDUsToList(pdus);
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(pdus);
                                    }
                                }

                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IFrameItem frame in frames)
                                    {
                                        pdus = symbolAccess.GetAFDXPDUSymbols(frameOrPDUFilter, frame);
                                        foreach (IPDUItem pdu in pdus)
                                        {
                                            signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                            signals = symbolAccess.GetAFDXSignalSymbols(signalFilter, pdu);

                                            if (signalsExist)
                                            {
                                                AddSignalsToList(signals);
                                            }

                                            if (valueTableEntriesForSignalsExist)
                                            {
                                                foreach (ISignalItem signal in signals)
                                                {
                                                    AddValueTableEntriesToList(
                                                        signal.ValueTableAccess.ValueTableEntries,
                                                        mValueTableEntryItems,
                                                        signal.Name,
                                                        SymbolListImageIndex.SignalFilterAFDX,
                                                        SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                                }
                                            }
                                            SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                        }
                                        SymbolAccessUtilities.DisposeSymbolAccessItems(pdus);
                                    }
                                }
                                
                                SymbolAccessUtilities.DisposeSymbolAccessItems(frames);
                                afdxSymbolsRead = true;
                            }
                        }

                        // Reached only when the network lacks the AFDX PDU model, as with CAN.
                        if (!afdxSymbolsRead && (messagesExist || signalsExist || valueTableEntriesForSignalsExist))
                        {
                            // Flat AFDX frame-or-PDU list; messages from it go to
                            // mFrameOrPDUItems.
                            framesOrPdus = symbolAccess.GetAFDXFrameOrPDUSymbols(frameOrPDUFilter, node);

                            if (messagesExist)
                            {
                                AddMessagesToList(framesOrPdus);
                            }

                            if (signalsExist || valueTableEntriesForSignalsExist)
                            {
                                foreach (IFrameOrPDUItem frameOrPDU in framesOrPdus)
                                {
                                    signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                    signals = symbolAccess.GetAFDXSignalSymbols(signalFilter, frameOrPDU);

                                    if (signalsExist)
                                    {
                                        AddSignalsToList(signals);
                                    }

                                    if (valueTableEntriesForSignalsExist)
                                    {
                                        foreach (ISignalItem signal in signals)
                                        {
                                            AddValueTableEntriesToList(
                                                signal.ValueTableAccess.ValueTableEntries,
                                                mValueTableEntryItems,
                                                signal.Name,
                                                SymbolListImageIndex.SignalFilterAFDX,
                                                SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                        }
                                    }

                                    SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                }
                            }
                            SymbolAccessUtilities.DisposeSymbolAccessItems(framesOrPdus);
                        }

                        // A429 flags; this bus has no PDU flag.
                        messagesExist = (selectableSymbolTypes & SymbolTypes.Message) == SymbolTypes.Message &&
                                        (options.VisibleBusTypes & BusTypes.A429) == BusTypes.A429;
                        signalsExist = (selectableSymbolTypes & SymbolTypes.Signal) == SymbolTypes.Signal &&
                                        (options.VisibleBusTypes & BusTypes.A429) == BusTypes.A429;
                        valueTableEntriesForSignalsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry &&
                                                           (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.Signal) == ValueTableSymbolTypes.Signal &&
                                                           (options.VisibleBusTypes & BusTypes.A429) == BusTypes.A429;

                        if (messagesExist || signalsExist || valueTableEntriesForSignalsExist)
                        {
                            // A429 symbols are read only from networks whose own bus type is A429,
                            // using the generic frame-or-PDU and signal queries rather than
                            // bus-specific ones.
                            if (network.BusType == VBusType.A429)
                            {
                                framesOrPdus = symbolAccess.GetFrameOrPDUSymbols(frameOrPDUFilter, node);

                                if (messagesExist)
                                {
                                    AddMessagesToList(framesOrPdus);
                                }

                                if (signalsExist || valueTableEntriesForSignalsExist)
                                {
                                    foreach (IFrameOrPDUItem frameOrPDU in framesOrPdus)
                                    {
                                        signalFilter.DataType = SymbolAccessUtilities.TranslateSignalDataTypes(options.VisibleSignalDataTypes);
                                        signals = symbolAccess.GetSignalSymbols(signalFilter, frameOrPDU);

                                        if (signalsExist)
                                        {
                                            AddSignalsToList(signals);
                                        }

                                        if (valueTableEntriesForSignalsExist)
                                        {
                                            foreach (ISignalItem signal in signals)
                                            {
                                                AddValueTableEntriesToList(
                                                    signal.ValueTableAccess.ValueTableEntries,
                                                    mValueTableEntryItems,
                                                    signal.Name,
                                                    SymbolListImageIndex.SignalFilterA429,
                                                    SymbolListItem.SignalValueTableEntryInstantFilterTokenCategory);
                                            }
                                        }

                                        SymbolAccessUtilities.DisposeSymbolAccessItems(signals);
                                    }
                                }
                                SymbolAccessUtilities.DisposeSymbolAccessItems(framesOrPdus);
                            }
                        }
                    }
                }

                // Every node of this network is done, so the node list is released before the
                // environment variables are read.
                SymbolAccessUtilities.DisposeSymbolAccessItems(nodes);

                // Environment variables do not depend on VisibleBusTypes; their value table
                // entries need ValueTableSymbolTypes.EnvVar.
                bool envVarsExist = (selectableSymbolTypes & SymbolTypes.EnvVar) == SymbolTypes.EnvVar;
                bool valueTableEntriesForEnvVarsExist = (selectableSymbolTypes & SymbolTypes.ValueTableEntry) == SymbolTypes.ValueTableEntry &&
                                                        (options.VisibleValueTableSymbolTypes & ValueTableSymbolTypes.EnvVar) == ValueTableSymbolTypes.EnvVar;

                // Example: with two networks both named N1, the first reads and records its
                // environment variables and the second skips this block.
                if (!envVarNetworkNames.Contains(network.Name))
                {
                    if (envVarsExist || valueTableEntriesForEnvVarsExist)
                    {
                        // Data type and access type restrictions come from options and are set
                        // before each query.
                        envVarFilter.DataType = SymbolAccessUtilities.TranslateEnvVarDataTypes(options.VisibleEnvVarDataTypes);
                        envVarFilter.AccessType = SymbolAccessUtilities.TranslateEnvVarAccessTypes(options.VisibleEnvVarAccessTypes);
                        // Environment variables are read per network, not per node.
                        envVars = symbolAccess.GetEnvVarSymbols(envVarFilter, network);

                        if (envVarsExist)
                        {
                            AddEnvVarsToList(envVars);
                        }

                        // Entries are registered under the environment variable's name with the
                        // environment variable image and category, apart from signal entries.
                        if (valueTableEntriesForEnvVarsExist)
                        {
                            foreach (IEnvVarItem envVar in envVars)
                            {
                                AddValueTableEntriesToList(
                                    envVar.ValueTableAccess.ValueTableEntries,
                                    mValueTableEntryItems,
                                    envVar.Name,
                                    SymbolListImageIndex.EnvVarFilter,
                                    SymbolListItem.EnvVarValueTableEntryInstantFilterTokenCategory);
                            }
                        }
                        // Recorded only when environment variables were read; both flags are fixed
                        // for the whole call, so no network name is read twice either way.
                        envVarNetworkNames.Add(network.Name);
                        SymbolAccessUtilities.DisposeSymbolAccessItems(envVars);
                    }
                }
            }

            // Networks are released last, after every query that took a network item.
            SymbolAccessUtilities.DisposeSymbolAccessItems(networks);
        }

        /// <summary>
        /// Appends frame-or-PDU items, skipping independent helper frames or PDUs. Like every Add
        /// helper, it looks up ISymbolAccess again through ProgramContext and adds nothing if none
        /// is registered.
        /// </summary>
        private void AddMessagesToList(IList<IFrameOrPDUItem> listMessages)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (IFrameOrPDUItem msg in listMessages)
            {
                // Helper frames or PDUs are not listed, even when ShowSymbolsWithoutTxNode let
                // their node through.
                if (!msg.IsIndependentHelperFrameOrPDU)
                {
                    SymbolSelectionItem symbolSelectionMessage = symbolAccess.Translate(msg);
                    SymbolListItem messageItem = SymbolListItem.Create(ServiceProvider, symbolSelectionMessage);
                    mFrameOrPDUItems.Add(messageItem);
                }
            }
        }

        /// <summary>
        /// IPDUItem overload used by the CAN, AFDX and Ethernet PDU-model paths; helper PDUs are
        /// skipped.
        /// </summary>
        private  void AddPDUsToList(IList<IPDUItem> pdus)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;
             
            foreach (IPDUItem pdu in pdus)
            {
                if (!pdu.IsIndependentHelperFrameOrPDU)
                {
                    SymbolSelectionItem symbolSelectionPdu = symbolAccess.Translate(pdu);
                    SymbolListItem pduItem = SymbolListItem.Create(ServiceProvider, symbolSelectionPdu);
                    mPDUItems.Add(pduItem);
                }
            }
        }

        /// <summary>
        /// FlexRay PDU overload with the same helper filtering, feeding the same mPDUItems list.
        /// </summary>
        private void AddPDUsToList(IList<IFlexRayPDUItem> pdus)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (IFlexRayPDUItem pdu in pdus)
            {
                if (!pdu.IsIndependentHelperFrameOrPDU)
                {
                    SymbolSelectionItem symbolSelectionPdu = symbolAccess.Translate(pdu);
                    SymbolListItem pduItem = SymbolListItem.Create(ServiceProvider, symbolSelectionPdu);
                    mPDUItems.Add(pduItem);
                }                
            }
        }

        /// <summary>
        /// Adds non-helper frames to mFrameItems; a null result from SymbolListItem.Create is
        /// dropped instead of stored.
        /// </summary>
        private void AddFramesToList(IList<IFrameItem> frames)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (IFrameItem frame in frames)
            {
                if (!frame.IsIndependentHelperFrameOrPDU)
                {
                    SymbolSelectionItem symbolSelectionFrame = symbolAccess.Translate(frame);
                    SymbolListItem frameItem = SymbolListItem.Create(ServiceProvider, symbolSelectionFrame);
                    if (frameItem != null)
                    {
                        mFrameItems.Add(frameItem);
                    }
                }
            }
        }

        /// <summary>
        /// FlexRay frames additionally get a communication cycle from their slot. The created item
        /// is cast to FrameListItem, so a result of another SymbolListItem type makes the cast
        /// throw InvalidCastException, while null passes the cast and is skipped.
        /// </summary>
        private void AddFramesToList(IList<IFlexRayFrameItem> frames, INetworkItem network)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (IFlexRayFrameItem frame in frames)
            {
                if (!frame.IsIndependentHelperFrameOrPDU)
                {
                    SymbolSelectionItem symbolSelectionFrame = symbolAccess.Translate(frame);
                    FrameListItem frameItem = (FrameListItem)SymbolListItem.Create(ServiceProvider, symbolSelectionFrame);
                    if (frameItem != null)
                    {
                        // Slots up to and including NumberOfStaticSlots are static: with 60 static
                        // slots, slot 60 is Static and slot 61 is Dynamic.
                        frameItem.CommunicationCycle = (frame.SlotID <= network.NumberOfStaticSlots) ? CommunicationCycle.Static : CommunicationCycle.Dynamic;
                        mFrameItems.Add(frameItem);
                    }
                }
            }
        }

        /// <summary>
        /// Adds every signal given; unlike the frame and PDU helpers there is no helper-symbol
        /// filter and no null check on the created item.
        /// </summary>
        private void AddSignalsToList(IList<ISignalItem> listSignal)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (ISignalItem sig in listSignal)
            {
                SymbolSelectionItem symbolSelectionSig = symbolAccess.Translate(sig);
                SymbolListItem sigItem = SymbolListItem.Create(ServiceProvider, symbolSelectionSig);
                mSignalListItems.Add(sigItem);
            }       
        }

        /// <summary>
        /// Wraps each value table entry and registers it for instant filtering as ownerName, two
        /// colons, then the item's display text: an entry shown as Idle on signal EngineSpeed gives
        /// EngineSpeed::Idle. index picks the filter image and category the token category. Every
        /// call in this class passes mValueTableEntryItems as listSymbolListItems.
        /// </summary>
        private void AddValueTableEntriesToList(IList<IValueTableEntry> listValueTableEntry, IList<SymbolListItem> listSymbolListItems, 
                                                string ownerName, SymbolListImageIndex index, PopupListTokenCategory category)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            // Entries are handled in the order the value table returns them; each yields one
            // filter item and one list item together.
            foreach (IValueTableEntry entry in listValueTableEntry)
            {
                SymbolSelectionItem symbolSelectionEntry = symbolAccess.Translate(entry);
                SymbolListItem entryItem = SymbolListItem.Create(ServiceProvider, symbolSelectionEntry);

                // A null item gets neither a filter entry nor a list slot, so the filter and the
                // list receive the same entries.
                if (entryItem != null)
                { 
                    // The filter text is built from the created item's DisplayText, not from the
                    // raw entry.
                    TokenCategoryManager.AddFilterItem(ownerName + "::" + entryItem.DisplayText, index, category);
                    listSymbolListItems.Add(entryItem);              
                }   
            }
        }

        /// <summary>
        /// Walks parameters depth first: a parameter with struct children is replaced by its
        /// children, fetched with the same filter and recursed into, so only leaves are listed. A
        /// struct Position with children X and Y adds X and Y but not Position. Recursion depth
        /// follows the data.
        /// </summary>
        private void AddServiceParametersToList(IServiceParameterFilter filterServiceParameter, IList<IServiceParameterItem> listServiceParameter)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (IServiceParameterItem serviceParameter in listServiceParameter)
            {
                if (serviceParameter.HasChildren(VSymbolType.StructSymbol))
                {                    
                    // Child parameters are fetched with the filter that was used for the parent.
                    IList<IServiceParameterItem> childParameter = symbolAccess.GetEthernetServiceParameterSymbols(filterServiceParameter, serviceParameter);
                    AddServiceParametersToList(filterServiceParameter, childParameter);
                    // Released after the whole subtree below this parameter has been added.
                    SymbolAccessUtilities.DisposeSymbolAccessItems(childParameter);
                }
                else
                {
                    // Only parameters without struct children reach this branch.
                    SymbolSelectionItem symbolSelectionParameter = symbolAccess.Translate(serviceParameter);
                    SymbolListItem parameterItem = SymbolListItem.Create(ServiceProvider, symbolSelectionParameter);
                    mServiceParameterItems.Add(parameterItem);
                }
            }
        }

        /// <summary>
        /// Adds every environment variable given, with no helper filter and no null check on the
        /// created item.
        /// </summary>
        private void AddEnvVarsToList(IList<IEnvVarItem> listEnvVar)
        {
            // Get symbol access service from service registry 
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(this.ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;

            foreach (IEnvVarItem envVar in listEnvVar)
            {
                SymbolSelectionItem symbolSelectionEnvVar = symbolAccess.Translate(envVar);
                SymbolListItem envVarItem = SymbolListItem.Create(ServiceProvider, symbolSelectionEnvVar);
                mEnvVarItems.Add(envVarItem);
            }
        }

        #endregion
    }
}
