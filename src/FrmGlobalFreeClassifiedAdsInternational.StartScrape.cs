/*
 * Begins a scrape run from the form. After checking that a save list is chosen, it copies the form
 * settings into Session and clears the log, the results and the targets. It then locks the input
 * controls, resets the page, scroll and counter state, enables the save timers, saves the session
 * and initializes the browser driver. The flags set here, IsProcessing true and IsStopScroll
 * false, are the ones the scroll loop checks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using AngleSharp;
using AngleSharp.Dom;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin.Shared;
using Sunny.UI;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational : FrmWithCallBack
    {
        private async void StartScrape()
        {
            int step = 0;
            try
            {
                step = 1;
                // Without a selected save list the run is refused before any control or Session
                // value is touched.
                if (string.IsNullOrEmpty(SaveToList.Text))
                {
                    ShowWarningDialog(BaseConfig<CT>.Current.SelectListBeforeStart, false);
                    return;
                }
                step = 2;
                BtnProses.Enabled = false;
                step = 3;
                /* SETTING */
                Session.Category = Category.Text;
                Session.Country = Country.Text;
                // The unlimited sign is replaced by 111 in the text box itself so the
                // Convert.ToInt32 calls receive digits; any other non-numeric text throws and
                // lands in the catch.
                if (LimitResults.Text == "∞") LimitResults.Text = "111";
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                Session.IsDebug = IsDebug.Checked;
                Session.IsLoadImage = IsLoadImages.Checked;
                step = 4;
                /* DEBUGING */
                Session.LastProcess = "";
                /* LOGIN STUFF */
                AddLog(BaseConfig<CT>.Current.Starting, "Browser initializing...", false);
                FrmMenu.BinderSetFileName(Account, global::Module1.SERT("댼", 2098508556));

                /* CLEAR, PASSING AND RESET EXPORT DATA */
                Log.ClearData();
                Result.ClearData();
                Session.Targets.Clear();

                /* CLONE SETTING TO SESSION */
                Session.SearchKeyword = "";
                Session.Category = Category.Text;
                Session.Country = Country.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                // Both lists come from every checked node at any depth, with Name giving the ids
                // and Text the labels, in the same order.
                Session.ListIds = SaveToList.Nodes.Descendants().Where(n => n.Checked).Select(n => n.Name).ToList();
                Session.ListIdsStr = SaveToList.Nodes.Descendants().Where(n => n.Checked).Select(n => n.Text).ToList();
                Session.IsDebug = IsDebug.Checked;

                /* SUSPEND CREDENTIAL */
                Category.Enabled = false;
                Country.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnAddList.Enabled = false;
                BtnRefreshList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = false;
                BtnExportToExcel.Visible = Result.Datas.Count > 0;

                /* PROCCESS SETTING */
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = true;
                Session.IsStopScroll = false;
                // The start button, disabled at step 2, is enabled again here and relabelled as
                // the stop button.
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;

                /* RESET */
                Session.JmlInsert = 0;
                Session.JmlUpdate = 0;
                Session.JmlIgnored = 0;
                step = 5;

                /* SAVE TO DATABASE */
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                Session.LastUpdate = DateTime.UtcNow;
                SaveSession(false);
                step = 6;

                /* INIT BROWSER */
                await Browser.InitDriver("");
            }
            catch (Exception ex)
            {
                // On any failure the step and message are logged and StopScrape is called.
                AddLog(string.Format("{0} {1}", step, ex.Message), "Exception", false);
                StopScrape();
            }
        }
    }
}
