/*
 * Exercises the main plug-in window through Ui. The tests cover its translated labels, the checks
 * made before Start, a collection run from start to its own stop or a user stop, the options that
 * reach the session and the browser, the CSV export, the Actions menu, opening a result, and the
 * settings button. Tests that start a run pump until a warning dialog has been noted before they
 * check the window again.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Obsalin.Shared;
using Obsalin.Shared.Models;
using Sunny.UI;
using Xunit;
using CT = Translate.GlobalFreeClassifiedInternational.Controls;

public class WindowTests
{
    /// <summary>
    /// The current translation, so expected texts follow whichever language is active instead of
    /// fixed strings.
    /// </summary>
    private static readonly CT Labels = CT.Current;

    /// <summary>Opens the window with one list to save to, and a second of waiting before each listing step.</summary>
    private static Ui OpenWithList()
    {
        var ui = new Ui();
        // The list is written before Open, so it exists when the window is built and the Save to
        // list tree has one node.
        ui.Write("lists.json", "[{\"Id\":\"L1\",\"Name\":\"Leads\"}]");
        ui.Open();
        ui.Session.Cfg.IntervalListMin = ui.Session.Cfg.IntervalListMax = 1;
        return ui;
    }

    [Fact]
    public void The_window_opens_in_the_template_with_every_label_translated()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            // The window is embedded: its parent is the plug-in's form.
            Assert.Same(ui.Plugin.PluginForm(), ui.Form.Parent);
            var expected = new (string Control, string Text)[]
            {
                ("LblCategory", Labels.Category), ("LblLimitResults", Labels.LimitResults), ("LblData", Labels.Data),
                ("LblSaveToList", Labels.SaveToList), ("LblOptions", Labels.Options), ("IsDebug", Labels.IsDebug),
                ("IsLoadImages", Labels.IsLoadImages), ("BtnProses", Labels.Start), ("BtnContinue", Labels.Continue),
                ("BtnExportToExcel", Labels.ExportToExcel), ("BtnOtherOptions", Labels.OtherOptions), ("BtnActions", Labels.Actions),
                ("TabProcess", Labels.Process), ("TabResult", Labels.Results), ("TabLogs", Labels.Logs),
            };
            foreach (var (control, text) in expected) Assert.Equal(text, ui.Get<Control>(control).Text);
            // The menu item is not a Control, so it is checked on its own.
            Assert.Equal(Labels.Test, ui.Get<ToolStripMenuItem>("MnTest").Text);
        }
    }

    [Fact]
    public void Start_without_a_checked_list_or_a_number_for_the_limit_starts_nothing()
    {
        using (var ui = OpenWithList())
        {
            ui.Get<UIButton>("BtnProses").PerformClick();
            // With no list checked, the click raises exactly one warning and the session stays
            // idle.
            Ui.Pump(() => ui.Warnings.Count > 0);
            Assert.Equal(new[] { Labels.SelectListBeforeStart }, ui.Warnings);
            Assert.False(ui.Session.IsProcessing);
            Assert.True(ui.Get<UIButton>("BtnProses").Enabled);

            ui.Get<UIComboTreeView>("SaveToList").Nodes[0].Checked = true;
            // A list is now checked, but "ten" is not a number, so the second click starts nothing
            // and the controls stay enabled.
            ui.Get<UITextBox>("LimitResults").Text = "ten";
            ui.Get<UIButton>("BtnProses").PerformClick();
            Assert.False(ui.Session.IsProcessing);
            Assert.True(ui.Get<UIButton>("BtnProses").Enabled && ui.Get<UIComboBox>("Category").Enabled);
        }
    }

    [Fact]
    public void Enter_in_the_limit_starts_collecting_until_the_page_has_no_results()
    {
        using (var ui = OpenWithList())
        {
            ui.Get<UIComboBox>("Category").Text = "Vehicles";
            ui.Get<UIComboBox>("Country").Text = "North";
            ui.Get<UIComboTreeView>("SaveToList").Nodes[0].Checked = true;
            ui.Get<UICheckBox>("IsDebug").Checked = true;
            var limit = ui.Get<UITextBox>("LimitResults");
            limit.Text = "∞";
            // Simulates Enter the way the text box itself receives keys.
            Ui.Call(limit, "OnKeyDown", new KeyEventArgs(Keys.Enter));

            var session = ui.Session;
            // The infinity sign is expected to give a target of 111, and the checked node's Id L1
            // becomes the session's only list.
            Assert.Equal(("Vehicles", "North", 111, true), (session.Category, session.Country, session.TargetLimit, session.IsDebug));
            Assert.Equal(new[] { "L1" }, session.ListIds);
            Assert.True(session.IsProcessing);
            Assert.Equal(Labels.Stop, ui.Get<UIButton>("BtnProses").Text);
            Assert.False(ui.Get<UIComboBox>("Category").Enabled);
            // The saved session file is named after the plug-in, "ab-3", and contains the list id.
            Assert.Contains("\"L1\"", File.ReadAllText(Path.Combine(ui.Data, "sessions", "ab-3.json")));
            Assert.NotNull(ui.Get<object>("Driver"));

            // The run ends by itself when a page has no results. The noted warning marks that end,
            // after which the log, the button text and the controls are checked.
            Ui.Pump(() => ui.Warnings.Count > 0);
            Assert.Contains(ui.LogLines, l => l.EndsWith(Labels.NoResultStop));
            Assert.Equal(Labels.Start, ui.Get<UIButton>("BtnProses").Text);
            Assert.True(ui.Get<UIComboBox>("Category").Enabled);
            Assert.False(session.IsProcessing);
        }
    }

    [Fact]
    public void Stop_while_collecting_puts_the_window_back_to_start()
    {
        using (var ui = OpenWithList())
        {
            ui.Get<UIComboTreeView>("SaveToList").Nodes[0].Checked = true;
            var button = ui.Get<UIButton>("BtnProses");
            button.PerformClick();
            Assert.Equal(Labels.Stop, button.Text);
            // The same button stops the run, so its text goes back to Start.
            button.PerformClick();
            Assert.Equal(Labels.Start, button.Text);
            Assert.False(ui.Session.IsProcessing);
            Assert.Contains(ui.LogLines, l => l.EndsWith(Labels.StopByUser));
            // The stopped run's warning is handled before Dispose closes the window.
            Ui.Pump(() => ui.Warnings.Count > 0);
        }
    }

    [Fact]
    public void The_limit_debug_and_image_options_reach_the_session_and_the_browser()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            ui.Get<UITextBox>("LimitResults").Text = "25";
            // "2x" is not a number, so the limit keeps the last valid value, 25.
            ui.Get<UITextBox>("LimitResults").Text = "2x";
            Assert.Equal(25, ui.Session.TargetLimit);
            ui.Get<UICheckBox>("IsDebug").Checked = true;
            ui.Get<UICheckBox>("IsLoadImages").Checked = true;
            var browser = ui.Get<AxBrowser>("Browser");
            Assert.True(ui.Session.IsDebug && browser.Cfg.IsDebug && browser.Cfg.IsAllowImages);
        }
    }

    [Fact]
    public void Export_writes_the_results()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            ui.Get<AxScrape>("Result").Datas.Add(new Lead { Link = "http://localhost/ad/1", Title = "Bike, red", Phone = "0812" });
            var export = ui.Get<UIButton>("BtnExportToExcel");
            export.Visible = true;
            export.PerformClick();
            // The header comes from the lead's fields, and each value is quoted, so the comma in
            // "Bike, red" stays inside one cell.
            Assert.Equal(new[] { "Link,Title,Phone", "\"http://localhost/ad/1\",\"Bike, red\",\"0812\"" },
                File.ReadAllLines(Path.Combine(ui.Data, "results.csv")));
        }
    }

    [Fact]
    public void Actions_show_the_menu_a_result_opens_in_the_browser_and_other_options_open_the_settings()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            ui.Get<UIButton>("BtnActions").PerformClick();
            Assert.True(ui.Get<UIContextMenuStrip>("MnActions").Visible);
            // Closed so the menu does not stay open during the later steps.
            ui.Get<UIContextMenuStrip>("MnActions").Close();

            var page = Path.Combine(ui.Data, "ad.html");
            File.WriteAllText(page, "<title>Ad</title>");
            var result = ui.Get<AxScrape>("Result");
            // A file URI to a page in the data folder lets the browser navigate without a network.
            result.Datas.Add(new Lead { Link = new System.Uri(page).AbsoluteUri });
            // Double-clicks the cell at row 0, column 0, which holds the only result.
            Ui.Call(result, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(new System.Uri(page), ui.Get<AxBrowser>("Browser").WebView.Source);

            Form settings = null;
            // The dialog is captured and closed at once; only its type is checked.
            ui.OnDialog(f => { settings = f; f.Close(); });
            ui.Get<UIButton>("BtnOtherOptions").PerformClick();
            Assert.IsType<FrmGlobalFreeClassifiedAdsInternationalSetting>(settings);
        }
    }
}
