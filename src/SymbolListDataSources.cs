/*
 * Keeps one observable list for each kind of symbol source and turns list changes and refresh
 * calls into requests on the owning SymbolListDataProvider. The constructor hooks each
 * BindingList's ListChanged event to its own handler. Any change to a list then posts a
 * DataSourcesChanged request tagged with that list's DataSourceType. AdviseDataSource,
 * RefreshDatabases and RefreshDatabase post their own flags. All of these go through the same
 * owner.Process call, and the owner decides what each request leads to.
 */
using System;
using System.Collections.Generic;
using Vector.CANalyzer.BasicTypes;
using System.ComponentModel;
using Vector.SymbolSelection.Controls;

namespace Vector.PopupList.Data {
	public class SymbolListDataSources {
		/// <summary>
		/// Receives every request this class raises. The constructor does not check it for null, so
		/// a null owner would surface as a NullReferenceException on the first list change or
		/// refresh call.
		/// </summary>
		private SymbolListDataProvider mOwner;

		/// <summary>
		/// BindingList is used rather than List because it raises ListChanged on Add, Insert,
		/// Remove, Clear (as a Reset) and indexer sets; the handlers depend on that event.
		/// </summary>
		private BindingList<COMdbLibDatabase> mCOMdbLibDatabases = new BindingList<COMdbLibDatabase>();
		private BindingList<CANdelaDatabase> mCANdelaDatabases = new BindingList<CANdelaDatabase>();
		private BindingList<SysVarDatabase> mSysVarDatabases = new BindingList<SysVarDatabase>();
		private BindingList<ParameterDatabase> mParameterDatabases = new BindingList<ParameterDatabase>();
		private BindingList<CtrlVarDatabase> mCtrlVarDatabases = new BindingList<CtrlVarDatabase>();
		private BindingList<WaveformDatabase> mWaveformDatabases = new BindingList<WaveformDatabase>();
		private BindingList<PhysicalNetwork> mPhysicalNetworks = new BindingList<PhysicalNetwork>();

		/// <summary>
		/// Handlers are attached before any caller can reach the lists, so no change made through
		/// the public properties goes unreported.
		/// </summary>
		internal SymbolListDataSources(SymbolListDataProvider owner) {
			mOwner = owner;

			mCOMdbLibDatabases.ListChanged += new ListChangedEventHandler(COMdbLibDatabases_ListChanged);
			mCANdelaDatabases.ListChanged += new ListChangedEventHandler(CANdelaDatabases_ListChanged);
			mSysVarDatabases.ListChanged += new ListChangedEventHandler(SysVarDatabases_ListChanged);
			mParameterDatabases.ListChanged += new ListChangedEventHandler(ParameterDatabases_ListChanged);
			mCtrlVarDatabases.ListChanged += new ListChangedEventHandler(CtrlVarDatabases_ListChanged);
			mWaveformDatabases.ListChanged += new ListChangedEventHandler(WaveformDatabases_ListChanged);
			mPhysicalNetworks.ListChanged += new ListChangedEventHandler(PhysicalNetworks_ListChanged);
		}

		/// <summary>
		/// Each property hands out the BindingList field itself as IList, so callers edit the live
		/// list and every edit fires its ListChanged handler.
		/// </summary>
		public IList<COMdbLibDatabase> COMdbLibDatabases { get { return mCOMdbLibDatabases; } }
		public IList<CANdelaDatabase> CANdelaDatabases { get { return mCANdelaDatabases; } }
		public IList<SysVarDatabase> SysVarDatabases { get { return mSysVarDatabases; } }
		public IList<ParameterDatabase> ParameterDatabases { get { return mParameterDatabases; } }
		public IList<CtrlVarDatabase> CtrlVarDatabases { get { return mCtrlVarDatabases; } }
		public IList<WaveformDatabase> WaveformDatabases { get { return mWaveformDatabases; } }
		public IList<PhysicalNetwork> PhysicalNetworks { get { return mPhysicalNetworks; } }

		/// <summary>
		/// The item is not stored in any list; it travels to the owner only as the request
		/// parameter. A null item is rejected up front with ArgumentNullException.
		/// </summary>
		public virtual void AdviseDataSource(object item) {
			if (item == null) { throw new ArgumentNullException("item"); }

			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourceAdvised, item));
		}
		/// <summary>
		/// Posts a request with a null parameter, leaving it to the owner to decide which sources
		/// to reload.
		/// </summary>
		public virtual void RefreshDatabases() {
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.RefreshDatabases));
		}
		/// <summary>
		/// Null is ignored without an error. A database of a known type that is not in its matching
		/// list is also ignored, and Contains decides this through the item's Equals. The type is
		/// found by testing the six database types in turn. An IDatabase that matches none of them
		/// keeps DataSourceType.None and is still posted.
		/// </summary>
		public virtual void RefreshDatabase(IDatabase database) {
			if (database == null) { return; }

			DataSourceType database_type = DataSourceType.None;

			if (database is COMdbLibDatabase) {
				COMdbLibDatabase comdbdb = (COMdbLibDatabase)database;
				if (!mCOMdbLibDatabases.Contains(comdbdb)) { return; }

				database_type = DataSourceType.COMdbLibDatabase;
			}
			else if (database is CANdelaDatabase) {
				CANdelaDatabase candeladb = (CANdelaDatabase)database;
				if (!mCANdelaDatabases.Contains(candeladb)) { return; }

				database_type = DataSourceType.CANdelaDatabase;
			}
			else if (database is SysVarDatabase) {
				SysVarDatabase sysvardb = (SysVarDatabase)database;
				if (!mSysVarDatabases.Contains(sysvardb)) { return; }

				database_type = DataSourceType.SysVarDatabase;
			}
			else if (database is ParameterDatabase) {
				ParameterDatabase paramdb = (ParameterDatabase)database;
				if (!mParameterDatabases.Contains(paramdb)) { return; }

				database_type = DataSourceType.ParameterDatabase;
			}
			else if (database is CtrlVarDatabase) {
				CtrlVarDatabase ctrlvardb = (CtrlVarDatabase)database;
				if (!mCtrlVarDatabases.Contains(ctrlvardb)) { return; }

				database_type = DataSourceType.CtrlVarDatabase;
			}
			else if (database is WaveformDatabase) {
				WaveformDatabase wfdb = (WaveformDatabase)database;
				if (!mWaveformDatabases.Contains(wfdb)) { return; }

				database_type = DataSourceType.WaveformDatabase;
			}

			// The parameter is a boxed DataSourceType, which SymbolListProcessEventArgs.Equals
			// compares by value, so the queue ignores a second request for the same type while the
			// first one is still waiting.
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.RefreshDatabase, database_type));
		}

		/// <summary>
		/// Every list handler follows this pattern: it ignores the event details in e and posts
		/// DataSourcesChanged with its own list's DataSourceType. The handlers differ only in that
		/// type value.
		/// </summary>
		private void COMdbLibDatabases_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.COMdbLibDatabase));
		}
		private void CANdelaDatabases_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.CANdelaDatabase));
		}
		private void SysVarDatabases_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.SysVarDatabase));
		}
		private void ParameterDatabases_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.ParameterDatabase));
		}
		private void CtrlVarDatabases_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.CtrlVarDatabase));
		}
		private void WaveformDatabases_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.WaveformDatabase));
		}
		private void PhysicalNetworks_ListChanged(object sender, ListChangedEventArgs e) {
			if (sender == null) { return; }
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.DataSourcesChanged, DataSourceType.PhysicalNetwork));
		}

	}

}
