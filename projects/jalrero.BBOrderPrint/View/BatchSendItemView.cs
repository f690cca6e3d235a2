/*
 * Lists orders for batch shipping in a grid with one row per order. Hidden columns (orderId,
 * shopId, stateId, logisticsType) hold the values that btnSend_Click later reads back into new
 * Bill_order objects, and each row's Tag keeps the original order. BindView fills the grid from a
 * supplied list, and btnAdd_Click appends orders found by a typed or scanned waybill number, using
 * orderCodeList to skip codes already listed. The send handler passes the collected orders to
 * Presenter.SendItem; progress comes back through InitialView and SetProgress, and results through
 * RefreshOrderView, which matches rows by orderId. Presenter must be set before BindView is given
 * a non-empty list or before any order is added, because both paths call it.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.BBOrderPrint.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Drawing;
using System.Diagnostics;
namespace jalrero.BBOrderPrint.View
{
    /// <summary>
    /// 批量发货
    /// </summary>
    public partial class BatchSendItemView : XtraForm
    {
        /// <summary>
        /// Keeps the list passed to BindView; btnSend_Click and btnBatchEdit_Click declare locals
        /// with the same name that hide it.
        /// </summary>
        private IList<Bill_order> listOrder;

        /// <summary>
        /// 是否正在发货
        /// </summary>
        public bool IsSendItem;

        /// <summary>
        /// Supplies ship companies, shop and platform image lookups, and orders by waybill number,
        /// and receives SendItem and StopSend calls.
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }

        public IPrintSetPresenter PriPresnter { get; set; }

        /// <summary>
        /// Passed on to BatchEditShipInfoView; its ShipTemplate is read after that dialog returns
        /// OK.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// Filled only by GetSysImg, so a row shows a shop name only when GetSysImg has already
        /// found that shop.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Filled together with dicShopIdAndShop, so every cached shop's Sysid has a key here and
        /// GetSysImg's cache hit can index it directly.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Order codes currently in the grid; btnAdd_Click skips codes found here, the del column
        /// removes them, and BindView replaces the list.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();
        /// <summary>
        /// 构造
        /// </summary>
        public BatchSendItemView()
        {
            InitializeComponent();
            // The progress bar stays hidden until InitialView shows it.
            this.renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            this.Icon = ToolServer.ToolBoxIcon;
            // Without the blank new row, every entry in Rows is a real order, and the handlers can
            // call ToString on its cell values while looping.
            dgvOrders.AllowUserToAddRows = false;
            this.IsSendItem = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
        }

        /// <summary>
        /// Collects only rows with stateId 1 and a state text other than exactly "不可发货". A row
        /// missing a company or waybill number aborts the whole send, and so does a No answer to
        /// the rule warning; no partial list is sent.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order = null;
            foreach (DataGridViewRow rows in dgvOrders.Rows)
            {
                int stateId = DataConvert.ToInt(rows.Cells["stateId"].Value);
                // A row showing "不可发货，需预约" still has stateId 1 and passes this exact text
                // comparison. Rows that RefreshOrderView marked "发货成功" are left out because their
                // stateId becomes 2.
                if (stateId == 1 && Convert.ToString(rows.Cells["state"].Value) != "不可发货")//当前订单状态为1且可发货
                {
                    int shopId = DataConvert.ToInt(rows.Cells["shopId"].Value);
                    string orderCode = rows.Cells["orderCode"].Value.ToString();
                    // The combo value is the Shipcompanyid ValueMember. Company 0 is the blank
                    // entry that BindView inserts, so a blank choice fails the check below.
                    int logisticsCompany = DataConvert.ToInt(((DataGridViewComboBoxCell)rows.Cells["logisticsCompany"]).Value);
                    int orderId = DataConvert.ToInt(rows.Cells["orderId"].Value.ToString());
                    int logisticsType = DataConvert.ToInt(rows.Cells["logisticsType"].Value.ToString());
                    order = new Bill_order();
                    order.Id = orderId;
                    order.Shopid = shopId;
                    order.Ordercode = orderCode;
                    order.Logisticscompanyid = logisticsCompany;
                    order.Logisticstype = logisticsType;
                    order.Logisticsno = DataConvert.ToString(rows.Cells["logisticsNo"].Value);
                    if (string.IsNullOrEmpty(order.Logisticsno) || order.Logisticscompanyid <= 0)
                    {
                        XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                        return;
                    }
                    // A number that fails the company's format rule only triggers a warning: Yes
                    // keeps this order and goes on, No drops the whole batch.
                    bool isLogicNoValid = LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno);
                    if (!isLogicNoValid)
                    {
                        if (MessageBox.Show("订单编号" + order.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    listOrder.Add(order);
                }
            }
            if (listOrder != null && listOrder.Count > 0)
            {
                // Send stays disabled until BindView or btnAdd_Click enables it again;
                // RefreshOrderView never re-enables it.
                btnSend.Enabled = false;
                Presenter.SendItem(listOrder);
            }
        }

        /// <summary>
        /// Sends every row's Tag order to BatchEditShipInfoView. On OK, it writes the template's
        /// company into every row, and the returned waybill number into each row whose order code
        /// the dialog reports.
        /// </summary>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order = null;
            foreach (DataGridViewRow rows in dgvOrders.Rows)
            {
                order = rows.Tag as Bill_order;
                if (order != null)
                {
                    listOrder.Add(order);
                }
            }
            if (listOrder.Count > 0)
            {
                BatchEditShipInfoView batchEditView = new BatchEditShipInfoView(listOrder);
                batchEditView.ShipTmpAndLogisticNoPresenter = ShipTmpAndLogisticNoPresenter;
                batchEditView.BindShipTemplate();
                DialogResult result = batchEditView.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Every row gets this same company id, including rows whose order code is
                    // missing from dic.
                    int shipCompanyId = ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
                    Dictionary<string, IList<Bill_order>> dic = batchEditView.dicOrderCodeAndOrder;
                    DataGridViewComboBoxCell cell;
                    foreach (DataGridViewRow rows in dgvOrders.Rows)
                    {
                        cell = (DataGridViewComboBoxCell)rows.Cells["logisticsCompany"];
                        cell.Value = shipCompanyId;
                        string orderCode = rows.Cells["orderCode"].Value.ToString();
                        if (dic != null && dic.ContainsKey(orderCode))
                        {
                            // Only the first order stored under a code gives the number. Rows
                            // whose code is absent keep their current number.
                            rows.Cells["logisticsNo"].Value = dic[orderCode][0].Logisticsno;
                        }
                    }
                    // The error text appears after the grid has been updated, so any numbers that
                    // were returned stay applied.
                    if (!string.IsNullOrEmpty(batchEditView.errorMsg))
                    {
                        XtraMessageBox.Show(batchEditView.errorMsg, "错误提示");
                    }
                }
            }
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="cannotSendCount">不能发货的订单数</param>
        /// <param name="listOrder">待发货订单</param>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            // Starting a new list keeps codes from an earlier binding from blocking those orders
            // when they are added again.
            this.orderCodeList = new List<string>();
            txtLogisticNo.Focus();
            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
            this.label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            txtLogisticNo.Text = "";
            this.label2.ForeColor = Color.DarkViolet;

            // Example: 2 unsendable orders and 5 listed orders give a total of 7 in the message.
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int totalOrderCount = cannotSendCount + listOrder.Count;
                lblCannotSend.Text = "共选择" + totalOrderCount + "条订单，其中" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                lblCannotSend.Text = "";
            }
            // The Errors column stays hidden until RefreshOrderView has results to show.
            dgvOrders.Columns["Errors"].Visible = false;
            this.listOrder = listOrder;
            // With no orders, the grid is cleared and sending and batch editing are disabled
            // before any presenter call.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                this.btnBatchEdit.Enabled = false;
                this.btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return;
            }

            // The blank row with id 0 at index 0 gives each combo an empty choice, and orders
            // without a company select it.
            DataTable dtShipCompany = Presenter.GetShowShipCompnay();
            DataRow dr = dtShipCompany.NewRow();
            dr["Shipcompanyid"] = 0;
            dr["Shipcompanyname"] = string.Empty;
            dtShipCompany.Rows.InsertAt(dr, 0);

            dgvOrders.Rows.Clear();
            int index = 0;
            foreach (Bill_order order in listOrder)
            {
                // Only the code list is de-duplicated here; an input list that repeats a code
                // still gets one row per order.
                if (!orderCodeList.Contains(order.Ordercode))
                {
                    this.orderCodeList.Add(order.Ordercode);
                }
                index = dgvOrders.Rows.Add();
                DataGridViewRow rowSelect = dgvOrders.Rows[index];
                rowSelect.Cells["orderId"].Value = order.Id;
                // Numbering is 1-based and follows the row index; deleting a row does not renumber
                // the others.
                rowSelect.Cells["sort"].Value = (index + 1);

                DataGridViewImageCell imageCell = (DataGridViewImageCell)rowSelect.Cells["Sys"];
                // GetSysImg has to run before the shop-name lookup on the next line, because it is
                // what fills dicShopIdAndShop.
                imageCell.Value = GetSysImg(order.Shopid);
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    rowSelect.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                rowSelect.Cells["shopId"].Value = order.Shopid;
                rowSelect.Cells["orderCode"].Value = order.Ordercode;
                rowSelect.Cells["productName"].Value = order.Productname;
                rowSelect.Cells["buyerNick"].Value = order.Buyernick;
                rowSelect.Cells["receiverName"].Value = order.Receivername;
                
                rowSelect.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                rowSelect.Cells["logisticsNo"].Value = order.Logisticsno;
                // This shop comes from ToolServer.ShopData rather than the presenter cache; its
                // Sysid decides the state text.
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                rowSelect.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                rowSelect.Cells["stateId"].Value = order.State;
                rowSelect.Cells["logisticsType"].Value = order.Logisticstype;
                rowSelect.Cells["productNums"].Value = order.Nums;
                rowSelect.Cells["del"].Value = "删除";

                // Batch edit reads this Tag, and so does the del column.
                rowSelect.Tag = order;//以便于点击删除时找到该信息

                BindShipTemplate(order, rowSelect, dtShipCompany);
            }
        }

        /// <summary>
        /// Only state 1 can produce a sendable text. When Sysid is 2 and payAccountType is 3, ppcod
        /// chooses the text: "" gives "不可发货，需预约", and any other value gives "本地发货". Example: state
        /// 1, Sysid 5 gives "可发货"; state 0 always gives "不可发货".
        /// </summary>
        private string GetOrderState(int state, int Sysid, int payAccountType, string ppcod)
        {
            if (state == 1)
            {
                if (Sysid == 2 && payAccountType == 3)
                {
                    if (ppcod == "")
                    {
                        return "不可发货，需预约";
                    }
                    else
                    {
                        return "本地发货";
                    }
                }
                else
                {
                    return "可发货";
                }
            }
            else
            {
                return "不可发货";
            }
        }

        /// <summary>
        /// 绑定物流公司
        /// </summary>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            // Each cell gets the table as its own DataSource. A positive company id is assigned
            // only if a row of the table holds it; otherwise the cell keeps no value.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)(rowSelect.Cells["logisticsCompany"]);
                cell.DataSource = dtShipCompany;
                cell.DisplayMember = "Shipcompanyname";
                cell.ValueMember = "Shipcompanyid";
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow dataRow in dtShipCompany.Rows)
                    {
                        // The ids are compared as strings, so the table column does not have to be
                        // an int.
                        if (dataRow["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            cell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    // An id of 0 selects the blank row inserted by the callers.
                    cell.Value = order.Logisticscompanyid;
                }
            }
        }
        /// <summary>
        /// 初始化显示
        /// </summary>
        /// <param name="taskInfo">当前批量发货操作</param>
        /// <param name="maxValue">进度最大值</param>
        /// <param name="minValue">最小值</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel stays disabled until RefreshOrderView. While a send runs, closing the window
            // is the way to reach the stop prompt in BatchSendItemView_FormClosing.
            this.btnCancel.Enabled = false;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="curValue">当前值</param>
        /// <param name="progressInfo">状态信息</param>
        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // lblMes1 is hidden by BindView until RefreshOrderView shows it, so the last progress
            // text written here is what remains on screen after sending.
            this.lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 刷新订单界面
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // For each result, every row is scanned and matched by the hidden orderId. Success
            // sets stateId 2, so a later send skips that row; failure leaves stateId at 1, so the
            // row is sent again next time.
            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            int gridOrderId = 0;
            foreach (SendItemStateEntity entity in listSendState)
            {
                foreach (DataGridViewRow rows in dgvOrders.Rows)
                {
                    gridOrderId = DataConvert.ToInt(rows.Cells["orderId"].Value);
                    if (gridOrderId == entity.orderId)
                    {
                        if (entity.Success)
                        {
                            rows.Cells["state"].Value = "发货成功";
                            rows.Cells["stateId"].Value = 2;
                            // One success is enough to disable Send, even when other orders in the
                            // same result list failed.
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            rows.Cells["state"].Value = "发货失败";
                            rows.Cells["state"].Style.ForeColor = Color.Red;
                            rows.Cells["Errors"].Value = entity.Errors;
                            rows.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            this.btnCancel.Enabled = true;
        }

        /// <summary>
        /// While a send runs, Yes only asks the presenter to stop and the window stays open;
        /// otherwise the form closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsSendItem)
            {
                DialogResult result = XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            }
            else
            {
                this.Close();
            }

        }

        /// <summary>
        /// Answering No cancels the close; answering Yes requests a stop and lets the form close.
        /// </summary>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsSendItem)
            {
                DialogResult result = XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// On a cache miss, it asks the presenter for the shop and stores both the shop and its
        /// platform image. A shop that is not found returns null and is not cached, so the
        /// presenter is asked again the next time.
        /// </summary>
        private Image GetSysImg(int shopid)
        {
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            else
            {
                Sys_shop shop = Presenter.GetShopById(shopid);
                if (shop != null)
                {
                    dicShopIdAndShop[shopid] = shop;
                    // Each newly seen shop fetches the platform image again and overwrites any
                    // existing entry for that Sysid.
                    dicSysIdAndImage[shop.Sysid] = Presenter.GetSysImage(shop.Sysid);
                    return dicSysIdAndImage[shop.Sysid];
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Adds the orders for the trimmed waybill number, skips codes already listed, and
        /// highlights the new rows. If chkSend is checked, it sends at once those with state 1.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtLogisticNo.Text))
            {
                // With all the text selected, the next scan or typed entry replaces the previous
                // number.
                this.txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;
                IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(this.txtLogisticNo.Text.Trim());
                if (listOrder != null && listOrder.Count > 0)
                {
                    this.btnBatchEdit.Enabled = true;
                    this.btnSend.Enabled = true;

                    IList<Bill_order> listUnSendOrders = new List<Bill_order>();
                    this.label2.Text = "运单号匹配的订单已添加到列表中";
                    this.label2.ForeColor = Color.DarkViolet;
                    DataTable dtShipCompany = Presenter.GetShowShipCompnay();
                    DataRow dr = dtShipCompany.NewRow();
                    dr["Shipcompanyid"] = 0;
                    dr["Shipcompanyname"] = string.Empty;
                    dtShipCompany.Rows.InsertAt(dr, 0);

                    // Resetting every row's colour leaves only this batch's rows highlighted.
                    for (int i = 0; i < this.dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                    int index = 0;
                    foreach (Bill_order order in listOrder)
                    {
                        if (!orderCodeList.Contains(order.Ordercode))
                        {
                            this.orderCodeList.Add(order.Ordercode);

                            index = dgvOrders.Rows.Add();
                            DataGridViewRow rowSelect = dgvOrders.Rows[index];
                            rowSelect.Cells["orderId"].Value = order.Id;
                            rowSelect.Cells["sort"].Value = (index + 1);

                            DataGridViewImageCell imageCell = (DataGridViewImageCell)rowSelect.Cells["Sys"];
                            imageCell.Value = GetSysImg(order.Shopid);
                            if (dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                rowSelect.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                            }
                            rowSelect.Cells["shopId"].Value = order.Shopid;
                            rowSelect.Cells["orderCode"].Value = order.Ordercode;
                            rowSelect.Cells["productName"].Value = order.Productname;
                            rowSelect.Cells["buyerNick"].Value = order.Buyernick;
                            rowSelect.Cells["receiverName"].Value = order.Receivername;
                            rowSelect.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";

                            rowSelect.Cells["logisticsNo"].Value = order.Logisticsno;
                            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                            rowSelect.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod); ;
                            rowSelect.Cells["stateId"].Value = order.State;
                            rowSelect.Cells["logisticsType"].Value = order.Logisticstype;
                            rowSelect.Cells["productNums"].Value = order.Nums;
                            rowSelect.Cells["del"].Value = "删除";

                            rowSelect.Tag = order;//以便于点击删除时找到该信息
                            rowSelect.DefaultCellStyle.BackColor = Color.DarkViolet;
                            BindShipTemplate(order, rowSelect, dtShipCompany);
                            // Auto-send collects every state 1 order, including ones showing
                            // "不可发货，需预约". It does not run the company and number checks that
                            // btnSend_Click makes.
                            if (order.State == 1)
                            {
                                listUnSendOrders.Add(order);
                            }
                        }
                    }
                    if (this.chkSend.Checked)
                    {
                        if (listUnSendOrders.Count > 0)
                        {
                            Presenter.SendItem(listUnSendOrders);
                        }
                    }
                    // The count covers the whole grid. The label changes only when the count is
                    // above zero, so otherwise its earlier text remains.
                    int cannotSendCount = GetNotSentOrder();
                    if (cannotSendCount > 0)
                    {
                        lblCannotSend.Text = "有" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
                    }
                }
                else
                {
                    this.label2.Text = "没有找到与输入运单号匹配的订单";
                    this.label2.ForeColor = Color.Red;
                }
            }
        }
        /// <summary>
        /// 获取不可发货的订单数
        /// </summary>
        /// <returns></returns>
        private int GetNotSentOrder()
        {
            // Counts rows whose state text is anything other than exactly "可发货". Example: rows
            // "可发货", "本地发货" and "发货成功" give 2.
            int count = 0;
            foreach (DataGridViewRow row in this.dgvOrders.Rows)
            {
                if (row.Cells["state"].Value.ToString() != "可发货")
                {
                    count++;
                }
            }
            return count;
        }

        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter, as sent by a scanner after a number, runs the same add as the button.
            if (e.KeyCode == Keys.Return)
            {
                btnAdd_Click(sender, e);
            }
        }

        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have negative indices and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only a plain left click on the del column deletes; Shift or Control clicks are left
            // to row selection.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control)
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    Bill_order order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    if (this.orderCodeList.Contains(order.Ordercode))
                    {
                        // Removing the code lets the same order be added again later by waybill
                        // number.
                        this.orderCodeList.Remove(order.Ordercode);
                    }
                    this.dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The value is read from configuration with "" as the default; an empty result opens
            // nothing.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser( url);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // In the designer's column order, index 6 is the hidden tradeOnline column, and its
            // cell value is started as a process. Inserting or reordering columns changes which
            // column this index refers to.
            if (e.ColumnIndex == 6)
            {
                Process.Start(this.dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }

        }

        /// <summary>
        /// Public, so code outside the form can show a plain message box.
        /// </summary>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }
    }
}
