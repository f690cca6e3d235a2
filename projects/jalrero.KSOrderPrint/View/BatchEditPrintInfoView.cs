/*
 * Shows a dialog that lists a batch of orders with their shop, printer, template, waybill number
 * and print state, and lets the user preview or confirm print settings through an
 * IBatchEditPrintInfoPresenter. The caller assigns Presenter and then calls BindView with the
 * orders and a map from order Id to product text. BindView fills the grid and refreshes the
 * merge/split checkbox label. Preview and OK both call Presenter.Check and choose a path by
 * searching the returned text for substrings. The electronic-waybill paths hand the orders to
 * LogisticsPrintedViewDzmd or LogisticsPrintedDzmd, and the other path builds logistic numbers
 * through GetOrder. The merge choice is read from, and written back to, user config under
 * AppConfig/HasCheckMerge/HasCheck.
 */
namespace jalrero.KSOrderPrint.View
{
    using DevExpress.XtraEditors;
    using jalrero.KSOrderPrint.Common;
    using Jalrero.OrderCommon.Common;
    using jalrero.KSOrderPrint.DbEntity;
    using jalrero.KSOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Tool;
    using Renrafen.ToolBox.DbEntity;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BatchEditPrintInfoView : XtraForm
    {
        /// <summary>
        /// Orders that every print call acts on. Besides the caller's BindView, it is reassigned
        /// whenever Preview rebinds the grid, including with the flattened list from GetOrder.
        /// </summary>
        private IList<Bill_order> _billOrdersList;
        /// <summary>
        /// Product text keyed by order Id. It is kept so that Preview can rebind the grid after
        /// printing, and every bound order Id must be a key or the indexer in BindView throws.
        /// </summary>
        private Dictionary<int, string> _dicInfo;
        private IContainer components;
        private DataGridView dgvPrintInfo;
        private GroupBox groupBox1;
        private Label label1;
        private CheckBox chkMergePrint;
        private Label label3;
        private SimpleButton btnPreview;
        private SimpleButton btnOK;
        private SimpleButton btnCancle;
        /// <summary>
        /// Public child control placed inside groupBox1. The form itself never reads it.
        /// </summary>
        public ShipTmpAndLogisticNoView ViewShip;
        private Label lblShowInfo;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewImageColumn Sys;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn logisticsPrinter;
        private DataGridViewTextBoxColumn logisticsPrintTmpName;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        /// <summary>
        /// Public field that the ChooseSalerView1 property also exposes, typed as XtraUserControl.
        /// </summary>
        public ChooseSalerView chooseSalerView1;

        public BatchEditPrintInfoView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.InitializeComponent();
        }

        /// <summary>
        /// The form dereferences this with no null check in Load, BindView, the checkbox handler
        /// and the button handlers. It must therefore be assigned before the form is shown or
        /// bound.
        /// </summary>
        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public XtraUserControl ChooseSalerView1
        {
            get
            {
                return this.chooseSalerView1;
            }
        }

