/*
 * Stand-in for the WebView2 browser (Microsoft.Web.WebView2.*) and WebView2.DevTools.Dom. The served
 * WebView2 package needs Edge's Windows-only runtime to make a CoreWebView2, and WebView2.DevTools.Dom
 * is not served, so this plain browser draws nothing and runs no script: setting Source loads the page
 * (a file: or http://localhost address) into an AngleSharp document, and the DevTools context queries it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Html.Parser;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext
    {
        All
    }

    public class CoreWebView2
    {
        internal CoreWebView2(WinForms.WebView2 view)
        {
            View = view;
        }

        internal WinForms.WebView2 View { get; }

        /// <summary>Runs no script: answers "null", as a script with no result does.</summary>
        public Task<string> ExecuteScriptAsync(string javaScript) => Task.FromResult("null");
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : System.Windows.Forms.Control
    {
        private Uri source;

        /// <summary>Null until EnsureCoreWebView2Async has made it, as in the real control.</summary>
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            CoreWebView2 = CoreWebView2 ?? new CoreWebView2(this);
            return Task.CompletedTask;
        }

        /// <summary>The page last loaded; a page that can't be had loads as an empty document.</summary>
        internal IDocument Document { get; private set; } = new HtmlParser().ParseDocument("");

        public Uri Source
        {
            get => source;
            set
            {
                source = value;
                string html = "";
                try
                {
                    if (value.IsFile) html = File.ReadAllText(value.LocalPath);
                    else if (value.IsLoopback) using (var web = new WebClient()) html = web.DownloadString(value);
                }
                catch (Exception ex) when (ex is IOException || ex is WebException || ex is UnauthorizedAccessException)
                {
                }
                Document = new HtmlParser().ParseDocument(html);
            }
        }
    }
}

namespace WebView2.DevTools.Dom
{
    using Microsoft.Web.WebView2.Core;
    using Microsoft.Web.WebView2.WinForms;

    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core) => Task.FromResult(new WebView2DevToolsContext(core.View));
    }

    /// <summary>Queries whatever page the browser holds at the time of the call.</summary>
    public class WebView2DevToolsContext
    {
        private readonly WebView2 view;

        internal WebView2DevToolsContext(WebView2 view)
        {
            this.view = view;
        }

        public Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            var element = view.Document.QuerySelector(selector);
            return Task.FromResult(element == null ? null : new HtmlElement(view, element));
        }

        public Task<HtmlElement[]> QuerySelectorAllAsync(string selector) =>
            Task.FromResult(view.Document.QuerySelectorAll(selector).Select(e => new HtmlElement(view, e)).ToArray());

        public Task<string> GetContentAsync() => Task.FromResult(view.Document.DocumentElement.OuterHtml);

        public Task DisposeAsync() => Task.CompletedTask;
    }

    public class HtmlElement
    {
        private readonly WebView2 view;
        private readonly IElement element;

        internal HtmlElement(WebView2 view, IElement element)
        {
            this.view = view;
            this.element = element;
        }

        public Task<string> GetAttributeAsync(string name) => Task.FromResult(element.GetAttribute(name));

        public Task<string> GetInnerTextAsync() => Task.FromResult(element.TextContent.Trim());

        /// <summary>A link takes the browser to its address; other elements do nothing on a click here.</summary>
        public Task ClickAsync()
        {
            var href = element.GetAttribute("href");
            if (href != null) view.Source = new Uri(view.Source, href);
            return Task.CompletedTask;
        }

        /// <summary>The stand-in lays nothing out, so every element is already in view.</summary>
        public Task ScrollIntoViewIfNeededAsync() => Task.CompletedTask;
    }
}
