/*
 * Lets the user pick a shop and a download mode (filter conditions, a list of order codes, or an
 * incremental download since a stored update time), then runs the download on a background thread
 * through the presenter. btnStart_Click and btnDownFailOrder_Click start a thread running
 * ChooseShop, which calls Download once for the chosen shop, or once per shop when the selected
 * entry's value is 0. The presenter reports back through InitialProgressBar, SetCurrentProgress
 * and DownloadFinish, which update the progress bar and the per-shop "ELMDDOrderUpdateTime" user
 * config. InitialView must run before any start, because the controls and the condition panel
 * depend on _orderConditionView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;
using DevExpress.XtraEditors;

namespace jalrero.ELMDDOrderPrint.View
{
    public partial class DownloadOfOrderDetailView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the caller through Prensernter; every download, check, stop and shop creation is
        /// delegated to it.
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;
        /// <summary>
        /// Stays null until InitialView embeds the panel, and it is only set if that control really
        /// is an OrderConditionView; the radio handler returns early while it is null.
        /// </summary>
        private OrderConditionView _orderConditionView;
        /// <summary>
        /// The worker running ChooseShop; cancel and closing test IsAlive on it before stopping the
        /// presenter and aborting it.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Written by InitialProgressBar, so it holds the maximum of the most recent progress
        /// setup.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// End of the time window of the last download; DownloadFinish stores it (sometimes minus
        /// one minute) as the next incremental start.
        /// </summary>
        private DateTime _lastTime;

        private int _shopId;//用于保存和显示用，一个初始选的店铺，一个选择下载的店铺
        /// <summary>
        /// Set by InitOrderCodes; when true, DownloadFinish closes the form after a run with no
        /// failures.
        /// </summary>
        private bool _autoCloseWindow = false;
        /// <summary>
        /// Shop entries bound to cmbShop; an entry whose value converts to 0 is skipped by
        /// ChooseShop, so shop counts use Count - 1.
        /// </summary>
        private IList<BeanWithImg> _shopListImg;
        /// <summary>
        /// Shop being downloaded; DownloadFinish and EnableControls use it as the config key for
        /// that shop's stored update time.
        /// </summary>
        private int _currShopId;
        /// <summary>
        /// How many shops have finished in the all-shops loop; compared with _shopListImg.Count - 1
        /// to detect the last one.
        /// </summary>
        private int _currIndex=0;
        /// <summary>
        /// True only for a run started from btnDownFailOrder_Click, making Download take the stored
        /// failed codes instead of the user's mode.
        /// </summary>
        private bool _isReload = false;

        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;         
        }
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView, int shopId)
        {
            // The retry button stays off until a DownloadFinish call reports a retry list.
            btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);            
            // Checking Contains lets InitialView be called again without stacking a second copy of
            // the panel.
            if (!plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                plSetTmp.Controls.Clear();
                plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }
        }

        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;
            // Rebinding through an empty list first clears the current selection and items even
            // when the new list is null or empty.
            cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg!=null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // With no requested shop and more than one entry the second entry is chosen, e.g.
                // a list of 3 gives SelectedIndex 1; a single entry gives index 0.
                if (shopId==0)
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
                    // Selection by value uses the string form of the id, so it relies on the
                    // entries' Value being that string.
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }
        /// <summary>
        /// 是否默认根据条件下载，以及是否在下载完成后自动关闭窗口
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <param name="autoCloseWindow"></param>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow)
        {
            _autoCloseWindow = autoCloseWindow;          
            // Non-empty codes switch to order-code mode; null or "" fall back to condition mode
            // and clear the memo, which the Load handler later tests to decide on an automatic
            // start.
            if (orderCodes!=null && orderCodes.Length>0)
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
        /// 初始化进度条，进度信息
        /// </summary>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            _totalCount = maxValue;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }


        public void SetCurrentProgress(int page, int pageSize, int currentValue, string currentProgressInfo)
        {
            // A positive page adds the page number and pageSize to the message; the two other
            // branches show the caller's text unchanged.
            if (page > 0)
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, "当前正在下载第"+page.ToString()+"页，共"+pageSize.ToString()+"条订单，" + currentProgressInfo);
            }
            else if(pageSize>0)
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
            }
        }

           /// <summary>
           /// 订单下载完成后信息的显示
           /// </summary>
           /// <param name="successCount">成功的订单数量</param>
           /// <param name="totalCount">总的订单数量</param>
           /// <param name="failCount">失败的数量</param>
           /// <param name="isReload">是否有下载失败列表</param>
        public void DownloadFinish(int successCount,int totalCount,int failCount,bool isReload)
        {
            // Incremental mode only advances the stored time when every order succeeded and there
            // was at least one; saving one minute earlier, e.g. 10:30:00 stored as 10:29:00, makes
            // the next window overlap the last one.
            if (rdDownloadbyLatestUpdateTime.Checked && successCount == totalCount && totalCount > 0)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "ELMDDOrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(_currShopId), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if ((rdDownloadbyCondition.Checked && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "ELMDDOrderUpdateTime", DataConvert.ToString(_currShopId), "")) && successCount == totalCount))
            {
                ToolServer.ConfigData.SetUserConfig("Download", "ELMDDOrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(_currShopId), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // A specific shop ends the run here; the all-shops branch counts finished shops, e.g.
            // with 4 entries (3 real shops) the third finish makes _currIndex 3 and ends the loop.
            if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
            {
                EnableControls(true);
                InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
            }
            else
            {
                _currIndex = _currIndex + 1;
                if (_currIndex == (_shopListImg.Count - 1))
                {                    
                    EnableControls(true);
                    // After all shops finish, a shared time is also stored under the key "0", the
                    // value of the all-shops entry.
                    ToolServer.ConfigData.SetUserConfig("Download", "ELMDDOrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
                }
                else
                {
                    EnableControls(false);
                    InitialProgressBar("共" + (_shopListImg.Count - 1).ToString() + "个网店订单需要下载，第" + _currIndex.ToString() + "个网店下载完成，正在下载第" + (_currIndex + 1).ToString() + "个网店的订单", totalCount, totalCount);
                }
            }
            // The retry button is only offered once controls are re-enabled, so not between shops
            // of an all-shops run.
            if (isReload && btnStart.Enabled)
            {
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                btnDownFailOrder.Enabled = false;
            }
            // When more orders succeed than were expected, the message uses successCount as the
            // total and reports zero failures instead of a negative count.
            if (successCount > totalCount)
            {
                renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + successCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，0条失败");
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + totalCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，" + (totalCount - successCount).ToString() + "条失败");
            }
            if (_autoCloseWindow && failCount<=0)
            {
                // Close is marshalled through Invoke onto the form's thread.
                this.Invoke(new MethodInvoker(this.Close));
            }
        }

        #region 方法      
        /// <summary>
        /// 验证参数是否可以执行下载
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // Validation order: a shop must be selected, order-code mode needs text, at least two
            // entries must exist, and only then does the presenter run its own checks.
            if (cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (rdDownloadByOrderCodes.Checked && string.IsNullOrEmpty(txtOrderCodes.Text))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return this.Prensernter.Check();
        }

        /// <summary>
        /// 禁用控件
        /// </summary>
        private void DisableControls()
        {
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            btnDownFailOrder.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;
            rdDownloadbyLatestUpdateTime.Enabled = false;
            txtOrderCodes.Enabled = false;
            // Relies on InitialView having set _orderConditionView; the update-time picker is not
            // touched here.
            this._orderConditionView.DisableOrEnableControls(false);
        }

        /// <summary>
        /// Runs on the worker thread; in all-shops mode each non-zero entry is downloaded in list
        /// order with _currShopId updated before each call.
        /// </summary>
        private void ChooseShop()
        {
            try
            {
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                    Download(DataConvert.ToInt(cmbShop.SelectedValue));
                }
                else
                {
                    if (_shopListImg != null && _shopListImg.Count > 0)
                    {
                        foreach (BeanWithImg beanWithImg in _shopListImg)
                        {
                            if (DataConvert.ToInt(beanWithImg.Value) != 0)
                            {
                                _currShopId = DataConvert.ToInt(beanWithImg.Value);
                                Download(DataConvert.ToInt(beanWithImg.Value));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Aborting the thread raises ThreadAbortException, which is logged but shows no
                // message; UI recovery is posted with BeginInvoke because this code is not on the
                // form's thread.
                if (!(ex is ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBar.Visible = false;
                        XtraMessageBox.Show("下载订单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                // Ends the worker after any failure, so remaining shops in an all-shops run are
                // not attempted.
                thread.Abort();
            }
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="shopId"></param>
        private void Download(int shopId)
        {
            // The presenter builds the base conditions for the shop; its EndTime becomes _lastTime
            // unless incremental mode replaces it.
            OrderConditionEntity orderConditionEntity = this.Prensernter.GetConditionValue(shopId);
            _lastTime = orderConditionEntity.EndTime;
            orderConditionEntity.ShopId = shopId;
            if (_isReload)
            {
                // A retry ignores the selected mode and searches by the failed codes saved in user
                // config.
                string orderCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "ELMDDFailCode", "ELMDDCode", "");
                orderConditionEntity.OrderCodes = orderCode;
                orderConditionEntity.IsSearchByCode = true;
            }
            else
            {
                orderConditionEntity.CreateOrUpdate = "Create";
                if (rdDownloadByOrderCodes.Checked)
                {
                    orderConditionEntity.OrderCodes = txtOrderCodes.Text.Trim();
                    orderConditionEntity.IsSearchByCode = true;
                }
                else if (rdDownloadbyLatestUpdateTime.Checked)
                {
                    //下载最近更新时间到现在为止的订单
                    string value = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Formatting and reparsing drops fractions of a second, e.g. 10:15:30.750
                        // becomes 10:15:30, before it becomes StartTime.
                        string date = DataConvert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                        orderConditionEntity.CreateOrUpdate = "Update";
                        orderConditionEntity.State = "";
                        orderConditionEntity.StartTime = DataConvert.ToDateTime(date);
                        // The window ends at the platform's time, and that same value is what
                        // DownloadFinish will store as the next start.
                        orderConditionEntity.EndTime = ToolServer.Taobao.TaobaoTime;
                        _lastTime = ToolServer.Taobao.TaobaoTime;
                    }
                }
            }
            this.Prensernter.DownLoadOfOrderDetail(orderConditionEntity);
        }

        /// <summary>
        /// The incremental radio is enabled from the stored update time of _currShopId regardless
        /// of the argument; the retry button and time picker are left as they are.
        /// </summary>
        private void EnableControls(bool enbled)
        {
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "ELMDDOrderUpdateTime", DataConvert.ToString(_currShopId), "")))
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
            // In condition mode the filter panel is usable and the memo is not; in any other mode
            // the memo is enabled and the panel disabled.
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

        #endregion

        #region   事件       
        #region   下载订单
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                // Declining keeps the download running and the form open; confirming stops the
                // presenter before aborting the worker.
                if (XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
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

        /// <summary>
        /// 启动新的窗体，创建新的网店
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }

        /// <summary>
        /// Shared by all three radios, so it runs once for the radio being unchecked and once for
        /// the one being checked.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (this._orderConditionView == null)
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
            // Any mode change discards the retry state and clears the stored failed codes, so a
            // later retry has nothing to reload.
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "ELMDDFailCode", "ELMDDCode", "");
            btnDownFailOrder.Enabled = false;
        }

        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            // Initial mode follows the selected shop's stored update time: present means
            // incremental mode from that time, absent means condition mode with the picker set to
            // now.
            string value = ToolServer.ConfigData.GetUserConfig("Download", "ELMDDOrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(value))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(value);
                rdDownloadbyLatestUpdateTime.Checked = true;
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                rdDownloadbyCondition.Checked = true;
                rdDownloadbyCondition.Enabled = true;
                rdDownloadbyLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Value = System.DateTime.Now;
            }
            this.renrafenProgressBar.Initial("订单下载", 10, 0);
            // Text put in by InitOrderCodes before showing the form switches to order-code mode
            // and starts the download at once.
            if (!string.IsNullOrEmpty(this.txtOrderCodes.Text))
            {
                rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }
        #endregion
        #region "存根"
        public void HiddenProgressBar()
        {
            renrafenProgressBar.Visible = false;
        }
        #endregion

        /// <summary>
        /// Closing stops a running download without asking for confirmation.
        /// </summary>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                Prensernter.Stop();
                thread.Abort();
            }
            EnableControls(true);
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires while RefreshShop rebinds the list, so mode and visibility follow each
            // new selection.
            _shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            this.renrafenProgressBar.Initial("正在下载订单", 10, 0);
            renrafenProgressBar.Visible = false;

            //如果配置中存在该网店的ELMDDOrderUpdateTime值，则启用增量下载的功能；
            //否则增量下载不可选，默认选择根据条件下载
            string value = ToolServer.ConfigData.GetUserConfig("Download", "ELMDDOrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(value))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(value);

                rdDownloadbyLatestUpdateTime.Enabled = true;
                rdDownloadbyLatestUpdateTime.Checked = true;
            }
            else
            {
                rdDownloadbyLatestUpdateTime.Enabled = false;
                rdDownloadbyCondition.Checked = true;
                comLatestUpdateTime.Value = System.DateTime.Now;
                comLatestUpdateTime.Enabled = false;
            }
            // For the all-shops entry order-code mode is hidden, since codes belong to a single
            // shop.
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

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (this.Check())
            {
                // Each new run restarts the shop counter and leaves retry mode before the worker
                // starts.
                _currIndex = 0;
                _isReload = false;
                DisableControls();
                this.renrafenProgressBar.Visible = true;
                InitialProgressBar("正在初始化...", 20, 0);
                thread = new System.Threading.Thread(ChooseShop);
                // A background thread does not keep the process alive after the form's application
                // exits.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Skips Check and sets _isReload, so Download sends the stored failed codes for each shop
        /// ChooseShop visits.
        /// </summary>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            _isReload = true;
            DisableControls();
            this.renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 10, 0);
            thread = new System.Threading.Thread(ChooseShop);
            thread.IsBackground = true;
            thread.Start();
        }

        #endregion

    }
}
