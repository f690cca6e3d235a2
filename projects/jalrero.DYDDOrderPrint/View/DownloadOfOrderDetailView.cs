/*
 * Hosts the order-download dialog: the user picks one shop or all shops, chooses download by the
 * embedded condition panel or by typed order codes, and starts a background thread that builds an
 * OrderConditionEntity per shop and hands it to the presenter. The presenter reports back through
 * SetCurrentProgress and the DownloadFinish overloads, which update the progress bar and restore
 * controls, moving to the UI thread where they call Invoke. Prensernter must be set and
 * InitialView called before the form is shown. InitOrderCodes can preload order codes so that Load
 * starts a download at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.View
{
    /// <summary>
    /// 下载订单视图类
    /// </summary>
    public partial class DownloadOfOrderDetailView : XtraForm
    {
        /// <summary>
        /// Static, so every instance of this form shares one lock for progress-bar writes. C# locks
        /// are re-entrant, so the nested lock blocks in the DownloadFinish overloads do not
        /// deadlock on the same thread.
        /// </summary>
        private static readonly object _lockobj = new object();

        /// <summary>
        /// Backing field of Prensernter; it must be assigned before InitialView, which calls
        /// GetMallMaskShop on it, and before any path that reaches Check, Download or Stop.
        /// </summary>
        IDownloadOfOrderDetailPresenter _prensernter;
        /// <summary>
        /// 发货单查询条件--发货单方式
        /// </summary>
        private DistrOrderConditionView _orderConditionViewByDistr = null;
        /// <summary>
        /// 进度条线程
        /// </summary>
        Thread thread;

        /// <summary>
        /// 当前设置的总订单数
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// 订单下载截至时间
        /// </summary>
        private DateTime _lastTime;

        /// <summary>
        /// 选择的网店ID
        /// </summary>
        private Int32 _shopId = 0;

        /// <summary>
        /// 自动关闭窗体.当服务下发订单编号下载时,自动关闭窗体
        /// </summary>
        private bool _autoCloseWindow = false;

        /// <summary>
        /// 网店列表
        /// </summary>
        private IList<BeanWithImg> _shopListImg = null;

        /// <summary>
        /// 当前下载的店铺
        /// </summary>
        private int _currShopId;

        /// <summary>
        /// 下载店铺的当前索引值
        /// </summary>
        private int _currIndex;

        ///<summary>
        ///是否是下载失败订单
        ///</summary>
        private bool _isReload;

        /// <summary>
        /// 构造器
        /// </summary>
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 下载订单呈现器对象
        /// </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// 初始化窗体信息
        /// </summary>
        /// <param name="shopListImg">店铺显示图片与名称(传到窗体的店铺必须是分单平台的店铺)</param>
        /// <param name="OrderConditionViewByDistr">发货单订单下载条件(startTime:有传;endTime:由Presenter传)</param>
        /// <param name="shopId">(用来控制传到窗体的店铺必须是分单平台的店铺，否则不显示需求B图)</param>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionViewByDistr, int shopId, string shopCode)
        {
            //一进入窗体，下载失败订单按钮设为不能点击
            btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;
            // RefreshShop selects an entry in cmbShop; a change of selection runs
            // cmbShop_SelectedIndexChanged, which sets _shopId and shows or hides the order-code
            // controls.
            RefreshShop(shopListImg, shopId);

            //发货单查询条件Panel
            if (!plSetCondition.Controls.Contains(OrderConditionViewByDistr))
            {
                // The panel is cleared first so only one condition view is embedded; the new one
                // fills the panel, and a typed reference is kept for DisableControls,
                // EnableControls and the radio handler.
                OrderConditionViewByDistr.Dock = DockStyle.Fill;
                plSetCondition.Controls.Clear();
                plSetCondition.Controls.Add(OrderConditionViewByDistr);
                _orderConditionViewByDistr = OrderConditionViewByDistr as DistrOrderConditionView;
            }

            #region 是否下载加价货品在产品配置中已经取消
            //读取是否需要下载加价货品
            string t_needSellPro = ToolServer.ConfigData.GetUserConfig("DYDDDownload", "NeedSellProName", "NeedSellProName", "");
            if (!String.IsNullOrEmpty(t_needSellPro))
            {
                DataConvert.ToBoolean(t_needSellPro);
            }
            #endregion

            // Mask shops are bound with mallMaskName shown and mallMaskId as the value, so
            // SelectedValue later feeds entity.mallMaskId in Download.
            IList<Bill_MallMaskShop> maskShop = Prensernter.GetMallMaskShop();
            cmbMaskShop.DataSource = maskShop;
            cmbMaskShop.DisplayMember = "mallMaskName";
            cmbMaskShop.ValueMember = "mallMaskId";

            #region 绑定代打店铺
            // With a non-empty list, a given shopCode is matched against mallMaskId, otherwise the
            // first entry is taken; an empty or null list leaves nothing selected, and Check then
            // rejects order-code downloads.
            if (maskShop != null && maskShop.Count > 0)
            {
                if (!string.IsNullOrEmpty(shopCode))
                {
                    cmbMaskShop.SelectedValue = shopCode;
                }
                else
                {
                    cmbMaskShop.SelectedIndex = 0;
                }
            }
            else
            {
                cmbMaskShop.SelectedIndex = -1;
            }
            #endregion

            #region 如果本地有发起过下载请求,则自动下载
            // Text still in the order-code box counts as a pending request, and the download
            // starts at once. SelectedValue is null when the mask-shop list is empty, so it is
            // checked before ToString.
            if (!String.IsNullOrEmpty(txtOrderCodesByDistrOrder.Text) && cmbMaskShop.SelectedValue != null && cmbMaskShop.SelectedValue.ToString() != "")
            {
                rdDownloadDistrOrderbyCondition.Checked = true;
                // The click handler is called directly with null arguments; it still runs Check,
                // so a failed check shows a message instead of downloading.
                btnStart_Click(null, null);
            }
            #endregion

        }

        /// <summary>
        /// 刷新店铺
        /// </summary>
        /// <param name="shopListImg"></param>
        /// <param name="shopId"></param>
        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;
            //cmbShop这里让数据源一直有值。不刷新控件
            cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                // Assigning another fresh empty list just before the real one makes the final
                // assignment a change of data source even when the same list instance is passed in
                // again.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // With shopId 0, index 1 is chosen when there are at least two entries, else index
                // 0; with three entries the second is selected. A non-zero shopId is matched as a
                // string against the Value member.
                if (shopId == 0)
                {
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
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }

        /// <summary>
        /// 初始化订单编号，根据订单编号自动下载
        /// </summary>
        /// <param name="orderCodes">订单编号</param>
        /// <param name="autoCloseWindow">下载完后，是否自动关闭窗体</param>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow)
        {
            // The flag is read by the DownloadFinish overloads, which close the form once a run
            // ends with no failures.
            _autoCloseWindow = autoCloseWindow;
            if (orderCodes != null && orderCodes.Length > 0)
            {
                rdDownloadDistrOrderByOrderCodes.Checked = true;
                txtOrderCodesByDistrOrder.Text = orderCodes;

                // This locks the shop list, buttons and radios, but because the order-code radio
                // is now checked it leaves the code box enabled and the condition panel disabled;
                // Load later sees the text and starts the download.
                EnableControls(false);
            }
            else
            {
                rdDownloadDistrOrderbyCondition.Checked = true;
                txtOrderCodesByDistrOrder.Text = string.Empty;
                EnableControls(true);
            }
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo">当前任务信息</param>
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBarByDistr.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="page">下载的当前页码,小于等于0时，不显示下载的当前页码信息</param>
        /// <param name="pageSize">当前页总条数</param>
        /// <param name="currentValue">当前完成值(已下载的订单数)</param>
        /// <param name="currentProgressInfo">当前进度信息</param>
        public void SetCurrentProgress(int page, int pageSize, int currentValue, string currentProgressInfo)
        {
            try
            {
                lock (_lockobj)
                {
                    // Only a positive page adds page details: page 2 and pageSize 50 put
                    // 当前正在下载第2页，共50条订单， before currentProgressInfo. The other two branches pass
                    // currentProgressInfo unchanged. Errors are logged and not rethrown.
                    if (page > 0)
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(currentValue, "当前正在下载第" + page + "页，共" + pageSize + "条订单，" + currentProgressInfo);
                    }
                    else if (pageSize > 0)
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(currentValue, currentProgressInfo);
                    }
                    else
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(currentValue, currentProgressInfo);
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("设置当前进度报错，" + e);
            }
        }

        /// <summary>
        /// 下载某个店铺完成
        /// </summary>
        public void DownloadFinish(int successCount, int failCount, bool isReload)
        {
            try
            {
                // Called from a worker thread, the call is re-posted to the UI thread with the
                // same arguments and this call returns; the UI thread runs the body.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<int, int, bool>(DownloadFinish), successCount, failCount, isReload);
                    return;
                }
                // _totalCount is replaced by successCount only when it is already positive and
                // nothing failed; while it is 0 it stays 0.
                if (successCount > 0 && failCount <= 0 && _totalCount > 0)
                {
                    _totalCount = successCount;
                }

                // A positive selected shop value means a single-shop run, which ends here;
                // otherwise this call marks one shop of an all-shops run as finished.
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    //如果是单个店铺的下载
                    EnableControls(true);
                    InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                }
                else
                {
                    // _currIndex counts finished shops and the run is complete at the list count
                    // minus one. With four entries, one of value 0 that ChooseShop skips, the
                    // third call completes the run.
                    _currIndex = _currIndex + 1;
                    //如果所有店铺的下载都完成
                    if (_currIndex == _shopListImg.Count - 1)
                    {
                        // On the last shop the controls stay disabled, and OrderUpdateTime is
                        // written as the cutoff from Download minus one minute in yyyy-MM-dd
                        // HH:mm:ss form, so a cutoff at 10:30:00 is stored as 10:29:00.
                        DisableControls();
                        //更新下载时间,记录所有店铺下载完成时的时间
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                        InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                    }
                    else
                    {
                        DisableControls();
                        // allShop is the list count minus one: with four entries the text reads
                        // 共3个网店 and, after the first shop, names shop 1 as done and shop 2 as
                        // next.
                        int allShop = _shopListImg.Count - 1;
                        InitialProgressBar("共" + allShop.ToString() + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", _totalCount, _totalCount);

                    }
                }

                //进度条初始化之后，要是isReload的值有变化，会重新刷新'下载失败按钮'
                if (isReload)
                {
                    // The fail-order button follows isReload on every call, enabled only when the
                    // caller passes true.
                    btnDownFailOrder.Enabled = true;
                }
                else
                {
                    btnDownFailOrder.Enabled = false;
                }

                lock (_lockobj)
                {
                    // If more orders succeeded than _totalCount, the text reports all as
                    // successful with 0 failures; otherwise failures are _totalCount minus
                    // successCount, so 10 total and 7 successes read as 3 failures.
                    if (successCount > _totalCount)
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(_totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，0条失败");
                    }
                    else
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(_totalCount, "总共下载" + _totalCount + "条，其中：" + successCount + "条成功，" + (_totalCount - successCount) + "条失败");
                    }
                }

                // Auto-close applies only to runs set up with autoCloseWindow that end with no
                // failures; Invoke is made from the UI thread here, so Close runs before this
                // method returns.
                if (_autoCloseWindow && failCount <= 0)//只有全部成功才关闭
                {
                    lock (_lockobj)
                    {
                        this.Invoke(new MethodInvoker(Close));
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("店铺下载完成时，进度条的设置报错，" + e);
            }
        }

        /// <summary>
        /// 下载某个店铺完成
        /// </summary>
        /// <param name="successCount">成功个数</param>
        /// <param name="totalCount">总个数</param>
        public void DownloadFinish(int successCount, int totalCount, int failCount, bool isReload)
        {
            try
            {
                // Same thread switch as the three-argument overload; here the total comes from the
                // caller instead of _totalCount.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<int, int, int, bool>(DownloadFinish), successCount, totalCount, failCount, isReload);
                    return;
                }
                lock (_lockobj)
                {
                    if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                    {
                        //如果是单个店铺的下载
                        EnableControls(true);
                        InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
                    }
                    else
                    {
                        // Counting works as in the three-argument overload, but the last shop
                        // re-enables the controls and earlier shops call EnableControls(false),
                        // which also sets the code box and condition panel to match the selected
                        // mode.
                        _currIndex = _currIndex + 1;
                        //如果所有店铺的下载都完成
                        if (_currIndex == _shopListImg.Count - 1)
                        {
                            EnableControls(true);
                            //更新下载时间
                            ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                            InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
                        }
                        else
                        {
                            EnableControls(false);
                            int allShop = _shopListImg.Count - 1;
                            InitialProgressBar("共" + allShop.ToString() + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", totalCount, totalCount);

                        }
                    }

                    //进度条初始化之后，要是isReload的值有变化，会重新刷新'下载失败按钮'
                    if (isReload && btnStart.Enabled)
                    {
                        // Enabled only when isReload is true and the start button is enabled,
                        // which after the calls above means a single-shop run or the last shop of
                        // an all-shops run has finished.
                        btnDownFailOrder.Enabled = true;
                    }
                    else
                    {
                        btnDownFailOrder.Enabled = false;
                    }

                    // The same summary text as the other overload, built from totalCount; 20 total
                    // with 20 successes reads as 0 failures.
                    if (successCount > totalCount)
                    {
                        //此处防止下载店铺时，一个店铺下完成后，进度条没有进行重新初始化。

                        renrafenProgressBarByDistr.SetCurrentProgress(totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，0条失败");
                    }
                    else
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(totalCount, "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");

                    }
                    if (_autoCloseWindow && failCount <= 0)//只有全部成功才关闭
                    {
                        lock (_lockobj)
                        {
                            // Clearing the code box before closing leaves no text for the
                            // pending-download checks in InitialView and Load.
                            txtOrderCodesByDistrOrder.Text = string.Empty;
                            this.Invoke(new MethodInvoker(Close));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("店铺下载完成时，进度条的设置报错，" + e);
            }
        }

        /// <summary>
        /// 全部店铺下载完成
        /// </summary>
        /// <param name="successCount">成功个数</param>
        /// <param name="totalCount">总个数</param>
        public void DownloadFinish(int successCount, int totalCount)
        {
            try
            {
                lock (_lockobj)
                {
                    // This overload only writes the final summary; it does not switch threads or
                    // change controls or counters.
                    if (successCount > totalCount)
                    {
                        //此处防止下载店铺时，一个店铺下完成后，进度条没有进行重新初始化。

                        renrafenProgressBarByDistr.SetCurrentProgress(totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，0条失败");
                    }
                    else
                    {
                        renrafenProgressBarByDistr.SetCurrentProgress(totalCount, "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("全部店铺下载完成时，进度条的设置报错，" + e);
            }
        }

        /// <summary>
        /// 【开始下载】方法
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Only when Check passes are the shop counter and reload flag reset, the inputs locked
            // and the bar shown with a 0–100 range.
            if (Check())
            {
                _currIndex = 0;
                _isReload = false;
                DisableControls();
                renrafenProgressBarByDistr.Visible = true;
                InitialProgressBar("正在初始化...", 100, 0);

                // ChooseShop runs on a background thread, which does not keep the process alive;
                // the field lets Cancel and FormClosing test IsAlive and abort it.
                thread = new Thread(new ThreadStart(ChooseShop));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 【下载失败订单】方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            // _isReload stays true until Start is clicked or the download mode is switched.
            _isReload = true;

            // Unlike Start, this path runs no Check and leaves _currIndex as it is; because
            // _isReload is set, Download takes the codes from user configuration.
            DisableControls();
            renrafenProgressBarByDistr.Visible = true;
            InitialProgressBar("正在初始化...", 10, 0);

            thread = new Thread(new ThreadStart(ChooseShop));
            thread.IsBackground = true;
            thread.Start();
        }


        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // Checks stop at the first failure: a shop must be selected, order-code mode needs a
            // mask shop and non-empty codes, the shop list needs at least two entries, and last
            // the presenter's own Check decides.
            if (cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (rdDownloadDistrOrderByOrderCodes.Checked)
            {
                if (cmbMaskShop.SelectedValue == null)
                {
                    XtraMessageBox.Show("请选择代打店铺！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (rdDownloadDistrOrderByOrderCodes.Checked == true && string.IsNullOrEmpty(txtOrderCodesByDistrOrder.Text))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (this._shopListImg == null || this._shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return Prensernter.Check();
        }

        /// <summary>
        /// 禁用控件
        /// </summary>
        private void DisableControls()
        {
            // Unlike EnableControls(false), this leaves the order-code box's enabled state
            // untouched while disabling the condition panel.
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadDistrOrderByOrderCodes.Enabled = false;
            rdDownloadDistrOrderbyCondition.Enabled = false;
            _orderConditionViewByDistr.DisableOrEnableControls(false);
        }

        /// <summary>
        /// 选择网店
        /// </summary>
        private void ChooseShop()
        {
            try
            {
                // A positive selected value downloads that shop only; value 0 walks the whole list
                // in order, skipping entries whose value converts to 0, and calls Download for
                // each in turn on this thread.
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    // 单个网店
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                    Download(DataConvert.ToInt(cmbShop.SelectedValue));
                }
                else if (_shopListImg != null && _shopListImg.Count > 0)
                {
                    //所有网店
                    foreach (var item in _shopListImg)
                    {
                        if (DataConvert.ToInt(item.Value) != 0)
                        {
                            _currShopId = DataConvert.ToInt(item.Value);
                            Download(DataConvert.ToInt(item.Value));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                // Errors are logged; unless the thread is being aborted or the form is disposed,
                // BeginInvoke queues the restore of controls and the message on the UI thread
                // without waiting.
                if (!(e is ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBarByDistr.Visible = false;
                        XtraMessageBox.Show("下载订单出错：" + e.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                thread.Abort();
            }
        }

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="shopId">网店ID</param>
        private void Download(int shopId)
        {
            //获取订单下载条件
            OrderConditionEntity entity = Prensernter.GetDistrConditionValue();

            //获取此次下载，订单的截至时间
            _lastTime = entity.EndTime;

            // _lastTime above keeps this run's cutoff for the OrderUpdateTime write in
            // DownloadFinish; each call sets the shop on a fresh entity from the presenter.
            entity.ShopId = shopId;

            //如果是下载失败的订单
            if (_isReload)
            {
                //改为从本地获取的订单编号（本地读取越快越好，减少用户动态获取数据的时间）
                string filesCodes = ToolServer.ConfigData.GetUserConfig("AppConfig", "DYDDFailCode", "DYDDCode", "");
                // In reload mode the failed codes saved in user configuration replace any typed
                // codes, and CreateOrUpdate is not set.
                entity.OrderCodes = filesCodes;
                entity.IsSearchByCode = true;
            }
            else
            {
                entity.CreateOrUpdate = "Create";
                if (rdDownloadDistrOrderByOrderCodes.Checked)
                {
                    // SelectedValue is non-null here because this branch is reached only through
                    // btnStart_Click, whose Check requires a mask shop in order-code mode.
                    entity.mallMaskId = cmbMaskShop.SelectedValue.ToString();
                    // After trimming, full-width semicolons, full-width commas and ASCII commas
                    // all become ';', so 123,456；789 becomes 123;456;789.
                    entity.OrderCodes = txtOrderCodesByDistrOrder.Text.Trim().Replace('；', ';').Replace('，', ';').Replace(',', ';');
                    entity.IsSearchByCode = true;
                }
            }

            //下载订单
            Prensernter.DownLoadOfOrderDetail(entity);
        }

        /// <summary>
        /// 启用/禁用控件
        /// </summary>
        /// <param name="enbled">true 启用 false 禁用</param>
        private void EnableControls(bool enbled)
        {
            // Shop list, buttons and radios follow the flag; regardless of the flag, the checked
            // radio decides whether the condition panel or the order-code box is enabled.
            cmbShop.Enabled = enbled;
            btnCreateNewShop.Enabled = enbled;
            btnStart.Enabled = enbled;
            rdDownloadDistrOrderByOrderCodes.Enabled = enbled;
            rdDownloadDistrOrderbyCondition.Enabled = enbled;

            if (rdDownloadDistrOrderbyCondition.Checked)
            {
                _orderConditionViewByDistr.DisableOrEnableControls(true);
                txtOrderCodesByDistrOrder.Enabled = false;
            }
            else
            {
                _orderConditionViewByDistr.DisableOrEnableControls(false);
                txtOrderCodesByDistrOrder.Enabled = true;
            }
        }

        /// <summary>
        /// 【取消】按钮方法
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //如果正在下载，则提示是否终止下载
            if (thread != null && thread.IsAlive)
            {
                // While a download runs the user must confirm: declining returns and keeps the
                // form open, while OK stops the presenter, aborts the worker and falls through to
                // restore controls and close.
                if (XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    //终止下载,关闭进度条线程
                    Prensernter.Stop();
                    thread.Abort();
                }
                else
                {
                    return;
                }
            }
            EnableControls(true);
            Close();
        }

        /// <summary>
        /// 【新建网店】按钮方法
        /// </summary>
        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }

        /// <summary>
        /// 设置下载发货单的方式
        /// </summary>
        private void rdDownloadDistrOrderByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing is toggled until InitialView has embedded the condition view, for example
            // when InitOrderCodes checks a radio first.
            if (_orderConditionViewByDistr == null)
                return;

            // Both radios share this handler, so one switch runs it twice, once per radio; both
            // runs reach the same state.
            if (rdDownloadDistrOrderByOrderCodes.Checked)//通过订单编号下载相关
            {
                _orderConditionViewByDistr.DisableOrEnableControls(false);
                txtOrderCodesByDistrOrder.Enabled = true;
            }
            else//通过设置的条件下载相关
            {
                _orderConditionViewByDistr.DisableOrEnableControls(true);
                txtOrderCodesByDistrOrder.Enabled = false;
            }

            // Any switch drops reload mode, so the fail-order button stays disabled until a
            // DownloadFinish call passes isReload again.
            _isReload = false;
            //切换后,相关下载失败的信息要做清空处理.以防数据污染
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DYDDFailCode", "DYDDCode", "");
            btnDownFailOrder.Enabled = false;
        }

        /// <summary>
        /// Codes preloaded by InitOrderCodes switch the form to order-code mode and start the
        /// download as soon as the form loads.
        /// </summary>
        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            //初始化进度条
            renrafenProgressBarByDistr.Initial("订单下载", 10, 0);

            //进入窗体时，如果订单编号不为空，则表示需要自动开始下载
            if (!String.IsNullOrEmpty(txtOrderCodesByDistrOrder.Text))
            {
                rdDownloadDistrOrderByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }

        /// <summary>
        /// Hides the bar directly, without switching to the UI thread.
        /// </summary>
        public void HiddenProgressBar()
        {
            renrafenProgressBarByDistr.Visible = false;
        }


        /// <summary>
        /// 【关闭】方法
        /// 主要是当用户运行的线程还没有关闭的时，就点关闭【x】时，我们需要把线程中止，否则看不到下载结束的进度条了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any route while the worker is alive stops the presenter and aborts the
            // thread before controls are re-enabled.
            if (thread != null && thread.IsAlive)
            {
                //终止下载,关闭进度条线程
                Prensernter.Stop();
                thread.Abort();
            }
            EnableControls(true);
        }

        /// <summary>
        /// 选择网店时改变方法
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change resets and hides the progress bar; the value-0 entry, which
            // ChooseShop treats as all shops, hides every order-code control, so code downloads
            // are offered only for a single shop.
            _shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            renrafenProgressBarByDistr.Initial("正在下载订单", 10, 0);
            renrafenProgressBarByDistr.Visible = false;
            if (_shopId == 0)
            {
                rdDownloadDistrOrderByOrderCodes.Visible = false;
                labelControl1.Visible = false;
                txtOrderCodesByDistrOrder.Visible = false;
                labelControl3.Visible = false;
                cmbMaskShop.Visible = false;
            }
            else
            {
                rdDownloadDistrOrderByOrderCodes.Visible = true;
                labelControl1.Visible = true;
                txtOrderCodesByDistrOrder.Visible = true;
                labelControl3.Visible = true;
                cmbMaskShop.Visible = true;
            }
        }
    }
}
