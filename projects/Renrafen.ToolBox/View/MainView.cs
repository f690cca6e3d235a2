/*
 * Main window that hosts tool views as tabs, passes menu and button clicks to the presenter, and
 * handles hiding to the tray and exiting. Each tool view sits in a tab page whose Tag is a
 * TabPageViewEntity holding the tool code and a dispose flag. GetTabItem and IsRightToolView use
 * that Tag to find pages by code and arguments, and CloseToolView uses it to decide whether a
 * removed page is disposed. ShowUseDialog runs the message loop and starts a one-shot timer that
 * fetches promotional data over HTTP and shows it. FormClosing lets the presenter cancel, exit or
 * hide; Exit sets _beforeAppExit first so a later FormClosing passes straight through.
 */
using Renrafen.ToolBox.Business.Properties;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Tool.ToolUI;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraBars;
using System.Threading;
using Renrafen.ApiClient.TopPicMove;
using Renrafen.CommonUtil;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Text;
using Renrafen.ToolBox.Business.View;

namespace Renrafen.ToolBox.View
{
    class MainView : DevExpress.XtraEditors.XtraForm, IMainView, IViewBase
    {
        #region 字段属性

        NotifyIcon notifyIcon;
        ContextMenuStrip notifyMenuStrip;
        ToolStripMenuItem tsMenuOpen;
        ToolStripMenuItem tsMenuExit;
        BarManager barManager1;
        Bar bar1;
        Bar bar3;
        BarDockControl barDockControlTop;
        BarDockControl barDockControlBottom;
        BarDockControl barDockControlLeft;
        BarDockControl barDockControlRight;

        ImageList imageList1;
        BarLargeButtonItem barItemStartPage;
        BarLargeButtonItem barItemShopSet;
        BarStaticItem barStaticItem1;
        BarStaticItem barStaticItem2;
        BarAndDockingController barAndDockingController1;
        Bar bar2;
        DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        BarStaticItem barStaticItem3;
        DevExpress.XtraTab.XtraTabControl xtraTabCtl;
        DevExpress.XtraEditors.PanelControl panel2;
        DevExpress.XtraEditors.PanelControl panelSmallTool;
        DevExpress.XtraEditors.SimpleButton btnIntoTest;

        ContextMenuStrip contextMenuStripForTab;
        ToolStripMenuItem tsMenuCloseTab;

        /// <summary>
        /// Set to true only by Exit and reset to false by ShowUseDialog; while true, FormClosing
        /// returns at once without asking the presenter, so the shutdown cannot be cancelled or
        /// turned into a hide.
        /// </summary>
        bool _beforeAppExit = false;

        /// <summary>
        /// Screen position of the last right mouse-down on the tray icon, used on mouse-up as the
        /// anchor for the tray menu.
        /// </summary>
        System.Drawing.Point _ptMouseDown = new Point();

        /// <summary>
        /// Tab page whose header was right-clicked most recently; any other mouse-down on the tab
        /// control sets it back to null, and tsMenuCloseTab_Click closes this page.
        /// </summary>
        DevExpress.XtraTab.XtraTabPage _tabPageHeaderClicked = null;

        /// <summary>
        /// One-shot flag that xtraTabCtl_MouseDown sets after a right-click on a header and
        /// contextMenuStripForTab_Opening clears, so the tab menu opens once per header right-click
        /// and never for clicks elsewhere in the control.
        /// </summary>
        bool _showContextMenuAfterHeaderClicked = false;
        private LinkLabel lnkToRenrafen;
        private Label label3;
        private DevExpress.XtraEditors.SimpleButton btnViewSysLog;
        private PictureBox picActive;
        /// <summary>
        /// One-shot timer: the constructor sets it up but leaves it off, ShowUseDialog turns it on,
        /// and timer1_Tick turns it off again before doing its work.
        /// </summary>
        System.Windows.Forms.Timer timer1 = null;
        private BarLargeButtonItem barItemOrder;
        private BarLargeButtonItem barItemSp;
        private DevExpress.XtraEditors.DropDownButton ddButtonSet;
        private DevExpress.XtraBars.PopupMenu popupMenuForSet;
        private BarButtonItem barItemSet;
        private BarButtonItem barItemChangeSkin;
        private BarButtonItem barItemPWD;
        private BarStaticItem barStaticItem4;
        private BarButtonItem barItemFeedBack;
        private BarButtonItem barItemHelp;
        private BarButtonItem barItemAbout;
        private DevExpress.XtraEditors.SimpleButton btnMsg;
        private DevExpress.XtraBars.PopupMenu popupMenuForOrder;
        private BarSubItem barSubItemOrderPrint;
        private BarSubItem barSubItemOrderStatis;
        private BarStaticItem barStaticItem5;
        private BarStaticItem barStaticItem6;
        private BarStaticItem barStaticItem7;
        private BarButtonItem barButtonItemOrderStatis;
        private BarButtonItem barButtonItemOrderTb;
        private BarButtonItem barButtonItemOrderAli;
        private BarButtonItem barButtonItemOrderGYS;
        private BarButtonItem barButtonItemOrderPP;
        private BarButtonItem barButtonItemOrderJD;
        private BarButtonItem barButtonItemOrderAmazon;
        private BarButtonItem barButtonItemOrderSuning;
        private BarButtonItem barButtonItemOrderWeidian;
        private BarButtonItem barButtonItemOrderMLS;
        private DevExpress.XtraBars.PopupMenu popupMenuForItem;
        private BarSubItem barSubItemItemCopy;
        private BarButtonItem barButtonItemMoveToTB;
        private BarButtonItem barButtonItemMoveToPP;
        private BarButtonItem barButtonItemMoveToJD;
        private BarButtonItem barButtonItemMoveToAli;
        private BarStaticItem barStaticItem8;
        private BarSubItem barSubItemImportItem;
        private BarButtonItem barButtonItemImportToTb;
        private BarButtonItem barButtonItemImportToPP;
        private BarButtonItem barButtonItemImportToAli;
        private BarSubItem barSubItemBatch;
        private BarButtonItem barButtonItemBatchEdit;
        private BarButtonItem barButtonItemBatchDel;
        private BarButtonItem barButtonItemMobilDesc;
        private BarButtonItem barButtonItemVideo;
        private BarButtonItem barButtonItemRepeatCheck;
        private BarButtonItem barButtonItemMackPackage;
        private BarStaticItem barStaticItem9;
        private BarStaticItem barStaticItem10;
        private BarButtonItem barButtonItemYHD;
        private BarButtonItem barButtonItemAny;
        private BarButtonItem barButtonZhe800;
        private BarButtonItem barButtonYouz;
        private BarButtonItem barButtonItemOrderDD;
        private BarButtonItem barButtonItemPELBETEC;
        private BarButtonItem barButtonItemVIP;
        private BarButtonItem barButtonItemOrderQuery;
        private BarButtonItem barButtonItemPDD;
        private BarButtonItem barButtonMengdian;
        private BarButtonItem barButtonFcc;
        private BarButtonItem barButtonPelrenix;
        private BarButtonItem barButtonBeltetra;
        private BarButtonItem barButtonPqd;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonCustomer;
        private BarLargeButtonItem barItemYx;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonDxyx;
        private PopupMenu popupMenuForSell;
        private BarButtonItem barButtonMDOrder;
        private PictureBox picActive1;
        private BarLargeButtonItem ddbuttonHelp;
        private DevExpress.XtraEditors.SimpleButton ddButtonNotice;
        private BarButtonItem barButtonCcj;
        private BarButtonItem barButtonBB;
        private BarButtonItem barButtonJP;
        private BarButtonItem barButtonBRINEREN;
        private BarButtonItem barButtonZZPT;
        private Controls.RenrafenActiveMsgView renrafenActiveMsgView1;
        private BarButtonItem btnStickUpOrderDb;
        private BarButtonItem CompatDB;
        /// <summary>
        /// Container that owns the designer components built with it (tray icon, menus, bar
        /// manager, timer); Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 构造函数
        public MainView()
        {
            // Must run first, because it creates timer1, picActive, notifyIcon and xtraTabCtl,
            // which the next lines change.
            this.InitializeComponent();
            this.timer1.Interval = 1500;
            this.timer1.Enabled = false;
            // The activity picture stays hidden until ActiveInitial gets a valid picture URL.
            this.picActive.Visible = false;
            this.Icon = ToolServer.ToolBoxIcon;
            this.notifyIcon.Icon = ToolServer.ToolBoxIcon;
            // A tab page leaving the control raises ControlRemoved, which lets the form tell the
            // presenter when the last page is gone, however the page was removed.
            this.xtraTabCtl.ControlRemoved += xtraTabCtl_ControlRemoved;
        }

