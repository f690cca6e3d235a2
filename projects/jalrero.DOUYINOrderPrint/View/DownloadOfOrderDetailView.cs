/*
 * Runs the order-download dialog: the user picks a shop, one of two tabs (store orders or
 * distributor orders) and a download mode, then starts a background thread. On that thread
 * ChooseShop calls Download once for the selected shop, or once per nonzero shop when the
 * zero-valued entry is selected. Download builds an OrderConditionEntity from the presenter and
 * the controls and passes it to the presenter. Fields shared between the UI handlers and the
 * worker (active-tab flag, retry flag, tab lock, end of the download window) tie the two sides
 * together. The public progress and finish methods update whichever progress bar belongs to the
 * active tab, and successful downloads save a per-shop update time in user config so the
 * incremental mode can resume from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using DevExpress.XtraTab;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class DownloadOfOrderDetailView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 线程的锁对象
        /// </summary>
        private static readonly object _lockobj = new object();

        /// <summary>
        /// 当前下载的店铺id
        /// </summary>
        private int _currShopId;

        /// <summary>
        /// 当前下载的索引
        /// </summary>
        private int _currIndex;

        /// <summary>
        /// 进度条的总数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// True while the distributor tab is active. It decides which progress bar is updated,
        /// which condition source the presenter uses, and the OrderType (1 or 0) sent with the
        /// entity.
        /// </summary>
        private bool _isDownLoadDistrOrder;

        /// <summary>
        /// 是否重下标志位
        /// </summary>
        private bool _isReload;

        /// <summary>
        /// 自动关闭窗口
        /// </summary>
        private bool _autoCloseWindow;

        /// <summary>
        /// 是否改变页面
        /// </summary>
        private bool _isChangePage;

        /// <summary>
        /// 本次下载的截止时间
        /// </summary>
        private DateTime _lastTime;

        /// <summary>
        /// 多线程
        /// </summary>
        private System.Threading.Thread thread;

        /// <summary>
        /// 全部店铺（格式化后装入下拉框）
        /// </summary>
        private IList<BeanWithImg> _shopListImg;

        /// <summary>
        /// Condition control hosted in plSetTmp for the store tab. It stays null when the control
        /// passed to InitialView is not an OrderConditionView, and the store radio handler then
        /// does nothing.
        /// </summary>
        private OrderConditionView _orderConditionView;

        /// <summary>
        /// 主视图展示层
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;

        /// <summary>
        /// Condition control hosted in plSetCondition for the distributor tab. It is null under the
        /// same rule, and the distributor radio handler then returns early.
        /// </summary>
        private DistrOrderConditionView _orderConditionViewByDistr;

        /// <summary>
        /// 视图控制器
        /// </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            // The handlers call the presenter without a null check, so it has to be assigned
            // before the form loads or any button is used.
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            // The tab control and both pages take the form's background color so they blend with
            // the rest of the window.
            tabDownLoad.BackColor = this.BackColor;
            tabDownLoadOrder.BackColor = this.BackColor;
            tabDownDistrOrder.BackColor = this.BackColor;

            // The last update time is stored per shop, keyed by the selected shop's value. An
            // empty result means no earlier download saved one for that shop.
            string updateTime = ToolServer.ConfigData.GetUserConfig("Download", "DyOrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(updateTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(updateTime);

                rdDownloadbyLatestUpdateTime.Checked = true;
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                // With no saved time the incremental mode has no start point, so it is disabled
                // and condition mode is selected instead.
                rdDownloadbyCondition.Checked = true;
                rdDownloadbyCondition.Enabled = true;

                rdDownloadbyLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Value = DateTime.Now;
            }

            // Both bars start at the range 0..100. The real maximum is set later through
            // InitialProgressBar.
            renrafenProgressBar.Initial("订单下载", 100, 0);//初始化进度条
            renrafenProgressBarByDistr.Initial("订单下载", 100, 0);

            // Order codes written through InitOrderCodes before the form loads make the download
            // start right away. Checking the radio first puts the matching tab into code mode
            // through its CheckedChanged handler.
            if (!string.IsNullOrEmpty(txtOrderCodes.Text))//当订单编号数值不是空白格时
            {
                rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
            else if (!string.IsNullOrEmpty(txtOrderCodesByDistrOrder.Text))
            {
                rdDownloadDistrOrderByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }

        /// <summary>
        /// 窗体关闭时执行多线程的关闭程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stop is called on the presenter before the worker thread is aborted. Closing while
            // idle skips both calls and only re-enables the controls.
            if (thread != null && thread.IsAlive == true)
            {
                Prensernter.Stop();

                thread.Abort();
            }
            DisableControls(true);
        }

        #region 公共方法
        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="shopListImg"></param>
        /// <param name="OrderConditionView"></param>
        /// <param name="shopId">选中的店铺id</param>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView, UserControl OrderConditionViewByDistr, int shopId)
        {
            // The retry button stays off until DownloadFinish receives a true isReload while the
            // start button is enabled.
            btnDownFailOrder.Enabled = false;

            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);

            // The condition view is added only once. The panel is cleared first, so calling
            // InitialView again with the same control keeps it, while a different control replaces
            // the old one.
            if (!plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                plSetTmp.Controls.Clear();
                plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }

            if (!plSetCondition.Controls.Contains(OrderConditionViewByDistr))
            {
                OrderConditionViewByDistr.Dock = DockStyle.Fill;
                plSetCondition.Controls.Clear();
                plSetCondition.Controls.Add(OrderConditionViewByDistr);
                _orderConditionViewByDistr = OrderConditionViewByDistr as DistrOrderConditionView;
            }

            //销售属性中不含"颜色分类"、"尺码"
            string barcodeDic = ToolServer.ConfigData.GetUserConfig("MELLEDORDownload", "NeedSellProName", "NeedSellProName", "");
            bool valueKey = false;
            if (!string.IsNullOrEmpty(barcodeDic))
            {
                valueKey = !DataConvert.ToBoolean(barcodeDic);
            }
            ckbNeedSellProName.Checked = valueKey;
        }

        /// <summary>
        /// 刷新视图
        /// </summary>
        /// <param name="shopListImg"></param>
        /// <param name="shopId"></param>
        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;

            // The binding is reset to an empty list before the new list is assigned, so the combo
            // drops its old items. An empty or null list leaves the combo empty.
            cmbShop.DataSource = new List<BeanWithImg>();

            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;

                // Index 0 holds the entry whose value is 0, which ChooseShop treats as "all
                // shops". With shopId 0 and two or more entries the first real shop (index 1) is
                // selected; with a single entry index 0 is selected.
                if (shopId == 0)
                {
                    if (shopListImg.Count > 1)
                    {
                        this.cmbShop.SelectedIndex = 1;
                    }
                    else
                    {
                        this.cmbShop.SelectedIndex = 0;
                    }
                }
                else
                {
                    // Selection goes through ValueMember "Value" by the shop id's string form, for
                    // example 12 becomes "12". Any selection change here raises
                    // cmbShop_SelectedIndexChanged.
                    this.cmbShop.SelectedValue = shopId.ToString();
                }
            }

        }

        /// <summary>
        /// 初始化订单编号
        /// </summary>
        /// <param name="orderCodes"></param>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow, int orderType)
        {
            // orderType 1 targets the distributor tab and any other value targets the store tab.
            // Setting the tab index also raises SelectedPageChanged, which sets the same flag from
            // the page caption.
            _autoCloseWindow = autoCloseWindow;
            if (orderCodes != null && orderCodes.Length > 0)
            {
                if (orderType == 1)
                {
                    _isDownLoadDistrOrder = true;
                    this.tabDownLoad.SelectedTabPageIndex = 1;
                    rdDownloadDistrOrderByOrderCodes.Checked = true;
                    txtOrderCodesByDistrOrder.Text = orderCodes;
                }
                else
                {
                    _isDownLoadDistrOrder = false;
                    this.tabDownLoad.SelectedTabPageIndex = 0;
                    rdDownloadByOrderCodes.Checked = true;
                    txtOrderCodes.Text = orderCodes;
                }
            }
            else
            {
                //默认
                _isDownLoadDistrOrder = false;
                // Without codes both tabs are reset to condition mode and both code boxes are
                // cleared, so Load will not start a download on its own.
                this.tabDownLoad.SelectedTabPageIndex = 0;
                rdDownloadbyCondition.Checked = true;
                txtOrderCodes.Text = string.Empty;
                //订单配送
                rdDownloadDistrOrderbyCondition.Checked = true;
                txtOrderCodesByDistrOrder.Text = string.Empty;
            }
        }

        /// <summary>
        /// 网店切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the shop resets and hides both progress bars and then reloads that shop's
            // saved update time, following the same rules as in Load.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            renrafenProgressBar.Initial("正在下载订单", 100, 0);
            renrafenProgressBar.Visible = false;
            //
            renrafenProgressBarByDistr.Initial("正在下载订单", 100, 0);
            renrafenProgressBarByDistr.Visible = false;
            string updateTime = ToolServer.ConfigData.GetUserConfig("Download", "DyOrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");

            if (!string.IsNullOrEmpty(updateTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(updateTime);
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

            //店铺下载订单视图
            if (shopId == 0)
            {
                // Shop id 0 is the all-shops entry, and code download is offered only for a single
                // shop. The code radio, hint label and input box are hidden on both tabs.
                rdDownloadByOrderCodes.Visible = false;
                labelControl1.Visible = false;
                txtOrderCodes.Visible = false;
                //订单配送视图
                rdDownloadDistrOrderByOrderCodes.Visible = false;
                labelControl5.Visible = false;
                txtOrderCodesByDistrOrder.Visible = false;
            }
            else
            {
                //店铺下载订单视图
                rdDownloadByOrderCodes.Visible = true;
                labelControl1.Visible = true;
                txtOrderCodes.Visible = true;
                //订单配送视图
                rdDownloadDistrOrderByOrderCodes.Visible = true;
                labelControl5.Visible = true;
                txtOrderCodesByDistrOrder.Visible = true;
            }
        }

        /// <summary>
        /// 新增网店
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }

        /// <summary>
        /// tab切换处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabDownLoad_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The active tab is found by comparing the page caption with the store page's text.
            // Any other caption counts as the distributor tab, so renaming the store page caption
            // would change this result.
            if (tabDownLoad.SelectedTabPage.Text != "下载店铺订单")//下载商家侧代发订单
            {
                _isDownLoadDistrOrder = true;
            }
            else
            {
                _isDownLoadDistrOrder = false;
            }
        }

        /// <summary>
        /// 下载中禁止切换tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabDownLoad_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Download sets _isChangePage for the duration of a download, so any tab switch is
            // cancelled while it runs.
            e.Cancel = _isChangePage;
        }
        #endregion

        #region 按钮事件

        #region 按订单编号下载

        /// <summary>
        /// 按订单编号下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            // All three store-mode radios share this handler. It runs for both the radio being
            // cleared and the one being checked, and each time it reads the current state.
            if (_orderConditionView == null)
            {
                return;
            }
            // In code mode only the code box is editable. In condition mode only the condition
            // view is editable. In incremental mode (the remaining case) only the time picker is
            // editable.
            if (rdDownloadByOrderCodes.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = true;
            }
            else if (rdDownloadbyCondition.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(true);
                txtOrderCodes.Enabled = false;
            }
            else
            {
                comLatestUpdateTime.Enabled = true;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = false;
            }
            // Any mode change drops the pending retry: the flag is cleared, the stored failed-code
            // list is emptied and the retry button is disabled.
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", "");
            btnDownFailOrder.Enabled = false;
        }

        /// <summary>
        /// 订单配送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdDownloadDistrOrderByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (_orderConditionViewByDistr == null)
            {
                return;
            }
            // The distributor tab has two modes only: code mode enables the code box, and any
            // other state enables the condition view.
            if (rdDownloadDistrOrderByOrderCodes.Checked)
            {
                _orderConditionViewByDistr.DisableOrEnableControls(false);
                txtOrderCodesByDistrOrder.Enabled = true;
            }
            else
            {
                _orderConditionViewByDistr.DisableOrEnableControls(true);
                txtOrderCodesByDistrOrder.Enabled = false;
            }
            _isReload = false;
            // Like the store handler, this clears the shared failed-code list, so a retry prepared
            // on either tab is dropped.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", "");
            btnDownFailOrder.Enabled = false;
        }

        #endregion

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Check())//检查是否通过
            {
                // The checkbox is saved inverted, matching how InitialView reads it back.
                ToolServer.ConfigData.SetUserConfig("MELLEDORDownload", "NeedSellProName", "NeedSellProName", DataConvert.ToString(!(ckbNeedSellProName.Checked)));

                // _currIndex counts finished shops in all-shops mode, so it must start at 0 for
                // DownloadFinish's shop counting to end at the right shop.
                _currIndex = 0;//当前下载的索引为0 

                DisableControls(false);//禁用控件

                if (_isDownLoadDistrOrder)
                {
                    renrafenProgressBarByDistr.Visible = true;
                }
                else
                {
                    renrafenProgressBar.Visible = true;
                }
                // The bar for the active tab starts at a maximum of 100. DownloadFinish later
                // compares successCount against this _totalCount.
                InitialProgressBar("正在初始化...", 100, 0);//初始化进度条

                // IsBackground stops the worker from keeping the process alive after the window
                // closes.
                thread = new System.Threading.Thread(ChooseShop);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // Checks run in order and stop at the first failure: a shop is selected, store code
            // mode has codes, at least two shop entries exist (the all-shops entry plus one shop),
            // then the presenter's own check for the active tab.
            if (cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            //判断当订单编号不存在输入框中
            if (rdDownloadByOrderCodes.Checked && string.IsNullOrEmpty(txtOrderCodes.Text))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            // A list with only one entry holds no real shop, so Count <= 1 is treated as "no shops
            // configured".
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            return Prensernter.Check(_isDownLoadDistrOrder);
        }

        /// <summary>
        /// 处理失败订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            // A retry skips Check, does not reset _currIndex and does not save the checkbox.
            // Download uses the stored failed-code list because _isReload is set.
            _isReload = true;
            DisableControls(false);

            if (_isDownLoadDistrOrder)
            {
                renrafenProgressBarByDistr.Visible = true;
            }
            else
            {
                renrafenProgressBar.Visible = true;
            }
            InitialProgressBar("正在初始化...", 100, 0);//初始化进度条

            thread = new System.Threading.Thread(ChooseShop);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a download runs, Cancel asks for confirmation. OK releases the tab lock, stops
            // the presenter and aborts the worker. Declining returns early and the download keeps
            // running.
            if (thread != null && thread.IsAlive == true)
            {
                if (XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    _isChangePage = false;
                    Prensernter.Stop();
                    thread.Abort();
                }
                else
                {
                    //什么也不做
                    return;
                }
            }
            // When no thread is running, the controls are re-enabled and the window closes without
            // asking.
            DisableControls(true);

            this.Close();
        }
        #endregion

        #region 私有方法

        #region 下载示例方法

        /// <summary>
        /// 选择店铺线程
        /// </summary>
        private void ChooseShop()
        {
            try
            {
                int totalSuccessCount = 0;
                int totalCount = 0;
                // A positive selected value means a single shop. Otherwise every list entry with a
                // nonzero value is downloaded in list order, and the counts are summed into the
                // final totals.
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                    Download(DataConvert.ToInt(cmbShop.SelectedValue), out totalSuccessCount, out totalCount);
                }
                else if (_shopListImg != null && _shopListImg.Count > 0)
                {
                    foreach (var v in _shopListImg)
                    {
                        int successCount = 0;
                        int tCount = 0;
                        if (DataConvert.ToInt(v.Value) != 0)
                        {
                            _currShopId = DataConvert.ToInt(v.Value);
                            Download(DataConvert.ToInt(v.Value), out successCount, out tCount);
                        }
                        totalSuccessCount = totalSuccessCount + successCount;
                        totalCount = totalCount + tCount;
                    }
                }
                // The two-argument overload only writes the summary text to the bar for the active
                // tab.
                DownloadFinish(totalSuccessCount, totalCount);

            }
            catch (Exception ex)
            {
                // The exception is logged before any other handling, including the abort raised by
                // Cancel or form closing.
                Log.WriteLog(ex);
                // The tab lock is released here because Download skips its own reset when the
                // presenter call throws.
                _isChangePage = false;
                // An abort comes from Cancel or closing, so no message is shown for it. Other
                // errors are sent to the UI thread with BeginInvoke, which re-enables the
                // controls, hides both bars and shows the error text.
                if (!(ex is System.Threading.ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        DisableControls(true);
                        renrafenProgressBar.Visible = false;
                        renrafenProgressBarByDistr.Visible = false;
                        XtraMessageBox.Show("下载订单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                // Aborting the thread held in the field ends the worker after the error has been
                // handled.
                thread.Abort();
            }
        }

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="shopId"></param>
        private void Download(int shopId, out int successCount, out int totalCount)
        {
            // Tab switching is blocked for the duration of this download and released after the
            // presenter call returns, or by ChooseShop when the call throws.
            _isChangePage = true;
            // The presenter supplies the base condition. The active tab picks the source and the
            // OrderType: 1 for distributor orders, 0 for store orders.
            OrderConditionEntity entity = null;

            if (_isDownLoadDistrOrder)
            {
                entity = Prensernter.GetDistrConditionValue();
                entity.OrderType = 1;
            }
            else
            {
                entity = Prensernter.GetConditionValue(shopId);
                entity.OrderType = 0;
            }

            // The condition's end time is kept as the end of this download window. DownloadFinish
            // saves it as the shop's next start time.
            _lastTime = entity.EndTime;

            entity.ShopId = shopId;
            DownloadMessage message;
            if (_isReload)
            {
                // A retry downloads by the code list stored under "MELLEDORFailCode", whatever mode is
                // selected.
                string failCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORFailCode", "MELLEDORCode", "");
                entity.OrderCodes = failCode;
                entity.IsSearchByCode = true;
            }
            else
            {
                // Code mode and incremental mode override these fields. In condition mode the
                // presenter's values are sent with CreateOrUpdate set to "Create".
                entity.CreateOrUpdate = "Create";//后来新加，记录区分下载参数

                //订单下载（按订单编号下载，按条件下载）
                if (_isDownLoadDistrOrder)
                {
                    if (rdDownloadDistrOrderByOrderCodes.Checked)
                    {
                        // Full-width semicolons, full-width commas and ASCII commas all become
                        // ';'. For example "123，456,789；10" becomes "123;456;789;10".
                        entity.OrderCodes =
                            txtOrderCodesByDistrOrder.Text.Trim().Replace('；', ';').Replace('，', ';').Replace(',', ';');
                        entity.IsSearchByCode = true;
                    }
                }
                else
                {
                    if (rdDownloadByOrderCodes.Checked)
                    {
                        entity.OrderCodes =
                            txtOrderCodes.Text.Trim().Replace('；', ';').Replace('，', ';').Replace(',', ';');
                        entity.IsSearchByCode = true;
                    }
                    else if (rdDownloadbyLatestUpdateTime.Checked)
                    {
                        // Formatting to whole seconds and parsing back drops milliseconds. For
                        // example a picker value of 10:15:30.250 is sent as 10:15:30.
                        string startTime = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                        if (!string.IsNullOrEmpty(startTime))
                        {
                            string updateTime = DataConvert.ToDateTime(startTime).ToString("yyyy-MM-dd HH:mm:ss");
                            entity.CreateOrUpdate = "Update";
                            entity.State = "";//下载可用成功订单
                            entity.StartTime = DataConvert.ToDateTime(updateTime);
                            // Incremental mode covers the window from the picker time up to the
                            // current time reported by ToolServer.Taobao, and _lastTime is moved
                            // to that end.
                            entity.EndTime = ToolServer.Taobao.TaobaoTime;

                            _lastTime = ToolServer.Taobao.TaobaoTime;
                        }
                    }
                }
            }

            // Only successful returns reach the lines below, which copy the success and total
            // counts into the out parameters and release the tab lock.
            message = Prensernter.DownLoadOfOrderDetail(entity);
            successCount = DataConvert.ToInt(message.SuceesTotal);
            totalCount = DataConvert.ToInt(message.TotalResults);

            _isChangePage = false;
        }

        #endregion

        /// <summary>
        /// 禁用控件
        /// </summary>
        /// <param name="enbled"></param>
        private void DisableControls(bool enbled)
        {
            // The shop combo, the new-shop button, the start button and every control on both tab
            // pages are switched, except the two progress bars, which stay usable for progress
            // output. Cancel and the retry button are not touched.
            cmbShop.Enabled = enbled;
            btnCreateNewShop.Enabled = enbled;
            btnStart.Enabled = enbled;
            foreach (var item in tabDownLoad.Controls)
            {
                foreach (Control tpControl in ((XtraTabPage)item).Controls)
                {
                    if (tpControl.Name != "renrafenProgressBar" && tpControl.Name != "renrafenProgressBarByDistr")
                    {
                        tpControl.Enabled = enbled;
                    }
                }
            }
        }

        #endregion

        #region 进度条调用方法

        /// <summary>
        /// 初始化进度条至当前下载内容
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            // _totalCount always follows the latest maximum, which DownloadFinish uses to decide
            // success and to count failures.
            _totalCount = maxValue;
            if (_isDownLoadDistrOrder)
            {
                renrafenProgressBarByDistr.Initial(taskInfo, maxValue, minValue);
            }
            else
            {
                renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
            }
        }

        /// <summary>
        /// 显示进度条内当前下载信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        public void SetCurrentProgress(int page, int pageSize, int currentValue, string currentProgressInfo)
        {
            try
            {
                // The static lock serializes progress writes with the summary writes in both
                // DownloadFinish overloads.
                lock (_lockobj)
                {
                    if (_isDownLoadDistrOrder)
                    {
                        // A positive page adds the page number and pageSize to the progress text.
                        // In every other case the given text is shown unchanged.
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
                    else
                    {
                        if (page > 0)
                        {
                            renrafenProgressBar.SetCurrentProgress(currentValue, "当前正在下载第" + page + "页，共" + pageSize + "条订单，" + currentProgressInfo);
                        }
                        else if (pageSize > 0)
                        {
                            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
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
                // Progress errors are logged and swallowed, so a failed bar update does not stop
                // the caller.
                Log.WriteLog("设置当前进度报错，" + ex);
            }
        }

        /// <summary>
        /// 隐藏进度条
        /// </summary>
        public void HiddenProgressBar()
        {
            if (_isDownLoadDistrOrder)
            {
                renrafenProgressBarByDistr.Visible = false;
            }
            else
            {
                renrafenProgressBar.Visible = false;
            }
        }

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
                // With no failures, the success count replaces the placeholder maximum. For
                // example, bar max 100 with 37 successes and 0 failures gives _totalCount 37, so
                // the equality checks below pass.
                if (successCount > 0 && failCount <= 0 && _totalCount > 0)
                {
                    _totalCount = successCount;
                }

                if (!_isDownLoadDistrOrder)
                {
                    // Incremental mode saves the window end minus one minute, so the next run
                    // overlaps slightly. For example an end of 10:15:30 is saved as 10:14:30. This
                    // only happens when every order succeeded.
                    if (rdDownloadbyLatestUpdateTime.Checked && successCount == _totalCount)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "DyOrderUpdateTime", _currShopId.ToString(), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else if (rdDownloadbyCondition.Checked && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "DyOrderUpdateTime", _currShopId.ToString(), "")) && successCount == _totalCount)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "DyOrderUpdateTime", _currShopId.ToString(), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }

                // A single selected shop finishes in one call, so the controls come back and the
                // bar shows a full range.
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    DisableControls(true);
                    InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                }
                else
                {
                    // In all-shops mode each call counts one finished shop. With 4 entries (the
                    // all-shops entry plus 3 shops), the third call makes _currIndex 3 and ends
                    // the run.
                    _currIndex++;

                    if (_currIndex == _shopListImg.Count - 1)
                    {
                        DisableControls(true);
                        // After the last shop, the end time minus one minute is saved under key
                        // "0" for the all-shops entry.
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                        InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                    }
                    else
                    {
                        // Between shops the controls stay disabled, and the text reports the shops
                        // done so far out of Count - 1.
                        DisableControls(false);
                        InitialProgressBar("共" + (_shopListImg.Count - 1) + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", _totalCount, _totalCount);
                    }
                }
                // The retry button is offered only when the caller passes true for isReload and
                // the controls have just been re-enabled, which means the last shop or a single
                // shop.
                if (isReload && btnStart.Enabled)
                {
                    btnDownFailOrder.Enabled = true;
                }
                else
                {
                    btnDownFailOrder.Enabled = false;
                }
                lock (_lockobj)
                {
                    if (_isDownLoadDistrOrder)
                    {
                        // Failures are counted as _totalCount minus successCount, for example 50 -
                        // 47 = 3. When successes exceed the total, the success count is shown as
                        // the total with 0 failures so the count never goes negative.
                        if (successCount > _totalCount)
                        {
                            renrafenProgressBarByDistr.SetCurrentProgress(_totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，" + 0 + "条失败");
                        }
                        else
                        {
                            renrafenProgressBarByDistr.SetCurrentProgress(_totalCount, "总共下载" + _totalCount + "条，其中：" + successCount + "条成功，" + (_totalCount - successCount) + "条失败");
                        }
                    }
                    else
                    {
                        if (successCount > _totalCount)
                        {
                            renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，" + 0 + "条失败");
                        }
                        else
                        {
                            renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + _totalCount + "条，其中：" + successCount + "条成功，" + (_totalCount - successCount) + "条失败");
                        }
                    }
                }

                // The window closes itself only when it was opened with auto-close and there were
                // no failures. Invoke runs Close on the UI thread.
                if (_autoCloseWindow && failCount <= 0)
                {
                    Invoke(new MethodInvoker(this.Close));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure here leaves the controls in
                // whatever state they had reached.
                Log.WriteLog("店铺下载完成时，进度条的设置报错，" + ex);
            }
        }

        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="totalCount"></param>
        public void DownloadFinish(int successCount, int totalCount)
        {
            try
            {
                lock (_lockobj)
                {
                    if (_isDownLoadDistrOrder)
                    {
                        // Same rule as the three-argument overload, but the bar's value and
                        // failure count use the totalCount argument and leave _totalCount
                        // untouched. For example 20 of 25 shows 5 failures.
                        if (successCount > totalCount)
                        {
                            renrafenProgressBarByDistr.SetCurrentProgress(totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，" + 0 + "条失败");
                        }
                        else
                        {
                            renrafenProgressBarByDistr.SetCurrentProgress(totalCount, "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
                        }
                    }
                    else
                    {
                        if (successCount > totalCount)
                        {
                            renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，" + 0 + "条失败");
                        }
                        else
                        {
                            renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("全部店铺下载完成时，进度条的设置报错，" + ex);
            }
        }

        #endregion
    }
}
