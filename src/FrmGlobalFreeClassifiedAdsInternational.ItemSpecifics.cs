/*
 * Holds GetCategoryId, which returns an empty string for any category name, null included, without
 * reading its argument.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Obsalin.Shared;
using Obsalin.Shared.Models;
using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational : Obsalin.Shared.FrmWithCallBack
    {
        #region Item-Specifics
        private string GetCategoryId(string Category)
        {
            return "";

        }
        #endregion
    }
}
