/*
 * The collecting itself: the session file, the lists that leads go to, the category and location
 * pickers, the browser's events, the listing and the detail pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin.Utils;
using Sunny.UI;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational
    {
        /// <summary>The links of the entries in a page's listing.</summary>
        private const string ListingLinks = ".listing a[href]";

        private readonly string CSite = "GlobalFreeClassifiedAdsInternational";
        private ApiList ListCategories;
        private ApiList ListLocations;
        private readonly FrmCategory FrmCategory = new FrmCategory();
        private readonly FrmCategory FrmLocation = new FrmCategory();

        /// <summary>The leads of Result that are already in the chosen lists.</summary>
        private readonly HashSet<Lead> SavedLeads = new HashSet<Lead>();

        private SetBrowserValue IVC => new SetBrowserValue(Browser);

        private string SessionFile => Path.Combine(App.PathSessions, Account.Code + "-" + Account.Id + ".json");

        private AppSession LoadSession() => File.Exists(SessionFile)
            ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
            : new AppSession(ToolCode, ToolName, new AppSettings());

        /// <summary>Writes the whole session to the account's file; the flag that the callers pass changes nothing in that.</summary>
        private void SaveSession(bool flag)
        {
            Directory.CreateDirectory(App.PathSessions);
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }

        /// <summary>Puts the leads of Result that are not saved yet into each chosen list, and counts what the lists
        /// answer: new, changed and unchanged.</summary>
        private void SaveToMyObsaLin()
        {
            Invoke((Action)(() =>
            {
                var leads = Result.Datas.Where(l => !SavedLeads.Contains(l)).ToList();
                foreach (var listId in Session.ListIds)
                {
                    var (inserted, updated, ignored) = UserLists.Save(listId, leads);
                    Session.JmlInsert += inserted;
                    Session.JmlUpdate += updated;
                    Session.JmlIgnored += ignored;
                }
                SavedLeads.UnionWith(leads);
            }));
        }

        private void RefreshSaveToList()
        {
            SaveToList.Nodes.Clear();
            foreach (var list in UserLists.All()) SaveToList.Nodes.Add(list.Id, list.Name);
        }

        private void BtnRefreshList_Click(object sender, EventArgs e) => RefreshSaveToList();

        private void BtnAddList_Click(object sender, EventArgs e)
        {
            UserLists.Add();
            RefreshSaveToList();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var settings = new FrmGlobalFreeClassifiedAdsInternationalSetting(Session)) settings.ShowDialog(this);
            SaveSession(false);
        }

        private void Category_DropDown(object sender, EventArgs e) => PickInto(FrmCategory, Category);

        private void Country_DropDown(object sender, EventArgs e) => PickInto(FrmLocation, Country);

        private void PickInto(FrmCategory picker, UIComboBox box)
        {
            if (picker.ShowDialog(this) == DialogResult.OK) box.Text = picker.Picked.Text;
        }

        private void FrmGlobalFreeClassifiedAdsInternational_FormClosing(object sender, FormClosingEventArgs e) => Stop();

        /// <summary>The link of the location with that name, or "" where there is none.</summary>
        private string GetCountryId(string country) => ListLocations?.Data?.FirstOrDefault(l => l.Text == country)?.Link ?? "";

        private void OnBrowserReady()
        {
            InitFilter();
            InitButton();
        }

        private void OnDriverInitiated()
        {
            Driver = Browser.Driver;
            if (Session.IsProcessing) ScrollAndNextPage();
        }

        /// <summary>The entries of the page's listing; each new one becomes a target, up to the session's limit.</summary>
        private async Task<List<HtmlElement>> GetList()
        {
            var entries = (await Driver.QuerySelectorAllAsync(ListingLinks)).ToList();
            foreach (var entry in entries)
            {
                var link = new Uri(Browser.WebView.Source, await entry.GetAttributeAsync("href")).AbsoluteUri;
                if (Session.Targets.Count < Session.TargetLimit && Session.Targets.All(t => t.Link != link))
                {
                    Session.Targets.Add(new LeadTarget { Link = link, Title = await entry.GetInnerTextAsync() });
                }
            }
            return entries;
        }

        /// <summary>Opens each target not yet done and makes its lead, kept as the settings say; when all are done, stops.</summary>
        private async void GetDetail()
        {
            int step = 0;
            try
            {
                Session.LastProcess = Regs.F();
                Progres.Maximum = Session.Targets.Count;
                Progres.Value = Session.Targets.Count(t => t.IsDone);
                Driver = Driver ?? await Browser.Browser.CoreWebView2.CreateDevToolsContextAsync();
                foreach (var target in Session.Targets.Where(t => !t.IsDone).ToList())
                {
                    step = 1;
                    int wait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(wait);
                    await Task.Delay(wait * 1000);
                    if (!Session.IsProcessing) return;

                    step = 2;
                    Browser.WebView.Source = new Uri(target.Link);
                    var page = Parser.ParseDocument(await Driver.GetContentAsync());
                    var phone = string.Join(", ", page.QuerySelectorAll("a[href^='tel:']").Select(a => a.GetAttribute("href").Substring(4)));
                    target.IsDone = true;
                    if (IsWanted(phone)) Result.Datas.Add(new Lead { Link = target.Link, Title = page.Title, Phone = phone });
                    IncreaseProgress();
                }
                Session.LastProcess = "";
                StopScrape();
            }
            catch (Exception ex)
            {
                AddLog(string.Format("{0} {1}", step, ex.Message), "Exception", true);
                StopScrape();
            }
        }

        /// <summary>A phone is kept unless the settings ask for one and there is none, or it begins with none of the
        /// initials that they filter on.</summary>
        private bool IsWanted(string phone)
        {
            if (Session.Cfg.IsSaveOnlyHasPhone && phone == "") return false;
            var initials = Regex.Matches(Session.Cfg.FilterPhoneInitial, @"\d+").Cast<Match>().Select(m => m.Value).ToList();
            var digits = Regex.Replace(phone, @"\D", "");
            return initials.Count == 0 || initials.Any(digits.StartsWith);
        }
    }
}
