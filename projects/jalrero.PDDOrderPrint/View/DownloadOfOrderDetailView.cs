/*
 * A dialog that downloads orders for one selected shop, or for every shop in the list, using one
 * of four radio-button modes: all waiting orders, incremental since a saved update time, the
 * embedded condition panel, or typed order codes. InitialView binds the shop list, docks the
 * condition control into plSetTmp and restores saved options and the per-shop update time from
 * user config. Start validates with Check, locks the inputs and runs StartDownload on a new
 * thread, which calls Download once per shop; Download builds the presenter's condition from the
 * form's controls and hands it to DownLoadOfOrderDetail. The worker and the finish methods share
 * _currShopId, _lastTime, _currIndex and _isReload. The failed-order button re-runs Download with
 * order codes read from user config.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;

namespace jalrero.PDDOrderPrint.View
{
    public partial class DownloadOfOrderDetailView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the base condition for each shop, runs the download and does the final
        /// validation. It must be set before Check or Download runs, because both use it without a
        /// null check.
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;
        /// <summary>
        /// Set by InitialView through an "as" cast, so it stays null if the docked control is of
        /// another type; most methods call it without a null check.
        /// </summary>
        private OrderConditionView _orderConditionView;
        /// <summary>
        /// A new worker thread is created for each start or failed-order reload. Cancel and
        /// FormClosing stop the presenter and abort this thread while it is alive.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Starts as the condition's EndTime, or TaobaoTime in incremental mode. DownloadFinish
        /// saves it as the shop's OrderUpdateTime.
        /// </summary>
        private DateTime _lastTime;
        /// <summary>
        /// Written only by cmbShop_SelectedIndexChanged, which uses it to hide the order-code
        /// controls when the value is 0.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// When true, the four-argument DownloadFinish closes the form after a run with no
        /// failures.
        /// </summary>
        private bool _autoCloseWindow;
        private IList<BeanWithImg> _shopListImg;
        /// <summary>
        /// Shop currently being downloaded; it is the config key under which DownloadFinish and
        /// EnableControls read and write OrderUpdateTime.
        /// </summary>
        private int _currShopId;
        /// <summary>
        /// Counts finished shops in all-shops mode; each start or reload resets it to 0.
        /// </summary>
        private int _currIndex;
        /// <summary>
        /// When true, Download uses the stored failed order codes instead of the selected radio
        /// mode.
        /// </summary>
        private bool _isReload;
        private bool _isClose;
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// 获取或设置订单下载的Presenter
        /// </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }
        /// <summary>
        /// The condition control is replaced only when the panel does not already contain it.
        /// Calling this again with the same control keeps both the panel and _orderConditionView
        /// unchanged.
        /// </summary>
        public void InitialView( IList<BeanWithImg> shopListImg, UserControl OrderConditionView,int shopId)
        {
            btnDownFailOrder.Enabled = false;
            this._shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);

            if (!plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                plSetTmp.Controls.Clear();
                plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }

            // Both checkboxes are restored from user config and default to false when nothing is
            // saved.
            chkIsCoverProperty.Checked = (ToolServer.ConfigData.GetUserConfig("AppConfig", "PDD", "IsCoverProperty", "false")).ToBoolean();
            chkSetIncream.Checked = ToolServer.ConfigData.GetUserConfig("Download", "SetIncream", "SetIncreamValue", "false").ToBoolean();

            // The update time is saved per shop, keyed by the shop's value. It is empty when no
            // incremental run has succeeded for that shop yet.
            string latestTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), string.Empty);
            rdDownAllWaitSendOrder.Enabled = true;
            // If another radio was checked, checking this one unchecks it and fires
            // rdDownloadByOrderCodes_CheckedChanged. Because _orderConditionView is already set,
            // that handler disables the date picker and the text box and clears the stored failed
            // codes.
            rdDownAllWaitSendOrder.Checked = true;
            label2.Text = "注：因拼多多接口变更，使用本条件下载如发现下载不全，请使用增量条件下载";
            rdDownloadbyLatestUpdateTime.Checked = false;
            if (!string.IsNullOrEmpty(latestTime))
            {
                comLatestUpdateTime.Enabled = true;
                // A saved time is clamped to at most 15 days back: one saved 20 days ago shows now
                // minus 15 days, while one saved 5 days ago is shown as saved.
                if ((DateTime.Now - latestTime.ToDateTime()).TotalDays > 15)
                {
                    comLatestUpdateTime.Value = DateTime.Now.AddDays(-15);
                }
                else
                {
                    comLatestUpdateTime.Value = latestTime.ToDateTime();
                }
                
                rdDownloadbyLatestUpdateTime.Enabled = true;

            }
            else
            {
                 rdDownloadbyLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Enabled = false;
                // With no saved time, the picker is disabled and defaults to three days ago, and
                // the condition panel is enabled.
                comLatestUpdateTime.Value = DateTime.Now.AddDays(-3);
                _orderConditionView.DisableOrEnableControls(true);
            }

            renrafenProgressBar.Initial("订单下载" , 100, 0);

            //根据当前窗体的订单编号文本框是否有内容判断
            if (!string.IsNullOrEmpty(txtOrderCodes.Text))  
            {
                rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }

        }


        /// <summary>
        /// Rebinding to an empty list first drops the old items before the new list is bound. With
        /// shopId 0 and more than one entry, index 0 is chosen when the last run covered all shops
        /// (PddDownSelect, written by StartDownload); otherwise index 1 is chosen.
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
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "PddDown", "PddDownSelect", "false").ToBoolean())
                        {
                            //上次下载的是所有网店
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
                    // The value is matched as a string against each item's Value member.
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }

        }
        /// <summary>
        /// Non-empty codes select by-code mode and fill the text box. Null or empty codes select
        /// all-waiting mode and clear the text box.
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
                rdDownAllWaitSendOrder.Checked = true;
                this.txtOrderCodes.Text = string.Empty;
                
            }
        }
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        /// <summary>
        /// The message prefix depends on the numbers given. With page &gt; 0 it names the page and
        /// the pageSize count, with only pageSize &gt; 0 it names just the count, and with both 0
        /// the info is shown alone.
        /// </summary>
        public void SetCurrentProgress(int page, int pageSize, int currentValue, string currentProgressInfo)
        {
            if (page > 0)
            {
                renrafenProgressBar.SetCurrentProgress(
                    currentValue, "当前正在下载第" + page + "页，共" + pageSize + "条订单，" + currentProgressInfo);
            }
            else if (pageSize > 0)
            {
                renrafenProgressBar.SetCurrentProgress(
                    currentValue, "共" + pageSize + "条订单，" + currentProgressInfo);
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
            }
        }

        /// <summary>
        /// An update time is saved only when the whole run succeeded (success == total &gt; 0).
        /// Incremental mode saves _lastTime minus one minute, so 10:00:00 is stored as 09:59:00 and
        /// the next run overlaps by a minute. Condition mode saves _lastTime unchanged, and only
        /// when the shop has no saved time yet.
        /// </summary>
        public void DownloadFinish(int successCount, int totalCount, int failCount,bool isReload)
        {
            if (rdDownloadbyLatestUpdateTime.Checked && successCount == totalCount && totalCount > 0)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(),  _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (rdDownloadbyCondition.Checked && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), string.Empty)) && successCount == totalCount && totalCount > 0)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // A selected value above 0 is a single-shop run and unlocks the form at once.
            // Otherwise each call counts one finished shop: with 4 list entries, the third call
            // makes _currIndex 3 == 3, unlocks the form and saves the time under key "0".
            if (cmbShop.SelectedValue.ToInt() > 0)
            {
                EnableControls(true);
                InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
            }
            else
            {
                _currIndex++;
                if (_currIndex == _shopListImg.Count-1)
                {
                    EnableControls(true);
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0",
                    _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
                }
                else
                {
                    
                    EnableControls(false);
                    InitialProgressBar("共" + (_shopListImg.Count-1) + "个网店订单需要下载，第" + (_currIndex ) + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", totalCount, totalCount);
                }
            }
            // The failed-order button is enabled only when the caller reports a reload and the run
            // is over, which shows as the start button being enabled.
            if (isReload && btnStart.Enabled)
            {
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                btnDownFailOrder.Enabled = false;
            }
            // When success exceeds total, success is shown as the total with 0 failures. For
            // example, 105 of 100 is reported as 105 succeeded, not as -5 failed.
            if (successCount > totalCount)
            {
                renrafenProgressBar.SetCurrentProgress(totalCount,
                "总共下载" + successCount + "条，其中：" + successCount + "条成功，0条失败");
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(totalCount,
                "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
            }
            if (_autoCloseWindow && failCount <= 0)
            {
                // Close runs on the UI thread through Invoke, and the caller blocks until it
                // returns.
                Invoke(new MethodInvoker(this.Close));
            }
        }
        //订单下载完成后续处理
        public void DownloadFinish(int successCount, int totalCount)
        {
            if (successCount > totalCount)
            {
                renrafenProgressBar.SetCurrentProgress(totalCount,
    "总共下载" + successCount + "条，其中：" + successCount + "条成功，0条失败");
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(totalCount,
                "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
            }
        }
        /// <summary>
        /// Resets _currIndex and _isReload so a fresh run follows the selected radio mode, then
        /// starts the worker.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                _currIndex = 0;
                _isReload = false;
                DisableControls();
                renrafenProgressBar.Visible = true;
                InitialProgressBar("正在初始化...", 100, 0);
                thread = new Thread(new ThreadStart(StartDownload));
                thread.Start();
            }
        }
        /// <summary>
        /// Runs on the worker thread. A selected value above 0 downloads that shop and records
        /// PddDownSelect as false. Otherwise it records true, loops over every entry, skips values
        /// that convert to 0, and adds up each shop's counts.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                int success = 0;
                int total = 0;
                if (cmbShop.SelectedValue.ToInt() > 0)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PddDown", "PddDownSelect", "false");
                    _currShopId = cmbShop.SelectedValue.ToInt();
                    Download(cmbShop.SelectedValue.ToInt(), ref success, ref total);
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PddDown", "PddDownSelect", "true");
                    if (_shopListImg != null && _shopListImg.Count > 0)
                    {
                        foreach (BeanWithImg item in _shopListImg)
                        {
                            int s = 0;
                            int t = 0;
                            if (item.Value.ToInt() != 0)
                            {
                                _currShopId = item.Value.ToInt();
                                Download(item.Value.ToInt(), ref s, ref t);
                                success += s;
                                total += t;
                            }
                        }
                    }
                }
                // Shows the summed counts; for a single shop they are that shop's own counts.
                this.DownloadFinish(success, total);
            }
            catch (Exception ex)
            {
                //输出日志信息
                try { Renrafen.CommonUtil.Log.WriteLog(ex); }
                catch { }
                // Errors are logged first. The UI is restored and a message shown only when the
                // error is not an abort and the form still exists; BeginInvoke posts this to the
                // UI thread without waiting.
                if (!(ex is ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBar.Visible = false;
                        DevExpress.XtraEditors.XtraMessageBox.Show("下载订单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                thread.Abort();
            }
        }
        
        /// <summary>
        /// Takes the presenter's base condition for the shop and overrides it with the form's
        /// choices. IsCoverProperty is saved on every call so InitialView can restore it.
        /// </summary>
        private  void Download(int shopId, ref int successCount, ref int totalCount)
        {
            OrderConditionEntity condition = this.Prensernter.GetConditionValue(shopId);
            _lastTime = condition.EndTime;
            condition.ShopId = shopId;
            condition.IsCoverProperty = chkIsCoverProperty.Checked;

            //设置最新的配置
            condition.IsSortProperty = chkProSort.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDD", "IsCoverProperty", chkIsCoverProperty.Checked.ToString());

            DownloadMessage message;

            // A reload replaces the radio mode with the codes saved under PDDFailCode.
            // CreateOrUpdate keeps whatever value GetConditionValue returned.
            if (_isReload)//下载失败的订单
            {
                string orderCodes = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDFailCode", "PDDCode", "");
                condition.OrderCodes = orderCodes;
                condition.IsSearchByCode = true;
            }
            else
            {
                condition.CreateOrUpdate = "Create";
                if (rdDownloadByOrderCodes.Checked)
                {
                    // Full-width commas and semicolons become ASCII, so "123456，234567" is sent as
                    // "123456,234567".
                    condition.OrderCodes = txtOrderCodes.Text.Trim().Replace('，', ',').Replace('；', ';');
                    condition.IsSearchByCode = true;
                }
                else if (rdDownloadbyLatestUpdateTime.Checked)
                {
                    // Formatting to a string and parsing it back drops the sub-second part, so
                    // 10:15:30.750 becomes 10:15:30.
                    string latestTime = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(latestTime))
                    {
                        condition.CreateOrUpdate = "Update";
                        condition.State = "1";      //仅增量更新待发货订单
                        condition.RefundState = "1";
                        string time = latestTime.ToDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                        condition.StartTime = time.ToDateTime();
                        // The query end and _lastTime both use TaobaoTime, so the saved update
                        // time matches where this query stopped.
                        condition.EndTime = ToolServer.Taobao.TaobaoTime;
                        _lastTime = ToolServer.Taobao.TaobaoTime;
                    }
                }
                else if (rdDownloadbyCondition.Checked)
                {
                    condition.CreateOrUpdate = "Condition";
                }
                else if (rdDownAllWaitSendOrder.Checked)
                {
                    condition.CreateOrUpdate = "Create";
                }
            }
            // A blocking call on the worker thread. The returned counts are converted with
            // DataConvert.ToInt.
            message = Prensernter.DownLoadOfOrderDetail(condition);
            successCount = DataConvert.ToInt(message.SuceesTotal);
            totalCount = DataConvert.ToInt(message.TotalResults);
            // Clearing the codes means a second start in this mode fails Check until new codes are
            // entered.
            if (rdDownloadByOrderCodes.Checked)
            {
                txtOrderCodes.Text = string.Empty;
            }

        }
        //判断是否符合下载条件
        private bool Check()
        {
            // Checks run in order: a shop is selected, codes are present in by-code mode, the list
            // has at least two entries, and finally the presenter's own check.
            if (cmbShop.SelectedIndex < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (rdDownloadByOrderCodes.Checked && string.IsNullOrEmpty(txtOrderCodes.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return this.Prensernter.Check();

        }

        /// <summary>
        /// Locks every input for the run. Cancel stays enabled so a running download can still be
        /// aborted.
        /// </summary>
        private  void DisableControls()
        {
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;

            _orderConditionView.DisableOrEnableControls(false);
            txtOrderCodes.Enabled = false;
            rdDownloadbyLatestUpdateTime.Enabled = false;
            rdDownAllWaitSendOrder.Enabled = false;
        }

        /// <summary>
        /// The incremental radio is enabled only if a time is saved for _currShopId, whatever
        /// enbled is. The last block also ignores enbled: condition mode enables the condition
        /// panel and disables the text box, and any other mode does the reverse.
        /// </summary>
        private void EnableControls(bool enbled)
        {       
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), string.Empty)))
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
            rdDownAllWaitSendOrder.Enabled = enbled;
            if (rdDownloadbyCondition.Checked)
            {
                _orderConditionView.DisableOrEnableControls(true);
                txtOrderCodes.Enabled = false;
            }
            else
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = true;
            }
        }

        /// <summary>
        /// 点击“取消”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // With a live worker, the user must confirm. OK stops the presenter and aborts the
            // thread before closing, while Cancel in the dialog keeps the form open. With no
            // worker running, the form just closes.
            if (thread != null && thread.IsAlive)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    this.Prensernter.Stop();
                    thread.Abort();
                }
                else
                {
                    return;
                }
            }
            this.Close();

        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }

        /// <summary>
        /// Shared by the condition, order-code and incremental radios, and fires for both the radio
        /// being unchecked and the one being checked. It enables the inputs of the checked mode;
        /// all-waiting mode falls to the last branch. Any change clears _isReload and the stored
        /// failed codes.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (_orderConditionView == null)
            {
                return;
            }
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
            else if (rdDownloadbyLatestUpdateTime.Checked)
            {
                comLatestUpdateTime.Enabled = true;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = false;
            }
            else
            {
                comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = false;
            }
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDFailCode", "PDDCode", "");
            btnDownFailOrder.Enabled = false;
        }

        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
        }

        public void HiddenProgressBar()
        {
            renrafenProgressBar.Visible = false; 
        }

        /// <summary>
        /// Stops a running worker the same way Cancel does: the presenter first, then the thread.
        /// </summary>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            EnableControls(true);
            if (thread != null && thread.IsAlive)
            {
                this.Prensernter.Stop();
                thread.Abort();
            }

        }

        /// <summary>
        /// This can fire while RefreshShop rebinds the list. It re-reads the new shop's saved time
        /// with the same 15-day clamp. Unlike InitialView, when no time is saved the picker is left
        /// enabled at three days ago.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            _shopId = cmbShop.SelectedValue.ToInt();
            renrafenProgressBar.Initial("正在下载订单", 100, 0);
            renrafenProgressBar.Visible = false;
            string latestTime = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), string.Empty);
            rdDownAllWaitSendOrder.Checked = true;
            if (!string.IsNullOrEmpty(latestTime))
            {
                comLatestUpdateTime.Enabled = true;
                if ((DateTime.Now - latestTime.ToDateTime()).TotalDays > 15)
                {
                    comLatestUpdateTime.Value = DateTime.Now.AddDays(-15);
                }
                else
                {
                    comLatestUpdateTime.Value = latestTime.ToDateTime();
                }
                rdDownloadbyLatestUpdateTime.Enabled = true;

            }
            else
            {
                rdDownloadbyLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DateTime.Now.AddDays(-3);
                comLatestUpdateTime.Enabled = true;
            }
            // A value of 0 hides the order-code input, so by-code mode is offered only for a
            // single shop.
            if (_shopId == 0)
            {
                rdDownloadByOrderCodes.Visible = false;
                labelControl1.Visible = false;
                txtOrderCodes.Visible = false;
                return;
            }
            rdDownloadByOrderCodes.Visible = true;
            labelControl1.Visible = true;
            txtOrderCodes.Visible = true;
        }

        /// <summary>
        /// Skips Check and sets _isReload, so Download uses the codes saved under PDDFailCode.
        /// </summary>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            _isReload = true;
            _currIndex = 0;
            DisableControls();
            renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 100, 0);
            thread = new Thread(new ThreadStart(StartDownload));
            thread.Start();
        }

        private void chkSetIncream_Click(object sender, EventArgs e)
        {
            // Saved immediately on click; InitialView restores it on the next open.
            ToolServer.ConfigData.SetUserConfig("Download", "SetIncream", "SetIncreamValue", chkSetIncream.Checked.ToString());
        }

    }
}
