/*
 * A form for confirming invoices on a batch of orders. BindView fills the grid with one row per
 * order. Each row keeps its Bill_order in Tag, and hidden columns hold the ids and state.
 * btnSend_Click gathers the rows whose stateId is 3 and passes them to Presenter.ConfirmItem.
 * InitialView, SetProgress and RefreshOrderView then drive the progress bar and row results, and
 * RefreshOrderView matches results to rows by orderId. The shop and image dictionaries are filled
 * lazily by GetSysImg and read back by BindView.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class ConfirmReceiptView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the ship-company table, shop and platform-image lookups, ConfirmItem and
        /// StopSend, so it must be assigned before BindView or a send click.
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }

        public IPrintSetPresenter PriPresnter { get; set; }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// Filled by GetSysImg on the first lookup of each shop id; BindView reads it afterwards
        /// for the shop name column.
        /// </summary>
        private Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop> dicShopIdAndShop = new Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop>();

        /// <summary>
        /// Keyed by the shop's Sysid, so shops on the same platform share one image entry; it is
        /// overwritten each time a new shop is loaded.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();
        /// <summary>
        /// 订单编码
        /// </summary>
        private IList<string> orderCodeList = new List<string>();

        /// <summary>
        /// Set by BindView; btnSend_Click builds its own local list of the same name instead of
        /// reading this one.
        /// </summary>
        private IList<Bill_order> listOrder;

        /// <summary>
        /// When true, cancelling asks before calling Presenter.StopSend instead of closing; the
        /// form itself resets it to false in the constructor, BindView and RefreshOrderView.
        /// </summary>
        public bool IsSendItem;
        
        public ConfirmReceiptView()
        {
            InitializeComponent();

            renrafenProgressBar.Visible = false;
            // Clears the sample result text that the designer puts in this label.
            lblMes1.Text = "";
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            // Without this the grid shows a blank new-row placeholder, which the send and refresh
            // loops would also walk over.
            dgvOrders.AllowUserToAddRows = false;
            IsSendItem = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;

        }

        #region==事件触发==

        /// <summary>
        /// 确认发票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Zero when nothing was bound or every row has been deleted with the del link.
            if (dgvOrders.Rows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需确认发票的订单", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order = null;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                int state = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["stateId"].Value);
                // Only rows that GetOrderState labels as confirmable are sent; rows that
                // RefreshOrderView set to 2 after a success drop out of later sends.
                if (state == 3)
                {
                    int shopid = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["shopId"].Value);
                    string oc = row.Cells["orderCode"].Value.ToString();
                    int orderId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["orderId"].Value.ToString());
                    int Logisticstype = (Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["logisticsType"].Value.ToString()));
                    
                    order = new Bill_order();
                    // The Tag holds the Bill_order that BindView bound, so the cell values are
                    // written back onto that same instance and the presenter receives the objects
                    // it originally supplied.
                    order = row.Tag as Bill_order;
                    order.Id = orderId;
                    order.Shopid = shopid;
                    order.Ordercode = oc;
                    order.Logisticstype = Logisticstype;

                    listOrder.Add(order);
                }
            }
            // Send stays disabled after this until BindView runs again; if no row is in state 3,
            // the click does nothing and shows no message.
            if (listOrder != null && listOrder.Count > 0)
            {
                btnSend.Enabled = false;
                Presenter.ConfirmItem(listOrder);
            }

        }
        
        #endregion

        #region ==自定义方法==

        /// <summary>
        /// 绑定界面数据
        /// </summary>
        /// <param name="cannotSendCount">不可发货数量</param>
        /// <param name="listOrder">可发货的订单数据</param>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            // Resets every piece of per-batch state so the same form instance can be rebound for a
            // new selection.
            orderCodeList = new List<string>();
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;

            #region 界面提示

            // For example, 2 rejected and 5 usable orders give a total of 7 in the message, while
            // 2 rejected and none usable take the second branch.
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int count = cannotSendCount + listOrder.Count;
                lblCannotSend.Text = "共选择" + count + "条订单，其中" + cannotSendCount + "条订单不符合确认发票条件，不能进行确认发票。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount + "条订单不符合确认发票条件，不能进行确认发票。";
            }
            else
            {
                lblCannotSend.Text = "";
            }

            #endregion
            // Kept hidden until RefreshOrderView has failure messages to show.
            dgvOrders.Columns["Errors"].Visible = false;

            this.listOrder = listOrder;
            // With no usable orders the grid is emptied and send disabled before any presenter
            // call, so the ship-company table is never fetched.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return;
            }

            //绑定物流模板下拉框
            DataTable dt = Presenter.GetShowShipCompnay();
            // Inserts a row with id 0 and an empty name at index 0 so that a blank choice heads
            // the ship-company table passed to BindShipTemplate.
            DataRow newRow = dt.NewRow();
            newRow["Shipcompanyid"] = 0;
            newRow["Shipcompanyname"] = string.Empty;
            dt.Rows.InsertAt(newRow, 0);

            dgvOrders.Rows.Clear();
            int rowIndex = 0;
            foreach (var o in listOrder)
            {
                // orderCodeList keeps each code once, but an order with a repeated code still gets
                // its own row.
                if (!orderCodeList.Contains(o.Ordercode))
                {
                    orderCodeList.Add(o.Ordercode);
                }
                rowIndex = dgvOrders.Rows.Add();

                DataGridViewRow row = dgvOrders.Rows[rowIndex];
                row.Cells["orderId"].Value = o.Id;
                // A 1-based display number; it is not renumbered when rows are later deleted.
                row.Cells["sort"].Value = rowIndex + 1;

                DataGridViewImageCell cell = row.Cells["Sys"] as DataGridViewImageCell;
                // This runs before the shop-name lookup below because GetSysImg is what loads the
                // shop into dicShopIdAndShop.
                cell.Value = GetSysImg(o.Shopid);

                if (dicShopIdAndShop.ContainsKey(o.Shopid))
                {
                    row.Cells["shop"].Value = dicShopIdAndShop[o.Shopid].Name;
                }
                row.Cells["shopId"].Value = o.Shopid;
                row.Cells["orderCode"].Value = o.Ordercode;
                row.Cells["productName"].Value = o.Productname;
                row.Cells["buyerNick"].Value = o.Buyernick;
                // Only the value 1 counts as printed; any other value shows as not printed.
                row.Cells["isLogisticsPrinted"].Value = o.Islogisticsprinted == 1 ? "已打印" : "未打印";
                row.Cells["state"].Value = GetOrderState(o.State);
                row.Cells["stateId"].Value = o.State;
                row.Cells["logisticsType"].Value = o.Logisticstype;
                row.Cells["productNums"].Value = o.Nums;
                row.Cells["del"].Value = "删除";
                // The tradeOnline link is this base address plus the order code, opened by
                // dgvOrders_CellContentClick; the designer hides that column.
                string address = "https://mai.amazon.cn/gp/orders-v2/confirm-shipment/ref=au_myocws_cont_myo?ie=UTF8&orderID=";
                row.Cells["tradeOnline"].Value = address + o.Ordercode;
                // Kept so that the send and delete handlers can reach the full order without
                // re-reading the cells.
                row.Tag = o;                                                                                                                                        
                //绑定物流模板下拉框
                BindShipTemplate(o, row, dt);
            }
        }
        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state">订单状态</param>
        /// <returns></returns>
        private string GetOrderState(int state)
        {
            // Must agree with the state-3 filter in btnSend_Click, since this label is the only
            // visible hint of which rows will be sent.
            if (state == 3)
            {
                return "可确认发票";
            }
            return "不可确认发票";
        }

        /// <summary>
        ///  绑定物流模板
        /// </summary>
        /// <param name="order"></param>
        /// <param name="rowSelect"></param>
        /// <param name="dtShipCompany"></param>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
        }

        /// <summary>
        /// 初始化发货进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Cancel stays disabled for the run until RefreshOrderView re-enables it; Show is
            // needed because the constructor and BindView hide the bar.
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度(执行完一步才设置进度）
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // lblMes1 was hidden by BindView, so this text only becomes visible once
            // RefreshOrderView sets it visible again.
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 刷新订单界面
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Each result is compared against every row by the hidden orderId; results with no
            // matching row are ignored, and rows with no result keep their current state.
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            int orderId = 0;
            foreach (var item in listSendState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    orderId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["orderId"].Value);
                    if (orderId == item.orderId)
                    {
                        if (item.InvoiceSuccess)
                        {
                            row.Cells["state"].Value = "确认发票成功";
                            // Moving the row off state 3 keeps a later send from resubmitting it;
                            // any single success also disables the send button.
                            row.Cells["stateId"].Value = 2;
                            btnSend.Enabled = false;
                        }
                        else
                        {
                            // A failed row keeps stateId 3, and the presenter's error text goes
                            // into the now-visible Errors column.
                            row.Cells["state"].Value = "确认发票失败";
                            row.Cells["state"].Style.ForeColor = Color.Red;
                            row.Cells["Errors"].Value = item.Errors;
                            row.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }

            // Re-enables the cancel button that InitialView disabled at the start of the run.
            btnCancel.Enabled = true;
        }


        #endregion

     
        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsSendItem)
            {
                DialogResult dr = XtraMessageBox.Show("当前正在确认发票,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                    Presenter.StopSend();
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// 窗体关闭之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsSendItem)
            {
                DialogResult dr = XtraMessageBox.Show("当前正在确认发票,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                    Presenter.StopSend();
                else
                    e.Cancel = true;
            }

        }

        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private Image GetSysImg(int shopid)
        {
            // On a cache hit the image comes from the shop's Sysid. On a miss the presenter is
            // asked; a null shop gives no image and caches nothing, so the lookup repeats for the
            // next row of that shop.
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            Renrafen.ToolBox.DbEntity.Sys_shop shop = Presenter.GetShopById(shopid);
            if (shop != null)
            {
                dicShopIdAndShop[shopid] = shop;
                dicSysIdAndImage[shop.Sysid] = Presenter.GetSysImage(shop.Sysid);
                return dicSysIdAndImage[shop.Sysid];
            }
            return null;
        }


        /// <summary>
        /// 获取状态不为“可确认发票”的订单数量
        /// </summary>
        /// <returns></returns>
        private int GetNotSentOrder()
        {
            int p = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                if (row.Cells["state"].Value != "可确认发票")
                {
                    p = p + 1;
                }
            }
            return p;
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, and these have no order behind them.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            //列表删除按钮
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control
                && dgvOrders.Columns[e.ColumnIndex].Name == "del")
            {
                Bill_order order = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                if (orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Remove(order.Ordercode);
                }
                dgvOrders.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(url))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (dgvOrders.Columns[e.ColumnIndex].Name == "tradeOnline")
            {
                // Process.Start hands the link text to the shell, which opens it in the default
                // browser.
                System.Diagnostics.Process.Start(dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            // This is the handler the designer wires to the cancel button. Yes asks the presenter
            // to stop but leaves the form open, and No does nothing.
            if (IsSendItem)
            {
                DialogResult dr = XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                    Presenter.StopSend();
            }
            else
            {
                this.Close();
            }

        }
    }
}
