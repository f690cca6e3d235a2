/*
 * Shows a batch of orders in a grid, lets the user set a carrier and tracking number per row, and
 * passes the sendable orders to a presenter for shipping. BindView fills the grid from a supplied
 * list, and btnAdd_Click appends orders found by a typed or scanned tracking number. btnSend_Click
 * rebuilds each sendable order from its row cells and calls Presenter.SendItem. The presenter
 * reports back through InitialView, SetProgress and RefreshOrderView. orderCodeList records the
 * order codes already in the grid, and two dictionaries cache shops and platform images across
 * rows; Presenter must be assigned before BindView, adding or sending, since each calls it.
 */
namespace jalrero.AmazonOrderPrint.View
{
    using DevExpress.XtraEditors;
    using jalrero.AmazonOrderPrint.Common;
    using jalrero.AmazonOrderPrint.DbEntity;
    using jalrero.AmazonOrderPrint.IPresenter;
    using Renrafen.ToolBox.Controls;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// The presenters come in through properties after construction, so nothing here that calls
    /// them can run before the caller assigns them.
    /// </summary>
    public class BatchSendItemView : XtraForm
    {
        private IContainer components;
        private Label label1;
        private DataGridView dgvOrders;
        private SimpleButton btnSend;
        private SimpleButton btnCancel;
        private SimpleButton btnBatchEdit;
        private RenrafenProgressBar renrafenProgressBar;
        private Label lblCannotSend;
        private Label lblMes;
        private Label lblMes1;
        private Label lblPrinter;
        private TextBox txtLogisticNo;
        private SimpleButton btnAdd;
        private Label label2;
        private DataGridViewTextBoxColumn orderId;
        private DataGridViewTextBoxColumn logisticsType;
        private DataGridViewTextBoxColumn shopId;
        private DataGridViewTextBoxColumn stateId;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewImageColumn Sys;
        private DataGridViewLinkColumn tradeOnline;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn state;
        private DataGridViewTextBoxColumn Errors;
        private DataGridViewComboBoxColumn logisticsCompany;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn receiverName;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private DataGridViewTextBoxColumn productNums;
        private DataGridViewLinkColumn del;
        /// <summary>
        /// Holds the list last passed to BindView; only BindView reads it.
        /// </summary>
        private IList<Bill_order> listOrder;
        /// <summary>
        /// While true, closing the form or pressing Cancel asks before stopping the send; this
        /// class itself only ever sets it to false.
        /// </summary>
        public bool IsSendItem;
        private CheckBox chkSendAndInvoice;
        private LinkLabel linkLabel1;
        /// <summary>
        /// Shop cache keyed by shop id, filled lazily by GetSysImg and also read for the shop-name
        /// column.
        /// </summary>
        private Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop> dicShopIdAndShop = new Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop>();
        /// <summary>
        /// Platform images keyed by platform id, so shops on one platform share a single cached
        /// image.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Order codes currently in the grid; btnAdd_Click skips orders whose code is here, a row
        /// delete removes its code, and BindView starts it afresh.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();

