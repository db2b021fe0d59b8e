/*
 * Tests how a SymbolListDataProvider turns its selectable symbol types into item-selection
 * commands and runs them through an advised SymbolSelectionDialog. The Dialog helper builds a
 * dialog over two CAN signal items. When the dialog is shown, it selects an entry and clicks OK or
 * Cancel, so Execute completes without user input. The tests check the returned item and the
 * dialog settings the provider applies. They also check the null results for a missing dialog, a
 * foreign command or a cancel, and the command texts for each type set.
 */
using System;
using System.Linq;
using Vector.CANalyzer;
using Vector.PopupList.Data;
using Vector.SymbolSelection.Controls;
using Xunit;
using Own = Vector.PopupList.Data.SymbolTypes;

public class SelectionCommandTests
{
    /// <summary>
    /// Only type, full name and bus are set; the CAN bus is what the signal icon assertion depends
    /// on.
    /// </summary>
    static SymbolSelectionItem Signal(string fullName) =>
        new SymbolSelectionItem { ItemType = SymbolItemType.My_SignalItem, FullName = fullName, BusType = BusType.BUS_CAN };

    // The dialog, once shown, picks the entry at `index` and presses OK, or Cancel when `ok` is false.
    static SymbolSelectionDialog Dialog(bool ok, int index, Action shown = null)
    {
        var dialog = new SymbolSelectionDialog(new[] { Signal("PowerTrain::Engine::EngineData::EngineTemp"), Signal("PowerTrain::Engine::EngineData::EngineSpeed") });
        dialog.Shown += (s, e) =>
        {
            // The callback runs before the selection and click, so a counter passed in counts
            // every showing, including one that ends in Cancel.
            shown?.Invoke();
            dialog.SymbolList.SelectedIndex = index;
            (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
        };
        return dialog;
    }

    static string[] CommandTexts(SymbolListDataProvider provider, Own types)
    {
        // The types must be set before reading ItemSelectionCommands, since the command list is
        // built from them.
        provider.SelectableSymbolTypes = types;
        return provider.ItemSelectionCommands.Cast<PopupListItemSelectionCommand>().Select(c => c.Text).ToArray();
    }

    [Fact]
    public void SignalCommandReturnsTheSymbolChosenInTheDialog()
    {
        using (var provider = new SymbolListDataProvider())
        using (var dialog = Dialog(true, 1))
        {
            // Set to true here so the final assertion proves the provider switches multi-selection
            // off on the dialog.
            dialog.Options.MultiSelect = true;
            provider.AdviseSymbolSelectionDialog(dialog);
            provider.SelectableSymbolTypes = Own.Signal;
            var command = provider.ItemSelectionCommands.Cast<SymbolListItemSelectionCommand>().Single();

            // Execute shows the advised dialog and wraps the chosen SymbolSelectionItem in a
            // SymbolListItem.
            var item = (SymbolListItem)provider.Execute(command);

            Assert.Same(dialog.SymbolList.Items[1], item.SymbolSelectionItem);
            Assert.Equal("PowerTrain::Engine::EngineData::EngineSpeed", item.Text);
            Assert.Equal(18, item.ImageIndex); // the CAN signal icon
            // The command's symbol types are handed on to the dialog before it is shown.
            Assert.Equal(command.SelectableSymbolTypes, dialog.SelectableSymbolTypes);
            Assert.False(dialog.Options.MultiSelect);
        }
    }

    [Fact]
    public void ExecuteReturnsNullWithoutAChosenSymbol()
    {
        int shown = 0;
        using (var provider = new SymbolListDataProvider())
        using (var dialog = Dialog(false, 0, () => shown++))
        {
            provider.SelectableSymbolTypes = Own.Signal;
            var command = provider.ItemSelectionCommands.Cast<PopupListItemSelectionCommand>().Single();
            Assert.Null(provider.Execute(command)); // no dialog advised
            // A null command throws, unlike a command that cannot run, which yields null.
            Assert.Throws<ArgumentNullException>(() => provider.Execute(null));

            provider.AdviseSymbolSelectionDialog(dialog);
            // A command the provider did not create returns null without showing the dialog, which
            // the zero count confirms.
            Assert.Null(provider.Execute(new PopupListItemSelectionCommand("Other", null)));
            Assert.Equal(0, shown);
            Assert.Null(provider.Execute(command)); // Cancel
            Assert.Equal(1, shown);
        }
    }

    [Fact]
    public void CommandsFollowTheSelectableSymbolTypes()
    {
        using (var provider = new SymbolListDataProvider())
        {
            Assert.Equal(new[] { "Select signal...", "Select message..." }, CommandTexts(provider, Own.Signal | Own.Message));
            // Environment and system variables together share one command, while system variables
            // alone get their own text.
            Assert.Equal(new[] { "Select variable..." }, CommandTexts(provider, Own.EnvVar | Own.SysVar));
            Assert.Equal(new[] { "Select system variable..." }, CommandTexts(provider, Own.SysVar));
        }
    }
}
