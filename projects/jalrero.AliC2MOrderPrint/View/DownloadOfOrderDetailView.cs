/*
 * Runs the order-download dialog: the user picks a shop and a download mode, and the download runs
 * on a background thread through the presenter. btnStart_Click and btnDownFailOrder_Click reset
 * the counters, lock the inputs and start StartDownload. StartDownload calls Download for the
 * selected shop, or for every shop whose value is nonzero. Download turns the radio-button mode
 * into an OrderConditionEntity and hands it to the presenter. The presenter reports back through
 * InitialProgressBar, SetCurrentProgress and DownloadFinish, which rely on the shared fields
 * _totalCount, _lastTime, _currShopId, _currIndex and _isReload.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class DownloadOfOrderDetailView : DevExpress.XtraEditors.XtraForm
    {

        #region 变量

        /// <summary>
        /// Supplies conditions, runs the download and calls back into this form. It must be set
        /// before Check or a download runs.
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;

        /// <summary>
        /// The condition panel hosted in plSetTmp. It stays null until InitialView adds an
        /// OrderConditionView. DisableControls and EnableControls use it without a null check, so
        /// InitialView must run before a download starts.
        /// </summary>
        private OrderConditionView _orderConditionView;

        /// <summary>
        /// The worker running StartDownload. A new one replaces it on each start, and it is aborted
        /// on cancel or on closing.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// Expected order count, set by InitialProgressBar and reset to 0 at each start. It is the
        /// base for the progress text and for the full-success tests in DownloadFinish.
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// EndTime of the condition used by the latest Download call. DownloadFinish saves it as
        /// the stored update time.
        /// </summary>
        private DateTime _lastTime;

        /// <summary>
        /// Value of the selected shop, cached on selection change. A value of 0 hides the
        /// order-code input.
        /// </summary>
        private int _shopId = 0;

        /// <summary>
        /// Set by InitOrderCodes. When true, DownloadFinish closes the form once a run ends with no
        /// failures.
        /// </summary>
        private bool _autoCloseWindow;

        /// <summary>
        /// Shop entries bound to cmbShop. Check requires more than one entry, and DownloadFinish
        /// takes Count - 1 as the number of shops in a multi-shop run.
        /// </summary>
        private IList<BeanWithImg> _shopListImg;

        /// <summary>
        /// Shop being downloaded. It is the key under which DownloadFinish stores OrderUpdateTime.
        /// </summary>
        private int _currShopId = 0;

        /// <summary>
        /// Number of shops finished in a multi-shop run, reset to 0 at each start.
        /// </summary>
        private int _currIndex = 0;

        /// <summary>
        /// Set by btnDownFailOrder_Click so that Download fetches the codes stored under
        /// IxvonexFailCode. It is cleared whenever a radio button changes.
        /// </summary>
        private bool _isReload;

        #endregion

        #region 构造函数
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 表示层接口
        /// </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Disables the failed-order button until DownloadFinish enables it.
        /// </summary>
        public void InitialView(IList<BeanWithImg> shopListImg, System.Windows.Forms.UserControl OrderConditionView,int shopId)
        {
            this.btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);
            // The Contains check keeps a repeated call from clearing and re-adding the same panel.
            // A control that is not an OrderConditionView leaves _orderConditionView null.
            if (!this.plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                this.plSetTmp.Controls.Clear();
                this.plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }
            //获取销售属性中是否包含“颜色分类、尺码”是否包含配置文件
            string exceptCurrentNames = ToolServer.ConfigData.GetUserConfig("IxvoNexDownload", "AliNeedSellProName", "AliNeedSellProName", "");
            bool needChecked = false;
            if (!string.IsNullOrEmpty(exceptCurrentNames))
            {
                // The config holds the inverse of the checkbox, because btnStart_Click saves
                // !Checked. A stored "True" leaves it unchecked, a stored "False" checks it, and
                // an empty value leaves it unchecked.
                needChecked = !DataConvert.ToBoolean(exceptCurrentNames);
            }
            ckbNeedSellProName.Checked = needChecked;
        }

        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;
            // An empty list is bound first so the combo rebinds even when the same list instance
            // is passed again. A null or empty list leaves the combo empty.
            this.cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                this.cmbShop.DataSource = new List<BeanWithImg>();
                this.cmbShop.DataSource = shopListImg;
                // With no shopId, the second entry is selected when there are at least two,
                // otherwise the first. A nonzero id selects by value string, so 7 selects the
                // entry whose Value is "7".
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
                    this.cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }

        /// <summary>
        /// Non-empty codes switch to by-code mode and fill the memo, and the Load handler then
        /// starts the download at once. Null or empty codes select the all-pending mode. Either
        /// Checked change runs the shared CheckedChanged handler, which clears the reload state.
        /// </summary>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow)
        {
            _autoCloseWindow = autoCloseWindow;
            if (orderCodes != null && orderCodes.Length > 0)
            {
                this.rdDownloadByOrderCodes.Checked = true;
                this.txtOrderCodes.Text = orderCodes;
            }
            else
            {
                this.rdDownloadbyall.Checked = true;
                this.txtOrderCodes.Text = string.Empty;
            }

        }

        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            // Kept so later progress text and DownloadFinish can compare against the expected
            // count.
            _totalCount = maxValue;
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(currentValue, "共" + _totalCount.ToString() + "条订单，" + currentProgressInfo);
        }

        public void DownloadFinish(int successCount,int failCount,bool isReload)
        {
            // The update time is saved only after a full, non-empty success. In all mode it is
            // saved one minute early: with 20 of 20 orders and an end time of 10:30:00, it stores
            // 10:29:00 under the shop id. Condition mode stores the exact end time, and only when
            // the shop has no stored time yet.
            if (this.rdDownloadbyall.Checked && (successCount == this._totalCount && successCount > 0))
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", this._currShopId.ToString(), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (this.rdDownloadbyCondition.Checked && (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", this._currShopId.ToString(), "")) && (successCount == this._totalCount && successCount > 0)))
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", this._currShopId.ToString(), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // A single shop finishes at once. Otherwise each call counts one shop done. With four
            // entries (three shops), the third call makes _currIndex 3, which equals Count - 1, so
            // the run is complete and the time is also stored under key "0".
            if (DataConvert.ToInt(this.cmbShop.SelectedValue) > 0)
            {
                EnableControls(true);
                this.InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", this._totalCount,this._totalCount);
            }
            else
            {
                _currIndex++;
                if (_currIndex == (_shopListImg.Count - 1))
                {
                    EnableControls(true);
                    if (_totalCount > 0 && successCount > 0)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    this.InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", this._totalCount,this._totalCount);
                }
                else
                {
                    // Inputs stay locked between shops, because StartDownload is still looping.
                    EnableControls(false);
                    int total = _shopListImg.Count - 1;
                    this.InitialProgressBar("共" + total.ToString() + "个网店订单需要下载，" + "第" + _currIndex.ToString() + "个网店下载完成，正在下载第" + (_currIndex + 1).ToString() + "个网店的订单", this._totalCount,this._totalCount);
                }
            }
            // The failed-order button is enabled only when the presenter reports failures to
            // reload and the run has re-enabled the start button.
            if (isReload && btnStart.Enabled)
            {
                this.btnDownFailOrder.Enabled = true;
            }
            else
            {
                this.btnDownFailOrder.Enabled = false;
            }
            // When more orders succeed than expected, zero failures are shown rather than a
            // negative count. For example, 12 successes against 10 expected show 12 total and 0
            // failed.
            if (successCount > _totalCount)
            {
                this.renrafenProgressBar.SetCurrentProgress(this._totalCount, "总共下载" + successCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，0条失败");
            }
            else
            {
                this.renrafenProgressBar.SetCurrentProgress(this._totalCount, "总共下载" + this._totalCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，" + (this._totalCount - successCount).ToString() + "条失败");
            }
            if (_autoCloseWindow && failCount <= 0)
            {
                // Invoke marshals Close onto the UI thread, since this method may be called from
                // the worker.
                this.Invoke(new MethodInvoker(this.Close));
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Check runs first. Only a passing check saves the option, resets the counters and starts
        /// the worker. _isReload is left as it is.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                //保存销售属性中是否包含“颜色分类、尺码”
                ToolServer.ConfigData.SetUserConfig("IxvoNexDownload", "AliNeedSellProName", "AliNeedSellProName", (!ckbNeedSellProName.Checked).ToString());
                _currIndex = 0;
                DisableControls();
                this.renrafenProgressBar.Visible = true;
                this.InitialProgressBar("正在初始化...", 100, 0);
                this._totalCount = 0;
                // The download runs off the UI thread so the form can keep showing progress and
                // accept Cancel.
                thread = new Thread(StartDownload);
                thread.Start();
            }
        }

        /// <summary>
        /// A selected shop value above 0 downloads that shop alone. Otherwise every entry with a
        /// nonzero value is downloaded in list order, updating _currShopId before each one.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                if (DataConvert.ToInt(this.cmbShop.SelectedValue) > 0)
                {
                    _currShopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
                    this.Download(DataConvert.ToInt(this.cmbShop.SelectedValue));
                }
                else
                {
                    if (_shopListImg != null && _shopListImg.Count > 0)
                    {
                        foreach (var item in _shopListImg)
                        {
                            if (DataConvert.ToInt(item.Value) != 0)
                            {
                                _currShopId = DataConvert.ToInt(item.Value);
                                this.Download(DataConvert.ToInt(item.Value));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // A failure while logging is swallowed so that the UI can still be restored.
                    Log.WriteLog(ex);
                }
                catch{ }
                // An abort from Cancel or closing shows no message. The IsDisposed test avoids
                // BeginInvoke on a form that is gone.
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

        private void Download(int shopId)
        {
            // The presenter builds the base condition. Only the shop id, the cover flag and the
            // mode fields are overridden here.
            OrderConditionEntity _orderConditionEntity = this.Prensernter.GetConditionValue(shopId);
            _lastTime = _orderConditionEntity.EndTime;
            _orderConditionEntity.ShopId = shopId;
            _orderConditionEntity.IsCoverProperty = this.chkIsCoverProperty.Checked;
            // Reload wins over the radio buttons. After that, exactly one of by-code, all ("All")
            // or condition ("Update") sets the search mode.
            if (_isReload)
            {
                var orderCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexFailCode", "IxvonexCode", "");
                _orderConditionEntity.OrderCodes = orderCode;
                _orderConditionEntity.IsSearchByCode = true;
            }
            else if (this.rdDownloadByOrderCodes.Checked == true)
            {
                _orderConditionEntity.OrderCodes = this.txtOrderCodes.Text.Trim();
                _orderConditionEntity.IsSearchByCode = true;
            }
            else if (this.rdDownloadbyall.Checked == true)
            {
                _orderConditionEntity.CreateOrUpdate = "All";
            }
            else if (this.rdDownloadbyCondition.Checked == true)
            {
                _orderConditionEntity.CreateOrUpdate = "Update";
            }

            this.Prensernter.DownLoadOfOrderDetail(_orderConditionEntity);
        }

        /// <summary>
        /// Tests in order: a shop is selected, codes are entered for by-code mode, more than one
        /// shop entry exists, and finally the presenter's own check. The first failure shows a
        /// message and stops.
        /// </summary>
        private bool Check()
        {
            if (this.cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (this.rdDownloadByOrderCodes.Checked == true && string.IsNullOrEmpty(this.txtOrderCodes.Text))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return this.Prensernter.Check();
        }

        /// <summary>
        /// The cancel and failed-order buttons are left untouched, so Cancel stays usable during a
        /// run.
        /// </summary>
        private void DisableControls()
        {
            this.cmbShop.Enabled = false;
            this.btnCreateNewShop.Enabled = false;
            this.btnStart.Enabled = false;
            this.rdDownloadByOrderCodes.Enabled = false;
            this.rdDownloadbyCondition.Enabled = false;
            _orderConditionView.DisableOrEnableControls(false);
            this.txtOrderCodes.Enabled = false;
            this.rdDownloadbyall.Enabled = false;
        }

        /// <summary>
        /// enbled drives the shop, mode and start controls. The condition panel and the memo follow
        /// the checked mode instead: condition mode enables the panel and locks the memo, and any
        /// other mode does the reverse.
        /// </summary>
        private void EnableControls(bool enbled)
        {
            this.rdDownloadbyall.Enabled = enbled;
            this.cmbShop.Enabled = enbled;
            this.btnCreateNewShop.Enabled = enbled;
            this.btnStart.Enabled = enbled;
            this.rdDownloadByOrderCodes.Enabled = enbled;
            this.rdDownloadbyCondition.Enabled = enbled;
            if (this.rdDownloadbyCondition.Checked)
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
            // With a live worker the user must confirm. Declining returns and keeps the form open,
            // while confirming stops the presenter and aborts the worker before closing.
            if (thread != null && thread.IsAlive)
            {
                if (XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    _prensernter.Stop();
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
        /// All three radio buttons share this handler, so it runs for both the cleared and the
        /// newly checked button. The final state depends only on which one is checked.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (_orderConditionView == null)
            {
                return;
            }
            if (this.rdDownloadByOrderCodes.Checked == true)
            {
                _orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = true;
            }
            else if (this.rdDownloadbyCondition.Checked == true)
            {
                _orderConditionView.DisableOrEnableControls(true);
                this.txtOrderCodes.Enabled = false;
            }
            else
            {
                _orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = false;
            }
            // Any mode change drops the reload state and the stored failed codes, and disables the
            // failed-order button.
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IxvonexFailCode", "IxvonexCode", "");
            this.btnDownFailOrder.Enabled = false;
        }

        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            this.rdDownloadbyall.Enabled = true;
            this.renrafenProgressBar.Initial("订单下载", 100, 0);
            // A memo pre-filled by InitOrderCodes starts the download as soon as the form loads.
            if (!string.IsNullOrEmpty(this.txtOrderCodes.Text))
            {
                this.rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }

        public void HiddenProgressBar()
        {
            this.renrafenProgressBar.Visible = false;
        }

        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also runs after btnCancel_Click closes the form, so the presenter is stopped even
            // when no worker is alive.
            _prensernter.Stop();
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is read through DataConvert.ToInt, and a value of 0 hides the order-code
            // controls. The condition mode is cleared on every shop change.
            _shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            this.renrafenProgressBar.Initial("正在下载订单", 100, 0);
            this.renrafenProgressBar.Visible = false;
            this.rdDownloadbyall.Enabled = true;
            this.rdDownloadbyCondition.Checked = false;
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

        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            // Works like btnStart_Click but skips Check and the option save. _isReload makes
            // Download use the stored failed codes.
            _isReload = true;
            _currIndex = 0;
            DisableControls();
            this.renrafenProgressBar.Visible = true;
            this.InitialProgressBar("正在初始化...", 100, 0);
            this._totalCount = 0;
            thread = new Thread(StartDownload);
            thread.Start();
        }

        private void chkIsCoverProperty_CheckedChanged(object sender, EventArgs e)
        {
            // Persists the cover-property choice on each toggle. Download reads the checkbox
            // itself, not this stored value.
            ToolServer.ConfigData.SetUserConfig("Download", "AliC2MCoverProperty", "AliC2MCoverPropertyValue", this.chkIsCoverProperty.Checked.ToString());
        }
        #endregion

    }
}
