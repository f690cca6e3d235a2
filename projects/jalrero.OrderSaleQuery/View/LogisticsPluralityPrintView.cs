/*
 * Shows a list of orders in a grid, collects per-order printer and template settings through the
 * presenter, and sends the orders on for printing or preview grouped by printer. InitView fills
 * one row per order and stores each Bill_order in the row's Tag; every later step reads orders
 * from Tag, not from cells. When the presenter sends back updated orders, RefDataGrid swaps them
 * into the selected rows. Printing first runs Check, then groups all rows by Logisticsprinter and
 * then by Deliveryprintno; preview groups by Deliveryprintno only. Presenter must be set before
 * any button or link is used, since every handler calls it directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using WindowsFormsApplicationDataGridView;
using Renrafen.ToolBox.Controls;
using Renrafen.CommonUtil;
using jalrero.Controls.DistributionWindow;
using jalrero.OrderCommon.Common;
using RenrafenDataGridView;
using jalrero.Controls;
using jalrero.Common;
using RenrafenDataGridViewUIFactory.StyleHandle;

namespace jalrero.OrderSaleQuery.View
{
    public partial class LogisticsPluralityPrintView : XtraForm
    {
        #region 构造

        public LogisticsPluralityPrintView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #endregion

        #region public 属性

        #region public IOrdersPrintPresenter Presenter

        /// <summary>
        /// Receives the set-print, print, preview, saler-check and view-switch requests from this
        /// form.
        /// </summary>
        private IOrdersPrintPresenter _presenter;
        public IOrdersPrintPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// Holds the list last passed to InitView with at least one order; it is handed back to the
        /// presenter when switching to single-printer mode.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        #endregion

        #endregion

        #region public 方法

        #region 初始化窗体

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // These steps run before the empty check, so the grid is prepared and cleared even
            // when the list is null or empty.
            this.dgvPrintInfo.AddCheckBoxColumn();
            this.dgvPrintInfo.CheckBoxColumnVisible = true;

            this.dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }

            // Set only after the empty check, so a null or empty list leaves any earlier value in
            // place.
            _billOrderList = billOrderList;
            
            foreach (var entity in billOrderList)
            {
                int index = this.dgvPrintInfo.Rows.Add();
                DataGridViewRow dgvrow = this.dgvPrintInfo.Rows[index];
                dgvrow.Cells["Id"].Value = entity.Id;
                dgvrow.Cells["orderCode"].Value = entity.Ordercode;
                dgvrow.Cells["productName"].Value = entity.Productname;
                dgvrow.Cells["buyerNick"].Value = entity.Buyernick;
                dgvrow.Cells["printer"].Value = entity.Logisticsprinter;
                dgvrow.Cells["logisticsCompanyId"].Value = entity.Logisticscompanyid;
                dgvrow.Cells["logisticsCompany"].Value = entity.Logisticscompany;
                dgvrow.Cells["logisticsNo"].Value = entity.Logisticsno;
                // Only the value 1 shows as printed; any other value shows as not printed.
                dgvrow.Cells["isLogisticsPrinted"].Value = entity.Islogisticsprinted == 1 ? "已打印" : "未打印";
                dgvrow.Cells["SetPrint"].Value = "设置打印信息";

                // Check, the grouping methods and the set-print handlers all take the order from
                // Tag, so this link must be kept for every row.
                dgvrow.Tag = entity;
                this.dgvPrintInfo.SortRowHeaderIndex();
            }
        }



        /// <summary>
        /// Updates only rows that are selected when called. For each one it scans every order in
        /// every list and matches on the Id cell; a match rewrites the printer, company, waybill
        /// and template cells and replaces Tag with the new order. For example, if row Id 7 is
        /// selected and the dictionary holds an order with Id 7, that row's Tag becomes that order;
        /// an unselected row 7 would keep its old Tag.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            #region 更改datagridview单元格信息

            foreach (DataGridViewRow dgvRow in this.dgvPrintInfo.SelectedRows)
            {
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[printNo])
                    {
                        if (DataConvert.ToInt(dgvRow.Cells["id"].Value) == order.Id)
                        {
                            dgvRow.Cells["printer"].Value = order.Logisticsprinter;
                            dgvRow.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                            dgvRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            dgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            dgvRow.Cells["Logisticsprinttmpid"].Value = order.Logisticsprinttmpid;
                            dgvRow.Tag = order;
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Exposes the saler chooser placed in the print-settings group box as a plain
        /// XtraUserControl.
        /// </summary>
        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView2; }
        }

        #endregion

        #endregion

        #region 事件

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gathers Tag orders of selected rows in grid order and opens the settings view; with
        /// nothing selected an empty list is passed.
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
            {
                if (this.dgvPrintInfo.Rows[i].Selected==true)//勾选行
                {
                    Bill_order billOrder = this.dgvPrintInfo.Rows[i].Tag as Bill_order;
                    billOrderList.Add(billOrder);
                }
            }
            //打开设置打印信息窗体
            this._presenter.StartLogisticsPrintSetView(billOrderList);
        }
        /// <summary>
        /// 多台打印机同时打印
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // An empty result from Check means every row has print settings and the saler check
            // passed. All rows, not only selected ones, are grouped and sent, then the form
            // closes; on failure Check runs again to supply the message.
            if (string.IsNullOrEmpty(this.Check()))
            {
                Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrintNameAndSinglePrintInfo = this.GetPrintNameAndSinglePrintInfo();

                this._presenter.LogisticsPluralityPrinted(dicPrintNameAndSinglePrintInfo);
                this.Close();
            }
            else
            {
                MessageBox.Show(this.Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            // Preview groups by Deliveryprintno alone and leaves the form open.
            if (string.IsNullOrEmpty(this.Check()))
            {
                Dictionary<string/*快递单打印机*/, IList<Bill_order>> printNoAndOrderList=this.GetPrintNoAndOrderList();
            
            this._presenter.LogisticsPluralityPrintedView(printNoAndOrderList);
            }
            else
            {
                MessageBox.Show(this.Check(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Scans rows until the first order missing Deliveryprintno or Logisticsprinter and records
        /// one message for it. The presenter's CheckSaler text is then appended, so the result is
        /// empty only when both checks return empty.
        /// </summary>
        private string Check()
        {
            string strCheck=string.Empty;
            foreach (DataGridViewRow row in this.dgvPrintInfo.Rows)
            {
                Bill_order billOrder = row.Tag as Bill_order;
                string printName = billOrder.Deliveryprintno;
                string printerName = billOrder.Logisticsprinter;
                if (string.IsNullOrEmpty(printName) || string.IsNullOrEmpty(printerName))
                {
                    strCheck= "打印机不能为空，请设置打印信息";
                    break;
                }  
            }
            string checkSaler = this._presenter.CheckSaler();
            strCheck = strCheck + checkSaler;
            return strCheck;
        }

        /// <summary>
        /// 键：添加key是打印机的名字，值：该打印机打印的快递单，是这些快递单的打印机同一个打印方式
        /// </summary>
        /// <returns></returns>
        private Dictionary<string/*快递单打印机*/, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            // Groups every row by Deliveryprintno, keeping grid order inside each list. For
            // example, rows with X, Y, X give X: [row 0, row 2] and Y: [row 1].
            Dictionary<string, IList<Bill_order>> dicNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            
            for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order billOrder = this.dgvPrintInfo.Rows[i].Tag as Bill_order;
                string printNo = billOrder.Deliveryprintno;
                if (!dicNoAndOrderList.ContainsKey(printNo))
                {
                    dicNoAndOrderList.Add(printNo, new List<Bill_order> { billOrder });
                }
                else
                {
                    dicNoAndOrderList[printNo].Add(billOrder);
                }
            }
            return dicNoAndOrderList;
        }

        /// <summary>
        /// Builds a two-level grouping: outer key is Logisticsprinter, inner key is Deliveryprintno
        /// (held in the variable named logisticsCompanyId). For example, rows (P1,T1), (P1,T2),
        /// (P2,T1), (P1,T1) give P1: {T1: [r0, r3], T2: [r1]} and P2: {T1: [r2]}.
        /// </summary>
        private Dictionary<string/*快递单打印机*/, Dictionary<string/*物流公司Id*/, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {
            Dictionary<string/*快递单打印机*/, Dictionary<string/*物流公司Id*/, IList<Bill_order>>> dicPrintNameAndSinglePrintInfo = new Dictionary<string/*快递单打印机*/, Dictionary<string, IList<Bill_order>>>();
            // Reused on each pass to point at the inner dictionary of the current row's printer.
            Dictionary<string/*物流公司Id*/, IList<Bill_order>> dicSinglePrintInfo = null;

            for (int i = 0; i < this.dgvPrintInfo.Rows.Count; i++)
            {
                Bill_order billOrder = this.dgvPrintInfo.Rows[i].Tag as Bill_order;
                string PrinterName = billOrder.Logisticsprinter;
                string logisticsCompanyId = billOrder.Deliveryprintno;
                if (dicPrintNameAndSinglePrintInfo.ContainsKey(PrinterName))
                {
                    dicSinglePrintInfo = dicPrintNameAndSinglePrintInfo[PrinterName];
                    if (dicSinglePrintInfo.ContainsKey(logisticsCompanyId))
                    {
                        dicSinglePrintInfo[logisticsCompanyId].Add(billOrder);
                    }
                    else
                    {
                        dicSinglePrintInfo[logisticsCompanyId] = new List<Bill_order> { billOrder };
                    }
                }
                else
                {
                    dicSinglePrintInfo = new Dictionary<string, IList<Bill_order>>();
                    dicSinglePrintInfo[logisticsCompanyId] = new List<Bill_order> { billOrder };

                    dicPrintNameAndSinglePrintInfo.Add(PrinterName, dicSinglePrintInfo);
                }
            }
            return dicPrintNameAndSinglePrintInfo;
        }

        #region 批量设置打印信息

        //点击设置打印信息 单独设置打印信息
        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report a negative row or column index and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // Only a left click without Shift or Control alone opens settings, leaving those keys
            // free for extending the row selection.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control)
            {
                if (this.dgvPrintInfo.Columns[e.ColumnIndex].Name == "SetPrint")
                {
                    IList<Bill_order> billOrderList = new List<Bill_order>();
                    DataGridViewRow row = this.dgvPrintInfo.Rows[e.RowIndex];

                    Bill_order order = row.Tag as Bill_order;
                    billOrderList.Add(order);
                    // Opens the settings view for this one row's order only.
                    this._presenter.StartLogisticsPrintSetView(billOrderList);
                }
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Selects every row; btnSetPrint and RefDataGrid work on the selection.
            this.dgvPrintInfo.SelectAll();
        }

        /// <summary>
        /// 反选
        /// </summary>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow dgr in this.dgvPrintInfo.Rows)
            {
                // Flips each row's selection on its own, so selected rows become unselected and
                // the rest become selected.
                dgr.Selected = !dgr.Selected;
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dgvPrintInfo.ClearSelect();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes this form first, then asks the presenter to switch modes with the list kept
            // from InitView.
            this.Close();
            _presenter.LogisticsChangeView(this._billOrderList);
        }

        #endregion

        #endregion

    }
}
