/*
 * Shows a grid of orders for batch shipping, lets the user pick a shipping company and edit the
 * waybill number on each row, and passes the qualifying rows to a presenter that does the sending.
 * BindView fills the grid from a given list, and btnAdd_Click appends orders that the presenter
 * finds by a typed waybill number. Hidden columns (orderId, shopId, stateId, logisticsType) and
 * each row's Tag carry the order data that the send and batch-edit handlers read back.
 * orderCodeList records which order codes are already listed, so adding skips duplicates and
 * deleting a row frees its code. During a send the presenter calls InitialView, then SetProgress,
 * then RefreshOrderView, and the Presenter property must be set before any of the grid-filling or
 * send paths run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
 

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class BatchSendItemView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the list most recently passed to BindView; only BindView reads it, for its empty
        /// check.
        /// </summary>
        IList<Bill_order> listOrder;
        /// <summary>
        /// Cache of shops by id, filled by GetSysImg. Callers read a shop name from it only after
        /// calling GetSysImg for that row, which is why the Sys cell is set before the shop cell.
        /// </summary>
        Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Platform images keyed by Sysid, filled together with the shop cache, so shops on the
        /// same platform reuse one image from the presenter.
        /// </summary>
        Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Public flag read by the Cancel and FormClosing handlers to decide whether to ask about
        /// stopping a send; the constructor, BindView and RefreshOrderView reset it to false.
        /// </summary>
        public bool IsSendItem;

        /// <summary>
        /// Called directly by BindView, btnSend_Click, btnAdd_Click and GetSysImg, so it has to be
        /// assigned before those run.
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }
        public IPrintSetPresenter PriPresnter { get; set; }
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }
        /// <summary>
        /// Order codes currently in the grid. btnAdd_Click skips codes already here, the delete
        /// link removes a code so the order can be added again, and BindView starts a new list.
        /// </summary>
        IList<string> orderCodeList = new List<string>();

        public BatchSendItemView()
        {
            // Must run first, because the lines below use controls that it creates.
            InitializeComponent();

            // The progress bar stays hidden until InitialView shows it for a send.
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            this.Icon = ToolServer.ToolBoxIcon;
            // Without the blank new-row placeholder, Rows.Count equals the number of orders, and
            // the loops never meet a row whose cells are empty.
            this.dgvOrders.AllowUserToAddRows = false;

            IsSendItem = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // An empty grid has nothing to send.
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> listSendOrders = new List<Bill_order>();
            Bill_order order = null;
            // Each row is rebuilt as a new Bill_order from its cells rather than from Tag, so the
            // user's edits to company and waybill number are the values that get sent.
            foreach (DataGridViewRow dr in dgvOrders.Rows)
            {
                // Only rows with stateId 1 are sent, excluding the state text that GetOrderState
                // gives for platform 2, pay account type 3 and an empty ppcod. RefreshOrderView
                // sets stateId 2 on success, so orders already shipped are skipped on a second
                // click.
                if (DataConvert.ToInt(dr.Cells["stateId"].Value) != 1
                    || Convert.ToString(dr.Cells["state"].Value) == "不可发货，需预约")
                {
                    continue;
                }

                int shopId = DataConvert.ToInt(dr.Cells["shopId"].Value);
                string orderCode = dr.Cells["orderCode"].Value.ToString();
                // The combo value is a Shipcompanyid from the bound table; the blank first row
                // gives 0.
                int shipCompanyId = DataConvert.ToInt(((DataGridViewComboBoxCell) dr.Cells["logisticsCompany"]).Value);
                int id = DataConvert.ToInt(dr.Cells["orderId"].Value.ToString());
                int logisticsType = DataConvert.ToInt(dr.Cells["logisticsType"].Value.ToString());
                order = new Bill_order();
                order.Id = id;
                order.Shopid = shopId;
                order.Ordercode = orderCode;
                order.Logisticscompanyid = shipCompanyId;
                order.Logisticstype = logisticsType;
                order.Receivername = DataConvert.ToString(dr.Cells["receiverName"].Value);
                order.Buyernick = DataConvert.ToString(dr.Cells["buyerNick"].Value);
                order.Logisticsno = DataConvert.ToString(dr.Cells["logisticsNo"].Value);
                // Rows showing the text GetOrderState returns for platform 2, pay account type 3
                // and a non-empty ppcod carry Payacounttype 3 into the send; other rows leave it
                // at its default.
                if (Convert.ToString(dr.Cells["state"].Value) == "本地发货" || Convert.ToString(dr.Cells["state"].Value) == "不可发货，需预约")
                {
                    order.Payacounttype = 3; 
                }
                // A missing waybill number or a company id of 0 or less stops the whole send
                // unless logisticsType is 1. Earlier rows are not sent either, because the list
                // only reaches the presenter after the loop.
                if (string.IsNullOrEmpty(order.Logisticsno) || order.Logisticscompanyid <= 0)
                {
                    if (logisticsType != 1)
                    {
                        XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                        return;
                    }
                }

                // Only rows whose logisticsType is not 1 have their number checked against the
                // company's rules. Answering No abandons the whole batch, and Yes keeps the row.
                // Rows with logisticsType 1 are added with no check.
                if (logisticsType != 1)
                {
                    if (!LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno))
                    {
                        if (MessageBox.Show(
                            "订单编号" + order.Ordercode + "的运单号不符合快递公司规则,是否继续发货",
                            "提示",
                            MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    listSendOrders.Add(order);
                }
                else
                {
                    listSendOrders.Add(order);
                }
            }

            if (listSendOrders != null && listSendOrders.Count > 0)
            {
                // Disabled before handing off to the presenter. BindView and btnAdd_Click enable
                // it again.
                btnSend.Enabled = false;
                Presenter.SendItem(listSendOrders);
            }
        }

        /// <summary>
        /// Collects the original orders from the row Tags and opens the batch edit dialog with
        /// them. On OK, the chosen template's company goes to every row, and a waybill number goes
        /// to each row whose order code the dialog returned.
        /// </summary>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> sendOrders = new List<Bill_order>();
            foreach (DataGridViewRow dr in this.dgvOrders.Rows)
            {
                if (dr.Tag as Bill_order != null)
                {
                    sendOrders.Add(dr.Tag as Bill_order);
                }
            }

            if (sendOrders.Count > 0)
            {
                BatchEditShipInfoView batchEditShipInfoView = new BatchEditShipInfoView(sendOrders);
                batchEditShipInfoView.ShipTmpAndLogisticNoPresenter = ShipTmpAndLogisticNoPresenter;
                batchEditShipInfoView.BindShipTemplate();
                DialogResult dr = batchEditShipInfoView.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    int logisticscompanyId = batchEditShipInfoView.CurrentShipTemplate.Shipcompanyid;
                    Dictionary<string, IList<Bill_order>> dic = batchEditShipInfoView.dicOrderCodeAndOrder;
                    // Every row gets the company id, including rows whose code is not in the
                    // dialog's dictionary.
                    foreach (DataGridViewRow dr2 in dgvOrders.Rows)
                    {
                        ((DataGridViewComboBoxCell)dr2.Cells["logisticsCompany"]).Value = logisticscompanyId;
                        string orderCode = dr2.Cells["orderCode"].Value.ToString();
                        if (dic != null && dic.ContainsKey(orderCode))
                        {
                            // When a code maps to several orders, the first one's number is used.
                            // For example, dic["A1"] = [o1, o2] puts o1.Logisticsno in the cell.
                            dr2.Cells["logisticsNo"].Value = dic[orderCode][0].Logisticsno;
                        }                       
                    }
                    // The error text is shown after the grid has been updated, so results for the
                    // other rows stay in place.
                    if (!string.IsNullOrEmpty(batchEditShipInfoView.errorMsg))
                    {
                        XtraMessageBox.Show(batchEditShipInfoView.errorMsg, "错误提示");
                    }
                }
            }
        }

        /// <summary>
        /// Resets the buttons, labels and input box, writes the not-sendable summary, and then
        /// fills the grid with one row per order.
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            orderCodeList = new List<string>();
            txtLogisticNo.Focus();
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
            label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            txtLogisticNo.Text = "";
            label2.ForeColor = Color.DarkViolet;
            // With cannotSendCount 2 and 5 orders, the text reports 7 selected and 2 not sendable.
            // With 2 and an empty list, only the second message is shown. With 0, the label is
            // cleared.
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int length = cannotSendCount + listOrder.Count;
                lblCannotSend.Text = "共选择" + length.ToString() + "条订单，其中" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                lblCannotSend.Text = "";
            }
            dgvOrders.Columns["Errors"].Visible = false;
            this.listOrder = listOrder;
            // A null or empty list disables Send and Batch Edit and clears the grid, but the
            // summary text set above is kept.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                this.btnBatchEdit.Enabled = false;
                this.btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return;
            }

            // Inserts a blank entry with id 0 at the top, so that orders without a company can
            // show an empty choice. One table is shared by every row's combo cell.
            DataTable dtShipCompany = Presenter.GetShowShipCompnay();
            DataRow drNew = dtShipCompany.NewRow();
            drNew["Shipcompanyid"] = 0;
            drNew["Shipcompanyname"] = string.Empty;
            dtShipCompany.Rows.InsertAt(drNew, 0);
            dgvOrders.Rows.Clear();
            int rowIndex = 0;
            // Duplicate codes in the list are recorded once in orderCodeList, but each order still
            // gets its own row.
            foreach (Bill_order order in listOrder)
            {
                if (!orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Add(order.Ordercode);
                }
                rowIndex = dgvOrders.Rows.Add();
                DataGridViewRow dr = dgvOrders.Rows[rowIndex];
                dr.Cells["orderId"].Value = order.Id;
                // Shown as a 1-based position at the moment the row is added.
                dr.Cells["sort"].Value = rowIndex + 1;
                ((DataGridViewImageCell)dr.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                // The name is filled only if GetSysImg found the shop; otherwise the cell stays
                // empty.
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    dr.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }

                dr.Cells["shopId"].Value = order.Shopid;
                dr.Cells["orderCode"].Value = order.Ordercode;
                dr.Cells["productName"].Value = order.Productname;
                dr.Cells["buyerNick"].Value = order.Buyernick;
                dr.Cells["receiverName"].Value = order.Receivername;
                dr.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                dr.Cells["logisticsNo"].Value = order.Logisticsno;
                // The Sysid of this lookup feeds GetOrderState, while the Sysid from the Presenter
                // lookup below picks the online link.
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                dr.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                dr.Cells["stateId"].Value = order.State;
                dr.Cells["logisticsType"].Value = order.Logisticstype;
                dr.Cells["productNums"].Value = order.Nums;

                dr.Cells["del"].Value = "删除";
                // For Sysid 1 or 2, the online column gets a prefix followed by the order code.
                // Other platforms leave the cell empty, and the click handler ignores empty cells.
                string tbUrl = "http://wuliu.taobao.com/user/consign.htm?trade_id=";
                string ppUrl = "http://wuliu.paipai.com/cgi-bin/wuliu/orderentry?deal_id=";
                Sys_shop TheShop = Presenter.GetShopById(order.Shopid);
                if (TheShop.Sysid == 1)
                { 
                    dr.Cells["tradeOnline"].Value = tbUrl + order.Ordercode;
                }
                if (TheShop.Sysid == 2)
                { 
                    dr.Cells["tradeOnline"].Value = ppUrl + order.Ordercode;
                }
                // Keeps the original order on the row for batch edit and the delete link.
                dr.Tag = order;
                BindShipTemplate(order, dr, dtShipCompany);
            }            
        }

        /// <summary>
        /// Maps an order to its displayed state text. For example: state 1, Sysid 2, pay type 3 and
        /// ppcod "" gives the appointment text; the same with ppcod "X" gives local shipping; state
        /// 1 on any other combination gives shippable; any other state gives not shippable. A null
        /// ppcod does not equal "", so it falls to the local-shipping branch.
        /// </summary>
        string GetOrderState(int state, int Sysid, int payAccountType, string ppcod)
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
        /// Binds the row's combo cell to the company table. It selects the order's company only if
        /// that id exists in the table, or if the id is 0 or less. A positive id that is missing
        /// from the table leaves the value unset, and a null or empty table leaves the cell
        /// unbound.
        /// </summary>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell comboboxCell = ((DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"]);
                comboboxCell.DataSource = dtShipCompany;
                comboboxCell.DisplayMember = "Shipcompanyname";
                comboboxCell.ValueMember = "Shipcompanyid";
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow drCompany in dtShipCompany.Rows)
                    {
                        // Comparing as strings avoids depending on the numeric type of the table
                        // column.
                        if (drCompany["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            comboboxCell.Value = order.Logisticscompanyid;
                            return;
                        }
                    }
                }
                else
                {
                    // An id of 0 selects the blank row that callers insert at the top of the
                    // table.
                    comboboxCell.Value = order.Logisticscompanyid;
                }
            }
        }

        /// <summary>
        /// Called by the presenter when a send starts. Cancel stays disabled until RefreshOrderView
        /// enables it again.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.btnCancel.Enabled = false;
            this.renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // lblMes1 is hidden by BindView and shown again by RefreshOrderView, so the text
            // written here appears once the results are in.
            this.lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// For each result it scans every row that has the same orderId. Success sets stateId 2 and
        /// disables Send once any order succeeds. Failure marks the state red and shows the error
        /// in the Errors column, which becomes visible here.
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            this.IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            foreach (SendItemStateEntity itemState in listSendState)
            {
                foreach (DataGridViewRow dr in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(dr.Cells["orderId"].Value) == itemState.orderId)
                    {
                        if (itemState.Success)
                        {
                            dr.Cells["state"].Value = "发货成功";
                            dr.Cells["stateId"].Value = 2;
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            dr.Cells["state"].Value = "发货失败";
                            dr.Cells["state"].Style.ForeColor = Color.Red;
                            dr.Cells["Errors"].Value = itemState.Errors;
                            dr.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            this.btnCancel.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While sending, the handler asks before calling StopSend; otherwise it closes the
            // form. ShowKdnRecommand runs after either path, including when the user answers No.
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Presenter.StopSend();
                }
            }
            else
            {
                // Closing raises FormClosing, which only prompts when IsSendItem is true, so no
                // second question appears here.
                this.Close();
            }
            this.Presenter.ShowKdnRecommand();
        }

        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting e.Cancel keeps the form open when the user declines to stop the send.
            if (IsSendItem)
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
        /// Returns the platform image for a shop, caching both the shop and its image. If the
        /// presenter finds no shop, it returns null and caches nothing, so the lookup is repeated
        /// next time.
        /// </summary>
        Image GetSysImg(int shopid)
        {             
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                // This is safe to index because the shop and its image are always stored together
                // below.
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

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The text is selected so that the next input replaces it, and the trimmed text is
            // used for the lookup.
            if (!string.IsNullOrEmpty(this.txtLogisticNo.Text))
            {
                txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;

                IList<Bill_order> listOrders = Presenter.GetOrderByLogisticNo(this.txtLogisticNo.Text.Trim());
                if (listOrders != null && listOrders.Count > 0)
                {
                    this.btnBatchEdit.Enabled = true;
                    this.btnSend.Enabled = true;
                    IList<Bill_order> listAdd = new List<Bill_order>();
                    this.label2.Text = "运单号匹配的订单已添加到列表中";
                    label2.ForeColor = Color.DarkViolet;
                    DataTable dtShipCompany = Presenter.GetShowShipCompnay();
                    DataRow drNew = dtShipCompany.NewRow();
                    drNew["Shipcompanyid"] = 0;
                    drNew["Shipcompanyname"] = string.Empty;
                    dtShipCompany.Rows.InsertAt(drNew, 0);
                    // Clears the highlight from earlier rows, so only orders added by this lookup
                    // stand out in violet.
                    for (int i = 0; i < dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                    int rowIndex = 0;
                    foreach (Bill_order order in listOrders)
                    {
                        // Orders already listed are skipped, so the same number can be added
                        // repeatedly without creating duplicate rows.
                        if (!orderCodeList.Contains(order.Ordercode))
                        {
                            orderCodeList.Add(order.Ordercode);
                            rowIndex = dgvOrders.Rows.Add();
                            DataGridViewRow dr = dgvOrders.Rows[rowIndex];
                            dr.Cells["orderId"].Value = order.Id;
                            dr.Cells["sort"].Value = rowIndex + 1;
                            ((DataGridViewImageCell) dr.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                            if (dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                dr.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                            }

                            dr.Cells["shopId"].Value = order.Shopid;
                            dr.Cells["orderCode"].Value = order.Ordercode;
                            dr.Cells["productName"].Value = order.Productname;
                            dr.Cells["buyerNick"].Value = order.Buyernick;
                            dr.Cells["receiverName"].Value = order.Receivername;
                            dr.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                            dr.Cells["logisticsNo"].Value = order.Logisticsno;
                            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                            dr.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod);
                            dr.Cells["stateId"].Value = order.State;
                            dr.Cells["logisticsType"].Value = order.Logisticstype;
                            dr.Cells["productNums"].Value = order.Nums;

                            dr.Cells["del"].Value = "删除";
                            dr.Tag = order;
                            dr.DefaultCellStyle.BackColor = Color.DarkViolet;
                            BindShipTemplate(order, dr, dtShipCompany);
                            // Automatic sending picks new orders by State alone, without the
                            // state-text and waybill checks that btnSend_Click applies.
                            if (order.State == 1)
                            {
                                listAdd.Add(order);
                            }
                        }                    
                    }
                    if (chkSend.Checked && listAdd.Count > 0)
                    {                        
                        Presenter.SendItem(listAdd);                     
                    }
                    // Recounts across the whole grid. The label changes only when the count is
                    // above 0; otherwise its earlier text remains.
                    int count = GetNotSentOrder();
                    if (count > 0)
                    {
                        this.lblCannotSend.Text = "有" + count.ToString() + "条订单不符合发货条件，不能进行发货。";
                    }
                }
                else
                {
                    this.label2.Text = "没有找到与输入运单号匹配的订单";
                    label2.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Counts rows whose state cell differs from the shippable text, including rows marked as
        /// sent or failed.
        /// </summary>
        private int GetNotSentOrder()
        {
            int cannotSendCount = 0;
            foreach (DataGridViewRow dr in dgvOrders.Rows)
            {
                if (dr.Cells["state"].Value != "可发货")
                {
                    cannotSendCount ++;
                 }
            }
            return cannotSendCount;
        }

        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter runs the same lookup and add as the Add button.
            if (e.KeyCode == Keys.Enter)
            {
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// Deletes a row only on a plain left click on the del column; clicks with Shift or
        /// Control, and header clicks, do nothing.
        /// </summary>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys!=Keys.Control)
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    // Every row added by BindView or btnAdd_Click has its order in Tag. Removing
                    // the code lets the same order be added again later.
                    Bill_order order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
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
            // The help address comes from configuration, and its empty default means nothing is
            // opened.
            string link = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(link))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(link);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 6 is the tradeOnline column in the designer's column order (orderId 0 through
            // Sys 5), so reordering the columns changes which column this handler reacts to.
            if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                object link = this.dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (link != null)
                {
                    System.Diagnostics.Process.Start(link.ToString());
                }
            }
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            // Shows the presenter's message without a caption.
            XtraMessageBox.Show(message);
        }
    }
}
