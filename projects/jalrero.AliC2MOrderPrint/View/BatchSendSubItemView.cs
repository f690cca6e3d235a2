/*
 * Shows a batch-shipping dialog where each grid row is one sub-order, either bound from a list of
 * order products in BindView or appended by looking up a typed or scanned tracking number in
 * btnAdd_Click. btnSend_Click turns the rows whose stored state is 1 into Bill_order objects and
 * hands them to the presenter's SendItem. The presenter then drives the dialog back through
 * InitialView, SetProgress and RefreshOrderView, which finds rows by order id. GetSysImg fills the
 * shop and image caches, and row building reads the shop name from those caches right after
 * calling it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Linq;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class BatchSendSubItemView : XtraForm
    {
        /// <summary>
        /// Must be assigned before BindView or the add and send buttons run, since every lookup
        /// goes through it without a null check.
        /// </summary>
        public IBatchSendSubItemPresenter _Presenter { get; set; }
        /// <summary>
        /// Holds the order list fetched for the latest product in BindView; an empty list there
        /// stops binding.
        /// </summary>
        private IList<Bill_order> listOrder;
        /// <summary>
        /// Cache of shops by shop id, filled only by GetSysImg and also read for the grid's shop
        /// name column.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Platform images keyed by system id, so shops on the same platform share one fetched
        /// image.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Order codes bound by BindView, each kept once; recreated empty on every BindView call.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();
        /// <summary>
        /// Reset to false both when the view is rebound and when send results arrive.
        /// </summary>
        public bool IsSendItem = false;

        public BatchSendSubItemView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
            // Keeps Rows.Count equal to the real rows; the blank new-row placeholder has null
            // cells and would break the loops that call ToString on cell values.
            dgvOrders.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Resets the dialog, writes the summary label, then adds one row per order product.
        /// orderProduct must not be null because the loop iterates it directly.
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_orderProduct> orderProduct)
        {
            orderCodeList = new List<string>();
            txtLogisticNo.Focus();
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;
            label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            txtLogisticNo.Text = "";
            label2.ForeColor = Color.DarkViolet;

            // Example: 2 unsendable plus 3 products gives count 5, and the label reports 5
            // selected with 2 not eligible.
            if (cannotSendCount > 0 && orderProduct != null && orderProduct.Count > 0)
            {
                int count = cannotSendCount + orderProduct.Count;
                lblCannotSend.Text = "共选择" + count.ToString() + "条子订单，其中" + cannotSendCount.ToString() + "条子订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                lblCannotSend.Text = "";
            }
            // Hidden here and shown by RefreshOrderView once send results exist.
            dgvOrders.Columns["Errors"].Visible = false;
            dgvOrders.Rows.Clear();

            int rowCount = 0;
            foreach (Bill_orderProduct orderProductItem in orderProduct)
            {
                // Each product looks up its orders by order code, and only the first returned
                // order fills the row.
                IList<Bill_order> list = _Presenter.GetOrderList(orderProductItem.Ordercode);
                var order = list != null && list.Count > 0 ? list[0] : null;
                listOrder = list;
                // If any product has no order, all rows already added are cleared and sending is
                // disabled, so the grid is left empty rather than partial.
                if (listOrder == null || listOrder.Count == 0)
                {
                    btnSend.Enabled = false;
                    dgvOrders.Rows.Clear();
                    return;
                }

                // A fresh company table per row, with a blank entry of id 0 at position 0 so a
                // cell can show no company; BindShipTemplate selects that entry for orders without
                // one.
                var expressCo = _Presenter.GetShowShipCompnay();
                DataRow dr = expressCo.NewRow();
                dr["Shipcompanyid"] = 0;
                dr["Shipcompanyname"] = string.Empty;
                expressCo.Rows.InsertAt(dr, 0);

                if (!orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Add(order.Ordercode);
                }
                ///插入到表中
                rowCount = dgvOrders.Rows.Add();
                DataGridViewRow insertedRow = dgvOrders.Rows[rowCount];
                insertedRow.Cells["orderId"].Value = order.Id;
                insertedRow.Cells["sort"].Value = rowCount + 1;
                ((DataGridViewImageCell)insertedRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    insertedRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                insertedRow.Cells["shopId"].Value = order.Shopid;
                insertedRow.Cells["orderCode"].Value = order.Ordercode;
                //拆单运单号
                DataTable dt = new DataTable();
                dt.Columns.Add("logisticsNo");
                string logisticsNo = _Presenter.GetSpilitLogisticsNo(order.Ordercode);
                if (logisticsNo.Contains(","))
                {
                    for (int i = 0; i < Regex.Split(logisticsNo, ",").Length; i++)
                    {
                        dt.Rows.Add(Regex.Split(logisticsNo, ",")[i]);
                    }
                }
                else
                {
                    dt.Rows.Add(order.Logisticsno);
                }
                var cell = (DataGridViewComboBoxCell)insertedRow.Cells["logisticsNo"];
                cell.DataSource = dt;
                cell.DisplayMember = "logisticsNo";
                // Only a single-product list gets a preselected number; otherwise the cell starts
                // without a value and the user must pick one before sending.
                if (orderProduct.Count == 1)
                {
                    insertedRow.Cells["logisticsNo"].Value = order.Logisticsno;
                }
                insertedRow.Cells["productName"].Value = order.Productname;
                insertedRow.Cells["buyerNick"].Value = order.Buyernick;
                insertedRow.Cells["receiverName"].Value = order.Receivername;
                // 1 shows the printed text, any other value the not-printed text.
                insertedRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                var shop = ToolServer.ShopData.GetShopById(order.Shopid);
                // The text column is what the user sees, while stateId keeps the raw state that
                // btnSend_Click filters on.
                insertedRow.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                insertedRow.Cells["stateId"].Value = order.State;
                insertedRow.Cells["logisticsType"].Value = order.Logisticstype;
                insertedRow.Cells["productNums"].Value = order.Nums;
                insertedRow.Cells["del"].Value = "删除";
                insertedRow.Cells["subOrderIds"].Value = orderProductItem.ChildOrderCode;
                // Keeps the source product on the row.
                insertedRow.Tag = orderProductItem;

                BindShipTemplate(order, insertedRow, expressCo);
            }
        }

        /// <summary>
        /// Does nothing when the box is empty. Matching orders are appended after the existing rows
        /// rather than replacing them.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtLogisticNo.Text))
            {
                // Selecting the whole text lets the next scan overwrite the previous number.
                txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;
                var orders = _Presenter.GetOrderByLogisticNo(txtLogisticNo.Text.Trim());
                if (orders != null && orders.Count > 0)
                {
                    btnSend.Enabled = true;
                    IList<Bill_order> needSendOrder = new List<Bill_order>();
                    label2.Text = "运单号匹配的订单已添加到列表中";
                    label2.ForeColor = Color.DarkViolet;
                    var expressCo = _Presenter.GetShowShipCompnay();
                    DataRow dr = expressCo.NewRow();
                    dr["Shipcompanyid"] = 0;
                    dr["Shipcompanyname"] = string.Empty;
                    expressCo.Rows.InsertAt(dr, 0);
                    // Clears the highlight from earlier additions so only the rows added now stand
                    // out in violet.
                    for (int i = 0; i < dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                    int rowCount = 0;
                    foreach (var order in orders)
                    {
                        // One row per product of each matched order; an order with no products
                        // adds no row and is not queued for auto-send.
                        IList<Bill_orderProduct> orderProduct = _Presenter.GetOrderProduct(order.Ordercode);
                        foreach (var product in orderProduct)
                        {
                            rowCount = dgvOrders.Rows.Add();
                            DataGridViewRow insertedRow = dgvOrders.Rows[rowCount];
                            insertedRow.Cells["orderId"].Value = order.Id;
                            // Numbering continues after existing rows: with 3 rows already present
                            // the first new row has index 3 and shows 4.
                            insertedRow.Cells["sort"].Value = rowCount + 1;
                            ((DataGridViewImageCell)insertedRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                            if (dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                insertedRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                            }
                            insertedRow.Cells["shopId"].Value = order.Shopid;
                            DataTable dt = new DataTable();
                            dt.Columns.Add("logisticsNo");
                            string logisticsNo = _Presenter.GetSpilitLogisticsNo(order.Ordercode);
                            if (logisticsNo.Contains(","))
                            {
                                for (int i = 0; i < Regex.Split(logisticsNo, ",").Length; i++)
                                {
                                    dt.Rows.Add(Regex.Split(logisticsNo, ",")[i]);
                                }
                            }
                            else
                            {
                                dt.Rows.Add(order.Logisticsno);
                            }
                            var cell = (DataGridViewComboBoxCell)insertedRow.Cells["logisticsNo"];
                            cell.DataSource = dt;
                            cell.DisplayMember = "logisticsNo";
                            if (orderProduct.Count == 1)
                            {
                                insertedRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            insertedRow.Cells["orderCode"].Value = order.Ordercode;
                            insertedRow.Cells["productName"].Value = order.Productname;
                            insertedRow.Cells["buyerNick"].Value = order.Buyernick;
                            insertedRow.Cells["receiverName"].Value = order.Receivername;
                            insertedRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                            var shop = ToolServer.ShopData.GetShopById(order.Shopid);
                            insertedRow.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                            insertedRow.Cells["stateId"].Value = order.State;
                            insertedRow.Cells["logisticsType"].Value = order.Logisticstype;
                            insertedRow.Cells["productNums"].Value = order.Nums;
                            insertedRow.Cells["del"].Value = "删除";
                            insertedRow.Cells["subOrderIds"].Value = product.ChildOrderCode;
                            insertedRow.Tag = product;
                            insertedRow.DefaultCellStyle.BackColor = Color.DarkViolet;

                            BindShipTemplate(order, insertedRow, expressCo);

                            // An order with several products is added once per product, repeating
                            // the same instance, which the Distinct call below collapses.
                            if (order.State == 1)
                            {
                                needSendOrder.Add(order);
                            }
                        }
                    }

                    // When auto-send is on, only the matched orders with state 1 are passed to
                    // the presenter, each order once.
                    if (chkSend.Checked && needSendOrder.Count > 0)
                    {
                        _Presenter.SendItem(needSendOrder.Distinct().ToList());
                    }

                    // Counts every row in the grid, earlier ones included, whose state text is
                    // anything other than "可发货", so "本地发货" rows count too. When the count is zero
                    // the label keeps its previous text.
                    int canNotSentCount = GetNotSentOrder();
                    if (canNotSentCount > 0)
                    {
                        lblCannotSend.Text = "有" + canNotSentCount.ToString() + "条订单不符合发货条件，不能进行发货。";
                    }
                }
                else
                {
                    // Red text marks a failed lookup; a later successful add turns it back to
                    // violet.
                    label2.Text = "没有找到与输入运单号匹配的订单";
                    label2.ForeColor = Color.Red;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Collects rows in grid order, and the first row with a missing company or number, or a
        /// declined rule warning, cancels the whole click so nothing is sent.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count > 0)
            {
                IList<Bill_order> needSendOrder = new List<Bill_order>();
                Bill_order orderOne = null;
                foreach (DataGridViewRow r in dgvOrders.Rows)
                {
                    // Only rows whose stateId is 1 and whose state text does not start with "不可发货" are
                    // collected. A row marked "发货成功" has stateId 2, so it is not sent again.
                    if (DataConvert.ToInt(r.Cells["stateId"].Value) == 1 && !Convert.ToString(r.Cells["state"].Value).StartsWith("不可发货"))
                    {
                        int shopId = DataConvert.ToInt(r.Cells["shopId"].Value);
                        string orderCode = r.Cells["orderCode"].Value.ToString();
                        // The combo's value is the Shipcompanyid bound in BindShipTemplate; the
                        // blank entry gives 0, which fails the check below.
                        int logisticsCompanyId = DataConvert.ToInt(((DataGridViewComboBoxCell)r.Cells["logisticsCompany"]).Value);
                        int orderId = DataConvert.ToInt(r.Cells["orderId"].Value.ToString());
                        string childOrderCode = r.Cells["subOrderIds"].Value.ToString();
                        int logisticsType = DataConvert.ToInt(r.Cells["logisticsType"].Value.ToString());
                        orderOne = new Bill_order();
                        orderOne.Id = orderId;
                        // The sub-order code travels to the presenter in Buyercustom2.
                        orderOne.Buyercustom2 = childOrderCode;
                        orderOne.Shopid = shopId;
                        orderOne.Ordercode = orderCode;
                        orderOne.Logisticscompanyid = logisticsCompanyId;
                        orderOne.Logisticstype = logisticsType;
                        orderOne.Logisticsno = DataConvert.ToString(r.Cells["logisticsNo"].Value);
                        if (string.IsNullOrEmpty(orderOne.Logisticsno) || orderOne.Logisticscompanyid <= 0)
                        {
                            XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                            return;
                        }
                        // A number that fails the carrier's format rule can still be sent if the
                        // user answers Yes.
                        if (!LogisticNoTool.CheckLogisticsNo(orderOne.Logisticscompanyid, orderOne.Logisticsno))
                        {
                            if (MessageBox.Show("订单编号" + orderOne.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        needSendOrder.Add(orderOne);
                    }
                }
                // If no row qualified, the click has no effect and the button stays enabled.
                if (needSendOrder != null && needSendOrder.Count > 0)
                {
                    // Disabled before the hand-off, and only BindView or a successful add enables
                    // it again.
                    btnSend.Enabled = false;
                    _Presenter.SendItem(needSendOrder);
                }
            }
        }

        /// <summary>
        /// The first call for a shop fetches the shop and its platform image and caches both. If
        /// the shop is not found, null is returned and nothing is cached, so the next call asks the
        /// presenter again.
        /// </summary>
        private Image GetSysImg(int shopid)
        {
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            var shop = _Presenter.GetShopById(shopid);
            if (shop != null)
            {
                dicShopIdAndShop[shopid] = shop;
                dicSysIdAndImage[shop.Sysid] = _Presenter.GetSysImage(shop.Sysid);
                return dicSysIdAndImage[shop.Sysid];
            }
            return null;
        }

        /// <summary>
        /// Any state other than 1 gives "不可发货". State 1 gives "可发货", except on system 2 with pay
        /// account type 3, where an empty ppcod gives the appointment-needed text and any other
        /// value, null included, gives "本地发货". btnSend_Click skips both texts that start with
        /// "不可发货".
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
                        return "本地发货";
                }
                else
                    return "可发货";
            }
            else
                return "不可发货";
        }

        /// <summary>
        /// Rows already marked "发货成功" or "发货失败" also count, since only the exact "可发货" text is
        /// excluded.
        /// </summary>
        private int GetNotSentOrder()
        {
            int count = 0;
            foreach (DataGridViewRow r in dgvOrders.Rows)
            {
                if (r.Cells["state"].Value.ToString() != "可发货")
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 绑定快递模板
        /// </summary>
        /// <param name="order"></param>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            // A null or empty company table leaves the cell unbound.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                var shippingType = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                shippingType.DataSource = dtShipCompany;
                shippingType.DisplayMember = "Shipcompanyname";
                shippingType.ValueMember = "Shipcompanyid";

                // A positive id is applied only if it appears in the table, because a value
                // missing from the combo's list would raise the grid's DataError; otherwise the
                // cell stays unselected.
                if (order.Logisticscompanyid > 0)
                {
                    bool hasShipCompany = false;
                    foreach (DataRow item in dtShipCompany.Rows)
                    {
                        // Compared as text so the check works whatever type the table column
                        // holds, e.g. "5" against 5.ToString().
                        if (item["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            hasShipCompany = true;
                            break;
                        }
                    }
                    if (hasShipCompany)
                    {
                        shippingType.Value = order.Logisticscompanyid;
                    }
                }
                else
                {
                    // Ids of 0 select the blank entry that both callers insert at the top of the
                    // table.
                    shippingType.Value = order.Logisticscompanyid;
                }
            }
        }

        /// <summary>
        /// 刷新订单视图状态信息
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Hides the progress bar, shows the message label and the Errors column, then applies
            // each result.
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            foreach (var sendItem in listSendState)
            {
                // Matches on order id, so every sub-order row of the same order gets the same
                // outcome.
                foreach (DataGridViewRow r in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(r.Cells["orderId"].Value) == sendItem.orderId)
                    {
                        if (sendItem.Success)
                        {
                            r.Cells["state"].Value = "发货成功";
                            r.Cells["stateId"].Value = 2;
                            // A single success disables sending until the dialog is rebound or
                            // another order is added.
                            btnSend.Enabled = false;
                        }
                        else
                        {
                            // Failed rows keep stateId 1, so they still qualify if sending is
                            // enabled again.
                            r.Cells["state"].Value = "发货失败";
                            r.Cells["state"].Style.ForeColor = Color.Red;
                            r.Cells["Errors"].Value = sendItem.Errors;
                            r.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            // Re-enables the button that InitialView disabled while sending was in progress.
            btnCancel.Enabled = true;
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel stays disabled until RefreshOrderView runs, so the dialog cannot be closed
            // mid-send.
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // Mirrors the progress text into lblMes1, which RefreshOrderView later makes visible
            // with the last message.
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }
    }
}
