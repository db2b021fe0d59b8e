/*
 * Holds the symbol list's visibility filters and display switches, and reports every change that
 * actually alters a value to the owning SymbolListDataProvider. Each setter first compares the new
 * value with the stored one, so assigning the same value posts nothing. Otherwise it stores the
 * value and posts one OptionsChanged request. The request's parameter is the DataSourceOptions
 * flags of the sources that option affects. One option can name several sources; VisibleBusTypes,
 * for example, sends COMdbLibDatabase | PhysicalNetwork in a single request. Because requests with
 * equal DataSourceOptions compare equal, repeated changes to options for the same sources fold
 * into one waiting queue entry.
 */
using System;
using Vector.CANdelaParser;

namespace Vector.PopupList.Data {
	using System.ComponentModel;

	public class SymbolListOptions {
		/// <summary>
		/// Required: the constructor rejects null. Every setter that changes a value calls Process
		/// on it.
		/// </summary>
		private SymbolListDataProvider mOwner;

		/// <summary>
		/// Starts as true. The SysVar value-sequence switch below starts as false.
		/// </summary>
		private bool mShowSymbolsWithoutTxNode = true;
		private bool mShowSysVarLatestForValueSequences = false;
		/// <summary>
		/// Filter masks without an initializer start at the enum's zero value, with no flag set.
		/// The masks with initializers start with the listed flags combined.
		/// </summary>
		private BusTypes mVisibleBusTypes;
		private SignalDataTypes mVisibleSignalDataTypes;
		private FrameFormats mVisibleFrameFormats = FrameFormats.Standard | FrameFormats.Extended | FrameFormats.J1939PG;
		private EnvVarDataTypes mVisibleEnvVarDataTypes;
		private EnvVarAccessTypes mVisibleEnvVarAccessTypes;
		private SysVarDataTypes mVisibleSysVarDataTypes;
		private SysVarAccessTypes mVisibleSysVarAccessTypes;
		private SysVarAnlyzLocalModes mVisibleSysVarAnlyzLocalModes;
		private ParameterDataTypes mVisibleParameterDataTypes;
		private ParameterItemTypes mVisibleParameterItemTypes;
		private CtrlVarDataTypes mVisibleCtrlVarDataTypes;
		private WaveformCurveTypes mVisibleWaveformCurveTypes;
		private ValueTableSymbolTypes mVisibleValueTableSymbolTypes;
		private DiagnosticsPrimitiveTypes mVisibleDiagnosticsPrimitiveTypes;
		/// <summary>
		/// Starts with eight data-type flags set; unlike the function bus masks below, this
		/// property has no DefaultValue attribute.
		/// </summary>
		private DiagnosticsParameterDataTypes mVisibleDiagnosticsParameterDataTypes = DiagnosticsParameterDataTypes.Double | DiagnosticsParameterDataTypes.Long
			| DiagnosticsParameterDataTypes.String | DiagnosticsParameterDataTypes.DoubleArray | DiagnosticsParameterDataTypes.LongArray
			| DiagnosticsParameterDataTypes.LongLong | DiagnosticsParameterDataTypes.ByteArray | DiagnosticsParameterDataTypes.Struct;
		/// <summary>
		/// These five function bus initializers must stay equal to the DefaultValue attributes on
		/// their properties. Designers and property grids compare against that attribute to decide
		/// whether a value is a default.
		/// </summary>
		private FunctionBusCOTypes mVisibleFunctionBusCOTypes = FunctionBusCOTypes.Signal | FunctionBusCOTypes.Function | FunctionBusCOTypes.Pdu
			| FunctionBusCOTypes.Field | FunctionBusCOTypes.Service;
		private FunctionBusFEPTypes mVisibleFunctionBusFEPTypes = FunctionBusFEPTypes.Signal | FunctionBusFEPTypes.Function | FunctionBusFEPTypes.Pdu
			| FunctionBusFEPTypes.Field | FunctionBusFEPTypes.Service;
		private FunctionBusFEPStates mVisibleFunctionBusFEPStates = FunctionBusFEPStates.Simulated | FunctionBusFEPStates.Real | FunctionBusFEPStates.VTT;
		private FunctionBusFEPRoles mVisibleFunctionBusFEPRoles = FunctionBusFEPRoles.Consumer | FunctionBusFEPRoles.Provider | FunctionBusFEPRoles.Sender
			| FunctionBusFEPRoles.Receiver;
		private FunctionBusVEDataTypes mVisibleFunctionBusVEDataTypes = FunctionBusVEDataTypes.Void | FunctionBusVEDataTypes.Integer | FunctionBusVEDataTypes.Float
			| FunctionBusVEDataTypes.String | FunctionBusVEDataTypes.Array | FunctionBusVEDataTypes.Struct | FunctionBusVEDataTypes.Union
			| FunctionBusVEDataTypes.Function | FunctionBusVEDataTypes.Class | FunctionBusVEDataTypes.Pdu;
		private FunctionBusVETypes mVisibleFunctionBusVETypes = FunctionBusVETypes.Signal | FunctionBusVETypes.FunctionCall | FunctionBusVETypes.FunctionReturn
			| FunctionBusVETypes.FunctionDefaults | FunctionBusVETypes.ServiceAPState | FunctionBusVETypes.ServiceFEPState | FunctionBusVETypes.EventState
			| FunctionBusVETypes.EventFEP | FunctionBusVETypes.Pdu | FunctionBusVETypes.PduState | FunctionBusVETypes.PduFEP | FunctionBusVETypes.PduSignal
			| FunctionBusVETypes.PduFEPSignal | FunctionBusVETypes.Field | FunctionBusVETypes.FieldFEP;
		/// <summary>
		/// Both filters start at None.
		/// </summary>
		private ProtocolFilter mJ1939ProtocolFilter = ProtocolFilter.None;
		private FormatFilter mPDUStreamingFormatFilter = FormatFilter.None;

