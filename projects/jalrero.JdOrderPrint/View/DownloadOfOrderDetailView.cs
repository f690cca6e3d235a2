/*
 * A download dialog for orders: the user picks one shop or the entry whose value is 0, then
 * downloads by query condition, by typed order codes, or incrementally from a stored update time.
 * Start validates the form and runs StartDownload on a worker thread, which builds a condition per
 * shop and passes it to the presenter. The public InitialProgressBar, SetCurrentProgress and
 * DownloadFinish report progress. DownloadFinish saves each shop's next start time under the user
 * config key "Download/JdOrderUpdateTime/<shopId>" and re-enables the controls. _currShopId,
 * _currIndex, _lastTime and _totalCount are shared between the worker path and these calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class DownloadOfOrderDetailView : XtraForm
    {
        /// <summary>
        /// Receives the built conditions and the start, stop, check and create-shop requests.
        /// </summary>
        IDownloadOfOrderDetailPresenter _prensernter;
        /// <summary>
        /// Set by InitialView from the control placed in plSetTmp; DisableControls and
        /// EnableControls dereference it, so InitialView must run before a download starts.
        /// </summary>
        OrderConditionView _orderConditionView;
        /// <summary>
        /// Worker running StartDownload; cancel and form closing abort it while IsAlive.
        /// </summary>
        private Thread thread;

        public DownloadOfOrderDetailView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        public IDownloadOfOrderDetailPresenter Prensernter
        {
            get { return _prensernter; }
            set { _prensernter = value; }
        }

        /// <summary>
        /// Order total from the last InitialProgressBar call; SetCurrentProgress and DownloadFinish
        /// compare against it and print it.
        /// </summary>
        private int _totalCount;
        private DateTime _lastTime;//更新时间执行后 这次下载截止时间就为下一次下载开始时间
        private int _shopId = 0;
        private bool _autoCloseWindow;
        private IList<BeanWithImg> _shopListImg;
        /// <summary>
        /// Shop being downloaded; used as the config key for its saved update time and for enabling
        /// the incremental option.
        /// </summary>
        private int _currShopId;
        /// <summary>
        /// Number of shops finished in all-shop mode; reset to 0 by both start buttons.
        /// </summary>
        private int _currIndex = 0;
        private bool _isReload = false;//是否重新下载
        /// <summary>
        /// Combined result of every shop in an all-shop run; the shared time under key "0" is
        /// written only when it is still true.
        /// </summary>
        private bool _allShopsSucceeded = true;

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitialView(IList<BeanWithImg> shopListImg, UserControl OrderConditionView, int shopId)
        {
            this.btnDownFailOrder.Enabled = false; //判断下载失败订单的按钮是否可用，在系统未下载的时候设置为不可用
            #region 初始化下载时间设置控件
            _shopListImg = shopListImg;
            RefreshShop(shopListImg, shopId);

            // The condition control is added only once; an OrderConditionView that is already
            // hosted is left as it is. The cast yields null for any other control type.
            if (!plSetTmp.Controls.Contains(OrderConditionView))
            {
                OrderConditionView.Dock = DockStyle.Fill;
                plSetTmp.Controls.Clear();
                plSetTmp.Controls.Add(OrderConditionView);
                _orderConditionView = OrderConditionView as OrderConditionView;
            }
            #endregion

            #region
            chkIsCoverProperty.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "JD", "IsCoverProperty", "false"));

            // Each checkbox follows its saved string, and any value other than exactly "true"
            // unchecks it. The checkbox above is therefore decided by the isContainSellProperty
            // key, not the AppConfig key.
            if (ToolServer.ConfigData.GetUserConfig("JD", "OrderPrint", "isContainSellProperty", "true") == "true")
            {
                chkIsCoverProperty.Checked = true;
            }
            else
            {
                chkIsCoverProperty.Checked = false;
            }
            if (ToolServer.ConfigData.GetUserConfig("JD", "OrderPrint", "isGetMainPicture", "true") == "true")
            {
                chkGetMainPicture.Checked = true;
            }
            else
            {
                chkGetMainPicture.Checked = false;
            }
            if (ToolServer.ConfigData.GetUserConfig("JD", "FilterYCOrder", "FilterYCOrderValue", "false") == "true")
            {
                chkFilterYCOrder.Checked = true;
            }
            else
            {
                chkFilterYCOrder.Checked = false;
            }
            #endregion
        }

        /// <summary>
        /// 刷新网店列表
        /// </summary>
        public void RefreshShop(IList<BeanWithImg> shopListImg, int shopId)
        {
            _shopListImg = shopListImg;
            // Binding an empty list first clears the previous items, so a null or empty shop list
            // leaves the combo empty.
            cmbShop.DataSource = new List<BeanWithImg>();
            if (shopListImg != null && shopListImg.Count > 0)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;

                // With shopId 0 the second entry is chosen when there are at least two entries.
                // For example, with entries [0, 12, 15] index 1 (shop 12) is selected, and a
                // single-entry list selects index 0.
                if (shopId == 0) //若创建网店时未指定绑定的网店，则选择第一个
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
                    // Selection is matched by the string form of the id.
                    cmbShop.SelectedValue = shopId.ToString(); //自动选择刚刚绑定的店铺
                }
            }
        }

        /// <summary>
        /// 初始化订单编号
        /// </summary>
        public void InitOrderCodes(string orderCodes, bool autoCloseWindow)
        {
            _autoCloseWindow = autoCloseWindow;
            // A null or empty string falls back to condition mode and clears the code box.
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
        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            // The stored maximum becomes the order total that the later progress texts and the
            // success check in DownloadFinish use.
            _totalCount = maxValue;
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(currentValue,
                                               "共" + _totalCount.ToString() + "条订单，" + currentProgressInfo);
        }

        /// <summary>
        /// 订单下载完成
        /// </summary>
        /// <param name="successCount">成功数量</param>
        /// <param name="failCount">失败数量</param>
        public void DownloadFinish(int successCount, int failCount, bool isReload)
        {
            // In incremental mode a fully successful shop saves its end time minus one minute. For
            // example, an end time of 10:30:00 is saved as 10:29:00, so the next incremental run
            // starts one minute before the previous end.
            if ((rdDownloadbyLatestUpdateTime.Checked && successCount == _totalCount))
            {
                ToolServer.ConfigData.SetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(_currShopId), _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (rdDownloadbyCondition.Checked && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(_currShopId), "")) && successCount == _totalCount)
            {
                ToolServer.ConfigData.SetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(_currShopId), _lastTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            // A positive selected value means a single shop was downloaded. Otherwise this call
            // counts one finished shop of an all-shop run.
            if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
            {
                EnableControls(true);
                InitialProgressBar("下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
            }
            else
            {
                // The first shop's result replaces the flag and later shops AND into it. For
                // example, successes true, false, true leave it false.
                _allShopsSucceeded = (_currIndex == 0 || _allShopsSucceeded) && successCount == _totalCount;
                _currIndex = _currIndex + 1;
                // The list holds one entry more than the shops that are downloaded. For example,
                // with Count 4 (the 0 entry plus three shops), the third call makes _currIndex 3
                // and ends the run.
                if (_currIndex == _shopListImg.Count - 1)
                {
                    EnableControls(true);
                    if (_allShopsSucceeded)
                    {
                        ToolServer.ConfigData.SetUserConfig("Download", "JdOrderUpdateTime", "0", _lastTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    InitialProgressBar("所有网店下载完成，您可以继续下载其他店铺的订单，或者点击取消关闭窗体", _totalCount, _totalCount);
                }
                else
                {
                    // Between shops the controls stay disabled and only the progress text moves to
                    // the next shop.
                    EnableControls(false);
                    int shopCount = _shopListImg.Count - 1;
                    InitialProgressBar("共" + shopCount.ToString() + "个网店订单需要下载，第" + _currIndex.ToString() + "个网店下载完成，正在下载第" + (_currIndex + 1) + "个网店的订单", _totalCount, _totalCount);
                }
            }

            // btnStart is enabled only when EnableControls(true) ran above, so the failed-order
            // button stays off while an all-shop run is still in progress.
            if (isReload && btnStart.Enabled)
            {
                btnDownFailOrder.Enabled = true;
            }
            else
            {
                btnDownFailOrder.Enabled = false;
            }

            // The reported count can exceed the expected total. In that case every download is
            // shown as a success with zero failures instead of a negative failure count.
            if (successCount > _totalCount)
            {
                this.renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + successCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，0条失败");
            }
            else
            {
                this.renrafenProgressBar.SetCurrentProgress(_totalCount, "总共下载" + _totalCount.ToString() + "条，其中：" + successCount.ToString() + "条成功，" + (_totalCount - successCount).ToString() + "条失败");
            }

            //自动关闭窗体
            if (_autoCloseWindow && failCount <= 0)
            {
                Invoke(new MethodInvoker(Close));
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Checkbox choices are saved as lowercase "true"/"false" before validation, matching
            // the exact comparisons in InitialView.
            ToolServer.ConfigData.SetUserConfig("JD", "OrderPrint", "isContainSellProperty", chkIsCoverProperty.Checked.ToString().ToLower());
            ToolServer.ConfigData.SetUserConfig("JD", "OrderPrint", "isGetMainPicture", chkGetMainPicture.Checked.ToString().ToLower());
            ToolServer.ConfigData.SetUserConfig("JD", "FilterYCOrder", "FilterYCOrderValue", chkFilterYCOrder.Checked.ToString().ToLower());
            //检查设置
            if (Check())
            {
                // Resetting the counter lets DownloadFinish treat the next call as the first shop
                // and recompute the success flag.
                _currIndex = 0;

                DisableControls();
                renrafenProgressBar.Visible = true;
                InitialProgressBar("正在初始化...", 100, 0);
                // The download runs off the UI thread so the form stays responsive. Download still
                // reads control values from this thread.
                thread = new Thread(StartDownload);
                thread.Start();
            }
        }

        private void StartDownload()
        {
            try
            {
                // A positive selected value downloads that shop only. Otherwise every entry except
                // the value 0 entry is downloaded in list order, one after another on this thread.
                if (DataConvert.ToInt(cmbShop.SelectedValue) > 0)
                {
                    _currShopId = DataConvert.ToInt(cmbShop.SelectedValue);
                    Download(DataConvert.ToInt(cmbShop.SelectedValue));
                }
                else if (_shopListImg != null && _shopListImg.Count > 0)
                {
                    foreach (BeanWithImg item in _shopListImg)
                    {
                        //若果有全部选项，则去除全部选项
                        if (DataConvert.ToInt(item.Value) != 0)
                        {
                            _currShopId = DataConvert.ToInt(item.Value);
                            Download(DataConvert.ToInt(item.Value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch
                {
                }
                // Aborts from cancel or close, and errors after the form is gone, only get logged.
                // Other errors restore the controls and show the message on the UI thread.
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
            //获取查询条件
            OrderConditionEntity condition = _prensernter.GetConditionValue(shopId);
            // By default the next start time is the condition's own end time; incremental mode
            // below replaces it.
            _lastTime = condition.EndTime;
            condition.ShopId = shopId;
            condition.IsContainProperty = chkIsCoverProperty.Checked;
            condition.IsGetMainPicture = chkGetMainPicture.Checked;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JD", "IsCoverProperty", DataConvert.ToString(chkIsCoverProperty.Checked));
            // Order-code mode takes precedence. Condition mode passes the presenter's condition on
            // with only the shop id and the two options set.
            if (rdDownloadByOrderCodes.Checked)
            {
                condition.OrderCodes = txtOrderCodes.Text.Trim();
                condition.IsSearchByCode = true;
            }
            else if (rdDownloadbyLatestUpdateTime.Checked)
            {
                // Incremental mode queries updates from the picker time to the current platform
                // time, and that platform time becomes the value saved later.
                string latestUpdateTime = comLatestUpdateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(latestUpdateTime))
                {
                    condition.CreateOrUpdate = "Update";
                    // Formatting and parsing again drops the sub-second part. For example,
                    // 10:05:30.750 becomes 10:05:30.
                    string dateStart = DataConvert.ToDateTime(latestUpdateTime).ToString("yyyy-MM-dd HH:mm:ss");
                    condition.StartTime = DataConvert.ToDateTime(dateStart);
                    condition.EndTime = ToolServer.Taobao.TaobaoTime;
                    _lastTime = ToolServer.Taobao.TaobaoTime;
                }
            }
            _prensernter.DownLoadOfOrderDetail(condition);
        }

        /// <summary>
        /// 检查设置
        /// </summary>
        private bool Check()
        {
            // The local checks run in order and stop at the first failure with a message; the
            // presenter's own check runs only when they all pass.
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

            // Fewer than two entries fails. Combined with the 0-entry convention, this requires at
            // least one real shop.
            if (_shopListImg == null || _shopListImg.Count <= 1)
            {
                XtraMessageBox.Show("请先配置网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return _prensernter.Check();
        }

        //禁用:下载中,防止误操作
        private void DisableControls()
        {
            // Locks every input that feeds Download so the selection and mode cannot change while
            // the worker reads them.
            cmbShop.Enabled = false;
            btnCreateNewShop.Enabled = false;
            btnStart.Enabled = false;
            rdDownloadByOrderCodes.Enabled = false;
            rdDownloadbyCondition.Enabled = false;
            _orderConditionView.DisableOrEnableControls(false);
            txtOrderCodes.Enabled = false;
            rdDownloadbyLatestUpdateTime.Enabled = false;
        }

        //启用:下载完毕后
        private void EnableControls(bool enbled)
        {
            // The incremental option depends only on whether the current shop has a saved time,
            // whatever the argument is; in all-shop mode that is the last shop downloaded.
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(_currShopId), "")))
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
            // The condition panel and the code box are toggled by the chosen mode, not by the
            // argument, so one of them is always editable afterwards.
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a download runs, the user must confirm. Declining returns and leaves both the
            // form and the worker untouched.
            if (thread != null && thread.IsAlive)
            {
                if (XtraMessageBox.Show("您确定要取消下载吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // The presenter is stopped before the worker thread is aborted.
                    _prensernter.Stop();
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

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            _prensernter.CreateNewShop();
        }

        /// <summary>
        /// All three mode radios share this handler, and it fires for both the radio that unchecks
        /// and the one that checks.
        /// </summary>
        private void rdDownloadByOrderCodes_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing is toggled until InitialView has attached the condition control.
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
            else
            {
                comLatestUpdateTime.Enabled = true;
                _orderConditionView.DisableOrEnableControls(false);
                txtOrderCodes.Enabled = false;
            }
            // Changing mode discards any pending failed-order reload: the flag, the saved failed
            // codes and the retry button are all cleared.
            _isReload = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDFailCode", "JDCode", "");
            btnDownFailOrder.Enabled = false;
        }

        private void DownloadOfOrderDetailView_Load(object sender, EventArgs e)
        {
            // A saved time for the selected shop preselects incremental mode with that time;
            // without one, the incremental option is disabled and the picker shows now.
            string latestUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(latestUpdateTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(latestUpdateTime);
                rdDownloadbyLatestUpdateTime.Checked = true;
                rdDownloadbyLatestUpdateTime.Enabled = true;
            }
            else
            {
                rdDownloadbyLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Enabled = false;
                comLatestUpdateTime.Value = DateTime.Now;
            }
            renrafenProgressBar.Initial("订单下载", 100, 0);
            // Codes preset through InitOrderCodes start the download as soon as the form loads,
            // using the same validation as the button.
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

        private void DownloadOfOrderDetailView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing mid-download stops the presenter and aborts the worker, the same as a
            // confirmed cancel.
            if (thread != null && thread.IsAlive)
            {
                _prensernter.Stop();
                thread.Abort();
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection resets and hides the progress bar, then reloads the shop's saved
            // time. Without a saved time the mode falls back to condition download.
            _shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            this.renrafenProgressBar.Initial("正在下载订单", 100, 0);
            renrafenProgressBar.Visible = false;
            string latestUpdateTime = ToolServer.ConfigData.GetUserConfig("Download", "JdOrderUpdateTime", DataConvert.ToString(cmbShop.SelectedValue), "");
            if (!string.IsNullOrEmpty(latestUpdateTime))
            {
                comLatestUpdateTime.Enabled = true;
                comLatestUpdateTime.Value = DataConvert.ToDateTime(latestUpdateTime);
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
            // The value 0 entry hides order-code download and its hint, since codes belong to a
            // single shop.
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
        /// Restarts the worker like btnStart but skips Check and does not resave the checkbox
        /// settings.
        /// </summary>
        private void btnDownFailOrder_Click(object sender, EventArgs e)
        {
            _currIndex = 0;

            DisableControls();
            renrafenProgressBar.Visible = true;
            InitialProgressBar("正在初始化...", 100, 0);
            thread = new Thread(StartDownload);
            thread.Start();
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private SimpleButton btnCreateNewShop;
        private RenrafenComboBoxWithImg cmbShop;
        private LabelControl labelControl2;
        private Label label3;
        private RadioButton rdDownloadbyCondition;
        private RadioButton rdDownloadByOrderCodes;
        private SimpleButton btnCancel;
        private SimpleButton btnStart;
        private RenrafenProgressBar renrafenProgressBar;
        private LabelControl labelControl1;
        private Panel plSetTmp;
        private MemoEdit txtOrderCodes;
        private RadioButton rdDownloadbyLatestUpdateTime;
        private Label label1;
        private DateTimePicker comLatestUpdateTime;
        private SimpleButton btnDownFailOrder;
        private LabelControl labelControl3;
        private CheckBox chkIsCoverProperty;
        private CheckBox chkGetMainPicture;
        private CheckBox chkFilterYCOrder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three radios are wired to one shared handler. The checkboxes start checked here, but
        /// InitialView overwrites them from user config.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCreateNewShop = new SimpleButton();
            this.cmbShop = new RenrafenComboBoxWithImg();
            this.labelControl2 = new LabelControl();
            this.label3 = new Label();
            this.rdDownloadbyCondition = new RadioButton();
            this.rdDownloadByOrderCodes = new RadioButton();
            this.btnCancel = new SimpleButton();
            this.btnStart = new SimpleButton();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.labelControl1 = new LabelControl();
            this.plSetTmp = new Panel();
            this.txtOrderCodes = new MemoEdit();
            this.rdDownloadbyLatestUpdateTime = new RadioButton();
            this.label1 = new Label();
            this.comLatestUpdateTime = new DateTimePicker();
            this.btnDownFailOrder = new SimpleButton();
            this.labelControl3 = new LabelControl();
            this.chkIsCoverProperty = new CheckBox();
            this.chkGetMainPicture = new CheckBox();
            this.chkFilterYCOrder = new CheckBox();
            ((ISupportInitialize)(this.txtOrderCodes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCreateNewShop
            // 
            this.btnCreateNewShop.Location = new Point(453, 11);
            this.btnCreateNewShop.Name = "btnCreateNewShop";
            this.btnCreateNewShop.Size = new Size(75, 23);
            this.btnCreateNewShop.TabIndex = 38;
            this.btnCreateNewShop.Text = "新建网店";
            this.btnCreateNewShop.Click += new EventHandler(this.btnCreateNewShop_Click);
            // 
            // cmbShop
            // 
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new Point(150, 12);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new Size(287, 22);
            this.cmbShop.TabIndex = 37;
            this.cmbShop.ValueMember = "Value";
            this.cmbShop.SelectedIndexChanged += new EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(19, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(120, 14);
            this.labelControl2.TabIndex = 39;
            this.labelControl2.Text = "请选择下载订单的网店";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = Color.DarkViolet;
            this.label3.Location = new Point(554, 17);
            this.label3.Name = "label3";
            this.label3.Size = new Size(137, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "没有网店时，请新建网店";
            // 
            // rdDownloadbyCondition
            // 
            this.rdDownloadbyCondition.AutoSize = true;
            this.rdDownloadbyCondition.Checked = true;
            this.rdDownloadbyCondition.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyCondition.ImageAlign = ContentAlignment.MiddleRight;
            this.rdDownloadbyCondition.Location = new Point(19, 101);
            this.rdDownloadbyCondition.Name = "rdDownloadbyCondition";
            this.rdDownloadbyCondition.Size = new Size(95, 16);
            this.rdDownloadbyCondition.TabIndex = 42;
            this.rdDownloadbyCondition.TabStop = true;
            this.rdDownloadbyCondition.Text = "根据条件下载";
            this.rdDownloadbyCondition.UseVisualStyleBackColor = true;
            this.rdDownloadbyCondition.CheckedChanged += new EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // rdDownloadByOrderCodes
            // 
            this.rdDownloadByOrderCodes.AutoSize = true;
            this.rdDownloadByOrderCodes.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadByOrderCodes.ForeColor = Color.Black;
            this.rdDownloadByOrderCodes.Location = new Point(19, 205);
            this.rdDownloadByOrderCodes.Name = "rdDownloadByOrderCodes";
            this.rdDownloadByOrderCodes.Size = new Size(107, 16);
            this.rdDownloadByOrderCodes.TabIndex = 41;
            this.rdDownloadByOrderCodes.Text = "按订单编号下载";
            this.rdDownloadByOrderCodes.UseVisualStyleBackColor = true;
            this.rdDownloadByOrderCodes.CheckedChanged += new EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new Point(608, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(87, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnStart.Location = new Point(494, 470);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(87, 23);
            this.btnStart.TabIndex = 43;
            this.btnStart.Text = "开始下载";
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Location = new Point(19, 394);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new Size(689, 70);
            this.renrafenProgressBar.TabIndex = 44;
            this.renrafenProgressBar.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new Point(37, 232);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(562, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "请在以下输入框中,输入订单编号.多个订单编号以分号(; 或 ,)分隔,如：123456;234567或123456,234567";
            // 
            // plSetTmp
            // 
            this.plSetTmp.Location = new Point(37, 123);
            this.plSetTmp.Name = "plSetTmp";
            this.plSetTmp.Size = new Size(654, 73);
            this.plSetTmp.TabIndex = 47;
            // 
            // txtOrderCodes
            // 
            this.txtOrderCodes.Enabled = false;
            this.txtOrderCodes.Location = new Point(37, 253);
            this.txtOrderCodes.Name = "txtOrderCodes";
            this.txtOrderCodes.Properties.ScrollBars = ScrollBars.None;
            this.txtOrderCodes.Size = new Size(654, 100);
            this.txtOrderCodes.TabIndex = 48;
            // 
            // rdDownloadbyLatestUpdateTime
            // 
            this.rdDownloadbyLatestUpdateTime.AutoSize = true;
            this.rdDownloadbyLatestUpdateTime.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyLatestUpdateTime.ForeColor = Color.Black;
            this.rdDownloadbyLatestUpdateTime.Location = new Point(19, 47);
            this.rdDownloadbyLatestUpdateTime.Name = "rdDownloadbyLatestUpdateTime";
            this.rdDownloadbyLatestUpdateTime.Size = new Size(167, 16);
            this.rdDownloadbyLatestUpdateTime.TabIndex = 49;
            this.rdDownloadbyLatestUpdateTime.Text = "仅增量下载最近更新的订单";
            this.rdDownloadbyLatestUpdateTime.UseVisualStyleBackColor = true;
            this.rdDownloadbyLatestUpdateTime.CheckedChanged += new EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(51, 73);
            this.label1.Name = "label1";
            this.label1.Size = new Size(103, 14);
            this.label1.TabIndex = 51;
            this.label1.Text = "订单最近更新时间";
            // 
            // comLatestUpdateTime
            // 
            this.comLatestUpdateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comLatestUpdateTime.Format = DateTimePickerFormat.Custom;
            this.comLatestUpdateTime.Location = new Point(167, 70);
            this.comLatestUpdateTime.Name = "comLatestUpdateTime";
            this.comLatestUpdateTime.Size = new Size(172, 21);
            this.comLatestUpdateTime.TabIndex = 55;
            // 
            // btnDownFailOrder
            // 
            this.btnDownFailOrder.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDownFailOrder.Location = new Point(332, 470);
            this.btnDownFailOrder.Name = "btnDownFailOrder";
            this.btnDownFailOrder.Size = new Size(133, 23);
            this.btnDownFailOrder.TabIndex = 56;
            this.btnDownFailOrder.Text = "下载失败订单";
            this.btnDownFailOrder.Click += new EventHandler(this.btnDownFailOrder_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = Color.DarkViolet;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new Point(200, 47);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(358, 14);
            this.labelControl3.TabIndex = 58;
            this.labelControl3.Text = "下载“最近更新时间到当前时间”内，订单状态发生变化或新增的订单";
            // 
            // chkIsCoverProperty
            // 
            this.chkIsCoverProperty.AutoSize = true;
            this.chkIsCoverProperty.Checked = true;
            this.chkIsCoverProperty.CheckState = CheckState.Checked;
            this.chkIsCoverProperty.Location = new Point(37, 359);
            this.chkIsCoverProperty.Name = "chkIsCoverProperty";
            this.chkIsCoverProperty.Size = new Size(194, 18);
            this.chkIsCoverProperty.TabIndex = 59;
            this.chkIsCoverProperty.Text = "下载时，商品名称包含商品属性";
            this.chkIsCoverProperty.UseVisualStyleBackColor = true;
            // 
            // chkGetMainPicture
            // 
            this.chkGetMainPicture.AutoSize = true;
            this.chkGetMainPicture.Checked = true;
            this.chkGetMainPicture.CheckState = CheckState.Checked;
            this.chkGetMainPicture.Location = new Point(243, 359);
            this.chkGetMainPicture.Name = "chkGetMainPicture";
            this.chkGetMainPicture.Size = new Size(182, 18);
            this.chkGetMainPicture.TabIndex = 60;
            this.chkGetMainPicture.Text = "下载时，商品图片只获取主图";
            this.chkGetMainPicture.UseVisualStyleBackColor = true;
            // 
            // chkFilterYCOrder
            // 
            this.chkFilterYCOrder.AutoSize = true;
            this.chkFilterYCOrder.Checked = true;
            this.chkFilterYCOrder.CheckState = CheckState.Checked;
            this.chkFilterYCOrder.Location = new Point(442, 359);
            this.chkFilterYCOrder.Name = "chkFilterYCOrder";
            this.chkFilterYCOrder.Size = new Size(146, 18);
            this.chkFilterYCOrder.TabIndex = 61;
            this.chkFilterYCOrder.Text = "下载时，过滤云仓订单";
            this.chkFilterYCOrder.UseVisualStyleBackColor = true;
            // 
            // DownloadOfOrderDetailView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(720, 505);
            this.Controls.Add(this.chkFilterYCOrder);
            this.Controls.Add(this.chkGetMainPicture);
            this.Controls.Add(this.chkIsCoverProperty);
            this.Controls.Add(this.labelControl3);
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
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadOfOrderDetailView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "下载订单";
            this.Load += new EventHandler(this.DownloadOfOrderDetailView_Load);
            this.FormClosing += new FormClosingEventHandler(this.DownloadOfOrderDetailView_FormClosing);
            ((ISupportInitialize)(this.txtOrderCodes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
