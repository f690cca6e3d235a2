/*
 * Lists a batch of orders in a checkbox grid so each can get its own printer and template, then
 * hands them to the presenter for printing or preview. InitView fills one row per order, and each
 * row's Tag holds the Bill_order object that every later step reads. The hidden Id column is how
 * orders reloaded by the presenter are matched back to rows. Print and preview both validate
 * through Check, need a template name on the rows, and check for the print component when a
 * template name contains 电子面单. They then pass the rows either grouped by printer and
 * Deliveryprintno or as a flat list when _isJd is set. Presenter must be assigned before InitView
 * is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.CommonUtil;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.JdOrderPrint.Common;

namespace jalrero.JdOrderPrint.View
{
    public partial class LogisticsPluralityPrintView : XtraForm
    {
        /// <summary>
        /// Set only by RefDataGrid, so both stay false until it runs. Until then, print and preview
        /// take the non-_isJd branches.
        /// </summary>
        private bool _isUnit;
        private bool _isJd;

        /// <summary>
        /// Holds the list from the last InitView call that had at least one order. GetBillorder
        /// reads station fields from it, and linkLabel1 passes it on. It stays null if InitView
        /// only ever got a null or empty list.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        public LogisticsPluralityPrintView()
        {
            InitializeComponent();

            // Uses the shared toolbox icon, so this form looks like the rest of the tool.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Called for every row in InitView and in every button handler, so it must be set before
        /// InitView runs.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        public void InitView(IList<Bill_order> billOrderList)
        {
            //绑定数据

            dgvPrintInfo.AddCheckBoxColumn();
            dgvPrintInfo.CheckBoxColumnVisible = true;
            // Rows are cleared before the empty check. A null or empty list therefore leaves an
            // empty grid and keeps the previous _billOrderList.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
                return;
            _billOrderList = billOrderList;

            foreach (var v_billOrder in billOrderList)
            {
                var index = dgvPrintInfo.Rows.Add();
                var row = dgvPrintInfo.Rows[index];

                row.Cells["Id"].Value = v_billOrder.Id;
                // When no shop is found, the Sys and shop cells stay empty and the row is still
                // added.
                var shop = Presenter.GetShopById(v_billOrder.Shopid);
                if (shop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    row.Cells["shop"].Value = shop.Name;
                }
                row.Cells["orderCode"].Value = v_billOrder.Ordercode;
                row.Cells["productName"].Value = v_billOrder.Productname;
                row.Cells["buyerNick"].Value = v_billOrder.Buyernick;
                row.Cells["printer"].Value = v_billOrder.Logisticsprinter;
                row.Cells["logisticsCompanyId"].Value = v_billOrder.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = v_billOrder.Logisticscompany;
                row.Cells["logisticsNo"].Value = v_billOrder.Logisticsno;
                // This changes the passed order itself, not only the cell. A PackageNum of 0
                // becomes 1 in the grid and in the object held by _billOrderList.
                if (v_billOrder.PackageNum < 1)
                    v_billOrder.PackageNum = 1;
                row.Cells["packageCount"].Value = v_billOrder.PackageNum;
                // Only the value 1 counts as printed; any other value shows the unprinted text.
                row.Cells["isLogisticsPrinted"].Value = v_billOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
                row.Cells["SetPrint"].Value = "设置打印信息";
                // Later methods read the order from Tag rather than from cell values, so Tag is
                // what actually gets printed.
                row.Tag = v_billOrder;
                dgvPrintInfo.SortRowHeaderIndex();
            }
        }
        /// <summary>
        /// Updates only the rows that are selected. For each selected row it scans every order in
        /// every group and matches on the hidden Id, ignoring the dictionary keys. If an Id appears
        /// twice, the last match wins. It also stores isUnit and isJd for the print and preview
        /// paths.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, bool isUnit, bool isJd)
        {
            _isUnit = isUnit;
            _isJd = isJd;
            foreach (DataGridViewRow row in dgvPrintInfo.SelectedRows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order v_order in dicPrintNoAndOrderList[key])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == v_order.Id)
                        {
                            row.Cells["printer"].Value = v_order.Logisticsprinter;
                            row.Cells["logisticsCompanyId"].Value = v_order.Logisticscompanyid;
                            row.Cells["logisticsCompany"].Value = v_order.Logisticscompany;
                            if (v_order.PackageNum < 1)
                                v_order.PackageNum = 1;
                            row.Cells["packageCount"].Value = v_order.PackageNum;
                            // Cuts the waybill number at its first hyphen, on the order object as
                            // well as in the cell. For example, "123-2" becomes "123".
                            if (v_order.Logisticsno != null && v_order.Logisticsno.Contains("-"))
                            {
                                v_order.Logisticsno = v_order.Logisticsno.Substring(0, v_order.Logisticsno.IndexOf("-"));
                            }
                            row.Cells["logisticsNo"].Value = v_order.Logisticsno;
                            // Logisticsprinttmpid is a hidden column, filled here but not set by
                            // InitView.
                            row.Cells["Logisticsprinttmpid"].Value = v_order.Logisticsprinttmpid;
                            // Replacing Tag makes print and preview use the printer and template
                            // settings from this dictionary.
                            row.Tag = v_order;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the designer's chooseSalerView2 as a plain XtraUserControl.
        /// </summary>
        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView2; }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            // Collects orders from highlighted rows (row.Selected), not from any separate checkbox
            // state.
            IList<Bill_order> chooseOrderList = new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                if (!dgvPrintInfo.Rows[i].Selected)
                {
                    continue;
                }

                Bill_order v_order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                chooseOrderList.Add(v_order);
            }
            if (chooseOrderList.Count <= 0)
            {
                MessageBox.Show("请选择想要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // After the presenter's settings view returns, the chosen orders are reloaded by order
            // code. Rows are then matched by Id.
            Presenter.StartLogisticsPrintSetView(chooseOrderList);
            //更新数据
            IList<string> orderCodeList = new List<string>();
            foreach (var v_bill_order in chooseOrderList)
            {
                orderCodeList.Add(v_bill_order.Ordercode);
            }
            // This is always true here, because chooseOrderList had at least one entry. Each
            // reloaded order carries the settings just made.
            if (orderCodeList != null && orderCodeList.Count > 0)
            {
                IList<Bill_order> selectBillOrderList = Presenter.GetOrderListByOrderCodes(orderCodeList);
                for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
                {
                    foreach (var billOrder in selectBillOrderList)
                    {
                        if (DataConvert.ToInt(dgvPrintInfo.Rows[i].Cells["Id"].Value) == billOrder.Id)
                        {
                            // Only the company and waybill number cells are rewritten. The Tag
                            // gets the whole reloaded order, so print and preview see its printer
                            // and template even where cells show older text.
                            dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            dgvPrintInfo.Rows[i].Tag = billOrder;
                        }
                    }
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {

            // Check concatenates its messages. If the seller message is anywhere in the result,
            // only that message is shown and nothing else is validated.
            if (Check().IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var isExit = false;
            bool iscainiaoPrinted = false;

            // Scans every row, selected or not. A row without a template name aborts the print.
            // The first template name containing 电子面单 stops the scan, so rows after it are not
            // checked here.
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;

                if (string.IsNullOrEmpty(order.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("请先设置打印信息！", "提示", MessageBoxButtons.OK);
                    return;
                }

                if (order.Logisticsprinttmpname.Contains("电子面单"))
                {
                    isExit = true;
                    break;
                }
            }

            // A missing setting defaults to the empty string, so the component check below runs
            // only when the setting is exactly "true".
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "") == "true")
            {
                iscainiaoPrinted = true;
            }

            // Component checks apply only when a 电子面单 template was found, the setting above is on,
            // and _isJd is false.
            if (isExit && iscainiaoPrinted && !_isJd)
            {

                // A missing UseYunCaiNiao setting counts as "true". That path asks the presenter
                // whether the client is running; otherwise it checks a COM class registration in
                // the registry. On either failure it may open the download page, then always
                // returns without printing.
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                {
                    //启动菜鸟客户端打印
                    if (!Presenter.CheckIsExit())
                    {
                        if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                        }
                        return;
                    }
                }
                else
                {

                    //菜鸟单机打印版
                    if (!ComRegisterState.GetComRegisterState("CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32"))
                    {
                        if (XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                        }
                        return;
                    }
                }
            }


            // Check is run again here because the earlier call was used only to look for the
            // seller message.
            if (string.IsNullOrEmpty(Check()))
            {

                if (_isJd)
                {
                    // The _isJd path passes every row as a flat list, with true as the last
                    // argument; preview passes false. The form stays open after this call.
                    IList<Bill_order> dicOrderList = GetSinglePrintInfo();

                    Presenter.LogisticsPrintedViewJD(dicOrderList, _isUnit, false, iscainiaoPrinted, true);

                }
                else
                {
                    // The other path groups rows by printer, then by Deliveryprintno, and closes
                    // the form after handing them over.
                    var dic = GetPrintNameAndSinglePrintInfo();
                    Presenter.LogisticsPluralityPrinted(dic);
                    this.Close();
                }

            }
            else
            {
                MessageBox.Show(Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {

            if (Check().IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var isExit = false;
            bool iscainiaoPrinted = false;

            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {

                // Before anything is checked, GetBillorder copies station and transport fields
                // from _billOrderList onto each Tag order. As with printing, the scan stops at the
                // first 电子面单 template, so later rows do not get these fields here.
                var order = GetBillorder(dgvPrintInfo.Rows[i].Tag as Bill_order);

                if (string.IsNullOrEmpty(order.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("请先设置打印信息！", "提示", MessageBoxButtons.OK);
                    return;
                }

                if (order.Logisticsprinttmpname.Contains("电子面单"))
                {
                    isExit = true;
                    break;
                }
            }

            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "") == "true")
            {
                iscainiaoPrinted = true;
            }

            // Unlike printing, preview runs the component checks after Check, only on the
            // non-_isJd path, and only when isExit and iscainiaoPrinted are both set.
            if (string.IsNullOrEmpty(Check()))
            {
                if (_isJd)
                {
                    IList<Bill_order> dicOrderList = GetOrderList();
                    Presenter.LogisticsPrintedViewJD(dicOrderList, _isUnit, false, iscainiaoPrinted, false);
                }
                else
                {
                    // Preview groups only by Deliveryprintno, not by printer.
                    var dic = GetPrintNoAndOrderList();

                    if (isExit && iscainiaoPrinted)
                    {
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
                        {
                            //启动菜鸟客户端打印
                            if (!Presenter.CheckIsExit())
                            {
                                // Choosing OK opens the download page and returns. Cancel falls
                                // through to the end, so in both cases no preview is shown.
                                if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                                    return;
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPluralityPrintedView(dic);
                                return;
                            }
                        }
                        else
                        {
                            //菜鸟单机打印版
                            if (!ComRegisterState.GetComRegisterState("CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32"))
                            {
                                if (XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                                    return;
                                }
                            }
                            else
                            {
                                Presenter.LogisticsPluralityPrintedView(dic);
                                return;
                            }
                        }
                    }
                    else
                    {

                        Presenter.LogisticsPluralityPrintedView(dic);
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show(Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Finds the order in _billOrderList with the same Id and copies six fields onto the given
        /// object. It returns that same instance, or leaves it unchanged when no Id matches. It
        /// needs _billOrderList to be non-null.
        /// </summary>
        private Bill_order GetBillorder(Bill_order order)
        {
            foreach (var item in _billOrderList)
            {
                if (order.Id == item.Id)
                {
                    order.StartStation = item.StartStation;
                    order.EndStation = item.EndStation;
                    order.JDPromiseType = item.JDPromiseType;
                    order.SiteName = item.SiteName;
                    order.JDTransType = item.JDTransType;
                    order.ExpressOperationMode = item.ExpressOperationMode;
                    break;
                }
            }

            return order;
        }

        /// <summary>
        /// 信息检验
        /// </summary>
        /// <returns>错误信息，为空表示通过</returns>
        private string Check()
        {
            // Empty means the checks passed. Only the first row missing Deliveryprintno or
            // Logisticsprinter adds a message. The seller check result is then appended, so both
            // messages can appear together.
            string messge = string.Empty;
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                var order = row.Tag as Bill_order;
                var printNo = order.Deliveryprintno;
                var printer = order.Logisticsprinter;

                if (string.IsNullOrEmpty(printNo) || string.IsNullOrEmpty(printer))
                {
                    messge = "打印机不能为空，请设置打印信息";
                    break;
                }
            }
            messge = messge + Presenter.CheckSaler();
            return messge;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <returns></returns>
        private IList<Bill_order> GetOrderList()
        {
            // Returns every row's Tag in grid order, whether or not the row is selected.
            IList<Bill_order> dicOrderList = new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                var printNo = order.Deliveryprintno;
                dicOrderList.Add(order);
            }

            return dicOrderList;
        }

        /// <summary>
        /// 单台打印机打印
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            // Groups Tags by Deliveryprintno and keeps row order within each group. For example,
            // rows with A, B, A give {A:[row1, row3], B:[row2]}. Check has already rejected empty
            // keys.
            Dictionary<string, IList<Bill_order>> dicOrderList = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> orderList = new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                var printNo = order.Deliveryprintno;
                if (!dicOrderList.ContainsKey(printNo))
                {
                    dicOrderList.Add(printNo, new List<Bill_order>() { order });
                }
                else
                {
                    dicOrderList[printNo].Add(order);
                }
            }

            return dicOrderList;
        }
        /// <summary>
        /// 根据快递单细节单独打印
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {

            // Two-level grouping: printer, then Deliveryprintno, then orders. For example, rows
            // (P1,A), (P1,B), (P2,A) give {P1:{A:[r1], B:[r2]}, P2:{A:[r3]}}.
            Dictionary<string, Dictionary<string, IList<Bill_order>>> dicOrderList = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();

            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = null;

            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                var printer = order.Logisticsprinter;
                var printNo = order.Deliveryprintno;

                if (dicOrderList.ContainsKey(printer))
                {
                    dicPrintNoAndOrderList = dicOrderList[printer];
                    if (dicPrintNoAndOrderList.ContainsKey(printNo))
                    {
                        dicPrintNoAndOrderList[printNo].Add(order);
                    }
                    else
                    {
                        dicPrintNoAndOrderList[printNo] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
                    dicPrintNoAndOrderList[printNo] = new List<Bill_order>() { order };
                    dicOrderList.Add(printer, dicPrintNoAndOrderList);
                }
            }

            return dicOrderList;
        }


        private IList<Bill_order> GetSinglePrintInfo()
        {

            // Returns every row's Tag as a flat list, in grid order, without grouping.
            IList<Bill_order> dicOrderList = new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                var order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                var printer = order.Logisticsprinter;
                var printNo = order.Deliveryprintno;
                dicOrderList.Add(order);
            }
            return dicOrderList;
        }

        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on headers (index -1) are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // Only a left click on the SetPrint link column opens settings. A click with only
            // Shift or only Control held does not, so those stay available for multi-row
            // selection.
            if ((e.Button == MouseButtons.Left) && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control && dgvPrintInfo.Columns[e.ColumnIndex].Name == "SetPrint")
            {
                //设置打印信息

                //选择单据
                IList<Bill_order> chooseOrderList = new List<Bill_order>();
                var order = dgvPrintInfo.Rows[e.RowIndex].Tag as Bill_order;
                chooseOrderList.Add(order);
                // Same reload as btnSetPrint_Click, but for the clicked row alone, whether or not
                // it is selected.
                Presenter.StartLogisticsPrintSetView(chooseOrderList);
                //更新数据
                IList<string> orderCodeList = new List<string>();
                foreach (var v_bill_order in chooseOrderList)
                {
                    orderCodeList.Add(v_bill_order.Ordercode);
                }
                if (orderCodeList != null && orderCodeList.Count > 0)
                {
                    IList<Bill_order> selectBillOrderList = Presenter.GetOrderListByOrderCodes(orderCodeList);
                    for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
                    {
                        foreach (var billOrder in selectBillOrderList)
                        {
                            if (DataConvert.ToInt(dgvPrintInfo.Rows[i].Cells["Id"].Value) == billOrder.Id)
                            {
                                dgvPrintInfo.Rows[i].Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                                dgvPrintInfo.Rows[i].Cells["logisticsNo"].Value = billOrder.Logisticsno;
                                dgvPrintInfo.Rows[i].Tag = billOrder;
                            }
                        }
                    }
                }
            }
        }

        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Select all: marks every row as selected in the grid.
            dgvPrintInfo.SelectAll();
        }

        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                // Inverts each row's selection. This matters because btnSetPrint and RefDataGrid
                // work on selected rows.
                row.Selected = !row.Selected;
            }
        }

        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clears the selection through the grid's own ClearSelect method.
            dgvPrintInfo.ClearSelect();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first. The other view then gets the list from InitView, not the
            // reloaded orders now in row Tags.
            Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }
    }
}
