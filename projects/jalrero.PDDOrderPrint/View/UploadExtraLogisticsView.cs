/*
 * Shows a list of orders in a grid and lets the user choose a courier and edit comma-separated
 * extra tracking numbers for each row, then passes the collected batch to an upload presenter.
 * BindView must run with both Presenter and LogisticsPresnter set. It fills one row per order,
 * loads the extra numbers already on record for each order code, and binds each row's courier
 * drop-down to a ship-company table that starts with a blank entry. btnSend_Click checks the rows,
 * builds BillExtraTrackList items, disables the button and calls LogisticsPresnter.SendItem.
 * SetProgress and RefreshOrderView write progress and per-order results back into the grid, and
 * IsSendItem controls whether cancelling or closing first asks to stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;
using Renrafen.CommonUtil;

using DevExpress.XtraEditors;

using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using System.Data;
namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 上传额外运单信息界面
    /// </summary>
    public class UploadExtraLogisticsView : XtraForm
    {
        /// <summary>
        /// Last order list passed to BindView; it is only read there, for the empty check.
        /// </summary>
        IList<Bill_order> listOrder;

        /// <summary>
        /// Shops cached by shop id and filled by GetSysImg. BindView reads it for the shop name, so
        /// a name appears only once GetSysImg has loaded that shop.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Platform icons cached by platform id, filled together with the shop cache in GetSysImg.
        /// </summary>
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImage = new Dictionary<int, Image>();

        //快递公司
        private DataTable _dtShipCompany = new DataTable();

        //是否关闭
        private bool isClose;
        // 是否自动执行
        private bool isAuto;
        /// <summary>
        /// When true, the cancel button and form closing ask whether to stop via Presenter.StopSend
        /// instead of simply closing. Within this form it is only ever set to false.
        /// </summary>
        public bool IsSendItem;

        IList<Bill_order> _orderList = new List<Bill_order>();

        /// <summary>
        /// Distinct order codes currently shown. BindView rebuilds it and the delete link removes
        /// codes from it.
        /// </summary>
        IList<string> orderCodeList = new List<string>();

        private IContainer components = null;
        private Label label1;
        private DataGridView dgvOrders;
        private SimpleButton btnSend;
        private RenrafenProgressBar renrafenProgressBar;
        private Label lblMes;
        private Label lblMes1;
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
        private DataGridViewTextBoxColumn IMEICode;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn receiverName;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private DataGridViewTextBoxColumn productNums;
        private DataGridViewLinkColumn del;

        /// <summary>
        /// Presenter
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }
        /// <summary>
        /// LogisticsPresnter
        /// </summary>
        public IUploadExtraLogisticsPresnter LogisticsPresnter { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public UploadExtraLogisticsView()
        {
            // Must come first, because the following lines use controls that InitializeComponent
            // creates.
            InitializeComponent();
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Text = "";

            this.Icon=ToolServer.ToolBoxIcon;
            // With no placeholder row, btnSend_Click can read every row's cells, including
            // ToString on orderCode and orderId, without meeting an empty new-row line.
            this.dgvOrders.AllowUserToAddRows = false;
            this.IsSendItem = false;
            this.btnSend.Enabled = true;
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // An empty grid does nothing, and the button stays enabled.
            if (dgvOrders.Rows.Count <= 0)
                return;

            IList<BillExtraTrackList> lstData = new List<BillExtraTrackList>();
            Bill_order order = null;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                // Courier id 23 stops the whole batch with the shown message, so nothing is sent
                // even when the other rows are valid.
                if (DataConvert.ToInt(((DataGridViewComboBoxCell)row.Cells["logisticsCompany"]).Value) == 23)
                {
                    XtraMessageBox.Show("目前龙邦速递已经改名为极兔速递，请选择极兔速递进行打印发货操作！");
                    return;
                }
                int shopId = DataConvert.ToInt(row.Cells["shopId"].Value);
                string orderCode = row.Cells["orderCode"].Value.ToString();
                int shipcompanyid = DataConvert.ToInt(((DataGridViewComboBoxCell)row.Cells["logisticsCompany"]).Value);
                // FormattedValue is the display name taken from the combo's DisplayMember. The
                // words "系统" and "-" are stripped from it below to form Logisticscompany.
                string sendCompany = DataConvert.ToString(((DataGridViewComboBoxCell)row.Cells["logisticsCompany"]).FormattedValue);
                int orderId = DataConvert.ToInt(row.Cells["orderId"].Value.ToString());
                int logisticsType = DataConvert.ToInt(row.Cells["logisticsType"].Value.ToString());
                order=new Bill_order();
                order.Id = orderId;
                order.Shopid = shopId;
                order.Ordercode = orderCode;
                order.Logisticscompanyid = shipcompanyid;
                order.Logisticstype = logisticsType;

                order.Buyernick = DataConvert.ToString(row.Cells["buyerNick"].Value);
                order.Receivername = DataConvert.ToString(row.Cells["receiverName"].Value);
                order.Logisticsno = DataConvert.ToString(row.Cells["logisticsNo"].Value);
                order.Logisticscompany = sendCompany.Replace("系统", "").Replace("-", "");
                // A row with empty numbers or courier id 0 (the blank entry) stops the whole batch
                // and names that order code. Rows already checked are not sent either.
                if (string.IsNullOrEmpty(order.Logisticsno) || order.Logisticscompanyid <= 0)
                {
                    XtraMessageBox.Show(string.Format("订单编号{0}没有设置物流公司或运单号，无法发货，请先设置", orderCode), "操作提示");
                    return;
                }

                List<ExtraTrackList> lstExtrack = new List<ExtraTrackList>();
                // Full-width commas become ASCII commas before splitting. Empty pieces and repeats
                // are dropped, so "SF1，SF2,,SF1" yields SF1 and SF2, each tagged with the row's
                // courier id.
                string[] n = order.Logisticsno.Replace("，", ",").Split(',');
                if (n != null && n.Length > 0)
                {
                    foreach (var item in n)
                    {
                        var eTrackList = lstExtrack.Find(a => a.tracking_number == item);
                        if (!string.IsNullOrEmpty(item) && eTrackList == null)
                        {
                            lstExtrack.Add(new ExtraTrackList()
                            {
                                shipping_id = shipcompanyid,
                                tracking_number = item
                            });
                        }
                    }
                }
                // Text made only of separators, such as ",", passes the check above but yields no
                // numbers, so that row is skipped without a message.
                if (lstExtrack.Count > 0)
                {
                    lstData.Add(new BillExtraTrackList()
                    {
                        order = order,
                        _ExtraTrackList = lstExtrack,
                        error = string.Empty
                    });
                }
            }
            if (lstData != null && lstData.Count > 0)
            {
                // The button is disabled before the call so the batch cannot be submitted twice.
                // RefreshOrderView enables it again.
                this.btnSend.Enabled = false;
                LogisticsPresnter.SendItem(lstData);
            }
        }

        /// <summary>
        /// 绑定界面
        /// </summary>
        /// <param name="listOrder"></param>
        public void BindView(IList<Bill_order> listOrder)
        {
            // Refreshes _dtShipCompany with a blank first row. The row combos, however, are bound
            // to the separate table fetched further down.
            _dtShipCompany = this.Presenter.GetShowShipCompnay();
            DataRow emptyRow = _dtShipCompany.NewRow();
            emptyRow["Shipcompanyid"] = 0;
            emptyRow["Shipcompanyname"] = string.Empty;
            _dtShipCompany.Rows.InsertAt(emptyRow, 0);

            // State is reset before the empty-list check, so a rebind always starts with a hidden
            // Errors column and an enabled button.
            orderCodeList = new List<string>();
            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Text = "";
            this.lblMes1.Visible = false;
            this.btnSend.Enabled = true;
            this.dgvOrders.Columns["Errors"].Visible = false;

            this.listOrder = listOrder;
            // For a null or empty list the grid is cleared and sending is disabled.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                this.btnSend.Enabled = false;
                this.dgvOrders.Rows.Clear();
                return;
            }

            DataTable dtShipCompany = this.Presenter.GetShowShipCompnay();
            DataRow dr = dtShipCompany.NewRow();
            dr["Shipcompanyid"] = 0;
            dr["Shipcompanyname"] = string.Empty;
            // Inserting the blank row at index 0 with id 0 gives each combo an empty choice.
            // Orders without a courier select it, and btnSend_Click rejects id 0.
            dtShipCompany.Rows.InsertAt(dr, 0);
            this.dgvOrders.Rows.Clear();
            int i = 0;
            foreach (Bill_order q in listOrder)
            {
                if (!orderCodeList.Contains(q.Ordercode))
                {
                    orderCodeList.Add(q.Ordercode);
                }
                // Rows.Add returns the new row's index, so sort is 1-based: the first row gets 1.
                i = this.dgvOrders.Rows.Add();
                DataGridViewRow row = this.dgvOrders.Rows[i];
                row.Cells["orderId"].Value = q.Id;
                row.Cells["sort"].Value = i + 1;
                ((DataGridViewImageCell)row.Cells["Sys"]).Value = GetSysImg(q.Shopid);
                if (dicShopIdAndShop.ContainsKey(q.Shopid))
                {
                    row.Cells["shop"].Value = dicShopIdAndShop[q.Shopid].Name;
                }
                row.Cells["shopId"].Value = q.Shopid;
                row.Cells["orderCode"].Value = q.Ordercode;
                row.Cells["productName"].Value = q.Productname;
                row.Cells["buyerNick"].Value = q.Buyernick;
                row.Cells["receiverName"].Value = q.Receivername;
                row.Cells["isLogisticsPrinted"].Value = q.Islogisticsprinted == 1 ? "已打印" : "未打印";
                // Existing numbers come back comma-separated. The order's own Logisticsno and
                // repeats are left out, so "A,B,A,C" with Logisticsno "B" shows "A,C". The repeat
                // test is a substring check on the text built so far.
                Bill_LogisticsNoCount logisticsNoCount = LogisticsPresnter.GetLogisticsNoCountByOrderCode(q.Ordercode);
                if (logisticsNoCount != null && !string.IsNullOrEmpty(logisticsNoCount.LogisticsNo))
                {
                    string extraNos = "";
                    foreach (string no in logisticsNoCount.LogisticsNo.Split(','))
                    {
                        if (!string.IsNullOrEmpty(no) && !extraNos.Contains(no) && no != q.Logisticsno)
                        {
                            extraNos = extraNos + no + ",";
                        }
                    }
                    row.Cells["logisticsNo"].Value = extraNos.TrimEnd(',');
                }
                else
                {
                    row.Cells["logisticsNo"].Value = "";
                }
                Sys_shop shop = ToolServer.ShopData.GetShopById(q.Shopid);

                // GetOrderState ignores its arguments, so every row starts as "可上传". The shop is
                // looked up only to supply Sysid.
                row.Cells["state"].Value = GetOrderState(q.State, shop.Sysid, q.Payacounttype, q.PPCod, q);
                row.Cells["stateId"].Value = q.State;
                row.Cells["logisticsType"].Value = q.Logisticstype;
                row.Cells["productNums"].Value = q.Nums;
                row.Cells["del"].Value = "删除";
                // The delete handler reads the order code back from this Tag.
                row.Tag = q;
                this.BindShipTemplate(q, row, dtShipCompany);
            }
        }

        /// <summary>
        /// Returns the fixed upload-ready text for every order, whatever the inputs.
        /// </summary>
        private string GetOrderState(int state, int Sysid, int payAccountType, string ppcod, Bill_order order)
        {
            return "可上传";
        }
        /// <summary>
        /// Binds the row's courier combo to the table, using the name as display and the id as
        /// value. It preselects the order's courier only when that id exists in the table.
        /// </summary>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell comboBoxCell = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                comboBoxCell.DataSource = dtShipCompany;
                comboBoxCell.DisplayMember = "Shipcompanyname";
                comboBoxCell.ValueMember = "Shipcompanyid";
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow row in dtShipCompany.Rows)
                    {
                        // Compares as strings, so the id matches whatever numeric type the table
                        // column holds.
                        if (row["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            comboBoxCell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    // Ids of 0 or below are assigned directly. Id 0 selects the blank entry
                    // inserted by BindView.
                    comboBoxCell.Value = order.Logisticscompanyid;
                }
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Shows the progress bar and sets its range, then reloads _dtShipCompany with a blank
            // first row, as BindView does.
            this.renrafenProgressBar.Show();
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);

            _dtShipCompany = this.Presenter.GetShowShipCompnay();
            DataRow row = _dtShipCompany.NewRow();
            row["Shipcompanyid"] = 0;
            row["Shipcompanyname"] = string.Empty;
            _dtShipCompany.Rows.InsertAt(row, 0);
        }
        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void SetProgress(int curValue, string progressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // The progress text is copied to lblMes1 as well, which RefreshOrderView then makes
            // visible.
            this.lblMes1.Text = progressInfo;
        }
        /// <summary>
        /// 刷新订单发货状态
        /// </summary>
        /// <param name="listSendState"></param>
        public void RefreshOrderView(List<BillExtraTrackList> listSendState)
        {
            // Enabled first, then disabled again by any successful result. The button therefore
            // ends enabled only when every reported order failed, or when the list is empty.
            this.btnSend.Enabled = true;

            Log.WriteLog("刷新发货列表：" + listSendState.Count.ToString());

            this.IsSendItem = false;
            this.renrafenProgressBar.Visible = false;
            this.lblMes1.Visible = true;
            this.dgvOrders.Columns["Errors"].Visible = true;
            // Each result is matched to rows by order id. Rows with no result keep their earlier
            // state text.
            foreach (BillExtraTrackList q in listSendState)
            {
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["orderId"].Value) == q.order.Id)
                    {
                        if (string.IsNullOrEmpty(q.error))
                        {
                            row.Cells["state"].Value = "上传成功!";
                            row.Cells["Errors"].Value = "";
                            this.btnSend.Enabled = false;
                        }
                        else
                        {
                            row.Cells["state"].Value = "上传失败!";
                            // Failed rows show the state and the error message in red, and the
                            // Errors column is made visible above.
                            row.Cells["state"].Style.ForeColor = Color.Red;
                            row.Cells["Errors"].Value = q.error;
                            row.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While sending, confirming calls StopSend but leaves the form open. Otherwise the
            // form closes.
            if (this.IsSendItem)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo))
                {
                    this.Presenter.StopSend();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While uploading, declining sets e.Cancel so the form stays open. Confirming calls
            // StopSend and lets the close go ahead.
            if (this.IsSendItem)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("当前正在上传,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo))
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
        /// 获取平台图标
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private Image GetSysImg(int shopid)
        {
            // The first call for a shop fetches the shop and its platform icon, and later calls
            // read both from the caches. An unknown shop returns null and is fetched again on
            // every call.
            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];
            }
            Sys_shop shop = this.Presenter.GetShopById(shopid);
            if (shop != null)
            {
                dicShopIdAndShop[shopid] = shop;
                // Icons are keyed by platform, so shops on the same platform share one entry. It
                // is refetched and overwritten whenever a newly seen shop uses that platform.
                dicSysIdAndImage[shop.Sysid] = this.Presenter.GetSysImage(shop.Sysid);
                return dicSysIdAndImage[shop.Sysid];
            }
            return null;
        }
        /// <summary>
        /// 获取未发货的订单个数
        /// </summary>
        /// <returns></returns>
        private int GetNotSentOrder()
        {
            // Counts rows whose state text differs from "可发货". A null state value would throw on
            // ToString.
            int count = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                if (row.Cells["state"].Value.ToString() != "可发货")
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on headers come with negative indices and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only a plain left click deletes. Shift or Ctrl held alone skips the check.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Shift && ModifierKeys != Keys.Control)
            {
                if (this.dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    Bill_order _order = this.dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    // Removing the code drops it from orderCodeList even if another row shares
                    // that code.
                    if (orderCodeList.Contains(_order.Ordercode))
                    {
                        orderCodeList.Remove(_order.Ordercode);
                    }
                    this.dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// 解决方案跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help URL comes from configuration. An empty value does nothing.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 6 is the tradeOnline link column in the order set in InitializeComponent.
            // Reordering those columns changes which cell's text is started as a process here.
            if (e.ColumnIndex == 6)
            {
                System.Diagnostics.Process.Start(dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// Shows any text in a modal DevExpress message box.
        /// </summary>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        /// <summary>
        /// Disposes designer-owned components before the base form cleans up.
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
        /// Creates the grid columns whose Name values the handlers above use as string keys, and
        /// wires the click, mouse-down and FormClosing events.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.dgvOrders = new DataGridView();
            this.btnSend = new SimpleButton();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.lblMes = new Label();
            this.lblMes1 = new Label();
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
            this.IMEICode = new DataGridViewTextBoxColumn();
            this.productName = new DataGridViewTextBoxColumn();
            this.buyerNick = new DataGridViewTextBoxColumn();
            this.receiverName = new DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new DataGridViewTextBoxColumn();
            this.productNums = new DataGridViewTextBoxColumn();
            this.del = new DataGridViewLinkColumn();
            ((ISupportInitialize)(this.dgvOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.DarkViolet;
            this.label1.Location = new Point(10, 442);
            this.label1.Name = "label1";
            this.label1.Size = new Size(775, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "提示:快递公司运单号可编辑,其中若需要上传多个运单号信息,可用逗号分隔数据 ! 一笔订单额外运单信息仅支持上传一次，暂不支持变更与删除。";
            // 
            // dgvOrders
            // 
            this.dgvOrders.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = SystemColors.Window;
            this.dgvOrders.BorderStyle = BorderStyle.Fixed3D;
            this.dgvOrders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new DataGridViewColumn[] {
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
            this.logisticsNo,
            this.IMEICode,
            this.productName,
            this.buyerNick,
            this.receiverName,
            this.isLogisticsPrinted,
            this.productNums,
            this.del});
            this.dgvOrders.Location = new Point(10, 12);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new Size(829, 422);
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
            this.dgvOrders.CellContentClick += new DataGridViewCellEventHandler(this.dgvOrders_CellContentClick);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSend.Location = new Point(709, 535);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(130, 23);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "上传额外运单信息";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new Point(1, 459);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new Size(855, 70);
            this.renrafenProgressBar.TabIndex = 6;
            // 
            // lblMes
            // 
            this.lblMes.AutoSize = true;
            this.lblMes.ForeColor = Color.Blue;
            this.lblMes.Location = new Point(12, 507);
            this.lblMes.Name = "lblMes";
            this.lblMes.Size = new Size(0, 14);
            this.lblMes.TabIndex = 8;
            // 
            // lblMes1
            // 
            this.lblMes1.AutoSize = true;
            this.lblMes1.ForeColor = Color.Blue;
            this.lblMes1.Location = new Point(10, 532);
            this.lblMes1.Name = "lblMes1";
            this.lblMes1.Size = new Size(165, 14);
            this.lblMes1.TabIndex = 9;
            this.lblMes1.Text = "总共5条订单待发货，成功3条";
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
            this.tradeOnline.Resizable = DataGridViewTriState.True;
            this.tradeOnline.SortMode = DataGridViewColumnSortMode.Automatic;
            this.tradeOnline.Visible = false;
            this.tradeOnline.Width = 80;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = DataGridViewTriState.True;
            this.shop.SortMode = DataGridViewColumnSortMode.NotSortable;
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
            this.state.HeaderText = "上传状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Width = 110;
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
            dataGridViewCellStyle1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.logisticsCompany.DefaultCellStyle = dataGridViewCellStyle1;
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.Width = 115;
            // 
            // logisticsNo
            // 
            dataGridViewCellStyle2.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.logisticsNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.Width = 115;
            // 
            // IMEICode
            // 
            this.IMEICode.HeaderText = "3CIMEI编码";
            this.IMEICode.Name = "IMEICode";
            this.IMEICode.Visible = false;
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
            // UploadExtraLogisticsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(852, 577);
            this.Controls.Add(this.lblMes1);
            this.Controls.Add(this.lblMes);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadExtraLogisticsView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "上传额外运单信息";
            this.FormClosing += new FormClosingEventHandler(this.BatchSendItemView_FormClosing);
            ((ISupportInitialize)(this.dgvOrders)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