        /// <summary>
        /// Disabling user-added rows keeps the blank new-row line out of the grid, so each row is
        /// one this class created and tagged with an order.
        /// </summary>
        public BatchSendItemView()
        {
            this.InitializeComponent();
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Text = "";
            base.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            this.dgvOrders.AllowUserToAddRows = false;
            this.IsSendItem = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// During a send, Yes stops the send and lets the form close, while No cancels the close;
        /// when no send is running the form closes without asking.
        /// </summary>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Presenter.StopSend();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Blank input does nothing. The text is selected first so the next scan overwrites it, and
        /// the lookup uses the trimmed text.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtLogisticNo.Text))
            {
                this.txtLogisticNo.Focus();
                this.txtLogisticNo.SelectionStart = 0;
                this.txtLogisticNo.SelectionLength = this.txtLogisticNo.Text.Length;
                IList<Bill_order> list = this.Presenter.GetOrderByLogisticNo(this.txtLogisticNo.Text.Trim());
                if ((list != null) && (list.Count > 0))
                {
                    this.btnBatchEdit.Enabled = true;
                    this.btnSend.Enabled = true;
                    IList<Bill_order> list2 = new List<Bill_order>();
                    this.label2.Text = "运单号匹配的订单已添加到列表中";
                    this.label2.ForeColor = Color.DarkViolet;
                    // A blank carrier entry with id 0 is put first so that orders with no carrier
                    // (id 0) show an empty combo instead of no selection; the table is fetched
                    // again on every add.
                    DataTable showShipCompnay = this.Presenter.GetShowShipCompnay();
                    DataRow row = showShipCompnay.NewRow();
                    row["Shipcompanyid"] = 0;
                    row["Shipcompanyname"] = string.Empty;
                    showShipCompnay.Rows.InsertAt(row, 0);
                    // Earlier rows go back to white so that only the rows added by this lookup
                    // stand out in violet.
                    for (int k = 0; k < this.dgvOrders.Rows.Count; k++)
                    {
                        this.dgvOrders.Rows[k].DefaultCellStyle.BackColor = Color.White;
                    }
                    int index = 0;
                    foreach (Bill_order order in list)
                    {
                        // An order already listed is skipped, so scanning the same number twice
                        // adds nothing the second time and leaves every row white.
                        if (!this.orderCodeList.Contains(order.Ordercode))
                        {
                            this.orderCodeList.Add(order.Ordercode);
                            index = this.dgvOrders.Rows.Add();
                            DataGridViewRow orderRow = this.dgvOrders.Rows[index];
                            orderRow.Cells["orderId"].Value = order.Id;
                            // Row numbers are fixed when the row is added and are not renumbered
                            // after a delete; with rows 1 to 3, deleting the second and then
                            // adding one gives the new row index 2 and number 3, the same as the
                            // last old row.
                            orderRow.Cells["sort"].Value = index + 1;
                            DataGridViewImageCell cell = (DataGridViewImageCell) orderRow.Cells["Sys"];
                            cell.Value = this.GetSysImg(order.Shopid);
                            // GetSysImg has just run and fills the shop cache, so the name is
                            // found whenever the presenter returned the shop.
                            if (this.dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                orderRow.Cells["shop"].Value = this.dicShopIdAndShop[order.Shopid].Name;
                            }
                            orderRow.Cells["shopId"].Value = order.Shopid;
                            orderRow.Cells["orderCode"].Value = order.Ordercode;
                            orderRow.Cells["productName"].Value = order.Productname;
                            orderRow.Cells["buyerNick"].Value = order.Buyernick;
                            orderRow.Cells["receiverName"].Value = order.Receivername;
                            orderRow.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
                            orderRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            orderRow.Cells["state"].Value = this.GetOrderState(order.State);
                            orderRow.Cells["stateId"].Value = order.State;
                            orderRow.Cells["logisticsType"].Value = order.Logisticstype;
                            orderRow.Cells["productNums"].Value = order.Nums;
                            orderRow.Cells["del"].Value = "删除";
                            orderRow.Tag = order;
                            orderRow.DefaultCellStyle.BackColor = Color.DarkViolet;
                            this.BindShipTemplate(order, orderRow, showShipCompnay);
                            if (order.State == 1)
                            {
                                list2.Add(order);
                            }
                        }
                    }
                    // Counts every row in the grid, not only the new ones; when the count is zero
                    // the label keeps its earlier text.
                    int notSentOrder = this.GetNotSentOrder();
                    if (notSentOrder > 0)
                    {
                        this.lblCannotSend.Text = "有" + notSentOrder + "条订单不符合发货条件，不能进行发货。";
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
        /// Opens the batch editor with the shared ShipTmpAndLogisticNoPresenter. Only tagged rows
        /// are passed in, and nothing happens when the grid is empty.
        /// </summary>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            if (this.dgvOrders.Rows.Count > 0)
            {
                IList<Bill_order> orderList = new List<Bill_order>();
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    Bill_order tag = row.Tag as Bill_order;
                    if (tag != null)
                    {
                        orderList.Add(tag);
                    }
                }
                if (orderList.Count > 0)
                {
                    BatchEditShipInfoView view = new BatchEditShipInfoView(orderList);
                    view.ShipTmpAndLogisticNoPresenter = this.ShipTmpAndLogisticNoPresenter;
                    view.BindShipTemplate();
                    if (view.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the carrier chosen in the shared presenter's template is applied
                        // to every row, including rows that cannot be sent.
                        int shipcompanyid = this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
                        Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = view.dicOrderCodeAndOrder;
                        foreach (DataGridViewRow row2 in this.dgvOrders.Rows)
                        {
                            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell) row2.Cells["logisticsCompany"];
                            cell.Value = shipcompanyid;
                            string key = row2.Cells["orderCode"].Value.ToString();
                            // Tracking numbers are taken from the first order in the dialog's list
                            // for each order code; rows whose code is absent keep their current
                            // number.
                            if ((dicOrderCodeAndOrder != null) && dicOrderCodeAndOrder.ContainsKey(key))
                            {
                                row2.Cells["logisticsNo"].Value = dicOrderCodeAndOrder[key][0].Logisticsno;
                            }
                        }
                        if (!string.IsNullOrEmpty(view.errorMsg))
                        {
                            XtraMessageBox.Show(view.errorMsg, "错误提示");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While a send is running, Yes stops the send but leaves the form open; otherwise the form
        /// closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Presenter.StopSend();
                }
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// Binds the row's carrier combo to the table, showing names and storing ids. A positive
        /// order carrier id is selected only if some table row carries the same id, compared as
        /// text, and otherwise the cell is left unselected. Id 0 is set directly and matches the
        /// blank entry the callers insert. A null or empty table leaves the cell unbound.
        /// </summary>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            if ((dtShipCompany != null) && (dtShipCompany.Rows.Count > 0))
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell) rowSelect.Cells["logisticsCompany"];
                cell.DataSource = dtShipCompany;
                cell.DisplayMember = "Shipcompanyname";
                cell.ValueMember = "Shipcompanyid";
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow row in dtShipCompany.Rows)
                    {
                        if (row["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            cell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    cell.Value = order.Logisticscompanyid;
                }
            }
        }

        /// <summary>
        /// Only rows whose hidden state id is 1 are sent. Rows marked sent by RefreshOrderView
        /// carry id 2, so sending again skips them.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (this.dgvOrders.Rows.Count > 0)
            {
                IList<Bill_order> sendItemList = new List<Bill_order>();
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    int state = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["stateId"].Value);
                    if (state == 1)
                    {
                        int shopId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["shopId"].Value);
                        string orderCode = row.Cells["orderCode"].Value.ToString();
                        int logisticsCompanyId = Renrafen.CommonUtil.DataConvert.ToInt(((DataGridViewComboBoxCell) row.Cells["logisticsCompany"]).Value);
                        int orderId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["orderId"].Value.ToString());
                        int logisticsType = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["logisticsType"].Value.ToString());
                        Bill_order tag = new Bill_order();
                        // The row's tagged order is updated in place from the cells, so edits to
                        // carrier and tracking number reach the order passed to the presenter;
                        // this happens before validation, so the tags keep the edits even if the
                        // send is then aborted.
                        tag = row.Tag as Bill_order;
                        tag.Id = orderId;
                        tag.Shopid = shopId;
                        tag.Ordercode = orderCode;
                        tag.Logisticscompanyid = logisticsCompanyId;
                        tag.Logisticstype = logisticsType;
                        tag.Logisticsno = Renrafen.CommonUtil.DataConvert.ToString(row.Cells["logisticsNo"].Value);
                        // For logistics type 1 a missing carrier or number is allowed and the
                        // format check is skipped; for any other type a single incomplete row
                        // stops the whole send with a message naming its order code.
                        if (string.IsNullOrEmpty(tag.Logisticsno) || (tag.Logisticscompanyid <= 0))
                        {
                            if (logisticsType != 1)
                            {
                                XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                                return;
                            }
                        }
                        if (logisticsType == 1)
                        {
                            sendItemList.Add(tag);
                        }
                        else
                        {
                            // A number that fails the carrier's format rule asks the user, and No
                            // abandons the whole batch, including rows already checked.
                            bool isValidLogisticsNo = LogisticNoTool.CheckLogisticsNo(tag.Logisticscompanyid, tag.Logisticsno);
                            if ((!isValidLogisticsNo && (MessageBox.Show("订单编号" + tag.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)))
                            {
                                return;
                            }
                            sendItemList.Add(tag);
                        }
                    }
                }
                if ((sendItemList != null) && (sendItemList.Count > 0))
                {
                    // Send stays disabled until BindView or a new lookup enables it again. The
                    // invoice checkbox is saved as "True" or "False" text in the user config
                    // before the send starts.
                    this.btnSend.Enabled = false;
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Invoice", "IsInvoice", this.chkSendAndInvoice.Checked.ToString());
                    this.Presenter.SendItem(sendItemList);
                }
            }
        }

        /// <summary>
        /// Resets the form for a new batch and refills the grid. With 3 unsendable orders and a
        /// list of 5 the label reads 8 chosen, 3 unsendable; with no list it only names the 3; with
        /// a count of 0 it is cleared.
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            this.orderCodeList = new List<string>();
            this.txtLogisticNo.Focus();
            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Text = "";
            this.lblMes1.Visible = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
            this.label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            this.txtLogisticNo.Text = "";
            this.label2.ForeColor = Color.DarkViolet;
            if ((cannotSendCount > 0) && ((listOrder != null) && (listOrder.Count > 0)))
            {
                int totalCount = cannotSendCount + listOrder.Count;
                this.lblCannotSend.Text = "共选择" + totalCount + "条订单，其中" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                this.lblCannotSend.Text = "有" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                this.lblCannotSend.Text = "";
            }
            this.dgvOrders.Columns["Errors"].Visible = false;
            this.listOrder = listOrder;
            // A null or empty list leaves an empty grid with Send and Batch Edit disabled.
            if ((this.listOrder == null) || (this.listOrder.Count == 0))
            {
                this.btnBatchEdit.Enabled = false;
                this.btnSend.Enabled = false;
                this.dgvOrders.Rows.Clear();
            }
            else
            {
                DataTable showShipCompnay = this.Presenter.GetShowShipCompnay();
                DataRow row = showShipCompnay.NewRow();
                row["Shipcompanyid"] = 0;
                row["Shipcompanyname"] = string.Empty;
                showShipCompnay.Rows.InsertAt(row, 0);
                this.dgvOrders.Rows.Clear();
                int index = 0;
                // Unlike btnAdd_Click, each order in the list gets a row even when its code
                // repeats, while orderCodeList still holds each code only once.
                foreach (Bill_order order in listOrder)
                {
                    if (!this.orderCodeList.Contains(order.Ordercode))
                    {
                        this.orderCodeList.Add(order.Ordercode);
                    }
                    index = this.dgvOrders.Rows.Add();
                    DataGridViewRow orderRow = this.dgvOrders.Rows[index];
                    orderRow.Cells["orderId"].Value = order.Id;
                    orderRow.Cells["sort"].Value = index + 1;
                    DataGridViewImageCell cell = (DataGridViewImageCell) orderRow.Cells["Sys"];
                    cell.Value = this.GetSysImg(order.Shopid);
                    if (this.dicShopIdAndShop.ContainsKey(order.Shopid))
                    {
                        orderRow.Cells["shop"].Value = this.dicShopIdAndShop[order.Shopid].Name;
                    }
                    orderRow.Cells["shopId"].Value = order.Shopid;
                    orderRow.Cells["orderCode"].Value = order.Ordercode;
                    orderRow.Cells["productName"].Value = order.Productname;
                    orderRow.Cells["buyerNick"].Value = order.Buyernick;
                    orderRow.Cells["receiverName"].Value = order.Receivername;
                    orderRow.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
                    orderRow.Cells["logisticsNo"].Value = order.Logisticsno;
                    orderRow.Cells["state"].Value = this.GetOrderState(order.State);
                    orderRow.Cells["stateId"].Value = order.State;
                    orderRow.Cells["logisticsType"].Value = order.Logisticstype;
                    orderRow.Cells["productNums"].Value = order.Nums;
                    orderRow.Cells["del"].Value = "删除";
                    // Each row gets a link built from this fixed prefix plus its order code;
                    // dgvOrders_CellContentClick opens it.
                    string str = "https://mai.amazon.cn/gp/orders-v2/confirm-shipment/ref=au_myocws_cont_myo?ie=UTF8&orderID=";
                    orderRow.Cells["tradeOnline"].Value = str + order.Ordercode;
                    orderRow.Tag = order;
                    this.BindShipTemplate(order, orderRow, showShipCompnay);
                }
            }
        }

        /// <summary>
        /// Opening the link relies on the shell starting the default handler for the URL text;
        /// cells with no value are ignored.
        /// </summary>
        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (this.dgvOrders.Columns[e.ColumnIndex].Name == "tradeOnline") && (this.dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null))
            {
                System.Diagnostics.Process.Start(this.dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// A left click on the delete column removes the row and its order code. Because the
        /// modifier test compares exact values, only Shift alone or Control alone suppresses it.
        /// </summary>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                if (((e.Button == MouseButtons.Left) && (Control.ModifierKeys != Keys.Shift)) && ((Control.ModifierKeys != Keys.Control) && (this.dgvOrders.Columns[e.ColumnIndex].Name == "del")))
                {
                    Bill_order tag = this.dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    if (this.orderCodeList.Contains(tag.Ordercode))
                    {
                        this.orderCodeList.Remove(tag.Ordercode);
                    }
                    this.dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Counts rows whose state text is not the sendable label, which after a send includes rows
        /// marked sent or failed.
        /// </summary>
        private int GetNotSentOrder()
        {
            int notSentCount = 0;
            foreach (DataGridViewRow row in this.dgvOrders.Rows)
            {
                if (row.Cells["state"].Value != "可发货")
                {
                    notSentCount++;
                }
            }
            return notSentCount;
        }

        /// <summary>
        /// On a cache hit the image comes from the platform cache. On a miss the shop and its
        /// platform image are fetched and cached, the image being fetched again even when that
        /// platform is already cached. An unknown shop returns null and is not cached, so later
        /// rows with that shop query the presenter again.
        /// </summary>
        private Image GetSysImg(int shopid)
        {
            if (this.dicShopIdAndShop.ContainsKey(shopid))
            {
                return this.dicSysIdAndImage[this.dicShopIdAndShop[shopid].Sysid];
            }
            Renrafen.ToolBox.DbEntity.Sys_shop shopById = this.Presenter.GetShopById(shopid);
            if (shopById != null)
            {
                this.dicShopIdAndShop[shopid] = shopById;
                this.dicSysIdAndImage[shopById.Sysid] = this.Presenter.GetSysImage(shopById.Sysid);
                return this.dicSysIdAndImage[shopById.Sysid];
            }
            return null;
        }

        /// <summary>
        /// Only state 1 counts as sendable; every other value, including 2 set after a successful
        /// send, shows as not sendable.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (state == 1)
            {
                return "可发货";
            }
            return "不可发货";
        }

        /// <summary>
        /// Builds the layout. The hidden columns orderId, logisticsType, shopId and stateId carry
        /// the values btnSend_Click and RefreshOrderView read back by column name. The carrier and
        /// tracking-number columns are shaded and left editable, and the sample label texts are
        /// replaced at run time.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.dgvOrders = new DataGridView();
            this.btnSend = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.btnBatchEdit = new SimpleButton();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.lblCannotSend = new Label();
            this.lblMes = new Label();
            this.lblMes1 = new Label();
            this.lblPrinter = new Label();
            this.txtLogisticNo = new TextBox();
            this.btnAdd = new SimpleButton();
            this.label2 = new Label();
            this.chkSendAndInvoice = new CheckBox();
            this.linkLabel1 = new LinkLabel();
            this.orderId = new DataGridViewTextBoxColumn();
            this.logisticsType = new DataGridViewTextBoxColumn();
            this.shopId = new DataGridViewTextBoxColumn();
            this.stateId = new DataGridViewTextBoxColumn();
            this.sort = new DataGridViewTextBoxColumn();
            this.Sys = new DataGridViewImageColumn();
            this.tradeOnline = new DataGridViewLinkColumn();
            this.shop = new DataGridViewTextBoxColumn();
            this.orderCode = new DataGridViewTextBoxColumn();
            this.state = new DataGridViewTextBoxColumn();
            this.Errors = new DataGridViewTextBoxColumn();
            this.logisticsCompany = new DataGridViewComboBoxColumn();
            this.logisticsNo = new DataGridViewTextBoxColumn();
            this.productName = new DataGridViewTextBoxColumn();
            this.buyerNick = new DataGridViewTextBoxColumn();
            this.receiverName = new DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new DataGridViewTextBoxColumn();
            this.productNums = new DataGridViewTextBoxColumn();
            this.del = new DataGridViewLinkColumn();
            ((ISupportInitialize) this.dgvOrders).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.DarkViolet;
            this.label1.Location = new Point(10, 0x1ba);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x9b, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "提示:快递公司运单号可编辑";
            this.dgvOrders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvOrders.BackgroundColor = SystemColors.Window;
            this.dgvOrders.BorderStyle = BorderStyle.Fixed3D;
            this.dgvOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new DataGridViewColumn[] { this.orderId, this.logisticsType, this.shopId, this.stateId, this.sort, this.Sys, this.tradeOnline, this.shop, this.orderCode, this.state, this.Errors, this.logisticsCompany, this.logisticsNo, this.productName, this.buyerNick, this.receiverName, this.isLogisticsPrinted, this.productNums, this.del });
            this.dgvOrders.Location = new Point(10, 0x23);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 0x17;
            this.dgvOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new Size(0x33d, 0x18f);
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
            this.dgvOrders.CellContentClick += new DataGridViewCellEventHandler(this.dgvOrders_CellContentClick);
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Location = new Point(0x2a9, 0x20d);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(0x4b, 0x17);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "发货";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(0x2fc, 0x20d);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnBatchEdit.Location = new Point(0x2fc, 8);
            this.btnBatchEdit.Name = "btnBatchEdit";
            this.btnBatchEdit.Size = new Size(0x4b, 0x17);
            this.btnBatchEdit.TabIndex = 5;
            this.btnBatchEdit.Text = "批量修改";
            this.btnBatchEdit.Click += new EventHandler(this.btnBatchEdit_Click);
            this.renrafenProgressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.renrafenProgressBar.Location = new Point(-3, 0x1d0);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new Size(0x358, 0x34);
            this.renrafenProgressBar.TabIndex = 6;
            this.lblCannotSend.AutoSize = true;
            this.lblCannotSend.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblCannotSend.ForeColor = Color.Blue;
            this.lblCannotSend.Location = new Point(0xb8, 0x1ba);
            this.lblCannotSend.Name = "lblCannotSend";
            this.lblCannotSend.Size = new Size(158, 14);
            this.lblCannotSend.TabIndex = 7;
            this.lblCannotSend.Text = "共有5条订单不符合批量发货";
            this.lblMes.AutoSize = true;
            this.lblMes.ForeColor = Color.Blue;
            this.lblMes.Location = new Point(12, 0x1fb);
            this.lblMes.Name = "lblMes";
            this.lblMes.Size = new Size(0, 14);
            this.lblMes.TabIndex = 8;
            this.lblMes1.AutoSize = true;
            this.lblMes1.ForeColor = Color.Blue;
            this.lblMes1.Location = new Point(10, 0x214);
            this.lblMes1.Name = "lblMes1";
            this.lblMes1.Size = new Size(0xa5, 14);
            this.lblMes1.TabIndex = 9;
            this.lblMes1.Text = "总共5条订单待发货，成功3条";
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new Point(10, 11);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new Size(120, 14);
            this.lblPrinter.TabIndex = 10;
            this.lblPrinter.Text = "手动/扫描输入运单号";
            this.txtLogisticNo.Location = new Point(0x85, 8);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new Size(0xa3, 0x15);
            this.txtLogisticNo.TabIndex = 15;
            this.txtLogisticNo.KeyDown += new KeyEventHandler(this.txtLogisticNo_KeyDown);
            this.btnAdd.Location = new Point(0x12e, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(0x3e, 0x17);
            this.btnAdd.TabIndex = 0x10;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.DarkViolet;
            this.label2.Location = new Point(0x170, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xc7, 14);
            this.label2.TabIndex = 0x11;
            this.label2.Text = "可将运单号匹配的订单添加到列表中";
            this.chkSendAndInvoice.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.chkSendAndInvoice.Checked = true;
            this.chkSendAndInvoice.CheckState = CheckState.Checked;
            this.chkSendAndInvoice.Location = new Point(0x210, 0x210);
            this.chkSendAndInvoice.Name = "chkSendAndInvoice";
            this.chkSendAndInvoice.Size = new Size(0x8a, 0x12);
            this.chkSendAndInvoice.TabIndex = 60;
            this.chkSendAndInvoice.Text = "确认发货（含发票）";
            this.chkSendAndInvoice.UseVisualStyleBackColor = true;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(0x265, 11);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x97, 14);
            this.linkLabel1.TabIndex = 0x3e;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "如何扫描运单号快速发货？";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.orderId.HeaderText = "orderId";
            this.orderId.Name = "orderId";
            this.orderId.ReadOnly = true;
            this.orderId.Visible = false;
            this.logisticsType.HeaderText = "logisticsType";
            this.logisticsType.Name = "logisticsType";
            this.logisticsType.ReadOnly = true;
            this.logisticsType.Visible = false;
            this.shopId.HeaderText = "shopId";
            this.shopId.Name = "shopId";
            this.shopId.ReadOnly = true;
            this.shopId.Visible = false;
            this.stateId.HeaderText = "stateId";
            this.stateId.Name = "stateId";
            this.stateId.ReadOnly = true;
            this.stateId.Visible = false;
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 0x2d;
            this.tradeOnline.HeaderText = "在线物流";
            this.tradeOnline.Name = "tradeOnline";
            this.tradeOnline.Resizable = DataGridViewTriState.True;
            this.tradeOnline.SortMode = DataGridViewColumnSortMode.Automatic;
            this.tradeOnline.Width = 80;
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = DataGridViewTriState.True;
            this.shop.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 0x41;
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 0x55;
            this.state.HeaderText = "发货状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Width = 0x55;
            this.Errors.HeaderText = "错误信息";
            this.Errors.Name = "Errors";
            this.Errors.ReadOnly = true;
            this.Errors.Visible = false;
            style.BackColor = Color.FromArgb(0xff, 0xc0, 0x80);
            this.logisticsCompany.DefaultCellStyle = style;
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.Width = 0x73;
            style2.BackColor = Color.FromArgb(0xff, 0xc0, 0x80);
            this.logisticsNo.DefaultCellStyle = style2;
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.Width = 0x73;
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            this.productName.Width = 0x53;
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 0x55;
            this.receiverName.HeaderText = "收货人";
            this.receiverName.Name = "receiverName";
            this.receiverName.ReadOnly = true;
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 0x55;
            this.productNums.HeaderText = "订单商品数量";
            this.productNums.Name = "productNums";
            this.productNums.Width = 0x69;
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.Width = 0x55;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x354, 0x233);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.chkSendAndInvoice);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.txtLogisticNo);
            base.Controls.Add(this.lblPrinter);
            base.Controls.Add(this.lblMes1);
            base.Controls.Add(this.lblMes);
            base.Controls.Add(this.lblCannotSend);
            base.Controls.Add(this.renrafenProgressBar);
            base.Controls.Add(this.btnBatchEdit);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSend);
            base.Controls.Add(this.dgvOrders);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BatchSendItemView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量发货";
            base.FormClosing += new FormClosingEventHandler(this.BatchSendItemView_FormClosing);
            ((ISupportInitialize) this.dgvOrders).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Called when a send starts; Cancel stays disabled until RefreshOrderView enables it
        /// again, while closing the window is still guarded by IsSendItem.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.btnCancel.Enabled = false;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// The help address is read from the system config, and nothing opens when it is empty.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sysConfig = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(sysConfig))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(sysConfig);
            }
        }

        /// <summary>
        /// Matches each result to grid rows by hidden order id, so results for ids not in the grid
        /// change nothing. Success sets state id 2 so a later send skips that row, and any success
        /// disables Send; failed rows keep state id 1, turn red and show their error in the now
        /// visible Errors column.
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = true;
            this.dgvOrders.Columns["Errors"].Visible = true;
            int num = 0;
            foreach (SendItemStateEntity entity in listSendState)
            {
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    num = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["orderId"].Value);
                    if (num == entity.orderId)
                    {
                        if (entity.Success)
                        {
                            row.Cells["state"].Value = "发货成功";
                            row.Cells["stateId"].Value = 2;
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            row.Cells["state"].Value = "发货失败";
                            row.Cells["state"].Style.ForeColor = Color.Red;
                            row.Cells["Errors"].Value = entity.Errors;
                            row.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            this.btnCancel.Enabled = true;
        }

        /// <summary>
        /// The same text also goes to lblMes1, which BindView hides and RefreshOrderView shows
        /// again when the send ends.
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            this.lblMes1.Text = progressInfo;
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        /// <summary>
        /// Enter runs the same lookup as the Add button, so a scan that ends with Enter adds its
        /// orders at once.
        /// </summary>
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnAdd_Click(sender, e);
            }
        }

        public IBatchSendItemPresenter Presenter { get; set; }

        public IPrintSetPresenter PriPresnter { get; set; }

        /// <summary>
        /// Shared with BatchEditShipInfoView; after that dialog returns OK, its ShipTemplate
        /// supplies the carrier applied to every row.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }
    }
}
