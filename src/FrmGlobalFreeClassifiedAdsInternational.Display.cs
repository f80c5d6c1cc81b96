/*
 * Updates the form's labels from worker code, forwards log messages, and relabels every control
 * from one translation set. Log and Result are optional and skipped when null.
 */
namespace Obsalin;

using Sunny.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using Z.ExtensionMethods;

using CT = Translate.GlobalFreeClassifiedInternational.Controls;

public partial class FrmGlobalFreeClassifiedAdsInternational : FrmWithCallBack
{
    /// <summary>
    /// Invoke runs the update on the UI thread, so a worker can call this. For example, inSecond 5
    /// ends the text with "(Please wait 5 seconds, before continue ...)".
    /// </summary>
    public void ShowWaiting(int inSecond) => Invoke(new Action(() => LblData.Text = "Data : " + Result?.ResultCount(ToolName) + $" (Please wait {inSecond} seconds, before continue ...)"));
    /// <summary>
    /// Does nothing when Log is null.
    /// </summary>
    public void AddLog(string Message, string Category = "Info", bool AddToDebug = true) => Log?.AddData(ToolName, Message, Category, AddToDebug);
    public void TranslateForm()
    {
        var TD = BaseConfig<CT>.Current;

        LblCategory.Text = TD.Category;
        LblLimitResults.Text = TD.LimitResults;
        // Replaces any waiting text that ShowWaiting has set.
        LblData.Text = TD.Data;
        LblSaveToList.Text = TD.SaveToList;
        LblOptions.Text = TD.Options;
        IsDebug.Text = TD.IsDebug;
        IsLoadImages.Text = TD.IsLoadImages;
        BtnProses.Text = TD.Start;
        BtnContinue.Text = TD.Continue;
        BtnExportToExcel.Text = TD.ExportToExcel;
        BtnOtherOptions.Text = TD.OtherOptions;
        BtnActions.Text = TD.Actions;
        MnClearCache.Text = TD.ClearCache;
        MnTest.Text = TD.Test;
        TabProcess.Text = TD.Process;
        TabResult.Text = TD.Results;
        TabLogs.Text = TD.Logs;

        // Log and Result relabel their own contents after the form's controls.
        Log?.Translate();
        Result?.Translate();
    }
    protected override void Dispose(bool disposing)
    {
        // Designer components are freed only on an explicit dispose, not during finalization.
        if (disposing && (components != null)) { components.Dispose(); }
        base.Dispose(disposing);
    }
}
