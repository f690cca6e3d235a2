// LogisticsPrintSetView: no part of this tool holds it; written after the Taobao order tool's LogisticsPrintSetView (projects/jalrero.OrderPrint/View/LogisticsPrintSetView.View.cs), in this tool's namespace.
// Adapted to this tool's orders, which carry no Tmall direct-delivery flag: the Taobao copy's check of it is left out.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class LogisticsPrintSetView : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Set only when InitView receives a non-empty list. Print and chkMergePrint_CheckedChanged
        /// read it, including element 0.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        /// <summary>
        /// Must be assigned before InitView, which queries it for every row.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        public LogisticsPrintSetView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// A null or empty list clears the grid and returns. _billOrderList then keeps its previous
        /// value.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }

            _billOrderList = billOrderList;
            foreach (var billOrder in billOrderList)
            {
                int currentRow = dgvPrintInfo.Rows.Add();
                var dataRow = dgvPrintInfo.Rows[currentRow];
                dataRow.Cells["Id"].Value = billOrder.Id;
                dataRow.Cells["sort"].Value = "";
                Sys_shop shop = Presenter.GetShopById(billOrder.Shopid);
                dataRow.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                dataRow.Cells["shop"].Value = shop.Name;
                dataRow.Cells["orderCode"].Value = billOrder.Ordercode;
                dataRow.Cells["productName"].Value = billOrder.Productname;
                dataRow.Cells["buyerNick"].Value = billOrder.Buyernick;
                dataRow.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                dataRow.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                dataRow.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                dataRow.Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }

            // Runs after all rows are added so that numbering covers the whole list.
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Replaces the designer's placeholder count in the merge/split label. It must run
            // after _billOrderList is assigned.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            // The stored key is "NotCheckProvince", so the checkbox shows its inverse. A missing
            // setting ("false") leaves the check on. Print writes the inverse back.
            ckbCheckProvince.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
        }

       
        /// <summary>
        /// Numbers only visible rows from 1, so numbering stays consecutive. For example, rows
        /// visible, hidden, visible get 1, blank, 2.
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

        /// <summary>
        /// Matches rows to orders by the hidden Id cell across every group. Tag ends up holding the
        /// last matching order. Rows with no match keep their values.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow dataRow in dgvPrintInfo.Rows)
            {
                foreach (var kvp in dicPrintNoAndOrderList)
                {
                    foreach (var billOrder in kvp.Value)
                    {
                        if (DataConvert.ToInt(dataRow.Cells["id"].Value) == billOrder.Id)
                        {
                            dataRow.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                            dataRow.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            dataRow.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            dataRow.Tag = billOrder;
                        }
                    }
                }
            }
        }


        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }

       
        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// isPrint true closes the form after dispatching, while preview keeps it open. Every
        /// decision below comes from substring matches on the text that Check returns.
        /// </summary>
        public void Print(bool isPrint)
        {
            var cpCode = string.Empty;
            string strError = Check(ref cpCode);

            // The sender check comes before the start-number check, so only one message shows at a
            // time.
            if (strError.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (strError.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A start number that breaks the courier's rule is only a warning, and the user may
            // continue.
            if (!(string.IsNullOrEmpty(strError)) && strError.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                strError = strError + "，您是否要继续打印快递单";
                if (MessageBox.Show(strError, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            bool isMergePrint = chkMergePrint.Checked;

            // The setting is saved inverted, matching the read in InitView.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }
            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            var currentTBCaiNiaoPrintTypeValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            if (strError.IndexOf("电子面单") >= 0)
            {
                bool ISSF = false;


                if (strError.IndexOf("顺丰") >= 0)
                {
                    ISSF = true;
                }

                bool isWDZH = false;
                bool isKDN = false;
                string kdName = "";

                // Network-account and 海外G texts are tested before plain courier names. 圆通海外G is
                // tested last, so it overrides a 圆通网点账号 match.
                if (strError.IndexOf("网点账号") >= 0 || strError.IndexOf("海外G") >= 0)
                {
                    isWDZH = true;
                    if (strError.IndexOf("圆通网点账号") >= 0)
                    {
                        kdName = "圆通";
                    }
                    else if (strError.IndexOf("中通网点账号") >= 0)
                    {
                        kdName = "中通";
                    }
                    else if (strError.IndexOf("韵达网点账号") >= 0)
                    {
                        kdName = "韵达";
                    }
                    else if (strError.IndexOf("安能网点账号") >= 0)
                    {
                        kdName = "安能";
                    }
                    else if (strError.IndexOf("顺丰网点账号") >= 0)
                    {
                        kdName = "顺丰";
                    }
                    if (strError.IndexOf("圆通海外G") >= 0)
                    {
                        kdName = "圆通海外G";
                    }
                }
                else if (strError.IndexOf("中通") >= 0)
                {
                    if (currentTBCaiNiaoPrintTypeValue == "ByKdn")
                    {
                        isKDN = true;
                    }

                    kdName = "中通";
                }
                else if (strError.IndexOf("顺丰") >= 0)
                {
                    if (currentTBCaiNiaoPrintTypeValue == "ByKdn")
                    {
                        isKDN = true;
                    }

                    kdName = "顺丰";
                }
                // Only the exact tbTool value "pttool" turns this off.
                var isUseCatch = true;
                var currentValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
                if (!string.IsNullOrEmpty(currentValue) && currentValue == "pttool")
                {
                    isUseCatch = false;
                }
                // Network accounts, and 中通/顺丰 in ByKdn mode, all go through the same call keyed by
                // kdName.
                if (isWDZH || isKDN)
                {
                    Presenter.LogisticsPrintedViewDzmd(kdName, _billOrderList, isMergePrint, false, false, false);
                }
                else if (strError.IndexOf("京东快递") >= 0)
                {
                    // JD printing needs a configured JD shop id. Without one, nothing prints.
                    if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", "")))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;

                    }
                    Presenter.LogisticsPrintedViewJD(_billOrderList, isMergePrint, false, false, isUseCatch, false);
                }
                else
                {
                    // ByKdn without a matched courier stops here. Only ByShop dispatches in this
                    // branch.
                    if (currentTBCaiNiaoPrintTypeValue == "ByKdn")
                    {
                        MessageBox.Show("请先选择您要使用的打印方式！");
                        return;

                    }
                    if (currentTBCaiNiaoPrintTypeValue == "ByShop")
                    {
                        // 51: this tool's platform, whose database holds the orders and their senders (as part 246's express print passes it)
                        Presenter.LogisticsPrintedDzmd(_billOrderList, isMergePrint, ISSF, isUseCatch, false, false, false, 51);
                    }
                }

            }
            else
            {
                // Any check text without "电子面单" uses the ordinary template print.
                Presenter.LogisticsPrintedView(_billOrderList, isMergePrint, false);

            }
            if (isPrint)
            {
                Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        /// <summary>
        /// Concat with string.Empty turns a null presenter result into "". The IndexOf calls in
        /// Print then never meet null.
        /// </summary>
        private string Check(ref string cpCode)
        {
            return string.Concat(string.Empty, Presenter.CheckShipTmpAndLogisticNo());
        }

        public void QuantityTips(string companyName)
        {
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public void printRecommand()
        {

            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The count depends on the merge mode and comes from the presenter. Toggling the box
        /// recomputes it for the loaded orders.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            var total = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + total + ")单";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + total + ")单";
            }
        }

        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }

    }
}
