/*
 * Reads option/value pairs from the command line into a SymbolListDataProvider's data sources,
 * symbol types and options while updates are suspended, then resumes updates and reads the
 * provider's groups. Each group's items are prepared and filtered against the --input text, sorted
 * with the provider's own comparison and printed one per line, followed by the provider's
 * selection commands. An unknown option ends with exit code 2, otherwise the exit code is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.PopupList.Data;

/// <summary>
/// Does a host's part: fills a SymbolListDataProvider from the command line and prints what a
/// popup control would show for the typed input.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        using (var provider = new SymbolListDataProvider())
        {
            string input = null;
            // All data source and option changes are made between SuspendUpdate and ResumeUpdate,
            // and Groups is read only after ResumeUpdate.
            provider.SuspendUpdate();
            // Arguments are taken in pairs, so a last option without a value is ignored: with
            // three arguments only args[0] and args[1] are read.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--comdb": provider.DataSources.COMdbLibDatabases.Add(new COMdbLibDatabase(value)); break;
                    case "--candela": provider.DataSources.CANdelaDatabases.Add(new CANdelaDatabase(value)); break;
                    case "--sysvar": provider.DataSources.SysVarDatabases.Add(new SysVarDatabase(value)); break;
                    case "--parameter": provider.DataSources.ParameterDatabases.Add(new ParameterDatabase(value)); break;
                    case "--ctrlvar": provider.DataSources.CtrlVarDatabases.Add(new CtrlVarDatabase(value)); break;
                    case "--waveform": provider.DataSources.WaveformDatabases.Add(new WaveformDatabase(value)); break;
                    case "--functionbus": provider.DataSources.AdviseDataSource(new Vector.CANoe.FunctionBus.FunctionBusLibrary(value)); break;
                    case "--network":
                        // The value has the form name:bus:channel, so "PowerTrain:BUS_CAN:1" gives
                        // the name PowerTrain, the bus type BUS_CAN (matched ignoring case) and
                        // channel 1; with fewer than three parts the indexing throws.
                        string[] parts = value.Split(':');
                        provider.DataSources.PhysicalNetworks.Add(new PhysicalNetwork(parts[0])
                        {
                            BusType = (Vector.CANalyzer.BusType)Enum.Parse(typeof(Vector.CANalyzer.BusType), parts[1], true),
                            ChannelNumber = short.Parse(parts[2])
                        });
                        break;
                    case "--types": provider.SelectableSymbolTypes = (SymbolTypes)Enum.Parse(typeof(SymbolTypes), value); break;
                    case "--option":
                        // The value has the form Property=text, split at the first '=', so "A=b=c"
                        // sets A to "b=c"; a value without '=' makes Substring throw.
                        string name = value.Substring(0, value.IndexOf('='));
                        var property = typeof(SymbolListOptions).GetProperty(name);
                        string text = value.Substring(name.Length + 1);
                        // Enum properties are parsed by name, case-sensitively; any other type
                        // goes through Convert.ChangeType with the current culture.
                        property.SetValue(provider.Options, property.PropertyType.IsEnum
                            ? Enum.Parse(property.PropertyType, text) : Convert.ChangeType(text, property.PropertyType));
                        break;
                    case "--input": input = value; break;
                    // This returns before ResumeUpdate; the using block still disposes the
                    // provider.
                    default: Console.Error.WriteLine("unknown argument " + args[i]); return 2;
                }
            }
            provider.ResumeUpdate();

            foreach (PopupListGroup group in provider.Groups)
            {
                Console.WriteLine("[" + group.Text + "]");
                var items = new List<PopupListItem>();
                foreach (PopupListItem item in group.Items)
                {
                    // A missing --input counts as empty text, and the second ShowItem argument is
                    // true only then; Preprocess runs on each item before ShowItem.
                    item.Preprocess(input ?? string.Empty);
                    if (item.ShowItem(input ?? string.Empty, input == null))
                    {
                        items.Add(item);
                    }
                }
                // The comparison gets the same input text the items were filtered with.
                items.Sort((lhs, rhs) => provider.CompareItems(lhs, rhs, input ?? string.Empty));
                foreach (PopupListItem item in items)
                {
                    Console.WriteLine(item.ImageIndex + "\t" + item.DisplayText + "\t" + item.Text);
                }
            }
            Console.WriteLine("[Commands]");
            foreach (PopupListItemSelectionCommand command in provider.ItemSelectionCommands)
            {
                Console.WriteLine(command.Text);
            }
        }
        return 0;
    }
}