		/// <summary>
		/// Internal, so only code in this assembly can create options, and always bound to one
		/// owner.
		/// </summary>
		internal SymbolListOptions(SymbolListDataProvider owner) {
			if (owner == null) { throw new ArgumentNullException("owner"); }
			mOwner = owner;
		}

		public bool ShowSymbolsWithoutTxNode {
			get { return mShowSymbolsWithoutTxNode; }
			set {
				// This early return is what keeps a same-value assignment from posting a request.
				// Every setter in this class repeats it.
				if (mShowSymbolsWithoutTxNode == value) { return; }
				mShowSymbolsWithoutTxNode = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}
		/// <summary>
		/// Affects only SysVar databases.
		/// </summary>
		public bool ShowSysVarLatestForValueSequences {
			get { return mShowSysVarLatestForValueSequences; }
			set {
				if (mShowSysVarLatestForValueSequences == value) { return; }
				mShowSysVarLatestForValueSequences = value;
				OnOptionsChanged(DataSourceOptions.SysVarDatabase);
			}
		}

		/// <summary>
		/// Both sources go into one request as combined flags rather than as two separate requests.
		/// </summary>
		public BusTypes VisibleBusTypes {
			get { return mVisibleBusTypes; }
			set {
				if (mVisibleBusTypes == value) { return; }
				mVisibleBusTypes = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase | DataSourceOptions.PhysicalNetwork);
			}
		}
		/// <summary>
		/// This setter and the next two, for frame formats and environment variable data types,
		/// post COMdbLibDatabase only.
		/// </summary>
		public SignalDataTypes VisibleSignalDataTypes {
			get { return mVisibleSignalDataTypes; }
			set {
				if (mVisibleSignalDataTypes == value) { return; }
				mVisibleSignalDataTypes = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}
		public FrameFormats VisibleFrameFormats {
			get { return mVisibleFrameFormats; }
			set {
				if (mVisibleFrameFormats == value) { return; }
				mVisibleFrameFormats = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}
		public EnvVarDataTypes VisibleEnvVarDataTypes {
			get { return mVisibleEnvVarDataTypes; }
			set {
				if (mVisibleEnvVarDataTypes == value) { return; }
				mVisibleEnvVarDataTypes = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}
		/// <summary>
		/// Environment variable access types are also filtered through the COMdbLib source.
		/// </summary>
		public EnvVarAccessTypes VisibleEnvVarAccessTypes {
			get { return mVisibleEnvVarAccessTypes; }
			set {
				if (mVisibleEnvVarAccessTypes == value) { return; }
				mVisibleEnvVarAccessTypes = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}
		/// <summary>
		/// The three SysVar filters, for data, access and local mode, all post SysVarDatabase.
		/// </summary>
		public SysVarDataTypes VisibleSysVarDataTypes {
			get { return mVisibleSysVarDataTypes; }
			set {
				if (mVisibleSysVarDataTypes == value) { return; }
				mVisibleSysVarDataTypes = value;
				OnOptionsChanged(DataSourceOptions.SysVarDatabase);
			}
		}
		public SysVarAccessTypes VisibleSysVarAccessTypes {
			get { return mVisibleSysVarAccessTypes; }
			set {
				if (mVisibleSysVarAccessTypes == value) { return; }
				mVisibleSysVarAccessTypes = value;
				OnOptionsChanged(DataSourceOptions.SysVarDatabase);
			}
		}
		public SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes {
			get { return mVisibleSysVarAnlyzLocalModes; }
			set {
				if (mVisibleSysVarAnlyzLocalModes == value) { return; }
				mVisibleSysVarAnlyzLocalModes = value;
				OnOptionsChanged(DataSourceOptions.SysVarDatabase);
			}
		}
		/// <summary>
		/// Both parameter filters post ParameterDatabase.
		/// </summary>
		public ParameterDataTypes VisibleParameterDataTypes {
			get { return mVisibleParameterDataTypes; }
			set {
				if (mVisibleParameterDataTypes == value) { return; }
				mVisibleParameterDataTypes = value;
				OnOptionsChanged(DataSourceOptions.ParameterDatabase);
			}
		}
		public ParameterItemTypes VisibleParameterItemTypes {
			get { return mVisibleParameterItemTypes; }
			set {
				if (mVisibleParameterItemTypes == value) { return; }
				mVisibleParameterItemTypes = value;
				OnOptionsChanged(DataSourceOptions.ParameterDatabase);
			}
		}
		/// <summary>
		/// Affects only control variable databases.
		/// </summary>
		public CtrlVarDataTypes VisibleCtrlVarDataTypes {
			get { return mVisibleCtrlVarDataTypes; }
			set {
				if (mVisibleCtrlVarDataTypes == value) { return; }
				mVisibleCtrlVarDataTypes = value;
				OnOptionsChanged(DataSourceOptions.CtrlVarDatabase);
			}
		}
		/// <summary>
		/// Affects only waveform databases.
		/// </summary>
		public WaveformCurveTypes VisibleWaveformCurveTypes {
			get { return mVisibleWaveformCurveTypes; }
			set {
				if (mVisibleWaveformCurveTypes == value) { return; }
				mVisibleWaveformCurveTypes = value;
				OnOptionsChanged(DataSourceOptions.WaveformDatabase);
			}
		}
		/// <summary>
		/// Value table entries come from both COMdbLib and SysVar sources, so both flags are
		/// posted. SymbolListUtilities.TranslateDataSourceOptions maps ValueTableEntry the same
		/// way.
		/// </summary>
		public ValueTableSymbolTypes VisibleValueTableSymbolTypes {
			get { return mVisibleValueTableSymbolTypes; }
			set {
				if (mVisibleValueTableSymbolTypes == value) { return; }
				mVisibleValueTableSymbolTypes = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase | DataSourceOptions.SysVarDatabase);
			}
		}
		/// <summary>
		/// Both diagnostics filters post CANdelaDatabase.
		/// </summary>
		public DiagnosticsPrimitiveTypes VisibleDiagnosticsPrimitiveTypes {
			get { return mVisibleDiagnosticsPrimitiveTypes; }
			set {
				if (mVisibleDiagnosticsPrimitiveTypes == value) { return; }
				mVisibleDiagnosticsPrimitiveTypes = value;
				OnOptionsChanged(DataSourceOptions.CANdelaDatabase);
			}
		}
		public DiagnosticsParameterDataTypes VisibleDiagnosticsParameterDataTypes {
			get { return mVisibleDiagnosticsParameterDataTypes; }
			set {
				if (mVisibleDiagnosticsParameterDataTypes == value) { return; }
				mVisibleDiagnosticsParameterDataTypes = value;
				OnOptionsChanged(DataSourceOptions.CANdelaDatabase);
			}
		}

		/// <summary>
		/// All five function bus setters post FunctionBusDatabase. SymbolListDataSources keeps no
		/// list for that source, so this flag reaches the owner only through options changes.
		/// </summary>
		[DefaultValue(FunctionBusCOTypes.Signal | FunctionBusCOTypes.Function | FunctionBusCOTypes.Pdu | FunctionBusCOTypes.Field | FunctionBusCOTypes.Service)]
		public FunctionBusCOTypes VisibleFunctionBusCOTypes {
			get { return mVisibleFunctionBusCOTypes; }
			set {
				if (mVisibleFunctionBusCOTypes == value) { return; }
				mVisibleFunctionBusCOTypes = value;
				OnOptionsChanged(DataSourceOptions.FunctionBusDatabase);
			}
		}

		[DefaultValue(FunctionBusFEPTypes.Signal | FunctionBusFEPTypes.Function | FunctionBusFEPTypes.Pdu | FunctionBusFEPTypes.Field | FunctionBusFEPTypes.Service)]
		public FunctionBusFEPTypes VisibleFunctionBusFEPTypes {
			get { return mVisibleFunctionBusFEPTypes; }
			set {
				if (mVisibleFunctionBusFEPTypes == value) { return; }
				mVisibleFunctionBusFEPTypes = value;
				OnOptionsChanged(DataSourceOptions.FunctionBusDatabase);
			}
		}

		[DefaultValue(FunctionBusFEPStates.Simulated | FunctionBusFEPStates.Real | FunctionBusFEPStates.VTT)]
		public FunctionBusFEPStates VisibleFunctionBusFEPStates {
			get { return mVisibleFunctionBusFEPStates; }
			set {
				if (mVisibleFunctionBusFEPStates == value) { return; }
				mVisibleFunctionBusFEPStates = value;
				OnOptionsChanged(DataSourceOptions.FunctionBusDatabase);
			}
		}

		[DefaultValue(FunctionBusFEPRoles.Consumer | FunctionBusFEPRoles.Provider | FunctionBusFEPRoles.Sender | FunctionBusFEPRoles.Receiver)]
		public FunctionBusFEPRoles VisibleFunctionBusFEPRoles {
			get { return mVisibleFunctionBusFEPRoles; }
			set {
				if (mVisibleFunctionBusFEPRoles == value) { return; }
				mVisibleFunctionBusFEPRoles = value;
				OnOptionsChanged(DataSourceOptions.FunctionBusDatabase);
			}
		}

		[DefaultValue(FunctionBusVEDataTypes.Void | FunctionBusVEDataTypes.Integer | FunctionBusVEDataTypes.Float | FunctionBusVEDataTypes.String
			| FunctionBusVEDataTypes.Array | FunctionBusVEDataTypes.Struct | FunctionBusVEDataTypes.Union | FunctionBusVEDataTypes.Function
			| FunctionBusVEDataTypes.Class | FunctionBusVEDataTypes.Pdu)]
		public FunctionBusVEDataTypes VisibleFunctionBusVEDataTypes {
			get { return mVisibleFunctionBusVEDataTypes; }
			set {
				if (mVisibleFunctionBusVEDataTypes == value) { return; }
				mVisibleFunctionBusVEDataTypes = value;
				OnOptionsChanged(DataSourceOptions.FunctionBusDatabase);
			}
		}

		[DefaultValue(FunctionBusVETypes.Signal | FunctionBusVETypes.FunctionCall | FunctionBusVETypes.FunctionReturn | FunctionBusVETypes.FunctionDefaults
			| FunctionBusVETypes.ServiceAPState | FunctionBusVETypes.ServiceFEPState | FunctionBusVETypes.EventState | FunctionBusVETypes.EventFEP
			| FunctionBusVETypes.Pdu | FunctionBusVETypes.PduState | FunctionBusVETypes.PduFEP | FunctionBusVETypes.PduSignal
			| FunctionBusVETypes.PduFEPSignal | FunctionBusVETypes.Field | FunctionBusVETypes.FieldFEP)]
		public FunctionBusVETypes VisibleFunctionBusVETypes {
			get { return mVisibleFunctionBusVETypes; }
			set {
				if (mVisibleFunctionBusVETypes == value) { return; }
				mVisibleFunctionBusVETypes = value;
				OnOptionsChanged(DataSourceOptions.FunctionBusDatabase);
			}
		}

		/// <summary>
		/// The J1939 protocol filter and the PDU streaming format filter below both act on the
		/// COMdbLib source.
		/// </summary>
		public ProtocolFilter J1939ProtocolFilter {
			get { return mJ1939ProtocolFilter; }
			set {
				if (mJ1939ProtocolFilter == value) { return; }
				mJ1939ProtocolFilter = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}

		public FormatFilter PDUStreamingFormatFilter {
			get { return mPDUStreamingFormatFilter; }
			set {
				if (mPDUStreamingFormatFilter == value) { return; }
				mPDUStreamingFormatFilter = value;
				OnOptionsChanged(DataSourceOptions.COMdbLibDatabase);
			}
		}

		/// <summary>
		/// The parameter is typed object because SymbolListProcessEventArgs stores any value. Here
		/// it is always a boxed DataSourceOptions, which Equals compares by value.
		/// </summary>
		private void OnOptionsChanged(object param) {
			mOwner.Process(new SymbolListProcessEventArgs(SymbolListProcessFlag.OptionsChanged, param));
		}
	}

}
