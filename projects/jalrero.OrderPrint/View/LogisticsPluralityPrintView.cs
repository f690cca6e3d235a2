/*
 * Form for printing shipping labels across several printers, one row per order. InitView fills the
 * grid and stores each order in its row's Tag, and every later step reads orders from the Tags,
 * not from the cells. The batch button and the per-row "SetPrint" link open the presenter's
 * settings view, re-query the orders and write them back into the rows. Printing or preview first
 * validates every row and the sender choice, then groups all rows (selected or not) by printer and
 * print number and passes the groups to the presenter. Presenter must be set before InitView,
 * which already queries it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.Common;
using jalrero.Common;
using jalrero.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.DbEntity;
using Renrafen.ToolBox.Controls;

namespace jalrero.OrderPrint.View
{
    /// <summary>
    /// 打印快递单（多台打印机）
    /// </summary>
    public partial class LogisticsPluralityPrintView : XtraForm
    {
        #region Private Attributes
        /// <summary>
        /// Order list passed to InitView, kept only for switching to the single-printer view; it
        /// stays null if InitView got a null or empty list.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        #endregion

        #region Initalize
        public LogisticsPluralityPrintView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Used by InitView and by every handler below, so it must be assigned before InitView
        /// runs.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        public void InitView(IList<Bill_order> billOrderList)
        {
            // Row clearing and the checkbox column happen before the empty check, so an empty or
            // null list still leaves an empty grid with the column in place.
            dgvPrintInfo.AddCheckBoxColumn();
            dgvPrintInfo.CheckBoxColumnVisible = true;
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }

            _billOrderList = billOrderList;

            foreach (Bill_order orderInfo in billOrderList)
            {
                int index = dgvPrintInfo.Rows.Add();

                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value = orderInfo.Id;
                // Shop platform image and name stay blank when the shop lookup returns null; the
                // row is still added.
                Sys_shop shop = Presenter.GetShopById(orderInfo.Shopid);
                if (shop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    row.Cells["shop"].Value = shop.Name;
                }

                row.Cells["orderCode"].Value = orderInfo.Ordercode;
                row.Cells["productName"].Value = orderInfo.Productname;
                row.Cells["buyerNick"].Value = orderInfo.Buyernick;
                row.Cells["printer"].Value = orderInfo.Logisticsprinter;
                // DataGridView looks up cells by column name without regard to case, so
                // "logisticsCompanyId" finds the "Logisticscompanyid" column.
                row.Cells["logisticsCompanyId"].Value = orderInfo.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = orderInfo.Logisticscompany;
                row.Cells["logisticsNo"].Value = orderInfo.Logisticsno;
                // Only the value 1 shows as printed; any other value, including 0, shows as not
                // printed.
                row.Cells["isLogisticsPrinted"].Value = (orderInfo.Islogisticsprinted == 1 ? "已打印" : "未打印");
                row.Cells["SetPrint"].Value = "设置打印信息";
                // The Tag is the order read by Check, Print and the grouping methods, so the cells
                // are only a display of it.
                row.Tag = orderInfo;
                dgvPrintInfo.SortRowHeaderIndex();
            }
        }

        /// <summary>
        /// Only currently selected rows are updated; each one is compared by Id against every order
        /// in every print-number group, and a match replaces its printer, company, waybill,
        /// template id and Tag.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            var rows = dgvPrintInfo.SelectedRows;
            foreach (DataGridViewRow row in rows)
            {
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order info in dicPrintNoAndOrderList[printNo])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == info.Id)
                        {
                            row.Cells["printer"].Value = info.Logisticsprinter;
                            row.Cells["logisticsCompanyId"].Value = info.Logisticscompanyid;
                            row.Cells["logisticsCompany"].Value = info.Logisticscompany;
                            row.Cells["logisticsNo"].Value = info.Logisticsno;
                            row.Cells["Logisticsprinttmpid"].Value = info.Logisticsprinttmpid;
                            row.Tag = info;
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Exposes the sender-choice control as its XtraUserControl base type.
        /// </summary>
        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView2; }
        }
        #endregion

        #region Event handler

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Collects the Tags of selected rows in grid order; with none selected it shows a notice
        /// and returns before the settings view opens.
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            IList<Bill_order> billOrderList=new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                if (dgvPrintInfo.Rows[i].Selected)
                {
                    Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                    billOrderList.Add(order);
                }
            }

            if (billOrderList.Count <= 0)
            {
                MessageBox.Show("请选择想要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // After the settings view call returns, the orders are fetched again by order code so
            // the grid reflects what was saved.
            Presenter.StartLogisticsPrintSetView(billOrderList);

            IList<string> ordercodeList=new List<string>();
            foreach (Bill_order billOrder in billOrderList)
            {
                ordercodeList.Add(billOrder.Ordercode);
            }

            if (ordercodeList != null && ordercodeList.Count > 0)
            {
                var newBillOrdes = Presenter.GetOrderListByOrderCodes(ordercodeList);
                // Every row is compared by Id with the refreshed orders, so only rows whose orders
                // came back change; company, waybill and Tag are replaced, while the printer cell
                // keeps its old text even though the new Tag carries the new printer.
                for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
                {
                    foreach (Bill_order newBillOrder in newBillOrdes)
                    {
                        if (DataConvert.ToInt(dgvPrintInfo.Rows[i].Cells["Id"].Value) == newBillOrder.Id)
                        {
                            dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = newBillOrder.Logisticscompany;
                            dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = newBillOrder.Logisticsno;
                            dgvPrintInfo.Rows[i].Tag = newBillOrder;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Returns true when the presenter reports the named tool as running; otherwise it asks the
        /// user, opens the install page in the default browser on OK, and returns false whether or
        /// not OK was chosen.
        /// </summary>
        public  bool ShowCNRecommend(string toolName)
        {
            bool isSelectOK = true;
            if (!Presenter.CheckIsExit(toolName))
            {
                isSelectOK = false; //是否选择 OK
                if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) ==
                    System.Windows.Forms.DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
            }
            return isSelectOK;
        }

        private void Print(bool isPrint)
        {
            // A missing sender is reported on its own and stops before any row checks.
            if (Check().IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            #region 检查菜鸟解析（标志）
            bool useYunCaiNiao = false;//是否需要检查菜鸟

            // Stops at the first row whose template name contains "电子面单"; any row before it with
            // an empty template name aborts printing, rows after it are not checked here.
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                if (string.IsNullOrEmpty(order.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("请先设置打印信息！", "提示", MessageBoxButtons.OK);
                    return;
                }

                if (order.Logisticsprinttmpname.Contains("电子面单"))
                {
                    useYunCaiNiao = true;
                    break;
                }
            }
            bool usePaoTuiTool = true;
            string printTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
            // A configured tool value of "pttool" turns off the running-tool check below.
            if (!string.IsNullOrEmpty(printTool) && printTool == "pttool")
            {
                usePaoTuiTool = false;
            }
            bool usePaoTuiToolResult = true;//不需要检查菜鸟或跑腿工具的情况下默认成功
            // The tool check runs only when some row uses an "电子面单" template and the "pttool"
            // setting is absent; in every other case the result stays true.
            if (useYunCaiNiao & usePaoTuiTool)
            {
                string useCN = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");

                usePaoTuiToolResult = ShowCNRecommend(printTool);
            }
            #endregion
            // Check is run again here so the printer and sender rules decide; any non-empty text
            // is shown to the user and the form stays open.
            if (string.IsNullOrEmpty(Check()))
            {
                if (usePaoTuiToolResult)
                {
                    if (isPrint)
                    {
                        Dictionary<string, Dictionary<string, IList<Bill_order>>> billAndPrintInfoDictionary =
                                    this.GetPrintNameAndSinglePrintInfo();
                        Presenter.LogisticsPluralityPrinted(billAndPrintInfoDictionary);
                    }
                    else
                    {
                        Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = GetPrintNoAndOrderList();
                        Presenter.LogisticsPluralityPrintedView(dicPrintNoAndOrderList);
                    }


                }
                // Once Check passes, the form closes even when the tool check returned false and
                // nothing was sent to the presenter.
                this.Close();
            }
            else
            {
                MessageBox.Show(Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Returns an empty string when all is valid. The first row with an empty print number or
        /// printer sets one message and ends the loop; the presenter's sender message is then
        /// appended, so both can appear together.
        /// </summary>
        private string Check()
        {
            var chk = string.Empty;

            foreach (var row in dgvPrintInfo.Rows)
            {
                var item = ((DataGridViewRow) row).Tag as Bill_order;
                var printNo = item.Deliveryprintno;
                var printer = item.Logisticsprinter;
                if (string.IsNullOrEmpty(printNo) || string.IsNullOrEmpty(printer))
                {
                    chk = "打印机不能为空，请设置打印信息";
                    break;
                }
            }
            chk += Presenter.CheckSaler();

            return chk;
        }

        /// <summary>
        /// Groups every row's order by print number, keeping grid order; rows A(no "X"), B("Y"),
        /// C("X") give {"X": [A, C], "Y": [B]}.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            Dictionary<string, IList<Bill_order>> dicTemp = new Dictionary<string, IList<Bill_order>>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string printNo = order.Deliveryprintno;
                if (!dicTemp.ContainsKey(printNo))
                {
                    dicTemp.Add(printNo, new List<Bill_order>() { order });
                }
                else
                {
                    dicTemp[printNo].Add(order);
                }
            }
            return dicTemp;
        }

        /// <summary>
        /// 返回机器列表，包含机器内的订单列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {
            // Two-level grouping: printer name, then print number inside that printer, then orders
            // in grid order. Rows A(printer P1, no X), B(P1, Y), C(P2, X), D(P1, X) give {P1: {X:
            // [A, D], Y: [B]}, P2: {X: [C]}}.
            Dictionary<string, Dictionary<string, IList<Bill_order>>> diPrintName = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();//存放机器列表

            Dictionary<string, IList<Bill_order>> dictionarySinglePrintInfo = null;
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string printName = order.Logisticsprinter;
                string printNo = order.Deliveryprintno;

                // An existing printer entry is reused and its print-number list extended or
                // created; a new printer gets a fresh inner dictionary holding this one order.
                if (diPrintName.ContainsKey(printName))
                {
                    dictionarySinglePrintInfo = diPrintName[printName];
                    if (dictionarySinglePrintInfo.ContainsKey(printNo))
                    {
                        dictionarySinglePrintInfo[printNo].Add(order);
                    }
                    else
                    {
                        dictionarySinglePrintInfo[printNo] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    dictionarySinglePrintInfo = new Dictionary<string, IList<Bill_order>>();
                    dictionarySinglePrintInfo[printNo] = new List<Bill_order>() { order };
                    diPrintName.Add(printName, dictionarySinglePrintInfo);
                }
            }

            return diPrintName;
        }

        /// <summary>
        /// 设置单条快递单打印信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indices mean a header cell was clicked, which has no order behind it.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Shift or Control clicks are left to multi-row selection; only a plain left click on
            // the "SetPrint" column opens the settings for that single row.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control && dgvPrintInfo.Columns[e.ColumnIndex].Name.Equals("SetPrint"))
            {
                IList<Bill_order> billOrderList = new List<Bill_order>();
                Bill_order order = dgvPrintInfo.Rows[e.RowIndex].Tag as Bill_order;
                billOrderList.Add(order);
                Presenter.StartLogisticsPrintSetView(billOrderList);

                IList<string> ordercodeList = new List<string>();
                foreach (Bill_order billOrder in billOrderList)
                {
                    ordercodeList.Add(billOrder.Ordercode);
                }

                if (ordercodeList != null && ordercodeList.Count > 0)
                {
                    // Same refresh as the batch button: rows matching the returned orders by Id
                    // get new company, waybill and Tag.
                    var newBillOrdes = Presenter.GetOrderListByOrderCodes(ordercodeList);
                    for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
                    {
                        foreach (Bill_order newBillOrder in newBillOrdes)
                        {
                            if (DataConvert.ToInt(dgvPrintInfo.Rows[i].Cells["Id"].Value) == newBillOrder.Id)
                            {
                                dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = newBillOrder.Logisticscompany;
                                dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = newBillOrder.Logisticsno;
                                dgvPrintInfo.Rows[i].Tag = newBillOrder;
                            }

                        }
                    }
                }


            }


        }

        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dgvPrintInfo.SelectAll();
        }

        /// <summary>
        /// Toggles each row's selection on its own, so selected rows become unselected and the rest
        /// become selected.
        /// </summary>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow dataGridViewRow in dgvPrintInfo.Rows)
            {
                dataGridViewRow.Selected = !dataGridViewRow.Selected;
            }
        }

        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dgvPrintInfo.ClearSelect();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first and the stored order list is then handed to the presenter's
            // other print view; that list is null if InitView got no orders.
            this.Close();
            Presenter.LogisticsChangeView(_billOrderList);

        }
        #endregion
    }
}
