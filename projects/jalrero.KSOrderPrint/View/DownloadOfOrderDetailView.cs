/*
 * Runs the order-download dialog. The user picks a shop, or an entry with value 0 that makes the
 * run cover every shop. The user also picks one of three modes: filter conditions from an embedded
 * condition view, a typed list of order codes, or orders updated since a saved time. A worker
 * thread started from btnStart_Click or btnDownFailOrder_Click builds an OrderConditionEntity for
 * each shop and hands it to the presenter. The public progress methods update the shared progress
 * bar under one static lock. The per-shop DownloadFinish counts finished shops, saves per-shop
 * resume times in user config and re-enables the controls after the last shop. StartDownload sets
 * IsChange so progress text is shown, and the long-typed DownloadFinish clears it once the final
 * summary is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.View;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.IPresenter;
using System.Threading;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.DbEntity.ViewEntity_DataAccess;
using jalrero.Common;
using jalrero.DbEntity.ViewEntity;

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    /// 下载订单(窗体)
    /// </summary>
    public partial class DownloadOfOrderDetailView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 线程锁锁对象
        /// </summary>
        static readonly object _lockobj = new object();

        /// <summary>
        /// presenter
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;

        /// <summary>
        /// IDownloadOfOrderDetailPresenter
        /// </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// 订单条件
        /// </summary>
        private OrderConditionView _orderConditionView;

        /// <summary>
        /// 线程
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private int _totalCount;

        /// <summary>
        /// 最后一个订单下载时间
        /// </summary>
        DateTime _lastTime;

        /// <summary>
        /// 初始店铺
        /// </summary>
        private int _shopId;

        /// <summary>
        /// 是否自动关闭窗体
        /// </summary>
        private bool _autoCloseWindow;

        /// <summary>
        /// 网店列表
        /// </summary>
        private IList<BeanWithImg> _shopListImg;

        /// <summary>
        /// 当前下载的网店
        /// </summary>
        private int _currShopId;

        /// <summary>
        /// 初始界面
        /// </summary>
        /// <param name="shopListImg">店铺</param>
        /// <param name="OrderConditionView">订单筛选条件</param>
        /// <param name="shopId">初始店铺</param>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView, int shopId)
        {
            // Failed-order retry stays off until a finished run reports isReload while the start
            // button is enabled again.
            btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);

            // The panel is cleared and refilled only when this control is not already inside it,
            // so a repeated call with the same control keeps it in place. If the control is not an
            // OrderConditionView, the as-cast leaves _orderConditionView null.
            if (!plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                plSetTmp.Controls.Clear();
                plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }
        }

        /// <summary>
        /// 刷新网店
        /// </summary>
        /// <param name="shopListImg">店铺</param>
        /// <param name="shopId">选中的店铺</param>
        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;
            //第一步，先清空显示
            cmbShop.DataSource = new List<BeanWithImg>();

            // With a null or empty list the combo box keeps the empty list, so SelectedIndex stays
            // negative and Check will reject the start.
            if (shopListImg != null && shopListImg.Count > 0)
            {
                //第二步，设置显示
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;

                //第三步，设置当前下拉框选项
                if (shopId == 0)
                {
                    // With shopId 0 the second entry is preferred. For example, a list of three
                    // entries selects index 1, while a one-entry list falls back to index 0.
                    if (shopListImg.Count > 1)
                    {
                        cmbShop.SelectedIndex = 1;
                    }
                    else
                    {
                        cmbShop.SelectedIndex = 0;
                    }
                }
                else
                {
                    //设置选中列表项判断
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }

        /// <summary>
        /// Call this before the form loads. A non-empty code string leaves text in txtOrderCodes,
        /// and the Load handler then switches to code mode and starts downloading at once.
        /// autoCloseWindow lets a fully successful run close the form.
        /// </summary>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow)
        {
            _autoCloseWindow = autoCloseWindow;
            if (orderCodes != null && orderCodes.Length > 0)
            {
                rdDownloadByOrderCodes.Checked = true;
                txtOrderCodes.Text = orderCodes;
            }
            else
            {
                rdDownloadbyCondition.Checked = true;
                txtOrderCodes.Text = string.Empty;
            }
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            // _totalCount keeps the maximum so that DownloadFinish can compare the success count
            // against it.
            _totalCount = maxValue;

            try
            {
                // The lock is static, so every instance of this form shares one lock object.
                lock (_lockobj)
                {
                    renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ui错误!");
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="pageSize">订单条数</param>
        /// <param name="currentValue">当前进度值</param>
        /// <param name="currentProgressInfo">进度信息</param>
        public void SetCurrentProgress(int page,int pageSize, int currentValue,string currentProgressInfo)
        {
            try
            {
                lock (_lockobj)
                {
                    // IsChange is true only between the start of StartDownload and the final
                    // summary in DownloadFinish(long, long), so late progress messages cannot
                    // overwrite that summary.
                    if (IsChange)
                    {
                        // The page number takes priority over the order count. page 3 gives
                        // "当前正在下载第3页，…", page 0 with pageSize 40 gives "共40条订单，…", and both at 0
                        // show the bare text.
                        if (page > 0)
                        {
                            renrafenProgressBar.SetCurrentProgress(currentValue, "当前正在下载第" + page + "页，"+ currentProgressInfo);
                        }
                        else if (pageSize > 0)
                        {
                            renrafenProgressBar.SetCurrentProgress(currentValue, "共" + pageSize + "条订单，" + currentProgressInfo);
                        }
                        else
                        {
                            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("设置当前进度报错，" + ex);
            }
        }

        /// <summary>
        /// Set by the failed-order button to resend the order codes stored in config. It is cleared
        /// only when a mode radio button changes.
        /// </summary>
        private bool _isReload = false;
        /// <summary>
        /// Number of shops finished in an all-shops run. It is reset in btnStart_Click.
        /// </summary>
        private int _currIndex;
        /// <summary>
        /// Set when any shop in an all-shops run finishes with failures or an incomplete count. It
        /// blocks saving the shared resume time under key "0".
        /// </summary>
        private bool _anyShopFailed;
        /// <summary>
        /// Gates SetCurrentProgress. It is written on the worker thread and in the final summary.
        /// </summary>
        private bool IsChange;
        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        /// <param name="isReload"></param>
        public void DownloadFinish(int successCount, int failCount, bool isReload)
        {
            
            try
            {
                // Monitor locks are re-entrant, so the nested lock taken here and inside
                // InitialProgressBar on the same thread does not block.
                lock (_lockobj)
                {
                    // A run without failures replaces the expected total with the success count.
                    // For example, an expected 50 with 48 successes becomes 48, so the equality
                    // checks below pass.
                    if (successCount >= 0 && _totalCount > 0 && failCount <= 0)
                    {
                        _totalCount = successCount;
                    }
                    //是否保留最近更新时间，不保留则还是以上一次为准
                    if (this.rdDownloadbyLatestUpdateTime.Checked && successCount == _totalCount)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else if (this.rdDownloadbyCondition.Checked && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId), "")) && successCount == _totalCount)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }

                    // A selected value above 0 means a single-shop run, so it ends right here.
                    if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                    {
                        EnableControls(true);
                        this.InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                    }
                    else
                    {
                        if (failCount > 0 || successCount != _totalCount)
                        {
                            _anyShopFailed = true;
                        }
                        _currIndex++;

                        // Count includes the selected zero-value entry. With four entries, the
                        // third finished shop makes _currIndex 3 and ends the run.
                        if (_currIndex == _shopListImg.Count - 1)
                        {
                            EnableControls(true);
                            if (!_anyShopFailed)
                            {
                                // Key "0" holds the resume time for the all-shops entry. It is
                                // written only if no shop failed.
                                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            this.InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                        }
                        else
                        {
                            EnableControls(false);
                            int appendLength = _shopListImg.Count - 1;
                            this.InitialProgressBar("共" + appendLength + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", _totalCount, _totalCount);
                        }
                    }
                    // Retry of failed orders is offered only for runs reporting isReload and only
                    // after the controls are enabled again, which excludes the middle of a
                    // multi-shop run.
                    if (isReload && btnStart.Enabled)
                    {
                        btnDownFailOrder.Enabled = true;
                    }
                    else
                    {
                        btnDownFailOrder.Enabled = false;
                    }
                    // More successes than expected are shown as all successful with 0 failures, so
                    // no negative failure count appears.
                    if (successCount > _totalCount)
                    {
                        renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + successCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，0条失败");
                    }
                    else
                    {
                        // For example, a _totalCount of 10 with 7 successes reads
                        // "总共下载10条，其中：7条成功，3条失败".
                        renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + _totalCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，" + (_totalCount - successCount).ToString() + "条失败");
                    }
                    
                    //是否自动关闭窗体
                    if (_autoCloseWindow && failCount <= 0)
                    {
                        lock (_lockobj)
                        {
                            // BeginInvoke queues Close on the form's UI thread instead of closing
                            // from the calling thread.
                            MethodInvoker me = this.Close;
                            this.BeginInvoke(me);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("店铺下载完成时，进度条的设置报错，" + ex);
            }
        }

        #region 控件事件

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Check shows its own message box when it fails, so the handler simply returns.
            if (!Check())
            {
                return;
            }
            //记录从第几个网店开始下载
            _currIndex = 0;
            _anyShopFailed = false;

            DisableControls();

            renrafenProgressBar.Visible = true;
            try
            {
                lock (_lockobj)
                {
                    // The bar starts at 0 of 50 until the first progress message arrives.
                    this.InitialProgressBar("正在初始化...", 50, 0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ui错误!");
                Log.WriteLog(ex);
            }
            // The download runs on a new thread each time, and the field keeps it so that cancel
            // and close can abort it.
            thread = new Thread(this.StartDownload);
            thread.Start();
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        private void StartDownload()
        {
            try
            {
                int successCount = 0;
                int totalCount = 0;
                // Progress updates are accepted from here until DownloadFinish(long, long) clears
                // the flag.
                IsChange = true;
                // A positive selected value downloads that one shop. Otherwise every list entry
                // except value 0 is downloaded in list order.
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                    Download(DataConvert.ToInt(cmbShop.SelectedValue), ref successCount, ref totalCount);
                }
                else if (this._shopListImg != null && this._shopListImg.Count > 0)
                {
                    foreach (BeanWithImg bean in this._shopListImg)
                    {
                        int tempSuccessCount = 0;
                        int tempTotalCount = 0;
                        if (DataConvert.ToInt(bean.Value) != 0)
                        {
                            _currShopId = DataConvert.ToInt(bean.Value);
                            Download(DataConvert.ToInt(bean.Value), ref tempSuccessCount, ref tempTotalCount);
                        }
                        // Per-shop counts are added up across shops. A skipped zero-value entry
                        // adds 0 to both.
                        successCount += tempSuccessCount;
                        totalCount += tempTotalCount;
                    }
                }
                // Both arguments are int and no two-argument int overload exists, so this resolves
                // to DownloadFinish(long, long), which writes the summary for the whole run.
                this.DownloadFinish(successCount, totalCount);
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch
                { }
                // A ThreadAbortException comes from cancel or close, so no error dialog is shown
                // for it. A disposed form cannot accept BeginInvoke.
                if (!(ex is ThreadAbortException) && !this.IsDisposed)
                {
                    // The error dialog and the control reset are marshalled to the UI thread.
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBar.Visible = false;
                        XtraMessageBox.Show("下载订单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                this.thread.Abort();
            }
        }


        /// <summary>
        /// 根据各种条件下载订单详情
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="successCount"></param>
        /// <param name="totalCount"></param>
        private void Download(int shopId, ref int successCount, ref int totalCount)
        {
            // The presenter supplies the base conditions for this shop. Its EndTime becomes the
            // default resume point saved by DownloadFinish.
            OrderConditionEntity entity = Prensernter.GetConditionValue(shopId);
            _lastTime = entity.EndTime;
            entity.ShopId = shopId;

            DownloadMessage entityDownloadMessage;
            // Retry mode ignores the selected radio button and searches only by the failed codes
            // kept in user config, and it shows those codes in the text box.
            if (_isReload)
            {
                string failCodeStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "KSFailCode", "KSCode", "");
                entity.OrderCodes = failCodeStr;
                entity.IsSearchByCode = true;
                this.BeginInvoke((MethodInvoker)delegate { txtOrderCodes.Text = failCodeStr; });
                entityDownloadMessage = Prensernter.DownLoadOfOrderDetail(entity);
            }
            else
            {
                // "Create" is the default, and only latest-update mode switches it to "Update".
                entity.CreateOrUpdate = "Create";
                if (this.rdDownloadByOrderCodes.Checked)
                {
                    // ASCII commas, full-width semicolons and full-width commas all become ';'.
                    // For example, "123,456；789" becomes "123;456;789".
                    entity.OrderCodes = this.txtOrderCodes.Text.Trim().Replace(",", ";").Replace("；", ";").Replace("，", ";");
                    entity.IsSearchByCode = true;
                }
                else if (this.rdDownloadbyLatestUpdateTime.Checked)
                {
                    string latestUpdateTimeStr = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(latestUpdateTimeStr))
                    {
                        entity.CreateOrUpdate = "Update";
                        entity.State = "";
                        // Formatting and parsing the time again drops fractions of a second. For
                        // example, 10:29:00.450 becomes 10:29:00.
                        string latestUpdateTimeStrNow = DataConvert.ToDateTime(latestUpdateTimeStr).ToString("yyyy-MM-dd HH:mm:ss");
                        entity.StartTime = DataConvert.ToDateTime(latestUpdateTimeStrNow);
                        // The range runs from the picked time to ToolServer.Taobao.TaobaoTime.
                        // That same time becomes _lastTime, so the next resume point follows on
                        // from this run.
                        entity.EndTime = ToolServer.Taobao.TaobaoTime;
                        _lastTime = ToolServer.Taobao.TaobaoTime;
                    }
                }
                entityDownloadMessage = Prensernter.DownLoadOfOrderDetail(entity);
            }

            // The out counts come from the presenter's reply. StartDownload adds them up across
            // shops.
            successCount = DataConvert.ToInt(entityDownloadMessage.SuceesTotal);
            totalCount = DataConvert.ToInt(entityDownloadMessage.TotalResults);

            if (this.rdDownloadByOrderCodes.Checked)
            {
                // After a code-mode download the text box is cleared on the UI thread.
                this.BeginInvoke((MethodInvoker)delegate { this.txtOrderCodes.Text = string.Empty; });
            }
        }

        /// <summary>
        /// 检查输入的条件值
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // A negative index means the combo box holds no items or nothing is selected.
            if (cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (rdDownloadByOrderCodes.Checked)
            {
                if (String.IsNullOrEmpty(this.txtOrderCodes.Text))
                {
                    XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // At least two entries are required, so a list holding just one entry counts as having
            // no shop configured.
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // The presenter gets the last word on whether the run may start.
            return Prensernter.Check();
        }

        /// <summary>
        /// 下载中
        /// </summary>
        private void DisableControls()
        {
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;

            btnStart.Enabled = false;

            rdDownloadByOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;
            rdDownloadbyLatestUpdateTime.Enabled = false;
            // The embedded condition view is locked along with the form's own controls during a
            // run.
            _orderConditionView.DisableOrEnableControls(false);
            this.txtOrderCodes.Enabled = false;
        }

        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="enbled">是否启用控件</param>
        private void EnableControls(bool enbled)
        {
            // Latest-update mode is enabled only when a resume time is stored for the shop handled
            // last, whatever the value of enbled.
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId), "")))
            {
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                rdDownloadbyLatestUpdateTime.Enabled = false;
            }

            cmbShop.Enabled = enbled;
            btnCreateNewShop.Enabled = enbled;

            btnStart.Enabled = enbled;

            rdDownloadByOrderCodes.Enabled = enbled;
            rdDownloadbyCondition.Enabled = enbled;
            

            // Condition mode unlocks the condition view. Code mode and latest-update mode unlock
            // the code text box instead.
            if (rdDownloadbyCondition.Checked)
            {
                _orderConditionView.DisableOrEnableControls(true);
                this.txtOrderCodes.Enabled = false;
            }
            else
            {
                _orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a download is running, cancelling needs confirmation. Declining leaves the run
            // and the form as they are.
            if (thread != null && thread.IsAlive)
            {
                if (XtraMessageBox.Show("您确定要取消下载吗？", "操作提示",MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The presenter is told to stop before the worker thread is aborted.
                    Prensernter.Stop();
                    thread.Abort();
                }
                else
                {
                    return;
                }
            }

            EnableControls(true);
            this.Close();
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            this.Prensernter.CreateNewShop();
        }

        /// <summary>
        /// One handler serves all three mode radio buttons. It returns early until InitialView has
        /// installed a condition view.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (_orderConditionView == null)
            {
                return;
            }

            // Only latest-update mode enables the time picker, only condition mode enables the
            // condition view, and only code mode enables the code text box.
            if (rdDownloadByOrderCodes.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = true;
            }
            else if(rdDownloadbyCondition.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(true);
                this.txtOrderCodes.Enabled = false;
            }
            else
            {
                comLatestUpdateTime.Enabled = true;
                _orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = false;
            }
            // Any mode change leaves retry mode, erases the stored failed codes and disables the
            // retry button.
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "KSFailCode", "KSCode", "");
            btnDownFailOrder.Enabled = false;
        }
        #endregion

        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            // The form always opens in condition mode with the picker set to now. The shop
            // selection handler may change this once a shop with a stored time is selected.
            rdDownloadbyCondition.Checked = true;
            rdDownloadbyCondition.Enabled = true;
            rdDownloadbyLatestUpdateTime.Enabled = false;
            comLatestUpdateTime.Enabled = false;
            comLatestUpdateTime.Value = DateTime.Now;
            try
            {
                lock (_lockobj)
                {
                    this.renrafenProgressBar.Initial("订单下载", 100, 0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ui错误!");
                Log.WriteLog(ex);
            }
            // Text placed there by InitOrderCodes starts a code-mode download as soon as the form
            // loads.
            if (!string.IsNullOrEmpty(this.txtOrderCodes.Text))
            {
                rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }

        public void HiddenProgressBar()
        {
            this.renrafenProgressBar.Visible = false;
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a run stops the presenter and aborts the worker, as a confirmed
            // cancel does.
            if (thread != null && thread.IsAlive)
            {
                Prensernter.Stop();
                thread.Abort();
            }
        }

        /// <summary>
        /// 网店选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching shops resets the bar to 0 of 50 and hides it until the next run.
            _shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);

            try
            {
                lock (_lockobj)
                {
                    this.renrafenProgressBar.Initial("正在下载订单", 50, 0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ui错误!");
                Log.WriteLog(ex);
            }
            this.renrafenProgressBar.Visible = false;

            // The resume time is stored per shop id. A stored value switches to latest-update mode
            // and puts that time in the picker, and a missing one falls back to condition mode
            // with the current time.
            string oldTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(this.cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(oldTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(oldTime);
                rdDownloadbyLatestUpdateTime.Enabled = true;
                rdDownloadbyLatestUpdateTime.Checked = true;
            }
            else
            {
                rdDownloadbyLatestUpdateTime.Enabled = false;
                rdDownloadbyCondition.Checked = true;
                comLatestUpdateTime.Value = DateTime.Now;
                comLatestUpdateTime.Enabled = false;
            }
            // The zero-value entry cannot be downloaded by order codes, so the code controls are
            // hidden for it.
            if (_shopId == 0)
            {
                this.rdDownloadByOrderCodes.Visible = false;
                this.labelControl1.Visible = false;
                this.txtOrderCodes.Visible = false;
            }
            else
            {
                this.rdDownloadByOrderCodes.Visible = true;
                this.labelControl1.Visible = true;
                this.txtOrderCodes.Visible = true;
            }
        }

        /// <summary>
        /// Retries the order codes stored as failed in user config. It starts the same worker
        /// without running Check, and _isReload makes Download use those codes.
        /// </summary>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            this._isReload = true;
            DisableControls();
            renrafenProgressBar.Visible = true;
            try
            {
                lock (_lockobj)
                {
                    this.InitialProgressBar("正在初始化...", 50, 0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ui错误!");
                Log.WriteLog(ex);
            }
            thread = new Thread(this.StartDownload);
            thread.Start();
        }

        /// <summary>
        /// 所有网店下载完成
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="totalCount"></param>
        public void DownloadFinish(long successCount, long totalCount)
        {
            try
            {
                lock (_lockobj)
                {
                    if (successCount > totalCount)
                    {
                        renrafenProgressBar.SetCurrentProgress(DataConvert.ToInt(totalCount), "总共下载" + successCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，0条失败");
                    }
                    else
                    {
                        renrafenProgressBar.SetCurrentProgress(DataConvert.ToInt(totalCount), "总共下载" + totalCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，" + (totalCount - successCount).ToString() + "条失败");
                    }

                    // Clearing the flag makes any later SetCurrentProgress call leave this summary
                    // untouched.
                    IsChange = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ui错误!");
                Log.WriteLog(ex);
            }
        }
    }
}
