/*
 * Shows a batch-shipping list of orders, lets the user fix the courier and tracking number per
 * row, and passes the shippable orders to Presenter. Rows come from BindView, which is given a
 * preselected list, or from btnAdd_Click, which looks orders up by a typed tracking number. Both
 * record order codes in orderCodeList so btnAdd_Click never adds a code that is already listed,
 * and deleting a row removes its code again. btnSend_Click rebuilds each order from the grid cells
 * rather than from the row Tag, so edits made in the grid or by batch edit are what gets sent. The
 * presenter then drives InitialView, SetProgress and finally RefreshOrderView, which marks each
 * row as sent or failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.YZOrderPrint.Common;

namespace jalrero.YZOrderPrint.View
{
    public partial class BatchSendItemView : XtraForm
    {
        /// <summary>
        /// Supplies the courier table, shop and icon lookups, the tracking-number search, and the
        /// send and stop operations used throughout this form.
        /// </summary>
        public IBatchSendItemPresenter Presenter { set; get; }
        public IPrintSetPresenter PriPresnter { set; get; }

        /// <summary>
        /// Handed to BatchEditShipInfoView; after that dialog returns OK, its
        /// ShipTemplate.Shipcompanyid is written into every row's courier cell.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { set; get; }

        /// <summary>
        /// Filled only by GetSysImg, so a row gets a shop name only when GetSysImg found its shop
        /// first.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Platform icons keyed by Sysid, filled in step with dicShopIdAndShop so that a cached
        /// shop always has its icon here.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();

        /// <summary>
        /// Holds the list last given to BindView; it is only checked for being empty.
        /// </summary>
        private IList<Bill_order> listOrder;
        //订单编号列表
        private IList<string> orderCodeList = new List<string>();

        /// <summary>
        /// 物流类型，当按下批量发货及添加发货时，都要记录物流类型，
        /// 及时按下没有订单的发货按钮，也要记录订单类型，对于没有订单的情况，
        /// 只能用物流类型来判断订单类型， 比如 虚拟订单无法手工输入运单号，只能根据物流类型来判断
        /// </summary>
        private int _logisticType;
        /// <summary>
        /// Public flag that decides whether Cancel and closing ask to stop the send; the
        /// constructor, BindView and RefreshOrderView set it to false.
        /// </summary>
        public bool IsSendItem = false;

        public BatchSendItemView()
        {
            InitializeComponent();
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            Icon = ToolServer.ToolBoxIcon;
            // With no placeholder row, Rows.Count equals the number of order rows, and loops such
            // as GetNotSentOrder never meet a row whose cells are null.
            dgvOrders.AllowUserToAddRows = false; //禁止手动添加行
            IsSendItem = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;
            btnBatchEdit.Enabled = true;
            cmbType.SelectedIndex = 1;// 默认选择物流联系
        }

        /// <summary>
        /// Collects the rows that can be sent and validates courier orders, then passes the list to
        /// Presenter. A missing tracking number or courier stops the whole send, and so does a
        /// rejected number format, even for rows that were already checked. If no row qualifies,
        /// nothing is sent and the button stays enabled.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }

            //如果前端选择虚拟订单的情况下，即使没有订单，也要设置订单的类型，保障能添加发货
            if (this.cmbType.Enabled == true && this.cmbType.SelectedIndex == 2)
            {
                _logisticType = 2;
            }
            //待发货订单列表
            IList<Bill_order> listSend = new List<Bill_order>();
            Bill_order order = null;
            foreach (DataGridViewRow dgvRow in dgvOrders.Rows)
            {
                // A row is skipped when stateId is not CanSendGoods or its state text starts with
                // "不可发货". RefreshOrderView sets stateId to HasSendGoods on success, so a second
                // click skips orders already shipped.
                int orderStateId = DataConvert.ToInt(dgvRow.Cells["stateId"].Value);
                //不是可发货订单，忽略
                if (orderStateId != (int)OrderState.CanSendGoods
                    || Convert.ToString(dgvRow.Cells["state"].Value).StartsWith("不可发货"))
                {
                    continue;
                }

                int shopId = DataConvert.ToInt(dgvRow.Cells["shopId"].Value);
                string orderCode = dgvRow.Cells["orderCode"].Value.ToString();
                // The cell value is a Shipcompanyid because BindShipTemplate binds ValueMember to
                // it. The blank entry that callers insert carries 0, which fails the check below.
                int shipcompanyid = DataConvert.ToInt(((DataGridViewComboBoxCell)dgvRow.Cells["logisticsCompany"]).Value);
                int id = DataConvert.ToInt(dgvRow.Cells["orderId"].Value.ToString());
                int logisticstype = DataConvert.ToInt(dgvRow.Cells["logisticsType"].Value.ToString());
                order = new Bill_order();
                order.Id = id;
                order.Shopid = shopId;
                order.Ordercode = orderCode;
                order.Logisticscompanyid = shipcompanyid;
                order.Logisticstype = logisticstype;
                order.Logisticsno = DataConvert.ToString(dgvRow.Cells["logisticsNo"].Value);


                //只有快递类型的时候才进行物流公司和运单号判空和检查操作，如果是无需物流和联系物流，则不要进行判空和检查操作
                if (order.Logisticstype == 0
                    && cmbType.SelectedIndex == 1)
                {
                    //如果运单号为空， 或者是没有设置物流公司，是无法通过接口发货的
                    if (String.IsNullOrEmpty(order.Logisticsno) || order.Logisticscompanyid <= 0)
                    {
                        // Returning here sends nothing, including the earlier rows that were
                        // already collected in listSend.
                        DevExpress.XtraEditors.XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                        return;
                    }
                    bool isRight = LogisticNoTool.CheckLogisticsNo(order.Logisticscompanyid, order.Logisticsno);
                    if (isRight == false)
                    {
                        // Answering Yes keeps this row and moves on to the next one, so a number
                        // that fails the format check can still be shipped.
                        if (MessageBox.Show("订单编号" + order.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo)
                            == DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                listSend.Add(order);
            }
            // listSend is never null here, so only the count matters.
            if (listSend != null && listSend.Count > 0)
            {
                // Disabled before the call so that a second click cannot resend. BindView and
                // btnAdd_Click enable it again, and RefreshOrderView disables it whenever any
                // order succeeded.
                btnSend.Enabled = false;
                Presenter.SendItem(listSend, _logisticType);
            }
        }

        /// <summary>
        /// Passes the row Tags, which are the orders as first bound and not the grid edits, to
        /// BatchEditShipInfoView. On OK, every row gets the presenter's current template courier.
        /// Only rows whose code is a key in the dialog's dictionary get a new tracking number,
        /// taken from the first order in that code's list.
        /// </summary>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order;
            foreach (DataGridViewRow dgvRow in dgvOrders.Rows)
            {
                order = dgvRow.Tag as Bill_order;
                if (order != null)
                {
                    listOrder.Add(order);
                }
            }
            if (listOrder.Count > 0)
            {

                BatchEditShipInfoView form = new BatchEditShipInfoView(listOrder);
                form.ShipTmpAndLogisticNoPresenter = ShipTmpAndLogisticNoPresenter;
                // The presenter must be assigned before BindShipTemplate is called, and both must
                // happen before ShowDialog.
                form.BindShipTemplate();
                if (form.ShowDialog() == DialogResult.OK)
                {

                    int shipcompanyid = ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid;
                    //设置默认选择的快递公司和物流单号

                    Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = form.dicOrderCodeAndOrder;
                    foreach (DataGridViewRow dgvRow in dgvOrders.Rows)
                    {
                        DataGridViewComboBoxCell cmbCell = (DataGridViewComboBoxCell)dgvRow.Cells["logisticsCompany"];
                        cmbCell.Value = shipcompanyid;
                        string orderCode = dgvRow.Cells["orderCode"].Value.ToString();
                        if (dicOrderCodeAndOrder != null)
                        {
                            if (dicOrderCodeAndOrder.ContainsKey(orderCode))
                            {
                                //快递公司的修改是根据实际编辑后物流公司进行刷新的，如果物流公司没有修改，物流单号不会进行相应的改变；
                                dgvRow.Cells["logisticsNo"].Value = dicOrderCodeAndOrder[orderCode][0].Logisticsno;
                            }
                        }
                    }


                    // The error text is shown after the grid has been updated, so whatever the
                    // dialog did produce is kept.
                    if (String.IsNullOrEmpty(form.errorMsg) == false)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(form.errorMsg, "错误提示");
                    }
                }


            }
        }

        /// <summary>
        /// Resets the form for a new batch and fills the grid. Example: cannotSendCount 2 and 5
        /// orders give "共选择7条订单，其中2条订单不符合发货条件，不能进行发货。".
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            if (listOrder != null && listOrder.Count > 0)
            {
                // An empty or null list keeps the _logisticType from the previous call or from
                // btnAdd_Click.
                _logisticType = listOrder[0].Logisticstype;
            }
            // Setting index 0 before 1 makes SelectedIndexChanged fire for index 1 even if 1 was
            // already selected. When _logisticType is not 0, the combo stays at 0 and disabled,
            // which hides the courier and tracking columns.
            cmbType.SelectedIndex = 0;
            if (_logisticType == 0)
            {
                cmbType.Enabled = true;
                cmbType.SelectedIndex = 1;// 默认选择物流联系
                btnBatchEdit.Enabled = true;//物流联系的情况下可批量编辑
            }
            else
            {
                cmbType.Enabled = false;
                btnBatchEdit.Enabled = false;//无需物流的情况下不可批量编辑
            }

            // A new list, so codes from an earlier batch no longer block btnAdd_Click.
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
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                int allCount = cannotSendCount + listOrder.Count;
                lblCannotSend.Text = "共选择" + allCount + "条订单，其中" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                lblCannotSend.Text = "";
            }
            // Kept hidden until RefreshOrderView has results to show.
            dgvOrders.Columns["Errors"].Visible = false;

            this.listOrder = listOrder;
            // With no orders the grid is emptied and Send and batch edit are disabled; a
            // successful btnAdd_Click enables them again.
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                btnBatchEdit.Enabled = false;
                btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return;
            }
            // A blank entry with id 0 is inserted first, so orders without a courier show empty
            // and btnSend_Click reads 0. One table instance is shared as the DataSource of every
            // row's combo.
            DataTable dt = Presenter.GetShowShipCompnay();
            DataRow dr = dt.NewRow();
            dr["Shipcompanyid"] = 0;
            dr["Shipcompanyname"] = string.Empty;
            dt.Rows.InsertAt(dr, 0);


            dgvOrders.Rows.Clear();
            int intIndex = 0;//序号
            // A row is added for each order even if its code repeats within listOrder;
            // orderCodeList only stops btnAdd_Click from adding those codes again.
            foreach (Bill_order orderInfo in listOrder)
            {
                //先都记录订单
                if (orderCodeList.Contains(orderInfo.Ordercode) == false)
                {
                    orderCodeList.Add(orderInfo.Ordercode);
                }

                // Rows.Add returns the new row's index, so sort is numbered from 1 by grid
                // position; deleting a row does not renumber the others.
                intIndex = dgvOrders.Rows.Add();
                //物流订单号列id
                dgvOrders.Rows[intIndex].Cells["orderId"].Value = orderInfo.Id;
                dgvOrders.Rows[intIndex].Cells["sort"].Value = intIndex + 1;
                DataGridViewImageCell sysCell = (DataGridViewImageCell)dgvOrders.Rows[intIndex].Cells["Sys"];
                sysCell.Value = GetSysImg(orderInfo.Shopid);
                if (dicShopIdAndShop.ContainsKey(orderInfo.Shopid))
                {
                    dgvOrders.Rows[intIndex].Cells["shop"].Value = dicShopIdAndShop[orderInfo.Shopid].Name;
                }
                dgvOrders.Rows[intIndex].Cells["shopId"].Value = orderInfo.Shopid; //网店Id
                dgvOrders.Rows[intIndex].Cells["orderCode"].Value = orderInfo.Ordercode; //订单编号
                dgvOrders.Rows[intIndex].Cells["productName"].Value = orderInfo.Productname; //商品名字
                dgvOrders.Rows[intIndex].Cells["buyerNick"].Value = orderInfo.Buyernick; //买家昵称
                dgvOrders.Rows[intIndex].Cells["receiverName"].Value = orderInfo.Receivername;
                dgvOrders.Rows[intIndex].Cells["isLogisticsPrinted"].Value = (orderInfo.Islogisticsprinted == 1 ? "已打印" : "未打印");
                dgvOrders.Rows[intIndex].Cells["logisticsNo"].Value = orderInfo.Logisticsno; //物流单号
                //订单状态
                Sys_shop shop = ToolServer.ShopData.GetShopById(orderInfo.Shopid);
                // The shop's Sysid feeds GetOrderState, whose text btnSend_Click and btnAdd_Click
                // later check for the "不可发货" prefix.
                dgvOrders.Rows[intIndex].Cells["state"].Value = GetOrderState(orderInfo.State, shop.Sysid, orderInfo.Payacounttype, orderInfo.PPCod);

                // The raw state value is kept next to its display text so that btnSend_Click can
                // filter on the number.
                dgvOrders.Rows[intIndex].Cells["stateId"].Value = orderInfo.State;
                dgvOrders.Rows[intIndex].Cells["logisticsType"].Value = orderInfo.Logisticstype;
                dgvOrders.Rows[intIndex].Cells["productNums"].Value = orderInfo.Nums;
                dgvOrders.Rows[intIndex].Cells["del"].Value = "删除";
                // Left empty, and dgvOrders_CellContentClick ignores empty values, so clicking
                // this column opens nothing.
                string tradeOnline = "";
                dgvOrders.Rows[intIndex].Cells["tradeOnline"].Value = tradeOnline;
                // The Tag keeps the bound Bill_order, which batch edit and row deletion rely on.
                dgvOrders.Rows[intIndex].Tag = orderInfo;
                // Called last, once the row exists, so the combo gets its DataSource before a
                // value is selected.
                BindShipTemplate(orderInfo, dgvOrders.Rows[intIndex], dt);

            }
        }
        /// <summary>
        /// Only CanSendGoods orders can get a sendable text. Example: state CanSendGoods, Sysid
        /// SysEnum.taobao, payAccountType 3 and ppcod "" give "不可发货，需预约", which both send paths
        /// skip. A non-empty or null ppcod gives "本地发货", which is still sent.
        /// </summary>
        private string GetOrderState(int state, int Sysid, int payAccountType, string ppcod)
        {
            if (state == (int)OrderState.CanSendGoods)
            {
                if (Sysid == (int)SysEnum.taobao && payAccountType == 3)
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
                return "可发货";
            }
            else
            {
                return "不可发货";
            }
        }

        /// <summary>
        /// Binds the shared courier table to this row's combo. A positive company id is selected
        /// only if some row of the table has the same id, compared as text; otherwise the cell
        /// keeps its value. An id of 0 selects the blank entry that callers insert.
        /// </summary>
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell cmbCell = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                cmbCell.DataSource = dtShipCompany;
                cmbCell.DisplayMember = "Shipcompanyname";
                cmbCell.ValueMember = "Shipcompanyid";

                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow dr in dtShipCompany.Rows)
                    {
                        if (dr["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            cmbCell.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    cmbCell.Value = order.Logisticscompanyid;
                }
            }
        }


        /// <summary>
        /// Disables Cancel while the progress bar runs; RefreshOrderView enables it again.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            // lblMes1 is hidden by BindView and shown by RefreshOrderView, so this text becomes
            // visible only once results arrive.
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// Matches each result to grid rows by orderId, scanning every row for every result.
        /// Success sets stateId to HasSendGoods so later sends skip the row. A failure keeps
        /// stateId as it was, so that row is sent again on the next enabled click of Send.
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;//让发货错误出来可以查看
            int orderId = 0;
            foreach (SendItemStateEntity order in listSendState)
            {
                foreach (DataGridViewRow dgvRow in dgvOrders.Rows)
                {
                    orderId = DataConvert.ToInt(dgvRow.Cells["orderId"].Value);
                    if (orderId == order.orderId)
                    {
                        if (order.Success)
                        {
                            dgvRow.Cells["state"].Value = "发货成功";
                            dgvRow.Cells["stateId"].Value = (int)OrderState.HasSendGoods;
                            btnSend.Enabled = false;
                        }
                        else
                        {
                            dgvRow.Cells["state"].Value = "发货失败";
                            dgvRow.Cells["state"].Style.ForeColor = Color.Red;
                            dgvRow.Cells["Errors"].Value = order.Errors;
                            dgvRow.Cells["Errors"].Style.ForeColor = Color.Red;
                        }
                    }
                }
            }
            btnCancel.Enabled = true;
        }

        /// <summary>
        /// While IsSendItem is set, Cancel asks to stop the send but leaves the form open;
        /// otherwise it closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsSendItem) //发货过程中，如果点击取消按钮，就关闭发货任务，如果任务已经完成了，就会直接退出
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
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
        /// Answering No cancels the close; answering Yes stops the send and lets the form close.
        /// </summary>
        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsSendItem)
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo);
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
        /// 根据店铺Id获取平台图标
        /// </summary>
        /// <param name="shopid">店铺Id</param>
        /// <returns>平台图标</returns>
        private Image GetSysImg(int shopid)
        {
            // Asks Presenter only for shops that are not cached yet. An unknown shop returns a
            // null icon and is not cached, so its row is also left without a shop name.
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
                    dicSysIdAndImage[shop.Sysid] = Presenter.GetSysImage(shop.Sysid);
                    return dicSysIdAndImage[shop.Sysid];
                }
                return null;
            }
        }

        /// <summary>
        /// Finds orders by the trimmed text and appends those whose code is not listed yet,
        /// highlighting only the new rows. A text of only spaces passes the empty check and is
        /// looked up as an empty string. _logisticType is overwritten from the first order found,
        /// but cmbType is left unchanged.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtLogisticNo.Text) == false)
            {
                // Selecting the whole text means the next entry replaces it.
                txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;
                IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(txtLogisticNo.Text.Trim());

                if (listOrder != null && listOrder.Count > 0)
                {
                    //记录全局类型
                    _logisticType = listOrder[0].Logisticstype;
                    btnBatchEdit.Enabled = true;
                    btnSend.Enabled = true;
                    IList<Bill_order> listSend = new List<Bill_order>();
                    label2.Text = "运单号匹配的订单已添加到列表中";
                    label2.ForeColor = Color.DarkViolet;
                    DataTable dt = Presenter.GetShowShipCompnay();
                    DataRow dr = dt.NewRow();
                    dr["Shipcompanyid"] = 0;
                    dr["Shipcompanyname"] = string.Empty;
                    dt.Rows.InsertAt(dr, 0);
                    // 先让所有正在发货的订单标记为白色背景
                    for (int i = 0; i < dgvOrders.Rows.Count; i++ )
                    {
                        // Clears the highlight from earlier additions, so only this lookup's rows
                        // stand out.
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                    int index = 0;
                    foreach (Bill_order orderInfo in listOrder)
                    {
                        if (orderCodeList.Contains(orderInfo.Ordercode) == false)
                        {
                            orderCodeList.Add(orderInfo.Ordercode);
                            index = dgvOrders.Rows.Add();
                            //物流订单号列id
                            dgvOrders.Rows[index].Cells["orderId"].Value = orderInfo.Id;
                            // index is the row's grid position, so numbering continues after the
                            // rows already listed.
                            dgvOrders.Rows[index].Cells["sort"].Value = index + 1;
                            DataGridViewImageCell sysCell = (DataGridViewImageCell)dgvOrders.Rows[index].Cells["Sys"];
                            sysCell.Value = GetSysImg(orderInfo.Shopid);
                            if (dicShopIdAndShop.ContainsKey(orderInfo.Shopid))
                            {
                                dgvOrders.Rows[index].Cells["shop"].Value = dicShopIdAndShop[orderInfo.Shopid].Name;
                            }
                            dgvOrders.Rows[index].Cells["shopId"].Value = orderInfo.Shopid; //网店Id
                            dgvOrders.Rows[index].Cells["orderCode"].Value = orderInfo.Ordercode; //订单编号
                            dgvOrders.Rows[index].Cells["productName"].Value = orderInfo.Productname; //商品名字
                            dgvOrders.Rows[index].Cells["buyerNick"].Value = orderInfo.Buyernick; //买家昵称

                            dgvOrders.Rows[index].Cells["receiverName"].Value = orderInfo.Receivername;
                            dgvOrders.Rows[index].Cells["isLogisticsPrinted"].Value = (orderInfo.Islogisticsprinted == 1 ? "已打印" : "未打印");
                            dgvOrders.Rows[index].Cells["logisticsNo"].Value = orderInfo.Logisticsno; //物流单号
                            //订单状态
                            Sys_shop shop = ToolServer.ShopData.GetShopById(orderInfo.Shopid);
                            dgvOrders.Rows[index].Cells["state"].Value = GetOrderState(orderInfo.State, shop.Sysid, orderInfo.Payacounttype, orderInfo.PPCod);
                            dgvOrders.Rows[index].Cells["stateId"].Value = orderInfo.State;
                            dgvOrders.Rows[index].Cells["logisticsType"].Value = orderInfo.Logisticstype;
                            dgvOrders.Rows[index].Cells["productNums"].Value = orderInfo.Nums;
                            dgvOrders.Rows[index].Cells["del"].Value = "删除";
                            dgvOrders.Rows[index].Tag = orderInfo;
                            dgvOrders.Rows[index].DefaultCellStyle.BackColor = Color.DarkViolet;
                            BindShipTemplate(orderInfo, dgvOrders.Rows[index], dt);
                            // Uses the same filter as btnSend_Click. Auto-send below does not run
                            // the courier and tracking-number checks that btnSend_Click applies.
                            if (orderInfo.State == (int)OrderState.CanSendGoods && !Convert.ToString(dgvOrders.Rows[index].Cells["state"].Value).StartsWith("不可发货"))
                            {
                                listSend.Add(orderInfo);
                            }
                        }
                    }
                    if (chkSend.Checked)
                    {
                        if (listSend.Count > 0)
                        {
                            //如果存在可以发货的订单，则发货
                            Presenter.SendItem(listSend, _logisticType);
                        }
                    }
                    // Counts over the whole grid. When the count is 0, lblCannotSend keeps its
                    // earlier text.
                    int count = GetNotSentOrder();
                    if (count > 0)
                    {
                        lblCannotSend.Text = "有" + count + "条订单不符合发货条件，不能进行发货。";
                    }
                }
                else
                {
                    label2.Text = "没有找到与输入运单号匹配的订单";
                    label2.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Counts the rows whose state text is anything other than exactly "可发货". Rows showing
        /// "本地发货", "发货成功" or "发货失败" are counted too. Every added row sets the state cell, so
        /// ToString has a value to work on.
        /// </summary>
        private int GetNotSentOrder()
        {
            int count = 0;
            //列表中并不是所有的订单都可以发货，还有预约和指定发货的订单需要在这个地方过滤掉
            foreach (DataGridViewRow dgdvRow in dgvOrders.Rows)
            {
                if (dgdvRow.Cells["state"].Value.ToString() != "可发货")
                {
                    count++;
                }
            }
            return count;
        }


        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter after typing or scanning a number runs the same lookup as the Add button.
            if (e.KeyCode == Keys.Return)
            {
                btnAdd_Click(sender, e);
            }
        }

        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            //大按钮事件避免触发事件
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control)
            {
                // Only a plain left press on the del column deletes. Removing the code from
                // orderCodeList lets btnAdd_Click add that order again later.
                if (dgvOrders.Columns[e.ColumnIndex].Name == "del")
                {
                    Bill_order rowOrder = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                    if (orderCodeList.Contains(rowOrder.Ordercode))
                    {
                        orderCodeList.Remove(rowOrder.Ordercode);
                    }
                    dgvOrders.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// 如何加快扫描打印
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reads the help address from configuration; the empty default means nothing is
            // opened.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend", "");
            if (!string.IsNullOrEmpty(url))
                UrlUtil.OpenUrlUseDefaultBrowser(url);
        }


        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 平台在线物流链接 列的索引是6
            if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                object url = dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (url != null && !string.IsNullOrEmpty(url.ToString()))
                {
                    System.Diagnostics.Process.Start(url.ToString());
                }
            }
        }


        /// <summary>
        /// Index 1 shows the courier and tracking columns, and 0 and 2 hide them. Hiding does not
        /// clear the values; btnSend_Click still reads them but validates only at index 1.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbType.SelectedIndex == 1)
            {
                dgvOrders.Columns["logisticsNo"].Visible = true;
                dgvOrders.Columns["logisticsCompany"].Visible = true;
                return;
            }

            if (cmbType.SelectedIndex == 2)
            {
                dgvOrders.Columns["logisticsNo"].Visible = false;
                dgvOrders.Columns["logisticsCompany"].Visible = false;
                return;
            }

            dgvOrders.Columns["logisticsNo"].Visible = false;
            dgvOrders.Columns["logisticsCompany"].Visible = false;
        }
        /// <summary>
        /// Public so that code outside the form, such as the presenter, can report text in a
        /// DevExpress message box.
        /// </summary>
        public void ShowMessage(string message)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(message);
        }
    }
}
