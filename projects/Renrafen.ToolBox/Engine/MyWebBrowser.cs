// Stand-in for the missing page-automation engine's embedded browser: shows the address it is sent to and opens it in the default browser on a click; no page is rendered.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 页面加载完成时的通知
    /// </summary>
    public delegate void MyDocumentCompleteHandler(WebBrowserInfo wbInfo);

    /// <summary>
    /// 加载完成的页面
    /// </summary>
    public class WebBrowserInfo
    {
        public object MyDocument { get; set; }

        public Uri Uri { get; set; }

        public string Url { get; set; }

        public HtmlBody Body { get; set; }
    }

    /// <summary>
    /// 页面的 body
    /// </summary>
    public class HtmlBody
    {
        public string innerHTML { get; set; }
    }

    /// <summary>
    /// 内嵌浏览器的替身：不显示网页，只显示要打开的地址，点击后用默认浏览器打开
    /// Stand-in for the engine's embedded browser: it renders no page; it shows the address it is
    /// sent to, and a click opens that address in the default browser.
    /// </summary>
    public class MyWebBrowser : UserControl
    {
        private readonly LinkLabel _link = new LinkLabel();

        public MyWebBrowser()
        {
            _link.Dock = DockStyle.Fill;
            _link.TextAlign = ContentAlignment.MiddleCenter;
            _link.LinkClicked += delegate
            {
                if (!string.IsNullOrEmpty(this.LocationUrl))
                {
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(this.LocationUrl);
                }
            };
            this.Controls.Add(_link);
        }

        public event MyDocumentCompleteHandler MyDocumentComplete;

        /// <summary>
        /// 当前地址（设计器给出初始值 about:blank）
        /// </summary>
        public string LocationUrl { get; set; }

        /// <summary>
        /// 页面源码：这里不加载页面，只保存设定的值
        /// </summary>
        public string DocumentSource { get; set; }

        public string DocumentTitle { get; set; }

        public object ObjectForScripting { get; set; }

        public bool AlertConfirm { get; set; }
        public bool AllowAlertInfo { get; set; }
        public bool AllowNewWindow { get; set; }
        public bool Border3DEnabled { get; set; }
        public bool DownloadActiveX { get; set; }
        public bool DownloadFrames { get; set; }
        public bool DownloadImages { get; set; }
        public bool DownloadJava { get; set; }
        public bool DownloadScripts { get; set; }
        public bool DownloadSounds { get; set; }
        public bool DownloadVideo { get; set; }
        public string FileDownloadDirectory { get; set; }
        public bool InserJsCodeWhenDocumentComplete { get; set; }
        public bool IsLeftMouseClicked { get; set; }
        public bool IsWebBrowserContextMenuEnabled { get; set; }
        public bool NeedInsertJSCode { get; set; }
        public bool OffLine { get; set; }
        public bool RegisterAsBrowser { get; set; }
        public bool RegisterAsDropTarget { get; set; }
        public bool RegisterForInternalDragDrop { get; set; }
        public bool ScrollBarsEnabled { get; set; }
        public bool SendSourceOnDocumentCompleteWBEx { get; set; }
        public bool Silent { get; set; }
        public IfacesEnumsStructsClasses.TextSizeWB TextSize { get; set; }
        public bool UseInternalDownloadManager { get; set; }
        public int WBDOCDOWNLOADCTLFLAG { get; set; }
        public IfacesEnumsStructsClasses.DOCHOSTUIDBLCLK WBDOCHOSTUIDBLCLK { get; set; }
        public int WBDOCHOSTUIFLAG { get; set; }

        public void Navigate(string url)
        {
            this.LocationUrl = url;
            _link.Text = url;
        }

        public void Navigate2(string url)
        {
            Navigate(url);
        }
    }

    /// <summary>
    /// 用完的浏览器在空闲时释放
    /// </summary>
    public static class WebBrowserDisposer
    {
        private static readonly List<Control> _browsers = new List<Control>();

        public static void AddWebBrowserNeedDispose(Control browser)
        {
            lock (_browsers)
            {
                _browsers.Add(browser);
            }
            Application.Idle -= DisposeBrowsers;
            Application.Idle += DisposeBrowsers;
        }

        private static void DisposeBrowsers(object sender, EventArgs e)
        {
            Application.Idle -= DisposeBrowsers;
            Control[] browsers;
            lock (_browsers)
            {
                browsers = _browsers.ToArray();
                _browsers.Clear();
            }
            foreach (Control browser in browsers)
            {
                if (browser.Parent == null)
                {
                    browser.Dispose();
                }
            }
        }
    }
}
