/*
 * Runs the order-download dialog. The user picks one shop or all shops and a mode: all
 * awaiting-shipment orders, incremental from a saved update time, by group-forming time through an
 * embedded condition view, or by typed order codes. btnStart_Click validates the choice and starts
 * StartDownload on a worker thread, which calls Download once per chosen shop; Download fills an
 * OrderConditionEntity from the presenter and the controls and passes it to the presenter's
 * DownLoadOfOrderDetail. DownloadFinish takes a finished shop's counts, reports progress and
 * stores resume times under the user config section Download/OrderUpdateTime, keyed by shop id,
 * with key "0" for all-shops runs. The fields _currShopId, _currIndex, _lastTime and _isReload
 * carry state between these steps, and the failed-order button reruns a download with the codes
 * saved under MTFailCode/MTCode.
 */
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace jalrero.MTOrderPrint.View
{
    public class DownloadOfOrderDetailView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Presenter assigned through Prensernter before use; Download, Check, cancel, close and
        /// new-shop all call it without a null check.
        /// </summary>
        private IDownloadOfOrderDetailPresenter _prensernter;
        /// <summary>
        /// Set by InitialView only when the passed control is an OrderConditionView.
        /// DisableControls, EnableControls and one branch of the Load handler call it directly, so
        /// InitialView must have run before those paths.
        /// </summary>
        private OrderConditionView _orderConditionView = null;
        /// <summary>
        /// Worker running StartDownload; it is replaced on each start and aborted by cancel or
        /// close while alive.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Download sets this from the condition's EndTime, or from the Taobao clock in incremental
        /// mode, and DownloadFinish turns it into the saved resume point.
        /// </summary>
        private DateTime _lastTime;//每次下载的的结束时间在该字段中设置
        private int _shopId = 0;
        /// <summary>
        /// Set by InitOrderCodes; when true, DownloadFinish closes the form after a run with no
        /// failures.
        /// </summary>
        private  bool _autoCloseWindow=false;
        /// <summary>
        /// Items of cmbShop. An entry whose Value is 0 stands for all shops and is skipped by the
        /// all-shops loop; Check needs more than one entry, and DownloadFinish treats Count-1 as
        /// the number of shops in a run.
        /// </summary>
        private IList<BeanWithImg> _shopListImg;
        /// <summary>
        /// Shop being downloaded, set before each Download call; DownloadFinish and EnableControls
        /// key their config reads and writes to it.
        /// </summary>
        private int _currShopId = 0;
        /// <summary>
        /// Shops finished so far in the current all-shops run; both start buttons reset it to 0.
        /// </summary>
        private int _currIndex = 0;
        /// <summary>
        /// True while every shop finished so far in an all-shops run met the rule for moving its
        /// own resume point (all of its orders succeeded, at least one).
        /// </summary>
        private bool _allShopsSucceeded = true;
        /// <summary>
        /// Set by the failed-order button and cleared only by the mode radio handler; while true,
        /// Download takes its order codes from the saved failed list instead of the mode controls.
        /// </summary>
        private bool _isReload = false;

        #region construct
        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion

        #region property
        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }
        #endregion

        #region public method
        /// <summary>
        /// Fills the shop combo, places the condition control in plSetTmp, and restores the
        /// cover-property checkbox from user config. The reload button starts disabled here, and
        /// only DownloadFinish turns it on.
        /// </summary>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView,int shopId)
        {
            btnDownFailOrder.Enabled = false;//默认初始化为“不可用”状态
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);
            // The Contains check keeps repeated calls with the same control from clearing and
            // re-adding it.
            if (!this.plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                this.plSetTmp.Controls.Clear();
                this.plSetTmp.Controls.Add(OrderConditionView);
                // The "as" cast leaves the field null when the control is of another type.
                _orderConditionView = OrderConditionView as OrderConditionView;
            }

            chkIsCoverProperty.Checked = ToolServer.ConfigData.GetUserConfig("AppConfig", "MT", "IsCoverProperty", "false").ToBoolean();
        }

        /// <summary>
        /// 由于网店删除以后需要刷新
        /// </summary>
        /// <param name="shopListImg"></param>
        public void RefreshShop(IList<BeanWithImg> shopListImg,int shopId)
        {
            _shopListImg = shopListImg;
            // Setting an empty list first drops the old items. When the new list is null or empty,
            // the combo stays empty.
            cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // A shopId of 0 means no shop was requested, so the selection follows the
                // MTDownSelect flag saved by StartDownload: true picks index 0, the all-shops
                // entry, and false picks index 1, the first single shop. With a single entry, only
                // index 0 exists.
                if (shopId == 0)
                {
                    if (shopListImg.Count > 1)//0下载所有店铺，1下载单个店铺（大于等于两个才给选择）
                    {
                        bool isDefault = ToolServer.ConfigData.GetUserConfig("AppConfig", "MTDown", "MTDownSelect", "false").ToBoolean();
                        if (isDefault)
                        {
                            this.cmbShop.SelectedIndex = 0;
                        }
                        else
                        {
                            this.cmbShop.SelectedIndex = 1;
                        }                      
                    }
                    else
                    {
                        this.cmbShop.SelectedIndex = 0;
                    }                                       
                }
                else
                {
                    // Selects by value, so shopId is matched as text against the Value member.
                    this.cmbShop.SelectedValue = shopId.ToString();
                }
            }
        }

        /// <summary>
        /// Non-empty codes preselect by-codes mode, and the Load handler then starts a download at
        /// once. Null or empty codes select awaiting-shipment mode and clear the box.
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
                this.rdDownAllWaitSendOrder.Checked = true;
                this.txtOrderCodes.Text = string.Empty;
            }
        }

        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// With a page number, the text names the page and the order count. With only a count, it
        /// names the count; otherwise currentProgressInfo stands alone. Example: page 2 and
        /// pageSize 100 give 当前正在下载第2页，共100条订单， followed by the info text.
        /// </summary>
        public void SetCurrentProgress(int page, int pageSize, int currentValue, string currentProgressInfo)
        {
            if (page > 0)
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, "当前正在下载第" + page + "页，共" + pageSize.ToString() + "条订单，" + currentProgressInfo);
            }
            else if (pageSize > 0)
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, "共" + pageSize.ToString() + "条订单，" + currentProgressInfo);
            }
            else
            {
                renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
            }
        }

        /// <summary>
        /// Handles one shop's result. It first updates that shop's resume point, then either
        /// re-enables the form (single shop, or the last shop of an all-shops run) or keeps it
        /// locked and names the next shop. Finally it sets the reload button, shows the counts and
        /// may close the form.
        /// </summary>
        public void DownloadFinish(int successCount, int totalCount, int failCount,bool isReload)
        {
            #region 说明
            /* ------若成功下载，需更新订单下载最后结束时间(局部更新)--------
             * 规则：
             * 1、下载窗体
             选择更新时间下载（增量下载），且下载订单成功的情况下（更新数等于下载成功的数目，且总数也相等）。
             * 订单最新更新时间会更新为下载的结束时间（系统系统时间-1分钟）
             * 2、按成团时间下载（条件下载）
             *  订单最新更新时间(为空时设置为下载结束时间，否则不更新)
             * 3、按订单编号下载
             * 订单最新更新时间不更新

                 * (注意：
                  * 1、下载结束时间为该下载开始时间，故增量下载订单时将下载结束时间延长一分钟。
                     这样有个问题：下载的订单可能重复，但重复的数据系统会自动过滤掉，不影响数据
             *               
                 * ---------重新下载/重下下载不影响 -------------             
                 */


            #endregion
            string Last;
            // Incremental mode moves the resume point only when every order succeeded and there
            // was at least one. For example, a _lastTime of 10:00:00 is stored as 09:59:00. A shop
            // with zero orders keeps its old time.
            if (this.rdDownloadbyLatestUpdateTime.Checked && successCount == totalCount && totalCount>0)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), _lastTime.AddMinutes(-1.00).ToString("yyyy-MM-dd HH:mm:ss"));               
            }
            else if (this.rdDownloadbyCondition.Checked)
            {
                // Condition mode writes a resume point only when the shop has none yet, so it
                // never moves an existing one.
                Last = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), "");
                if (string.IsNullOrEmpty(Last) && successCount == totalCount && totalCount>0)
                {
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            // A selected value above 0 is a single-shop run, which ends with this call.
            if (DataConvert.ToInt(this.cmbShop.SelectedValue) > 0)
            {
                EnableControls(true);
                InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
            }
            else
            {
                // The first shop ignores the flag left by earlier runs. Trace with two shops
                // (three combo entries): shop A at 5/5 gives true and _currIndex 1, which is not
                // 2, so the form stays locked. Shop B at 3/4 gives false and _currIndex 2, which
                // ends the run and leaves key "0" unchanged.
                _allShopsSucceeded = (_currIndex == 0 || _allShopsSucceeded) && successCount == totalCount && totalCount > 0;
                _currIndex++;
                // Count-1 leaves out the all-shops entry, so the run ends once that many shops
                // have finished.
                if (_currIndex == _shopListImg.Count-1)
                {
                    EnableControls(true);
                    // Key "0" holds the all-shops resume point. It follows a shop's own rules above,
                    // and only when every shop succeeded.
                    if (_allShopsSucceeded && this.rdDownloadbyLatestUpdateTime.Checked)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.AddMinutes(-1.00).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else if (_allShopsSucceeded && this.rdDownloadbyCondition.Checked && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", "0", "")))
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", "0", _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", totalCount, totalCount);
                }
                else
                {
                    EnableControls(false);
                    // Number of combo entries minus one, shown as the shop total of the run.
                    int cunt = _shopListImg.Count - 1;
                    InitialProgressBar("共" + cunt + "个网店订单需要下载，第" + _currIndex + "个网店下载完成，" +
                  "正在下载第" + (_currIndex + 1) + "个网店的订单", totalCount, totalCount);
                }
            
            }
            
            // The reload button turns on only when isReload is true and btnStart is enabled.
            // btnStart is disabled mid-way through an all-shops run, so the button stays off until
            // the last shop.
            if (isReload==true && btnStart.Enabled)
            {
               
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                
                btnDownFailOrder.Enabled = false;
            }

           

            // With more successes than totalCount, totalCount minus successCount would be
            // negative, so the text shows every download as a success with 0 failures.
            if (successCount>totalCount)
            {
                //防止重下不同店铺批次时，下载成功数大于总订单数
                this.renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + successCount + "条，其中：" + successCount + "条成功，" + 0 + "条失败");
            }
            else
            {
                this.renrafenProgressBar.SetCurrentProgress(totalCount, "总共下载" + totalCount + "条，其中：" + successCount + "条成功，" + (totalCount - successCount) + "条失败");
            }


           
            if (_autoCloseWindow && failCount <= 0)
            {
                // Invoke runs Close on the form's thread and waits for it.
                this.Invoke(new MethodInvoker(this.Close));
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Validates, locks the controls and starts the worker. _isReload is not cleared here, so a
        /// start after a reload still uses the saved failed codes until a mode radio changes.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                _currIndex = 0;//点击下载时，先初始化为0
                DisableControls();
                renrafenProgressBar.Visible = true;
                InitialProgressBar("正在初始化...", 100, 0);
                thread = new Thread(new ThreadStart(StartDownload));
                thread.Start();
            }
        }

        /// <summary>
        /// Worker-thread body. It saves whether all shops were chosen, which RefreshShop reads back
        /// later. It then downloads the single selected shop, or each non-zero shop in list order,
        /// setting _currShopId before each call.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                if (this.cmbShop.SelectedValue.ToInt() > 0)//选择了一个网店下载
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "MTDown", "MTDownSelect", "false");
                    _currShopId = this.cmbShop.SelectedValue.ToInt();
                    Download(this.cmbShop.SelectedValue.ToInt());
                }
                else//选择了所有店铺
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "MTDown", "MTDownSelect", "true");
                    if (_shopListImg != null && _shopListImg.Count > 0)
                    {
                        foreach (BeanWithImg img in _shopListImg)
                        {
                            if (img.Value.ToInt() != 0)
                            {
                                _currShopId = img.Value.ToInt();
                                Download(img.Value.ToInt());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while logging is swallowed so the message below can still be shown.
                try
                {
                    Log.WriteLog(ex);
                }
                catch { }
                // An abort from cancel or close gets no message, and a disposed form is not
                // invoked. Otherwise BeginInvoke restores the controls on the form's thread
                // without waiting.
                if (!(ex is ThreadAbortException) && !this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableControls(true);
                        renrafenProgressBar.Visible = false;
                        XtraMessageBox.Show("下载订单出错：" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }));
                }
                // After any error, the worker ends itself here.
                thread.Abort();
            }
        }

        /// <summary>
        /// Builds the condition for one shop. The presenter supplies base values for the shop, and
        /// the two checkboxes add property flags; the cover-property flag is also saved for
        /// InitialView. The reload flag or the checked mode then sets codes or a time range before
        /// the presenter downloads.
        /// </summary>
        private void Download(int shopId)
        {      
            OrderConditionEntity _OrderConditionEntity = _prensernter.GetConditionValue(shopId);
            _lastTime = _OrderConditionEntity.EndTime;
            _OrderConditionEntity.ShopId = shopId;

            _OrderConditionEntity.IsCoverProperty = chkIsCoverProperty.Checked;
            _OrderConditionEntity.IsSortProperty = chkProSort.Checked;//是否销售属性（颜色/尺码）排序

            ToolServer.ConfigData.SetUserConfig("AppConfig", "MT", "IsCoverProperty", chkIsCoverProperty.Checked.ToString());
              
            // Reload ignores the mode radios and uses the codes saved under MTFailCode/MTCode. The
            // radio handler empties that entry.
            if (_isReload)//重下
            {
                string OrderCodes = ToolServer.ConfigData.GetUserConfig("AppConfig", "MTFailCode", "MTCode", "");
                _OrderConditionEntity.OrderCodes = OrderCodes;
                _OrderConditionEntity.IsSearchByCode = true;
            }
            else
            {              
                _OrderConditionEntity.CreateOrUpdate = "Create";
                if (rdDownloadByOrderCodes.Checked)//根据订单编号下载
                {
                    _OrderConditionEntity.OrderCodes = txtOrderCodes.Text.Trim();
                    _OrderConditionEntity.IsSearchByCode = true;
                }
                else if (rdDownloadbyLatestUpdateTime.Checked)//根据订单最后更新时间下载
                {
                    // The formatted date is never empty, so this branch runs whenever incremental
                    // mode is chosen. The range runs from the picker time, truncated to seconds,
                    // to the Taobao clock, and that clock time also becomes _lastTime.
                    string val = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(val))
                    {
                        _OrderConditionEntity.CreateOrUpdate = "Update";
                        _OrderConditionEntity.State = "5";
                        _OrderConditionEntity.RefundState = "5";
                        _OrderConditionEntity.StartTime = DataConvert.ToDateTime(val);
                        _OrderConditionEntity.EndTime = ToolServer.Taobao.TaobaoTime;
                        _lastTime = ToolServer.Taobao.TaobaoTime;
                    }
                }
                else if (rdDownloadbyCondition.Checked)//根据条件下载
                {
                    // Condition mode keeps the time range the presenter put in the entity.
                    _OrderConditionEntity.CreateOrUpdate = "Create";
                }
                else if (rdDownAllWaitSendOrder.Checked)//仅下载所有待发货订单
                {
                    _OrderConditionEntity.CreateOrUpdate = "UnDeliver";
                }
            }
            _prensernter.DownLoadOfOrderDetail(_OrderConditionEntity);
        }

        /// <summary>
        /// Shows a message and returns false on the first failed rule: no shop selected, an empty
        /// code box in by-codes mode, or fewer than two combo entries. Otherwise the presenter's
        /// Check decides.
        /// </summary>
        private bool Check()
        {
            bool flag = false;
            if (this.cmbShop.SelectedIndex < 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return flag;
            }
            if (this.rdDownloadByOrderCodes.Checked&&string.IsNullOrEmpty(txtOrderCodes.Text))
            {
                XtraMessageBox.Show("请输入订单编号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return flag;
            }
            if (_shopListImg == null ||_shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return flag;
            }
            flag=_prensernter.Check();
            return flag;
        }

        /// <summary>
        /// Locks the shop, mode and start controls for a running download; the two checkboxes and
        /// the date picker are not touched.
        /// </summary>
        private void DisableControls()
        {
            this.cmbShop.Enabled = false;
            this.btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;
            _orderConditionView.DisableOrEnableControls(false);
            txtOrderCodes.Enabled = false;
            this.rdDownloadbyLatestUpdateTime.Enabled = false;
            rdDownAllWaitSendOrder.Enabled = false;
        }

         /// <summary>
         /// The incremental radio follows whether _currShopId has a resume point, whatever enbled
         /// is. The condition view and code box follow the checked mode, also regardless of enbled,
         /// so one of them is enabled even while a run keeps the form locked.
         /// </summary>
         private  void EnableControls(bool enbled)
        {
            string str = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", _currShopId.ToString(), "");
            if (!string.IsNullOrEmpty(str))
            {
                this.rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                this.rdDownloadbyLatestUpdateTime.Enabled = false;
            }

            this.cmbShop.Enabled = enbled;
            this.btnCreateNewShop.Enabled = enbled;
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
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a download runs, the user is asked first. OK stops the presenter, aborts the
            // thread and closes the form; Cancel leaves the form open and the download running.
            if (thread != null && thread.IsAlive)
            {

                if (DevExpress.XtraEditors.XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    _prensernter.Stop();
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
            _prensernter.CreateNewShop();
        }

        /// <summary>
        /// Wired to three radios but not to rdDownAllWaitSendOrder. A radio that loses its check
        /// also raises CheckedChanged, so choosing awaiting-shipment mode still runs this handler
        /// through the radio that was unchecked. The null guard covers events raised before
        /// InitialView.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            if (_orderConditionView == null)
            {
                return;
            }

            if (this.rdDownloadByOrderCodes.Checked)
            {
                this.comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = true;
            }
            else if (this.rdDownloadbyCondition.Checked)
            {
                this.comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(true);
                txtOrderCodes.Enabled = false;
            }
            else if (this.rdDownloadbyLatestUpdateTime.Checked)
            {
                this.comLatestUpdateTime.Enabled = true;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = false;
            }
            else
            { 
                this.comLatestUpdateTime.Enabled = false;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = false;
            }
            _isReload = false;//选择下载条件时，恢复正常下载（因为已经重下一次，则下次下载都是正常下载，直道选择重下）
            // Also empties the saved failed codes, so a later reload cannot reuse them.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MTFailCode", "MTCode","");

            btnDownFailOrder.Enabled = false;//此时不能重下。
        }

        /// <summary>
        /// Forces awaiting-shipment mode and shows the selected shop's resume time in the picker,
        /// or the current time when none is stored. If InitOrderCodes left codes in the box, it
        /// then switches to by-codes mode and starts a download without a click.
        /// </summary>
        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            string str = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            rdDownAllWaitSendOrder.Checked = true;
            if (!string.IsNullOrEmpty(str))
            {
                this.comLatestUpdateTime.Enabled = true;
                this.comLatestUpdateTime.Value = DataConvert.ToDateTime(str);
                this.rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                this.rdDownloadbyLatestUpdateTime.Enabled = true;
                this.comLatestUpdateTime.Enabled = false;
                this.comLatestUpdateTime.Value = System.DateTime.Now;
                _orderConditionView.DisableOrEnableControls(true);
            }
            renrafenProgressBar.Initial("订单下载", 100, 0);
            if (!string.IsNullOrEmpty(this.txtOrderCodes.Text))
            {
                this.rdDownloadByOrderCodes.Checked = true;
                btnStart_Click(null, null);
            }
        }

        public void HiddenProgressBar()
        {
            this.renrafenProgressBar.Visible=false;
        }

        /// <summary>
        /// Stops a running download whenever the form closes, including the Close call made by
        /// btnCancel_Click.
        /// </summary>
        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            EnableControls(true);
            if (thread != null && thread.IsAlive)
            {                
                _prensernter.Stop();               
                thread.Abort();
            }
        }

        #region 选择网店下载，即根据网店下载，网店不选择即为所有下载
        /// <summary>
        /// Resets and hides the progress bar, loads the new shop's resume point into the picker and
        /// forces awaiting-shipment mode. The by-codes option and its box are hidden for value 0,
        /// the all-shops entry.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            _shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            renrafenProgressBar.Initial("正在下载订单", 100, 0);
            this.renrafenProgressBar.Visible = false;
            string str = ToolServer.ConfigData.GetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            rdDownAllWaitSendOrder.Checked = true;
            if (!string.IsNullOrEmpty(str))
            {                
                this.comLatestUpdateTime.Enabled = true;
                this.comLatestUpdateTime.Value = DataConvert.ToDateTime(str);
                this.rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                this.rdDownloadbyLatestUpdateTime.Enabled = true;
                this.rdDownAllWaitSendOrder.Enabled = true;
                this.comLatestUpdateTime.Value = System.DateTime.Now;
                this.comLatestUpdateTime.Enabled = false;
            }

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
       
        #endregion
        /// <summary>
        /// 重下下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            // Reload run: it repeats the start sequence without Check, and _isReload stays true
            // until the radio handler clears it.
            _isReload = true;
            _currIndex = 0;//点击下载时，先初始化为0

            DisableControls();
            renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 100, 0);
            thread = new Thread(new ThreadStart(StartDownload));
            thread.Start();
        }  

        #region Windows Form Designer generated code

        /// <summary>
        /// components stays null in the code shown, so only base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls, sets awaiting-shipment mode and
        /// property sorting as checked defaults, and wires the combo, the buttons, three of the
        /// mode radios, Load and FormClosing to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCreateNewShop = new DevExpress.XtraEditors.SimpleButton();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.rdDownloadbyCondition = new System.Windows.Forms.RadioButton();
            this.rdDownloadByOrderCodes = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.plSetTmp = new System.Windows.Forms.Panel();
            this.txtOrderCodes = new DevExpress.XtraEditors.MemoEdit();
            this.btnDownFailOrder = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsCoverProperty = new System.Windows.Forms.CheckBox();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.rdDownloadbyLatestUpdateTime = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comLatestUpdateTime = new System.Windows.Forms.DateTimePicker();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.rdDownAllWaitSendOrder = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkProSort = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodes.Properties)).BeginInit();
            this.SuspendLayout();

            this.btnCreateNewShop.Location = new System.Drawing.Point(453, 11);
            this.btnCreateNewShop.Name = "btnCreateNewShop";
            this.btnCreateNewShop.Size = new System.Drawing.Size(75, 23);
            this.btnCreateNewShop.TabIndex = 38;
            this.btnCreateNewShop.Text = "新建网店";
            this.btnCreateNewShop.Click += new System.EventHandler(this.btnCreateNewShop_Click);

            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(150, 12);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(287, 22);
            this.cmbShop.TabIndex = 37;
            this.cmbShop.ValueMember = "Value";
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);

            this.labelControl2.Location = new System.Drawing.Point(19, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 14);
            this.labelControl2.TabIndex = 39;
            this.labelControl2.Text = "请选择下载订单的网店";

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(554, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "没有网店时，请新建网店";

            this.rdDownloadbyCondition.AutoSize = true;
            this.rdDownloadbyCondition.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyCondition.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDownloadbyCondition.Location = new System.Drawing.Point(18, 147);
            this.rdDownloadbyCondition.Name = "rdDownloadbyCondition";
            this.rdDownloadbyCondition.Size = new System.Drawing.Size(119, 16);
            this.rdDownloadbyCondition.TabIndex = 42;
            this.rdDownloadbyCondition.Text = "根据成团时间下载";
            this.rdDownloadbyCondition.UseVisualStyleBackColor = true;
            this.rdDownloadbyCondition.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);

            this.rdDownloadByOrderCodes.AutoSize = true;
            this.rdDownloadByOrderCodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadByOrderCodes.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadByOrderCodes.Location = new System.Drawing.Point(19, 248);
            this.rdDownloadByOrderCodes.Name = "rdDownloadByOrderCodes";
            this.rdDownloadByOrderCodes.Size = new System.Drawing.Size(107, 16);
            this.rdDownloadByOrderCodes.TabIndex = 41;
            this.rdDownloadByOrderCodes.Text = "按订单编号下载";
            this.rdDownloadByOrderCodes.UseVisualStyleBackColor = true;
            this.rdDownloadByOrderCodes.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);

            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(608, 502);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(494, 502);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(87, 23);
            this.btnStart.TabIndex = 43;
            this.btnStart.Text = "开始下载";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);

            this.renrafenProgressBar.Location = new System.Drawing.Point(19, 426);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(689, 70);
            this.renrafenProgressBar.TabIndex = 44;
            this.renrafenProgressBar.Visible = false;

            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(36, 275);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(438, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "请在以下输入框中,输入订单编号.多个订单编号以分号(;)分隔,如：123456;234567";

            this.plSetTmp.Location = new System.Drawing.Point(36, 169);
            this.plSetTmp.Name = "plSetTmp";
            this.plSetTmp.Size = new System.Drawing.Size(654, 73);
            this.plSetTmp.TabIndex = 47;

            this.txtOrderCodes.Enabled = false;
            this.txtOrderCodes.Location = new System.Drawing.Point(36, 295);
            this.txtOrderCodes.Name = "txtOrderCodes";
            this.txtOrderCodes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOrderCodes.Size = new System.Drawing.Size(654, 67);
            this.txtOrderCodes.TabIndex = 48;

            this.btnDownFailOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownFailOrder.Location = new System.Drawing.Point(338, 502);
            this.btnDownFailOrder.Name = "btnDownFailOrder";
            this.btnDownFailOrder.Size = new System.Drawing.Size(125, 23);
            this.btnDownFailOrder.TabIndex = 55;
            this.btnDownFailOrder.Text = "下载失败订单";
            this.btnDownFailOrder.Click += new System.EventHandler(this.btnDownFailOrder_Click);

            this.chkIsCoverProperty.AutoSize = true;
            this.chkIsCoverProperty.Location = new System.Drawing.Point(19, 370);
            this.chkIsCoverProperty.Name = "chkIsCoverProperty";
            this.chkIsCoverProperty.Size = new System.Drawing.Size(201, 18);
            this.chkIsCoverProperty.TabIndex = 56;
            this.chkIsCoverProperty.Text = "下载时，保存商家编码(ERP编码)";
            this.chkIsCoverProperty.UseVisualStyleBackColor = true;

            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(131, 248);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(204, 14);
            this.labelControl4.TabIndex = 59;
            this.labelControl4.Text = "注：仅能下载订单状态为待发货的订单";

            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(216, 371);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(187, 14);
            this.label2.TabIndex = 60;
            this.label2.Text = "（不勾选时，默认保存商品编码）";

            this.rdDownloadbyLatestUpdateTime.AutoSize = true;
            this.rdDownloadbyLatestUpdateTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyLatestUpdateTime.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadbyLatestUpdateTime.Location = new System.Drawing.Point(18, 96);
            this.rdDownloadbyLatestUpdateTime.Name = "rdDownloadbyLatestUpdateTime";
            this.rdDownloadbyLatestUpdateTime.Size = new System.Drawing.Size(167, 16);
            this.rdDownloadbyLatestUpdateTime.TabIndex = 49;
            this.rdDownloadbyLatestUpdateTime.Text = "仅增量下载最近更新的订单";
            this.rdDownloadbyLatestUpdateTime.UseVisualStyleBackColor = true;
            this.rdDownloadbyLatestUpdateTime.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 14);
            this.label1.TabIndex = 51;
            this.label1.Text = "订单最近更新时间";

            this.comLatestUpdateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comLatestUpdateTime.Enabled = false;
            this.comLatestUpdateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comLatestUpdateTime.Location = new System.Drawing.Point(167, 119);
            this.comLatestUpdateTime.Name = "comLatestUpdateTime";
            this.comLatestUpdateTime.Size = new System.Drawing.Size(172, 21);
            this.comLatestUpdateTime.TabIndex = 54;

            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(191, 96);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(238, 14);
            this.labelControl3.TabIndex = 58;
            this.labelControl3.Text = "下载\"上次下载结束时间到当前时间\"内的订单\r\n";

            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(346, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(281, 14);
            this.label5.TabIndex = 62;
            this.label5.Text = "（“取消售后”的待发货订单，需要按创建时间下载）";
            this.label5.Visible = false;

            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(16, 409);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(479, 14);
            this.label4.TabIndex = 63;
            this.label4.Text = "（接口变更，改为按页下载，每页最多下载100条，单次下载最多只能下载5万条订单！）";

            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(21, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(543, 14);
            this.label6.TabIndex = 64;
            this.label6.Text = "（如后台存在订单，但使用“增量下载”时下载不到订单，请改用“仅下载全部待发货订单”来下载订单）";

            this.rdDownAllWaitSendOrder.AutoSize = true;
            this.rdDownAllWaitSendOrder.Checked = true;
            this.rdDownAllWaitSendOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownAllWaitSendOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDownAllWaitSendOrder.Location = new System.Drawing.Point(18, 49);
            this.rdDownAllWaitSendOrder.Name = "rdDownAllWaitSendOrder";
            this.rdDownAllWaitSendOrder.Size = new System.Drawing.Size(143, 16);
            this.rdDownAllWaitSendOrder.TabIndex = 67;
            this.rdDownAllWaitSendOrder.TabStop = true;
            this.rdDownAllWaitSendOrder.Text = "仅下载全部待发货订单";
            this.rdDownAllWaitSendOrder.UseVisualStyleBackColor = true;

            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(164, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(283, 14);
            this.label7.TabIndex = 69;
            this.label7.Text = "注：为避免下载不全，建议使用本条件进行下载订单";

            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(143, 147);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(199, 14);
            this.label8.TabIndex = 70;
            this.label8.Text = "注：仅下载选择时间段内成团的订单";

            this.chkProSort.AutoSize = true;
            this.chkProSort.Checked = true;
            this.chkProSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProSort.Location = new System.Drawing.Point(409, 371);
            this.chkProSort.Name = "chkProSort";
            this.chkProSort.Size = new System.Drawing.Size(170, 18);
            this.chkProSort.TabIndex = 71;
            this.chkProSort.Text = "销售属性（颜色尺码）排序";
            this.chkProSort.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 537);
            this.Controls.Add(this.chkProSort);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.rdDownAllWaitSendOrder);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.chkIsCoverProperty);
            this.Controls.Add(this.btnDownFailOrder);
            this.Controls.Add(this.comLatestUpdateTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rdDownloadbyLatestUpdateTime);
            this.Controls.Add(this.txtOrderCodes);
            this.Controls.Add(this.plSetTmp);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rdDownloadbyCondition);
            this.Controls.Add(this.rdDownloadByOrderCodes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnCreateNewShop);
            this.Controls.Add(this.cmbShop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadOfOrderDetailView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载订单";
            this.Load += new System.EventHandler(this.DownloadOfOrderDetailView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadOfOrderDetailView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container that Dispose releases when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnCreateNewShop;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdDownloadbyCondition;
        private System.Windows.Forms.RadioButton rdDownloadByOrderCodes;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnStart;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel plSetTmp;
        private DevExpress.XtraEditors.MemoEdit txtOrderCodes;
        private DevExpress.XtraEditors.SimpleButton btnDownFailOrder;
        private System.Windows.Forms.CheckBox chkIsCoverProperty;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdDownloadbyLatestUpdateTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker comLatestUpdateTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rdDownAllWaitSendOrder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkProSort;
    }
}
