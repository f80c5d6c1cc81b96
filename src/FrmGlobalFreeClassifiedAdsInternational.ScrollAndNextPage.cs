/*
 * Drives one round of list scraping in the browser page, then starts the next round by calling
 * itself again. Each round waits a random list interval and stops the scrape if the page shows a
 * ban or no-result element or has no list. It ends scrolling through GetList and GetDetail when
 * the scroll element is missing or ScrollKe passes 1000. It then reads the list and hands off to
 * GetDetail once Session.Targets reaches Session.TargetLimit; otherwise it moves to the next page
 * between two random waits. The Session flags IsStopScroll and IsProcessing gate every stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Obsalin.Utils;
using static Module1;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational : FrmWithCallBack
    {
        public async void ScrollAndNextPage()
        {
            // Records the last stage reached so the catch block can report where a failure
            // happened; several branches share the value 7.
            int step = 0;
            try
            {
                step = 1;
                Session.LastProcess = SERT("", 175650596);
                step = 2;
                // When scrolling is already stopped, the waits and page checks are skipped and the
                // method goes straight to reading the list.
                if (Session.IsStopScroll == false)
                {
                    step = 3;
                    // Random whole-second pause taken from the configured list interval; a result
                    // of 4, for example, becomes a 4000 ms delay below.
                    int IntervalScroll = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);

                    ShowWaiting(IntervalScroll);
                    await Task.Delay(IntervalScroll * 1000);
                    step = 6;

                    // A match here, or in the next lookup, means the page cannot be scraped, so
                    // the whole scrape is stopped and a warning is shown.
                    var elementBan = await WebView2Helper.FindElementSafe(Driver, SERT("", 1062245011), true);

                    if (elementBan != null)
                    {
                        step = 7;
                        StopScrape();
                        AddLog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, SERT("ㄢㄅㄍ\u3104", 545730923), true);
                        ShowWarningDialog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, true);
                        return;
                    }

                    var elementNoResult = await WebView2Helper.FindElementSafe(Driver, SERT("", 1140284724), true);
                    if (elementNoResult != null)
                    {
                        step = 7;
                        StopScrape();
                        AddLog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, SERT("⫢⫅⫍⫄", 145697451), true);
                        ShowWarningDialog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, true);
                        return;
                    }

                    // The list element must exist; without it there is nothing to read, so the
                    // scrape stops in the same way.
                    var elementList = await WebView2Helper.FindElementSafe(Driver, SERT("", 2094030058), true);
                    if (elementList == null)
                    {
                        step = 7;
                        StopScrape();
                        AddLog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, SERT("崋崬崤崭", 388455746), true);
                        ShowWarningDialog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, true);
                        return;
                    }

                    step = 8;
                    // A missing scroll target is treated as the end of the list: scrolling stops,
                    // the current list is collected and detail fetching begins.
                    var elementToScroll = await WebView2Helper.FindElementSafe(Driver, SERT("", 553160580), true);
                    if (elementToScroll == null)
                    {
                        step = 9;
                        Session.IsStopScroll = true;
                        AddLog(Sunny.UI.BaseConfig<CT>.Current.ReachedLimitList, SERT("쮦쮁쮉쮀", 1202506735), true);
                        await GetList();
                        GetDetail();
                        return;
                    }

                    step = 10;
                    // ScrollKe is not raised in this method and is reset to 1 on every page
                    // change; above 1000 it ends scrolling like the branch above.
                    if (Session.ScrollKe > 1000)
                    {
                        step = 11;
                        Session.IsStopScroll = true;
                        AddLog(string.Format(SERT("➊⟁➌⟑⟒➊⟀➌", 380905457), Sunny.UI.BaseConfig<CT>.Current.ReachedLimitScroll, Session.ScrollKe), SERT("ﻳﻔﻜﻕ", 2131099322), true);
                        await GetList();
                        GetDetail();
                        return;
                    }

                    // Returns without starting detail work when IsProcessing was switched off
                    // during the wait.
                    if (!Session.IsProcessing)
                    {
                        return;
                    }

                    step = 12;
                    if (elementToScroll != null)
                    {
                        await elementToScroll.ScrollIntoViewIfNeededAsync();
                    }
                }

                step = 13;
                // count is the number of entries GetList returns for the current page, and it
                // decides whether to move on or stop.
                List<HtmlElement> list = await GetList();
                int count = list.Count;
                if (Session.IsDebug)
                {
                    AddLog(string.Format(SERT("⫝̸⫭⫫⫩⪬⫷⪼⫱⪬⪡⪬⫷⪽⫱⪬⫩⫠⫩⫡⫩⫢⫸⫿⪬⪡⪬⫝⫹⫩⫹⫩⪬⫷⪾⫱⪬⫨⫭⫸⫭", 291711628), Session.Page, count, Session.Targets.Count), SERT("㋀㋧㋯㋦", 1106129545), true);
                }
                step = 14;
                if (count > 0)
                {
                    step = 15;
                    await GetList();
                    if (!Session.IsProcessing)
                    {
                        return;
                    }

                    step = 17;
                    // Once Targets.Count reaches TargetLimit, for example 111 of 111, scrolling
                    // stops and only GetDetail runs.
                    if (!(Session.Targets.Count < Session.TargetLimit))
                    {
                        Session.IsStopScroll = true;
                        AddLog(string.Format(SERT("", 1177051534), Sunny.UI.BaseConfig<CT>.Current.ReachedLimitTarget, Session.TargetLimit, Sunny.UI.BaseConfig<CT>.Current.Data), SERT("", 1582057307), true);
                        GetDetail();
                        return;
                    }

                    step = 18;
                    HtmlElement elementNextPage = await WebView2Helper.FindElementSafe(Driver, SERT("", 1240189350), true);

                    step = 20;
                    if (count >= 1)
                    {
                        // The page counter moves on before the click, so the log below shows the
                        // page being opened, and the scroll count restarts at 1.
                        Session.Page++;
                        Session.ScrollKe = 1;
                        step = 21;
                        if (elementNextPage != null)
                        {
                            step = 22;
                            int wait = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(wait);
                            await Task.Delay(wait * 1000);

                            // Checked again after the wait because IsProcessing can change while
                            // it runs; no click happens then.
                            if (!Session.IsProcessing)
                            {
                                return;
                            }

                            step = 23;
                            AddLog(string.Format(SERT("⟑⟆⟕⟀ ⟒⟍⟀⟖⟌⟙⟖⟏⟑⟐⟘:{0}", 555863387), Sunny.UI.BaseConfig<CT>.Current.GoToPage, Session.Page), SERT("ꓤ꓃\ua4cb꓂", 243967149), true);
                            await elementNextPage.ScrollIntoViewIfNeededAsync();
                            await elementNextPage.ClickAsync();
                            step = 24;
                            int wait1 = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                            ShowWaiting(wait1);
                            await Task.Delay(wait1 * 1000);
                        }
                        else
                        {
                            // Without a next-page element only a log line is written; IsStopScroll
                            // is left as it is, so the call below still starts another round.
                            AddLog(Sunny.UI.BaseConfig<CT>.Current.LinkNextPageNotFound, SERT("钰钗钟钖", 148018425), true);
                        }
                    }
                }
                else
                {
                    // An empty list ends the run: scrolling is flagged off and the scrape is
                    // stopped.
                    Session.IsStopScroll = true;
                    AddLog(Sunny.UI.BaseConfig<CT>.Current.NoResultStop, SERT("\ue750\ue777\ue77f\ue776", 175761177), true);
                    StopScrape();
                }

                step = 25;
                if (!Session.IsStopScroll)
                {
                    // The call is not awaited, so this round ends once the new one yields; the new
                    // round handles its own exceptions in its own catch.
                    ScrollAndNextPage();
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the step number and message, then the scrape is
                // stopped; the recursive call sits inside the try, so a failure never starts
                // another round.
                AddLog(string.Format(SERT("TAPD ⫣{0}:錺⛇{1}趲", 1454763799), step, ex.Message), SERT("蝆蝱蝱蝬蝱", 1532200707), true);
                StopScrape();
            }
        }


    }
}
