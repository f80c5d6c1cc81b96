using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.DevToolsProtocolExtension;
using Microsoft.Web.WebView2.WinForms;
using Obsalin.Shared;
using Obsalin.Shared.Models;
using Obsalin.Shared.Workers;
using Obsalin.Shared.Workers.Auditors;
using Obsalin.Shared.Workers.ReadScripts;
using Obsalin.Shared.Workers.ScrapeHtmls;
using Obsalin.Shared.Workers.Uploaders;
using Sunny.UI;
using SunnyUI.Common;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational : Obsalin.Shared.FrmWithCallBack
    {
        #region Item-Specifics
        private string GetCategoryId(string Category)
        {
            string result = "";
            return result;

        }
        #endregion
    }
}
