/*
 * Describes one request to the data provider as a flag plus an optional parameter; neither can
 * change after construction, and its equality rule lets the request queue drop duplicates.
 */
using System;

namespace Vector.PopupList.Data {
	internal class SymbolListProcessEventArgs : EventArgs {
		private SymbolListProcessFlag mFlag;
		private object mParam;

		public SymbolListProcessEventArgs(SymbolListProcessFlag flag)
			: this(flag, null) {
		}

		public SymbolListProcessEventArgs(SymbolListProcessFlag flag, object param) {
			mFlag = flag;
			mParam = param;
		}

		public SymbolListProcessFlag Flag { get { return mFlag; } }
		public object Param { get { return mParam; } }

		//---------------------------------------------------------------------------

		public override bool Equals(object obj) {
			// If both parameters are DataSourceType, or both are DataSourceOptions, only the
			// parameter values are compared and Flag is not. For example, two separately boxed
			// DataSourceType.SysVarDatabase values are equal. In all other cases Flag must match
			// and Param must be the same reference, because == on object compares references.
			if (!(obj is SymbolListProcessEventArgs)) { return false; }
			SymbolListProcessEventArgs other = (SymbolListProcessEventArgs)obj;

			if ((this.Param is DataSourceType) && (other.Param is DataSourceType)) {
				return (DataSourceType)(this.Param) == (DataSourceType)(other.Param);
			}
			else if ((this.Param is DataSourceOptions) && (other.Param is DataSourceOptions)) {
				return (DataSourceOptions)(this.Param) == (DataSourceOptions)(other.Param);
			}
			else {
				return ((this.Flag == other.Flag) && (this.Param == other.Param));
			}
		}

		//---------------------------------------------------------------------------

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

}
