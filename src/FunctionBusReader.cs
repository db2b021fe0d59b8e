/*
 * Collects Function Bus symbols from the symbol access service into five lists of popup list
 * items: namespaces, communication objects, functional end points, ports and value entities. Each
 * collected item's text is also registered as an instant filter entry with the token category
 * manager. ReadFunctionBusData walks the hierarchy from the top down: each namespace, the
 * communication objects under it, the end points and ports of each communication object, and the
 * value entities under each end point or port. A level is fetched only when it, or a level below
 * it, is wanted. Each fetched symbol list is disposed once its loop finishes, innermost first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data.Services;
using Vector.SymbolAccess;

namespace Vector.PopupList.Data
{
    internal class FunctionBusReader : ISymbolListReader
    {
        /// <summary>
        /// Passed to SymbolListItem.Create, which turns each translated selection item into a list
        /// item or returns null.
        /// </summary>
        private IServiceProvider mServiceProvider;
        /// <summary>
        /// Used as the key into the service registry to find the ISymbolAccess service on every
        /// read.
        /// </summary>
        private object mProgramContext;
        /// <summary>
        /// These lists hold the results of the last ReadFunctionBusData call, which clears and
        /// refills them. The public properties return the lists themselves, so sequences that
        /// callers hold change with the next read.
        /// </summary>
        private List<SymbolListItem> mNamespaceItems = new List<SymbolListItem>();
        private List<SymbolListItem> mCommunicationObjectItems = new List<SymbolListItem>();
        private List<SymbolListItem> mFunctionalEndPointItems = new List<SymbolListItem>();
        private List<SymbolListItem> mPortItems = new List<SymbolListItem>();
        private List<SymbolListItem> mValueEntityItems = new List<SymbolListItem>();
        /// <summary>
        /// Receives one filter entry for every item added to any of the five lists, all in
        /// FunctionBusInstantFilterTokenCategory.
        /// </summary>
        private PopupListTokenCategoryManager mTokenCategoryManager;

        /// <summary>
        /// All three arguments are required. A null one throws ArgumentNullException before any
        /// field is set.
        /// </summary>
        public FunctionBusReader(IServiceProvider serviceProvider, object programContext, PopupListTokenCategoryManager tokenCategoryManager)
        {
            if (serviceProvider == null)
                throw new ArgumentNullException("serviceProvider");
            if (programContext == null)
                throw new ArgumentNullException("programContext");
            if (tokenCategoryManager == null)
                throw new ArgumentNullException("tokenCategoryManager");
            mServiceProvider = serviceProvider;
            mProgramContext = programContext;
            mTokenCategoryManager = tokenCategoryManager;
        }

        protected IServiceProvider ServiceProvider
        {
            get { return mServiceProvider; }
        }
        protected object ProgramContext
        {
            get { return mProgramContext; }
        }

        public IEnumerable<SymbolListItem> FunctionBusNamespaceItems
        {
            get { return mNamespaceItems; }
        }
        public IEnumerable<SymbolListItem> FunctionBusCommunicationObjectItems
        {
            get { return mCommunicationObjectItems; }
        }
        public IEnumerable<SymbolListItem> FunctionBusFunctionalEndPointItems
        {
            get { return mFunctionalEndPointItems; }
        }
        public IEnumerable<SymbolListItem> FunctionBusPortItems
        {
            get { return mPortItems; }
        }
        public IEnumerable<SymbolListItem> FunctionBusValueEntityItems
        {
            get { return mValueEntityItems; }
        }
        protected PopupListTokenCategoryManager TokenCategoryManager
        {
            get { return mTokenCategoryManager; }
        }

        /// <summary>
        /// selectableSymbolTypes is a flag set that chooses which lists get filled. options
        /// supplies the visibility filters for communication objects, end points, ports and value
        /// entities, and a null options throws.
        /// </summary>
        public void ReadFunctionBusData(SymbolTypes selectableSymbolTypes, SymbolListOptions options)
        {
            if (options == null)
                throw new ArgumentNullException("options");

            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(ProgramContext).GetService<ISymbolAccess>();
            // Returns before anything is cleared, so the lists and filter entries from the
            // previous read stay in place when no ISymbolAccess service is registered.
            if (symbolAccess == null)
                return;

            // Clearing the lists here, together with the filter category below, makes each read
            // replace the earlier results rather than add to them.
            mNamespaceItems.Clear();
            mCommunicationObjectItems.Clear();
            mFunctionalEndPointItems.Clear();
            mPortItems.Clear();
            mValueEntityItems.Clear();
            TokenCategoryManager.ClearFilterItems(SymbolListItem.FunctionBusInstantFilterTokenCategory);

            // Prepare filters
            IFunctionBusNamespaceFilter nsFilter = symbolAccess.CreateFunctionBusNamespaceFilter();
            // Reads namespaces recursively with a null parent. This list is disposed only at the
            // very end, because the communication object queries below use its items as parents.
            IList<IFunctionBusNamespaceItem> existingNamespaceItems = symbolAccess.GetFunctionBusNamespaceSymbolsRecursive(nsFilter, null);
            // Prepare filters for CommObjects, FEPs and ports
            IFunctionBusCommunicationObjectFilter coFilter = symbolAccess.CreateFunctionBusCommunicationObjectFilter();
            // The filters are built once from the options and reused for every parent symbol in
            // the loops.
            coFilter.COTypes = SymbolAccessUtilities.TranslateCOTypes(options.VisibleFunctionBusCOTypes);
            IList<IFunctionBusCommunicationObjectItem> existingCOItems;
            IFunctionBusFunctionalEndPointFilter fepFilter = symbolAccess.CreateFunctionBusFunctionalEndPointFilter();
            fepFilter.Types = SymbolAccessUtilities.TranslateFEPTypes(options.VisibleFunctionBusFEPTypes);
            fepFilter.States = SymbolAccessUtilities.TranslateFEPStates(options.VisibleFunctionBusFEPStates);
            fepFilter.Roles = SymbolAccessUtilities.TranslateFEPRoles(options.VisibleFunctionBusFEPRoles);
            IList<IFunctionBusFunctionalEndPointItem> existingFEPItems;
            IFunctionBusPortFilter portFilter = symbolAccess.CreateFunctionBusPortFilter();
            // Ports are filtered with the same end point types, states and roles as functional end
            // points, since the options have no separate port settings.
            portFilter.Types = SymbolAccessUtilities.TranslateFEPTypes(options.VisibleFunctionBusFEPTypes);
            portFilter.States = SymbolAccessUtilities.TranslateFEPStates(options.VisibleFunctionBusFEPStates);
            portFilter.Roles = SymbolAccessUtilities.TranslateFEPRoles(options.VisibleFunctionBusFEPRoles);
            IList<IFunctionBusPortItem> existingPortItems;
            IFunctionBusValueEntityFilter vfilter = symbolAccess.CreateFunctionBusValueEntityFilter();
            vfilter.DataTypes = SymbolAccessUtilities.TranslateVEDataTypes(options.VisibleFunctionBusVEDataTypes);
            vfilter.ValueEntityTypes = SymbolAccessUtilities.TranslateVETypes(options.VisibleFunctionBusVETypes);
            IList<IFunctionBusValueEntityItem> existingValueEntityItems;

            // Get data from CANoe
            foreach (IFunctionBusNamespaceItem fbnsSymbol in existingNamespaceItems)
            {
                // Each flag tests one bit of selectableSymbolTypes. For example, FunctionBusPort |
                // FunctionBusValueEntity sets collectPorts and collectValueEntities. Communication
                // objects and end points are then still fetched to reach their ports and value
                // entities, but they are not added to their own lists.
                bool collectNamespaces = (selectableSymbolTypes & SymbolTypes.FunctionBusNamespace) == SymbolTypes.FunctionBusNamespace;
                bool collectCommObjects = (selectableSymbolTypes & SymbolTypes.FunctionBusCommunicationObject) == SymbolTypes.FunctionBusCommunicationObject;
                bool collectFuncEndPoints = (selectableSymbolTypes & SymbolTypes.FunctionBusFunctionalEndPoint) == SymbolTypes.FunctionBusFunctionalEndPoint;
                bool collectPorts = (selectableSymbolTypes & SymbolTypes.FunctionBusPort) == SymbolTypes.FunctionBusPort;
                bool collectValueEntities = (selectableSymbolTypes & SymbolTypes.FunctionBusValueEntity) == SymbolTypes.FunctionBusValueEntity;

                if (collectNamespaces)
                {
                    SymbolSelectionItem item = symbolAccess.Translate(fbnsSymbol);
                    SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                    // While namespaces are being collected, a namespace that yields no list item
                    // is skipped completely, so its communication objects and everything below
                    // them are not read either.
                    if (result == null)
                        continue;
                    // Registers the item's text as an instant filter entry. The same call and
                    // category are used for every item kind below.
                    TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                    mNamespaceItems.Add(result);
                }

                // Communication objects are fetched whenever any lower level is wanted, because
                // end points and ports are queried per communication object.
                if (collectCommObjects || collectFuncEndPoints || collectPorts || collectValueEntities)
                {
                    // CommunicationObject store functional end points
                    existingCOItems = symbolAccess.GetFunctionBusCommunicationObjectSymbolsRecursive(coFilter, fbnsSymbol);
                    foreach (IFunctionBusCommunicationObjectItem coSymbol in existingCOItems)
                    {
                        // store CommObjects in combo
                        if (collectCommObjects)
                        {
                            SymbolSelectionItem item = symbolAccess.Translate(coSymbol);
                            SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                            // When communication objects are being collected and this one yields
                            // no list item, its end points and ports are skipped as well.
                            if (result == null)
                                continue;
                            TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                            mCommunicationObjectItems.Add(result);
                        }

                        // functional end points and their value entities
                        if (collectFuncEndPoints || collectValueEntities)
                        {
                            // Reads the end points directly under this communication object, not
                            // recursively.
                            existingFEPItems = symbolAccess.GetFunctionBusFunctionalEndPointSymbols(fepFilter, coSymbol);
                            foreach (IFunctionBusFunctionalEndPointItem fepSymbol in existingFEPItems)
                            {
                                // store functional end points in combo
                                if (collectFuncEndPoints)
                                {
                                    SymbolSelectionItem item = symbolAccess.Translate(fepSymbol);
                                    SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                                    // Also skips this end point's value entities.
                                    if (result == null)
                                        continue;
                                    TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                                    mFunctionalEndPointItems.Add(result);
                                }

                                // load value entities for functional end point
                                if (collectValueEntities)
                                {
                                    // Value entities found under end points and under ports both
                                    // go into the same list.
                                    existingValueEntityItems = symbolAccess.GetFunctionBusValueEntitySymbolsRecursive(vfilter, fepSymbol);
                                    foreach (IFunctionBusValueEntityItem valueEntitySymbol in existingValueEntityItems)
                                    {
                                        SymbolSelectionItem item = symbolAccess.Translate(valueEntitySymbol);
                                        SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                                        if (result != null)
                                        {
                                            TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                                            mValueEntityItems.Add(result);
                                        }
                                    }
                                    // Disposed right after use, before the next end point's value
                                    // entities are fetched.
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(existingValueEntityItems);
                                }
                            }
                            SymbolAccessUtilities.DisposeSymbolAccessItems(existingFEPItems);
                        }

                        // ports and their value entities
                        if (collectPorts || collectValueEntities)
                        {
                            existingPortItems = symbolAccess.GetFunctionBusPortSymbols(portFilter, coSymbol);
                            foreach (IFunctionBusPortItem fbport in existingPortItems)
                            {
                                // store port in combo
                                if (collectPorts)
                                {
                                    SymbolSelectionItem item = symbolAccess.Translate(fbport);
                                    SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                                    // As with end points, a port that yields no list item also
                                    // loses its value entities.
                                    if (result == null)
                                        continue;
                                    TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                                    mPortItems.Add(result);
                                }

                                // load value entities for port
                                if (collectValueEntities)
                                {
                                    existingValueEntityItems = symbolAccess.GetFunctionBusValueEntitySymbolsRecursive(vfilter, fbport);
                                    foreach (IFunctionBusValueEntityItem valueEntitySymbol in existingValueEntityItems)
                                    {
                                        SymbolSelectionItem item = symbolAccess.Translate(valueEntitySymbol);
                                        SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                                        if (result != null)
                                        {
                                            TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                                            mValueEntityItems.Add(result);
                                        }
                                    }
                                    SymbolAccessUtilities.DisposeSymbolAccessItems(existingValueEntityItems);
                                }
                            }
                            SymbolAccessUtilities.DisposeSymbolAccessItems(existingPortItems);
                        }
                    }
                    // Communication objects are released only after the end point and port lists
                    // that were read with them as parents.
                    SymbolAccessUtilities.DisposeSymbolAccessItems(existingCOItems);
                }
            }
            // Namespaces are released last, after every query that used them as a parent.
            SymbolAccessUtilities.DisposeSymbolAccessItems(existingNamespaceItems);
        }

        /// <summary>
        /// Translates each namespace in the given list into a list item and adds it to the
        /// namespace items with a filter entry. It then disposes the whole list, so the caller must
        /// not use it afterwards. When no ISymbolAccess service is found, it returns without adding
        /// or disposing anything.
        /// </summary>
        private void AddFunctionBusNamespaceItems(IList<IFunctionBusNamespaceItem> listFunctionBusNamespace, IFunctionBusNamespaceFilter filterFunctionBusNamespace)
        {
            ISymbolAccess symbolAccess = ServiceRegistry.GetRegistry(ProgramContext).GetService<ISymbolAccess>();
            if (symbolAccess == null)
                return;
            foreach (IFunctionBusNamespaceItem symbol in listFunctionBusNamespace)
            {
                SymbolSelectionItem item = symbolAccess.Translate(symbol);
                SymbolListItem result = SymbolListItem.Create(ServiceProvider, item);
                if (result != null)
                {
                    TokenCategoryManager.AddFilterItem(result.Text, SymbolListImageIndex.FunctionBusNamespaceFilter, SymbolListItem.FunctionBusInstantFilterTokenCategory);
                    mNamespaceItems.Add(result);
                }
            }

            // release (incl. all children in case of circular reference)
            SymbolAccessUtilities.DisposeSymbolAccessItems(listFunctionBusNamespace);
        }

    }
}
