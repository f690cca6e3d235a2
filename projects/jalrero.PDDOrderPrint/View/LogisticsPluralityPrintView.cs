/*
 * Shows a grid of orders for printing courier slips across several printers, and hands the chosen
 * orders to an `IOrdersPrintPresenter` to preview or print them. `InitView` fills one row per
 * order and stores each order object in the row's `Tag`. Setting dialogs, refresh calls and
 * validation all read or replace that `Tag`, not the visible cells. `Print` validates every row,
 * decides whether a print component has to be checked, then groups the rows and hands them to the
 * presenter. The presenter must be assigned before `InitView` or any button handler runs, because
 * they all call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;


namespace jalrero.PDDOrderPrint.View
{
    public class LogisticsPluralityPrintView : XtraForm
    {
        public LogisticsPluralityPrintView()
        {
            InitializeComponent();
            Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be set before `InitView` is called, since `InitView` calls `GetShopById` on it once
        /// per order; a null presenter throws on the first row.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// The list passed to the last non-empty `InitView` call, handed back to the presenter when
        /// switching view; stays null if `InitView` only ever got an empty or null list.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.AddCheckBoxColumn();
            dgvPrintInfo.CheckBoxColumnVisible = true;
            // Rows are cleared before the empty check, so a null or empty list leaves an empty
            // grid and keeps the previously stored `_billOrderList`.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (Bill_order itemOrder in billOrderList)
            {
                // `Rows.Add()` returns the new row's index, which is used to fetch the row and
                // fill its cells by column name.
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow dgvr = dgvPrintInfo.Rows[index];
                dgvr.Cells["Id"].Value = itemOrder.Id;

                // When no shop is found, the platform image and shop name cells stay empty but the
                // row is still added.
                Sys_shop shop = Presenter.GetShopById(itemOrder.Shopid);
                if (shop != null)
                {
                    dgvr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dgvr.Cells["shop"].Value = shop.Name;
                }
                dgvr.Cells["orderCode"].Value = itemOrder.Ordercode;
                dgvr.Cells["productName"].Value = itemOrder.Productname;
                dgvr.Cells["buyerNick"].Value = itemOrder.Buyernick;

                dgvr.Cells["printer"].Value = itemOrder.Logisticsprinter;
                dgvr.Cells["logisticsCompanyId"].Value = itemOrder.Logisticscompanyid;
                dgvr.Cells["logisticsCompany"].Value = itemOrder.Logisticscompany;
                dgvr.Cells["logisticsNo"].Value = itemOrder.Logisticsno;
                
                // Only the value 1 shows as printed; 0, negative or any other value shows as not
                // printed.
                dgvr.Cells["isLogisticsPrinted"].Value = (itemOrder.Islogisticsprinted == 1) ? "已打印" : "未打印";
                dgvr.Cells["SetPrint"].Value = "设置打印信息";
                // The order object kept in `Tag` is what `Check`, `Print` and the grouping methods
                // read, so every later refresh must replace it to take effect.
                dgvr.Tag = itemOrder;
                dgvPrintInfo.SortRowHeaderIndex();
            }
        }

        #region RefDataGrid 刷新数据部分
    
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Only rows currently selected are updated. Each selected row is compared by its
            // hidden Id cell against every order in every group, so a row whose Id is in none of
            // the lists keeps its old values.
            foreach (DataGridViewRow dgvr in dgvPrintInfo.SelectedRows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order orderItem in dicPrintNoAndOrderList[key])
                    {
                        if (DataConvert.ToInt(dgvr.Cells["id"].Value) == orderItem.Id)
                        {
                            dgvr.Cells["printer"].Value = orderItem.Logisticsprinter;
                            dgvr.Cells["logisticsCompanyId"].Value = orderItem.Logisticscompanyid;
                            dgvr.Cells["logisticsCompany"].Value = orderItem.Logisticscompany;
                            dgvr.Cells["logisticsNo"].Value = orderItem.Logisticsno;
                            dgvr.Cells["Logisticsprinttmpid"].Value = orderItem.Logisticsprinttmpid;
                            dgvr.Tag = orderItem;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 刷新dgvPrintInfo中的列
        /// </summary>
        /// <param name="dicCaiNiaoPrintOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> dicCaiNiaoPrintOrderList)
        {
            // Same refresh as the other overload but for a different order entity type; the
            // matching row's `Tag` is replaced with that entity object.
            foreach (DataGridViewRow dgvr in dgvPrintInfo.SelectedRows)
            {
                foreach (string key in dicCaiNiaoPrintOrderList.Keys)
                {
                    foreach (Jalrero.OrderCommon.Common.DbEntity.Bill_orders orderItem in dicCaiNiaoPrintOrderList[key])
                    {
                        if (DataConvert.ToInt(dgvr.Cells["id"].Value) == orderItem.Id)
                        {
                            dgvr.Cells["printer"].Value = orderItem.Logisticsprinter;
                            dgvr.Cells["logisticsCompanyId"].Value = orderItem.Logisticscompanyid;
                            dgvr.Cells["logisticsCompany"].Value = orderItem.Logisticscompany;
                            dgvr.Cells["logisticsNo"].Value = orderItem.Logisticsno;
                            dgvr.Cells["Logisticsprinttmpid"].Value = orderItem.Logisticsprinttmpid;
                            dgvr.Tag = orderItem;
                        }
                    }
                }
            }
        }

        #endregion

  
        /// <summary>
        /// Exposes the sender-choice control inside the settings group box; `InitializeComponent`
        /// leaves its `Presenter` null, so it has to be assigned from outside.
        /// </summary>
        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView2; }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        } 

        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            // Collects the `Tag` orders of all selected rows in grid order; with none selected, a
            // notice is shown and no setting view opens.
            IList<Bill_order> listOrder = new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                if (dgvPrintInfo.Rows[i].Selected)
                {
                    Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                    listOrder.Add(order);
                }
            }
            if (listOrder.Count <= 0)
            {
                MessageBox.Show("请选择想要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // After the setting view returns, the orders are reloaded from the presenter by order
            // code. Only rows whose Id matches a reloaded order get new company, waybill number
            // and `Tag`; the printer cell keeps its old text, while the new `Tag` carries the
            // updated printer used by `Check` and grouping.
            Presenter.StartLogisticsPrintSetView(listOrder);
            IList<string> orderCodeList = new List<string>();

            foreach (var order in listOrder)
            {
                orderCodeList.Add(order.Ordercode);
            }
            if (orderCodeList != null && orderCodeList.Count > 0)
            {
                IList<Bill_order> lstBillOrder = Presenter.GetOrderListByOrderCodes(orderCodeList);
                for (int k = 0; k < dgvPrintInfo.Rows.Count; k++)
                {
                    foreach (Bill_order order in lstBillOrder)
                    {
                        if (DataConvert.ToInt(dgvPrintInfo.Rows[k].Cells["Id"].Value) == order.Id)
                        {
                            dgvPrintInfo.Rows[k].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            dgvPrintInfo.Rows[k].Cells["logisticsNo"].Value = order.Logisticsno;
                            dgvPrintInfo.Rows[k].Tag = order;
                        }
                    }
                }
            }
        }
        
    /// <summary>
    /// Returns false when the required print component is not found, after offering to open a
    /// download page; returns true otherwise. With `isUse` equal to "true" the presenter checks the
    /// tool named by `toolName`; any other value checks a COM registration key instead.
    /// </summary>
    public bool ShowCNRecommend(string isUse, string toolName)
        {
            bool isCanPrint = true;
            
            //是拼多多的就展示拼多多的推荐安装

            bool isShowPdd = PddCheck.GetPddShow();
            
            // Compared as an exact, case-sensitive string, so "True" takes the COM-registration
            // branch.
            if (isUse == "true")
            {
                if (!Presenter.CheckIsExit(toolName))
                {
                    isCanPrint = false;
                    if (isShowPdd)
                    {
                        // An empty tool name is treated the same as "pddtool" here; any other tool
                        // name gets the alternative prompt.
                        if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                        {
                            if (XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示",
                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                // The download address comes from system config and falls back to
                                // the built-in address when the setting is empty.
                                string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                                if (string.IsNullOrEmpty(url))
                                {
                                    url =
                                        "https://api.pinduoduo.com/api/app/v1/latest/xunmeng.merchant.windows.orderprinter/windows";
                                }
                                UrlUtil.OpenUrlUseDefaultBrowser(url);
                            }
                        }
                        else
                        {
                            if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示",
                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                UrlUtil.OpenUrlUseDefaultBrowser(
                                    "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");

                            }
                        }
                    }
                    else
                    {
                        if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示",
                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser(
                                "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");

                        }
                    }
                 
                }
            }
            else
            {
                // Looks up the registry path of a COM class's in-process server; if that key is
                // not registered, printing is blocked and the user is offered a download page.
                if (
                    !ComRegisterState.GetComRegisterState(
                        "CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32"))
                {
                    isCanPrint = false;
                    if (XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示",
                                        MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                    }
                }
            }
            return isCanPrint;
        }

        /// <summary>
        /// `isPrint` true prints at once; false previews. A check message containing the
        /// choose-sender text is shown by itself and stops everything before any row is inspected.
        /// </summary>
        private void Print(bool isPrint)
        {
            if (Check().IndexOf("请选择发货人") >= 0)
            {

                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            bool useDz = false;
            bool useCn = false;

            // Every row needs a template name; an empty one aborts with a prompt. A name
            // containing the electronic waybill marker sets `useDz` and ends the scan.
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
                    useDz = true;
                    break;
                }
            }
            //拼多多的需要判断是不是符合拼多多的情况

            bool isPddShow = PddCheck.GetPddShow();
            // The tool setting defaults to empty and the print-record flag defaults to "true", so
            // a fresh user config with no platform display behaves as if the component is used.
            string caiNiaoTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            string isCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            // Decides `useCn`. For example, with platform display on and the tool empty or
            // "pddtool", the result is true; with display off, tool empty and flag "false", the
            // result is false. "sszgtool" gives true in both branches, and "pttool" or any
            // unrecognised value gives false.
            if (isPddShow)
            {
                if (string.IsNullOrEmpty(caiNiaoTool) || caiNiaoTool == "pddtool")
                {
                    useCn = true;
                }
                else
                {
                    if (caiNiaoTool == "sszgtool")
                    {
                        useCn = true;
                    }
                    else
                    {
                        if (caiNiaoTool == "pttool")
                        {
                            useCn = false;
                        }
                        else
                        {
                            useCn = false;
                        }
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(caiNiaoTool))
                {
                    if (isCaiNiaoPrint == "true")
                    {
                        useCn = true;
                    }
                    else
                    {
                        useCn = false;
                    }

                }
                else
                {
                    if (caiNiaoTool == "sszgtool" || caiNiaoTool == "pddtool")
                    {
                        useCn = true;
                    }
                    else
                    {
                        if (caiNiaoTool == "pttool")
                        {
                            useCn = false;
                        }
                        else
                        {
                            useCn = false;
                        }
                    }
                }
            }

            bool isCanPrint = true;
            // The component check runs only when an electronic waybill template was found and
            // `useCn` is true; otherwise printing is allowed without it.
            if(useDz&&useCn)
            {
                // Defaults to "true", which makes `ShowCNRecommend` ask the presenter about the
                // tool instead of checking the registry.
                string isUse = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
                isCanPrint = ShowCNRecommend(isUse, caiNiaoTool);
            }

            // `Check` runs again here, so the sender check is repeated. Printing or previewing
            // happens only when both the row check and the presenter's sender check return no
            // message.
            if (string.IsNullOrEmpty(Check()))
            {
                if (isCanPrint)
                {
                    if (isPrint)
                    {
                        Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrintNameAndSinglePrintInfo = GetPrintNameAndSinglePrintInfo();
                        Presenter.LogisticsPluralityPrinted(dicPrintNameAndSinglePrintInfo);
                    }
                    else
                    {
                        Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = GetPrintNoAndOrderList();
                        Presenter.LogisticsPluralityPrintedView(dicPrintNoAndOrderList);
                    }
                }
                // The form closes whenever validation passes, even when the component check
                // returned false and nothing was printed.
                Close();
                return;
            }
            // On failure the form stays open and shows the combined check message.
            MessageBox.Show(Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        //立即打印
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true);
        }
        //预览打印
        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false);
        }
        //进行一下数据检查
        private string Check()
        {
            // Builds the validation message. The first row lacking a print number or printer adds
            // a single printer message and stops the scan; the presenter's sender message is then
            // appended. An empty result means all checks passed.
            string msg = string.Empty;
            //先进行物流运单检查
            foreach (DataGridViewRow dgvr in dgvPrintInfo.Rows)
            {
                Bill_order order = dgvr.Tag as Bill_order;
             
                string printNo = order.Deliveryprintno;
                string Printer = order.Logisticsprinter;
                if (string.IsNullOrEmpty(printNo) || string.IsNullOrEmpty(Printer))
                {
                    msg = "打印机不能为空，请设置打印信息";
                    break;
                }
            }
            // The row message comes first and the sender message is appended after it, so both can
            // show in one box.
            msg = msg + Presenter.CheckSaler();
            return msg;
        }
        /// <summary>
        /// 得到打印标志及其是该标志下的订单列表
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            // Groups all rows, selected or not, by print number, keeping grid order inside each
            // group. For example, rows A(1), B(2), C(1) give {1:[A,C], 2:[B]}. This runs only
            // after `Check` has passed, so no key is null or empty.
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            //获取表格数据
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;
                string printKey = order.Deliveryprintno;
                //判断字典中是否存在此key
                if (!dicPrintNoAndOrderList.ContainsKey(printKey))
                {
                    dicPrintNoAndOrderList.Add(printKey, new List<Bill_order>() { order });
                }
                else
                {
                    dicPrintNoAndOrderList[printKey].Add(order);
                }
            }
            return dicPrintNoAndOrderList;
        }
        /// <summary>
        /// 获取打印机名称+该打印机下打印标志的订单信息（订单列）
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {
            //返回实体结构
            Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrintNameAndSinglePrintInfo = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();
            // Reused holder for the inner dictionary of the current row's printer; it is
            // reassigned on each row before use.
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrder = null;

            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order order = dgvPrintInfo.Rows[i].Tag as Bill_order;

                string printName = order.Logisticsprinter;
                string printNo = order.Deliveryprintno;
                // Builds a two-level grouping: printer name, then print number, then orders in
                // grid order. For example, A(P1,1), B(P1,2), C(P2,1), D(P1,1) give {P1:{1:[A,D],
                // 2:[B]}, P2:{1:[C]}}.
                if (dicPrintNameAndSinglePrintInfo.ContainsKey(printName))
                {
                    //已经存在这个打印机了
                    //首先先在这个字典里面通过这个打印机，获取改打印机下的订单打印标志，订单打印标志所对应的列表
                    dicPrintNoAndOrder = dicPrintNameAndSinglePrintInfo[printName];
                    //接着在这个打印机下的订单打印标志
                    if (dicPrintNoAndOrder.ContainsKey(printNo))
                    {
                        //先取出订单打印标志所对应的列表 再把信息添加上去
                        dicPrintNoAndOrder[printNo].Add(order);
                    }
                    else
                    {
                        // The first order with a new print number under an existing printer starts
                        // a new list; setting through the indexer also adds the key.
                        dicPrintNoAndOrder[printNo] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    //不存在这个打印机 则创建打印机，再在这个打印机中创建相关的显示机制
                    dicPrintNoAndOrder = new Dictionary<string, IList<Bill_order>>();
                    // A new printer gets a fresh inner dictionary that already holds this order,
                    // and is then added under the printer name.
                    dicPrintNoAndOrder[printNo] = new List<Bill_order>() { order };
                    dicPrintNameAndSinglePrintInfo.Add(printName, dicPrintNoAndOrder);
                }
            }

            return dicPrintNameAndSinglePrintInfo;
        }

        /// <summary>
        /// Clicking the set-print link cell of one row opens the setting view for that single
        /// order, then refreshes matching rows the same way the batch button does.
        /// </summary>
        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on header cells or the row-header area give a negative index and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            // Only a plain left click acts; held Shift or Ctrl are left for multi-row selection.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control &&
                this.dgvPrintInfo.Columns[e.ColumnIndex].Name == "SetPrint")
            {
                IList<Bill_order> listOrder = new List<Bill_order>();
                Bill_order order = dgvPrintInfo.Rows[e.RowIndex].Tag as Bill_order;
                listOrder.Add(order);
                Presenter.StartLogisticsPrintSetView(listOrder);
                IList<string> orderCodeList = new List<string>();

                foreach (var orders in listOrder)
                {
                    orderCodeList.Add(orders.Ordercode);
                }
                if (orderCodeList != null && orderCodeList.Count > 0)
                {
                    IList<Bill_order> lstBillOrder = Presenter.GetOrderListByOrderCodes(orderCodeList);
                    for (int k = 0; k < dgvPrintInfo.Rows.Count; k++)
                    {
                        foreach (Bill_order orders in lstBillOrder)
                        {
                            if (DataConvert.ToInt(dgvPrintInfo.Rows[k].Cells["Id"].Value) == orders.Id)
                            {
                                dgvPrintInfo.Rows[k].Cells["logisticsCompany"].Value = orders.Logisticscompany;
                                dgvPrintInfo.Rows[k].Cells["logisticsNo"].Value = orders.Logisticsno;
                                dgvPrintInfo.Rows[k].Tag = orders;
                            }
                        }
                    }
                }
            }
        }

        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //全选
            dgvPrintInfo.SelectAll();
        }
        /// <summary>
        /// 反选
        /// </summary>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Flips the selection of every row, so selected rows become unselected and the rest
            // become selected.
            foreach (DataGridViewRow drv in dgvPrintInfo.Rows)
            {
                drv.Selected = !drv.Selected;
            }
        }

        /// <summary>
        /// Clears the selection through the grid control's own method.
        /// </summary>
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dgvPrintInfo.ClearSelect();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first, then the presenter receives the list stored by `InitView`,
            // which may be null.
            Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components; released in `Dispose`.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release its controls.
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
        /// Builds the controls and the grid's columns. The column `Name` values set here are the
        /// keys used by every `Cells[...]` lookup in this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chooseSalerView2 = new ChooseSalerView();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintView = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetPrint = new DevExpress.XtraEditors.SimpleButton();
            this.dgvPrintInfo = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.Logisticsprinttmpid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetPrint = new System.Windows.Forms.DataGridViewLinkColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Logisticscompanyid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chooseSalerView2);
            this.groupBox1.Location = new System.Drawing.Point(10, 390);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 120);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // chooseSalerView2
            // 
            this.chooseSalerView2.Location = new System.Drawing.Point(21, 31);
            this.chooseSalerView2.Name = "chooseSalerView2";
            this.chooseSalerView2.Presenter = null;
            this.chooseSalerView2.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView2.TabIndex = 0;
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(757, 526);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(660, 526);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "立即打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintView
            // 
            this.btnPrintView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintView.Location = new System.Drawing.Point(560, 526);
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintView.TabIndex = 15;
            this.btnPrintView.Text = "预览首张";
            this.btnPrintView.Click += new System.EventHandler(this.btnPrintView_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(7, 531);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 14);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到单台打印机同时打印模式";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(85, 362);
            this.linkAllFalse.Name = "linkAllFalse";
            this.linkAllFalse.Size = new System.Drawing.Size(43, 14);
            this.linkAllFalse.TabIndex = 32;
            this.linkAllFalse.TabStop = true;
            this.linkAllFalse.Text = "全不选";
            this.linkAllFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllFalse_LinkClicked);
            // 
            // linkReverse
            // 
            this.linkReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkReverse.AutoSize = true;
            this.linkReverse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkReverse.Location = new System.Drawing.Point(49, 362);
            this.linkReverse.Name = "linkReverse";
            this.linkReverse.Size = new System.Drawing.Size(31, 14);
            this.linkReverse.TabIndex = 31;
            this.linkReverse.TabStop = true;
            this.linkReverse.Text = "反选";
            this.linkReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReverse_LinkClicked);
            // 
            // linkAll
            // 
            this.linkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAll.AutoSize = true;
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(13, 362);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 30;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 14);
            this.label1.TabIndex = 33;
            this.label1.Text = "打印信息设置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(98, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(319, 14);
            this.label3.TabIndex = 59;
            this.label3.Text = "打印快递单前，请先为订单设置好打印机和快递模版等信息";
            // 
            // btnSetPrint
            // 
            this.btnSetPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetPrint.Location = new System.Drawing.Point(423, 4);
            this.btnSetPrint.Name = "btnSetPrint";
            this.btnSetPrint.Size = new System.Drawing.Size(117, 26);
            this.btnSetPrint.TabIndex = 61;
            this.btnSetPrint.Text = "批量设置打印信息";
            this.btnSetPrint.Click += new System.EventHandler(this.btnSetPrint_Click);
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvPrintInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.CheckBoxColumnVisible = true;
            this.dgvPrintInfo.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Logisticsprinttmpid,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.SetPrint,
            this.buyerNick,
            this.printer,
            this.logisticsCompany,
            this.logisticsNo,
            this.Logisticscompanyid,
            this.isLogisticsPrinted,
            this.productName});
            this.dgvPrintInfo.DispalyTotalInfo = true;
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 37);
            this.dgvPrintInfo.Margin = new System.Windows.Forms.Padding(2);
            this.dgvPrintInfo.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersWidth = 50;
            this.dgvPrintInfo.RowTemplate.Height = 18;
            this.dgvPrintInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 311);
            this.dgvPrintInfo.TabIndex = 62;
            this.dgvPrintInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPrintInfo_CellMouseDown);
            // 
            // Logisticsprinttmpid
            // 
            this.Logisticsprinttmpid.HeaderText = "Logisticsprinttmpid";
            this.Logisticsprinttmpid.Name = "Logisticsprinttmpid";
            this.Logisticsprinttmpid.ReadOnly = true;
            this.Logisticsprinttmpid.Visible = false;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Sys.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Sys.Width = 55;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Width = 85;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // SetPrint
            // 
            this.SetPrint.HeaderText = "设置打印信息";
            this.SetPrint.Name = "SetPrint";
            this.SetPrint.ReadOnly = true;
            this.SetPrint.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SetPrint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SetPrint.Width = 95;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 85;
            // 
            // printer
            // 
            this.printer.HeaderText = "打印机";
            this.printer.Name = "printer";
            this.printer.ReadOnly = true;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            // 
            // Logisticscompanyid
            // 
            this.Logisticscompanyid.HeaderText = "Logisticscompanyid";
            this.Logisticscompanyid.Name = "Logisticscompanyid";
            this.Logisticscompanyid.ReadOnly = true;
            this.Logisticscompanyid.Visible = false;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 90;
            // 
            // productName
            // 
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // LogisticsPluralityPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 563);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.btnSetPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkAllFalse);
            this.Controls.Add(this.linkReverse);
            this.Controls.Add(this.linkAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPrintView);
            this.Controls.Add(this.linkLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsPluralityPrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印快递单（多台打印机）";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnCancle;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnPrintView;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkAllFalse;
        private System.Windows.Forms.LinkLabel linkReverse;
        private System.Windows.Forms.LinkLabel linkAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnSetPrint;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvPrintInfo;
        private ChooseSalerView chooseSalerView2;
        /// <summary>
        /// The Logisticsprinttmpid, Id and Logisticscompanyid columns are hidden; they hold values
        /// used for row matching and refreshes rather than for display.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Logisticsprinttmpid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewLinkColumn SetPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn printer;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Logisticscompanyid;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
    }


}
