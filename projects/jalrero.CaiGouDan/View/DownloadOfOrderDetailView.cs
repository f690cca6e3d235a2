/*
 * Drives a purchase-order download dialog that starts a worker thread and hands one filter entity
 * per shop to a presenter. Before showing it, the caller runs InitialView, which binds the shop
 * list and docks the condition panel, and then InitOrderCodes. Start or retry-failed runs
 * StartDownload on a new thread, which calls Download for the selected shop, or for each non-zero
 * shop when the selection's value is 0. The presenter reports back through InitialProgressBar,
 * SetCurrentProgress and DownloadFinish. The fields _currIndex, _totalCount, _isReload and
 * _lastTime are shared between these callbacks and the worker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;

namespace jalrero.CaiGouDan.View
{
    public partial class DownloadOfOrderDetailView : XtraForm
    {
        /// <summary>
        /// Set through the Prensernter property; every button handler and Download call it, so it
        /// must be assigned before the form is used.
        /// </summary>
        IDownloadOfOrderDetailPresenter _prensernter;
        /// <summary>
        /// Null until InitialView docks an OrderConditionView; the radio handler returns early
        /// while it is null, but DisableControls and EnableControls call it directly.
        /// </summary>
        OrderConditionView _orderConditionView;
        /// <summary>
        /// Only the latest worker is kept, so Cancel and FormClosing can only stop the most recent
        /// download.
        /// </summary>
        Thread thread;
        /// <summary>
        /// The maximum most recently passed to InitialProgressBar; DownloadFinish reuses it for
        /// both the bar's final position and the success and failure totals.
        /// </summary>
        int _totalCount;

        /// <summary>
        /// The EndTime of the last filter built by Download; it is written to user config only when
        /// the last shop of a multi-shop run finishes.
        /// </summary>
        private DateTime _lastTime;
        /// <summary>
        /// Numeric value of the current combo selection; 0 hides the code-based options.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// When set by InitOrderCodes, DownloadFinish closes the form if no failures are reported.
        /// </summary>
        private bool _autoCloseWindow;
        /// <summary>
        /// The list bound to cmbShop; StartDownload loops over it and DownloadFinish counts against
        /// it.
        /// </summary>
        private IList<BeanWithImg> _shopListImg;
        /// <summary>
        /// Written by StartDownload before or after each Download call; nothing shown reads it
        /// back.
        /// </summary>
        private int _currShopId;
        /// <summary>
        /// Count of shops finished in a multi-shop run; reset to 0 on each start and advanced by
        /// DownloadFinish.
        /// </summary>
        private int _currIndex;
        /// <summary>
        /// True only for a retry of failed orders, which makes Download take its codes from user
        /// config instead of the text boxes.
        /// </summary>
        private bool _isReload;

        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            // Applied after InitializeComponent so the shared toolbox icon wins over any designer
            // setting.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        // <summary>
        // 这个是必须的。
        // </summary>
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// 初始化窗体。
        /// </summary>
        /// <param name="shopListImg"></param>
        /// <param name="OrderConditionView"></param>
        /// <param name="shopId"></param>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView, int shopId)
        {

            // The retry button stays off until a finished run reports failures.
            btnDownFailOrder.Enabled = false;
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);
            // The panel is cleared and refilled only for a new control, so calling this again with
            // the same view keeps its state. If the control is not an OrderConditionView, the 'as'
            // cast leaves _orderConditionView null.
            if (!plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                plSetTmp.Controls.Clear();
                plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }

        }

        /// <summary>
        /// 刷新店铺
        /// 根据传入的店铺的ID来判断该如何显示
        /// </summary>
        /// <param name="shopListImg">店铺集合</param>
        /// <param name="shopId">店铺ID</param>
        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            // An empty list is bound first so the combo drops its old items even when the new list
            // is null or empty.
            _shopListImg = shopListImg;
            cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // With no shop requested, the second entry is chosen when there is one, otherwise
                // the first.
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
                    // SelectedValue is matched as a string against the items' Value member.
                    cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }
        /// <summary>
        /// 初始化订单编号
        /// 如果传入的orderCodes 不为空，按isDaixiao将orderCodes赋值到代销或经销采购单编号输入框中
        /// 如果为空，输入框文本内容为空，且选中“按条件下载”单选按钮为选中状态。
        /// </summary>
        /// <param name="orderCodes"></param>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow, bool isDaixiao)
        {
            // All three code boxes are cleared first, so only the box for the given kind keeps
            // text.
            _autoCloseWindow = autoCloseWindow;
            txtOrderCodes.Text = string.Empty;
            txtDealOrderCodes.Text = string.Empty;
            txtFenxiaoOrderCodes.Text = string.Empty;

            // Changing Checked here raises rdDownloadByOrderCodes_CheckedChanged, which also
            // clears the stored failed codes.
            if (orderCodes != null && orderCodes.Length > 0)
            {
                if (isDaixiao)
                {
                    rdDownloadByFenxiaoOrderCodes.Checked = true;
                    txtFenxiaoOrderCodes.Text = orderCodes;
                }
                else
                {
                    rdDownloadByDealCode.Checked = true;
                    txtDealOrderCodes.Text = orderCodes;
                }
            }
            else
            {
                rdDownloadbyCondition.Checked = true;
                txtFenxiaoOrderCodes.Text = string.Empty;
            }
        }
        /// <summary>
        /// 初始化进度条的信息
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            // Kept so later progress text and DownloadFinish can show the overall count.
            _totalCount = maxValue;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }
        /// <summary>
        /// 设置当前的进度条位置
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        public void SetCurrentProgress(int currentValue,string currentProgressInfo)
        {
            // Prefixes the presenter's message with the total count, for example 20 orders plus
            // the message.
            renrafenProgressBar.SetCurrentProgress(currentValue, "共" + _totalCount.ToString() + "条采购单，" + currentProgressInfo);
        }
        /// <summary>
        /// 当下载完成后提示下载的信息,需要时关闭该窗体
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        /// <param name="isReload"></param>
        public void DownloadFinish(int successCount, int failCount, bool isReload)
        {

            //如果本身下载已选中店铺，则不再循环 继续直接下载
            if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
            {
                // A single chosen shop ends the run, so the controls are given back at once.
                EnableControls(true);
                InitialProgressBar("下载完成，您可以继续下载其他店铺的采购单，或者点击取消关闭窗体", _totalCount,
            _totalCount);
            }
            else
            {
                // Multi-shop run: each call marks one more shop finished. For example, with 4
                // entries where one has value 0, StartDownload downloads 3 shops, and _currIndex
                // reaches 1, 2 and then 3, which equals 4 - 1, so the third call is treated as the
                // last.
                _currIndex++;
                //下载完成最后一个店铺
                if (_currIndex == _shopListImg.Count - 1)
                {
                    EnableControls(true);
                    // The last filter end time is saved only after every shop is done, so a run
                    // broken part way leaves the stored time unchanged.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.ToString());
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的采购单，或者点击取消关闭窗体", _totalCount,
                _totalCount);
                }
                else
                {
                    // Controls stay locked between shops because the worker is still looping.
                    EnableControls(false);
                    // Assumes one list entry is not a real shop. With 4 entries the message reads
                    // 3 shops, shop 1 done, shop 2 in progress.
                    int i = _shopListImg.Count - 1;
                    InitialProgressBar("共" + i + "个网店采购单需要下载，第" + _currIndex + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的采购单", _totalCount,
                _totalCount);
                }
            }


            // Retrying failures is offered only when the presenter asks for it and the form is
            // idle again, so not between shops of a multi-shop run.
            if (isReload && btnStart.Enabled)
            {
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                btnDownFailOrder.Enabled = false;
            }


            // If more orders succeed than were counted, for example 12 against a total of 10, the
            // text shows 12 total, 12 succeeded and 0 failed.
            if (successCount > _totalCount)
            {
                renrafenProgressBar.SetCurrentProgress(_totalCount,
                    "总共下载" + successCount.ToString() + "条，其中："
                    + successCount.ToString() + "条成功，" + 0 + "条失败");
            }
            else
            {
                // Otherwise failures are derived from the total and not from failCount. For
                // example, a total of 10 with 7 succeeded shows 3 failed.
                renrafenProgressBar.SetCurrentProgress(_totalCount,
                    "总共下载" + _totalCount.ToString() + "条，其中："
                    + successCount.ToString() + "条成功，" + (_totalCount - successCount).ToString() + "条失败");
            }

            // failCount is used only here. The form closes only if auto-close was requested and
            // nothing failed, and the close is routed through Invoke to reach the form's own
            // thread.
            if (_autoCloseWindow && failCount <= 0)
            {
                //关闭窗口
                this.Invoke(new MethodInvoker(this.Close));
            }
        }

        /// <summary>
        /// 开始下载按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                // A normal start always uses the on-screen inputs, even after a retry run.
                _isReload = false;
                _currIndex = 0;//进度条默认从第一家网点开始下载
                DisableControls();
                renrafenProgressBar.Visible = true;
                // A 0 to 100 placeholder bar shown until the presenter sends the real count.
                InitialProgressBar("正在初始化...", 100, 0);
                // The download runs off the UI thread so the form stays responsive and Cancel can
                // reach it.
                thread = new Thread(StartDownload);
                thread.Start();
            }
        }

        /// <summary>
        /// Worker entry point. It reads the shop selection, then downloads one shop or each shop in
        /// turn, one after another.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                //判断从哪家网点下载
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    // A positive value means one concrete shop, so only that shop is downloaded.
                    Download(DataConvert.ToInt(cmbShop.SelectedValue));
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                }
                else
                {
                    if (_shopListImg != null && _shopListImg.Count > 0)
                    {
                        foreach (BeanWithImg item in _shopListImg)
                        {
                            // Entries whose value is 0 are skipped, so they are never sent to
                            // Download.
                            if (DataConvert.ToInt(item.Value) != 0)
                            {
                                _currShopId = DataConvert.ToInt(item.Value);
                                Download(DataConvert.ToInt(item.Value));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // A logging failure is swallowed so it cannot replace the original error.
                    Log.WriteLog(ex);
                }
                catch
                {

                }
                // An abort from Cancel or closing is not reported. Other errors unlock the form
                // and show the message on the UI thread, but only while the form still exists.
                if (!(ex is ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBar.Visible = false;
                        XtraMessageBox.Show("下载采购单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                // Ends the worker itself after an error.
                thread.Abort();
            }

        }

        private void Download(int shopId)
        {
            // The presenter supplies the filter for this shop from the condition panel; the code
            // below fills in the shop, the property option and any order codes.
            OrderConditionEntity entity = Prensernter.GetConditionValue(shopId);
            _lastTime = entity.EndTime;
            entity.ShopId = shopId;
            entity.IsCoverProperty = chkIsCoverProperty.Checked;
            // A retry reads the failed order codes saved in user config and searches by code,
            // whatever radio is chosen.
            if (_isReload)
            {
                string dabscode = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiGouFailCode", "CaiGouCode", "");
                entity.OrderCodes = dabscode;
                entity.IsSearchByCode = true;
            }
            else
            {
                // Each code mode fills one code field and blanks the other two, so the presenter
                // sees only one kind of code. Condition mode keeps the presenter's fields as they
                // are.
                if (rdDownloadByFenxiaoOrderCodes.Checked)
                {
                    entity.FenxOrderCodes = txtFenxiaoOrderCodes.Text.Trim();
                    entity.OrderCodes = string.Empty;
                    entity.DealerOrderCodes = string.Empty;
                    entity.IsSearchByCode = true;
                }
                else if (rdDownloadByOrderCodes.Checked)
                {
                    entity.OrderCodes = txtOrderCodes.Text.Trim();
                    entity.FenxOrderCodes = string.Empty;
                    entity.DealerOrderCodes = string.Empty;
                    entity.IsSearchByCode = true;
                }
                else if (rdDownloadByDealCode.Checked)
                {
                    entity.DealerOrderCodes = txtDealOrderCodes.Text.Trim();
                    entity.OrderCodes = string.Empty;
                    entity.FenxOrderCodes = string.Empty;
                    entity.IsSearchByCode = true;
                }
            }

            Prensernter.DownLoadOfOrderDetail(entity);
        }

        /// <summary>
        /// Checks the inputs before a start, showing a message for the first problem found; the
        /// retry button does not call it.
        /// </summary>
        private bool Check()
        {
            bool flag = false;
            if (cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Only the box for the chosen mode must be non-empty; its content is not parsed here.
            if (rdDownloadByFenxiaoOrderCodes.Checked)
            {
                if (string.IsNullOrEmpty(txtFenxiaoOrderCodes.Text))
                {
                    XtraMessageBox.Show("请输入代销采购单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            else if (rdDownloadByDealCode.Checked)
            {
                if (string.IsNullOrEmpty(txtDealOrderCodes.Text))
                {
                    XtraMessageBox.Show("请输入经销采购单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            else if (rdDownloadByOrderCodes.Checked)
            {
                if (string.IsNullOrEmpty(txtOrderCodes.Text))
                {
                    XtraMessageBox.Show("请输入代销订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // At least two entries are needed, matching RefreshShop, which picks the second entry
            // by default.
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // The presenter has the last say once local checks pass.
            flag = Prensernter.Check();


            return flag;
        }
        /// <summary>
        /// 禁止各个控件.
        /// </summary>
        private void DisableControls()
        {
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadByFenxiaoOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;
            rdDownloadByDealCode.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            _orderConditionView.DisableOrEnableControls(false);
            txtFenxiaoOrderCodes.Enabled = false;
        }

        /// <summary>
        /// 启用或禁止各个控件。
        /// </summary>
        private void EnableControls(bool enbled)
        {
            cmbShop.Enabled = enbled;
            btnCreateNewShop.Enabled = enbled;
            btnStart.Enabled = enbled;
            rdDownloadByFenxiaoOrderCodes.Enabled = enbled;
            rdDownloadbyCondition.Enabled = enbled;
            rdDownloadByDealCode.Enabled = enbled;
            rdDownloadByOrderCodes.Enabled = enbled;
            if (rdDownloadbyCondition.Checked)
            {
                _orderConditionView.DisableOrEnableControls(true);
                txtFenxiaoOrderCodes.Enabled = false;
                txtOrderCodes.Enabled = false;
                txtDealOrderCodes.Enabled = false;

            }
            else if (rdDownloadByFenxiaoOrderCodes.Checked)
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtFenxiaoOrderCodes.Enabled = true;
                txtOrderCodes.Enabled = false;
                txtDealOrderCodes.Enabled = false;
            }
            else if (rdDownloadByDealCode.Checked)
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtDealOrderCodes.Enabled = true;
                txtOrderCodes.Enabled = false;
                txtFenxiaoOrderCodes.Enabled = false;
            }
            else
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtFenxiaoOrderCodes.Enabled = false;
                txtOrderCodes.Enabled = true;
                txtDealOrderCodes.Enabled = false;
            }
        }

        /// <summary>
        /// 取消按钮，如果下载订单的时候取消下载，否则直接关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A running download needs confirmation. Declining returns before the form closes.
            if (thread != null && thread.IsAlive)
            {
                DialogResult result = XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    // The presenter is told to stop before the thread is aborted.
                    Prensernter.Stop();
                    thread.Abort();
                }
                else
                {
                    return;
                }
            }
            // Restores control state even though the form closes right after.
            EnableControls(true);
            this.Close();
        }
        /// <summary>
        /// 新建店铺下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            Prensernter.CreateNewShop();
        }
        /// <summary>
        /// 根据代销采购单编号下载、根据经销采购单编号下载、根据条件下载单选按钮发生改变时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            // Radio changes during designer setup and before InitialView come before the condition
            // view exists, so they are ignored.
            if (_orderConditionView == null)
            {
                return;
            }

            if (rdDownloadByFenxiaoOrderCodes.Checked)
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtFenxiaoOrderCodes.Enabled = true;
                txtOrderCodes.Enabled = false;
                txtDealOrderCodes.Enabled = false;
            }
            else if (rdDownloadbyCondition.Checked)
            {
                _orderConditionView.DisableOrEnableControls(true);
                txtFenxiaoOrderCodes.Enabled = false;
                txtOrderCodes.Enabled = false;
                txtDealOrderCodes.Enabled = false;
            }
            else if (rdDownloadByDealCode.Checked)
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtDealOrderCodes.Enabled = true;
                txtOrderCodes.Enabled = false;
                txtFenxiaoOrderCodes.Enabled = false;
            }
            else
            {
                _orderConditionView.DisableOrEnableControls(false);
                txtFenxiaoOrderCodes.Enabled = false;
                txtOrderCodes.Enabled = true;
                txtDealOrderCodes.Enabled = false;
            }
            // Any mode change drops the retry state, clears the stored failed codes and disables
            // the retry button, so a retry cannot mix with a different mode.
            _isReload = false;

            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiGouFailCode", "CaiGouCode", "");
            btnDownFailOrder.Enabled = false;

        }
        /// <summary>
        /// 窗口加载之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {

            // Selecting condition mode here raises the radio handler, which clears the stored
            // failed codes before any auto-start.
            rdDownloadbyCondition.Checked = true;
            renrafenProgressBar.Initial("采购单下载", 100, 0);
            //当代销单编号不为空，则选中代销采购单编号下载并进行自动下载
            if (!string.IsNullOrEmpty(txtFenxiaoOrderCodes.Text))
            {
                rdDownloadByFenxiaoOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
            //当经销单编号不为空，则选中经销采购单编号下载并进行自动下载
            if (!string.IsNullOrEmpty(txtDealOrderCodes.Text))
            {
                rdDownloadByDealCode.Checked = true;
                btnStart_Click(null, null);
            }
        }
        /// <summary>
        /// 隐藏进度条
        /// </summary>
        public void HiddenProgressBar()
        {
            // Hides the progress bar; nothing in the form itself calls it.
            renrafenProgressBar.Visible = false;
        }
        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing stops and aborts a running worker so it does not keep using the disposed
            // form.
            if (thread != null && thread.IsAlive)
            {
                Prensernter.Stop();
                thread.Abort();
            }
        }
        /// <summary>
        /// 选择店铺触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            //重置ShopId的值
            _shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            //当选择店铺的时候 发生变化的时候很进度条进行初始化
            renrafenProgressBar.Initial("正在下载采购单", 100, 0);
            renrafenProgressBar.Visible = false;
            // Value 0, the entry whose shops are looped over in StartDownload, hides every
            // code-based option, since code searches apply only to one shop.
            if (_shopId == 0)
            {
                rdDownloadByFenxiaoOrderCodes.Visible = false;
                labelControl1.Visible = false;
                txtFenxiaoOrderCodes.Visible = false;

                rdDownloadByDealCode.Visible = false;
                txtDealOrderCodes.Visible = false;
                labelControl4.Visible = false;

                rdDownloadByOrderCodes.Visible = false;
                txtOrderCodes.Visible = false;
                labelControl3.Visible = false;
            }
            else
            {
                rdDownloadByFenxiaoOrderCodes.Visible = true;
                labelControl1.Visible = true;
                txtFenxiaoOrderCodes.Visible = true;

                rdDownloadByDealCode.Visible = true;
                txtDealOrderCodes.Visible = true;
                labelControl4.Visible = true;

                rdDownloadByOrderCodes.Visible = true;
                txtOrderCodes.Visible = true;
                labelControl3.Visible = true;
            }
        }
        /// <summary>
        /// 下载失败订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            _isReload = true;
            // Starts at the first shop, the same as a normal start.
            _currIndex = 0;//进度条默认从第一家网点开始下载
            DisableControls();
            renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 100, 0);
            thread = new Thread(StartDownload);
            thread.Start();
        }
    }
}
