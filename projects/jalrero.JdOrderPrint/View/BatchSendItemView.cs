/*
 * Shows a grid of orders for batch shipping and hands the shippable rows to the presenter for
 * sending. BindView fills the grid and stores the mode flag that decides which state code counts
 * as shippable. Scanning or typing a waybill number adds matching orders through btnAdd_Click.
 * btnSend_Click then builds fresh Bill_order objects from the cell values, so edits made in the
 * grid are what gets sent. While sending, the presenter drives InitialView and SetProgress, and
 * RefreshOrderView marks each row with its result. orderCodeList, the shop cache and IsSendItem
 * are shared between the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.CommonUtil;
using jalrero.JdOrderPrint.DbEntity.Enum;
using static Renrafen.CommonUtil.FileUtil;
using System.Diagnostics;
using jalrero.JdOrderPrint.Common;
using RenrafenCommon;
namespace jalrero.JdOrderPrint.View
{
    /// <summary>
    /// Passive form: every data lookup and the shipping itself go through Presenter, and the
    /// presenter reports back through InitialView, SetProgress, RefreshOrderView and ShowMessage.
    /// </summary>
    public class BatchSendItemView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be set before BindView is called with a non-empty list, and before the add, send,
        /// cancel or close handlers run, because all of them call it directly.
        /// </summary>
        public IBatchSendItemPresenter Presenter
        {
            get;
            set;
        }
        public IPrintSetPresenter PriPresnter
        {
            get;
            set;
        }
        /// <summary>
        /// 更新物流模板和物流单号
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        { get; set; }

        /// <summary>
        /// Filled only by GetSysImg. BindView and btnAdd_Click read it right after calling
        /// GetSysImg, so the shop name cell depends on that call coming first.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Keyed by platform id rather than shop id, so shops on the same platform share one image
        /// fetched once.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// Order codes that already have a row. btnAdd_Click skips codes found here, and the delete
        /// handler removes a code so that order can be scanned in again.
        /// </summary>
        private IList<string> orderCodeList = new List<string>();
        /// <summary>
        /// Replaced by each BindView call with the list passed in.
        /// </summary>
        private IList<Bill_order> listOrder;
        /// <summary>
        /// 当前是否正在发货
        /// </summary>
        public bool IsSendItem;
        /// <summary>
        /// Puts the form in the same idle state that BindView restores: progress hidden, message
        /// empty, all three buttons enabled.
        /// </summary>
        public BatchSendItemView()
        {
            InitializeComponent();
            this.renrafenProgressBar.Visible = false;//进度条设为不可见
            this.lblMes1.Text = "";
            this.Icon = ToolServer.ToolBoxIcon;
            this.dgvOrders.AllowUserToAddRows = false;//不允许增加新行
            IsSendItem = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
        }
        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Reads every row rather than the row tags, so carrier, waybill and package edits made
            // in the grid are sent. Any validation failure or a No answer returns before anything
            // is sent, even for rows that already passed.
            if (dgvOrders.Rows.Count <= 0){return;}
            IDictionary<int, string> dicShopIdAndRemark = new Dictionary<int, string>();
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order _order = null;
            foreach (DataGridViewRow dr in dgvOrders.Rows)
            {
                //只有可发货的才可以进行发货。
                int _stateid = DataConvert.ToInt(dr.Cells["stateId"].Value);
                // Rows that RefreshOrderView marked as shipped are never sent again.
                if (DataConvert.ToString(dr.Cells["state"].Value) == "发货成功") { continue; }
                // Same rule as GetOrderState. In confirm mode only state 2 is sent, otherwise only
                // state 1. For example, a state 1 row is skipped when _IsBUYER_CONFIRM_GOODS is
                // true.
                if (_IsBUYER_CONFIRM_GOODS)
                {
                    if (_stateid != 2) { continue; }
                }
                else
                {
                    if (_stateid != 1) { continue; }
                }
                int _shopId = DataConvert.ToInt(dr.Cells["shopId"].Value);
                string _orderCode = dr.Cells["orderCode"].Value.ToString();
                // The combo value is the Shipcompanyid bound by BindShipTemplate. The blank first
                // row gives 0, which the check below rejects.
                int _logType = DataConvert.ToInt(((DataGridViewComboBoxCell)dr.Cells["logisticsCompany"]).Value);
                int _id = DataConvert.ToInt(dr.Cells["orderId"].Value.ToString());
                int porduct = DataConvert.ToInt(dr.Cells["logisticsType"].Value.ToString());
                _order = new Bill_order();
                _order.Id = _id;
                _order.Shopid = _shopId;
                _order.Ordercode = _orderCode;
                _order.Logisticscompanyid = _logType;
                _order.Logisticstype = porduct;
                _order.Logisticsno = DataConvert.ToString(dr.Cells["logisticsNo"].Value);
                _order.State = _stateid;
                // A single row without a carrier or waybill number aborts the whole batch.
                if (string.IsNullOrEmpty(_order.Logisticsno) || _order.Logisticscompanyid <= 0)
                {
                    XtraMessageBox.Show("订单编号" + _orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                    return;
                }
                // The format check can be overridden per row. Answering No cancels the whole
                // batch.
                if (!LogisticNoTool.CheckLogisticsNo(_order.Logisticscompanyid, _order.Logisticsno))
                {
                    if (MessageBox.Show("订单编号" + _order.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                int packageCount = DataConvert.ToInt(dr.Cells["packageCount"].Value);
                string remark;
                // Caches each shop's remark for this click only, so each shop is fetched once per
                // send.
                if (!dicShopIdAndRemark.ContainsKey(_shopId))
                {
                    Sys_shop _shop = ToolServer.ShopData.GetShopById(_shopId);
                    dicShopIdAndRemark[_shop.Id] = _shop.Remark;
                }
                remark = dicShopIdAndRemark[_shopId];
                // Self-operated shop types must have at least one package, and their count is
                // copied onto the order. POP shops are left out of the batch entirely. Shops with
                // any other remark are sent without a package number.
                if (remark == VenderTypeEnum.京东自营.ToString() || remark == VenderTypeEnum.商家自营.ToString())
                {
                    if (packageCount <= 0)
                    {
                        XtraMessageBox.Show("订单编号" + _order.Ordercode + "至少要填入一个包裹", "错误提示");
                        return;
                    }
                    _order.PackageNum = packageCount;
                }
                else if (remark == VenderTypeEnum.pop.ToString())
                {
                    //第三方POP就不必去改了
                    continue;
                }
                listOrder.Add(_order);

            }
            // Send stays disabled while the presenter works. Only BindView or a successful
            // btnAdd_Click enables it again.
            if (listOrder != null && listOrder.Count > 0)
            {
                btnSend.Enabled = false;
                Presenter.SendItem(listOrder);
            }
        }
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            // Uses the Bill_order stored in each row's Tag at bind time, not the edited cell
            // values, so the edit dialog sees the orders as they were loaded or added.
            if (dgvOrders.Rows.Count <= 0){return;}
            IList<Bill_order> listNotBtn = new List<Bill_order>();
            foreach (DataGridViewRow dr in dgvOrders.Rows)
            {
                Bill_order bill_order = dr.Tag as Bill_order;
                if (bill_order != null)
                {
                    listNotBtn.Add(bill_order);
                }
            }
            if (listNotBtn.Count > 0)
            {
                BatchEditShipInfoView bfBathEditShipInfoView = new BatchEditShipInfoView(listNotBtn);
                bfBathEditShipInfoView.ShipTmpAndLogisticNoPresenter = this.ShipTmpAndLogisticNoPresenter;
                bfBathEditShipInfoView.BindShipTemplate();
                if (bfBathEditShipInfoView.ShowDialog() == DialogResult.OK)
                {
                    // After OK, every row gets the chosen template's carrier. The waybill number
                    // changes only for order codes the dialog returned, using the first order in
                    // each returned list.
                    int shipCompanyid = ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
                    Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = bfBathEditShipInfoView.dicOrderCodeAndOrder;
                    foreach (DataGridViewRow dr in dgvOrders.Rows)
                    {
                        ((DataGridViewComboBoxCell)dr.Cells["logisticsCompany"]).Value = shipCompanyid;
                        string orderCode = dr.Cells["orderCode"].Value.ToString();
                        if (dicOrderCodeAndOrder != null && dicOrderCodeAndOrder.ContainsKey(orderCode))
                        {
                            dr.Cells["logisticsNo"].Value = dicOrderCodeAndOrder[orderCode][0].Logisticsno;
                        }
                    }
                    // Errors are shown after the grid has been updated, so any results the dialog
                    // did produce are kept.
                    if (!string.IsNullOrEmpty(bfBathEditShipInfoView.errorMsg))
                    {
                        XtraMessageBox.Show(bfBathEditShipInfoView.errorMsg, "错误提示");
                    }

                }
            }
        }
        /// <summary>
        /// 绑定界面
        /// </summary>
        /// <param name="listOrder">要进行批量发货的订单</param>
        /// <param name="cannotSendCount">批量发货的订单不符合批量发货条件的订单数</param>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            // Defaults to the non-confirm mode, where only state 1 counts as shippable.
            this.BindView(cannotSendCount, listOrder, false);
        }
        /// <summary>
        /// Maps a state code to the grid's text, following the mode set by BindView. In confirm
        /// mode 2 gives 可发货 and 1 gives 不可发货; otherwise the reverse.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (_IsBUYER_CONFIRM_GOODS)
            {
                if (state == 2)
                { return "可发货"; }
                else
                { return "不可发货"; }
            }
            else
            {
                if (state == 1)
                { return "可发货"; }
                else
                { return "不可发货"; }
            }
        }
        /// <summary>
        /// Set only by BindView. GetOrderState and btnSend_Click read it, so rows added later by
        /// scanning follow the mode of the last binding.
        /// </summary>
        bool _IsBUYER_CONFIRM_GOODS;
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder,bool IsBUYER_CONFIRM_GOODS)
        {
            // Stored before any row is built because GetOrderState reads it for each row.
            this._IsBUYER_CONFIRM_GOODS = IsBUYER_CONFIRM_GOODS;
            // A fresh list, so codes from a previous binding no longer block scanning those orders
            // in.
            this.orderCodeList = new List<string>();
            txtLogisticNo.Focus();
            IsSendItem = false;
            this.renrafenProgressBar.Visible = false;//进度条设为不可见
            this.lblMes1.Text = "";
            this.lblMes1.Visible = false;
            this.btnSend.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnBatchEdit.Enabled = true;
            this.label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            this.txtLogisticNo.Text = "";
            this.label2.ForeColor = Color.DarkViolet;
            // For example, 3 rejected and 5 shippable orders give "共选择8条订单，其中3条订单不符合发货条件". With no
            // shippable orders only the rejected count is shown.
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int allCount = cannotSendCount + listOrder.Count;
                this.lblCannotSend.Text = "共选择" + allCount.ToString() + "条订单，其中" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                this.lblCannotSend.Text = "有" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                this.lblCannotSend.Text = "";
            }
            this.dgvOrders.Columns["Errors"].Visible = false;
            this.listOrder = listOrder;
            // With nothing to ship, the grid is cleared and send and batch edit are disabled. The
            // method returns before asking the presenter for carriers.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                this.btnBatchEdit.Enabled = false;
                this.btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return ;
            }
            // A blank entry with id 0 is inserted at position 0 so a row without a carrier shows
            // an empty combo. One table serves as the data source for every row's combo.
            DataTable dtShipCompany = Presenter.GetShowShipCompnay();
            DataRow dr = dtShipCompany.NewRow();
            dr["Shipcompanyid"] = 0;
            dr["Shipcompanyname"] = string.Empty;
            dtShipCompany.Rows.InsertAt(dr, 0);

            dgvOrders.Rows.Clear();
            int index = 0;
            foreach (Bill_order order in listOrder)
            {
                // Only the code list is de-duplicated here. A repeated order code in listOrder
                // still gets its own row.
                if (!orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Add(order.Ordercode);
                }
                index = dgvOrders.Rows.Add();
                DataGridViewRow rowSelect = dgvOrders.Rows[index];
                rowSelect.Cells["orderId"].Value = order.Id;
                // Rows.Add returns the new row's index, so the number shown is 1-based. It is not
                // renumbered after a row is deleted.
                rowSelect.Cells["sort"].Value = index + 1;
                ((DataGridViewImageCell)rowSelect.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    rowSelect.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                rowSelect.Cells["shopId"].Value = order.Shopid;
                rowSelect.Cells["orderCode"].Value = order.Ordercode;
                rowSelect.Cells["productName"].Value = order.Productname;
                rowSelect.Cells["buyerNick"].Value = order.Buyernick;
                rowSelect.Cells["receiverName"].Value = order.Receivername;
                rowSelect.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1 ? "已打印" : "未打印");
                rowSelect.Cells["logisticsNo"].Value = order.Logisticsno;
                rowSelect.Cells["state"].Value = GetOrderState(order.State);
                rowSelect.Cells["stateId"].Value = order.State;
                rowSelect.Cells["logisticsType"].Value = (order.Logisticstype);
                rowSelect.Cells["productNums"].Value = (order.Nums);
                rowSelect.Cells["del"].Value = "删除";
                // The link cell holds the platform's order page address for this order code.
                // dgvOrders_CellContentClick opens it.
                string tradeOnLine = "http://order.shop.jd.com/order/order_orderInfoPage.action?orderId=";
                rowSelect.Cells["tradeOnline"].Value = tradeOnLine + order.Ordercode;
                // The original order is kept for batch edit and for the delete handler, which
                // reads its code.
                rowSelect.Tag = order;
                BindShipTemplate(order, rowSelect, dtShipCompany);
                rowSelect.Cells["packageCount"].Value = order.PackageNum;

            }
        }


        /// <summary>
        /// 将物流公司绑定到模板上
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="rowSelect">要绑定的单元格</param>
        /// <param name="dtShipCompany">物流公司数据,第一行一定是为空的</param>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            // Selects the order's carrier only when its id is positive and present in the table,
            // comparing as strings so the column type does not matter. A positive id missing from
            // the table leaves the cell unset. Zero selects the blank row.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell comboxcell = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                comboxcell.DataSource = dtShipCompany;
                comboxcell.DisplayMember = "Shipcompanyname";
                comboxcell.ValueMember = "Shipcompanyid";
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow drTem in dtShipCompany.Rows)
                    {
                        if (drTem["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            comboxcell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    comboxcell.Value = order.Logisticscompanyid;
                }
            }
        }

        /// <summary>
        /// Cancel is disabled while progress is shown. RefreshOrderView enables it again.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.btnCancel.Enabled = false;
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// Progress text is copied to lblMes1, which BindView hides; it becomes visible once
        /// RefreshOrderView runs.
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            this.lblMes1.Text = progressInfo;
        }
        /// <summary>
        /// 更新订单对应的发货状态
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Each result is matched to rows by orderId. A success sets the text to 发货成功 and
            // stateId to 2 so btnSend_Click skips the row, and it disables Send. A failure shows
            // the error in red and keeps the old stateId, so the row can be sent again.
            IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = true;
            this.dgvOrders.Columns["Errors"].Visible = true;
            foreach (SendItemStateEntity sendItemState in listSendState)
            {
                foreach (DataGridViewRow item in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(item.Cells["orderId"].Value) == sendItemState.orderId)
                    {
                        if (sendItemState.Success)
                        {
                            item.Cells["state"].Value = "发货成功";
                            item.Cells["stateId"].Value = 2;
                            btnSend.Enabled = false;

                        }
                        else
                        {
                            item.Cells["state"].Value = "发货失败";
                            item.Cells["state"].Style.ForeColor = Color.Red;
                            item.Cells["Errors"].Value = sendItemState.Errors;
                            item.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }

            this.btnCancel.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While sending, Yes asks the presenter to stop and the form stays open. When idle,
            // the form closes. ShowKdnRecommand runs in every case, including when the user
            // answers No.
            if (IsSendItem)
            {
                if (XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            }
            else
            {
                this.Close();//关闭
            }
            //点击关闭时推荐一个快递公司
            Presenter.ShowKdnRecommand();
            
        }
        /// <summary>
        /// When the user declines to stop an active send, the close is cancelled. When idle,
        /// nothing is checked and the form closes.
        /// </summary>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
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
        /// 获得系统图片
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private Image GetSysImg(int shopid)
        {
            // A cached shop returns its cached platform image. Otherwise the shop and image are
            // fetched and stored. A missing shop returns null and is not cached, so it is
            // requested again on every later call.
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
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

        /// <summary>
        /// Selects the text so the next scan replaces it. Earlier highlights are reset to white,
        /// and only newly added orders are painted dark violet. Codes already in the grid are
        /// skipped, but the label still reports that orders were added.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtLogisticNo.Text))
            {
                this.txtLogisticNo.Focus();
                this.txtLogisticNo.SelectionStart = 0;
                this.txtLogisticNo.SelectionLength = this.txtLogisticNo.Text.Length;
                // The lookup uses the trimmed text, so spaces around a scanned number do not stop
                // a match.
                IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(txtLogisticNo.Text.Trim());
                if (listOrder != null && listOrder.Count > 0)
                {
                    this.btnBatchEdit.Enabled = true;
                    this.btnSend.Enabled = true;
                    IList<Bill_order> listOrderSend = new List<Bill_order>();
                    this.label2.Text = "运单号匹配的订单已添加到列表中";
                    this.label2.ForeColor = Color.DarkViolet;
                    DataTable dtShipCompany = Presenter.GetShowShipCompnay();
                    DataRow dr = dtShipCompany.NewRow();
                    dr["Shipcompanyid"] = 0;
                    dr["Shipcompanyname"] = string.Empty;
                    dtShipCompany.Rows.InsertAt(dr, 0);
                    for (int i = 0; i < dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                    int index = 0;
                    foreach(Bill_order order in listOrder)
                    {
                        if (!orderCodeList.Contains(order.Ordercode))
                        {
                            orderCodeList.Add(order.Ordercode);
                            index = dgvOrders.Rows.Add();
                            DataGridViewRow rowSelect = dgvOrders.Rows[index];
                            rowSelect.Cells["orderId"].Value = order.Id;
                            rowSelect.Cells["sort"].Value = index + 1;
                            ((DataGridViewImageCell)rowSelect.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                            if (dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                rowSelect.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                            }
                            rowSelect.Cells["shopId"].Value = order.Shopid;
                            rowSelect.Cells["orderCode"].Value = order.Ordercode;
                            rowSelect.Cells["productName"].Value = order.Productname;
                            rowSelect.Cells["buyerNick"].Value = order.Buyernick;
                            rowSelect.Cells["receiverName"].Value = order.Receivername;
                            rowSelect.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1 ? "已打印" : "未打印");
                            rowSelect.Cells["logisticsNo"].Value = order.Logisticsno;
                            rowSelect.Cells["state"].Value = GetOrderState(order.State);
                            rowSelect.Cells["stateId"].Value = order.State;
                            rowSelect.Cells["logisticsType"].Value = (order.Logisticstype);
                            rowSelect.Cells["productNums"].Value = (order.Nums);
                            rowSelect.Cells["del"].Value = "删除";
                            rowSelect.Cells["packageCount"].Value = order.PackageNum;
                            rowSelect.Tag = order;
                            rowSelect.DefaultCellStyle.BackColor = Color.DarkViolet;
                            BindShipTemplate(order, rowSelect, dtShipCompany);
                            if (order.State == 1)
                            {
                                listOrderSend.Add(order);
                            }
                        }
                    }
                }
                else
                {
                    this.label2.Text = "没有找到与输入运单号匹配的订单";
                    this.label2.ForeColor = Color.Red;
                }
            }
        }

        private int GetNotSentOrder()
        { 
            int count=0;
            foreach (DataGridViewRow item in dgvOrders.Rows)
            {
                if (item.Cells["state"].Value != "可发货")
                {
                    count++;
                }
            }
            return count;
        
        }
        /// <summary>
        /// Enter in the waybill box acts like the add button, so a scan ending with Enter adds its
        /// orders immediately.
        /// </summary>
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// Deletes only on a plain left click on the delete link column, with neither Shift nor
        /// Ctrl held. The order code is removed from orderCodeList first so the order can be
        /// scanned back in.
        /// </summary>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control)
            {
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    Bill_order bill_order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    //删除内存中的订单
                    if (orderCodeList.Contains(bill_order.Ordercode))
                    {
                        orderCodeList.Remove(bill_order.Ordercode);
                    }
                    //删除行
                    dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// The help address comes from configuration. If it is empty, nothing is opened.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string helpLinkUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(helpLinkUrl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(helpLinkUrl);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 6 is the tradeOnline link column, counting from orderId at 0 in the AddRange
            // order of InitializeComponent. Reordering those columns changes which cell opens
            // here.
            if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                object url = dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (url != null)
                {
                    // Process.Start opens the stored address with the system's default handler.
                    Process.Start(url.ToString());
                }
            }
        }
        /// <summary>
        /// Lets the presenter show a modal message on this form.
        /// </summary>
        public void ShowMessage(string message)
        {
               XtraMessageBox.Show(message);
        }

        /// <summary>
        /// Holds designer-created components so that Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here are the keys that every handler uses to reach cells. The
        /// column order fixes the index that dgvOrders_CellContentClick checks.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnBatchEdit = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.lblCannotSend = new System.Windows.Forms.Label();
            this.lblMes = new System.Windows.Forms.Label();
            this.lblMes1 = new System.Windows.Forms.Label();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSend = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.orderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.tradeOnline = new System.Windows.Forms.DataGridViewLinkColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Errors = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.packageCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkViolet;
            this.label1.Location = new System.Drawing.Point(10, 442);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "提示:快递公司运单号可编辑";
            // 
            // dgvOrders
            // 
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvOrders.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.orderId,
            this.logisticsType,
            this.shopId,
            this.stateId,
            this.sort,
            this.Sys,
            this.tradeOnline,
            this.shop,
            this.orderCode,
            this.state,
            this.Errors,
            this.logisticsCompany,
            this.packageCount,
            this.logisticsNo,
            this.productName,
            this.buyerNick,
            this.receiverName,
            this.isLogisticsPrinted,
            this.productNums,
            this.del});
            this.dgvOrders.Location = new System.Drawing.Point(10, 40);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(829, 399);
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
            this.dgvOrders.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrders_CellContentClick);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(681, 525);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "发货";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(764, 525);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBatchEdit
            // 
            this.btnBatchEdit.Location = new System.Drawing.Point(764, 8);
            this.btnBatchEdit.Name = "btnBatchEdit";
            this.btnBatchEdit.Size = new System.Drawing.Size(75, 23);
            this.btnBatchEdit.TabIndex = 5;
            this.btnBatchEdit.Text = "批量修改";
            this.btnBatchEdit.Click += new System.EventHandler(this.btnBatchEdit_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(-3, 464);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(856, 52);
            this.renrafenProgressBar.TabIndex = 6;
            // 
            // lblCannotSend
            // 
            this.lblCannotSend.AutoSize = true;
            this.lblCannotSend.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCannotSend.ForeColor = System.Drawing.Color.Blue;
            this.lblCannotSend.Location = new System.Drawing.Point(184, 442);
            this.lblCannotSend.Name = "lblCannotSend";
            this.lblCannotSend.Size = new System.Drawing.Size(158, 14);
            this.lblCannotSend.TabIndex = 7;
            this.lblCannotSend.Text = "共有5条订单不符合批量发货";
            // 
            // lblMes
            // 
            this.lblMes.AutoSize = true;
            this.lblMes.ForeColor = System.Drawing.Color.Blue;
            this.lblMes.Location = new System.Drawing.Point(12, 507);
            this.lblMes.Name = "lblMes";
            this.lblMes.Size = new System.Drawing.Size(0, 14);
            this.lblMes.TabIndex = 8;
            // 
            // lblMes1
            // 
            this.lblMes1.AutoSize = true;
            this.lblMes1.ForeColor = System.Drawing.Color.Blue;
            this.lblMes1.Location = new System.Drawing.Point(10, 532);
            this.lblMes1.Name = "lblMes1";
            this.lblMes1.Size = new System.Drawing.Size(165, 14);
            this.lblMes1.TabIndex = 9;
            this.lblMes1.Text = "总共5条订单待发货，成功3条";
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(10, 11);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(120, 14);
            this.lblPrinter.TabIndex = 10;
            this.lblPrinter.Text = "手动/扫描输入运单号";
            // 
            // txtLogisticNo
            // 
            this.txtLogisticNo.Location = new System.Drawing.Point(133, 8);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new System.Drawing.Size(163, 21);
            this.txtLogisticNo.TabIndex = 15;
            this.txtLogisticNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLogisticNo_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(302, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(62, 23);
            this.btnAdd.TabIndex = 16;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkViolet;
            this.label2.Location = new System.Drawing.Point(368, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(199, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "可将运单号匹配的订单添加到列表中";
            // 
            // chkSend
            // 
            this.chkSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSend.Location = new System.Drawing.Point(450, 528);
            this.chkSend.Name = "chkSend";
            this.chkSend.Size = new System.Drawing.Size(212, 18);
            this.chkSend.TabIndex = 60;
            this.chkSend.Text = "手动/扫描添加订单后自动发货";
            this.chkSend.UseVisualStyleBackColor = true;
            this.chkSend.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(613, 11);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(151, 14);
            this.linkLabel1.TabIndex = 62;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "如何扫描运单号快速发货？";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // orderId
            // 
            this.orderId.HeaderText = "orderId";
            this.orderId.Name = "orderId";
            this.orderId.ReadOnly = true;
            this.orderId.Visible = false;
            // 
            // logisticsType
            // 
            this.logisticsType.HeaderText = "logisticsType";
            this.logisticsType.Name = "logisticsType";
            this.logisticsType.ReadOnly = true;
            this.logisticsType.Visible = false;
            // 
            // shopId
            // 
            this.shopId.HeaderText = "shopId";
            this.shopId.Name = "shopId";
            this.shopId.ReadOnly = true;
            this.shopId.Visible = false;
            // 
            // stateId
            // 
            this.stateId.HeaderText = "stateId";
            this.stateId.Name = "stateId";
            this.stateId.ReadOnly = true;
            this.stateId.Visible = false;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Width = 60;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Width = 45;
            // 
            // tradeOnline
            // 
            this.tradeOnline.HeaderText = "在线物流";
            this.tradeOnline.Name = "tradeOnline";
            this.tradeOnline.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.tradeOnline.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.tradeOnline.Width = 80;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shop.Width = 65;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 85;
            // 
            // state
            // 
            this.state.HeaderText = "发货状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Width = 85;
            // 
            // Errors
            // 
            this.Errors.HeaderText = "错误信息";
            this.Errors.Name = "Errors";
            this.Errors.ReadOnly = true;
            this.Errors.Visible = false;
            // 
            // logisticsCompany
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.logisticsCompany.DefaultCellStyle = dataGridViewCellStyle1;
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.Width = 115;
            // 
            // packageCount
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Red;
            this.packageCount.DefaultCellStyle = dataGridViewCellStyle2;
            this.packageCount.HeaderText = "包裹数量(双击可修改)";
            this.packageCount.Name = "packageCount";
            // 
            // logisticsNo
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.logisticsNo.DefaultCellStyle = dataGridViewCellStyle3;
            this.logisticsNo.HeaderText = "运单号(双击可修改)";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.Width = 115;
            // 
            // productName
            // 
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            this.productName.Width = 83;
            // 
            // buyerNick
            // 
            this.buyerNick.HeaderText = "买家昵称";
            this.buyerNick.Name = "buyerNick";
            this.buyerNick.ReadOnly = true;
            this.buyerNick.Width = 85;
            // 
            // receiverName
            // 
            this.receiverName.HeaderText = "收货人";
            this.receiverName.Name = "receiverName";
            this.receiverName.ReadOnly = true;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 85;
            // 
            // productNums
            // 
            this.productNums.HeaderText = "订单商品数量";
            this.productNums.Name = "productNums";
            this.productNums.Width = 105;
            // 
            // del
            // 
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.Width = 85;
            // 
            // BatchSendItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 563);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.chkSend);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtLogisticNo);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.lblMes1);
            this.Controls.Add(this.lblMes);
            this.Controls.Add(this.lblCannotSend);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnBatchEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchSendItemView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量发货";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BatchSendItemView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Row tags hold Bill_order objects. Hidden columns carry the ids that btnSend_Click and
        /// RefreshOrderView read back.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvOrders;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnBatchEdit;
        /// <summary>
        /// Shown by InitialView, advanced by SetProgress, and hidden again by BindView and
        /// RefreshOrderView.
        /// </summary>
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.Label lblCannotSend;
        private System.Windows.Forms.Label lblMes;
        private System.Windows.Forms.Label lblMes1;
        private System.Windows.Forms.Label lblPrinter;
        /// <summary>
        /// Entry point for scanned or typed waybill numbers, focused by BindView so a scan can
        /// start at once.
        /// </summary>
        private System.Windows.Forms.TextBox txtLogisticNo;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkSend;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsType;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        /// <summary>
        /// Hidden numeric state that btnSend_Click tests, while the visible state column shows its
        /// text.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn stateId;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewLinkColumn tradeOnline;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn Errors;
        /// <summary>
        /// Each cell gets its own data source in BindShipTemplate, and its value is the carrier id.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn logisticsCompany;
        /// <summary>
        /// Required to be at least 1 for self-operated shops when sending.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn packageCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverName;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn productNums;
        /// <summary>
        /// Clicking this column removes the row and frees its order code for rescanning.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn del;
    }
}
