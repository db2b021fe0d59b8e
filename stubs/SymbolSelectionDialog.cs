// Stand-in for the host program's API: the symbol selection dialog. A plain form that lists the
// candidate symbols the host hands to its constructor (by FullName); OK returns the selected ones.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Vector.CANalyzer;

namespace Vector.SymbolSelection.Controls
{
  public class SymbolSelectionDialog : Form
  {
    /// <summary>The list of candidates; select an entry here, then press AcceptButton (OK).</summary>
    public readonly ListBox SymbolList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "FullName" };

    public SymbolSelectionDialog(IEnumerable<SymbolSelectionItem> candidates)
    {
      SymbolList.Items.AddRange(candidates.ToArray());
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
      var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
      var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
      buttons.Controls.AddRange(new Control[] { cancel, ok });
      Controls.AddRange(new Control[] { SymbolList, buttons });
      AcceptButton = ok;
      CancelButton = cancel;
    }

    public SymbolTypes SelectableSymbolTypes { get; set; }
    public bool ShowApplyButton { get; set; }
    public SymbolSelectionOptions Options { get; } = new SymbolSelectionOptions();
    public IEnumerable<SymbolSelectionItem> SelectedItems => SymbolList.SelectedItems.Cast<SymbolSelectionItem>().ToList();
  }

  public class SymbolSelectionOptions
  {
    public bool MultiSelect { get; set; }
    public bool ShowBusStatisticSignals { get; set; }
    public bool ShowPredefinedEvents { get; set; }
    public bool ShowPredefinedSignals { get; set; }
    public bool ShowSymbolsWithoutTxNode { get; set; }
    public BusTypes VisibleBusTypes { get; set; }
    public SignalDataTypes VisibleSignalDataTypes { get; set; }
    public EnvVarDataTypes VisibleEnvVarDataTypes { get; set; }
    public EnvVarAccessTypes VisibleEnvVarAccessTypes { get; set; }
    public SysVarDataTypes VisibleSysVarDataTypes { get; set; }
    public SysVarAccessTypes VisibleSysVarAccessTypes { get; set; }
    public SysVarAnlyzLocalModes VisibleSysVarAnlyzLocalModes { get; set; }
    public ParameterDataTypes VisibleParameterDataTypes { get; set; }
    public ParameterItemTypes VisibleParameterItemTypes { get; set; }
    public CtrlVarDataTypes VisibleCtrlVarDataTypes { get; set; }
    public WaveformCurveTypes VisibleWaveformCurveTypes { get; set; }
    public DiagnosticsPrimitiveTypes VisibleDiagnosticsPrimitiveTypes { get; set; }
    public DiagnosticsParameterDataTypes VisibleDiagnosticsParameterDataTypes { get; set; }
    public FunctionBusVEDataTypes VisibleFunctionBusVEDataTypes { get; set; }
    public ProtocolFilter J1939ProtocolFilter { get; set; }
    public FormatFilter PDUStreamingFormatFilter { get; set; }
    public FunctionBusFEPRoles VisibleFunctionBusFEPRoles { get; set; }
    public FunctionBusFEPTypes VisibleFunctionBusFEPTypes { get; set; }
    public FunctionBusCOTypes VisibleFunctionBusCOTypes { get; set; }
    public FunctionBusFEPStates VisibleFunctionBusFEPStates { get; set; }
    public FunctionBusVETypes VisibleFunctionBusVETypes { get; set; }
  }
}
