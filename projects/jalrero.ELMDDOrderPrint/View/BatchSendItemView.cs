/*
 * Shows the orders picked for batch shipping in a grid where the courier and tracking number can
 * be edited, more orders can be added by a typed or scanned tracking number, and rows can be
 * deleted before sending. BindView fills the grid from Bill_order objects: each row keeps its
 * order in Tag and its ids in hidden columns. btnSend_Click and GetGridViewList later rebuild
 * fresh Bill_order objects from the cell values. Presenter.SendItem does the sending, and it
 * reports back through InitialView, SetProgress and RefreshOrderView. orderCodeList tracks the
 * order codes already in the grid, and the two dictionaries cache shop and platform-image lookups.
 * Presenter must be assigned before BindView or btnAdd_Click run, because both ask it for the
 * courier table.
 */
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace jalrero.ELMDDOrderPrint.View
{
    public partial class BatchSendItemView : XtraForm
    {
        /// <summary>
        /// Supplies the courier table, shop and image lookups, tracking-number search, sending,
        /// stopping and export; every grid-filling and sending path here calls it without a null
        /// check.
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }

        public IPrintSetPresenter PriPresnter { get; set; }
        /// <summary>
        /// Passed on to BatchEditShipInfoView; btnBatchEdit_Click reads its
        /// ShipTemplate.Shipcompanyid after that dialog closes with OK.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }
        /// <summary>
        /// Holds the list last passed to BindView; btnAdd_Click and the send handlers work on the
        /// grid rows or on their own local lists, not on this field.
        /// </summary>
        private IList<Bill_order> listOrder;
        /// <summary>
        /// Read by btnCancel_Click, BatchSendItemView_FormClosing and GetGridViewList to treat a
        /// send as running; within this class it is only ever assigned false (constructor,
        /// BindView, RefreshOrderView).
        /// </summary>
        public bool IsSendItem;
        /// <summary>
        /// Cache filled by GetSysImg on the first lookup of a shop id; the shop column is filled
        /// only for shops found here, so a shop the presenter cannot find leaves its name cell
        /// empty.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Platform images keyed by Sysid, so shops on the same platform share one image fetched
        /// once through Presenter.GetSysImage.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();

        /// <summary>
        /// Order codes currently in the grid; btnAdd_Click skips codes already listed, and the
        /// delete column removes the code so the same tracking number can add the order again.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();
        public BatchSendItemView()
        {
            // The designer text of lblCannotSend and lblMes1 shows sample counts, so the
            // constructor and BindView overwrite them before the form is used.
            InitializeComponent();
            //初始化界面上的控件
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            this.Icon = ToolServer.ToolBoxIcon;
            // Without this the grid would show an empty new row, and the send loops would read its
            // null orderCode cell.
            this.dgvOrders.AllowUserToAddRows = false;
            IsSendItem = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
        }

        /// <summary>
        /// Builds one Bill_order per sendable row from the current cell values, so edits to courier
        /// or tracking number are picked up, and hands the whole batch to Presenter.SendItem in one
        /// call.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // An empty grid does nothing; no message is shown.
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            // Local list; the listOrder field set by BindView is not touched here.
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order = null;
            foreach (DataGridViewRow dvrw in dgvOrders.Rows)
            {
                int state = DataConvert.ToInt(dvrw.Cells["stateId"].Value);
                // Rows whose stateId is 2, 3 or 4, or whose displayed state reads 不可发货, are
                // skipped silently instead of aborting the batch. A state text that starts with 不可发货,
                // such as "不可发货，需预约", is skipped as well.
                if (state == 4 || state == 3 || state == 2 || Convert.ToString(dvrw.Cells["state"].Value).StartsWith("不可发货"))
                {
                    continue;
                }
                int shopId = DataConvert.ToInt(dvrw.Cells["shopId"].Value);
                // orderCode is read with ToString() directly, so every row reaching this point
                // must have an order code.
                string orderCode = dvrw.Cells["orderCode"].Value.ToString();

                // The combo cell's Value is the Shipcompanyid bound through ValueMember in
                // BindShipTemplate; the blank first row gives 0.
                int logisticsCompanId = DataConvert.ToInt(((DataGridViewComboBoxCell)dvrw.Cells["logisticsCompany"]).Value);
                int orderId = DataConvert.ToInt(dvrw.Cells["orderId"].Value.ToString());
                int logisticsType = DataConvert.ToInt(dvrw.Cells["logisticsType"].Value.ToString());

                order = new Bill_order();
                order.Id = orderId;
                order.Shopid = shopId;
                order.Ordercode = orderCode;
                // FormattedValue is the displayed courier name; a leading "系统-" marker is
                // stripped, so "系统-X" is sent as "X".
                order.Logisticscompany = dvrw.Cells["logisticsCompany"].FormattedValue.ToString().Replace("系统-", "");
                order.Logisticscompanyid = logisticsCompanId;
                order.Logisticstype = logisticsType;
                order.Logisticsno = DataConvert.ToString(dvrw.Cells["logisticsNo"].Value);
                // A single row with no tracking number or courier stops the whole send, and
                // nothing already collected for earlier rows is sent.
                if (string.IsNullOrEmpty(order.Logisticsno) || order.Logisticscompanyid <= 0)
                {
                    XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");

                    return;
                }
                //单号的检查
                if (!LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno))
                {
                    if (System.Windows.Forms.MessageBox.Show("订单编号" + order.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                listOrder.Add(order);
            }
            // If every row was skipped by state, nothing is sent and the send button stays
            // enabled.
            if (listOrder != null && listOrder.Count > 0)
            {
                // Disabled before the call so a second click cannot send the same batch again;
                // RefreshOrderView does not turn it back on.
                this.btnSend.Enabled = false;
                Presenter.SendItem(listOrder);
            }
        }

        /// <summary>
        /// Opens BatchEditShipInfoView for every row's original order (from Tag), then writes the
        /// chosen courier and tracking numbers back into the grid.
        /// </summary>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> listOrder = new List<Bill_order>();
            foreach (DataGridViewRow dvrw in dgvOrders.Rows)
            {
                // Tag holds the order as loaded, so values edited in the grid since then are not
                // in what the dialog receives.
                Bill_order order = dvrw.Tag as Bill_order;
                if (order!=null)
                {
                    listOrder.Add(order);
                }
            }
            if (listOrder.Count>0)
            {
                BatchEditShipInfoView batchEditShipInfoView = new BatchEditShipInfoView(listOrder);
                batchEditShipInfoView.ShipTmpAndLogisticNoPresenter = this.ShipTmpAndLogisticNoPresenter;
                batchEditShipInfoView.BindShipTemplate();
                // A result other than OK leaves the grid unchanged.
                if (batchEditShipInfoView.ShowDialog() == DialogResult.OK)
                {
                    // The dialog has updated the shared ShipTmpAndLogisticNoPresenter, and its
                    // template's courier id is applied to every row, including rows the dialog
                    // returned no tracking number for.
                    int shipId = this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
                    Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = batchEditShipInfoView.dicOrderCodeAndOrder;
                    foreach (DataGridViewRow dvrw in dgvOrders.Rows)
                    {
                        ((DataGridViewComboBoxCell)dvrw.Cells["logisticsCompany"]).Value = shipId;
                        string orderCode = dvrw.Cells["orderCode"].Value.ToString();
                        // Only rows whose order code is a key in the dialog's result get a new
                        // tracking number, taken from the first order in that code's list; other
                        // rows keep their current number.
                        if (dicOrderCodeAndOrder!=null &&
                          dicOrderCodeAndOrder.ContainsKey(orderCode))
                        {
                            dvrw.Cells["logisticsNo"].Value = dicOrderCodeAndOrder[orderCode][0].Logisticsno;
                        }
                    }
                    // Errors reported by the dialog are shown after the grid update, so partial
                    // results stay in place.
                    if (!string.IsNullOrEmpty(batchEditShipInfoView.errorMsg))
                    {
                        XtraMessageBox.Show(batchEditShipInfoView.errorMsg, "错误提示");
                    }
                }
            }
        }

        /// <summary>
        /// Resets the form to a fresh batch and refills the grid; it can be called again on the
        /// same form, since every control state, the code list and the rows are reset first.
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            orderCodeList = new List<string>();
            // Focus goes to the tracking-number box so a scanner can start typing at once.
            this.txtLogisticNo.Focus();
            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
            this.label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            this.txtLogisticNo.Text = "";
            this.label2.ForeColor = Color.DarkViolet;
            //列出需要发货的订单列表
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int orderCount = cannotSendCount + listOrder.Count;
                this.lblCannotSend.Text = "共选择" + orderCount.ToString() + "条订单，其中" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                this.lblCannotSend.Text = "有" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                this.lblCannotSend.Text = "";
            }
            dgvOrders.Columns["Errors"].Visible = false;
            this.listOrder = listOrder;
            // With nothing to show, both action buttons are disabled and the grid is emptied;
            // btnAdd_Click turns them back on when a scan finds orders.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                this.btnBatchEdit.Enabled = false;
                this.btnSend.Enabled = false;
                this.dgvOrders.Rows.Clear();
                return;
            }
            #region 初始化物流公司数据
            // One courier table is fetched per bind and shared as DataSource by every row's combo
            // cell.
            DataTable dtShipCompany = Presenter.GetShowShipCompnay();
            DataRow null_row = dtShipCompany.NewRow();
            null_row["Shipcompanyid"] = 0;
            null_row["Shipcompanyname"] = string.Empty;
            // Row 0 with id 0 and an empty name lets orders without a courier show a blank cell
            // instead of failing to match the combo's values.
            dtShipCompany.Rows.InsertAt(null_row, 0);
            #endregion

            #region 添出列表中的订单数据
            dgvOrders.Rows.Clear();
            int rowIndex = 0;
            foreach (var order in listOrder)
            {
                // Unlike btnAdd_Click, every order in the list gets a row here; the code list only
                // avoids storing the same code twice.
                if (!orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Add(order.Ordercode);
                }
                rowIndex = dgvOrders.Rows.Add();
                DataGridViewRow curDgvRow = dgvOrders.Rows[rowIndex];
                curDgvRow.Cells["orderId"].Value = order.Id;
                // sort shows the 1-based position at insertion time, so row index 0 shows 1.
                curDgvRow.Cells["sort"].Value = rowIndex + 1;
                ((DataGridViewImageCell)curDgvRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    curDgvRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                curDgvRow.Cells["shopId"].Value = order.Shopid;
                curDgvRow.Cells["orderCode"].Value = order.Ordercode;
                curDgvRow.Cells["productName"].Value = order.Productname;
                curDgvRow.Cells["buyerNick"].Value = order.Buyernick;
                curDgvRow.Cells["receiverName"].Value = order.Receivername;
                curDgvRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                curDgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                #region 发货状态
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                // The state text needs the shop's platform id, taken from ToolServer.ShopData
                // rather than the presenter cache.
                curDgvRow.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                #endregion
                // stateId keeps the raw state number that btnSend_Click tests, separate from the
                // state text shown to the user.
                curDgvRow.Cells["stateId"].Value = order.State;
                curDgvRow.Cells["logisticsType"].Value = order.Logisticstype;
                curDgvRow.Cells["productNums"].Value = order.Nums;
                curDgvRow.Cells["del"].Value = "删除";
                // The original order is kept in Tag for btnBatchEdit_Click and the delete column.
                curDgvRow.Tag = order;
                #region 绑定物流公司
                BindShipTemplate(order, curDgvRow, dtShipCompany);
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// 获得列表显示的数据，并且存储下来，供最后发货的时候使用
        /// </summary>
        public string GetGridViewList(out IList<Bill_order> listOrder)
        {
            // The out list is always assigned, even when a message is returned, so callers can
            // test the message first.
            listOrder = new List<Bill_order>();
            // Blocks the export while a send is running; an empty string means success.
            if (this.IsSendItem)
            {
                return "当前正在发货,请等待发货完成后,再执行操作!";
            }
            if (dgvOrders.Rows.Count <= 0)
            {
                return "当前列表中没有数据行";
            }
            Bill_order order = null;
            foreach (DataGridViewRow dvrw in dgvOrders.Rows)
            {
                int shopId = DataConvert.ToInt(dvrw.Cells["shopId"].Value);
                string orderCode = dvrw.Cells["orderCode"].Value.ToString();

                int logisticsCompId = DataConvert.ToInt(((DataGridViewComboBoxCell)dvrw.Cells["logisticsCompany"]).Value);
                // The displayed courier name is used as shown, without the "系统-" stripping that
                // btnSend_Click applies.
                string logisticsComp = ((DataGridViewComboBoxCell)dvrw.Cells["logisticsCompany"]).FormattedValue.ToString();
                int orderId = DataConvert.ToInt(dvrw.Cells["orderId"].Value.ToString());
                int logisticsType = DataConvert.ToInt(dvrw.Cells["logisticsType"].Value.ToString());

                order = new Bill_order();
                order.Id = orderId;
                order.Shopid = shopId;
                order.Ordercode = orderCode;
                order.Logisticscompany = logisticsComp;
                order.Logisticscompanyid = logisticsCompId;
                order.Logisticstype = logisticsType;
                order.Logisticsno = DataConvert.ToString(dvrw.Cells["logisticsNo"].Value);
                // Carries the per-row error text that RefreshOrderView wrote after a failed send.
                order.ErrorMsg= DataConvert.ToString(dvrw.Cells["Errors"].Value == null ? "" : dvrw.Cells["Errors"].Value);
                listOrder.Add(order);
            }
            return "";
        }
        /// <summary>
        /// 获得订单发货状态的显示文字
        /// </summary>
        /// <param name="state"></param>
        /// <param name="Sysid"></param>
        /// <param name="payAccountType"></param>
        /// <param name="ppcod"></param>
        /// <returns></returns>
        private string GetOrderState(int state, int Sysid, int payAccountType, string ppcod)
        {
            // Example: state 1 on Sysid 2 with payAccountType 3 and an empty ppcod gives
            // "不可发货，需预约", which btnSend_Click skips and btnAdd_Click leaves out of auto-send; a
            // non-empty ppcod gives "本地发货".
            if (state == 1)
            {
                if (Sysid == 2 && payAccountType == 3)
                {
                    // ppcod is compared with "" only, so a null value gives "本地发货".
                    if (ppcod == "")
                    {
                        return "不可发货，需预约";
                    }
                    else
                    {
                        return "本地发货";
                    }
                }
                return "可发货";
            }
            else
            {
                // Every state other than 1 shows the same text here; btnSend_Click still skips
                // rows whose stateId is 2, 3 or 4.
                return "部分发货";
            }
        }

        /// <summary>
        /// 绑定运单模板列表
        /// </summary>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            #region 绑定运单模板列表
            // A null or empty table leaves the combo cell unbound and without a value.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell dataGridViewComboBoxCell = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                dataGridViewComboBoxCell.DataSource = dtShipCompany;
                dataGridViewComboBoxCell.DisplayMember = "Shipcompanyname";
                dataGridViewComboBoxCell.ValueMember = "Shipcompanyid";
                // A positive courier id is selected only if the table contains it; if it does not,
                // the cell keeps no value, and btnSend_Click then reads 0 and asks the user to set
                // a courier.
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow dr in dtShipCompany.Rows)
                    {
                        // Ids are compared as strings, so the column type of Shipcompanyid does
                        // not need to match int.
                        if (dr["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            dataGridViewComboBoxCell.Value = order.Logisticscompanyid;
                            return;
                        }
                    }
                }
                else
                {
                    // An id of 0 or less is assigned as is; 0 selects the blank row inserted by
                    // the caller.
                    dataGridViewComboBoxCell.Value = order.Logisticscompanyid;
                }
            }
            #endregion
        }

        /// <summary>
        /// 初始化信息和进度条
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel is disabled while the progress bar is running; RefreshOrderView enables it
            // again.
            this.btnCancel.Enabled = false;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="curValue">当前值</param>
        /// <param name="progressInfo">进度信息</param>
        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // The progress text is mirrored in lblMes1, which stays visible with the last text
            // after RefreshOrderView hides the bar.
            lblMes1.Text = progressInfo;
        }
        /// <summary>
        /// Applies per-order send results by matching each result's orderId against the hidden
        /// orderId column of every row.
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            this.IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            // The error column is hidden until the first results arrive; BindView hides it again
            // for a new batch.
            dgvOrders.Columns["Errors"].Visible = true;
            foreach (SendItemStateEntity entity in listSendState)
            {
                foreach (DataGridViewRow dvrw in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(dvrw.Cells["orderId"].Value) == entity.orderId)
                    {
                        if (entity.Success)
                        {
                            dvrw.Cells["state"].Value = "发货成功";
                            // Setting stateId to 2 makes a later btnSend_Click skip this row, so a
                            // successful order is not sent twice.
                            dvrw.Cells["stateId"].Value = 2; //发货成功改为已发货
                            // Any single success disables the send button for the rest of this
                            // batch.
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            dvrw.Cells["state"].Value = "发货失败";
                            // The red text is set on the cell's own style, so it stays on the row
                            // until the grid is rebound.
                            dvrw.Cells["state"].Style.ForeColor = Color.Red;
                            dvrw.Cells["Errors"].Value = entity.Errors;
                            dvrw.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            this.btnCancel.Enabled = true;
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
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
        /// 正在发货时关闭窗口的确认
        /// </summary>     
        private void BatchSendItemView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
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
        /// Returns the platform image for a shop, filling both caches on the first lookup of each
        /// shop id; a shop the presenter cannot find gives null, and it is not cached, so it is
        /// asked for again next time.
        /// </summary>
        private Image GetSysImg(int shopid)
        {
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                // Once a shop is cached its platform image is cached too, since both are stored
                // together below.
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            else
            {
                Sys_shop shop = Presenter.GetShopById(shopid);
                if (shop != null)
                {
                    dicShopIdAndShop[shopid] = shop;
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
        /// 添加单号显示对应的订单
        /// </summary>  
        /// <returns></returns>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtLogisticNo.Text))
            {
                // Selecting all the text lets the next scan or typed number replace it.
                this.txtLogisticNo.Focus();
                this.txtLogisticNo.SelectionStart = 0;
                this.txtLogisticNo.SelectionLength = this.txtLogisticNo.Text.Length;
                // Leading and trailing spaces are trimmed before the lookup.
                IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(this.txtLogisticNo.Text.Trim());
                if (listOrder != null && listOrder.Count > 0)
                {
                    this.btnBatchEdit.Enabled = true;
                    this.btnSend.Enabled = true;
                    IList<Bill_order> sendOrderList = new List<Bill_order>();//存储发货订单
                    this.label2.Text = "运单号匹配的订单已添加到列表中";
                    this.label2.ForeColor = Color.DarkViolet;
                    #region 初始化物流公司数据
                    DataTable dtShipCompany = Presenter.GetShowShipCompnay();
                    DataRow null_row = dtShipCompany.NewRow();
                    null_row["Shipcompanyid"] = 0;
                    null_row["Shipcompanyname"] = string.Empty;
                    dtShipCompany.Rows.InsertAt(null_row, 0);
                    #endregion
                    //将当前扫描行颜色置成白色
                    for (int i = 0; i < dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                    #region 添出列表中的订单数据
                    int rowIndex = 0;
                    foreach (var order in listOrder)
                    {
                        // An order code already in the grid is skipped silently, so scanning the
                        // same number twice adds nothing the second time.
                        if (!orderCodeList.Contains(order.Ordercode))
                        {
                            orderCodeList.Add(order.Ordercode);
                            rowIndex = dgvOrders.Rows.Add();
                            DataGridViewRow curDgvRow = dgvOrders.Rows[rowIndex];
                            curDgvRow.Cells["orderId"].Value = order.Id;
                            curDgvRow.Cells["sort"].Value = rowIndex + 1;
                            ((DataGridViewImageCell)curDgvRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                            if (dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                curDgvRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                            }
                            curDgvRow.Cells["shopId"].Value = order.Shopid;
                            curDgvRow.Cells["orderCode"].Value = order.Ordercode;
                            curDgvRow.Cells["productName"].Value = order.Productname;
                            curDgvRow.Cells["buyerNick"].Value = order.Buyernick;
                            curDgvRow.Cells["receiverName"].Value = order.Receivername;
                            curDgvRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                            curDgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            #region 发货状态
                            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                            curDgvRow.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                            #endregion
                            curDgvRow.Cells["stateId"].Value = order.State;
                            curDgvRow.Cells["logisticsType"].Value = order.Logisticstype;
                            curDgvRow.Cells["productNums"].Value = order.Nums;
                            curDgvRow.Cells["del"].Value = "删除";
                            curDgvRow.Tag = order;
                            curDgvRow.DefaultCellStyle.BackColor = Color.DarkViolet;
                            #region 绑定物流公司
                            BindShipTemplate(order, curDgvRow, dtShipCompany);
                            #endregion
                            // Only newly added sendable orders in state 1 with a valid courier and number count towards auto-send.
                            if (order.State == 1 && !Convert.ToString(curDgvRow.Cells["state"].Value).StartsWith("不可发货")
                                && !string.IsNullOrEmpty(order.Logisticsno) && order.Logisticscompanyid > 0
                                && LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno))
                            {
                                sendOrderList.Add(order);
                            }
                        }
                    }
                    // Auto-send runs only when the checkbox is on and at least one new row passed
                    // the checks above; rows already in the grid are not sent again here.
                    if (chkSend.Checked && sendOrderList.Count > 0)
                    {
                        // The presenter receives only the orders collected in sendOrderList.
                        Presenter.SendItem(sendOrderList);
                    }
                    // The count covers the whole grid, not just the new rows, and the label is
                    // updated only when the count is above 0, so an earlier message can remain.
                    int notCanSend = GetNotSentOrder();
                    if (notCanSend > 0)
                    {
                        this.lblCannotSend.Text = "有" + notCanSend.ToString() + "条订单不符合发货条件，不能进行发货。";
                    }
                    #endregion
                }
                else
                {
                    this.label2.Text = "没有找到与输入运单号匹配的订单";
                    this.label2.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// 获取不可发货的订单数量
        /// </summary>
        /// <returns></returns>
        private int GetNotSentOrder()
        {
            int notCanSend = 0;
            // Compares the exact text "可发货", so rows showing "本地发货", "部分发货", "发货成功" or "发货失败" are
            // all counted.
            foreach (DataGridViewRow item in dgvOrders.Rows)
            {
                if (item.Cells["state"].Value.ToString() != "可发货")
                {
                    notCanSend++;
                }
            }
            return notCanSend;
        }

        /// <summary>
        /// 输入运单回车
        /// </summary> 
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same lookup as the add button, so a number typed or scanned and ended
            // with Enter is added without a click.
            if (e.KeyCode == Keys.Return)
            {
                this.btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// 点击删除列将订单从列表中移除
        /// </summary> 
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on headers give a negative index and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // ModifierKeys is compared for equality, so only Shift alone or Ctrl alone stops the
            // delete; other combinations still delete.
            if (e.Button == MouseButtons.Left && System.Windows.Forms.Control.ModifierKeys != Keys.Shift && System.Windows.Forms.Control.ModifierKeys != Keys.Control)
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    Bill_order order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    // Removing the code lets the same order be added again by scanning its
                    // tracking number.
                    if (orderCodeList.Contains(order.Ordercode))
                    {
                        orderCodeList.Remove(order.Ordercode);
                    }
                    // Rows below the deleted one keep their old sort numbers.
                    dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reads the help link from configuration; an empty value makes the link do nothing.
            String url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(url))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 打开链接
        /// </summary>      
        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 6 is tradeOnline in the designer's column order, so moving columns
            // changes which column this opens.
            if (e.ColumnIndex == 6) //在线物流
            {
                // The cell value is passed to Process.Start as is, so it has to be a string the
                // shell can open.
                Process.Start(dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        #region 消息处理

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        /// <summary>
        /// 右键菜单
        /// </summary>      
        private void dgvOrders_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu is attached on the first right click and then stays on the grid.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.dgvOrders.ContextMenuStrip = contextMenuStripOrder;
            }
        }

        /// <summary>
        /// 导出发货详细
        /// </summary>      
        private void TSMenuImport_Click(object sender, EventArgs e)
        {
            // Exports what the grid shows now, including error text, through GetGridViewList; a
            // running send or an empty grid shows that method's message instead.
            IList<Bill_order> listOrder = null;
            string mes = GetGridViewList(out listOrder);
            if (!string.IsNullOrEmpty(mes))
            {
                XtraMessageBox.Show(mes);
            }
            else
            {
                this.Presenter.StartImportView(listOrder);
            }
        }

        #endregion

    }
}
