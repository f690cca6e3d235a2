/*
 * A WinForms dialog that lists orders for courier-slip printing across several printers and sends
 * them to the presenter in groups. InitView fills one grid row per order and stores the order in
 * the row's Tag. Later steps read those Tags rather than the cell text. The set-print button and
 * the link cell hand orders to the presenter, reload them by order code, and swap the refreshed
 * objects into the Tags. Print and preview first validate every row through Check and a template
 * scan. Print then groups orders by printer and print number, while preview groups by print number
 * only. The presenter must be assigned before any of this runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox;


namespace jalrero.KSOrderPrint.View

{
    public partial class LogisticsPluralityPrintView : XtraForm
    {
        /// <summary>
        /// Set only by InitView when it receives a non-empty list, and read only when switching to
        /// the single-printer view. Row Tags replaced later are not written back here.
        /// </summary>
        IList<Bill_order> _billOrderList;

        public LogisticsPluralityPrintView()
        {
            InitializeComponent();
            // The designer code does not set the icon, so the shared toolbox icon is applied after
            // InitializeComponent.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Every data step goes through this presenter: shop lookup, print setup, reloading orders,
        /// sender check and printing. It must be assigned before InitView runs with a non-empty
        /// list, or the shop lookup will fail.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        public void InitView(IList<Bill_order> billOrderList)
        {
            // The checkbox column is added here at runtime, not in the designer.
            dgvPrintInfo.AddCheckBoxColumn();
            dgvPrintInfo.CheckBoxColumnVisible = true;
            dgvPrintInfo.Rows.Clear();
            // On null or empty input the grid stays cleared and _billOrderList keeps whatever
            // value it held before.
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }

            _billOrderList = billOrderList;
            foreach (Bill_order billOrder in billOrderList)
            {
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow dataGridViewRow = dgvPrintInfo.Rows[index];
                dataGridViewRow.Cells["Id"].Value = billOrder.Id;


                // When no shop is found, the platform image and shop cells stay blank, but the row
                // is still added.
                Renrafen.ToolBox.DbEntity.Sys_shop shop = Presenter.GetShopById(billOrder.Shopid);
                if (shop != null)
                {
                    dataGridViewRow.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dataGridViewRow.Cells["shop"].Value = shop.Name;
                }

                dataGridViewRow.Cells["orderCode"].Value = billOrder.Ordercode;
                dataGridViewRow.Cells["productName"].Value = billOrder.Productname;
                dataGridViewRow.Cells["buyerNick"].Value = billOrder.Buyernick;
                dataGridViewRow.Cells["printer"].Value = billOrder.Logisticsprinter;
                dataGridViewRow.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                dataGridViewRow.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                dataGridViewRow.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                // Only the value 1 counts as printed. Zero, or any other number, shows the
                // unprinted text.
                dataGridViewRow.Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";

                dataGridViewRow.Cells["SetPrint"].Value = "设置打印信息";

                // The Tag is the record that Check, Print and the grouping methods read later. The
                // visible cells are only a display of it.
                dataGridViewRow.Tag = billOrder;
                this.dgvPrintInfo.SortRowHeaderIndex();
            }
        }

        /// <summary>
        /// Refreshes only the rows that are currently selected. Each row is matched by Id against
        /// every order in every print-number group. If an Id appears more than once, the last match
        /// wins, and it also becomes the row's Tag.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow dataGridViewRow in dgvPrintInfo.SelectedRows)
            {
                foreach (var printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var billOrder in dicPrintNoAndOrderList[printNo])
                    {
                        if (DataConvert.ToInt(dataGridViewRow.Cells["id"].Value) == billOrder.Id)
                        {
                            dataGridViewRow.Cells["printer"].Value = billOrder.Logisticsprinter;
                            dataGridViewRow.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                            dataGridViewRow.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            dataGridViewRow.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            dataGridViewRow.Cells["Logisticsprinttmpid"].Value = billOrder.Logisticsprinttmpid;
                            dataGridViewRow.Tag = billOrder;
                        }
                    }
                }
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            // Orders are collected in grid order from the rows that are selected. This is not the
            // same as rows that are checked.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
            {
                if (this.dgvPrintInfo.Rows[i].Selected)
                {
                    Bill_order billOrder = this.dgvPrintInfo.Rows[i].Tag as Bill_order;
                    billOrderList.Add(billOrder);
                }
            }
            if (billOrderList.Count <= 0)
            {
                MessageBox.Show("请选择想要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The orders are re-read by order code after this call, so that changes made during
            // setup reach the rows. Only the company, the waybill number and the Tag are
            // refreshed; the printer cell is left as it was.
            Presenter.StartLogisticsPrintSetView(billOrderList);

            IList<string> orderCodeList = new List<string>();
            foreach (var order in billOrderList)
            {
                orderCodeList.Add(order.Ordercode);
            }
            if (orderCodeList != null && orderCodeList.Count > 0)
            {
                var list = Presenter.GetOrderListByOrderCodes(orderCodeList);
                for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
                {

                    foreach (Bill_order order in list)
                    {

                        if (DataConvert.ToInt(this.dgvPrintInfo.Rows[i].Cells["Id"].Value) == order.Id)
                        {
                            this.dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            this.dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            this.dgvPrintInfo.Rows[i].Tag = order;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// isPrint true prints and closes the form. False sends a preview and keeps the form open.
        /// </summary>
        private void Print(bool isPrint)
        {
            
            // The flag is set before any validation, so it is already set even when a check below
            // stops the print.
            SecurityLogHelper.IsPrint = true;
            string message = Check();
            bool hasElectronicBill = false;
            bool needPrintTool = true;
            // The ksTool setting decides which external print component must be running. The
            // literal "pttool" means no component check is needed.
            string ksTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            // The sender prompt and the printer message from Check both stop here.
            if (message.IndexOf("请选择发货人") >= 0)
            {
                // The sender text can only come from Presenter.CheckSaler, because Check adds
                // nothing but the printer message.
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (message.IndexOf("打印机不能为空") >= 0)
            {
                MessageBox.Show("打印机不能为空，请设置打印信息", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // This scan covers all rows, not only the selected ones. A missing template name stops
            // the print. The loop ends at the first template whose name contains the
            // electronic-bill marker, so rows after that one are not checked.
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order tag = dgvPrintInfo.Rows[i].Tag as Bill_order;

                if (string.IsNullOrEmpty(tag.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("请先设置打印信息！", "提示", MessageBoxButtons.OK);
                    return;
                }
                if (tag.Logisticsprinttmpname.Contains("电子面单"))
                {
                    hasElectronicBill = true;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(ksTool) && ksTool == "pttool")
            {
                needPrintTool = false;
            }
            // The component check applies only when an electronic-bill template was found, a
            // component is required, and the presenter reports it as not running. Every path
            // through this block returns without printing.
            if (hasElectronicBill && needPrintTool && !Presenter.CheckIsExit(ksTool))
            {
                // An empty or "pddtool" setting offers the download address from system config,
                // with a built-in address as fallback. Any other value offers a different install
                // page.
                if (string.IsNullOrEmpty(ksTool) || ksTool == "pddtool")
                {
                    if (XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件"
                        , "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        string KSTOOLURL = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(KSTOOLURL))
                        {
                            KSTOOLURL = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        UrlUtil.OpenUrlUseDefaultBrowser(KSTOOLURL);
                        return;
                    }
                }
                else if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
                return;
            }

      
            if (isPrint)
            {
                // Check already made sure every row has a printer and a print number. This means
                // both dictionary keys are non-empty here.
                Dictionary<string, Dictionary<string, IList<Bill_order>>> dic = GetPrintNameAndSinglePrintInfo();
                Presenter.LogisticsPluralityPrinted(dic);
                this.Close();
            }
            else
            {
                Dictionary<string, IList<Bill_order>> dicPrintNo = GetPrintNoAndOrderList();
                Presenter.LogisticsPluralityPrintedView(dicPrintNo);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        /// <summary>
        /// Scans rows until the first one that lacks a print number or a printer, then appends
        /// whatever text the presenter's sender check returns. An empty result means both checks
        /// passed.
        /// </summary>
        private string Check()
        {
            string message = string.Empty;
            foreach (DataGridViewRow dataGridViewRow in dgvPrintInfo.Rows)
            {
                var order = dataGridViewRow.Tag as Bill_order;
                string printNo = order.Deliveryprintno;
                string printer = order.Logisticsprinter;

                if (string.IsNullOrEmpty(printNo) || string.IsNullOrEmpty(printer))
                {
                    message = "打印机不能为空，请设置打印信息";
                    break;
                }
            }
            message += Presenter.CheckSaler();
            return message;
        }

        /// <summary>
        /// Groups every row's Tag by Deliveryprintno and keeps grid order inside each group. For
        /// example, rows with print numbers 5, 7 and 5 give 5:[row1,row3] and 7:[row2].
        /// </summary>
        private Dictionary<string, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            Dictionary<string, IList<Bill_order>> dicPrintNo = new Dictionary<string, IList<Bill_order>>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string printNo = order.Deliveryprintno;
                if (!dicPrintNo.ContainsKey(printNo))
                {
                    dicPrintNo.Add(printNo, new List<Bill_order>() { order });
                }
                else
                {
                    dicPrintNo[printNo].Add(order);
                }
            }
            return dicPrintNo;
        }

        /// <summary>
        /// Builds a two-level grouping: printer, then print number, then the orders. For example,
        /// A(P1,1), B(P1,2) and C(P2,1) give P1:{1:[A],2:[B]} and P2:{1:[C]}.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {
            Dictionary<string, Dictionary<string, IList<Bill_order>>> dic = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();
            Dictionary<string, IList<Bill_order>> dicPrintNo = null;
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string printer = order.Logisticsprinter;
                string printNo = order.Deliveryprintno;
                if (dic.ContainsKey(printer))
                {
                    dicPrintNo = dic[printer];
                    if (dicPrintNo.ContainsKey(printNo))
                    {
                        dicPrintNo[printNo].Add(order);
                    }
                    else
                    {
                        dicPrintNo[printNo] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    dicPrintNo = new Dictionary<string, IList<Bill_order>>();
                    dicPrintNo[printNo] = new List<Bill_order>() { order };
                    dic.Add(printer, dicPrintNo);
                }
            }
            return dic;
        }

        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on header cells report negative indices, so they are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Only a left click opens setup. When Shift or Control alone is held, the click is
            // left to the grid for multi-selection.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control)
            {
                if (dgvPrintInfo.Columns[e.ColumnIndex].Name == "SetPrint")
                {
                    IList<Bill_order> billOrderList = new List<Bill_order>();
                    var order = dgvPrintInfo.Rows[e.RowIndex].Tag as Bill_order;
                    billOrderList.Add(order);
                    // This runs the same set-up-then-reload sequence as btnSetPrint_Click, but for
                    // this one row. The reload matches by Id across the whole grid.
                    Presenter.StartLogisticsPrintSetView(billOrderList);

                    IList<string> orderCodeList = new List<string>();
                    foreach (var obj in billOrderList)
                    {
                        orderCodeList.Add(obj.Ordercode);
                    }
                    if (orderCodeList != null && orderCodeList.Count > 0)
                    {
                        var list = Presenter.GetOrderListByOrderCodes(orderCodeList);
                        for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
                        {

                            foreach (Bill_order obj in list)
                            {

                                if (DataConvert.ToInt(this.dgvPrintInfo.Rows[i].Cells["Id"].Value) == obj.Id)
                                {
                                    this.dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = obj.Logisticscompany;
                                    this.dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = obj.Logisticsno;
                                    this.dgvPrintInfo.Rows[i].Tag = obj;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This selects rows, and rows are what the set-print button collects.
            this.dgvPrintInfo.SelectAll();
        }

        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                // Each row's selection is flipped, so the grid ends up with the complement of the
                // selection it had before.
                row.Selected = !row.Selected;
            }
        }

        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvPrintInfo.ClearSelect();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes before the presenter opens the other mode. The presenter receives
            // the list given to InitView, not the current row Tags.
            this.Close();
            this.Presenter.LogisticsChangeView(_billOrderList);
        }
        /// <summary>
        /// Exposes the designer's sender-chooser control so the presenter can reach it.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return this.chooseSalerView2; }
        }
    }
}
