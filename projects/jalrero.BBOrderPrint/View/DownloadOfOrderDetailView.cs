/*
 * Downloads order details for the shop picked in the combo box, or, when the picked entry's value
 * is not positive, for every listed shop whose value is nonzero, one after another. The user picks
 * one of three modes: incremental since a stored update time, by the condition control in
 * plSetTmp, or by typed order codes; a fourth run reloads failed codes kept in user config.
 * InitialView must be called first to supply the shop list and the condition control. Start and
 * the failed-order button run StartDownload on a worker thread, which asks Prensernter for a
 * condition per shop and passes it back for download. The public InitialProgressBar,
 * SetCurrentProgress and DownloadFinish report progress and completion; DownloadFinish saves
 * per-shop update times under "Download"/"OrderUpdateTime", which in turn decide whether
 * incremental mode is offered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    public partial class DownloadOfOrderDetailView : XtraForm
    {
        /// <summary>
        /// Every condition lookup, check, download, stop and shop creation goes through this, so it
        /// must be set before any button is used.
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter; public IDownloadOfOrderDetailPresenter Prensernter { get { return _prensernter; } set { _prensernter = value; } }

        /// <summary>
        /// Stays null until InitialView hosts an OrderConditionView; the radio handler returns
        /// early while it is null.
        /// </summary>
        private OrderConditionView _orderConditionView;

        /// <summary>
        /// Worker running StartDownload; cancel and closing test IsAlive to decide whether to stop
        /// and abort it.
        /// </summary>
        private System.Threading.Thread thread;
        /// <summary>
        /// Max value from the latest InitialProgressBar call, used as the order total in progress
        /// text and compared with successCount in DownloadFinish.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// End time of the current shop's condition, or TaobaoTime in incremental mode;
        /// DownloadFinish saves it as that shop's update time.
        /// </summary>
        private DateTime _lastTime;

        private int _shopId;
        /// <summary>
        /// Set by InitOrderCodes; when true, DownloadFinish closes the form after a run with no
        /// failures.
        /// </summary>
        private bool _autoCloseWindow;
        /// <summary>
        /// Treated as one entry longer than the shops actually downloaded: Check needs more than
        /// one entry, and an all-shops run ends when _currIndex reaches Count - 1.
        /// </summary>
        private IList<BeanWithImg> _shopListImg;
        /// <summary>
        /// Shop being downloaded; it keys the update-time config read by EnableControls and written
        /// by DownloadFinish.
        /// </summary>
        private int _currShopId;
        /// <summary>
        /// Number of shops finished in an all-shops run; Start resets it to 0.
        /// </summary>
        private int _currIndex;
        /// <summary>
        /// True only for the failed-order run; makes Download take its codes from config instead of
        /// the radios.
        /// </summary>
        private bool _isReload;
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// The failed-order button stays off until a finished run enables it. The panel is cleared
        /// before adding, so it hosts only one condition control, and a repeat call with the same
        /// control changes nothing; a control of another type leaves _orderConditionView null.
        /// </summary>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl orderConditionView, int shopId)
        {
            btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);

            if (!this.plSetTmp.Controls.Contains(orderConditionView))
            {
                orderConditionView.Dock = DockStyle.Fill;
                this.plSetTmp.Controls.Clear();
                this.plSetTmp.Controls.Add(orderConditionView);
                _orderConditionView = orderConditionView as OrderConditionView;
            }
        }

        /// <summary>
        /// Binding an empty list first forces a rebind even when the same list instance is passed
        /// again. With shopId 0 and three entries index 1 is selected, and with a single entry
        /// index 0; a null or empty list leaves the combo bound to an empty list.
        /// </summary>
        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;
            this.cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;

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
                    // Matched as a string, so selection only happens when the bound Value equals
                    // shopId.ToString().
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }

        /// <summary>
        /// Non-empty codes switch to by-code mode; the Load handler later sees the text and starts
        /// the download at once. Null or empty codes return to condition mode and clear the box.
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
                rdDownloadbyCondition.Checked = true;
                txtOrderCodes.Text = string.Empty;
            }
        }

        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            _totalCount = maxValue;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // Prefixes the caller's text with the total taken from _totalCount.
            renrafenProgressBar.SetCurrentProgress(currentValue, "共" + _totalCount.ToString() + "条订单，" + currentProgressInfo); ;
        }

        /// <summary>
        /// Runs after each shop's download. Example: incremental mode, 50 of 50 succeed, so
        /// _lastTime minus one minute is stored for _currShopId, and the next incremental run
        /// overlaps by a minute; any failure leaves the old time in place.
        /// </summary>
        public void DownloadFinish(int successCount, int failCount,bool isReload)
        {
            if (rdDownloadbyLatestUpdateTime.Checked && successCount == _totalCount)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId.ToString()), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (rdDownloadbyCondition.Checked)
            {
                // In condition mode a time is written only when none exists yet and every order
                // succeeded, which is what first makes incremental mode available for the shop.
                string LatestUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId.ToString()), "");
                if (string.IsNullOrEmpty(LatestUpdateTime))
                {
                    if (successCount == _totalCount)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId.ToString()), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }
            }
            // A positive selection means one shop, so the form unlocks right away.
            if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
            {
                EnableControls(true);

                InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
            }
            else
            {
                _currIndex++;
                // Example: four entries, three of them real shops; after the third shop _currIndex
                // is 3 = 4 - 1, so the run is complete.
                if (_currIndex == _shopListImg.Count - 1)
                {
                    EnableControls(true);
                    // Key "0" records the time for the all-shops entry, which the combo handler
                    // reads when that entry is selected.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                }
                else
                {
                    // Controls stay locked while the remaining shops download; the message counts
                    // Count - 1 shops.
                    EnableControls(false);
                    int totalShopCount = _shopListImg.Count - 1;
                    InitialProgressBar("共" + totalShopCount + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + ((_currIndex + 1)) + "个网店的订单", _totalCount, _totalCount);

                }
            }
            // btnStart is enabled only once the run has finished, so reloading failed orders is
            // offered just then.
            if (isReload && btnStart.Enabled)
            {
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                btnDownFailOrder.Enabled = false;
            }
            // When more succeeded than the recorded total, the message reports all of them as
            // successful with zero failures instead of a negative failure count.
            if (successCount>_totalCount)
            {
                renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，0" + "条失败");
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + _totalCount + "条，其中：" + successCount + "条成功，" + (_totalCount - successCount) + "条失败");
            }
            if (_autoCloseWindow && failCount <= 0)
            {

                MethodInvoker WindowClose = this.Close;

                // Queued with BeginInvoke, so Close runs on the UI thread after this method has
                // returned.
                this.BeginInvoke(WindowClose);
            }
        }

        #region Thread Opreate
        /// <summary>
        /// Starts a fresh run: clears the reload flag and shop counter, locks inputs and shows the
        /// bar before the worker starts.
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
                thread = new System.Threading.Thread(StartDownload);
                thread.Start();

            }
        }

        /// <summary>
        /// _currShopId is set before each Download so that DownloadFinish and EnableControls key
        /// the config by the right shop. Entries whose value converts to 0 are skipped in the
        /// all-shops loop.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    _currShopId = DataConvert.ToInt((cmbShop.SelectedValue));
                    Download(DataConvert.ToInt(cmbShop.SelectedValue));
                }
                else
                {
                    if (_shopListImg != null && _shopListImg.Count > 0)
                    {
                        foreach (BeanWithImg obj in _shopListImg)
                        {
                            if (DataConvert.ToInt(obj.Value) != 0)
                            {
                                _currShopId = DataConvert.ToInt(obj.Value);
                                Download(DataConvert.ToInt(obj.Value));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so the error can still be shown.
                try
                {
                    Log.WriteLog(ex);
                }
                catch
                {
                }
                // Aborts from cancel or closing are not reported, and nothing is posted once the
                // form is disposed.
                if (!(ex is System.Threading.ThreadAbortException) && !this.IsDisposed)
                {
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
        /// Mode priority: reload, then typed codes, then incremental; in condition mode the
        /// presenter's condition is sent as is, apart from ShopId.
        /// </summary>
        private void Download(int shopId)
        {
            #region 下载条件
            OrderConditionEntity enetity = Prensernter.GetConditionValue(shopId);
            _lastTime = enetity.EndTime;
            enetity.ShopId = shopId;
            if (_isReload)
            {

                // Failed codes come from "AppConfig"/"BBFailCode"/"BBCode", which the radio
                // handler clears on every mode change.
                string reloadBBOrder = ToolServer.ConfigData.GetUserConfig("AppConfig", "BBFailCode", "BBCode", "");
                enetity.OrderCodes = reloadBBOrder;
                enetity.IsSearchByCode = true;
            }
            else if (rdDownloadByOrderCodes.Checked)
            {
                enetity.OrderCodes = txtOrderCodes.Text.Trim();
                enetity.IsSearchByCode = true;
            }
            else if (rdDownloadbyLatestUpdateTime.Checked)
            {
                DateTime lastUpdateTime = comLatestUpdateTime.Value;
                string str_lastUpdateTime = lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(str_lastUpdateTime))
                {
                    enetity.CreateOrUpdate = "Update";
                    enetity.State = "";
                    // Formatting to seconds and parsing back drops the picker value's
                    // milliseconds.
                    DateTime dt = DataConvert.ToDateTime(str_lastUpdateTime);
                    string dtString = dt.ToString("yyyy-MM-dd HH:mm:ss");
                    enetity.StartTime = DataConvert.ToDateTime(dtString);
                    enetity.EndTime = ToolServer.Taobao.TaobaoTime;
                    TimeSpan ts = enetity.EndTime - enetity.StartTime;
                    // Example: a start 45 days back gives ts.Days 45, so the start becomes EndTime
                    // minus 29 days; exactly 30 days is kept.
                    if (ts.Days > 30)
                    {
                        enetity.StartTime = enetity.EndTime.AddDays(-29);
                    }
                    // Read again here so DownloadFinish stores this end time, minus a minute, as
                    // the shop's new update time.
                    _lastTime = ToolServer.Taobao.TaobaoTime;
                }
            }
            #endregion

            Prensernter.DownLoadOfOrderDetail(enetity);
        }
        /// <summary>
        /// Checks in order: a shop selected, codes present in by-code mode, at least two shop
        /// entries, then the presenter's own check; the first failure shows a message and returns
        /// false.
        /// </summary>
        private bool Check()
        {
            bool bChecked = false;
            if (this.cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            if (rdDownloadByOrderCodes.Checked && string.IsNullOrEmpty(this.txtOrderCodes.Text))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            bChecked = Prensernter.Check();

            return bChecked;
        }

        /// <summary>
        /// Locks every input that changes the shop or mode while a run is active.
        /// </summary>
        private void DisableControls()
        {
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;

            this._orderConditionView.DisableOrEnableControls(false);

            this.txtOrderCodes.Enabled = false;
            rdDownloadbyLatestUpdateTime.Enabled = false;
        }
        /// <summary>
        /// The incremental radio is enabled whenever _currShopId has a stored time, whatever enbled
        /// says. The condition control and code box follow the condition radio even when enbled is
        /// false.
        /// </summary>
        private void EnableControls(bool enbled)
        {
            string LatestUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(_currShopId.ToString()), "");
            if (!string.IsNullOrEmpty(LatestUpdateTime))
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
            if (rdDownloadbyCondition.Checked)
            {
                this._orderConditionView.DisableOrEnableControls(true);
                this.txtOrderCodes.Enabled = false;
            }
            else
            {
                this._orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = true;

            }
        }

        /// <summary>
        /// With a run active, OK stops the presenter and aborts the worker; Cancel returns and
        /// keeps both the download and the form. Otherwise the form unlocks and closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                System.Windows.Forms.DialogResult result = XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.Prensernter.Stop();
                    this.thread.Abort();
                }
                else
                {
                    return;
                }
            }
            EnableControls(true);
            this.Close();
        }
        #endregion

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }

        #region 下载方式

        /// <summary>
        /// Wired to all three radios, so it runs for the one being unchecked as well as the one
        /// being checked. The picker is enabled only in incremental mode. Every mode change clears
        /// the stored failed codes and turns off the failed-order button.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (null == this._orderConditionView)
            {
                return;
            }
            if (rdDownloadByOrderCodes.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                this._orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = true;
            }
            else if (rdDownloadbyCondition.Checked)
            {
                comLatestUpdateTime.Enabled = false;
                this._orderConditionView.DisableOrEnableControls(true);
                this.txtOrderCodes.Enabled = false;
            }
            else
            {
                comLatestUpdateTime.Enabled = true;
                this._orderConditionView.DisableOrEnableControls(false);
                this.txtOrderCodes.Enabled = false;
            }
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "BBFailCode", "BBCode", "");
            btnDownFailOrder.Enabled = false;
        }

        #endregion

        /// <summary>
        /// A stored time for the selected shop preselects incremental mode with that time. Codes
        /// given through InitOrderCodes override this and start the download immediately.
        /// </summary>
        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            string LatestUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(LatestUpdateTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(LatestUpdateTime);
                rdDownloadbyLatestUpdateTime.Checked = true;
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                rdDownloadbyLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Value = DateTime.Now;
            }
            this.renrafenProgressBar.Initial("订单下载", 100, 0);
            if (!string.IsNullOrEmpty(txtOrderCodes.Text))
            {
                rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }
        public void HiddenProgressBar()
        {
            renrafenProgressBar.Visible = false;
        }

        /// <summary>
        /// Also covers closing through the title bar, stopping the presenter before the worker is
        /// aborted.
        /// </summary>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                this.Prensernter.Stop();
                this.thread.Abort();

            }
        }

        /// <summary>
        /// A stored time for the shop selects incremental mode and loads it into the picker;
        /// without one, condition mode is selected and the picker shows now. Both branches check
        /// another radio, so the by-code radio hidden for id 0, the all-shops entry, is never left
        /// selected.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            _shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            this.renrafenProgressBar.Initial("正在下载订单", 100, 0);
            this.renrafenProgressBar.Visible = false;
            string LatestUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(LatestUpdateTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(LatestUpdateTime);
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
            if (_shopId == 0)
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
        /// Unlike Start, this run skips Check and keeps _currIndex as it is; Download then uses the
        /// failed codes from config because _isReload is set.
        /// </summary>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            _isReload = true;
            DisableControls();
            renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 100, 0);
            thread = new System.Threading.Thread(StartDownload);
            thread.Start();
        }

    }
}
