using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Obsalin.Shared;
using Obsalin.Shared.Models;
using Sunny.UI;
using Xunit;
using CT = Translate.GlobalFreeClassifiedInternational.Controls;

public class CollectTests
{
    /// <summary>
    /// Keys '1' and '3' are the chosen category and location, and '2' and '4' are their lists. Vans
    /// sits a level below Cars (five slash-cut segments against four), and Other sits under /d
    /// rather than /c, so neither belongs right under All.
    /// </summary>
    private const string Server = @"{ 'GlobalFreeClassifiedAdsInternational': {
        '1': [ { Text: 'All', Link: 'http://localhost/c' } ],
        '2': [ { Text: 'Cars', Link: 'http://localhost/c/cars' }, { Text: 'Jobs', Link: 'http://localhost/c/jobs' },
               { Text: 'Vans', Link: 'http://localhost/c/cars/vans' }, { Text: 'Other', Link: 'http://localhost/d/other' } ],
        '3': [ { Text: 'World', Link: 'http://localhost/l' } ],
        '4': [ { Text: 'North', Link: 'http://localhost/l/north' } ] } }";

    /// <summary>The picker's top entry, then the entries right under it.</summary>
    private static string[] Tree(Ui ui, string picker)
    {
        var top = ui.Get<FrmCategory>(picker).TreeCategory.Nodes[0];
        return new[] { top.Text }.Concat(top.Nodes.Cast<TreeNode>().Select(n => n.Text)).ToArray();
    }

    [Fact]
    public void The_hosts_start_fills_both_trees_from_the_server_data_and_readies_the_browser()
    {
        using (var ui = new Ui())
        {
            ui.Write("server.json", Server);
            ui.Open();
            Ui.Pump(() => !ui.Get<UIButton>("BtnContinue").Visible);
            Assert.Equal(new[] { "All", "Cars", "Jobs" }, Tree(ui, "FrmCategory"));
            Assert.Equal(new[] { "World", "North" }, Tree(ui, "FrmLocation"));
        }
    }

    [Fact]
    public void Start_with_no_location_list_still_fills_the_category_tree()
    {
        using (var ui = new Ui())
        {
            // Renaming the key takes away the chosen location, so the API answers null Data for
            // type '3'. The window must still fill the category tree, leave the location tree
            // empty and log nothing.
            ui.Write("server.json", Server.Replace("'3'", "'x3'"));
            ui.Open();
            Assert.Equal(new[] { "All", "Cars", "Jobs" }, Tree(ui, "FrmCategory"));
            Assert.Empty(ui.Get<FrmCategory>("FrmLocation").TreeCategory.Nodes);
            Assert.Empty(ui.LogLines);
        }
    }

    /// <summary>
    /// Both pages load, but only a.html has a tel: link. Saving only leads with a phone keeps 1,
    /// and the initial '08' matches '0812-345' alone, so it also keeps 1. With neither filter, both
    /// leads stay.
    /// </summary>
    [Theory]
    [InlineData(false, "", 2)]
    [InlineData(true, "", 1)]
    [InlineData(false, "08", 1)]
    public void A_window_opened_on_an_unfinished_session_collects_the_details_as_the_settings_say(bool onlyPhone, string initials, int kept)
    {
        using (var ui = new Ui())
        {
            File.WriteAllText(Path.Combine(ui.Data, "a.html"), "<title>A</title><a href='tel:0812-345'>call</a>");
            File.WriteAllText(Path.Combine(ui.Data, "b.html"), "<title>B</title>");
            var session = new AppSession("", "", new AppSettings { IntervalDetailMin = 1, IntervalDetailMax = 1, IsSaveOnlyHasPhone = onlyPhone, FilterPhoneInitial = initials })
            {
                // The detail marker in LastProcess makes the opened window resume collecting the
                // targets' pages.
                LastProcess = Regs.F(),
                Targets = new[] { "a.html", "b.html" }.Select(f => new LeadTarget { Link = new Uri(Path.Combine(ui.Data, f)).AbsoluteUri }).ToList(),
            };
            ui.Write("sessions/ab-3.json", JsonConvert.SerializeObject(session));
            ui.Write("server.json", Server);
            ui.Open();
            // This waits for collecting to begin (category box disabled, button showing Stop) and
            // then for it to end, so the checks see the finished run.
            Ui.Pump(() => !ui.Get<UIComboBox>("Category").Enabled && ui.Get<UIButton>("BtnProses").Text == CT.Current.Stop);
            Ui.Pump(() => ui.Get<UIComboBox>("Category").Enabled);

            var leads = ui.Get<AxScrape>("Result").Datas;
            Assert.Equal(kept, leads.Count);
            if (kept > 0) Assert.Equal(("A", "0812-345"), (leads[0].Title, leads[0].Phone));
            Assert.Equal("", ui.Session.LastProcess);
            Assert.True(ui.Session.Targets.All(t => t.IsDone));
        }
    }

    [Fact]
    public void The_timer_saves_new_leads_to_the_checked_lists_and_counts_the_answers()
    {
        using (var ui = new Ui())
        {
            ui.Write("lists.json", "[{\"Id\":\"L1\",\"Name\":\"Leads\"}]");
            ui.Open();
            ui.Session.ListIds = new List<string> { "L1" };
            var results = ui.Get<AxScrape>("Result").Datas;
            var timer = ui.Get<System.Timers.Timer>("timerSaveToDb");
            timer.Interval = 20;
            timer.Enabled = true;
            // Each pass puts the same two links in the grid and waits for one counter. Pass one
            // inserts both (2). Pass two finds them unchanged (ignored 2). Pass three changes the
            // first phone to 9, which updates it (1) and ignores the second again (ignored 3).
            void Pass(string phone, Func<AppSession, int> count, int expected)
            {
                results.Clear();
                results.Add(new Lead { Link = "http://localhost/1", Phone = phone });
                results.Add(new Lead { Link = "http://localhost/2" });
                Ui.Pump(() => count(ui.Session) == expected);
            }
            Pass("1", s => s.JmlInsert, 2);
            Pass("1", s => s.JmlIgnored, 2);
            Pass("9", s => s.JmlUpdate, 1);
            // The timer keeps running a while longer, and the totals must still be 2, 1 and 3, so
            // later ticks may add nothing.
            var later = DateTime.Now.AddMilliseconds(300);
            Ui.Pump(() => DateTime.Now > later);
            timer.Enabled = false;
            Assert.Equal((2, 1, 3), (ui.Session.JmlInsert, ui.Session.JmlUpdate, ui.Session.JmlIgnored));
            Assert.Equal("9", UserLists.All().Single().Leads[0].Phone);
        }
    }

    [Fact]
    public void A_new_window_of_the_account_reads_back_the_saved_session()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            ui.Session.Category = "Cars";
            ui.Session.Targets.Add(new LeadTarget { Link = "http://localhost/1" });
            ui.Call("SaveSession", false);
            ui.Open();
            Assert.Equal("Cars", ui.Session.Category);
            Assert.Equal("http://localhost/1", ui.Session.Targets.Single().Link);
        }
    }

    [Fact]
    public void The_listing_adds_each_entry_once_up_to_the_limit()
    {
        using (var ui = new Ui())
        {
            // Two anchors share ad/1, so the four links hold three distinct entries. With a limit
            // of 2, only One and Two may become targets.
            ui.Write("list.html", "<div class='listing'><a href='ad/1'>One</a><a href='ad/1'>Again</a><a href='ad/2'>Two</a><a href='ad/3'>Three</a></div>");
            ui.Open();
            ui.Session.TargetLimit = 2;
            ui.Get<AxBrowser>("Browser").InitDriver(new Uri(Path.Combine(ui.Data, "list.html")).AbsoluteUri).Wait();
            // The first call answers every anchor found, duplicates included.
            Assert.Equal(4, ((Task<List<WebView2.DevTools.Dom.HtmlElement>>)ui.Call("GetList")).Result.Count);
            ((Task)ui.Call("GetList")).Wait();
            // The slice cuts each file address down to the page's relative link.
            Assert.Equal(new[] { ("One", "ad/1"), ("Two", "ad/2") },
                ui.Session.Targets.Select(t => (t.Title, t.Link.Substring(ui.Data.Length + 8))));
        }
    }
}