        void xtraTabCtl_ControlRemoved(object sender, ControlEventArgs e)
        {
            // The count is read after the removal, so it reaches zero when the last page has just
            // been closed.
            if (this.xtraTabCtl.TabPages.Count <= 0)
            {
                //说明已经关闭了所有的功能页
                this.Presenter.OnAllToolPageClosed();
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 把工具类从XtraTabPage转换为ToolViewBase
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private ToolViewBase GetToolViewBaseFromTabItem(DevExpress.XtraTab.XtraTabPage item)
        {
            // Returns the first child control that is a ToolViewBase. AddToolView puts exactly one
            // tool in each page, so this finds that tool. A null page, or a page holding no tool,
            // gives null.
            ToolViewBase toolView = null;
            if (item != null)
            {
                for (int i = 0; i < item.Controls.Count; i++)
                {
                    if (item.Controls[i] is ToolViewBase)
                    {
                        toolView = item.Controls[i] as ToolViewBase;
                        break;
                    }
                }
            }
            return toolView;
        }

        /// <summary>
        /// 根据功能代码获取功能窗口
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private DevExpress.XtraTab.XtraTabPage GetTabItem(string toolCode, string[] args)
        {
            // An empty or null code never matches a page.
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }

            string tempCode = "";
            DevExpress.XtraTab.XtraTabPage item = null;
            DevExpress.XtraTab.XtraTabPage itemReturn = null;
            // Pages whose code matches without regard to case are checked in order. A matching
            // page whose tool has AllowSameCode false is kept as a fallback (the last such page
            // wins). A page that IsRightToolView also accepts, meaning the same code and the same
            // arguments, is returned at once. Example: two pages with code "X" and args ["a"] and
            // ["b"], both allowing the same code. A request for "X" with ["b"] returns the second
            // page, while "X" with ["c"] returns null.
            for (int i = 0; i < this.xtraTabCtl.TabPages.Count; i++)
            {
                TabPageViewEntity tabPageTag = this.xtraTabCtl.TabPages[i].Tag as TabPageViewEntity;
                // Pages without a TabPageViewEntity tag were not added through AddToolView and are
                // never matched.
                if (tabPageTag == null)
                {
                    continue;
                }

                tempCode = tabPageTag.ToolCode;
                if (string.Compare(tempCode, toolCode, true) == 0)
                {
                    ToolViewBase toolView = this.GetToolViewBaseFromTabItem(this.xtraTabCtl.TabPages[i]);
                    if (toolView.AllowSameCode == false)
                    {
                        item = this.xtraTabCtl.TabPages[i];
                    }

                    if (IsRightToolView(toolView, toolCode, args))
                    {
                        itemReturn = this.xtraTabCtl.TabPages[i];
                        break;
                    }
                }
            }

            // An exact match with the same arguments takes priority over the fallback page, which
            // is returned only when no exact match exists.
            if (itemReturn != null)
            {
                return itemReturn;
            }

            return item;
        }

        /// <summary>
        /// 判断是否是指定的功能页
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool IsRightToolView(ToolViewBase toolView, string toolCode, string[] args)
        {
            // Here the code is compared case-sensitively, unlike the case-insensitive tag
            // comparison in GetTabItem. A tool whose code differs only in case can therefore be
            // returned only through GetTabItem's AllowSameCode fallback.
            if (toolView == null || toolView.Code != toolCode)
            {
                return false;
            }

            // Null and empty argument arrays count as the same, so a tool with Args null matches a
            // request with no arguments.
            if ((toolView.Args == null || toolView.Args.Length == 0) && (args == null || args.Length == 0))
            {
                //功能代码相同，且没有参数
                return true;
            }

            // Rules out the cases where one side is null and the other has items. An empty array
            // on one side and items on the other still enters the block, but fails the length
            // check and ends in false.
            if (!((toolView.Args == null && args != null && args.Length > 0) || (toolView.Args != null && toolView.Args.Length > 0 && args == null)))
            {
                if (toolView.Args.Length == args.Length)
                {
                    // Arguments must match position by position, ignoring case. Example:
                    // ["Shop1","2"] matches ["shop1","2"], but ["2","Shop1"] does not.
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (string.Compare(toolView.Args[i], args[i], true) != 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region IMainView接口的成员
        /// <summary>
        /// 用户界面呈现器
        /// </summary>
        public IMainPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 显示用户界面。
        /// 如果ShowDialog方法返回，
        /// 说明用户界面已经关闭，应用程序将要退出。
        /// 注意处理各种局面。
        /// </summary>
        public void ShowUseDialog()
        {
            // The test button is hidden at run time. The exit flag is reset so that a new session
            // handles closing through the presenter again.
            this.btnIntoTest.Visible = false;
            _beforeAppExit = false;
            this.WindowState = FormWindowState.Maximized;

            this.timer1.Enabled = true;
            // Blocks until the message loop ends, which happens when Exit or an error path calls
            // Application.ExitThread.
            Application.Run(this);
        }

        public void DisplayPage(string toolCode, params string[] args)
        {
            // Only selects an existing page. If GetTabItem finds none, nothing is opened and
            // nothing happens.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            // Trimmed because GetTabItem and IsRightToolView compare the whole string.
            toolCode = toolCode.Trim();

            DevExpress.XtraTab.XtraTabPage item = this.GetTabItem(toolCode, args);
            if (item != null)
            {
                if (this.xtraTabCtl.SelectedTabPage != item)
                {
                    this.xtraTabCtl.SelectedTabPage = item;
                }
            }
        }
        /// <summary>
        /// 获取当前正在显示的功能
        /// </summary>
        /// <returns></returns>
        public ToolViewBase GetCurrentTool()
        {
            // Returns the tool in the selected page, or null when no page is selected or the page
            // holds no tool.
            DevExpress.XtraTab.XtraTabPage selTabPage = this.xtraTabCtl.SelectedTabPage;
            if (selTabPage == null)
            {
                return null;
            }
            ToolViewBase selectToolView = this.GetToolViewBaseFromTabItem(selTabPage);
            if (selectToolView != null)
            {
                return selectToolView;
            }

            return null;
        }
        /// <summary>
        /// 改变中间小工具块的大小
        /// </summary>
        private void ChangePanelSmallToolSize()
        {
            // AutoScaleFactor differs from 1,1 when the form was scaled for the system font or
            // DPI. The panel is then fixed at left 300 and fills the remaining width. Its height
            // is panel2's top scaled, for example a top of 64 with a height factor of 1.25 gives
            // 80.
            SizeF autoScale = this.AutoScaleFactor;
            if (autoScale != new SizeF(1, 1))
            {
                this.panelSmallTool.BackgroundImageLayout =  ImageLayout.Stretch;
                this.panelSmallTool.Left =  300;
                this.panelSmallTool.Width = this.Width - this.panelSmallTool.Left;
                this.panelSmallTool.Height = (int)(panel2.Top * autoScale.Height);
            }
            else
            {
                // Without scaling, only the width changes and the designer position is kept.
                // Example: a form width of 1280 gives a panel width of 980.
                this.panelSmallTool.Width = this.Width - 300;
            }
        }
        /// <summary>
        /// 初始化操作
        /// </summary>
        /// <param name="noReadMsgCount"></param>
        public void Initial(int noReadMsgCount, string ver, string mainVer, string backFile, string exparydate, int exparyday)
        {
            // A custom background is loaded only if the path is given and the file exists;
            // otherwise the designer image stays. Image.FromFile keeps the file open for as long
            // as the image is in use.
            if (!string.IsNullOrEmpty(backFile) && File.Exists(backFile))
            {
                System.Drawing.Image pic = Image.FromFile(backFile);
                if (pic != null)
                {
                    this.panelSmallTool.BackgroundImage = pic;
                }
            }

            // Called after the background is set, so the stretched layout applies to the new
            // image.
            this.ChangePanelSmallToolSize();

            // Unread messages show their count in blue, for example 3 gives the caption followed
            // by " 3". A count of zero or less resets the plain caption in black.
            if (noReadMsgCount > 0)
            {
                this.btnMsg.Text = "消息 " + noReadMsgCount;
                this.btnMsg.ForeColor = Color.Blue;
            }
            else
            {
                this.btnMsg.Text = "消息";
                this.btnMsg.ForeColor = Color.Black;
            }
            this.Text = "易掌柜-订单打印 " + mainVer;
            this.barStaticItem1.Caption = "版本号" + ver;
        }
        /// <summary>
        /// 增加工具功能窗口
        /// </summary>
        public void AddToolView(ToolViewBase toolView, bool disposeWhenRemove)
        {
            // A null tool is ignored. A tool without a Code is rejected with an exception, because
            // every later lookup and close is keyed on that code.
            if (toolView == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(toolView.Code))
            {
                throw new Exception("toolView参数的Code属性未赋值");
            }

            // The tag keeps the code for GetTabItem and the dispose flag that CloseToolView reads
            // when the page is removed.
            TabPageViewEntity tag = new TabPageViewEntity();
            tag.ToolCode = toolView.Code;
            tag.NeedDispose = disposeWhenRemove;

            DevExpress.XtraTab.XtraTabPage item = new DevExpress.XtraTab.XtraTabPage();
            item.Text = toolView.Caption;
            item.Tag = tag;
            // The tab icon is scaled down to 16 pixels high; SmallPic may return null, which
            // leaves the tab without an icon.
            item.Image = SmallPic(toolView.Img, 16);

            item.Controls.Add(toolView);
            toolView.Dock = DockStyle.Fill;
            // The tool is docked and shown before the page joins the control. The new page is not
            // selected here; DisplayPage does that.
            toolView.Show();

            this.xtraTabCtl.TabPages.Add(item);
        }
        private Image SmallPic(Image oldPic, int newHeight)
        {
            // A null image or a height of zero or less returns the input unchanged.
            if (oldPic == null)
            {
                return oldPic;
            }

            if (newHeight <= 0)
            {
                return oldPic;
            }
            try
            {
                //计算新的宽度
                int newWidth = Renrafen.CommonUtil.DataConvert.ToInt(newHeight * 1.0 / oldPic.Height * oldPic.Width);
                // The width keeps the aspect ratio. Example: a 48×32 image scaled to height 16
                // gives 16 / 32 × 48 = 24. If the width rounds to zero or less, the original image
                // is returned.
                if (newWidth <= 0)
                {
                    return oldPic;
                }

                Image ret = null;
                System.Drawing.Image.GetThumbnailImageAbort myCallback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                // GetThumbnailImage takes an abort callback, and ThumbnailCallback always returns
                // false.
                ret = oldPic.GetThumbnailImage(newWidth, newHeight, myCallback, IntPtr.Zero);
                return ret;
            }
            catch (Exception ex)
            {
                // After a failure the error is logged and null is returned instead of the original
                // image.
                Renrafen.CommonUtil.Log.WriteLog("转换图片时出现异常，", ex);
            }
            return null;
        }
        private bool ThumbnailCallback()
        {
            // Returning false means the thumbnail is never aborted.
            return false;
        }
        /// <summary>
        /// 获取功能窗口
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public ToolViewBase GetToolView(string toolCode, params string[] args)
        {
            // Uses the same trimmed lookup as DisplayPage, but returns the hosted tool. Returns
            // null when no page matches.
            if (string.IsNullOrEmpty(toolCode))
            {
                return null;
            }
            toolCode = toolCode.Trim();

            DevExpress.XtraTab.XtraTabPage item = this.GetTabItem(toolCode, args);
            if (item != null)
            {
                ToolViewBase toolView = this.GetToolViewBaseFromTabItem(item);
                if (toolView != null)
                {
                    return toolView;
                }
            }

            return null;
        }
        /// <summary>
        /// 关闭工具功能
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="args"></param>
        public void CloseToolView(string toolCode, params string[] args)
        {
            // When no page matches, CloseToolView receives null and does nothing.
            DevExpress.XtraTab.XtraTabPage item = this.GetTabItem(toolCode, args);
            CloseToolView(item);
        }
        /// <summary>
        /// Returns the cancel flag from CloseToolView: true means the tool refused to close. It is
        /// also false when no matching page was found.
        /// </summary>
        public bool CloseToolViews(string toolCode, params string[] args)
        {
            DevExpress.XtraTab.XtraTabPage item = this.GetTabItem(toolCode, args);
            return CloseToolView(item);
        }
        /// <summary>
        /// 显示错误消息
        /// </summary>
        /// <param name="message"></param>
        public void DisplayErrMessage(string message)
        {
            XtraMessageBox.Show(message);
        }
        #endregion

        #region 窗体的事件
        private void btnIntoTest_Click(object sender, EventArgs e)
        {
            TestForm test = new TestForm();
            test.ShowDialog();
        }

        private void MainView_Load(object sender, EventArgs e)
        {
            WindowsApi.SendMessage(this.lnkToRenrafen.Handle, 0x07, IntPtr.Zero, null);
        }

        private void tsMenuExit_Click(object sender, EventArgs e)
        {
            try
            {
                // The presenter is told about the tray-menu exit with false, and its return value
                // is ignored. Exit then runs whatever the presenter did.
                this.Presenter.OnEixt(false);

                //退出系统
                this.Exit();
            }
            catch (Exception ex)
            {
                // If anything fails, the error is logged and the message loop still ends, so the
                // exit request always ends the session.
                Log.ErrorHandler("关闭系统时出现异常", ex);
                Application.ExitThread();
            }
        }

        private void tsMenuOpen_Click(object sender, EventArgs e)
        {
            this.ShowOrHide(true);
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Once Exit has started, the close goes through unchanged, with no second prompt.
            if (_beforeAppExit)
            {
                return;
            }
            try
            {
                // The presenter's result decides the outcome: below zero cancels the close, zero
                // runs Exit, and above zero cancels the close and hides the window to the tray.
                int exitChoice = this.Presenter.OnEixt(true);
                if (exitChoice < 0)
                {
                    e.Cancel = true;
                }
                else if (exitChoice == 0)
                {
                    //退出系统
                    this.Exit();
                }
                else
                {
                    //隐藏主窗体
                    e.Cancel = true;
                    this.ShowOrHide(false);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorHandler("关闭系统时出现异常", ex);
                Application.ExitThread();
            }
        }

        private void Exit()
        {
            // The flag is set before anything else, so any FormClosing raised during shutdown
            // returns at once.
            this._beforeAppExit = true;
            ToolViewBase tool = null;
            bool cancel = false;
            DevExpress.XtraTab.XtraTabPage item = null;
            for (int i = 0; i < this.xtraTabCtl.TabPages.Count; i++)
            {
                item = this.xtraTabCtl.TabPages[i];
                tool = this.GetToolViewBaseFromTabItem(item);

                if (tool != null)
                {
                    try
                    {
                        // Each tool is asked to close with true. Its cancel output is ignored, so
                        // no tool can stop the exit.
                        tool.CloseTool(true, out cancel);
                    }
                    catch (Exception ex)
                    {
                        // A failure in one tool is logged and the loop goes on to the remaining
                        // pages.
                        Log.WriteLog("关闭工具" + tool.Caption + "时出现异常", ex);
                    }
                }
            }
            // Ends the message loop started in ShowUseDialog, which returns control to the caller
            // of ShowUseDialog.
            Application.ExitThread();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ShowOrHide(true);
        }
        private void ShowOrHide(bool visible)
        {
            // Showing puts the window back on the taskbar and restores it through the native
            // restore command. Hiding minimizes it and removes it from the taskbar, leaving only
            // the tray icon.
            if (visible)
            {
                this.ShowInTaskbar = true;
                WindowsApi.ShowWinow(this.Handle, WindowsApi.ShowWindowFlags.SW_RESTORE);
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
        }

        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Control.MousePosition is in screen coordinates, which the menu needs as its
                // anchor.
                this._ptMouseDown = Control.MousePosition;
            }
        }

        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // If the menu would run past the right edge of the primary screen's working area,
                // it opens up and to the left; otherwise up and to the right. Example: working
                // width 1920, press at x 1850, menu width 137: 1987 > 1920, so it opens to the
                // left.
                if (this._ptMouseDown.X + this.notifyMenuStrip.Width > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    this.notifyMenuStrip.Show(this._ptMouseDown, ToolStripDropDownDirection.AboveLeft);
                }
                else
                {
                    this.notifyMenuStrip.Show(this._ptMouseDown, ToolStripDropDownDirection.AboveRight);
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }
        private void lblNoReadMsgCount_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void tsMenuHelp_Click(object sender, EventArgs e)
        {
            this.Presenter.OnHelp();
        }
        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            this.Presenter.OnAbout();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void btnAsk_Click(object sender, EventArgs e)
        {
            this.Presenter.OnAsk();
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
            this.Presenter.OnChangeSkin();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnSet();
        }

        private void barItemStartPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnOpenStartPage();
        }

        private void barItemShopSet_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnOpenShopSet();
        }

        private void ddbuttonHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnOpenUseHelp();
        }

        private void xtraTabCtl_CloseButtonClick(object sender, EventArgs e)
        {
            // Closes whichever page is selected, not necessarily the page whose button was
            // pressed.
            DevExpress.XtraTab.XtraTabPage selectedTab = this.xtraTabCtl.SelectedTabPage;
            if (selectedTab == null)
            {
                return;
            }

            CloseToolView(selectedTab);
        }

        private void panelSmallTool_Paint(object sender, PaintEventArgs e)
        {

        }

        private void MainView_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the small-tool panel sized to the form whenever the form is resized.
            this.ChangePanelSmallToolSize();
        }

        /// <summary>
        /// 上传功能使用记录
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        private void UploadFunUse(string toolCode, string toolName)
        {
            // Sends the closed tool's code and name to the analytics client, together with the
            // stored login values, the fixed values 1 and "1", and the current time. The response
            // is not read.
            user.Analysis.SDK.Response.FunUseResponse response;

            user.Analysis.SDK.ApiClient.UploadFunUse(
                GatherBaseInfo.AdminName,
                GatherBaseInfo.AdminPwd,
                GatherBaseInfo.LoginId,
                toolCode,
                toolName,
                1,
                "1",
                DateTime.Now,
                true,
                out response);
        }

        private bool CloseToolView(DevExpress.XtraTab.XtraTabPage item)
        {
            // With no page there is nothing to close, and false means not cancelled.
            if (item == null)
            {
                return false;
            }

            bool cancel = false;
            ToolViewBase tool = this.GetToolViewBaseFromTabItem(item);
            if (tool != null)
            {
                // The tool is asked to close with false, and it may refuse through cancel. A page
                // without a tool is removed without asking anyone.
                tool.CloseTool(false, out cancel);
                // Usage is recorded only for a close that actually goes ahead.
                if (!cancel)
                {
                    //上传功能使用记录
                    UploadFunUse(tool.Code, tool.Name);
                }
            }

            if (!cancel)
            {
                // Removing the page raises ControlRemoved, which tells the presenter when this was
                // the last page.
                this.xtraTabCtl.TabPages.Remove(item);
                TabPageViewEntity tabPageTag = item.Tag as TabPageViewEntity;
                // Pages added with disposeWhenRemove false are only removed, so the caller can add
                // the same tool again later. Otherwise the tool and page are detached from their
                // parents and disposed. The disposed checks stop a second dispose if the page is
                // closed twice.
                if (tabPageTag != null && tabPageTag.NeedDispose)
                {
                    if (!item.Disposing && !item.IsDisposed)
                    {
                        if (tool != null)
                        {
                            tool.Parent = null;
                            tool.Dispose();
                        }
                        item.Parent = null;
                        item.Dispose();
                    }
                }
            }

            // Returns true only when the tool refused to close.
            return cancel;
        }

        private void xtraTabCtl_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click on a header stores that page and arms the menu flag. The early return
            // keeps them set; any other mouse-down clears the stored page, which makes the next
            // menu opening cancel.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hInfo = xtraTabCtl.CalcHitInfo(e.Location);
                if (hInfo.IsValid && hInfo.HitTest == XtraTabHitTest.PageHeader)
                {
                    this._tabPageHeaderClicked = hInfo.Page;
                    this._showContextMenuAfterHeaderClicked = true;
                    return;
                }
            }
            this._tabPageHeaderClicked = null;
        }

