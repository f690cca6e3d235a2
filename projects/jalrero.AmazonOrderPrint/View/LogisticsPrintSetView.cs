/*
 * A WinForms dialog that lists a batch of orders in a read-only grid and lets the user print or
 * preview their shipping labels through a presenter. InitView fills one row per order and keeps
 * the list, which the OK and preview buttons later hand to the presenter together with the merge
 * checkbox state. Both buttons first get a check message from the presenter. They then choose a
 * route by searching that message for substrings: branch-account or supply-chain e-waybills, other
 * e-waybills sent by shop or through TMSPrint according to a user config value, or ordinary
 * templates. RefDataGrid later writes waybill data back into rows by matching the hidden Id
 * column. Presenter must be assigned before InitView, because InitView and the checkbox handler
 * both call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.View
{
    public class LogisticsPrintSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used for shop lookups, the pre-print check, print counts and every print call, so it
        /// must be set before InitView or any button click.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }
        public LogisticsPrintSetView()
        {
            // Builds the grid columns whose Name values InitView and RefDataGrid later look up by
            // string.
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            // Clearing first lets InitView be called again to replace the rows instead of
            // appending to them.
            this.dgvPrintInfo.Rows.Clear();
            // On a null or empty list the grid stays empty, and the method returns before the list
            // is stored or the checkbox text is refreshed.
            if (billOrderList == null || billOrderList.Count <= 0) { return; }

            this._billOrderList = billOrderList;
            foreach (Bill_order bill_Order in billOrderList)
            {
                // Rows.Add() appends an empty row and returns its index, which is used to reach
                // the row's cells by column name.
                int index = this.dgvPrintInfo.Rows.Add();
                DataGridViewRow dgvRow = this.dgvPrintInfo.Rows[index];

                dgvRow.Cells["Id"].Value = bill_Order.Id;
                // Left blank here; SortGridRowHeaderIndex fills the sequence numbers once all rows
                // exist.
                dgvRow.Cells["sort"].Value = "";

                // One presenter lookup per order; the shop's Sysid selects the image shown in the
                // platform image column.
                var shop = Presenter.GetShopById(bill_Order.Shopid);
                dgvRow.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                dgvRow.Cells["shop"].Value = shop.Name;
                dgvRow.Cells["orderCode"].Value = bill_Order.Ordercode;
                dgvRow.Cells["productName"].Value = bill_Order.Productname;
                dgvRow.Cells["buyerNick"].Value = bill_Order.Buyernick;
                dgvRow.Cells["logisticsCompanyId"].Value = bill_Order.Logisticscompanyid;
                dgvRow.Cells["logisticsCompany"].Value = bill_Order.Logisticscompany;
                dgvRow.Cells["logisticsNo"].Value = bill_Order.Logisticsno;

                // Only the value 1 shows as printed; any other value, including 0, shows as not
                // printed.
                dgvRow.Cells["isLogisticsPrinted"].Value = bill_Order.Islogisticsprinted == 1 ? "已打印" : "未打印";

            }
            SortGridRowHeaderIndex(this.dgvPrintInfo);
            // Calls the checkbox handler directly so the label shows the print count for the new
            // list without the user toggling it.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 对dataGridView，进行序号排序
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbering counts only visible rows, so the numbers stay consecutive; with three rows
            // and the middle one hidden, the visible rows get "1" and "2" and the hidden row keeps
            // its old value.
            int Index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = Index.ToString();
                        Index++;
                    }
                }
            }
        }


        /// <summary>
        /// 获取电子面单（网点账号）模板信息，刷新表格
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // For each grid row, every order in every group is scanned, so the cost is rows times
            // total orders; the dictionary keys are used only to reach their lists.
            foreach (DataGridViewRow dgvRow in this.dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[key])
                    {
                        // Matches on order Id after converting the hidden cell value to an int. If
                        // the same Id appears in several lists, the last match overwrites the
                        // earlier ones.
                        if (Renrafen.CommonUtil.DataConvert.ToInt(dgvRow.Cells["id"].Value) == order.Id)
                        {
                            dgvRow.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                            dgvRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            dgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            // Stores the matched order on the row so later code can read the
                            // refreshed order from the row itself.
                            dgvRow.Tag = order;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Exposes the embedded template and waybill-number control so outside code can reach it
        /// through the base control type.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return this.shipTmpAndLogisticNoView1; }
        }

        #region private
        /// <summary>
        /// Set by InitView and passed whole to the presenter by both buttons and by the print
        /// count.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Prints directly. The check order matters: a missing start waybill number aborts the
        /// print, and a number that breaks the courier rule aborts only if the user answers No.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //校验
            string showMsg = Check();

            if (showMsg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Answering Yes falls through with the appended question text still in showMsg, which
            // the later substring tests still search.
            if (!string.IsNullOrEmpty(showMsg) && showMsg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                showMsg += "，您是否继续预览快递单";
                if (MessageBox.Show(showMsg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            string useYunCaiNiao = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            //电子面单模板按确定时,不预览直接打印
            if (showMsg.IndexOf("电子面单") >= 0)
            {
                //顺丰
                bool isSf = false;
                if (showMsg.IndexOf("顺丰") >= 0)
                {
                    isSf = true;
                }

                //电子面单（网点账号/供应链）
                bool isDzmd = false;
                string company = string.Empty;
                // The first courier name found wins. If the branch-account text appears with none
                // of the listed names, isDzmd is true and company stays empty.
                if (showMsg.IndexOf("网点账号") >= 0)
                {
                    isDzmd = true;
                    if (showMsg.IndexOf("圆通网点账号") >= 0)
                    {
                        company = "圆通";
                    }
                    else if (showMsg.IndexOf("中通网点账号") >= 0)
                    {
                        company = "中通";
                    }
                    else if (showMsg.IndexOf("申通网点账号") >= 0)
                    {
                        company = "申通";
                    }
                    else if (showMsg.IndexOf("韵达网点账号") >= 0)
                    {
                        company = "韵达";
                    }
                    else if (showMsg.IndexOf("安能网点账号") >= 0)
                    {
                        company = "安能";
                    }
                }
                else if (showMsg.IndexOf("供应链") >= 0)
                {
                    isDzmd = true;
                    company = "百世供应链";
                }

                bool isCaiNiao = false;
                // The CaiNiao flag depends only on the substring appearing in the check message.
                if (showMsg.IndexOf("CaiNiaoPrint") >= 0)
                {
                    isCaiNiao = true;
                }


                if (isDzmd)
                {
                    // The branch-account path ignores isSf and isCaiNiao; its fifth argument is
                    // false here and true in the preview handler.
                    Presenter.LogisticsPrintedViewDzmd(company, this._billOrderList, this.chkMergePrint.Checked, false, false, false);
                    return;
                }
                else
                {
                    // The user config defaults to "ByShop"; any other stored value sends the job
                    // to TMSPrint with the same arguments.
                    string CaiNiaoPrintType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    if (CaiNiaoPrintType == "ByShop")
                    {
                        // The fifth argument is false here and true in btnView_Click, which is the
                        // only difference between the two calls.
                        Presenter.LogisticsPrintedDzmd(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, false, false, false,5);
                    }
                    else
                    {
                        Presenter.TMSPrint(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, false, false, false, 5);
                    }
                   
                }


            }
            else //非电子面单打印
            {
                // Templates that are not e-waybills go to SetPrintInfo; the preview path uses
                // SetPrintInfoView instead.
                Presenter.SetPrintInfo(this._billOrderList, this.chkMergePrint.Checked);
            }
        }


        //预览打印结果
        private void btnView_Click(object sender, EventArgs e)
        {
            // Runs the same validation and courier detection as btnOk_Click, but requests
            // previews.
            string showMsg = Check();

            if (showMsg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!string.IsNullOrEmpty(showMsg) && showMsg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                showMsg += "，您是否继续预览快递单";
                if (MessageBox.Show(showMsg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            string useYunCaiNiao = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (showMsg.IndexOf("电子面单") >= 0)
            {
                //电子面单（网点账号/供应链）
                string company = string.Empty;
                bool isDzmd = false;
                if (showMsg.IndexOf("网点账号") >= 0)
                {
                    isDzmd = true;
                    if (showMsg.IndexOf("圆通网点账号") >= 0)
                    {
                        company = "圆通";
                    }
                    else if (showMsg.IndexOf("中通网点账号") >= 0)
                    {
                        company = "中通";
                    }
                    else if (showMsg.IndexOf("申通网点账号") >= 0)
                    {
                        company = "申通";
                    }
                    else if (showMsg.IndexOf("韵达网点账号") >= 0)
                    {
                        company = "韵达";
                    }
                    else if (showMsg.IndexOf("安能网点账号") >= 0)
                    {
                        company = "安能";
                    }
                }
                else if (showMsg.IndexOf("供应链") >= 0)
                {
                    isDzmd = true;
                    company = "百世供应链";
                }
                if (isDzmd)
                {
                    // Only the exact string "true", which is also the default, blocks
                    // branch-account previews; any other config value lets the preview go ahead.
                    if (useYunCaiNiao == "true")
                    {
                        ShowMsg("电子面单（网点账号）版无法预览，请直接打印！");
                        return;
                    }
                    Presenter.LogisticsPrintedViewDzmd(company, this._billOrderList, this.chkMergePrint.Checked, false, true, false);
                    return;
                }
                else
                {
                    //顺丰
                    bool isSf = false;
                    if (showMsg.IndexOf("顺丰") >= 0)
                    {
                        isSf = true;
                    }

                    bool isCaiNiao = false;
                    if (showMsg.IndexOf("CaiNiaoPrint") >= 0)
                    {
                        isCaiNiao = true;
                    }

                    string CaiNiaoPrintType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    if (CaiNiaoPrintType == "ByShop")
                    {
                        // Same call as in btnOk_Click except that the fifth argument is true.
                        Presenter.LogisticsPrintedDzmd(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, true, false, false,5);
                    }
                    else
                    {
                        Presenter.TMSPrint(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, true, false, false, 5);
                    }
                    
                }
            }
            else //非电子面单打印
            {
                // Non-e-waybill templates are previewed through SetPrintInfoView.
                Presenter.SetPrintInfoView(this._billOrderList, this.chkMergePrint.Checked);
            }
        }


        /// <summary>
        /// 获取给运单数量的物流公司可用数量不足
        /// </summary>
        /// <param name="companyName"></param>
        public void QuantityTips(string companyName)
        {
            // Tells the user the named courier has zero waybill numbers left.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 没有店铺，不可以使用电子面单
        /// </summary>
        public void printRecommand()
        {
            // Shown when no shop is configured for the shops that the message names, which blocks
            // e-waybill template printing.
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        //检查模板类型是否为空  &&　检查运单号是否为空
        private string Check()
        {
            // Appending the presenter's result to an empty string means a null result becomes "",
            // so callers can call IndexOf on the returned message without a null check.
            string showMsg = string.Empty;
            //检查发货单模板和运单号

            showMsg += this.Presenter.CheckShipTmpAndLogisticNo();

            return showMsg;
        }
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter computes the count for the current list and merge mode; the label text
            // switches between merge and split wording around that count.
            var count = this.Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked==true)
            {
                 this.chkMergePrint.Text = "合并打印(合并后共" + count + "单)";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + count + "单)";
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer-created components that Dispose releases when the form is disposed.
        /// </summary>
        private IContainer components = null;
        private DataGridView dgvPrintInfo;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewImageColumn Sys;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn logisticsCompany;
        private DataGridViewTextBoxColumn logisticsCompanyId;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private ShipTmpAndLogisticNoView shipTmpAndLogisticNoView1;
        private GroupBox groupBox1;
        private Label label3;
        private CheckBox chkMergePrint;
        private DevExpress.XtraEditors.SimpleButton btnView;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnOk;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// chkMergePrint.Checked is set before the CheckedChanged handler is attached. This keeps
        /// the handler from firing here, before Presenter is assigned, and the label keeps its
        /// designer text until InitView refreshes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvPrintInfo = new DataGridView();
            this.sort = new DataGridViewTextBoxColumn();
            this.Id = new DataGridViewTextBoxColumn();
            this.Sys = new DataGridViewImageColumn();
            this.shop = new DataGridViewTextBoxColumn();
            this.orderCode = new DataGridViewTextBoxColumn();
            this.productName = new DataGridViewTextBoxColumn();
            this.buyerNick = new DataGridViewTextBoxColumn();
            this.logisticsCompany = new DataGridViewTextBoxColumn();
            this.logisticsCompanyId = new DataGridViewTextBoxColumn();
            this.logisticsNo = new DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new DataGridViewTextBoxColumn();
            this.groupBox1 = new GroupBox();
            this.shipTmpAndLogisticNoView1 = new ShipTmpAndLogisticNoView();
            this.label3 = new Label();
            this.chkMergePrint = new CheckBox();
            this.btnView = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPrintInfo.BackgroundColor = SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = BorderStyle.Fixed3D;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrintInfo.Columns.AddRange(new DataGridViewColumn[] {
            this.sort,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.productName,
            this.buyerNick,
            this.logisticsCompany,
            this.logisticsCompanyId,
            this.logisticsNo,
            this.isLogisticsPrinted});
            this.dgvPrintInfo.Location = new Point(10, 8);
            this.dgvPrintInfo.MultiSelect = false;
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersVisible = false;
            this.dgvPrintInfo.RowTemplate.Height = 23;
            this.dgvPrintInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new Size(831, 273);
            this.dgvPrintInfo.TabIndex = 11;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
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
            this.Sys.Width = 55;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = DataGridViewTriState.True;
            this.shop.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 75;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 95;
            // 
            // productName
            // 
            this.productName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.productName.HeaderText = "商品名称";
            this.productName.MinimumWidth = 85;
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 95;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            this.logisticsCompany.Width = 105;
            // 
            // logisticsCompanyId
            // 
            this.logisticsCompanyId.HeaderText = "logisticsCompanyId";
            this.logisticsCompanyId.Name = "logisticsCompanyId";
            this.logisticsCompanyId.ReadOnly = true;
            this.logisticsCompanyId.Visible = false;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            this.logisticsNo.Width = 105;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 85;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.shipTmpAndLogisticNoView1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Location = new Point(10, 286);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(831, 237);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // shipTmpAndLogisticNoView1
            // 
            this.shipTmpAndLogisticNoView1.CurrentShipTemplate = null;
            this.shipTmpAndLogisticNoView1.Location = new Point(1, 26);
            this.shipTmpAndLogisticNoView1.Name = "shipTmpAndLogisticNoView1";
            this.shipTmpAndLogisticNoView1.Size = new Size(824, 179);
            this.shipTmpAndLogisticNoView1.TabIndex = 61;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.DarkViolet;
            this.label3.Location = new Point(245, 208);
            this.label3.Name = "label3";
            this.label3.Size = new Size(519, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "当收货人、收货人地址、收货人手机完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = CheckState.Checked;
            this.chkMergePrint.Location = new Point(88, 207);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new Size(151, 18);
            this.chkMergePrint.TabIndex = 56;
            this.chkMergePrint.Text = "合并打印(合并后共1单)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // btnView
            // 
            this.btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnView.Location = new Point(561, 529);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(82, 26);
            this.btnView.TabIndex = 15;
            this.btnView.Text = "预览结果";
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancle.Location = new Point(758, 529);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(82, 26);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(661, 529);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(82, 26);
            this.btnOk.TabIndex = 13;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // LogisticsPrintSetView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(852, 563);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsPrintSetView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "设置打印信息";
            ((ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
