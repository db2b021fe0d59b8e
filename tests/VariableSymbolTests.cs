using System;
using System.IO;
using System.Linq;
using Vector.PopupList.Data;
using Xunit;

// System variables, parameters, control variables, waveforms and diagnostics, listed from the stand-in databases in Data/.
// Items are written "image index + text". Icons (SymbolListImageIndex): 36 SysVar, 37 SysVarNamespace, 38 SysVarNamespaceFilter,
// 47 ValueTableEntry, 55 SysVarFilter, 160 + n custom sys-var icon n.
public class VariableSymbolTests
{
    static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

    static string[] Items(SymbolListDataProvider p) => p.Groups[0].Items.Select(i => i.ImageIndex + " " + i.Text).ToArray();

    // The texts of the items a popup shows for the input (openExplicit: the list was opened without typing).
    static string[] Shown(SymbolListDataProvider p, string input, bool openExplicit = false) =>
        p.Groups[0].Items.Where(i => { i.Preprocess(input); return i.ShowItem(input, openExplicit); }).Select(i => i.Text).ToArray();

    static SymbolListDataProvider SysVars(SymbolTypes types)
    {
        var p = new SymbolListDataProvider();
        p.DataSources.SysVarDatabases.Add(new SysVarDatabase(Data("varSysVars.xml")));
        p.Options.VisibleValueTableSymbolTypes = ValueTableSymbolTypes.SysVar;
        p.SelectableSymbolTypes = types;
        return p;
    }

    [Fact]
    public void SysVarsListArrayElementsAfterTheArrayAndShowThemForAnOpenBracket()
    {
        using (var p = SysVars(SymbolTypes.SysVar | SymbolTypes.SysVarNamespace | SymbolTypes.ValueTableEntry))
        {
            Assert.Equal(new[]
            {
                "36 Car::Speed", "161 Car::Wheels", "161 Car::Wheels[0]", "161 Car::Wheels[1]", "36 Car::Log::Trace",
                "37 Car", "37 Car::Log", "47 Stop.Car::Speed", "38 Car::", "38 Car::Log::", "55 Speed::",
            }, Items(p));
            Assert.Equal("Stop", p.Groups[0].Items.Single(i => i.ImageIndex == 47).DisplayText);

            string[] elements = { "Car::Wheels[0]", "Car::Wheels[1]" };
            Assert.Equal(elements, Shown(p, "Car::Wheels[").Intersect(elements));
            Assert.Equal(elements, Shown(p, "Car::Wheels [").Intersect(elements));
            Assert.Equal(new[] { "Car::Wheels[1]" }, Shown(p, "Car::Wheels[1]").Intersect(elements));
            Assert.Empty(Shown(p, "Car::Wheels").Intersect(elements));
            Assert.Empty(Shown(p, "", true).Intersect(elements));
        }
    }

    [Fact]
    public void SysVarLatestValueFollowsAValueSequenceWhenTheOptionIsSet()
    {
        using (var p = SysVars(SymbolTypes.SysVar))
        {
            Assert.DoesNotContain("36 Car::Log::Trace.Latest", Items(p));

            p.Options.ShowSysVarLatestForValueSequences = true;

            string[] items = Items(p);
            Assert.Equal("36 Car::Log::Trace.Latest", items[Array.IndexOf(items, "36 Car::Log::Trace") + 1]);
            // Shown only once the input holds the "." separator, never when the list is opened without typing.
            Assert.Contains("Car::Log::Trace.Latest", Shown(p, "Car::Log::Trace."));
            Assert.DoesNotContain("Car::Log::Trace.Latest", Shown(p, "Car::Log::Trace"));
            Assert.DoesNotContain("Car::Log::Trace.Latest", Shown(p, "", true));
        }
    }

    [Fact]
    public void ParametersControlVariablesAndWaveformsWithNamespacesAndFilterItems()
    {
        string path = Data("varParameterServer.xml");
        using (var p = new SymbolListDataProvider())
        {
            p.DataSources.ParameterDatabases.Add(new ParameterDatabase(path));
            p.DataSources.CtrlVarDatabases.Add(new CtrlVarDatabase(path));
            p.DataSources.WaveformDatabases.Add(new WaveformDatabase(path));
            p.SelectableSymbolTypes = SymbolTypes.Parameter | SymbolTypes.ParameterNamespace | SymbolTypes.CtrlVar
                | SymbolTypes.CtrlVarNamespace | SymbolTypes.Waveform | SymbolTypes.WaveformNamespace;

            Assert.Equal(new[]
            {
                // Parameter icons by ParamType/ParamSymbolType: ParameterScalar (none set), ParameterListSignal, ParameterListMultiSysVar (ctrl enum).
                "25 Cfg::Gain", "87 Cfg::Modes", "98 Cfg::Sub::Table", "33 Cfg", "33 Cfg::Sub",
                "34 Panel::Knob", "35 Panel", "66 Curves::Ramp", "67 Curves",
                // Namespace filter items: parameter 39, control variable 40, waveform 68.
                "39 Cfg::", "39 Cfg::Sub::", "40 Panel::", "68 Curves::",
            }, Items(p));
        }
    }

    static SymbolListDataProvider Diagnostics(SymbolTypes types)
    {
        var p = new SymbolListDataProvider();
        p.DataSources.CANdelaDatabases.Add(new CANdelaDatabase(Data("diagEcu.xml")));
        p.SelectableSymbolTypes = types;
        return p;
    }

    [Fact]
    public void DiagnosticsListEcusClassesServicesPrimitivesParametersDtcsAndEnvironmentData()
    {
        using (var p = Diagnostics(SymbolTypes.DiagnosticsEcu | SymbolTypes.DiagnosticsClass | SymbolTypes.DiagnosticsService
            | SymbolTypes.DiagnosticsPrimitive | SymbolTypes.DiagnosticsParameter | SymbolTypes.DiagnosticsDtc | SymbolTypes.DiagnosticsEnvData))
        {
            Assert.Equal(new[]
            {
                "56 SessionType", "56 Timing", "56 P2",                          // parameters of every nesting level
                "57 Request", "58 PosResponse", "59 NegResponse",                // primitives: request, positive, negative response (ID 0/1/2)
                "60 DefaultSession", "61 Sessions", "62 ECU1 Engine", "63 ECU1 Engine: P0100",
                "64 Snapshot::Speed", "65 Snapshot::",                           // environment data and its filter item
            }, Items(p));
        }
    }

    [Fact]
    public void DtcParametersFollowTheirParentAndDtcsAreListedAlone()
    {
        // A DTC parameter's text starts with the first word of its ECU's name.
        using (var p = Diagnostics(SymbolTypes.DiagnosticsDtcParameter))
        {
            Assert.Equal(new[] { "56 ECU1: Status", "56 ECU1: TestFailed" }, Items(p));
            p.SelectableSymbolTypes = SymbolTypes.DiagnosticsDtc;
            Assert.Equal(new[] { "63 ECU1 Engine: P0100" }, Items(p));
        }
    }
}
