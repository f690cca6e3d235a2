/*
 * Collects download options (shop, incremental-by-time or by-order-code mode, masked shop,
 * property checkboxes), validates them and runs the download on a background thread that hands one
 * condition object per shop to the presenter. When the selected shop value is not positive, every
 * list entry with a non-zero value is downloaded in turn, and DownloadFinish counts finished shops
 * in _currIndex. The last incremental end time of each shop is kept in user config under
 * "Download"/"OrderUpdateTime", keyed by shop id. It is read to prefill the date picker and
 * written back only after a fully successful incremental run. Prensernter must be assigned before
 * InitialView, which calls it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Timer = System.Timers.Timer;

namespace jalrero.DDDDOrderPrint.View
{
    /// <summary>
    /// 订单下载界面
    /// </summary>
    public partial class DownloadOfOrderDetailView : XtraForm
    {
        /// <summary>
        /// 请求从服务器下载订单的控制器
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;

        private OrderConditionView _orderConditionView;

        /// <summary>
        /// 请求从服务器下载订单的控制器
        /// </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// Worker running StartDownload, recreated by each start or retry click; cancel and form
        /// closing stop the presenter and abort it while it is alive.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// End of the time window of the latest Download call; DownloadFinish stores it minus one
        /// minute as the next start, e.g. an end of 10:30:00 is saved as 10:29:00.
        /// </summary>
        private DateTime _lastTime;

        /// <summary>
        /// Selected shop id, taken from the shop combo; 0 hides the order-code controls.
        /// </summary>
        private int _shopId;

        /// <summary>
        /// Set by InitOrderCodes; when true, DownloadFinish closes the form if no order failed.
        /// </summary>
        private bool _autoCloseWindow;

        #region 配置网店相关参数

        /// <summary>
        /// 所有网店列表
        /// </summary>
        private IList<BeanWithImg> _shopListImg;

        /// <summary>
        /// 当前选择的
        /// </summary>
        private int _currShopId;

        /// <summary>
        /// 当前下载网店 
        /// </summary>
        private int _currIndex;

        #endregion

        /// <summary>
        /// True while re-downloading failed orders, so Download reads codes from the "PDDFailCode"
        /// config entry instead of the text box; btnStart_Click and any mode change reset it.
        /// </summary>
        private bool _isReload;

        private bool _isClose;

        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Refreshes the shop list first, which selects a shop and fires
        /// cmbShop_SelectedIndexChanged, then reloads the stored update time for that shop and
        /// binds the masked-shop list from the presenter. If order codes were already put in the
        /// text box and a masked shop is selected, the download starts at once in order-code mode.
        /// </summary>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView,int shopId,string shopCode)
        {
            btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;

            //刷新网店列表
            RefreshShop(shopListImg, shopId);
            //获取更新下载的时间
            var orderUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(cmbShop.SelectedValue), "");
            rdDownloadbyLatestUpdateTime.Checked = true;
            if (!string.IsNullOrEmpty(orderUpdateTime))
            {
                comLatestUpdateTime.Enabled = true;
                // Stored times more than 15 days old are clamped: one 20 days ago shows as now
                // minus 15 days, one 2 days ago is used as stored.
                if ((DateTime.Now - DataConvert.ToDateTime(orderUpdateTime)).TotalDays > 15)
                    comLatestUpdateTime.Value = DateTime.Now.AddDays(-15);
                else
                    comLatestUpdateTime.Value = DataConvert.ToDateTime(orderUpdateTime);
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {

                rdDownloadbyLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Enabled = false;
                // Without a stored time the window defaults to three days back and the picker
                // stays disabled, though the incremental option remains selectable.
                comLatestUpdateTime.Value = DateTime.Now.AddDays(-3);
            }
            renrafenProgressBar.Initial("订单下载", 100, 0);

            // The presenter's list replaces the three designer items; display and value members
            // are set right after binding.
            IList<Bill_MallMaskShop> res = Prensernter.GetMallMaskShop();
            cmbMaskShop.DataSource = res;
            cmbMaskShop.DisplayMember = "mallMaskName";
            cmbMaskShop.ValueMember = "mallMaskId";
            if (res != null && res.Count > 0)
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

            // Only when codes are present and a non-empty masked shop value is selected is the
            // start handler called directly, with null sender and arguments.
            if (!string.IsNullOrEmpty(txtOrderCodes.Text) && cmbMaskShop.SelectedValue != null && !string.IsNullOrEmpty(cmbMaskShop.SelectedValue.ToString()))
            {
                rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null,null);
            }
           
        }

        /// <summary>
        /// Resetting DataSource to an empty list first drops the previous binding before the new
        /// list is assigned. With shopId 0 and several entries, the "CJDDDown" config flag picks
        /// index 0 when true and index 1 otherwise; e.g. entries [all, A, B] with the flag false
        /// select A. A single entry is always index 0.
        /// </summary>
        public void RefreshShop(IList<BeanWithImg> shopListImg,int shopId)
        {
            _shopListImg = shopListImg;
            cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                if (shopId == 0)
                {
                    if (shopListImg.Count > 1)
                    {
                        var screenCheck = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "CJDDDown", "CJDDDownSelect", "false"));
                        if (screenCheck)
                        {
                            cmbShop.SelectedIndex = 0;
                        }
                        else
                        {
                            cmbShop.SelectedIndex = 1;
                        }
                    }
                    else
                    {
                        cmbShop.SelectedIndex = 0;
                    }
                   
                }
                else
                {
                    // An explicit shop id is matched by its string form against the combo's value
                    // member.
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }

        /// <summary>
        /// 初始化订单编号文本框
        /// </summary>
        /// <param name="orderCodes"></param>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow)
        {
            // Non-empty codes switch to order-code mode, whose CheckedChanged handler enables the
            // text box; null or empty input clears the box.
            _autoCloseWindow = autoCloseWindow;
            if (orderCodes != null && orderCodes.Length > 0)
            {
                rdDownloadByOrderCodes.Checked = true;
                txtOrderCodes.Text = orderCodes;
            }
            else
            {
                txtOrderCodes.Text = string.Empty;
            }
        }

        /// <summary>
        /// 初始化进度条控件
        /// </summary>
        /// <param name="taskInfo">任务提示</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度条当前进度
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="currentValue">当前进度值</param>
        /// <param name="currentProgressInfo">当前进度信息</param>
        public void SetCurrentProgress(int page, int pageSize, int currentValue, string currentProgressInfo)
        {
            // Picks the message by what is known: page 2 with pageSize 300 gives
            // "当前正在下载第2页，共300条订单，…"; page 0 with pageSize 300 drops the page part; both 0 shows
            // only currentProgressInfo.
            if (page > 0)
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, "当前正在下载第" + page + "页，共" + pageSize + "条订单，" + currentProgressInfo);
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

        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="totalCount"></param>
        /// <param name="failCount"></param>
        /// <param name="isReload"></param>
        public void DownloadFinish(int successCount, int totalCount, int failCount, bool isReload)
        {
            // The next incremental start is saved for the current shop only if every order
            // succeeded and there was at least one: 50 of 50 saves it, 49 of 50 or 0 of 0 does
            // not, so the same window is fetched again next time.
            if (rdDownloadbyLatestUpdateTime.Checked && successCount == totalCount && totalCount > 0)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // A positive shop value means a single-shop run. Otherwise each call counts one
            // finished shop, and Count - 1 entries are treated as the shops to download: with 4
            // entries, the third call makes _currIndex 3, re-enables controls and also saves the
            // end time under key "0".
            if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
            {
                EnableControls(true);
                InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
            }
            else
            {
                _currIndex++;
                if (_currIndex == _shopListImg.Count - 1)
                {
                    EnableControls(true);
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
                }
                else
                {
                    EnableControls(false);
                    var shopCount = _shopListImg.Count - 1;
                    InitialProgressBar("共" + shopCount + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", totalCount, totalCount);
                }
            }
            // The retry button is enabled only when the result asks for it and the controls have
            // been re-enabled, which does not happen between shops of an all-shops run.
            if (isReload && btnStart.Enabled)
            {
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                btnDownFailOrder.Enabled = false;
            }
            // When more orders succeed than were counted, e.g. 105 of 100, the message reports 105
            // downloaded with 0 failed instead of a negative failure count.
            if (successCount > totalCount)
            {
                renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，" + 0 + "条失败");
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
            }
            //如果自动关闭注册的话，判断是否下载成功，如果成功的话，就自动关闭注册，如果不成功的话，就停留在窗口注册中
            if (_autoCloseWindow)
            {
                // Close goes through Invoke so it runs on the thread that owns the form.
                if (failCount <= 0)
                {
                    Invoke(new MethodInvoker(Close));
                }

            }
        }

        #region Implementation of IDownloadOfOrderDetailView

        #region 事件处理

        #region 下载订单

        /// <summary>
        /// Validates, resets the retry flag and the finished-shop count, locks the inputs and shows
        /// the progress bar before the worker thread starts.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                _isReload = false;
                _currIndex = 0;
                DisableControls();
                renrafenProgressBar.Visible = true;
                InitialProgressBar("正在初始化...", 100, 0);
                thread = new Thread(StartDownload);
                thread.Start();
            }
        }

        

        /// <summary>
        /// Runs on the worker thread and saves whether the all-shops choice was used under
        /// "PddDownSelect". In all-shops mode shops are downloaded one after another, and
        /// _currShopId is updated before each so DownloadFinish saves the timestamp under the right
        /// shop.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PddDown", "PddDownSelect", "false");
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                    Download(DataConvert.ToInt(cmbShop.SelectedValue));
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PddDown", "PddDownSelect", "true");
                    if(_shopListImg != null && _shopListImg.Count > 0)
                        foreach (var beanWithImg in _shopListImg)
                        {
                            if (DataConvert.ToInt(beanWithImg.Value) != 0)
                            {
                                _currShopId = DataConvert.ToInt(beanWithImg.Value);
                                Download(DataConvert.ToInt(beanWithImg.Value));
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                // Logging errors are swallowed so that the controls can still be restored
                // afterwards.
                try
                {
                    Log.WriteLog(ex);
                }
                catch { }
                // No message is shown for a thread abort or after the form is disposed; otherwise
                // the inputs are restored and the error shown through BeginInvoke on the UI
                // thread.
                if (!(ex is ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBar.Visible = false;
                        XtraMessageBox.Show("下载订单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                thread.Abort();
            }
        }

        /// <summary>
        /// Starts from the presenter's default condition for the shop and copies the checkbox
        /// options into it, storing IsCoverProperty in user config. It then sets up one of three
        /// modes: retry with the failed codes from config, order codes from the text box, or
        /// incremental "Update" with both state filters set to "1". The presenter call follows, and
        /// the code box is cleared after it.
        /// </summary>
        private void Download(int shopId)
        {
            OrderConditionEntity entity = Prensernter.GetConditionValue(shopId);
            _lastTime = entity.EndTime;
            entity.ShopId = shopId;
            entity.IsCoverProperty = chkIsCoverProperty.Checked;
            entity.IsSortProperty = chkProSort.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDD", "IsCoverProperty", DataConvert.ToString(chkIsCoverProperty.Checked));
            if (_isReload)
            {
                string orderCodes = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDFailCode", "PDDCode", "");
                entity.OrderCodes = orderCodes;
                entity.mallMaskId = cmbMaskShop.SelectedValue.ToString();
                entity.IsSearchByCode = true;
            }
            else
            {
                entity.CreateOrUpdate = "Create";
                if (rdDownloadByOrderCodes.Checked)
                {
                    entity.OrderCodes = txtOrderCodes.Text.Trim();
                    entity.mallMaskId = cmbMaskShop.SelectedValue.ToString();
                    entity.IsSearchByCode = true;
                }
                else if (rdDownloadbyLatestUpdateTime.Checked)
                {
                    // Formatting to seconds and parsing back drops sub-second parts, e.g.
                    // 10:15:30.250 becomes a StartTime of 10:15:30.
                    var latestUpdateTime = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(latestUpdateTime))
                    {
                        entity.CreateOrUpdate = "Update";
                        entity.State = "1";
                        entity.RefundState = "1";
                        var cretaTime = DataConvert.ToDateTime(latestUpdateTime).ToString("yyyy-MM-dd HH:mm:ss");
                        entity.StartTime = DataConvert.ToDateTime(cretaTime);
                        // The window ends at ToolServer.Taobao.TaobaoTime, and _lastTime is
                        // overwritten with it, so the saved next start comes from that time rather
                        // than the presenter's default end time.
                        entity.EndTime = ToolServer.Taobao.TaobaoTime;
                        _lastTime = ToolServer.Taobao.TaobaoTime;
                    }
                }
            }
            Prensernter.DownLoadOfOrderDetail(entity);
            // Clearing the codes means a new order-code run needs them typed again; Check rejects
            // an empty box.
            txtOrderCodes.Text = string.Empty;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure with a message: a shop selected, codes
        /// and a masked shop in order-code mode, more than one list entry, and finally the
        /// presenter's own check.
        /// </summary>
        private bool Check()
        {
            bool result = false;
            if (cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (rdDownloadByOrderCodes.Checked)
            {
                if (string.IsNullOrEmpty(txtOrderCodes.Text))
                {
                    XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                if (cmbMaskShop.SelectedValue == null)
                {
                    XtraMessageBox.Show("请选择代打店铺！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // A shop list with a single entry counts as having no shops configured.
            if (_shopListImg == null || _shopListImg.Count<=1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            result = Prensernter.Check();
            return result;
        }

        /// <summary>
        /// Leaves the date picker, checkboxes, masked-shop combo and retry button as they are.
        /// </summary>
        private void DisableControls()
        {
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            txtOrderCodes.Enabled = false;
            rdDownloadbyLatestUpdateTime.Enabled = false;
        }

        /// <summary>
        /// Whatever enbled is, the incremental option is enabled only if a time is stored for
        /// _currShopId, and the code box is always enabled.
        /// </summary>
        private void EnableControls(bool enbled)
        {
            var orderUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(_currShopId), "");

            if (!string.IsNullOrEmpty(orderUpdateTime))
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
            txtOrderCodes.Enabled = true;
        }

        #endregion

        /// <summary>
        /// While a download runs, OK stops the presenter and aborts the worker before closing, and
        /// Cancel keeps the form open; with no running worker the form closes directly.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                var dr = XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    Prensernter.Stop();
                    thread.Abort();
                }
                else
                {
                    return;
                }
            }
            Close();
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }

        /// <summary>
        /// Shared by both radio buttons. Any mode change also clears the stored failed codes and
        /// disables the retry button, so a retry cannot reuse codes from an earlier mode.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (rdDownloadByOrderCodes.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                txtOrderCodes.Enabled = true;
            }
            else if (rdDownloadbyLatestUpdateTime.Checked)
            {
                comLatestUpdateTime.Enabled = true;
                txtOrderCodes.Enabled = false;
            }
            else
            {
                comLatestUpdateTime.Enabled = false;
                txtOrderCodes.Enabled = false;
            }
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDFailCode", "PDDCode", "");
            btnDownFailOrder.Enabled = false;
        }
       #endregion

        #endregion

        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
          
        }

        public void HiddenProgressBar()
        {
            renrafenProgressBar.Visible = false;
        }

        /// <summary>
        /// Controls are re-enabled first, then a running download is stopped through the presenter
        /// before its thread is aborted.
        /// </summary>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            EnableControls(true);
            if (thread != null && thread.IsAlive)
            {
                Prensernter.Stop();
                thread.Abort();
            }
        }

        /// <summary>
        /// On each shop change the progress bar is reset and hidden and the stored update time
        /// reloaded with the same 15-day clamp. Unlike InitialView, the picker stays enabled when
        /// no time is stored.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            _shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            renrafenProgressBar.Initial("正在下载订单", 100, 0);
            renrafenProgressBar.Visible = false;
            //获取更新下载的时间
            var orderUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(orderUpdateTime))
            {
                comLatestUpdateTime.Enabled = true;
                if ((DateTime.Now - DataConvert.ToDateTime(orderUpdateTime)).TotalDays > 15)
                    comLatestUpdateTime.Value = DateTime.Now.AddDays(-15);
                else
                    comLatestUpdateTime.Value = DataConvert.ToDateTime(orderUpdateTime);
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {

                rdDownloadbyLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DateTime.Now.AddDays(-3);
                comLatestUpdateTime.Enabled = true;
            }
            // Shop value 0 hides the order-code controls, since that selection downloads every
            // shop.
            if(_shopId == 0)
            {
                rdDownloadByOrderCodes.Visible = false;
                labelControl1.Visible = false;
                txtOrderCodes.Visible = false;
            }
            else
            {
                rdDownloadByOrderCodes.Visible = true;
                labelControl1.Visible = true;
                txtOrderCodes.Visible = true;
            }
        }

        /// <summary>
        /// Same start sequence as btnStart_Click but without Check, and with _isReload set so
        /// Download uses the failed codes stored in config.
        /// </summary>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            _isReload = true;
            _currIndex = 0;
            DisableControls();
            renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 100, 0);
            thread = new Thread(StartDownload);
            thread.Start();
        }

        /// <summary>
        /// Stores the checkbox state as the string "True" or "False".
        /// </summary>
        private void chkSetIncream_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("Download", "SetIncream", "SetIncreamValue", chkSetIncream.Checked.ToString());
        }
    }
}
