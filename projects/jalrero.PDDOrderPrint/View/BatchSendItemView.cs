/*
 * Windows Forms dialog that lists orders for batch shipping, lets the user set a courier and
 * tracking number per row, and passes the chosen rows to IBatchSendItemPresenter.SendItem. Callers
 * fill the grid through BindView, can drive a progress bar through InitialView and SetProgress,
 * and report per-order results back through RefreshOrderView, which rewrites each row's state and
 * error cells. Orders can also be added one at a time by typing or scanning a tracking number.
 * With the auto-send box ticked, each eligible added order is queued and sent on its own by a
 * polling loop on the UI thread. The _isagainsend flag switches the eligibility checks in
 * btnSend_Click, GetOrderState and AddLogisticsNo from waiting orders to orders shipped less than
 * 24 hours ago. What gets sent is read mostly from row cells, so edits made in the grid are what
 * the presenter receives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Controls;
using System.Linq;

namespace jalrero.PDDOrderPrint.View
{
    public class BatchSendItemView : DevExpress.XtraEditors.XtraForm
    {
        #region 属性
        /// <summary>
        /// Must be set before BindView or InitialView, because both call it to load the courier
        /// table. Every send, lookup and stop request goes through it.
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }
        //发货模板Presenter
        public IPrintSetPresenter PriPresnter { get; set; }
        //物流公司和运单号Presenter
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }
        //显示单据Presenter
        public IOrderListPresenter OrderListPresenter { get; set; }
        //能否再发货
        public bool _isagainsend = false;
        /// <summary>
        /// Cache filled by GetSysImg. A shop found once through the presenter is kept here, and
        /// BindView and AddLogisticsNo read its Name for the shop column only when the key is
        /// present.
        /// </summary>
        private Dictionary<int, Sys_shop> dicShopIdAndShop = new Dictionary<int, Sys_shop>(); //Key：网店Id，value：网店对象
        /// <summary>
        /// Keyed by platform id, so shops on the same platform share one image fetched through
        /// Presenter.GetSysImage. GetSysImg writes this entry in the same step as dicShopIdAndShop,
        /// so every cached shop has an image entry.
        /// </summary>
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImage = new Dictionary<int, Image>();  //Key：平台Id，value：平台图标
        /// <summary>
        /// Courier table used by AddLogisticsNo for rows added by scanning. BindView and
        /// InitialView reload it from the presenter and insert a blank row with id 0 at the top.
        /// </summary>
        private DataTable _dtShipCompany = new DataTable();//快递公司
        //待自动发货的订单
        private IList<Bill_order> _orderList = new List<Bill_order>();
        //列表中的订单编号
        IList<string> orderCodeList = new List<string>();//（去重复，防止一个订单多次发货）
        /// <summary>
        /// Holds the list last passed to BindView; null or empty means nothing was bound.
        /// </summary>
        IList<Bill_order> listOrder;//所有订单

        /// <summary>
        /// Checked on each pass of the AutoSendOrders loop; when true, the loop stops.
        /// </summary>
        bool isClose = false;//关闭窗体
        /// <summary>
        /// Re-entry guard for AutoSendOrders. Application.DoEvents inside its loop can run another
        /// Enter key or Add click; that nested call then returns at once, while the outer loop
        /// picks up the newly queued orders.
        /// </summary>
        bool isAuto = false;//自动发货的过程

        //是否正在发货
        public bool IsSendItem = false;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvOrders;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnBatchEdit;
        private RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.Label lblCannotSend;
        private System.Windows.Forms.Label lblMes;
        private System.Windows.Forms.Label lblMes1;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.TextBox txtLogisticNo;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkSend;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsType;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn stateId;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewLinkColumn tradeOnline;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn state;
        private System.Windows.Forms.DataGridViewTextBoxColumn Errors;
        private System.Windows.Forms.DataGridViewComboBoxColumn logisticsCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn logisticsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn IMEICode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn buyerNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn receiverName;
        private System.Windows.Forms.DataGridViewTextBoxColumn isLogisticsPrinted;
        private System.Windows.Forms.DataGridViewTextBoxColumn productNums;
        private System.Windows.Forms.DataGridViewLinkColumn del;
        private System.Windows.Forms.CheckBox chkExtra;
        #endregion

        #region 窗体初始化、加载
        /// <summary>
        /// Puts the dialog in its idle state: progress bar hidden, progress text blank, all three
        /// buttons enabled and no blank new-row line in the grid. BindView repeats most of these
        /// resets each time it rebinds.
        /// </summary>
        public BatchSendItemView()
        {
            InitializeComponent();
            renrafenProgressBar.Visible = false;
            lblMes1.Text = string.Empty;            
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            dgvOrders.AllowUserToAddRows = false;//防止dgv自动增加一行空行

            IsSendItem = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;
            btnBatchEdit.Enabled = true;
        }
        #endregion

        #region 窗体控件操作

        //发货
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Builds one Bill_order per eligible row from the grid cells and passes the whole
            // batch to Presenter.SendItem in one call. Any row that fails a check below ends the
            // click, so nothing is sent.
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            IList<Bill_order> listSendEntity = new List<Bill_order>();
            //批量发货
            Bill_order orderCls = null;
            foreach (DataGridViewRow dgvRow in dgvOrders.Rows)
            {                               
                int stateId = DataConvert.ToInt(dgvRow.Cells["stateId"].Value);
                // In resend mode a row qualifies only if its stateId is Shipped_2 and the
                // Deliverytime of the Bill_order in its Tag is under 24 hours old. For example,
                // 23.5 hours passes and 24 hours is skipped. Otherwise only WaitSend_1 rows
                // qualify.
                if (this._isagainsend)
                {
                    if (stateId != (int)EnumPddOrderState.Shipped_2)
                        continue;
                    //发货时间1天
                    if ((DateTime.Now - ((Bill_order)dgvRow.Tag).Deliverytime).TotalHours < 24)
                    { }
                    else
                        continue;
                }
                else
                {
                    if (stateId != (int)EnumPddOrderState.WaitSend_1)
                        continue;
                }
                // The state text written by GetOrderState or RefreshOrderView is checked too, so a
                // row whose status holds the cannot-send phrase is skipped even when its stateId
                // passes.
                var state = Convert.ToString(dgvRow.Cells["state"].Value);
                //状态中含有不可发货            
                if (state == "不可发货" || state.Contains("不可发货"))
                    continue;
                // A courier combo value of 23 stops the whole batch with a message asking the user
                // to choose another courier, before any order is sent.
                if (DataConvert.ToInt(((DataGridViewComboBoxCell)dgvRow.Cells["logisticsCompany"]).Value) == 23)
                {
                    XtraMessageBox.Show("目前龙邦速递已经改名为极兔速递，请选择极兔速递进行打印发货操作！");
                    return;
                }
                // Values are read from the visible and hidden cells rather than from the Tag, so a
                // courier or tracking number edited in the grid or by batch edit is what gets
                // sent.
                int shopId = DataConvert.ToInt(dgvRow.Cells["shopId"].Value);
                string orderCode = dgvRow.Cells["orderCode"].Value.ToString();
                int shipCompanyId = DataConvert.ToInt(((DataGridViewComboBoxCell)dgvRow.Cells["logisticsCompany"]).Value);
                int orderId = DataConvert.ToInt(dgvRow.Cells["orderId"].Value.ToString());
                int logisticstype = DataConvert.ToInt(dgvRow.Cells["logisticsType"].Value.ToString());
                //ItemEntity公共的发货参数
                orderCls = new Bill_order();
                orderCls.Id = orderId;
                orderCls.Shopid = shopId;
                orderCls.Ordercode = orderCode;
                orderCls.Logisticscompanyid = shipCompanyId;
                orderCls.Logisticstype = logisticstype;
                orderCls.Buyernick = DataConvert.ToString(dgvRow.Cells["buyerNick"].Value);
                orderCls.Receivername = DataConvert.ToString(dgvRow.Cells["receiverName"].Value);
                orderCls.Logisticsno = DataConvert.ToString(dgvRow.Cells["logisticsNo"].Value);                
               
                // A missing tracking number, or a company id of 0 (the blank combo entry), cancels
                // the click for every row and names the first offending order.
                if (String.IsNullOrEmpty(orderCls.Logisticsno) || orderCls.Logisticscompanyid <= 0)
                {
                    XtraMessageBox.Show("订单编号" + orderCode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                    return;
                }
                #region 检测运单号有效性规则
                // A tracking number that fails LogisticNoTool.CheckLogisticsNo for its courier
                // needs the user's Yes to continue. No abandons the whole batch.
                if (!LogisticNoTool.CheckLogisticsNo(orderCls.Logisticscompanyid, orderCls.Logisticsno)
                    && MessageBox.Show("订单编号" + orderCls.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                #endregion

                listSendEntity.Add(orderCls);
                
            }
            // The extra-info flag is sent only for first-time shipping. In resend mode it stays
            // false whatever chkExtra shows.
            bool isExatra = false;
            if (listSendEntity != null && listSendEntity.Count > 0)
            {
                // The checkbox state is saved to user config before sending, and BindView reads it
                // back from the same key to restore it.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDD", "Extra", chkExtra.Checked.ToString());
                // RefreshOrderView does not re-enable this button; BindView and AddLogisticsNo do.
                btnSend.Enabled = false;
                if (!_isagainsend && chkExtra.Checked)
                {
                    isExatra = true;
                }
                //调用发货接口                
                Presenter.SendItem(listSendEntity, isExatra);
            }
        }

        //批量修改
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            // Collects the Bill_order Tag of every row, not only the selected ones, and opens
            // BatchEditShipInfoView on them. On OK it writes the chosen courier into every row's
            // combo and the returned tracking numbers into the matching rows.
            if (dgvOrders.Rows.Count <= 0)
            {
                return;
            }
            //包含订单号对应的所有订单信息
            IList<Bill_order> listOrder = new List<Bill_order>();
            Bill_order order;
            foreach (DataGridViewRow rowSelect in dgvOrders.Rows)
            {                
                order = rowSelect.Tag as Bill_order;
                if (order != null)
                {
                    listOrder.Add(order);
                }
            }
            if (listOrder.Count > 0)
            {
                //批量修改订单信息
                BatchEditShipInfoView view = new BatchEditShipInfoView(listOrder);
                view.ShipTmpAndLogisticNoPresenter = ShipTmpAndLogisticNoPresenter;
                view.BindShipTemplate();
                // Only an OK result changes the grid. Rows whose order code is absent from
                // dicOrderCodeAndOrder keep their tracking number but still receive the new
                // courier id.
                if (view.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //快递公司
                    int shipCompanyId = view.CurrentShipTemplate.Shipcompanyid;
                    //订单号和运单号
                    Dictionary<string, IList<Bill_order>> dicOrderCodeAndLogisticsNo =
                        view.dicOrderCodeAndOrder;

                    foreach (DataGridViewRow rowSelect in dgvOrders.Rows)
                    {                        
                        ((DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"]).Value = shipCompanyId;
                        string orderNo = rowSelect.Cells["orderCode"].Value.ToString();
                        if (dicOrderCodeAndLogisticsNo != null && dicOrderCodeAndLogisticsNo.ContainsKey(orderNo))
                        {
                            // Only the first order in each code's list supplies the number. The
                            // row's Tag is left as it was, so btnSend_Click reads the new value
                            // from the cell.
                            rowSelect.Cells["logisticsNo"].Value = dicOrderCodeAndLogisticsNo[orderNo][0].Logisticsno;
                        }
                    }
                    if (!string.IsNullOrEmpty(view.errorMsg))
                    {
                        XtraMessageBox.Show(view.errorMsg, "错误提示");
                    }
                }
            }
        }
        #endregion

        #region 初始化      
        /// <summary>
        /// Resets the dialog and fills the grid with listOrder. cannotSendCount only feeds the
        /// summary label. Presenter must be set first.
        /// </summary>
        public void BindView(int cannotSendCount, IList<Bill_order> listOrder)
        {
            if (!_isagainsend)
                chkExtra.Visible = true;
            else
                chkExtra.Visible = false;
            //快递公司+默认增加一个空的快递公司
            _dtShipCompany = Presenter.GetShowShipCompnay();
            // The blank row at index 0 with id 0 gives orders without a courier a value that
            // exists in the combo list.
            DataRow row = _dtShipCompany.NewRow();
            row["Shipcompanyid"] = 0;
            row["Shipcompanyname"] = string.Empty;
            _dtShipCompany.Rows.InsertAt(row, 0);

            // Codes are rebuilt from the bound orders below. A code can be added again by scanning
            // only after its row is deleted or the grid is rebound.
            orderCodeList = new List<string>();
            //运单号输入框获取焦点
            txtLogisticNo.Focus();
            IsSendItem = false;            
            renrafenProgressBar.Visible = false;
            lblMes1.Text = string.Empty;
            lblMes1.Visible = false;

            btnSend.Enabled = true;
            btnCancel.Enabled = true;
            btnBatchEdit.Enabled = true;

            label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            txtLogisticNo.Text = "";
            label2.ForeColor = System.Drawing.Color.DarkViolet;
            //多了几个订单不相符
            if (cannotSendCount > 0 && listOrder != null && listOrder.Count > 0)
            {
                // For example, 3 rejected orders plus 7 bound orders gives a total of 10 in the
                // label.
                int sendCount = cannotSendCount + listOrder.Count;
                lblCannotSend.Text = "共选择" + sendCount.ToString() + "条订单，其中" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + cannotSendCount.ToString() + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                lblCannotSend.Text = "";
            }
            #region 绑定Grid
            // The error column stays hidden until RefreshOrderView has results to show.
            dgvOrders.Columns["Errors"].Visible = false;
            //后台查询所选订单  
            this.listOrder = listOrder;
            //没有可发货的订单
            if (this.listOrder == null || this.listOrder.Count == 0)
            {
                // With nothing to bind, the grid is emptied and both send and batch-edit are
                // disabled. In this case chkExtra is not restored from config, because the return
                // comes before that step.
                btnBatchEdit.Enabled = false;
                btnSend.Enabled = false;
                dgvOrders.Rows.Clear();
                return;
            }
            //模板
            DataTable dtShipCompany = Presenter.GetShowShipCompnay();
            //新增加一行
            DataRow dr = dtShipCompany.NewRow();
            dr["Shipcompanyid"] = 0;
            dr["Shipcompanyname"] = string.Empty;
            dtShipCompany.Rows.InsertAt(dr, 0);
            //清楚dgv中所有的数据
            dgvOrders.Rows.Clear();
            int rowIndex = 0;
            foreach (Bill_order order in listOrder)
            {
                // Unlike AddLogisticsNo, this adds every order even when its code repeats; the
                // code list records each code only once.
                if (!orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Add(order.Ordercode);
                }

                #region dgv绑定数据
                rowIndex = dgvOrders.Rows.Add();
                DataGridViewRow dgvRow = dgvOrders.Rows[rowIndex];
                dgvRow.Cells["orderId"].Value = order.Id;
                dgvRow.Cells["sort"].Value = rowIndex+1;
                ((DataGridViewImageCell)dgvRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                // GetSysImg has just filled dicShopIdAndShop, so the shop name is available here
                // whenever the presenter found the shop.
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    dgvRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                dgvRow.Cells["shopId"].Value = order.Shopid;
                dgvRow.Cells["orderCode"].Value = order.Ordercode;
                dgvRow.Cells["productName"].Value = order.Productname;
                dgvRow.Cells["buyerNick"].Value = order.Buyernick;
                dgvRow.Cells["receiverName"].Value = order.Receivername;
                dgvRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == (int)IsLogisticsPrinted.已打印 ? "已打印" : "未打印";
                dgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                // Status text uses a second shop lookup through ToolServer.ShopData, whose Sysid
                // drives the platform rule in GetOrderState.
                dgvRow.Cells["state"].Value = GetOrderState(order.State, shop.Sysid, order.Payacounttype, order.PPCod,order);
                // Already-shipped orders are shown in red only in normal mode, where they are not
                // eligible to send.
                if (order.State == (int)EnumPddOrderState.Shipped_2 && !this._isagainsend)//发货状态
                {
                    dgvRow.Cells["state"].Style.ForeColor = System.Drawing.Color.Red;//红色字体显示 警示订单
                }
                dgvRow.Cells["stateId"].Value = order.State;
                dgvRow.Cells["logisticsType"].Value = order.Logisticstype;
                dgvRow.Cells["productNums"].Value = order.Nums;
                dgvRow.Cells["del"].Value = "删除";
                // The Tag keeps the original Bill_order for batch edit, deletion and the resend
                // delivery-time check.
                dgvRow.Tag = order;
                #endregion
                //绑定快递公司
                BindShipTemplate(order, dgvRow, dtShipCompany);
            }

            #endregion
            // Restores the extra-info checkbox saved by btnSend_Click, defaulting to unchecked.
            chkExtra.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDD", "Extra", "false"));
        }
        /// <summary>
        /// 订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private String GetOrderState(int state,int Sysid,int payAccountType,string ppcod,Bill_order order)
        {
            // Returns the text for the state column. btnSend_Click skips rows whose text contains
            // the cannot-send phrase, and GetNotSentOrder counts rows whose text is not exactly
            // the plain sendable text. In resend mode only the shipped state and the delivery time
            // matter.
            if (this._isagainsend)
            {
                if (state == (int)EnumPddOrderState.Shipped_2)
                {
                    //发货时间1天               
                    if ((DateTime.Now - order.Deliverytime).TotalHours < 24)
                        return "可发货";
                }
                // Reached when the order is not shipped, or was shipped 24 hours or more ago. For
                // example, 30 hours gives the over-24-hours message, while exactly 24.0 hours
                // falls through to the plain cannot-send text.
                if ((DateTime.Now - order.Deliverytime).TotalHours > 24)
                {
                    return "不可发货,该订单发货时间已经超过24小时";
                }
                return "不可发货";
            }
            //发货
            if (state == (int)EnumPddOrderState.WaitSend_1)
            {
                // Orders from a shop whose Sysid is EnumFlatTypeId.Taobao and that were paid by
                // electronic payment get special text. An empty PPCod gives a cannot-send text;
                // otherwise the text is local shipping, which GetNotSentOrder counts as not
                // sendable but btnSend_Click still sends.
                if (Sysid == (int)EnumFlatTypeId.Taobao && payAccountType == (int)EnumTradePayType.电子支付)
                {
                    if (ppcod == "")
                        return "不可发货，需预约";
                    //支持发货
                    return "本地发货";
                }
                    
                return "可发货";
            }
            //退款中
            if (state == (int)EnumRefundState.WAIT_SELLER_AGREE__5)
            {
                return "不可发货,该订单退款中或已退款";
            }        
            return "不可发货,该订单后台已发货";
        }
        public void BindShipTemplate(Bill_order order, DataGridViewRow rowSelect, DataTable dtShipCompany)
        {
            // Each combo cell gets its own DataSource binding. When the table is null or empty,
            // the cell is left untouched.
            if (dtShipCompany != null && dtShipCompany.Rows.Count > 0)
            {
                DataGridViewComboBoxCell cmb = ((DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"]);
                cmb.DataSource = dtShipCompany;
                cmb.DisplayMember = "Shipcompanyname";
                cmb.ValueMember = "Shipcompanyid";                
                // A positive company id is assigned only if it appears in the table, compared as
                // strings. An unknown id leaves the cell without a value.
                if (order.Logisticscompanyid > 0)
                {
                    foreach (DataRow dr in dtShipCompany.Rows)
                    {
                        if (dr["Shipcompanyid"].ToString() == order.Logisticscompanyid.ToString())
                        {
                            cmb.Value = order.Logisticscompanyid;
                            break;
                        }
                    }
                }
                else
                {
                    // Ids of 0 or below are assigned directly; 0 matches the blank row the callers
                    // insert.
                    cmb.Value = order.Logisticscompanyid;
                }
            }
        }

        /// <summary>
        /// 必须先调用该方法，来初始化进度条的范围。
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue, int minValue = 0)
        {
            // Prepares a send run: cancel is disabled until RefreshOrderView re-enables it, the
            // progress bar gets its range, and _dtShipCompany is reloaded with the blank row at
            // the top.
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            //设置任务标题和范围
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
            //模板
            _dtShipCompany = Presenter.GetShowShipCompnay();
            //新增加一行
            DataRow dr = _dtShipCompany.NewRow();
            dr["Shipcompanyid"] = 0;
            dr["Shipcompanyname"] = string.Empty;
            _dtShipCompany.Rows.InsertAt(dr, 0);
        }
        /// <summary>
        /// 必须在初始化界面调用后才有效果，而且调用该方法需要刷新界面。
        /// 该方法会将进度条往前推进。
        /// </summary>
        /// <param name="curValue">当前进度完成数</param>
        /// <param name="progressInfo">当前进度说明</param>
        public void SetProgress(int curValue, string progressInfo)
        {
            //设置当前刷新进度值和说明
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);//内容
            // lblMes1 mirrors the progress text. RefreshOrderView makes it visible after the run,
            // so the last message stays on screen.
            lblMes1.Text = progressInfo;
        }

        /// <summary>
        /// 根据发货状态刷新dgvOrders
        /// </summary>
        /// <param name="listSendState">发货状态</param>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            // Matches each result to grid rows by the hidden orderId cell and scans all rows for
            // every result, so n results over m rows cost n times m comparisons.
            Renrafen.CommonUtil.Log.WriteLog("刷新发货列表：" + listSendState.Count.ToString());
            IsSendItem = false;            
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;

            foreach (SendItemStateEntity sendState in listSendState)
            {
                foreach (DataGridViewRow dgvRow in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(dgvRow.Cells["orderId"].Value) == sendState.orderId)
                    {
                        if (sendState.Success)
                        {
                            dgvRow.Cells["state"].Value = "发货成功";
                            dgvRow.Cells["Errors"].Value = "";
                            // Setting stateId to Shipped_2 makes a later click in normal mode skip
                            // this row.
                            dgvRow.Cells["stateId"].Value = (int)EnumPddOrderState.Shipped_2;

                            // Any single success disables btnSend, even when other rows in the
                            // same batch failed.
                            btnSend.Enabled = false;
                        }
                        else
                        {
                            // Failed rows keep their stateId, so they stay eligible if btnSend is
                            // clicked again.
                            dgvRow.Cells["state"].Value = "发货失败";
                            dgvRow.Cells["state"].Style.ForeColor = System.Drawing.Color.Red;
                            dgvRow.Cells["Errors"].Value = sendState.Errors;
                            dgvRow.Cells["Errors"].Style.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
            btnCancel.Enabled = true;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a send is running, the button asks to stop through Presenter.StopSend instead
            // of closing; otherwise it closes the form.
            if (IsSendItem)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Presenter.StopSend();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void BatchSendItemView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a send asks for confirmation. No cancels the close; Yes requests a
            // stop and lets the form close.
            if (IsSendItem)//正在上传运单号
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("当前正在发货,您确定要停止吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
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
        /// 获取网店对应的平台图标
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private System.Drawing.Image GetSysImg(int shopid)
        {
            // Returns the platform icon for a shop and asks the presenter only on the first
            // request per shop id. An unknown shop returns null and is not cached, so it is looked
            // up again next time.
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
            return null;
        }

        //添加选中订单
        private void AddLogisticsNo()
        {
            // Looks up orders by the trimmed tracking number and appends those whose code is not
            // yet listed. The text stays selected, so the next scan replaces it.
            if (!String.IsNullOrEmpty(txtLogisticNo.Text))
            {
                txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;

                IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(txtLogisticNo.Text.Trim());
                if (listOrder != null && listOrder.Count > 0)
                {
                    btnBatchEdit.Enabled = true;
                    btnSend.Enabled = true;
                    label2.Text = "运单号匹配的订单已添加到列表中";
                    label2.ForeColor = System.Drawing.Color.DarkViolet;

                    // Highlights from the previous scan are cleared first, so only this scan's
                    // rows stay violet.
                    for (int i = 0; i < dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                    int rowIndex = 0;                  
                    foreach (Bill_order order in listOrder)
                    {
                        // Orders whose code is already in the grid are skipped entirely: they are
                        // neither added nor queued for auto-send.
                        if (!orderCodeList.Contains(order.Ordercode))
                        {
                            orderCodeList.Add(order.Ordercode);
                            #region dgv绑定数据
                            rowIndex = dgvOrders.Rows.Add();
                            DataGridViewRow dgvRow = dgvOrders.Rows[rowIndex];
                            dgvRow.Cells["orderId"].Value = order.Id;
                            dgvRow.Cells["sort"].Value = rowIndex+1;
                            ((DataGridViewImageCell)dgvRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                            if (dicShopIdAndShop.ContainsKey(order.Shopid))
                            {
                                dgvRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                            }
                            dgvRow.Cells["shopId"].Value = order.Shopid;
                            dgvRow.Cells["orderCode"].Value = order.Ordercode;
                            dgvRow.Cells["productName"].Value = order.Productname;
                            dgvRow.Cells["buyerNick"].Value = order.Buyernick;
                            dgvRow.Cells["receiverName"].Value = order.Receivername;
                            dgvRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == (int)IsLogisticsPrinted.已打印 ? "已打印" : "未打印";
                            dgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            
                            Sys_shop shop11 = ToolServer.ShopData.GetShopById(order.Shopid);
                            dgvRow.Cells["state"].Value = GetOrderState(order.State, shop11.Sysid, order.Payacounttype, order.PPCod, order);
                            if (order.State == (int)EnumPddOrderState.Shipped_2 && !this._isagainsend)//发货状态
                            {
                                dgvRow.Cells["state"].Style.ForeColor = System.Drawing.Color.Red;//红色字体显示 警示订单
                            }
                            dgvRow.Cells["stateId"].Value = order.State;
                            dgvRow.Cells["logisticsType"].Value = order.Logisticstype;
                            dgvRow.Cells["productNums"].Value = order.Nums;
                            dgvRow.Cells["del"].Value = "删除";
                            dgvRow.Tag = order;

                            dgvRow.DefaultCellStyle.BackColor = Color.DarkViolet;
                            dgvRow.Selected = true;
                            //10行以上  保证显示
                            if (dgvRow.Index > 10)
                            {
                                dgvOrders.FirstDisplayedScrollingRowIndex = dgvRow.Index - 10;
                            }
                            #endregion
                            //绑定快递公司
                            BindShipTemplate(order, dgvRow, this._dtShipCompany);

                            //状态判断
                            if (order.State != (int)EnumPddOrderState.WaitSend_1)
                            {
                                // Only a waiting order, or in resend mode a shipped order
                                // delivered under 24 hours ago, reaches the auto-send queue. All
                                // others are only listed.
                                if (this._isagainsend && order.State == (int)EnumPddOrderState.Shipped_2 &&
                                    ((DateTime.Now - order.Deliverytime).TotalHours < 24))
                                { }
                                else
                                {
                                    continue;
                                }

                            }
                            // Orders are queued only when chkSend is ticked; AutoSendOrders drains
                            // _orderList afterwards.
                            if (this.chkSend.Checked)
                                _orderList.Add(order);
                        }
                    }
                    // The label is updated only when the count is positive, so it can keep an
                    // older message.
                    int count = GetNotSentOrder();
                    if (count > 0)
                    {
                        lblCannotSend.Text = "有" + count.ToString() + "条订单不符合发货条件，不能进行发货。";
                    }
                }
                else
                {
                    label2.Text = "没有找到与输入运单号匹配的订单";
                    label2.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        //自动发货订单
        private void AutoSendOrders()
        {
            // Runs on the UI thread, polling every 100 ms and pumping messages with
            // Application.DoEvents so scans can keep arriving. Each pass sends the last queued
            // order on its own through Presenter.SendItem.
            if (chkSend.Checked && !isAuto)
            {
                isAuto = true;
                int count = 0;
                while (true)
                {
                    if (isClose)
                        break;
                    //本次可发货的订单
                    if (_orderList != null && _orderList.Count > 0)
                    {
                        bool isExatra = false;
                        if (!_isagainsend && chkExtra.Checked)
                        {
                            isExatra = true;
                        }
                        IList<Bill_order> listOrder = new List<Bill_order>();
                        // Orders leave from the end of the list, so several queued in one scan are
                        // sent newest first.
                        int index = _orderList.Count - 1;
                        
                        Bill_order order = _orderList[index];                        
                        listOrder.Add(order);                        
                        //发货
                        Presenter.SendItem(listOrder, isExatra);
                        _orderList.Remove(order);
                    }
                    else
                    {
                        // The idle counter is never reset. The loop therefore ends after just over
                        // 100 empty polls in total, about ten seconds of sleep, counting idle
                        // passes both before and between sends.
                        if (count > 100)
                        {
                            isAuto = false;
                            return;
                        }
                        count++;
                    }
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// Counts rows whose state text is not exactly the plain sendable text, so local-shipping,
        /// sent and failed rows are counted too.
        /// </summary>
        private int GetNotSentOrder()
        {
            int repeatCount = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                if (row.Cells["state"].Value.ToString() != "可发货")
                {
                    repeatCount = repeatCount + 1;
                }
            }

            return repeatCount;
        }
        #endregion        

        /// <summary>
        /// Enter in the tracking-number box works like the Add button, so a scanner that ends each
        /// code with Enter adds and auto-sends in one step.
        /// </summary>
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddLogisticsNo();
                AutoSendOrders();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddLogisticsNo();
            AutoSendOrders();
        }       

        #region  public

        //添加按钮删除
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header and row-header clicks have negative indexes and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            // A plain left click on the delete link column removes the row and frees its order
            // code, so the same tracking number can add it again. With only Shift or only Control
            // held, the click is ignored here.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control
                && dgvOrders.Columns[e.ColumnIndex].Name == "del")//删除
            {
                var entity = dgvOrders.Rows[e.RowIndex].Tag as Bill_order;
                if (orderCodeList.Contains(entity.Ordercode))
                {
                    orderCodeList.Remove(entity.Ordercode);
                }
                dgvOrders.Rows.RemoveAt(e.RowIndex);
            }
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help address from system config in the default browser; nothing happens
            // when the setting is empty.
            string helpurl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToSend",
                  @"");
            if (!string.IsNullOrEmpty(helpurl))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(helpurl);
            }
        }

        private void dgvOrders_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 6 is the hidden tradeOnline link column in InitializeComponent's column
            // order. Its cell value is passed to Process.Start.
            if (e.ColumnIndex == 6)
            {
                System.Diagnostics.Process.Start(dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }

        /// <summary>
        /// Shows the message in a DevExpress message box without an owner window; public so code
        /// outside the form can report to the user.
        /// </summary>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container, if one was created, before the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计
        /// <summary>
        /// Designer layout. The order of the Columns.AddRange array fixes the column indexes that
        /// dgvOrders_CellContentClick relies on. The hidden orderId, logisticsType, shopId and
        /// stateId columns carry the values btnSend_Click reads back.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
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
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMEICode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buyerNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receiverName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productNums = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnBatchEdit = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.lblCannotSend = new System.Windows.Forms.Label();
            this.lblMes = new System.Windows.Forms.Label();
            this.lblMes1 = new System.Windows.Forms.Label();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSend = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.chkExtra = new System.Windows.Forms.CheckBox();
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
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.logisticsNo,
            this.IMEICode,
            this.productName,
            this.buyerNick,
            this.receiverName,
            this.isLogisticsPrinted,
            this.productNums,
            this.del});
            this.dgvOrders.Location = new System.Drawing.Point(10, 35);
            this.dgvOrders.MultiSelect = false;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(829, 399);
            this.dgvOrders.TabIndex = 1;
            this.dgvOrders.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrders_CellContentClick);
            this.dgvOrders.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvOrders_CellMouseDown);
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
            this.tradeOnline.Visible = false;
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
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.logisticsCompany.DefaultCellStyle = dataGridViewCellStyle1;
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.Width = 115;
            // 
            // logisticsNo
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.logisticsNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.Width = 115;
            // 
            // IMEICode
            // 
            this.IMEICode.HeaderText = "3CIMEI编码";
            this.IMEICode.Name = "IMEICode";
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
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(681, 545);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "发货";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(764, 545);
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
            this.renrafenProgressBar.Location = new System.Drawing.Point(1, 459);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(855, 70);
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
            this.chkSend.Location = new System.Drawing.Point(450, 549);
            this.chkSend.Name = "chkSend";
            this.chkSend.Size = new System.Drawing.Size(212, 18);
            this.chkSend.TabIndex = 60;
            this.chkSend.Text = "手动/扫描添加订单后自动发货";
            this.chkSend.UseVisualStyleBackColor = true;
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
            // chkExtra
            // 
            this.chkExtra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkExtra.Location = new System.Drawing.Point(241, 547);
            this.chkExtra.Name = "chkExtra";
            this.chkExtra.Size = new System.Drawing.Size(198, 23);
            this.chkExtra.TabIndex = 63;
            this.chkExtra.Text = "发货时,自动上传额外运单信息";
            this.chkExtra.UseVisualStyleBackColor = true;
            // 
            // BatchSendItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 577);
            this.Controls.Add(this.chkExtra);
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
        #endregion
    }
}
