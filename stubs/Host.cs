/*
 * Stand-in for the host program's shared library, which is not to be had: the window that holds a
 * plug-in, its log and results panes, its browser holder, the menu object it hands each plug-in, and
 * its data. The host keeps that data in one folder, OBSALIN_DATA or else data/ beside the program:
 * server.json (each site's category and location lists), lists.json (the user's lead lists),
 * sessions/ (the plug-ins' saved sessions) and results.csv (the last export).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin.Shared.Models;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin.Shared
{
    public class Account
    {
        public string Code { get; set; }

        public string Id { get; set; }
    }

    public interface IPlugin2
    {
        string Name();

        FrmTemplate PluginForm();

        Task Start();

        void Stop();

        void ResetCount();
    }

    public static class App
    {
        internal static string DataFolder => Environment.GetEnvironmentVariable("OBSALIN_DATA") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public static string PathSessions => Path.Combine(DataFolder, "sessions") + Path.DirectorySeparatorChar;

        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string category) => Trace.WriteLine(message, category);
    }

    public class FrmWithCallBack : UIForm { }

    /// <summary>The host's window around one plug-in's working form; closing it closes that form.</summary>
    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, object frmMenu, Form plugin)
        {
            Text = account.Code + "-" + account.Id;
            Width = 1200;
            Height = 760;
            plugin.TopLevel = false;
            plugin.FormBorderStyle = FormBorderStyle.None;
            plugin.Dock = DockStyle.Fill;
            Controls.Add(plugin);
            plugin.Show();
            FormClosing += (s, e) => plugin.Close();
        }
    }

    /// <summary>The host's menu, as a plug-in sees it.</summary>
    public class FrmMenu
    {
        public void BinderSetFileName(Account account, string fileName) => App.Debug(account.Code + "-" + account.Id + ": " + fileName, "Binder");
    }

    public class AxLog : ListBox
    {
        public void AddData(string tool, string message, string category, bool addToDebug)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action)(() => AddData(tool, message, category, addToDebug)));
                return;
            }
            Items.Add(new Log { Time = DateTime.Now, Category = category, Message = message });
            if (addToDebug) App.Debug(message, category);
        }

        public void ClearData() => Items.Clear();

        /// <summary>The plain list has no labels of its own to translate.</summary>
        public void Translate() { }

        /// <summary>The plain list keeps no work running to stop.</summary>
        public void Stop() { }
    }

    public class AxScrape : DataGridView
    {
        public readonly BindingList<Lead> Datas = new BindingList<Lead>();

        /// <summary>Asks to open a result's address: a double-click on its row.</summary>
        public event EventHandler<string> OpenUrl;

        public AxScrape()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataSource = Datas;
            CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0) OpenUrl?.Invoke(this, Datas[e.RowIndex].Link);
            };
        }

        public int ResultCount(string tool) => Datas.Count;

        public void ClearData() => Datas.Clear();

        /// <summary>Writes the results as CSV to the file, or to results.csv in the data folder when no name is given.</summary>
        public void ExportData(string fileName)
        {
            if (fileName == "") fileName = Path.Combine(App.DataFolder, "results.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            var rows = Datas.Select(l => string.Join(",", new[] { l.Link, l.Title, l.Phone }.Select(v => "\"" + (v ?? "").Replace("\"", "\"\"") + "\"")));
            File.WriteAllLines(fileName, new[] { "Link,Title,Phone" }.Concat(rows));
        }

        /// <summary>The grid's headers are the leads' own field names.</summary>
        public void Translate() { }

        /// <summary>The plain grid keeps no work running to stop.</summary>
        public void Stop() { }
    }

    public class ObsalinBrowserConfig
    {
        public bool IsDefaultImageDetection { get; set; }

        public string SessionFolder { get; set; }

        public string OpeningUrl { get; set; }

        public bool AutoInitBrowser { get; set; }

        public bool AutoInitDriver { get; set; }

        public bool AutoOpenDevTools { get; set; }

        public bool IsAllowImages { get; set; }

        public bool DeleteFolderBeforeStart { get; set; }

        public bool IsDebug { get; set; }
    }

    public class ObsalinEventArgs : EventArgs { }

    /// <summary>Holds one browser, which it shows as Browser and as WebView, and its DevTools driver.</summary>
    public class AxBrowser
    {
        public AxBrowser(ObsalinBrowserConfig cfg)
        {
            Cfg = cfg;
        }

        public ObsalinBrowserConfig Cfg { get; }

        public Microsoft.Web.WebView2.WinForms.WebView2 Browser { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };

        public Microsoft.Web.WebView2.WinForms.WebView2 WebView => Browser;

        public WebView2DevToolsContext Driver { get; private set; }

        public event Action BrowserInitiated;

        public event Action BrowserReady;

        public event Action DriverInitiated;

        /// <summary>Raised for a blocked response; the stand-in loads no sub-resources, so it blocks none.</summary>
        public event EventHandler<ObsalinEventArgs> ResponseFiltered;

        /// <summary>Makes the browser's core, opens the configured first page, then tells that the browser is ready.</summary>
        public async Task InitBrowser()
        {
            await Browser.EnsureCoreWebView2Async();
            BrowserInitiated?.Invoke();
            if (Uri.TryCreate(Cfg.OpeningUrl, UriKind.Absolute, out var url)) Browser.Source = url;
            BrowserReady?.Invoke();
        }

        /// <summary>Makes the driver, opens the address when one is given, then tells that the driver is there.</summary>
        public async Task InitDriver(string url)
        {
            Driver = await Browser.CoreWebView2.CreateDevToolsContextAsync();
            if (url != "") Browser.Source = new Uri(url);
            DriverInitiated?.Invoke();
        }

        /// <summary>The stand-in loads only the page itself, never the sub-resources that these addresses block.</summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context) { }

        public void DisposeBrowser() => Browser.Dispose();
    }

    /// <summary>Writes values into the page's input boxes through the browser.</summary>
    public class SetBrowserValue
    {
        private readonly AxBrowser browser;

        public SetBrowserValue(AxBrowser browser)
        {
            this.browser = browser;
        }

        public enum Type
        {
            PlaceHolder,
            Value
        }

        public void SetValue(int index, string value, Type type) =>
            _ = browser.Browser.CoreWebView2.ExecuteScriptAsync($"document.getElementsByTagName('input')[{index}].{type.ToString().ToLower()} = {JsonConvert.SerializeObject(value)};");
    }

    public class ApiEntry
    {
        public string Text { get; set; }

        public string Link { get; set; }
    }

    public class ApiList
    {
        public List<ApiEntry> Data { get; set; }
    }

    /// <summary>Stands for the server that holds each site's category and location lists.</summary>
    public static class Api
    {
        /// <summary>Type "1" is the chosen category, "2" the categories, "3" the chosen location, "4" the locations,
        /// read from server.json ({ site: { type: [ { Text, Link } ] } }); Data is null where the file has no such list.
        /// A file answers the same whether refreshed or not, and whatever count is asked.</summary>
        public static Task<ApiList> API_GetCategoryOrLocationList(string site, string type, AxBrowser browser, bool refresh, int count)
        {
            var file = Path.Combine(App.DataFolder, "server.json");
            var server = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            return Task.FromResult(new ApiList { Data = server[site]?[type]?.ToObject<List<ApiEntry>>() });
        }

        /// <summary>The address with a "/" at its end.</summary>
        public static string GetValidUrlEnding(string url) => url.EndsWith("/") ? url : url + "/";

        /// <summary>How many parts the slashes cut the address into: "http://host/a/b/" has four.</summary>
        public static int GetTotalSegments(string url) => url.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
    }

    public class UserList
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<Lead> Leads { get; set; } = new List<Lead>();
    }

    /// <summary>The user's lead lists, kept in lists.json.</summary>
    public static class UserLists
    {
        private static string FileName => Path.Combine(App.DataFolder, "lists.json");

        public static List<UserList> All() => File.Exists(FileName) ? JsonConvert.DeserializeObject<List<UserList>>(File.ReadAllText(FileName)) : new List<UserList>();

        /// <summary>Makes a new empty list, named by its number.</summary>
        public static UserList Add()
        {
            var lists = All();
            var list = new UserList { Id = Guid.NewGuid().ToString("N"), Name = "List " + (lists.Count + 1) };
            lists.Add(list);
            Write(lists);
            return list;
        }

        /// <summary>Puts the leads into the list, keyed by link, and answers how many were new, changed and unchanged.</summary>
        public static (int Inserted, int Updated, int Ignored) Save(string listId, IEnumerable<Lead> leads)
        {
            var lists = All();
            var list = lists.First(l => l.Id == listId);
            int inserted = 0, updated = 0, ignored = 0;
            foreach (var lead in leads)
            {
                int at = list.Leads.FindIndex(l => l.Link == lead.Link);
                if (at < 0)
                {
                    list.Leads.Add(lead);
                    inserted++;
                }
                else if (JToken.DeepEquals(JToken.FromObject(list.Leads[at]), JToken.FromObject(lead)))
                {
                    ignored++;
                }
                else
                {
                    list.Leads[at] = lead;
                    updated++;
                }
            }
            Write(lists);
            return (inserted, updated, ignored);
        }

        private static void Write(List<UserList> lists)
        {
            Directory.CreateDirectory(App.DataFolder);
            File.WriteAllText(FileName, JsonConvert.SerializeObject(lists, Formatting.Indented));
        }
    }
}

namespace Obsalin.Shared.Models
{
    public class Lead
    {
        public string Link { get; set; }

        public string Title { get; set; }

        public string Phone { get; set; }
    }

    public class LeadTarget
    {
        public string Link { get; set; }

        public string Title { get; set; }

        public bool IsDone { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }

        public string Category { get; set; }

        public string Message { get; set; }

        public override string ToString() => $"{Time:HH:mm:ss} [{Category}] {Message}";
    }
}

namespace Obsalin.Utils
{
    using AngleSharp.Dom;
    using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

    public static class WebView2Helper
    {
        /// <summary>The first element that the selector finds, or null where it finds none or is empty;
        /// a bad selector gives null too when errors are caught.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string selector, bool catchErrors)
        {
            if (string.IsNullOrEmpty(selector)) return null;
            try
            {
                return await driver.QuerySelectorAsync(selector);
            }
            catch (DomException) when (catchErrors)
            {
                return null;
            }
        }
    }

    public class RandomGenerator
    {
        private static readonly Random Random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max) => Random.Next(min, max + 1);
    }
}
