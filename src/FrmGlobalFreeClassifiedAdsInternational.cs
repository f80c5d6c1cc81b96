/*
 * A Windows Forms window that embeds a WebView2 browser for scraping classified ads, with a log
 * tab and a results tab. The constructor loads the session, adds the log and result controls,
 * builds the browser from the session's category and country, and wires up two timers. The process
 * button starts or stops a run depending on Session.IsProcessing. While it runs, timerSaveToDb
 * saves to the database every three seconds and timerSaveSetting saves the session every thirty
 * seconds. Stop ends the session flag, stops both panels and disposes the driver and browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Newtonsoft.Json;
using System.Runtime.InteropServices;
using Obsalin.Shared;

using Sunny.UI;

using WebView2.DevTools.Dom;

using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using System.Timers;




namespace Obsalin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class FrmGlobalFreeClassifiedAdsInternational : FrmWithCallBack
    {
        public Account Account;
        public dynamic FrmMenu;
        /// <summary>
        /// Identifier of this tool; ToolCode, ToolName and UrlUtama are filled in elsewhere, and
        /// UrlUtama forms the middle of the opening URL.
        /// </summary>
        public int ToolId = 670;
        public string ToolCode = "";
        public string ToolName = "";
        public string UrlUtama = "";
        /// <summary>
        /// Number of new messages; ResetCount sets it back to zero.
        /// </summary>
        public int CountNewMessage = 0;

        private AxLog Log;
        private AxScrape Result;

        private AxBrowser Browser;
        private AppSession Session;

        private WebView2DevToolsContext Driver;
        private bool IsLastSessionNotCompleted = false;
        private DateTime LastUpdateSession = DateTime.Now;
        private List<string> LstStr = new List<string>();
        private readonly HtmlParser Parser = new HtmlParser();

        /// <summary>
        /// Created disabled. Elapsed fires on a thread-pool thread, so its handler marshals the
        /// save onto the UI thread.
        /// </summary>
        private readonly System.Timers.Timer timerSaveSetting = new System.Timers.Timer
        {
            Interval = 30000,
            Enabled = false
        };

        /// <summary>
        /// Runs every 3 seconds once started. The constructor only attaches the handler and does
        /// not start it.
        /// </summary>
        private readonly System.Timers.Timer timerSaveToDb = new System.Timers.Timer
        {
            Interval = 3000,
            Enabled = false
        };

        private System.ComponentModel.IContainer components = null;
        private UISplitContainer MainContainer;
        private UITabControl Tab1;
        private TabPage TabProcess;
        private TabPage TabResult;
        private TabPage TabLogs;
        private UIButton BtnProses;
        private UICheckBox IsLoadImages;
        private UIButton BtnExportToExcel;
        private UILabel LblOptions;
        private UILabel LblLimitResults;
        private UITextBox LimitResults;
        private UILabel LblData;
        private UICheckBox IsDebug;
        private UIButton BtnActions;
        private UIProcessBar Progres;
        private UIButton BtnOtherOptions;
        private UIProgressIndicator Waiting;
        private System.Windows.Forms.Timer TimerWaiting;
        private UIComboBox Category;
        private UILabel LblCategory;
        private UIButton BtnContinue;
        private UILabel LblSaveToList;
        private UIComboTreeView SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UIContextMenuStrip MnActions;
        private ToolStripMenuItem MnClearCache;
        private ToolStripMenuItem MnTest;
        private UIComboBox Country;
        private UILabel LblCountry;

        /// <summary>
        /// InitializeComponent must run first, because TabLogs, TabResult, the checkboxes and
        /// MainContainer are created there. Session must load before SetupBrowser, which reads its
        /// Category and Country.
        /// </summary>
        public FrmGlobalFreeClassifiedAdsInternational(Account account, dynamic frmMenu)
        {
            InitializeComponent();
            this.Account = account;
            FrmMenu = frmMenu;
            Session = LoadSession();
            Log = new AxLog { Dock = DockStyle.Fill };
            TabLogs.Controls.Add(Log);
            Result = new AxScrape { Dock = DockStyle.Fill };
            Result.OpenUrl += OnResultOpenUrl;
            TabResult.Controls.Add(Result);
            SetupBrowser();
            TranslateForm();
            App.TranslateForms.Add(this);
            timerSaveToDb.Elapsed += OnTimerSaveToDb;
            // The false argument is passed to SaveSession on every periodic save.
            timerSaveSetting.Elapsed += (s, e) => Invoke((Action)(() => SaveSession(false)));
            RefreshSaveToList();
        }

        /// <summary>
        /// One button toggles the run: it starts a scrape when none is running, and otherwise stops
        /// it and logs that the user stopped it.
        /// </summary>
        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing == false)
            {
                StartScrape();
            }
            else
            {
                StopScrape();
                AddLog(CT.Current.StopByUser, "", true);
            }
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            Invoke((Action)(() =>
            {
            }));
        }

        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            Result.ExportData("");
        }

        private void BtnActions_Click(object sender, EventArgs e)
        {
            BtnActions.ShowContextMenuStrip(MnActions, 0, BtnActions.Height);
        }

        private void MnTest_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter acts like clicking the process button, so pressing it during a run stops the run.
        /// Setting Handled keeps the key from being processed further.
        /// </summary>
        private void LimitResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                BtnProses_Click(this, e);
            }
        }

        /// <summary>
        /// Only numeric text updates the limit. Empty or non-numeric text leaves the previous
        /// TargetLimit unchanged.
        /// </summary>
        private void LimitResults_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(LimitResults.Text) == false)
            {
                if (LimitResults.Text.IsNumber()) Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
            }
        }

        /// <summary>
        /// The debug flag is kept in Session even before the browser exists. The browser config is
        /// only updated once Browser has been created.
        /// </summary>
        private void IsDebug_CheckedChanged(object sender, EventArgs e)
        {
            Session.IsDebug = IsDebug.Checked;
            if (Browser != null) Browser.Cfg.IsDebug = IsDebug.Checked;
        }

        /// <summary>
        /// Unlike the debug flag, the image setting is not stored in Session. It reaches the
        /// browser only through its config.
        /// </summary>
        private void IsLoadImages_CheckedChanged(object sender, EventArgs e)
        {
            if (Browser != null) Browser.Cfg.IsAllowImages = IsLoadImages.Checked;
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            Invoke((Action)(() =>
            {
            }));
        }

        private void OnBrowserInitiated()
        {
            try
            {
                Invoke((Action)(() =>
                {
                }));
            }
            catch
            {
            }
        }

        private void OnResponseFiltered(object sender, ObsalinEventArgs e)
        {
        }

        /// <summary>
        /// The results panel asks for a URL, and the embedded browser navigates to it by setting
        /// Source.
        /// </summary>
        private void OnResultOpenUrl(object sender, string e)
        {
            Browser.WebView.Source = new Uri(e);
        }

        /// <summary>
        /// The timer is stopped during the save so a slow save cannot overlap the next tick. The
        /// finally block restarts it even after a failed save, whose exception is swallowed.
        /// </summary>
        private void OnTimerSaveToDb(object source, EventArgs e)
        {
            try
            {
                timerSaveToDb.Stop();
                SaveToMyObsaLin();
            }
            catch
            {
            }
            finally
            {
                timerSaveToDb.Start();
            }
        }

        private void SetupBrowser()
        {
            // Records how far setup got (1 = building the config, 2 = attaching events, 3 = adding
            // the view), so the error log can report the step that failed.
            int stepBrowser = 0;
            try
            {
                stepBrowser = 1;

                // Each account gets its own session folder under its code and id, so browser data
                // is kept separate per account.
                string SessionFolder = App.PathSessions + this.Account.Code + "\\" + this.Account.Id + "\\";

                string ID_Category = GetCategoryId(Session.Category);
                string ID_Country = GetCountryId(Session.Country);

                ID_Country = ID_Country.SplitFirst("@", false);

                // For example, a country prefix "A", UrlUtama "B" and category id "C" give "AB/C".
                string OpeningUrl = ID_Country + UrlUtama + "/" + ID_Category;

                // Automatic initialisation of the browser and driver and automatic DevTools are
                // turned off. The events attached below report the browser's progress.
                ObsalinBrowserConfig Cfg = new ObsalinBrowserConfig
                {
                    IsDefaultImageDetection = true,
                    SessionFolder = SessionFolder,
                    OpeningUrl = OpeningUrl,
                    AutoInitBrowser = false,
                    AutoInitDriver = false,
                    AutoOpenDevTools = false,
                    IsAllowImages = IsLoadImages.Checked,
                    DeleteFolderBeforeStart = false,
                    IsDebug = IsDebug.Checked,
                };

                Browser = new AxBrowser(Cfg);
                stepBrowser = 2;
                Browser.BrowserInitiated += this.OnBrowserInitiated;
                Browser.BrowserReady += this.OnBrowserReady;
                Browser.DriverInitiated += this.OnDriverInitiated;
                Browser.ResponseFiltered += this.OnResponseFiltered;
                stepBrowser = 3;
                // The browser view occupies the left panel of the split container.
                MainContainer.Panel1.Controls.Add(Browser.WebView);
            }
            catch (Exception ex)
            {
                AddLog(string.Format("", stepBrowser, ex.Message), "", true);
            }
        }

        private void StopScrape()
        {
            // AfterProcess runs through Invoke so it executes on the UI thread.
            Invoke((Action)(() =>
            {
                AfterProcess();
            }));
        }

        /// <summary>
        /// Each member is checked for null, so Stop can be called even if setup never completed.
        /// The session flag is cleared first so the run counts as stopped before teardown.
        /// </summary>
        public void Stop()
        {
            Session.IsProcessing = false;
            Log?.Stop();
            Result?.Stop();
            Driver?.DisposeAsync();
            Browser?.DisposeBrowser();
        }

        public void ResetCount()
        {
            CountNewMessage = 0;
        }
    }
}