        /// <summary>
        /// Clears the grid and stores both arguments even when they are null or empty. When
        /// billOrdersList has items but dicInfo is null or empty, it returns with the grid left
        /// empty and the checkbox label unchanged.
        /// </summary>
        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> dicInfo)
        {
            this.dgvPrintInfo.Rows.Clear();
            this._billOrdersList = billOrdersList;
            this._dicInfo = dicInfo;
            if ((billOrdersList != null) && (billOrdersList.Count > 0))
            {
                if ((dicInfo == null) || (dicInfo.Count <= 0))
                {
                    return;
                }
                foreach (Bill_order order in billOrdersList)
                {
                    int index = this.dgvPrintInfo.Rows.Add();
                    DataGridViewRow row = this.dgvPrintInfo.Rows[index];
                    row.Cells["Id"].Value = order.Id;
                    row.Cells["sort"].Value = "";
                    // A shop lookup runs for each order; the returned shop's Sysid selects the
                    // platform image and its Name fills the shop cell.
                    Sys_shop sysShop = this.Presenter.GetSysShop(order.Shopid);
                    row.Cells["Sys"].Value = this.Presenter.GetSysImg(sysShop.Sysid);
                    row.Cells["shop"].Value = sysShop.Name;
                    row.Cells["orderCode"].Value = order.Ordercode;
                    row.Cells["productName"].Value = dicInfo[order.Id];
                    row.Cells["buyerNick"].Value = order.Buyernick;
                    row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    row.Cells["logisticsPrintTmpName"].Value = order.Logisticsprinttmpname;
                    row.Cells["logisticsNo"].Value = order.Logisticsno;
                    // An Islogisticsprinted of 0 shows the not-printed text, and any other value
                    // shows the printed text.
                    row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0L) ? "未打印" : "已打印";
                }
                // Rows were given an empty sort value above, and this call then numbers the
                // visible ones.
                this.SortGridRowHeaderIndex(this.dgvPrintInfo);
                // Calling the handler directly recounts the orders for the checkbox label. It also
                // saves the current merge state to user config as a side effect.
                this.chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Numbers only visible rows, starting at 1, and leaves hidden rows untouched. For rows
        /// that are visible, hidden, visible, the sort cells become "1", unchanged, "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int num = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = num.ToString();
                        num++;
                    }
                }
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.Preview();
        }

        /// <summary>
        /// Confirms the settings. When Check's text contains 电子面单, printing goes to the presenter
        /// with a preview flag of false. Otherwise logistic numbers are generated and the bills are
        /// saved. The form closes with OK on every path except the missing-sender message and an
        /// empty GetOrder result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string str = this.Presenter.Check();
            if (str.IndexOf("电子面单") >= 0)
            {
                if (str.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    // The company is taken from the first matching account phrase, in the order
                    // tested. If none of the four phrases matches, an empty string is passed.
                    string companyNo = string.Empty;
                    if (str.IndexOf("网点账号") >= 0)
                    {
                        if (str.IndexOf("圆通网点账号") >= 0)
                        {
                            companyNo = "圆通";
                        }
                        else if (str.IndexOf("中通网点账号") >= 0)
                        {
                            companyNo = "中通";
                        }
                        else if (str.IndexOf("申通网点账号") >= 0)
                        {
                            companyNo = "申通";
                        }
                        else if (str.IndexOf("韵达网点账号") >= 0)
                        {
                            companyNo = "韵达";
                        }
                        // Differs from the matching call in Preview only in its fifth argument,
                        // which is false here and true there.
                        this.Presenter.LogisticsPrintedViewDzmd(companyNo, this._billOrdersList, this.chkMergePrint.Checked, false, false, false);
                    }
                    else
                    {
                        bool isSFOnline = false;
                        if (str.IndexOf("顺丰") >= 0)
                        {
                            isSFOnline = true;
                        }

                        bool isCaiNiaoModel = false;
                        if (str.IndexOf("CaiNiaoPrint") >= 0)
                        {
                            isCaiNiaoModel = true;
                        }

                        // The CaiNiaoPrint path first checks that a print component is available.
                        // UseYunCaiNiao defaults to "true" when unset, which selects the
                        // running-process check over the COM registry check.
                        if (isCaiNiaoModel)//菜鸟组件
                        {
                            //云打印组件使用
                            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                            {
                                if (!Presenter.CheckIsExit())
                                {
                                    if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用"
                                        , "提示"
                                        , MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    {
                                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                    }
                                }
                                else
                                {
                                    this.Presenter.LogisticsPrintedDzmd(this._billOrdersList, this.chkMergePrint.Checked, isSFOnline, isCaiNiaoModel, false, false, false, SysHelper.CurrSysId);
                                }
                            }
                            else
                            {
                                if (!ComRegisterState.GetComRegisterState(@"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32"))
                                {
                                    if (XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？"
                                       , "提示"
                                       , MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    {
                                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                                    }
                                }
                                else
                                {
                                    this.Presenter.LogisticsPrintedDzmd(this._billOrdersList, this.chkMergePrint.Checked, isSFOnline, isCaiNiaoModel, false, false, false, SysHelper.CurrSysId);
                                }
                            }
                        }
                        else
                        {
                            this.Presenter.LogisticsPrintedDzmd(this._billOrdersList, this.chkMergePrint.Checked, isSFOnline, isCaiNiaoModel, false, false, false, SysHelper.CurrSysId);
                        }
                    }
                }
            }
            else
            {
                // The flattened list only gates the save; OnUpdateBill below receives the whole
                // _billOrdersList.
                IList<Bill_order> mergePrintOrders = this.GetOrder();
                if (mergePrintOrders == null || mergePrintOrders.Count < 1)
                    return;

                Presenter.OnUpdateBill(_billOrdersList);
                Presenter.SavePrintSet();
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Mirrors btnOK_Click but passes true as the fifth argument to the print calls and keeps
        /// the form open. Afterwards it rebinds the grid so that the updated printer, template and
        /// waybill values show.
        /// </summary>
        private void Preview()
        {
            string str = this.Presenter.Check();
            if (str.IndexOf("电子面单") >= 0)
            {
                if (str.IndexOf("请选择发货人") >= 0)
                {
                    MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    string companyNo = string.Empty;
                    if (str.IndexOf("网点账号") >= 0)
                    {
                        if (str.IndexOf("圆通网点账号") >= 0)
                        {
                            companyNo = "圆通";
                        }
                        else if (str.IndexOf("中通网点账号") >= 0)
                        {
                            companyNo = "中通";
                        }
                        else if (str.IndexOf("申通网点账号") >= 0)
                        {
                            companyNo = "申通";
                        }
                        else if (str.IndexOf("韵达网点账号") >= 0)
                        {
                            companyNo = "韵达";
                        }
                        this.Presenter.LogisticsPrintedViewDzmd(companyNo, this._billOrdersList, this.chkMergePrint.Checked, false, true, false);
                    }
                    else
                    {
                        bool isSFOnline = false;
                        if (str.IndexOf("顺丰") >= 0)
                        {
                            isSFOnline = true;
                        }

                        bool isCaiNiaoModel = false;
                        if (str.IndexOf("CaiNiaoPrint") >= 0)
                        {
                            isCaiNiaoModel = true;
                        }

                        if (isCaiNiaoModel)//菜鸟组件
                        {
                            //云打印组件使用
                            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                            {
                                if (!Presenter.CheckIsExit())
                                {
                                    if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用"
                                        , "提示"
                                        , MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    {
                                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                    }
                                }
                                else
                                {
                                    this.Presenter.LogisticsPrintedDzmd(this._billOrdersList, this.chkMergePrint.Checked, isSFOnline, isCaiNiaoModel, true, 
                                        false, false, SysHelper.CurrSysId);
                                }
                            }
                            else
                            {
                                if (!ComRegisterState.GetComRegisterState(@"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32"))
                                {
                                    if (XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？"
                                       , "提示"
                                       , MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    {
                                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                                    }
                                }
                                else
                                {
                                    this.Presenter.LogisticsPrintedDzmd(this._billOrdersList, this.chkMergePrint.Checked, isSFOnline, isCaiNiaoModel, true,
                                        false, false, SysHelper.CurrSysId);
                                }
                            }
                        }
                        else
                        {
                            this.Presenter.LogisticsPrintedDzmd(this._billOrdersList, this.chkMergePrint.Checked, isSFOnline, isCaiNiaoModel, true,
                                false, false, SysHelper.CurrSysId);
                        }
                    }

                    // Runs after every electronic-waybill path except the missing-sender return,
                    // including those where the component prompt was shown and nothing was
                    // printed.
                    BindView(_billOrdersList, _dicInfo);
                }
            }
            else
            {
                IList<Bill_order> mergePrintOrders = this.GetOrder();
                if (mergePrintOrders == null || mergePrintOrders.Count < 1)
                {
                    return;
                }

                // BindView stores its argument, so after this preview _billOrdersList holds the
                // orders returned by AutoCreateLogisticNo. A later OK or preview then acts on that
                // list.
                this.BindView(mergePrintOrders, _dicInfo);
            }
        }

        /// <summary>
        /// Returns null after showing a message when there are no orders or when Check reports any
        /// non-empty text. It also returns null when AutoCreateLogisticNo sets errMsg or yields no
        /// groups. Otherwise it flattens the groups in key enumeration order, so
        /// {"a":[o1,o2],"b":[o3]} gives [o1,o2,o3].
        /// </summary>
        private IList<Bill_order> GetOrder()
        {
            if (this._billOrdersList.Count <= 0)
            {
                XtraMessageBox.Show("无修改数据", "操作提示");
                return null;
            }

            // This runs again even though the caller already called Check. Here any non-empty text
            // blocks, not only the texts the caller tested.
            string errMsg = Presenter.Check();
            if (!string.IsNullOrEmpty(errMsg))
            {
                XtraMessageBox.Show(errMsg, "操作提示");
                return null;
            }

            errMsg = "";
            var ordersDic = Presenter.AutoCreateLogisticNo(_billOrdersList, chkMergePrint.Checked, ref errMsg);

            if (!string.IsNullOrEmpty(errMsg))
            {
                XtraMessageBox.Show(errMsg, "操作提示");
                return null;
            }

            if (ordersDic == null || ordersDic.Count < 1)
                return null;//以上情况均属于异常情况

            IList<Bill_order> mergerOrders = new List<Bill_order>();

            foreach (string id in ordersDic.Keys)
            {
                foreach (var item in ordersDic[id])
                {
                    mergerOrders.Add(item);
                }
            }
            return mergerOrders;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The designer starts the checkbox checked, so a stored value of 1 changes nothing and
        /// raises no CheckedChanged. Any other stored value unchecks it, which fires the handler
        /// and saves "0".
        /// </summary>
        private void BatchEditPrintInfoView_Load(object sender, EventArgs e)
        {
            //检查用户是否默认勾选合并
            if (DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1)
            {
                this.chkMergePrint.Checked = true;
            }
            else
            {
                this.chkMergePrint.Checked = false;
            }
        }

        /// <summary>
        /// The count comes from the presenter for the current orders and merge mode, so it can
        /// differ between the merged and split captions. Every change is persisted at once,
        /// including the calls made from BindView.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            //显示订单数
            int totalCount = Presenter.GetTotalPrintCount(this._billOrdersList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + totalCount + "单)";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + totalCount + "单)";
            }

            //checkedChange,保存用户的选择
            if (this.chkMergePrint.Checked)
            {
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "1");
            }
            else
            {
                Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0");
            }
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
        }

        /// <summary>
        /// Yes means the caller should change all orders, and No means only the unprinted ones, as
        /// the message text states.
        /// </summary>
        public DialogResult ShowChoose()
        {
            return XtraMessageBox.Show("当前修改的订单中，存在已打印订单，修改打印信息后，将改变原来的快递公司、运单号等信息。\n您确定要修改全部吗？选择[是]修改全部订单，选择[否]仅修改未打印订单", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }



        /// <summary>
        /// Sets the label only for a positive count, so zero or a negative count leaves the
        /// existing text in place.
        /// </summary>
        public void Show(int count)
        {
            if (count > 0)
            {
                lblShowInfo.Text = "只有待付款、待发货的订单才能修改订单打印信息。有 " + count + " 条订单不符合条件将不予显示";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here are the keys BindView uses for its cells, so renaming a
        /// column breaks binding. The Id column is hidden, and the grid is read-only with single
        /// full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvPrintInfo = new System.Windows.Forms.DataGridView();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsPrinter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsPrintTmpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ViewShip = new jalrero.KSOrderPrint.View.ShipTmpAndLogisticNoView();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.lblShowInfo = new System.Windows.Forms.Label();
            this.chooseSalerView1 = new jalrero.KSOrderPrint.View.ChooseSalerView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.AllowUserToResizeRows = false;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.productName,
            this.buyerNick,
            this.logisticsPrinter,
            this.logisticsPrintTmpName,
            this.logisticsNo,
            this.isLogisticsPrinted});
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 30);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(914, 189);
            this.dgvPrintInfo.TabIndex = 0;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 56;
            // 
            // Id
            // 
            this.Id.HeaderText = "订单表Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Sys.Width = 37;
            // 
            // shop
            // 
            this.shop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 37;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 80;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.buyerNick.Width = 80;
            // 
            // logisticsPrinter
            // 
            this.logisticsPrinter.HeaderText = "打印机";
            this.logisticsPrinter.Name = "logisticsPrinter";
            this.logisticsPrinter.ReadOnly = true;
            this.logisticsPrinter.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.logisticsPrinter.Width = 80;
            // 
            // logisticsPrintTmpName
            // 
            this.logisticsPrintTmpName.HeaderText = "快递模板";
            this.logisticsPrintTmpName.Name = "logisticsPrintTmpName";
            this.logisticsPrintTmpName.ReadOnly = true;
            this.logisticsPrintTmpName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.logisticsPrintTmpName.Width = 80;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.logisticsNo.Width = 80;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "订单打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.isLogisticsPrinted.Width = 104;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chooseSalerView1);
            this.groupBox1.Controls.Add(this.ViewShip);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Location = new System.Drawing.Point(10, 236);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(914, 306);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // ViewShip
            // 
            this.ViewShip.CurrentShipTemplate = null;
            this.ViewShip.Location = new System.Drawing.Point(2, 86);
            this.ViewShip.Name = "ViewShip";
            this.ViewShip.Size = new System.Drawing.Size(906, 183);
            this.ViewShip.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(248, 273);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(555, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "当卖家昵称、收货人、收货人地址、运单号完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(88, 271);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(156, 18);
            this.chkMergePrint.TabIndex = 8;
            this.chkMergePrint.Text = "合并打印(合并后共一单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 231);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "设置";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(614, 563);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(91, 28);
            this.btnPreview.TabIndex = 4;
            this.btnPreview.Text = "预览结果";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(723, 563);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(91, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(833, 563);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(91, 28);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // lblShowInfo
            // 
            this.lblShowInfo.AutoSize = true;
            this.lblShowInfo.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblShowInfo.Location = new System.Drawing.Point(9, 8);
            this.lblShowInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblShowInfo.Name = "lblShowInfo";
            this.lblShowInfo.Size = new System.Drawing.Size(0, 14);
            this.lblShowInfo.TabIndex = 5;
            // 
            // chooseSalerView1
            // 
            this.chooseSalerView1.Location = new System.Drawing.Point(35, 21);
            this.chooseSalerView1.Name = "chooseSalerView1";
            this.chooseSalerView1.Presenter = null;
            this.chooseSalerView1.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView1.TabIndex = 12;
            // 
            // BatchEditPrintInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 600);
            this.Controls.Add(this.lblShowInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditPrintInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量设置打印信息";
            this.Load += new System.EventHandler(this.BatchEditPrintInfoView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