        private void xtraTabCtl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click on a tab header closes that page, whether or not it is the
            // selected one.
            if (e.Button == MouseButtons.Left)
            {
                DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hInfo = xtraTabCtl.CalcHitInfo(e.Location);
                if (hInfo.IsValid && hInfo.HitTest == XtraTabHitTest.PageHeader)
                {
                    this.CloseToolView(hInfo.Page);
                    return;
                }
            }
        }

        /// <summary>
        /// 点击了关闭选项卡菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuCloseTab_Click(object sender, EventArgs e)
        {
            // Acts on the header that was right-clicked, which need not be the selected page.
            if (this._tabPageHeaderClicked != null)
            {
                this.CloseToolView(this._tabPageHeaderClicked);
            }
        }

        private void contextMenuStripForTab_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu belongs to the whole tab control, so a right-click in a page body would
            // also open it. It is cancelled unless a header right-click armed it, and opening uses
            // up the flag.
            if (this._tabPageHeaderClicked == null || !this._showContextMenuAfterHeaderClicked)
            {
                e.Cancel = true;
            }
            else
            {
                this._showContextMenuAfterHeaderClicked = false;
            }
        }

        private void lnkToRenrafen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnLinkToRenrafen();
        }

        private void btnViewSysLog_Click(object sender, EventArgs e)
        {
            // An empty log file is created first, so opening it never fails on a missing file.
            string logPath = AppConfig.CurrentDomainDirectory + "sysLog.txt";
            if (!System.IO.File.Exists(logPath))
            {
                System.IO.File.Create(logPath).Close();
            }
            // Starting a process on the file name relies on the shell opening the file with the
            // program linked to its type.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = logPath;
            p.Start();
        }

        private void btnPwd_Click(object sender, EventArgs e)
        {
            this.Presenter.OnChangePwd();
        }

        private void picActive_Click(object sender, EventArgs e)
        {
            // The tag is the "activeUrl,orderUrl" string that ActiveInitial sets. Without a tag,
            // or with fewer than two non-empty parts, nothing opens. Example: "u1,u2" gives the
            // parts u1 and u2.
            if (this.picActive.Tag == null)
            {
                return;
            }

            string tagValue = DataConvert.ToString(this.picActive.Tag);
            if (string.IsNullOrEmpty(tagValue))
            {
                return;
            }

            string[] tags = tagValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (tags.Length < 2)
            {
                return;
            }

            this.ShowActiveTipsView(tags[0], tags[1]);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turned off first, so the startup work runs only once.
            this.timer1.Enabled = false;
            // The steps run in order, and any exception is logged and skips the remaining steps.
            // ActiveInitial and ShowPddDeadLineTip can open modal dialogs, which hold back the
            // later steps until they are closed. The PDD and Kdn steps only queue work with
            // BeginInvoke, and that work runs after this handler returns, outside this try.
            try
            {
                this.SmsActiveInitial();

                //显示高亮的广告语
                this.PDDActiveInitail();

                //显示活动信息
                this.ActiveInitial();

                this.KdnActiveInitail();

                //拼多多专属的通知信息
                this.ShowPddDeadLineTip();
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 显示活动信息
        /// </summary>
        private void ActiveInitial()
        {
            //获取网站地址
            string webUrl = AppConfig.GetConfig("AppConfig", "Domain", "TopTrans");
            // When the config entry is empty, a built-in domain is used.
            if (string.IsNullOrEmpty(webUrl))
            {
                webUrl = "http://www.vendor.example";
            }
            webUrl = "http://topjd.vendor.example";

            ActiveUrlGetService.Domain = webUrl;

            // The presenter supplies the shop deadlines, which are sent with the request.
            Dictionary<string, DateTime> shopList= this.Presenter.OnGetShopDeadLines();

            GetActiveUrlResponse response = ActiveUrlGetService.GetActiveUrl(shopList);
            // A null or error response is logged and nothing is shown.
            if (response == null)
            {
                Log.WriteLog("获取active信息时返回空引用");
                return;
            }

            if (response.IsError)
            {
                Log.WriteLog("获取active信息时返回错误，" + response.ErrorMessage + "(" + response.ErrorCode + ")");
                return;
            }

            // The picture is shown only when the response has both an activity URL and a valid
            // picture URL. Its tag packs both URLs for picActive_Click.
            if (!string.IsNullOrEmpty(response.ActiveUrl))
            {
                if (!string.IsNullOrEmpty(response.ActivePic))
                {
                    if (UrlUtil.IsValidUrl(response.ActivePic))
                    {
                        this.picActive.Visible = true;
                        this.picActive.ImageLocation = response.ActivePic;
                        this.picActive.Tag = response.ActiveUrl + "," + response.OrderUrl;
                    }
                }

                // The per-user "already viewed" key is the activity URL with the domain removed.
                // Example: the domain followed by "/act/5" gives the key "IsOpen/act/5".
                string key = "IsOpen" + response.ActiveUrl.Replace(webUrl, "");
                bool isViewed = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "ActiveView", key, "false"));
                // The tips dialog opens on its own only while this user flag is not true, and it
                // opens modally.
                if (!isViewed)
                {
                    this.ShowActiveTipsView(response.ActiveUrl, response.OrderUrl);
                }
            }
        }

        /// <summary>
        /// 短信中的活动
        /// </summary>
        private void SmsActiveInitial()
        {
            //获取网站地址
            string webUrl = AppConfig.GetConfig("AppConfig", "Domain", "TopTrans");
            if (string.IsNullOrEmpty(webUrl))
            {
                webUrl = "http://www.vendor.example";
            }
            // The request URL is the configured domain plus a fixed handler path and query.
            webUrl += "/Handlers/GetSMSActiveUrlHandler.ashx?Format=json&sszgpassword=YOUR_API_PASSWORD&ActiveType=0";

            HttpWebRequest request = null;
            WebResponse response = null;
            Stream stream = null;
            StreamReader reader = null;
            request = null;
            response = null;
            stream = null;
            reader = null;
            try
            {
                string sResult = string.Empty;
                // Up to three GET attempts. A new request is built each time, because an
                // HttpWebRequest can be sent only once. An exception on any attempt leaves the
                // loop and goes to the catch, so only busy or empty replies are retried.
                for (int i = 1; i <= 3; i++)
                {
                    request = (HttpWebRequest)WebRequest.Create(webUrl);
                    request.Method = "GET";
                    request.ContentType = "text/plain";

                    using (response = request.GetResponse())
                    {
                        // The body is read as UTF-8 inside the using block, so the response is
                        // disposed at the end of each attempt.
                        reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        sResult = reader.ReadToEnd();
                    }

                    // A non-empty body without the busy marker text is accepted. Otherwise the
                    // code waits one second and tries again. After three failures the last body,
                    // even a busy reply, is passed on.
                    if (!string.IsNullOrEmpty(sResult) && sResult.IndexOf("请稍等系统繁忙") < 0)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!string.IsNullOrEmpty(sResult))
                {
                    // A body that is not JSON makes the deserializer throw, and the catch below
                    // only logs it.
                    GetActiveUrlResponse response1 = JsonConvert.DeserializeObject<GetActiveUrlResponse>(sResult);
                    if (response1 != null)
                    {
                        // The error code is compared as the string "0". Only then is picActive1
                        // shown, with its tag set to the order URL that picActive1_Click opens.
                        if (response1.ErrorCode == "0")
                        {
                            if (!string.IsNullOrEmpty(response1.ActivePic))
                            {
                                this.picActive1.Visible = true;
                                this.picActive1.ImageLocation = response1.ActivePic;
                                this.picActive1.Tag = response1.OrderUrl;
                            }
                        }
                    }

                }
            }
            catch (Exception Exp)
            {
                Log.WriteLog(Exp);
            }
            finally
            {
                // The reader and the response are closed again here, covering an exception thrown
                // partway through an attempt.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// 轮询显示的信息
        /// </summary>
        /// <param name="dicMsg"></param>
        public void MsgPollingInitial(IDictionary<string,string> dicMsg)
        {
            // The null-conditional call makes this a no-op if the message control is absent. The
            // control receives 10000 together with the messages.
            this.renrafenActiveMsgView1?.InitView(10000, dicMsg);
        }
        /// <summary>
        /// pdd显示活动
        /// </summary>
        private void PDDActiveInitail()
        {
            try
            {
                //是否显示广告语
                bool isShow = DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "PDDCTR", "false"));
                //商品编辑成功后提示开通pdd
                if (isShow)
                {
                    MethodInvoker p = new MethodInvoker(ShowPddActive);
                    // BeginInvoke queues ShowPddActive on the UI thread, where it runs after the
                    // current timer tick finishes. Exceptions in it are therefore not caught here.
                    this.BeginInvoke(p);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("展示广告语出错，原因：" + ex);
            }
        }
        /// <summary>
        /// 显示拼多多广告语
        /// </summary>
        private void ShowPddActive()
        {
            //获取网站地址
            string webUrl = AppConfig.GetConfig("AppConfig", "Domain", "TopTrans");
            if (string.IsNullOrEmpty(webUrl))
            {
                webUrl = "http://www.vendor.example";
            }
            webUrl = "http://topjd.vendor.example";
            webUrl += "/Handlers/GetPddActiveUrlHandler.ashx?Format=json&sszgpassword=YOUR_API_PASSWORD";

            HttpWebRequest request = null;
            WebResponse response = null;
            Stream stream = null;
            StreamReader reader = null;
            request = null;
            response = null;
            stream = null;
            reader = null;
            ActiveUrlRssponse resultEntity = null;
            try
            {
                string sResult = string.Empty;
                // Same retry pattern as SmsActiveInitial: up to three GETs, with one second
                // between busy or empty replies, and no retry after an exception.
                for (int i = 1; i <= 3; i++)
                {
                    request = (HttpWebRequest)WebRequest.Create(webUrl);
                    request.Method = "GET";
                    request.ContentType = "text/plain";

                    using (response = request.GetResponse())
                    {
                        reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        sResult = reader.ReadToEnd();
                    }

                    if (!string.IsNullOrEmpty(sResult) && sResult.IndexOf("请稍等系统繁忙") < 0)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (!string.IsNullOrEmpty(sResult))
                {
                    // A body that fails to parse throws; the error is logged and resultEntity
                    // stays null, so nothing is shown.
                    resultEntity = JsonConvert.DeserializeObject<ActiveUrlRssponse>(sResult);
                }
            }
            catch (Exception Exp)
            {
                Log.WriteLog(Exp);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (response != null)
                {
                    response.Close();
                }
            }
            // Runs after the finally block, and only for a parsed result with error code "0".
            if (resultEntity != null)
            {
                if (resultEntity.ErrorCode == "0")
                {
                    Dictionary<string, Dictionary<string, string>> dicPddDealiness = new Dictionary<string, Dictionary<string, string>>();
                    IList<ActiveResponse> activeResponse = resultEntity.ActiveResponse;
                    if (activeResponse != null && activeResponse.Count > 0)
                    {
                        // Builds a map from activity title to (order URL → message). Null groups
                        // are skipped, and for a repeated order URL the first message is kept.
                        // Example: title T1 with (u1,m1), (u1,m2), (u2,m3) gives T1 → {u1: m1, u2:
                        // m3}.
                        foreach (ActiveResponse item in activeResponse)
                        {
                            if (item != null)
                            {
                                IList<Active> activeList = item.Active;
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                if (activeList != null && activeList.Count > 0)
                                {
                                    foreach (Active act in activeList)
                                    {
                                        if (!dic.ContainsKey(act.OrderUrl))
                                        {
                                            dic.Add(act.OrderUrl, act.ActiveMessage);
                                        }
                                    }
                                }
                                // Groups with no activities are left out, so the presenter
                                // receives only titles that have at least one entry.
                                if (dic != null && dic.Count > 0)
                                {
                                    dicPddDealiness.Add(item.ActiveTile, dic);
                                }
                            }
                        }
                    }

                    // The presenter is called only if at least one group remains.
                    if (dicPddDealiness != null && dicPddDealiness.Count > 0)
                    {
                        this.Presenter.OnOpenPddActive(dicPddDealiness);
                    }
                }
            }
        }
        /// <summary>
        /// 快递鸟高亮活动
        /// </summary>
        private void KdnActiveInitail()
        {
            try
            {
                //是否显示广告语
                DateTime currentTime = DateTime.Now;
                // The activity is queued only while the current local time is before a fixed
                // cutoff parsed from a literal; after that the method does nothing.
                DateTime endTime = DataConvert.ToDateTime("2019-08-31 00:00:00.000");
                if (currentTime < endTime)
                {
                    // Queued with BeginInvoke, like the PDD activity, so the presenter call runs
                    // after the timer tick finishes.
                    MethodInvoker p = new MethodInvoker(ShowKdnActive);
                    this.BeginInvoke(p);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("展示快递鸟广告语出错，原因：" + ex);
            }
        }
        /// <summary>
        /// 展示拼多多后台基于订单超级专属特点的通告
        /// </summary>
        public void ShowPddDeadLineTip()
        {
            // Runs only while this per-user flag is not true. Nothing in this method sets the
            // flag.
            bool isViewed = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddNewUserTips", "PddNewUserTipsValue", "false"));

            if (!isViewed)
            {
                // Deadlines are compared against the adjusted server time from GetTaobaoTime, not
                // the plain local clock.
                DateTime taobaoTime = this.GetTaobaoTime();
                IList<ShopViewEntity> shopResult = this.Presenter.GetShops();
                bool isShow = false;
                IList<DisplaySysOrderEntity> list = new List<DisplaySysOrderEntity>();
                DisplaySysOrderEntity entity = new DisplaySysOrderEntity();
                entity.ShopList = new List<string>();
                entity.SysName = "您的拼多多店铺：";
                // Group numbers and links come from system config, with built-in defaults when the
                // entries are missing.
                entity.QQ = "群号：" + ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "PddQQ", "100000001");
                entity.LinkUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "PddOrderUrl", "http://www.vendor.example/products/Pdd2019.aspx");
                list.Add(entity);

                DisplaySysOrderEntity entity1 = new DisplaySysOrderEntity();
                entity1.SysName = "您的淘宝店铺：";
                entity1.QQ = "群号：" + ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "TaobaoQQ", "100000002");
                entity1.LinkUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "TaobaoOrderUrl", "https://c.tb.cn/Y4.3VSFz");
                entity1.ShopList = new List<string>();
                list.Add(entity1);

                foreach (ShopViewEntity shop in shopResult)
                {
                    // A shop qualifies when its order deadline is less than seven days past the
                    // adjusted time, and shops already past their deadline qualify too. Example: 5
                    // days left gives 5 < 7, so the shop is listed; 7.5 days left does not. Only
                    // SysId 26 and SysId 1 are listed, each in its own entity.
                    if ((shop.OrderDeadLine - taobaoTime).TotalDays < 7)
                    {
                        if (shop.SysId == 26)
                        {
                            entity.ShopList.Add(shop.ShopName);
                            isShow = true;
                        }
                        else if (shop.SysId == 1)
                        {
                            entity1.ShopList.Add(shop.ShopName);
                            isShow = true;
                        }
                    }
                }

                // The dialog opens modally, only when at least one shop qualified. Both entities
                // are always passed to it, and one of them may have an empty shop list.
                if (isShow)
                {
                    PddNewUserDiscountView p = new PddNewUserDiscountView();
                    p.InitialView(list);
                    p.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 获取阿里的真正时间
        /// </summary>
        /// <returns></returns>
        private DateTime GetTaobaoTime()
        {
            DateTime returvalue = DateTime.Now;
            try
            {
                // Subtracts the API client's stored offset from local time. If reading it throws,
                // the error is logged and plain local time is used.
                returvalue = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                returvalue = DateTime.Now;
            }
            return returvalue;
        }
        private void ShowKdnActive()
        {
            // Runs through BeginInvoke from KdnActiveInitail, so it is called on the UI thread
            // after the timer tick.
            this.Presenter.OnOpenKdnActive();
        }

        /// <summary>
        /// 显示活动的广告语
        /// </summary>
        /// <param name="activeUrl"></param>
        /// <param name="orderUrl"></param>
        private void ShowActiveTipsView(string activeUrl, string orderUrl)
        {
            // Both URLs are required. If either is missing, no dialog opens.
            if (string.IsNullOrEmpty(activeUrl) || string.IsNullOrEmpty(orderUrl))
            {
                return;
            }

            ActiveTipsView view = new ActiveTipsView();
            view.ActiveUrl = activeUrl;
            view.OrderUrl = orderUrl;
            // Modal, so the caller waits until the user closes the tips view.
            view.ShowDialog();
        }

        #endregion

        private void barItemSet_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnSet();
        }

        private void barItemChangeSkin_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnChangeSkin();
        }

        private void barItemPWD_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnChangePwd();
        }

        private void barItemFeedBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnAsk();
        }

        private void barItemHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void barItemAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.OnAbout();
        }

        private void btnMsg_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void barItemSp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a fixed external page in the default browser instead of going through the
            // presenter.
            UrlUtil.OpenUrlUseDefaultBrowser("https://fuwu.pinduoduo.com/service-market/service-detail?detailId=157");
        }
        private void barItemOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void barButtonItemOrderTb_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Every order-print item follows this pattern: a FunToolEnum code plus a display name,
            // handed to the presenter's OpenTool.
            string toolCode = FunToolEnum.OrderPrintForTool.ToString();
            string toolName = "淘宝/天猫/拍拍订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderAli_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.AliPrintForTool.ToString();
            string toolName = "阿里巴巴订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderGYS_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.GysPrintForTool.ToString();
            string toolName = "天猫采购单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderPP_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same code and name as the other order item above it, so both open or select
            // the same tool.
            string toolCode = FunToolEnum.OrderPrintForTool.ToString();
            string toolName = "淘宝/天猫/拍拍订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderJD_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.JDPrintForTool.ToString();
            string toolName = "京东订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderAmazon_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.Amazon.ToString();
            string toolName = "亚马逊中国订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderSuning_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.SuningPrintForTool.ToString();
            string toolName = "苏宁订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderWeidian_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.WeidianPrintForTool.ToString();
            string toolName = "口袋微店订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderMLS_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MLSPrintForTool.ToString();
            string toolName = "美丽说订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemMoveToTB_ItemClick(object sender, ItemClickEventArgs e)
        {
            // All four move targets pass the same ItemCopyForTool code and name, so the chosen
            // target store is not passed to the tool.
            string toolCode = FunToolEnum.ItemCopyForTool.ToString();
            string toolName = "商品搬家";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemMoveToAli_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.ItemCopyForTool.ToString();
            string toolName = "商品搬家";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemMoveToPP_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.ItemCopyForTool.ToString();
            string toolName = "商品搬家";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemMoveToJD_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.ItemCopyForTool.ToString();
            string toolName = "商品搬家";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemImportToTb_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The three import targets likewise share one code and name and open the same import
            // tool.
            string toolCode = FunToolEnum.TaobaoItemImportForTool.ToString();
            string toolName = "导入发布商品";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemImportToAli_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.TaobaoItemImportForTool.ToString();
            string toolName = "导入发布商品";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemImportToPP_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.TaobaoItemImportForTool.ToString();
            string toolName = "导入发布商品";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barStaticItem9_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void barButtonItemBatchEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.TaobaoItemEditForTool.ToString();
            string toolName = "批量修改商品";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemBatchDel_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.TaobaoItemDelForTool.ToString();
            string toolName = "批量删除商品";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemMobilDesc_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MobileDescForTool.ToString();
            string toolName = "生成手机详情";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemVideo_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MakeVideoForTool.ToString();
            string toolName = "生成主图视频";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemRepeatCheck_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.CheckRepeatForTool.ToString();
            string toolName = "重复商品检测";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemMackPackage_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MackPackage.ToString();
            string toolName = "制作分销数据包";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemYHD_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.YHDPrintForTool.ToString();
            string toolName = "1号店订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemAny_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.SelfOrderPrintForTool.ToString();
            string toolName = "自由订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonZhe800_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.Zhe800Print.ToString();
            string toolName = "折800订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonYouz_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.YouzPrintForTool.ToString();
            string toolName = "有赞订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderDD_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.DangdangPrintForTool.ToString();
            string toolName = "当当订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemPELBETEC_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MogujiePrint.ToString();
            string toolName = "蘑菇街订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemVIP_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.VIPPrint.ToString();
            string toolName = "唯品会订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void notifyMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void barButtonItemOrderStatis_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.SalesStatisticForTool.ToString();
            string toolName = "销售统计";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemOrderQuery_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.OrderQueryForTool.ToString();
            string toolName = "订单查询";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonItemPDD_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.PDDPrintForTool.ToString();
            string toolName = "拼多多订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonMengdian_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MengdianPrint.ToString();
            string toolName = "微盟订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonFcc_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.FccPrintForTool.ToString();
            string toolName = "非常采购订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonPelrenix_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.PelrenixPrintForTool.ToString();
            string toolName = "返利网订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonBeltetra_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.BeltetraPrintForTool.ToString();
            string toolName = "楚楚通订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonPqd_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.PqdPrintForTool.ToString();
            string toolName = "拼趣多订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonCustomer_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.CustomerMarketingForTool.ToString();
            string toolName = "短信营销";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonDxyx_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same code and name as barButtonCustomer, so both items open the same marketing tool.
            string toolCode = FunToolEnum.CustomerMarketingForTool.ToString();
            string toolName = "短信营销";
            this.Presenter.OpenTool(toolCode, toolName);
        }
        private void barButtonMDOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.MdPrint.ToString();
            string toolName = "萌店订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }
        private void picActive1_Click(object sender, EventArgs e)
        {
            // The tag holds the order URL set by SmsActiveInitial. An empty tag opens nothing.
            string url = DataConvert.ToString(this.picActive1.Tag);
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }


        private void ddButtonNotice_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStartProclamation();
        }

        private void barButtonCcj_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.CcjPrintForTool.ToString();
            string toolName = "楚楚街订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonBB_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.BBPrintForTool.ToString();
            string toolName = "贝贝网订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonJP_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.JPPrintForTool.ToString();
            string toolName = "卷皮网订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonBRINEREN_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.BRINERENPrintForTool.ToString();
            string toolName = "好食期订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barButtonZZPT_ItemClick(object sender, ItemClickEventArgs e)
        {
            string toolCode = FunToolEnum.ZzptPrintForTool.ToString();
            string toolName = "自主平台订单";
            this.Presenter.OpenTool(toolCode, toolName);
        }

        private void barItemYx_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens a fixed course page in the default browser, not a tool tab.
            string url = "http://shang.vendor.example/course/detail?id=201";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void btnStickUpOrderDb_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This item and CompatDB share one presenter entry point and differ only in the mode
            // string, "CreateIndex" or "Compat".
            this.Presenter.StartStickUpOrderDb("CreateIndex");
        }

        private void CompatDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Presenter.StartStickUpOrderDb("Compat");
        }

        #region 窗体设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases the tray icon, menus, bar manager and timer created
            // with it. The base call then disposes the child controls, which includes any tab
            // pages still open.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, menu and bar item and wires the form events: FormClosing, Load,
        /// SizeChanged, the tab mouse events and the timer Tick. The constructor changes some of
        /// these values after this method returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barItemStartPage = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemOrder = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuForOrder = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItemOrderPrint = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemOrderTb = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderGYS = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderAli = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemOrderJD = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem6 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemOrderSuning = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderAmazon = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemYHD = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemVIP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderDD = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderMLS = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPELBETEC = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPDD = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonYouz = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderWeidian = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMDOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonMengdian = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonZhe800 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFcc = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPelrenix = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBeltetra = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCcj = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPqd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBB = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonJP = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonBRINEREN = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonZZPT = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem7 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemAny = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemOrderQuery = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemOrderStatis = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemYx = new DevExpress.XtraBars.BarLargeButtonItem();
            this.popupMenuForSell = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonDxyx = new DevExpress.XtraBars.BarButtonItem();
            this.ddbuttonHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barItemShopSet = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSet = new DevExpress.XtraBars.BarButtonItem();
            this.barItemChangeSkin = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPWD = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFeedBack = new DevExpress.XtraBars.BarButtonItem();
            this.barItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemOrderStatis = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemOrderPP = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemItemCopy = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemMoveToTB = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveToAli = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem8 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemMoveToJD = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveToPP = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemImportItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemImportToTb = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportToAli = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemImportToPP = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemBatch = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemBatchEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemBatchDel = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem10 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemMobilDesc = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemVideo = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem9 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItemRepeatCheck = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMackPackage = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCustomer = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnStickUpOrderDb = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.popupMenuForItem = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.xtraTabCtl = new DevExpress.XtraTab.XtraTabControl();
            this.contextMenuStripForTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.renrafenActiveMsgView1 = new Controls.RenrafenActiveMsgView();
            this.btnIntoTest = new DevExpress.XtraEditors.SimpleButton();
            this.panelSmallTool = new DevExpress.XtraEditors.PanelControl();
            this.ddButtonNotice = new DevExpress.XtraEditors.SimpleButton();
            this.picActive1 = new System.Windows.Forms.PictureBox();
            this.btnMsg = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewSysLog = new DevExpress.XtraEditors.SimpleButton();
            this.ddButtonSet = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuForSet = new DevExpress.XtraBars.PopupMenu(this.components);
            this.picActive = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lnkToRenrafen = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.CompatDB = new DevExpress.XtraBars.BarButtonItem();
            this.notifyMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForSell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).BeginInit();
            this.contextMenuStripForTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallTool)).BeginInit();
            this.panelSmallTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picActive1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picActive)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "易掌柜-订单打印";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            // 
            // notifyMenuStrip
            // 
            this.notifyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuOpen,
            this.tsMenuExit});
            this.notifyMenuStrip.Name = "contextMenuStrip";
            this.notifyMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.notifyMenuStrip.Size = new System.Drawing.Size(137, 48);
            this.notifyMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.notifyMenuStrip_Opening);
            // 
            // tsMenuOpen
            // 
            this.tsMenuOpen.Name = "tsMenuOpen";
            this.tsMenuOpen.Size = new System.Drawing.Size(136, 22);
            this.tsMenuOpen.Text = "显示主界面";
            this.tsMenuOpen.Click += new System.EventHandler(this.tsMenuOpen_Click);
            // 
            // tsMenuExit
            // 
            this.tsMenuExit.Name = "tsMenuExit";
            this.tsMenuExit.Size = new System.Drawing.Size(136, 22);
            this.tsMenuExit.Text = "退出";
            this.tsMenuExit.Click += new System.EventHandler(this.tsMenuExit_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemStartPage,
            this.barItemShopSet,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem3,
            this.barItemOrder,
            this.barItemSp,
            this.barItemSet,
            this.barItemChangeSkin,
            this.barItemPWD,
            this.barStaticItem4,
            this.barItemFeedBack,
            this.barItemHelp,
            this.barItemAbout,
            this.barSubItemOrderPrint,
            this.barSubItemOrderStatis,
            this.barStaticItem5,
            this.barStaticItem6,
            this.barStaticItem7,
            this.barButtonItemAny,
            this.barButtonItemOrderStatis,
            this.barButtonItemOrderTb,
            this.barButtonItemOrderAli,
            this.barButtonItemOrderGYS,
            this.barButtonItemOrderPP,
            this.barButtonItemOrderJD,
            this.barButtonItemOrderAmazon,
            this.barButtonItemOrderSuning,
            this.barButtonItemOrderWeidian,
            this.barButtonItemOrderMLS,
            this.barSubItemItemCopy,
            this.barButtonItemMoveToTB,
            this.barButtonItemMoveToPP,
            this.barButtonItemMoveToJD,
            this.barButtonItemMoveToAli,
            this.barStaticItem8,
            this.barSubItemImportItem,
            this.barButtonItemImportToTb,
            this.barButtonItemImportToPP,
            this.barButtonItemImportToAli,
            this.barSubItemBatch,
            this.barButtonItemBatchEdit,
            this.barButtonItemBatchDel,
            this.barButtonItemMobilDesc,
            this.barButtonItemVideo,
            this.barButtonItemRepeatCheck,
            this.barButtonItemMackPackage,
            this.barStaticItem9,
            this.barStaticItem10,
            this.barButtonItemYHD,
            this.barButtonZhe800,
            this.barButtonYouz,
            this.barButtonItemOrderDD,
            this.barButtonItemPELBETEC,
            this.barButtonItemVIP,
            this.barButtonItemOrderQuery,
            this.barButtonItemPDD,
            this.barButtonMengdian,
            this.barButtonFcc,
            this.barButtonPelrenix,
            this.barButtonBeltetra,
            this.barButtonPqd,
            this.barButtonItem1,
            this.barButtonCustomer,
            this.barButtonItem2,
            this.barItemYx,
            this.barButtonDxyx,
            this.barButtonMDOrder,
            this.ddbuttonHelp,
            this.barButtonCcj,
            this.barButtonBB,
            this.barButtonJP,
            this.barButtonBRINEREN,
            this.barButtonZZPT,
            this.btnStickUpOrderDb,
            this.CompatDB});
            this.barManager1.MaxItemId = 91;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.Appearance.Options.UseTextOptions = true;
            this.bar1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStartPage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemOrder),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barItemSp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemYx),
            new DevExpress.XtraBars.LinkPersistInfo(this.ddbuttonHelp)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.Text = "Tools";
            // 
            // barItemStartPage
            // 
            this.barItemStartPage.Caption = "起始页";
            this.barItemStartPage.Id = 0;
            this.barItemStartPage.LargeGlyph = Resources.home32_32;
            this.barItemStartPage.MinSize = new System.Drawing.Size(60, 60);
            this.barItemStartPage.Name = "barItemStartPage";
            this.barItemStartPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStartPage_ItemClick);
            // 
            // barItemOrder
            // 
            this.barItemOrder.ActAsDropDown = true;
            this.barItemOrder.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barItemOrder.Caption = "订单";
            this.barItemOrder.DropDownControl = this.popupMenuForOrder;
            this.barItemOrder.Id = 10;
            this.barItemOrder.LargeGlyph = Resources.订单管理;
            this.barItemOrder.MinSize = new System.Drawing.Size(60, 60);
            this.barItemOrder.Name = "barItemOrder";
            // 
            // popupMenuForOrder
            // 
            this.popupMenuForOrder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemOrderPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderQuery),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderStatis)});
            this.popupMenuForOrder.Manager = this.barManager1;
            this.popupMenuForOrder.Name = "popupMenuForOrder";
            // 
            // barSubItemOrderPrint
            // 
            this.barSubItemOrderPrint.Caption = "打印发货";
            this.barSubItemOrderPrint.Id = 20;
            this.barSubItemOrderPrint.ImageIndex = 16;
            this.barSubItemOrderPrint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderTb),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderGYS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderAli),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderJD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderSuning),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderAmazon),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemYHD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemVIP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderDD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderMLS),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPELBETEC),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPDD),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonYouz),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOrderWeidian),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonMDOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonMengdian),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonZhe800),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonFcc),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPelrenix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonBeltetra),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCcj),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.barButtonPqd, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonBB),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonJP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonBRINEREN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonZZPT),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAny)});
            this.barSubItemOrderPrint.Name = "barSubItemOrderPrint";
            // 
            // barButtonItemOrderTb
            // 
            this.barButtonItemOrderTb.Caption = "淘宝/天猫 订单";
            this.barButtonItemOrderTb.Id = 36;
            this.barButtonItemOrderTb.ImageIndex = 13;
            this.barButtonItemOrderTb.Name = "barButtonItemOrderTb";
            this.barButtonItemOrderTb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderTb_ItemClick);
            // 
            // barButtonItemOrderGYS
            // 
            this.barButtonItemOrderGYS.Caption = "天猫供销 采购单";
            this.barButtonItemOrderGYS.Id = 38;
            this.barButtonItemOrderGYS.ImageIndex = 9;
            this.barButtonItemOrderGYS.Name = "barButtonItemOrderGYS";
            this.barButtonItemOrderGYS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderGYS_ItemClick);
            // 
            // barButtonItemOrderAli
            // 
            this.barButtonItemOrderAli.Caption = "阿里巴巴 订单";
            this.barButtonItemOrderAli.Id = 37;
            this.barButtonItemOrderAli.ImageIndex = 7;
            this.barButtonItemOrderAli.Name = "barButtonItemOrderAli";
            this.barButtonItemOrderAli.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderAli_ItemClick);
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.Caption = "------";
            this.barStaticItem5.Enabled = false;
            this.barStaticItem5.Id = 25;
            this.barStaticItem5.Name = "barStaticItem5";
            this.barStaticItem5.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemOrderJD
            // 
            this.barButtonItemOrderJD.Caption = "京东 订单";
            this.barButtonItemOrderJD.Id = 40;
            this.barButtonItemOrderJD.ImageIndex = 10;
            this.barButtonItemOrderJD.Name = "barButtonItemOrderJD";
            this.barButtonItemOrderJD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderJD_ItemClick);
            // 
            // barStaticItem6
            // 
            this.barStaticItem6.Caption = "------";
            this.barStaticItem6.Enabled = false;
            this.barStaticItem6.Id = 28;
            this.barStaticItem6.Name = "barStaticItem6";
            this.barStaticItem6.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemOrderSuning
            // 
            this.barButtonItemOrderSuning.Caption = "苏宁 订单";
            this.barButtonItemOrderSuning.Id = 42;
            this.barButtonItemOrderSuning.ImageIndex = 12;
            this.barButtonItemOrderSuning.Name = "barButtonItemOrderSuning";
            this.barButtonItemOrderSuning.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderSuning_ItemClick);
            // 
            // barButtonItemOrderAmazon
            // 
            this.barButtonItemOrderAmazon.Caption = "亚马逊 订单";
            this.barButtonItemOrderAmazon.Id = 41;
            this.barButtonItemOrderAmazon.ImageIndex = 8;
            this.barButtonItemOrderAmazon.Name = "barButtonItemOrderAmazon";
            this.barButtonItemOrderAmazon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderAmazon_ItemClick);
            // 
            // barButtonItemYHD
            // 
            this.barButtonItemYHD.Caption = "1号店 订单";
            this.barButtonItemYHD.Id = 65;
            this.barButtonItemYHD.ImageIndex = 26;
            this.barButtonItemYHD.Name = "barButtonItemYHD";
            this.barButtonItemYHD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemYHD_ItemClick);
            // 
            // barButtonItemVIP
            // 
            this.barButtonItemVIP.Caption = "唯品会 订单";
            this.barButtonItemVIP.Id = 70;
            this.barButtonItemVIP.ImageIndex = 28;
            this.barButtonItemVIP.Name = "barButtonItemVIP";
            this.barButtonItemVIP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemVIP_ItemClick);
            // 
            // barButtonItemOrderDD
            // 
            this.barButtonItemOrderDD.Caption = "当当 订单";
            this.barButtonItemOrderDD.Id = 68;
            this.barButtonItemOrderDD.ImageIndex = 31;
            this.barButtonItemOrderDD.Name = "barButtonItemOrderDD";
            this.barButtonItemOrderDD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderDD_ItemClick);
            // 
            // barButtonItemOrderMLS
            // 
            this.barButtonItemOrderMLS.Caption = "美丽说 订单";
            this.barButtonItemOrderMLS.Id = 44;
            this.barButtonItemOrderMLS.ImageIndex = 15;
            this.barButtonItemOrderMLS.Name = "barButtonItemOrderMLS";
            this.barButtonItemOrderMLS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderMLS_ItemClick);
            // 
            // barButtonItemPELBETEC
            // 
            this.barButtonItemPELBETEC.Caption = "蘑菇街 订单";
            this.barButtonItemPELBETEC.Id = 69;
            this.barButtonItemPELBETEC.ImageIndex = 32;
            this.barButtonItemPELBETEC.Name = "barButtonItemPELBETEC";
            this.barButtonItemPELBETEC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPELBETEC_ItemClick);
            // 
            // barButtonItemPDD
            // 
            this.barButtonItemPDD.Caption = "拼多多 订单";
            this.barButtonItemPDD.Id = 72;
            this.barButtonItemPDD.ImageIndex = 33;
            this.barButtonItemPDD.Name = "barButtonItemPDD";
            this.barButtonItemPDD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPDD_ItemClick);
            // 
            // barButtonYouz
            // 
            this.barButtonYouz.Caption = "有赞微店 订单";
            this.barButtonYouz.Id = 67;
            this.barButtonYouz.ImageIndex = 29;
            this.barButtonYouz.Name = "barButtonYouz";
            this.barButtonYouz.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonYouz_ItemClick);
            // 
            // barButtonItemOrderWeidian
            // 
            this.barButtonItemOrderWeidian.Caption = "口袋微店 订单";
            this.barButtonItemOrderWeidian.Id = 43;
            this.barButtonItemOrderWeidian.ImageIndex = 14;
            this.barButtonItemOrderWeidian.Name = "barButtonItemOrderWeidian";
            this.barButtonItemOrderWeidian.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderWeidian_ItemClick);
            // 
            // barButtonMDOrder
            // 
            this.barButtonMDOrder.Caption = "萌店 订单";
            this.barButtonMDOrder.Id = 80;
            this.barButtonMDOrder.ImageIndex = 34;
            this.barButtonMDOrder.Name = "barButtonMDOrder";
            this.barButtonMDOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMDOrder_ItemClick);
            // 
            // barButtonMengdian
            // 
            this.barButtonMengdian.Caption = "微盟 订单";
            this.barButtonMengdian.Id = 73;
            this.barButtonMengdian.ImageIndex = 35;
            this.barButtonMengdian.Name = "barButtonMengdian";
            this.barButtonMengdian.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMengdian_ItemClick);
            // 
            // barButtonZhe800
            // 
            this.barButtonZhe800.Caption = "折800 订单";
            this.barButtonZhe800.Id = 66;
            this.barButtonZhe800.ImageIndex = 30;
            this.barButtonZhe800.Name = "barButtonZhe800";
            this.barButtonZhe800.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonZhe800_ItemClick);
            // 
            // barButtonFcc
            // 
            this.barButtonFcc.Caption = "非常采购 订单";
            this.barButtonFcc.Id = 74;
            this.barButtonFcc.ImageIndex = 36;
            this.barButtonFcc.Name = "barButtonFcc";
            this.barButtonFcc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFcc_ItemClick);
            // 
            // barButtonPelrenix
            // 
            this.barButtonPelrenix.Caption = "返利网 订单";
            this.barButtonPelrenix.Id = 100;
            this.barButtonPelrenix.ImageIndex = 39;
            this.barButtonPelrenix.Name = "barButtonPelrenix";
            this.barButtonPelrenix.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPelrenix_ItemClick);
            // 
            // barButtonBeltetra
            // 
            this.barButtonBeltetra.Caption = "楚楚通 订单";
            this.barButtonBeltetra.Id = 101;
            this.barButtonBeltetra.ImageIndex = 40;
            this.barButtonBeltetra.Name = "barButtonBeltetra";
            this.barButtonBeltetra.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBeltetra_ItemClick);
            // 
            // barButtonCcj
            // 
            this.barButtonCcj.Caption = "楚楚街 订单";
            this.barButtonCcj.Id = 84;
            this.barButtonCcj.ImageIndex = 43;
            this.barButtonCcj.Name = "barButtonCcj";
            this.barButtonCcj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCcj_ItemClick);
            // 
            // barButtonPqd
            // 
            this.barButtonPqd.Caption = "拼趣多 订单";
            this.barButtonPqd.Id = 102;
            this.barButtonPqd.ImageIndex = 41;
            this.barButtonPqd.Name = "barButtonPqd";
            this.barButtonPqd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPqd_ItemClick);
            // 
            // barButtonBB
            // 
            this.barButtonBB.Caption = "贝贝 订单";
            this.barButtonBB.Id = 85;
            this.barButtonBB.ImageIndex = 42;
            this.barButtonBB.Name = "barButtonBB";
            this.barButtonBB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBB_ItemClick);
            // 
            // barButtonJP
            // 
            this.barButtonJP.Caption = "卷皮 订单";
            this.barButtonJP.Id = 86;
            this.barButtonJP.ImageIndex = 44;
            this.barButtonJP.Name = "barButtonJP";
            this.barButtonJP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonJP_ItemClick);
            // 
            // barButtonBRINEREN
            // 
            this.barButtonBRINEREN.Caption = "好食期 订单";
            this.barButtonBRINEREN.Id = 87;
            this.barButtonBRINEREN.ImageIndex = 45;
            this.barButtonBRINEREN.Name = "barButtonBRINEREN";
            this.barButtonBRINEREN.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonBRINEREN_ItemClick);
            // 
            // barButtonZZPT
            // 
            this.barButtonZZPT.Caption = "自主平台 订单";
            this.barButtonZZPT.Id = 88;
            this.barButtonZZPT.ImageIndex = 46;
            this.barButtonZZPT.Name = "barButtonZZPT";
            this.barButtonZZPT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonZZPT_ItemClick);
            // 
            // barStaticItem7
            // 
            this.barStaticItem7.Caption = "------";
            this.barStaticItem7.Enabled = false;
            this.barStaticItem7.Id = 33;
            this.barStaticItem7.Name = "barStaticItem7";
            this.barStaticItem7.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemAny
            // 
            this.barButtonItemAny.Caption = "自由 订单";
            this.barButtonItemAny.Description = "除各个网店之外的其他任意订单，比如微信上的订单";
            this.barButtonItemAny.Id = 34;
            this.barButtonItemAny.ImageIndex = 0;
            this.barButtonItemAny.Name = "barButtonItemAny";
            this.barButtonItemAny.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAny_ItemClick);
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Caption = "---------";
            this.barStaticItem4.Enabled = false;
            this.barStaticItem4.Id = 16;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemOrderQuery
            // 
            this.barButtonItemOrderQuery.Caption = "订单查询";
            this.barButtonItemOrderQuery.Description = "根据订单编号或商品信息从各个网店中查询售后订单信息，便于快速找到订单，以进行退换货等处理";
            this.barButtonItemOrderQuery.Id = 71;
            this.barButtonItemOrderQuery.ImageIndex = 4;
            this.barButtonItemOrderQuery.Name = "barButtonItemOrderQuery";
            this.barButtonItemOrderQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderQuery_ItemClick);
            // 
            // barButtonItemOrderStatis
            // 
            this.barButtonItemOrderStatis.Caption = "销售统计";
            this.barButtonItemOrderStatis.Description = "对各个网店的销售订单情况进行统计。该功能正在开发中，敬请期待";
            this.barButtonItemOrderStatis.Id = 35;
            this.barButtonItemOrderStatis.ImageIndex = 5;
            this.barButtonItemOrderStatis.Name = "barButtonItemOrderStatis";
            this.barButtonItemOrderStatis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderStatis_ItemClick);
            // 
            // barItemSp
            // 
            this.barItemSp.ActAsDropDown = true;
            this.barItemSp.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barItemSp.Caption = "上货助理";
            this.barItemSp.Id = 12;
            this.barItemSp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barItemSp.LargeGlyph")));
            this.barItemSp.MinSize = new System.Drawing.Size(60, 60);
            this.barItemSp.Name = "barItemSp";
            this.barItemSp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSp_ItemClick);
            // 
            // barItemYx
            // 
            this.barItemYx.ActAsDropDown = true;
            this.barItemYx.Caption = "视频教程";
            this.barItemYx.DropDownControl = this.popupMenuForSell;
            this.barItemYx.Id = 78;
            this.barItemYx.LargeGlyph = Resources.sms;
            this.barItemYx.MinSize = new System.Drawing.Size(60, 60);
            this.barItemYx.Name = "barItemYx";
            this.barItemYx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemYx_ItemClick);
            // 
            // popupMenuForSell
            // 
            this.popupMenuForSell.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDxyx)});
            this.popupMenuForSell.Manager = this.barManager1;
            this.popupMenuForSell.Name = "popupMenuForSell";
            // 
            // barButtonDxyx
            // 
            this.barButtonDxyx.Caption = "短信营销";
            this.barButtonDxyx.Id = 79;
            this.barButtonDxyx.ImageIndex = 38;
            this.barButtonDxyx.Name = "barButtonDxyx";
            this.barButtonDxyx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDxyx_ItemClick);
            // 
            // ddbuttonHelp
            // 
            this.ddbuttonHelp.ActAsDropDown = true;
            this.ddbuttonHelp.Caption = "图文教程";
            this.ddbuttonHelp.Id = 83;
            this.ddbuttonHelp.LargeGlyph = Resources.ehelp;
            this.ddbuttonHelp.MinSize = new System.Drawing.Size(60, 60);
            this.ddbuttonHelp.Name = "ddbuttonHelp";
            this.ddbuttonHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ddbuttonHelp_ItemClick);
            // 
            // bar3
            // 
            this.bar3.Appearance.Image = Resources.letter16_16;
            this.bar3.Appearance.Options.UseImage = true;
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItem2, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "版本号5.00.00";
            this.barStaticItem1.Id = 3;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem3.Id = 8;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem3.Width = 600;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem2.Caption = "示例信息技术有限公司 版权所有";
            this.barStaticItem2.Id = 4;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "clipboard16_16.png");
            this.imageList1.Images.SetKeyName(1, "gear16_16.png");
            this.imageList1.Images.SetKeyName(2, "home16_16.png");
            this.imageList1.Images.SetKeyName(3, "run16_16.png");
            this.imageList1.Images.SetKeyName(4, "search16_16.png");
            this.imageList1.Images.SetKeyName(5, "statistics16_16.png");
            this.imageList1.Images.SetKeyName(6, "systemconfiguration16_16.png");
            this.imageList1.Images.SetKeyName(7, "ixvonex.jpg");
            this.imageList1.Images.SetKeyName(8, "amazon.jpg");
            this.imageList1.Images.SetKeyName(9, "gys.jpg");
            this.imageList1.Images.SetKeyName(10, "jingdong.jpg");
            this.imageList1.Images.SetKeyName(11, "paipai_14.jpg");
            this.imageList1.Images.SetKeyName(12, "suning.jpg");
            this.imageList1.Images.SetKeyName(13, "taobao_14.jpg");
            this.imageList1.Images.SetKeyName(14, "weidian.jpg");
            this.imageList1.Images.SetKeyName(15, "美丽说.jpg");
            this.imageList1.Images.SetKeyName(16, "print_small.png");
            this.imageList1.Images.SetKeyName(17, "itemcopy_small.png");
            this.imageList1.Images.SetKeyName(18, "import_small.png");
            this.imageList1.Images.SetKeyName(19, "batch_small.png");
            this.imageList1.Images.SetKeyName(20, "14_批量编辑.png");
            this.imageList1.Images.SetKeyName(21, "batchdel_small.png");
            this.imageList1.Images.SetKeyName(22, "mobiledesc.png");
            this.imageList1.Images.SetKeyName(23, "分销数据包.png");
            this.imageList1.Images.SetKeyName(24, "重复商品检测.png");
            this.imageList1.Images.SetKeyName(25, "主图视频.png");
            this.imageList1.Images.SetKeyName(26, "1号点.jpg");
            this.imageList1.Images.SetKeyName(27, "蘑菇街.jpg");
            this.imageList1.Images.SetKeyName(28, "vip.png");
            this.imageList1.Images.SetKeyName(29, "有赞.jpg");
            this.imageList1.Images.SetKeyName(30, "折800.jpg");
            this.imageList1.Images.SetKeyName(31, "当当.jpg");
            this.imageList1.Images.SetKeyName(32, "蘑菇街.jpg");
            this.imageList1.Images.SetKeyName(33, "拼多多.png");
            this.imageList1.Images.SetKeyName(34, "mengdian16.jpg");
            this.imageList1.Images.SetKeyName(35, "微盟.jpg");
            this.imageList1.Images.SetKeyName(36, "非常采购16.png");
            this.imageList1.Images.SetKeyName(37, "客户管理16.png");
            this.imageList1.Images.SetKeyName(38, "短信营销.png");
            this.imageList1.Images.SetKeyName(39, "返利网.png");
            this.imageList1.Images.SetKeyName(40, "楚楚通 (2).png");
            this.imageList1.Images.SetKeyName(41, "拼趣多1.png");
            this.imageList1.Images.SetKeyName(42, "beibei.png");
            this.imageList1.Images.SetKeyName(43, "chuchujie.png");
            this.imageList1.Images.SetKeyName(44, "juanpi.png");
            this.imageList1.Images.SetKeyName(45, "brineren.png");
            this.imageList1.Images.SetKeyName(46, "tongyong.png");
            // 
            // barItemShopSet
            // 
            this.barItemShopSet.Caption = "配置网店";
            this.barItemShopSet.Id = 2;
            this.barItemShopSet.LargeGlyph = Resources.run32_32;
            this.barItemShopSet.MinSize = new System.Drawing.Size(5, 60);
            this.barItemShopSet.Name = "barItemShopSet";
            this.barItemShopSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShopSet_ItemClick);
            // 
            // barItemSet
            // 
            this.barItemSet.Caption = "系统设置";
            this.barItemSet.Id = 13;
            this.barItemSet.Name = "barItemSet";
            this.barItemSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSet_ItemClick);
            // 
            // barItemChangeSkin
            // 
            this.barItemChangeSkin.Caption = "更换皮肤";
            this.barItemChangeSkin.Id = 14;
            this.barItemChangeSkin.Name = "barItemChangeSkin";
            this.barItemChangeSkin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemChangeSkin_ItemClick);
            // 
            // barItemPWD
            // 
            this.barItemPWD.Caption = "更改密码";
            this.barItemPWD.Id = 15;
            this.barItemPWD.Name = "barItemPWD";
            this.barItemPWD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPWD_ItemClick);
            // 
            // barItemFeedBack
            // 
            this.barItemFeedBack.Caption = "反馈与建议";
            this.barItemFeedBack.Id = 17;
            this.barItemFeedBack.Name = "barItemFeedBack";
            this.barItemFeedBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFeedBack_ItemClick);
            // 
            // barItemHelp
            // 
            this.barItemHelp.Caption = "在线帮助";
            this.barItemHelp.Id = 18;
            this.barItemHelp.Name = "barItemHelp";
            this.barItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemHelp_ItemClick);
            // 
            // barItemAbout
            // 
            this.barItemAbout.Caption = "关于";
            this.barItemAbout.Id = 19;
            this.barItemAbout.Name = "barItemAbout";
            this.barItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAbout_ItemClick);
            // 
            // barSubItemOrderStatis
            // 
            this.barSubItemOrderStatis.Caption = "销售统计";
            this.barSubItemOrderStatis.Description = "对各个网店的销售情况进行统计。该功能正在开发中，敬请期待";
            this.barSubItemOrderStatis.Enabled = false;
            this.barSubItemOrderStatis.Id = 23;
            this.barSubItemOrderStatis.ImageIndex = 5;
            this.barSubItemOrderStatis.Name = "barSubItemOrderStatis";
            // 
            // barButtonItemOrderPP
            // 
            this.barButtonItemOrderPP.Caption = "拍拍 订单";
            this.barButtonItemOrderPP.Id = 39;
            this.barButtonItemOrderPP.ImageIndex = 11;
            this.barButtonItemOrderPP.Name = "barButtonItemOrderPP";
            this.barButtonItemOrderPP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOrderPP_ItemClick);
            // 
            // barSubItemItemCopy
            // 
            this.barSubItemItemCopy.Caption = "商品搬家";
            this.barSubItemItemCopy.Id = 45;
            this.barSubItemItemCopy.ImageIndex = 17;
            this.barSubItemItemCopy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveToTB),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveToAli),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveToJD)});
            this.barSubItemItemCopy.Name = "barSubItemItemCopy";
            // 
            // barButtonItemMoveToTB
            // 
            this.barButtonItemMoveToTB.Caption = "搬到 淘宝/天猫店";
            this.barButtonItemMoveToTB.Id = 46;
            this.barButtonItemMoveToTB.ImageIndex = 13;
            this.barButtonItemMoveToTB.Name = "barButtonItemMoveToTB";
            this.barButtonItemMoveToTB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveToTB_ItemClick);
            // 
            // barButtonItemMoveToAli
            // 
            this.barButtonItemMoveToAli.Caption = "搬到 阿里巴巴店";
            this.barButtonItemMoveToAli.Id = 49;
            this.barButtonItemMoveToAli.ImageIndex = 7;
            this.barButtonItemMoveToAli.Name = "barButtonItemMoveToAli";
            this.barButtonItemMoveToAli.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveToAli_ItemClick);
            // 
            // barStaticItem8
            // 
            this.barStaticItem8.Caption = "------";
            this.barStaticItem8.Enabled = false;
            this.barStaticItem8.Id = 50;
            this.barStaticItem8.Name = "barStaticItem8";
            this.barStaticItem8.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemMoveToJD
            // 
            this.barButtonItemMoveToJD.Caption = "搬到 京东店";
            this.barButtonItemMoveToJD.Id = 48;
            this.barButtonItemMoveToJD.ImageIndex = 10;
            this.barButtonItemMoveToJD.Name = "barButtonItemMoveToJD";
            this.barButtonItemMoveToJD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveToJD_ItemClick);
            // 
            // barButtonItemMoveToPP
            // 
            this.barButtonItemMoveToPP.Caption = "搬到 拍拍店";
            this.barButtonItemMoveToPP.Id = 47;
            this.barButtonItemMoveToPP.ImageIndex = 11;
            this.barButtonItemMoveToPP.Name = "barButtonItemMoveToPP";
            this.barButtonItemMoveToPP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveToPP_ItemClick);
            // 
            // barSubItemImportItem
            // 
            this.barSubItemImportItem.Caption = "导入商品";
            this.barSubItemImportItem.Id = 52;
            this.barSubItemImportItem.ImageIndex = 18;
            this.barSubItemImportItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportToTb),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemImportToAli)});
            this.barSubItemImportItem.Name = "barSubItemImportItem";
            // 
            // barButtonItemImportToTb
            // 
            this.barButtonItemImportToTb.Caption = "导入到 淘宝/天猫 网店";
            this.barButtonItemImportToTb.Id = 53;
            this.barButtonItemImportToTb.ImageIndex = 13;
            this.barButtonItemImportToTb.Name = "barButtonItemImportToTb";
            this.barButtonItemImportToTb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportToTb_ItemClick);
            // 
            // barButtonItemImportToAli
            // 
            this.barButtonItemImportToAli.Caption = "导入到 阿里巴巴 网店";
            this.barButtonItemImportToAli.Id = 55;
            this.barButtonItemImportToAli.ImageIndex = 7;
            this.barButtonItemImportToAli.Name = "barButtonItemImportToAli";
            this.barButtonItemImportToAli.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportToAli_ItemClick);
            // 
            // barButtonItemImportToPP
            // 
            this.barButtonItemImportToPP.Caption = "导入到 拍拍 网店";
            this.barButtonItemImportToPP.Id = 54;
            this.barButtonItemImportToPP.ImageIndex = 11;
            this.barButtonItemImportToPP.Name = "barButtonItemImportToPP";
            this.barButtonItemImportToPP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemImportToPP_ItemClick);
            // 
            // barSubItemBatch
            // 
            this.barSubItemBatch.Caption = "线上商品处理";
            this.barSubItemBatch.Description = "批量处理线上商品";
            this.barSubItemBatch.Id = 56;
            this.barSubItemBatch.ImageIndex = 19;
            this.barSubItemBatch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBatchEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBatchDel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMobilDesc),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemVideo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRepeatCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMackPackage)});
            this.barSubItemBatch.Name = "barSubItemBatch";
            // 
            // barButtonItemBatchEdit
            // 
            this.barButtonItemBatchEdit.Caption = "批量 修改商品";
            this.barButtonItemBatchEdit.Id = 57;
            this.barButtonItemBatchEdit.ImageIndex = 20;
            this.barButtonItemBatchEdit.Name = "barButtonItemBatchEdit";
            this.barButtonItemBatchEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemBatchEdit_ItemClick);
            // 
            // barButtonItemBatchDel
            // 
            this.barButtonItemBatchDel.Caption = "批量 删除商品";
            this.barButtonItemBatchDel.Id = 58;
            this.barButtonItemBatchDel.ImageIndex = 21;
            this.barButtonItemBatchDel.Name = "barButtonItemBatchDel";
            this.barButtonItemBatchDel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemBatchDel_ItemClick);
            // 
            // barStaticItem10
            // 
            this.barStaticItem10.Caption = "------";
            this.barStaticItem10.Enabled = false;
            this.barStaticItem10.Id = 64;
            this.barStaticItem10.Name = "barStaticItem10";
            this.barStaticItem10.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItemMobilDesc
            // 
            this.barButtonItemMobilDesc.Caption = "生成手机详情";
            this.barButtonItemMobilDesc.Id = 59;
            this.barButtonItemMobilDesc.ImageIndex = 22;
            this.barButtonItemMobilDesc.Name = "barButtonItemMobilDesc";
            this.barButtonItemMobilDesc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMobilDesc_ItemClick);
            // 
            // barButtonItemVideo
            // 
            this.barButtonItemVideo.Caption = "生成主图视频";
            this.barButtonItemVideo.Id = 60;
            this.barButtonItemVideo.ImageIndex = 25;
            this.barButtonItemVideo.Name = "barButtonItemVideo";
            this.barButtonItemVideo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemVideo_ItemClick);
            // 
            // barStaticItem9
            // 
            this.barStaticItem9.Caption = "------";
            this.barStaticItem9.Enabled = false;
            this.barStaticItem9.Id = 63;
            this.barStaticItem9.Name = "barStaticItem9";
            this.barStaticItem9.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStaticItem9_ItemClick);
            // 
            // barButtonItemRepeatCheck
            // 
            this.barButtonItemRepeatCheck.Caption = "重复商品检测";
            this.barButtonItemRepeatCheck.Id = 61;
            this.barButtonItemRepeatCheck.ImageIndex = 24;
            this.barButtonItemRepeatCheck.Name = "barButtonItemRepeatCheck";
            this.barButtonItemRepeatCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRepeatCheck_ItemClick);
            // 
            // barButtonItemMackPackage
            // 
            this.barButtonItemMackPackage.Caption = "制作分销数据包";
            this.barButtonItemMackPackage.Id = 62;
            this.barButtonItemMackPackage.ImageIndex = 23;
            this.barButtonItemMackPackage.Name = "barButtonItemMackPackage";
            this.barButtonItemMackPackage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMackPackage_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 75;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonCustomer
            // 
            this.barButtonCustomer.Caption = "短信营销";
            this.barButtonCustomer.Id = 76;
            this.barButtonCustomer.ImageIndex = 37;
            this.barButtonCustomer.Name = "barButtonCustomer";
            this.barButtonCustomer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCustomer_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "aaa";
            this.barButtonItem2.Id = 77;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // btnStickUpOrderDb
            // 
            this.btnStickUpOrderDb.Caption = "维护数据";
            this.btnStickUpOrderDb.Id = 89;
            this.btnStickUpOrderDb.Name = "btnStickUpOrderDb";
            this.btnStickUpOrderDb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStickUpOrderDb_ItemClick);
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
            this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // popupMenuForItem
            // 
            this.popupMenuForItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemImportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemBatch)});
            this.popupMenuForItem.Manager = this.barManager1;
            this.popupMenuForItem.Name = "popupMenuForItem";
            // 
            // bar2
            // 
            this.bar2.Appearance.Options.UseImage = true;
            this.bar2.BarName = "Status bar";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItem2, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Status bar";
            // 
            // xtraTabCtl
            // 
            this.xtraTabCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabCtl.ContextMenuStrip = this.contextMenuStripForTab;
            this.xtraTabCtl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabCtl.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default)));
            this.xtraTabCtl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Never;
            this.xtraTabCtl.Location = new System.Drawing.Point(0, 29);
            this.xtraTabCtl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.xtraTabCtl.Name = "xtraTabCtl";
            this.xtraTabCtl.Size = new System.Drawing.Size(972, 576);
            this.xtraTabCtl.TabIndex = 6;
            this.xtraTabCtl.Text = "xtraTabControl1";
            this.xtraTabCtl.CloseButtonClick += new System.EventHandler(this.xtraTabCtl_CloseButtonClick);
            this.xtraTabCtl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtraTabCtl_MouseDoubleClick);
            this.xtraTabCtl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtraTabCtl_MouseDown);
            // 
            // contextMenuStripForTab
            // 
            this.contextMenuStripForTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuCloseTab});
            this.contextMenuStripForTab.Name = "contextMenuStripForTab";
            this.contextMenuStripForTab.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStripForTab.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForTab_Opening);
            // 
            // tsMenuCloseTab
            // 
            this.tsMenuCloseTab.Name = "tsMenuCloseTab";
            this.tsMenuCloseTab.Size = new System.Drawing.Size(100, 22);
            this.tsMenuCloseTab.Text = "关闭";
            this.tsMenuCloseTab.Click += new System.EventHandler(this.tsMenuCloseTab_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.renrafenActiveMsgView1);
            this.panel2.Controls.Add(this.xtraTabCtl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 64);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panel2.Size = new System.Drawing.Size(972, 605);
            this.panel2.TabIndex = 7;
            // 
            // renrafenActiveMsgView1
            // 
            this.renrafenActiveMsgView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenActiveMsgView1.AutoSize = true;
            this.renrafenActiveMsgView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.renrafenActiveMsgView1.Location = new System.Drawing.Point(3, 0);
            this.renrafenActiveMsgView1.Name = "renrafenActiveMsgView1";
            this.renrafenActiveMsgView1.Size = new System.Drawing.Size(965, 29);
            this.renrafenActiveMsgView1.TabIndex = 7;
            // 
            // btnIntoTest
            // 
            this.btnIntoTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIntoTest.Location = new System.Drawing.Point(462, 3);
            this.btnIntoTest.Name = "btnIntoTest";
            this.btnIntoTest.Size = new System.Drawing.Size(36, 20);
            this.btnIntoTest.TabIndex = 20;
            this.btnIntoTest.Text = "测试";
            this.btnIntoTest.Click += new System.EventHandler(this.btnIntoTest_Click);
            // 
            // panelSmallTool
            // 
            this.panelSmallTool.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelSmallTool.Appearance.Options.UseBackColor = true;
            this.panelSmallTool.BackgroundImage = Resources.Caramel_back;
            this.panelSmallTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelSmallTool.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSmallTool.Controls.Add(this.ddButtonNotice);
            this.panelSmallTool.Controls.Add(this.picActive1);
            this.panelSmallTool.Controls.Add(this.btnMsg);
            this.panelSmallTool.Controls.Add(this.btnViewSysLog);
            this.panelSmallTool.Controls.Add(this.btnIntoTest);
            this.panelSmallTool.Controls.Add(this.ddButtonSet);
            this.panelSmallTool.Controls.Add(this.picActive);
            this.panelSmallTool.Controls.Add(this.label3);
            this.panelSmallTool.Controls.Add(this.lnkToRenrafen);
            this.panelSmallTool.Location = new System.Drawing.Point(301, 0);
            this.panelSmallTool.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSmallTool.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSmallTool.Name = "panelSmallTool";
            this.panelSmallTool.Size = new System.Drawing.Size(667, 64);
            this.panelSmallTool.TabIndex = 5;
            this.panelSmallTool.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSmallTool_Paint);
            // 
            // ddButtonNotice
            // 
            this.ddButtonNotice.AllowFocus = false;
            this.ddButtonNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddButtonNotice.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ddButtonNotice.Appearance.Options.UseBackColor = true;
            this.ddButtonNotice.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ddButtonNotice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddButtonNotice.Image = Resources.tongzhi;
            this.ddButtonNotice.Location = new System.Drawing.Point(406, 36);
            this.ddButtonNotice.Name = "ddButtonNotice";
            this.ddButtonNotice.Size = new System.Drawing.Size(68, 23);
            this.ddButtonNotice.TabIndex = 40;
            this.ddButtonNotice.Text = "公告";
            this.ddButtonNotice.Click += new System.EventHandler(this.ddButtonNotice_Click);
            // 
            // picActive1
            // 
            this.picActive1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picActive1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picActive1.Location = new System.Drawing.Point(265, 8);
            this.picActive1.Name = "picActive1";
            this.picActive1.Size = new System.Drawing.Size(124, 50);
            this.picActive1.TabIndex = 39;
            this.picActive1.TabStop = false;
            this.picActive1.Visible = false;
            this.picActive1.Click += new System.EventHandler(this.picActive1_Click);
            // 
            // btnMsg
            // 
            this.btnMsg.AllowFocus = false;
            this.btnMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMsg.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnMsg.Appearance.Options.UseBackColor = true;
            this.btnMsg.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsg.Image = Resources.letter16_16;
            this.btnMsg.Location = new System.Drawing.Point(580, 9);
            this.btnMsg.Name = "btnMsg";
            this.btnMsg.Size = new System.Drawing.Size(68, 23);
            this.btnMsg.TabIndex = 38;
            this.btnMsg.Text = "消息";
            this.btnMsg.Click += new System.EventHandler(this.btnMsg_Click);
            // 
            // btnViewSysLog
            // 
            this.btnViewSysLog.AllowFocus = false;
            this.btnViewSysLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewSysLog.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnViewSysLog.Appearance.Options.UseBackColor = true;
            this.btnViewSysLog.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnViewSysLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewSysLog.Image = Resources.日志;
            this.btnViewSysLog.Location = new System.Drawing.Point(493, 9);
            this.btnViewSysLog.Name = "btnViewSysLog";
            this.btnViewSysLog.Size = new System.Drawing.Size(68, 23);
            this.btnViewSysLog.TabIndex = 33;
            this.btnViewSysLog.Text = "日志";
            this.btnViewSysLog.Click += new System.EventHandler(this.btnViewSysLog_Click);
            // 
            // ddButtonSet
            // 
            this.ddButtonSet.AllowFocus = false;
            this.ddButtonSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddButtonSet.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ddButtonSet.Appearance.Options.UseBackColor = true;
            this.ddButtonSet.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ddButtonSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddButtonSet.DropDownControl = this.popupMenuForSet;
            this.ddButtonSet.Image = Resources.主菜单;
            this.ddButtonSet.Location = new System.Drawing.Point(406, 9);
            this.ddButtonSet.Name = "ddButtonSet";
            this.ddButtonSet.ShowArrowButton = false;
            this.ddButtonSet.Size = new System.Drawing.Size(68, 23);
            this.ddButtonSet.TabIndex = 36;
            this.ddButtonSet.Text = "设置";
            // 
            // popupMenuForSet
            // 
            this.popupMenuForSet.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemChangeSkin),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPWD),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStickUpOrderDb),
            new DevExpress.XtraBars.LinkPersistInfo(this.CompatDB),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFeedBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAbout)});
            this.popupMenuForSet.Manager = this.barManager1;
            this.popupMenuForSet.Name = "popupMenuForSet";
            // 
            // picActive
            // 
            this.picActive.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picActive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picActive.Location = new System.Drawing.Point(9, 8);
            this.picActive.Name = "picActive";
            this.picActive.Size = new System.Drawing.Size(250, 50);
            this.picActive.TabIndex = 35;
            this.picActive.TabStop = false;
            this.picActive.Click += new System.EventHandler(this.picActive_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(476, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 14);
            this.label3.TabIndex = 32;
            this.label3.Text = "使用时遇到问题，请";
            // 
            // lnkToRenrafen
            // 
            this.lnkToRenrafen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkToRenrafen.AutoSize = true;
            this.lnkToRenrafen.Location = new System.Drawing.Point(594, 40);
            this.lnkToRenrafen.Name = "lnkToRenrafen";
            this.lnkToRenrafen.Size = new System.Drawing.Size(55, 14);
            this.lnkToRenrafen.TabIndex = 31;
            this.lnkToRenrafen.TabStop = true;
            this.lnkToRenrafen.Text = "联系客服";
            this.lnkToRenrafen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkToRenrafen_LinkClicked);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CompatDB
            // 
            this.CompatDB.Caption = "收缩数据库";
            this.CompatDB.Id = 90;
            this.CompatDB.Name = "CompatDB";
            this.CompatDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CompatDB_ItemClick);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 692);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelSmallTool);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(980, 700);
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "易掌柜-订单打印";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.SizeChanged += new System.EventHandler(this.MainView_SizeChanged);
            this.notifyMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForSell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).EndInit();
            this.contextMenuStripForTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallTool)).EndInit();
            this.panelSmallTool.ResumeLayout(false);
            this.panelSmallTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picActive1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picActive)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
