/*
 * Runs a dialog that lists orders in a grid, lets the user fix each row's courier and tracking
 * number, and hands the chosen rows to IBatchSendItemPresenter.SendItem for sending back. Rows
 * arrive either all at once through BindView, which resets the dialog, or one scan at a time
 * through btnAdd_Click, which looks orders up by tracking number and appends new ones. While a
 * send runs, the presenter drives InitialView, SetProgress and RefreshOrderView, and
 * RefreshOrderView writes each result back into the row with the matching order id. The grid
 * itself is the working state: hidden columns hold ids and the raw state code, each row's Tag
 * holds its Bill_order, and orderCodeList mirrors the order codes on screen to stop duplicates.
 * Filter, set only by BindView, decides which rows btnSend_Click will send.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public partial class BatchSendItemView : XtraForm
    {
        #region 字段
        /// <summary>
        /// 批量发货的订单
        /// </summary>
        private IList<Bill_order> listOrder;
        #endregion

        #region 属性

        /// <summary>
        /// 发货订单的辑器
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }
        public IPrintSetPresenter PriPresnter { get; set; }

        /// <summary>
        /// 订单物流运单号的生成器
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// 是否正在发货
        /// </summary>
        public bool IsSendItem = false;

        /// <summary>
        /// 当前是自动发货，还是全部发货
        /// </summary>
        private bool Filter = false;
        #endregion

        /// <summary>
        /// Creates the dialog with the progress bar hidden and all three action buttons enabled;
        /// BindView later resets the same controls for each new batch.
        /// </summary>
        public BatchSendItemView()
        {
            InitializeComponent();

            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";

            Icon = ToolServer.ToolBoxIcon;

            // Turning off the placeholder new row keeps Rows.Count and every row loop limited to
            // rows that this class filled in itself.
            dgvOrders.AllowUserToAddRows = false;
            IsSendItem = false;

            btnSend.Enabled = true;

            btnCancel.Enabled = true;
            btnBatchEdit.Enabled = true;
        }

        #region 按钮事件处理
        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // An empty grid sends nothing.
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }

            IList<Bill_order> listEdit = new List<Bill_order>();

            Bill_order order = null;
            // Each row is turned back into a fresh Bill_order from its cells, so the courier and
            // tracking number the user edited are what gets sent, not the original order kept in
            // row.Tag.
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                int state = DataConvert.ToInt(row.Cells["stateId"].Value);

                // Filter true sends only rows whose stateId is 1; Filter false sends every row
                // except stateId 3. For example, a row with stateId 2 passes here when Filter is
                // false and is skipped when Filter is true.
                if (Filter)
                {
                    if (state != 1)
                    {
                        continue;
                    }
                }
                else if (state == 3)
                {
                    continue;
                }

                // Rows labelled 不可回传 by GetOrderState or a scan are skipped whatever their state
                // code.
                if (Convert.ToString(row.Cells["state"].Value) == "不可回传")
                {
                    continue;
                }
               

                int shopid = DataConvert.ToInt(row.Cells["shopId"].Value);
                string orderCode = row.Cells["orderCode"].Value.ToString();
                // The combo cell value is the Shipcompanyid from the table bound in
                // BindShipTemplate; the blank first entry carries 0.
                int logisticCompanyId =
                    DataConvert.ToInt(((DataGridViewComboBoxCell) row.Cells["logisticsCompany"]).Value);

                int orderId = DataConvert.ToInt(row.Cells["orderId"].Value.ToString());

                int logisticsType = DataConvert.ToInt(row.Cells["logisticsType"].Value.ToString());

                order = new Bill_order();
                order.Id = orderId;
                order.Shopid = shopid;
                order.Ordercode = orderCode;
                order.Logisticscompanyid = logisticCompanyId;
                order.Logisticstype = logisticsType;
                order.Logisticsno = DataConvert.ToString(row.Cells["logisticsNo"].Value);
                order.State = state;
                order.Logisticsprinter = DataConvert.ToString(row.Cells["logisticsPrinter"].Value);
                order.Buyercustom1 = DataConvert.ToString(row.Cells["buyercustom1"].Value);
                order.Buyercustom3 = DataConvert.ToString(row.Cells["buyercustom3"].Value);

                // A missing tracking number or courier aborts the whole batch, including rows
                // already collected, so nothing is sent until every eligible row is complete.
                if (string.IsNullOrEmpty(order.Logisticsno) || order.Logisticscompanyid <= 0)
                {
                    XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法回传，请先设置", "操作提示");
                    return;
                }
                // A number that fails the courier's format check only warns; answering No cancels
                // the whole batch, while Yes keeps the row.
                if (!LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno))
                {
                    if (MessageBox.Show("订单编号" + order.Ordercode + "的运单号不符合快递公司规则,是否继续回传", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                listEdit.Add(order);
            }

            // btnSend is disabled before the presenter call so a second click cannot submit the
            // same list; BindView and btnAdd_Click enable it again.
            if (listEdit != null && listEdit.Count > 0)
            {
                btnSend.Enabled = false;
                Presenter.SendItem(listEdit);
            }
        }

        /// <summary>
        /// 从 界面获取编辑的数据
        /// </summary>
        /// <returns></returns>
        public string GetGridViewList(out IList<Bill_order> listOrder)
        {
            // listOrder is assigned first so callers get an empty list, not null, even when an
            // error text is returned.
            listOrder = new List<Bill_order>();
            // A non-empty message is returned instead of data while a send is running or the grid
            // is empty; an empty string means the list was filled.
            if (IsSendItem)
            {
                return "当前正在回传,请等待回传完成后,再执行操作!";
            }
            if (dgvOrders.Rows.Count <= 0)
            {
                return "当前列表中没有数据行";
            }

            Bill_order order = null;
            // Unlike btnSend_Click, every row is included whatever its state, and the courier's
            // display name and the Errors text are carried along as well.
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                int shopid = DataConvert.ToInt(row.Cells["shopId"].Value);
                string orderCode = row.Cells["orderCode"].Value.ToString();
                int logisticCompanyId =
                    DataConvert.ToInt(((DataGridViewComboBoxCell)row.Cells["logisticsCompany"]).Value);
                // FormattedValue gives the Shipcompanyname shown in the cell, while Value above
                // gives its id.
                string logisticCompany = ((DataGridViewComboBoxCell)row.Cells["logisticsCompany"]).FormattedValue.ToString();

                int orderId = DataConvert.ToInt(row.Cells["orderId"].Value.ToString());

                int logisticsType = DataConvert.ToInt(row.Cells["logisticsType"].Value.ToString());
                string logisticsPrinter = DataConvert.ToString(row.Cells["logisticsPrinter"].Value);
                string buyercustom1 = DataConvert.ToString(row.Cells["buyercustom1"].Value);
                string buyercustom3 = DataConvert.ToString(row.Cells["buyercustom3"].Value);
                // The state is read from the hidden "stateId" column, the same one that
                // btnSend_Click reads.
                int state = DataConvert.ToInt(row.Cells["stateId"].Value); 


                order = new Bill_order();
                order.Id = orderId;
                order.Shopid = shopid;
                order.Ordercode = orderCode;
                order.Logisticscompany = logisticCompany;
                order.Logisticscompanyid = logisticCompanyId;
                order.Logisticstype = logisticsType;
                order.Logisticsno = DataConvert.ToString(row.Cells["logisticsNo"].Value);
                order.Logisticsprinter = logisticsPrinter;
                order.Buyercustom1 = buyercustom1;
                order.Buyercustom3 = buyercustom3;
                order.ErrorMsg = DataConvert.ToString(row.Cells["Errors"].Value == null ? "" : row.Cells["Errors"].Value);
                order.State = state;

                listOrder.Add(order);
            }

            return "";
        }

        /// <summary>
        /// 绑定界面上的数据
        /// </summary>
        /// <param name="listOrder"></param>
        public void BindView(int cannotSendCount,IList<Bill_order> listOrder,bool FilterReturn)
        {
            // Filter is stored for btnSend_Click, and orderCodeList is replaced so codes from a
            // previous batch don't block scans of the same orders.
            this.Filter = FilterReturn;
            orderCodeList = new List<string>();
            txtLogisticNo.Focus();
            // Returns the dialog to its idle state so it can be reused for another batch.
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;
            btnBatchEdit.Enabled = true;

            label2.Text = "可将当前运单号的订单添加到以下列表中进行回传";
            txtLogisticNo.Text = "";
            label2.ForeColor = Color.DarkViolet;

            // Example: 2 rejected orders and 5 listed ones give a total of 7 in the message; with
            // no listed orders only the rejected count is shown, and with none rejected the label
            // is cleared.
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int totalOrderCount = cannotSendCount + listOrder.Count;
                lblCannotSend.Text = "共选择" + totalOrderCount + "条订单，其中"
                                     + cannotSendCount + "条订单不符合回传条件，不能进行回传。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount + "条订单不符合回传条件，不能进行回传。";
            }
            else
            {
                lblCannotSend.Text = "";
            }
            // Error text is hidden until a send finishes and RefreshOrderView shows the column
            // again.
            dgvOrders.Columns["Errors"].Visible = false;

            this.listOrder = listOrder;

            // With nothing to show, both editing and sending are disabled and the method stops
            // before asking the presenter for ship companies.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                btnBatchEdit.Enabled = false;
                btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return;
            }
       
            // The company table is fetched once per bind and shared by every row's combo box. A
            // blank row with id 0 is put first so orders without a courier show an empty choice,
            // which btnSend_Click then rejects as id 0.
            DataTable dtShipCompany = Presenter.GetShowShipCompnay();
            DataRow row2  = dtShipCompany.NewRow();
            row2["Shipcompanyid"] = 0;
            row2["Shipcompanyname"] = string.Empty;
            dtShipCompany.Rows.InsertAt(row2, 0);
            dgvOrders.Rows.Clear();

            int i = 0;
            // A duplicate order code is recorded once in orderCodeList, but here, unlike
            // btnAdd_Click, each order still gets its own row.
            foreach (Bill_order order in listOrder)
            {
                if (!orderCodeList.Contains(order .Ordercode)) 
                {
                    orderCodeList.Add(order.Ordercode);
                }
                // Rows.Add returns the new row's index, so sort shows a 1-based position: the
                // third row gets 3.
                i = dgvOrders.Rows.Add();
                DataGridViewRow row = dgvOrders.Rows[i];
                row.Cells["orderId"].Value = order.Id;
                row.Cells["sort"].Value = (i + 1);
                ((DataGridViewImageCell)row.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                // GetSysImg runs first because it fills dicShopIdAndShop, which this lookup needs
                // for the shop name; if the shop was not found the name cell stays empty.
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    row.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }

                row.Cells["shopId"].Value = order.Shopid;
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["productName"].Value = order.Productname;
                row.Cells["buyerNick"].Value = order.Buyernick;
                row.Cells["receiverName"].Value = order.Receivername;
                row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1 ? "已打印" : "未打印");
                row.Cells["logisticsNo"].Value = order.Logisticsno;


                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                // The visible state text comes from GetOrderState, while the raw code goes to the
                // hidden stateId column that btnSend_Click and GetGridViewList read.
                row.Cells["state"].Value = GetOrderState(order.State, shop.Sysid,order.Payacounttype,order.PPCod, FilterReturn,order.Buyercustom3);
                row.Cells["stateId"].Value = order.State;

                row.Cells["logisticsType"].Value = order.Logisticstype;
                row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                row.Cells["buyercustom1"].Value = order.Buyercustom1;
                row.Cells["buyercustom3"].Value = order.Buyercustom3;
                row.Cells["productNums"].Value = order.Nums;

                row.Cells["del"].Value = "删除";

                // Tag keeps the original order for the delete handler and btnBatchEdit_Click.
                row.Tag = order;

                BindShipTemplate(order, row, dtShipCompany);
            }
        }


        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state">订单状态</param>
        /// <param name="Sysid">系统id</param>
        /// <param name="payAccountType">支付账户类型</param>
        /// <param name="ppcod">货到付款</param>
        /// <param name="FilterReturn">是否是批量回传</param>
        /// <param name="deliveryId">快递公司id</param>
        /// <returns></returns>
        private string GetOrderState(int state, int Sysid, int payAccountType, string ppcod, bool FilterReturn, string deliveryId)
        {
            // The result is decided by state, FilterReturn and deliveryId alone. State 1 is always
            // sendable, and in filtered mode every other state is not.
            if (state == 1)
            {
                return "可回传";
            }

            if (FilterReturn)
            {
                return "不可回传";
            }

            // Outside filtered mode, state 2 is sendable only when a delivery id (callers pass
            // Buyercustom3) is present: state 2 with "abc" gives 可回传, state 2 with an empty string
            // gives 不可回传, and every other state gives 不可回传.
            if (state == 2)
            {
                if (!string.IsNullOrEmpty(deliveryId))
                {
                    return "可回传";
                }
                return "不可回传";
            }
            return "不可回传";
        }

        /// <summary>
        /// 绑定快递公司选择的下拉框
        /// </summary>
        /// <param name="order"></param>
        /// <param name="rowSelect"></param>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            // Each row's combo cell binds to the same table; with a null or empty table the cell
            // is left unbound and no value is set.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                cell.DataSource = dtShipCompany;
                cell.DisplayMember = "Shipcompanyname";
                cell.ValueMember = "Shipcompanyid";

                // A positive company id is set only if the table contains it, because a combo cell
                // value missing from its data source makes DataGridView raise its DataError event;
                // an unknown id leaves the cell blank.
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow tmpRow in dtShipCompany.Rows)
                    {
                        if (tmpRow["Shipcompanyid"].ToString() == (order.Logisticscompanyid.ToString()))
                        {
                            cell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    // Ids of 0 or less are written directly; 0 matches the blank row that BindView
                    // and btnAdd_Click insert at the top.
                    cell.Value = order.Logisticscompanyid;
                }
            }
        }
        #endregion

        #region 回传相关
        /// <summary>
        /// 开始回传
        /// </summary>
        /// <param name="taskInfo">回传的目标网店的名称</param>
        /// <param name="maxValue">回传的总数据数</param>
        /// <param name="minValue">回传已完成数</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel stays locked while the progress bar is up; RefreshOrderView enables it again
            // when the send ends.
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 回传时更改进度条
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgress(int curValue, string progressInfo)
        {
            // The same text goes to lblMes1, which RefreshOrderView makes visible once the send
            // ends, leaving the last progress text on screen.
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 回传结束，刷新订单界面
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Marks the send as finished and reveals the Errors column so failure reasons can be
            // read.
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            // Each result is matched to rows by order id; a result with no matching row changes
            // nothing.
            foreach (SendItemStateEntity entity in listSendState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["orderId"].Value) == entity.orderId)
                    {
                        if (entity.Success)
                        {
                            row.Cells["state"].Value = "回传成功";
                            // After a success stateId becomes 2, so with Filter true a later click
                            // of btnSend skips this row; any single success also disables btnSend.
                            row.Cells["stateId"].Value = 2;

                            btnSend.Enabled = false;
                        }
                        else
                        {
                            // Failed rows keep their stateId, so they remain eligible for another
                            // send.
                            row.Cells["state"].Value = "回传失败";
                            row.Cells["state"].Style.ForeColor = Color.Red;

                            row.Cells["Errors"].Value = entity.Errors;
                            row.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            btnCancel.Enabled = true;
        }
        #endregion

        #region 基本界面配置

        /// <summary>
        /// 批量发货 取消按钮处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a send runs, Cancel offers to stop it and leaves the dialog open; otherwise it
            // closes the dialog, which still passes through BatchSendItemView_FormClosing.
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在回传,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            }
            else
            {
                Close();
   
            }
        }

        /// <summary>
        /// 转调试图界面【批量发货界面】的关闭操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            //当前正在回传时，弹出提示信息
            if (IsSendItem)
            {
                // Confirming stops the send and lets the close go ahead; declining sets e.Cancel
                // to keep the dialog open.
                if (XtraMessageBox.Show("当前正在回传,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
                else
                {
                    e.Cancel = true;
                }

            }
        }
        #endregion

        /// <summary>
        /// Caches shop records by shop id; GetSysImg fills it, and the row-building code reads it
        /// for shop names.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop=new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Caches platform images by Sysid, so shops on the same platform share one entry.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();

        /// <summary>
        /// Returns the platform image for a shop, asking the presenter only for shops not yet
        /// cached.
        /// </summary>
        private Image GetSysImg(int shopid)
        {
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            // A shop the presenter cannot find returns null and is not cached, so it is looked up
            // again for the next row.
            Sys_shop shop = Presenter.GetShopById(shopid);
            if (shop != null)
            {
                dicShopIdAndShop[shopid] = shop;
                dicSysIdAndImage[shop.Sysid] = Presenter.GetSysImage(shop.Sysid);
                return dicSysIdAndImage[shop.Sysid];
            }
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Blank input does nothing.
            if (string.IsNullOrEmpty(txtLogisticNo.Text))
            {
                return;
            }

            // Selecting the whole text lets the next typed or scanned number replace it.
            txtLogisticNo.Focus();
            txtLogisticNo.SelectionStart = 0;
            txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;

            // The trimmed input is looked up through the presenter; a null or empty result falls
            // through to the not-found message.
            IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(txtLogisticNo.Text.Trim());
            if (listOrder != null && listOrder.Count > 0)
            {
                btnBatchEdit.Enabled = true;
                btnSend.Enabled = true;

                IList<Bill_order> listSend = new List<Bill_order>();

                label2.Text = "运单号匹配的订单已添加到列表中";
                label2.ForeColor = Color.DarkViolet;

                // The same blank id-0 entry goes at the top as in BindView.
                DataTable dtShipCompany = Presenter.GetShowShipCompnay();
                DataRow row2 = dtShipCompany.NewRow();
                row2["Shipcompanyid"] = 0;
                row2["Shipcompanyname"] = string.Empty;
                dtShipCompany.Rows.InsertAt(row2, 0);


                // Highlights from earlier scans are cleared so only rows added by this scan stand
                // out in DarkViolet.
                for (int i = 0; i < dgvOrders.Rows.Count; i ++)
                {
                    dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                }

                int OrdersCount=0;

                // Orders already in the grid (by order code) are skipped, so scanning the same
                // number twice adds nothing the second time.
                foreach (Bill_order order in listOrder)
                {
                    if (!orderCodeList.Contains(order.Ordercode))
                    {
                        orderCodeList.Add(order.Ordercode);
                    }
                    else
                    {
                        continue;
                    }
                    // OrdersCount holds the new row's index, not a count; with 4 rows already
                    // present the new row is index 4 and shows sort 5.
                    OrdersCount = dgvOrders.Rows.Add();
                    DataGridViewRow row = dgvOrders.Rows[OrdersCount];
                    row.Cells["orderId"].Value = order.Id;
                    row.Cells["sort"].Value = (OrdersCount + 1);
                    ((DataGridViewImageCell) row.Cells["Sys"]).Value = GetSysImg(order.Shopid);

                    if (dicShopIdAndShop.ContainsKey(order.Shopid))
                    {
                        row.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                    }

                    row.Cells["shopId"].Value = order.Shopid;
                    row.Cells["orderCode"].Value = order.Ordercode;
                    row.Cells["productName"].Value = order.Productname;
                    row.Cells["buyerNick"].Value = order.Buyernick;
                    row.Cells["receiverName"].Value = order.Receivername;

                    row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1 ? "已打印" : "未打印");
                    row.Cells["logisticsNo"].Value = order.Logisticsno;

                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);

                    // Scanned rows are always judged in filtered mode, so only state 1 is shown as
                    // 可回传.
                    row.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod, true, order.Buyercustom3);
                    row.Cells["stateId"].Value = order.State;

                    row.Cells["logisticsType"].Value = order.Logisticstype;
                    row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    row.Cells["buyercustom1"].Value = order.Buyercustom1;
                    row.Cells["buyercustom3"].Value = order.Buyercustom3;

                    row.Cells["productNums"].Value = order.Nums;

                    row.Cells["del"].Value = "删除";
                    row.Tag = order;

                    row.DefaultCellStyle.BackColor = Color.DarkViolet;

                    BindShipTemplate(order, row, dtShipCompany);

                    // State 1 orders from this scan are gathered for the optional auto send below.
                    if (order.State==1)
                    {
                        listSend.Add(order);
                    }
                }

                // Auto-send runs only when at least one added order is in state 1. The call passes
                // listSend, the newly added orders in state 1.
                if (chkSend.Checked&&listSend.Count>0)
                {
                    // This path goes straight to the presenter, without the courier, number and
                    // format checks that btnSend_Click performs.
                    Presenter.SendItem(listSend);
                }
                

                // The rejected count covers every row in the grid, not just this scan; when it is
                // 0 the label keeps its previous text.
                int notSentOrderCount = GetNotSentOrder();

                if (notSentOrderCount > 0)
                {
                    lblCannotSend.Text = "有" + notSentOrderCount + "条订单不符合回传条件，不能进行回传。";
                }
                
            }
            else
            {
                label2.Text = "没有找到与输入运单号匹配的订单";
                label2.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Counts rows whose state text is anything other than 可回传, including rows marked 回传成功 or
        /// 回传失败 after a send.
        /// </summary>
        private int GetNotSentOrder()
        {
            int i = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                if (row.Cells["state"].Value.ToString() != "可回传")
                {
                    i++;
                }
            }
            return i;
        }
        
        /// <summary>
        /// 回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same path as the Add button, so typing or scanning a number and
            // pressing Enter adds its orders.
            if (e.KeyCode == Keys.Return)
            {
                btnAdd_Click(sender,e);
            }
        }

        /// <summary>
        /// Holds the order codes of the rows in the grid; btnAdd_Click uses it to skip duplicates,
        /// the delete handler removes codes from it, and BindView replaces it.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();


        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have index -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // Only a left click on the del column deletes; the exact comparison means that holding
            // Shift alone or Ctrl alone blocks it.
            if (e.Button == MouseButtons.Left && ModifierKeys != (Keys.Shift) && ModifierKeys != (Keys.Control))
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    Bill_order order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    // The code is removed from orderCodeList so the same order can be scanned back
                    // in later.
                    if (orderCodeList.Contains(order.Ordercode))
                    {
                        orderCodeList.Remove(order.Ordercode);
                    }
                    dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help address comes from configuration; an empty value opens nothing.
            string howToSend = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help",
                                                                  "HowToSend", "");
            if (!string.IsNullOrEmpty(howToSend))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(howToSend);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 6)//在线物流点击事件
            {
                string url = dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// 展示信息
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        /// <summary>
        /// 右键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrders_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu is attached to the grid when a right button press is seen, not
                // in InitializeComponent.
                dgvOrders.ContextMenuStrip = this.contextMenuStripOrder;
            }
        }

        private void TSMenuImport_Click(object sender, EventArgs e)
        {
            IList<Bill_order> listEdit = null;
            // Exports every row, including courier names and error texts; if a send is running or
            // the grid is empty, the message is shown and the export view is not opened.
            string strError = GetGridViewList(out listEdit);
            if (!string.IsNullOrEmpty(strError))
            {
                XtraMessageBox.Show(strError);
                return;
            }

            Presenter.StartImportView(listEdit);
        }

        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count<=0)
            {
                return;
            }
            IList<Bill_order> listOrder = new List<Bill_order>();
            // The edit dialog works on the original orders kept in row.Tag, not on the edited cell
            // values.
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (order != null)
                {
                    listOrder.Add(order);
                }
            }
            if (listOrder.Count > 0)
            {
                // The dialog shares this form's ShipTmpAndLogisticNoPresenter and binds its
                // templates before ShowDialog.
                BatchEditShipInfoView batchEditShipInfoView = new BatchEditShipInfoView(listOrder);
                batchEditShipInfoView.ShipTmpAndLogisticNoPresenter = ShipTmpAndLogisticNoPresenter;
                batchEditShipInfoView.BindShipTemplate();
                if (batchEditShipInfoView.ShowDialog()==DialogResult.OK)
                {
                    // After OK, the company chosen in the edit dialog is read from the shared
                    // presenter's ShipTemplate and applied to every row.
                    int shipcompanyid = ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
                    Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = batchEditShipInfoView.dicOrderCodeAndOrder;
                    foreach (DataGridViewRow row in dgvOrders.Rows)
                    {
                        ((DataGridViewComboBoxCell) row.Cells["logisticsCompany"]).Value = shipcompanyid;

                        string orderCode = row.Cells["orderCode"].Value.ToString();
                        // Tracking numbers are replaced only for order codes the dialog returned,
                        // taking the first order listed under each code; other rows keep their
                        // number.
                        if (dicOrderCodeAndOrder!=null&&dicOrderCodeAndOrder.ContainsKey(orderCode))
                        {
                            row.Cells["logisticsNo"].Value = dicOrderCodeAndOrder[orderCode][0].Logisticsno;
                        }
                    }

                    // Errors collected by the dialog are shown after the grid is updated.
                    if (!string.IsNullOrEmpty(batchEditShipInfoView.errorMsg))
                    {
                        XtraMessageBox.Show(batchEditShipInfoView.errorMsg, "错误提示");
                    }
                }
            }
        }
    }
}
