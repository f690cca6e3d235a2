/*
 * A dialog for shipping sub-orders in a batch. BindView fills the grid from the sub-orders the
 * presenter passes in. The Add button, or Enter in the waybill box, looks up orders by a typed or
 * scanned waybill number and appends any of their sub-orders not yet listed. The Send button
 * gathers the eligible rows, checks each row's carrier and waybill, and hands the batch to
 * Presenter.SendItem. The presenter then reports back through InitialView, SetProgress and
 * RefreshOrderView. Each row's Tag holds its Bill_orderProduct, and the hidden orderId, stateId
 * and logisticsType columns carry keys that are read back at send time and when results arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.View
{
    public partial class BatchSendSubItemView : XtraForm
    {
        /// <summary>
        /// Item type for the carrier combo box. BindShipTemplate binds ValueMember and
        /// DisplayMember to these two property names by string, so renaming either property breaks
        /// that binding.
        /// </summary>
        public class ShipTmpAndLogistic
        {
            public string ShipCompanyid { get; set; }
            public string ShipCompanyName { get; set; }
        }
        /// <summary>
        /// Supplies orders, products, shops, platform images and the carrier list, and performs the
        /// actual send. It must be set before BindView is called or any button is used.
        /// </summary>
        public IBatchProductSendItemPresenter Presenter { get; set; }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; set; }

        /// <summary>
        /// Holds the orders that BindView last fetched. It is overwritten for each product, so it
        /// ends with the orders of the last product only. btnAdd_Click declares a local with the
        /// same name and does not touch this field.
        /// </summary>
        private IList<Bill_order> listOrder;
        
        /// <summary>
        /// Cache from shop id to shop, filled by GetSysImg. The shop-name lookups read this cache,
        /// so GetSysImg has to run for a row before that row's shop name is filled in.
        /// </summary>
        private Dictionary<int,Sys_shop> dicShopIdAndShop=new Dictionary<int, Sys_shop>();

        /// <summary>
        /// Cache from platform id to image. It is filled at the same time as the shop cache, so the
        /// cached path in GetSysImg always finds an entry here.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImage = new Dictionary<int, Image>();

        /// <summary>
        /// The carrier options shared by every row's combo box. ConvertDic fills it, putting a
        /// blank entry with id "0" first. It is loaded lazily, the first time it is found empty.
        /// </summary>
        List<ShipTmpAndLogistic>  dicShipTmpAndLogistic   =new List<ShipTmpAndLogistic>();

        public bool IsSendItem;

        /// <summary>
        /// Distinct order codes seen by BindView; the list is recreated on every BindView call.
        /// </summary>
        IList<string> orderCodeList=new List<string>();


        public BatchSendSubItemView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;

            // Rows are only added by code, so every row in Rows is a real sub-order row that the
            // loops over Rows can read.
            dgvOrders.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Does nothing when the box is empty. Otherwise it appends the matched sub-orders and
        /// leaves the rows that are already listed in place.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtLogisticNo.Text))
            {
                // Selecting the whole text means the next scan or keystroke replaces it rather
                // than appending to it.
                txtLogisticNo.Focus();
                txtLogisticNo.SelectionStart = 0;
                txtLogisticNo.SelectionLength = txtLogisticNo.Text.Length;
                // The emptiness check above looks at the raw text; only this lookup trims it.
                IList<Bill_order> listOrder = Presenter.GetOrderByLogisticNo(txtLogisticNo.Text.Trim());
                if (listOrder != null && listOrder.Count > 0)
                {
                    btnSend.Enabled = true;
                    IList<Bill_orderProduct> listProductFormOrder = new List<Bill_orderProduct>();
                    label2.Text = "运单号匹配的订单已添加到列表中";
                    label2.ForeColor = Color.DarkViolet;
                    // Carriers are fetched only when the shared list is still empty, so repeated
                    // adds reuse the list.
                    if (dicShipTmpAndLogistic.Count <= 0)
                    {
                        ConvertDic(Presenter.GetShowShipCompnay());
                    }

                    // Resets earlier rows to white, so only the rows added by this click keep the
                    // highlight applied below.
                    for (int i = 0; i < dgvOrders.Rows.Count; i++)
                    {
                        dgvOrders.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                    int newRowIndex = 0;
                    foreach (var order in listOrder)
                    {
                        foreach (var products in Presenter.GetOrderProduct(order.Ordercode))
                        {
                            // Skips a product whose Id already appears in the hidden orderId
                            // column, so scanning the same waybill twice adds no duplicate rows.
                            if (!VerifyProduct(products)) //验证子订单是否存在,如果存在，那么则不用添加
                            {

                                // Copies the order's shop id onto the product, because the product
                                // object itself is what gets sent.
                                products.Shopid = order.Shopid;
                                newRowIndex = dgvOrders.Rows.Add();
                                DataGridViewRow newRow = dgvOrders.Rows[newRowIndex];
                                newRow.Cells["orderId"].Value = products.Id;
                                // Numbering is the row index plus one. For example, with 3 rows
                                // already present the new index is 3 and the row shows 4.
                                newRow.Cells["sort"].Value = newRowIndex + 1;
                                ((DataGridViewImageCell)newRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                                // Relies on GetSysImg on the line above having already cached this
                                // shop.
                                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                                {
                                    newRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                                }
                                newRow.Cells["shopId"].Value = order.Shopid;
                                DataTable dtlogisticNo = new DataTable();
                                dtlogisticNo.Columns.Add("logisticsNo");
                                // Builds the waybill choices. If the presenter's string contains
                                // commas, each piece becomes one option, so "A,B" gives two rows.
                                // Otherwise the only option is the product's own waybill code.
                                string logisticsNoStr = Presenter.GetSpilitLogisticsNo(order.Ordercode);

                                if (logisticsNoStr.Contains(","))
                                {
                                    for (var m = 0; m < Regex.Split(logisticsNoStr, ",").Length; m++)
                                    {
                                        dtlogisticNo.Rows.Add(Regex.Split(logisticsNoStr, ",")[m]);
                                    }
                                }
                                else
                                {
                                    dtlogisticNo.Rows.Add(products.logistics_code);
                                }
                                DataGridViewComboBoxCell cmbLogisticNo = (DataGridViewComboBoxCell)newRow.Cells["logisticsNo"];
                                cmbLogisticNo.DataSource = dtlogisticNo;
                                cmbLogisticNo.DisplayMember = "logisticsNo";
                                // The cell is left without a value when the product has no waybill
                                // code.
                                if (!string.IsNullOrEmpty(products.logistics_code))
                                {
                                    newRow.Cells["logisticsNo"].Value = products.logistics_code;
                                }


                                newRow.Cells["orderCode"].Value = order.Ordercode;
                                newRow.Cells["productName"].Value = order.Productname;
                                newRow.Cells["buyerNick"].Value = order.Buyernick;
                                newRow.Cells["receiverName"].Value = order.Receivername;
                                newRow.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
                                // GetOrderState decides only from the order state and the
                                // product's pack_id and itemids; the platform, pay type and COD
                                // arguments do not change its result.
                                var shopEntity = ToolServer.ShopData.GetShopById(order.Shopid);
                                newRow.Cells["state"].Value = GetOrderState(order.State, shopEntity.Sysid, order.Payacounttype, order.PPCod, products);
                                newRow.Cells["stateId"].Value = order.State;
                                newRow.Cells["logisticsType"].Value = order.Logisticstype;
                                newRow.Cells["productNums"].Value = order.Nums;
                                newRow.Cells["del"].Value = "删除";
                                newRow.Cells["subOrderIds"].Value = products.ChildOrderCode;
                                // Btnsend reads this same product object back and writes the
                                // edited carrier and waybill into it.
                                newRow.Tag = products;

                                newRow.DefaultCellStyle.BackColor = Color.DarkViolet;
                                // Runs after the Tag is set and after the carrier list has been
                                // loaded above; with an empty list the carrier cell is left
                                // unbound.
                                BindShipTemplate(products, newRow);
                                if (order.State == (int)EnumOrderState.待发货 || order.State == (int)EnumOrderState.部分发货)
                                {
                                    if (string.IsNullOrEmpty(products.pack_id) && !string.IsNullOrEmpty(products.itemids))
                                    {
                                        listProductFormOrder.Add(products);
                                    }

                                }

                            }
                        }

                    }
                 
                    int cannotSendCount = 0;
                    //不能发货的订单数
                    cannotSendCount = GetNotSentOrder();
                    if (cannotSendCount > 0)
                    {
                        lblCannotSend.Text = "有" + Convert.ToString(cannotSendCount) + "条订单不符合发货条件，不能进行发货。";
                    }
                }
                else
                {
                    // Shown in red, and no rows are added.
                    label2.Text = "没有找到与输入运单号匹配的订单";
                    label2.ForeColor = Color.Red;
                }
            }
        }


        /// <summary>
        /// 验证列表中是否已经添加该子订单，如果已经存在，则不再添加
        /// </summary>
        /// <param name="products"></param>
        /// <returns>存在则返回true</returns>
        private bool VerifyProduct(Bill_orderProduct products)
        {
            // Compares the string forms of the Ids, because cell values are stored as objects.
            for (int i = 0; i < dgvOrders.Rows.Count; i++)
            {
                if (dgvOrders.Rows[i].Cells["orderId"].Value.ToString() == DataConvert.ToString(products.Id))
                {
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Counts every row whose state text is not 可发货. That includes rows that RefreshOrderView
        /// has marked 发货成功 or 发货失败.
        /// </summary>
        private int GetNotSentOrder()
        {
            int cannotSendOrderCount = 0;
            foreach (DataGridViewRow row in dgvOrders.Rows)
            {
                if (row.Cells["state"].Value.ToString() != "可发货")
                {
                    cannotSendOrderCount++;
                }
            }
            return cannotSendOrderCount;
        }


        /// <summary>
        /// Lets a scanner that ends its input with Enter add the orders without a click.
        /// </summary>
        private void txtLogisticNo_KeyDown(object sender, KeyEventArgs e)
        {
            //如果没有检测到回车键，则不处理
            if (e.KeyCode == Keys.Return)
            {
                btnAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="Sysid"></param>
        /// <param name="payAccountType"></param>
        /// <param name="ppcod"></param>
        /// <returns></returns>
        private string GetOrderState(int state, int Sysid, int payAccountType, string ppcod, Bill_orderProduct Product)
        {
            //待发货  未申请退款
            if ((state == (int)EnumOrderState.待发货 || state == (int)EnumOrderState.部分发货)&&string.IsNullOrEmpty(Product.pack_id) && !string.IsNullOrEmpty(Product.itemids))
                return "可发货";
            // Any other case is not sendable. For example, a 待发货 order whose product already has a
            // pack_id gives 不可发货, and so does one with empty itemids.
            return "不可发货";
        
        }

        /// <summary>
        /// Binds the row's carrier combo to the shared list, and does nothing while that list is
        /// empty. A positive company id is assigned only if the list contains that exact string.
        /// Anything else is assigned as it stands.
        /// </summary>
        public void BindShipTemplate(Bill_orderProduct order, DataGridViewRow rowSelect)
        {
            if (dicShipTmpAndLogistic!=null&&dicShipTmpAndLogistic.Count>0)
            {
                DataGridViewComboBoxCell cbx = (DataGridViewComboBoxCell)rowSelect.Cells["logisticsCompany"];
                cbx.DataSource = dicShipTmpAndLogistic;
                cbx.DisplayMember = "ShipCompanyName";
                cbx.ValueMember = "ShipCompanyid";
                
                // The match is exact string equality. An id of "12" is selected only if the list
                // holds "12"; if there is no match, the cell value is not set.
                if (DataConvert.ToInt(order.logistics_companyId)>0)
                {
                    foreach (var Model in dicShipTmpAndLogistic)
                    {
                        if (Model.ShipCompanyid== order.logistics_companyId )
                        {
                            cbx.Value = order.logistics_companyId;
                            break;
                        }
                    }
                }
                else
                {
                    // A zero or non-numeric id is assigned directly. "0" selects the blank first
                    // entry that ConvertDic adds.
                    cbx.Value = order.logistics_companyId;
                }
            }
            
        }

        /// <summary>
        /// 获取平台头像
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private Image GetSysImg(int shopid)
        {
            // Returns a cached image when the shop is known. Otherwise it asks the presenter and
            // caches both the shop and its platform image. It returns null when the shop is not
            // found, and then nothing is cached, so later calls ask again.
            Image imgSys = null;

            if (dicShopIdAndShop.ContainsKey(shopid))
            {
                return dicSysIdAndImage[dicShopIdAndShop[shopid].Sysid];

            }
            Sys_shop shopEntity = Presenter.GetShopById(shopid);
            if (shopEntity != null)
            {
                dicShopIdAndShop[shopid] = shopEntity;
                dicSysIdAndImage[shopEntity.Sysid] = Presenter.GetSysImage(shopEntity.Sysid);
                imgSys = dicSysIdAndImage[shopEntity.Sysid];
                return imgSys;
            }
            else
            {
                return imgSys;
            }
        }



        /// <summary>
        /// Sends only rows that meet three conditions: stateId is 待发货 or 部分发货, the state text is
        /// not 不可发货, and the product has no pack_id. The first row with a missing or rejected value
        /// stops the whole batch before anything is sent.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {

            if (dgvOrders.Rows.Count > 0)
            {
                var listBill_orderProduct = new List<Bill_orderProduct>();
                //遍历订单确认是否有变换状态
                foreach (DataGridViewRow order in dgvOrders.Rows)
                {
                    // After a successful send, RefreshOrderView sets this to 已发货, so those rows
                    // are skipped on a later click.
                    var state = DataConvert.ToInt(order.Cells["stateId"].Value);

                    if ((state == (int)EnumOrderState.待发货 || state == (int)EnumOrderState.部分发货))
                    {
                        // The test is against 不可发货 rather than 可发货, so rows marked 发货失败 pass here
                        // and can be sent again.
                        if (Convert.ToString(order.Cells["state"].Value) != "不可发货")
                        {
                            var product = order.Tag as Bill_orderProduct;
                            if (string.IsNullOrEmpty(product.pack_id))
                            {
                                // The combo value is the ShipCompanyid string. The blank entry "0"
                                // converts to 0 and is rejected just below.
                                var sendCompanyId = DataConvert.ToInt(((DataGridViewComboBoxCell)order.Cells["logisticsCompany"]).Value);
                                var logisticsType = DataConvert.ToInt(order.Cells["logisticsType"].Value.ToString());
                                // Writes the user's edits into the Tag object itself, so the
                                // presenter receives the values as they were edited in the grid.
                                product.logistics_companyId = DataConvert.ToString(sendCompanyId);
                                product.logistics_code = DataConvert.ToString(order.Cells["logisticsNo"].Value);
                                // A missing waybill or carrier aborts the entire batch, and the
                                // products collected so far are discarded.
                                if (string.IsNullOrEmpty(product.logistics_code) || DataConvert.ToInt(product.logistics_companyId) <= 0)
                                {
                                    XtraMessageBox.Show("订单编号" + product.Ordercode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                                    return;
                                }
                                // A waybill that fails the carrier's format check can still be
                                // sent if the user answers Yes. Answering No cancels the whole
                                // batch.
                                if (!LogisticNoTool.CheckLogisticsNo(DataConvert.ToInt(product.logistics_companyId), product.logistics_code))
                                {
                                    if (MessageBox.Show("订单编号" + product.Ordercode + "的运单号不符合快递公司规则,是否继续发货", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                                listBill_orderProduct.Add(product);
                            }
                        }
                    }
                }
                //如果存在可发货的订单，那么则发货
                if (listBill_orderProduct != null && listBill_orderProduct.Count > 0)
                {
                    // Disabled so it cannot be clicked again while the presenter sends. Only
                    // BindView and a successful Add turn it back on.
                    this.btnSend.Enabled = false;
                    Presenter.SendItem(listBill_orderProduct);

                }
            }



        }

        /// <summary>
        /// Called before sending starts. Cancel stays disabled until RefreshOrderView re-enables
        /// it.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            btnCancel.Enabled = false;
            renrafenProgressBar.Show();
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 绑定视图
        /// </summary>
        /// <param name="cannotSendCount"></param>
        /// <param name="orderProduct"></param>
        public void BindView(int cannotSendCount, IList<Bill_orderProduct> orderProduct)
        {
            // Rebuilds the whole view: it resets the state and labels, clears the grid, then adds
            // one row per product, using the first order returned for that product's order code.
            orderCodeList = new List<string>();
            txtLogisticNo.Focus();
            //原始方式传入的订单
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Text = "";
            lblMes1.Visible = false;
            btnSend.Enabled = true;
            btnCancel.Enabled = true;

            label2.Text = "可将当前运单号的订单添加到以下列表中进行发货";
            txtLogisticNo.Text = "";
            label2.ForeColor = Color.DarkViolet;
            // For example, 2 unsendable sub-orders and 5 passed in give a total of 7 chosen, of
            // which 2 cannot be sent.
            if (cannotSendCount > 0 && orderProduct != null && orderProduct.Count > 0)
            {
                int allChosenSendCount = cannotSendCount + orderProduct.Count;
                lblCannotSend.Text = "共选择" + Convert.ToString(allChosenSendCount) + "条子订单，其中"
                    + Convert.ToString(cannotSendCount) + "条子订单不符合发货条件，不能进行发货。";
            }
            else if (cannotSendCount > 0)
            {
                lblCannotSend.Text = "有" + Convert.ToString(cannotSendCount) + "条订单不符合发货条件，不能进行发货。";
            }
            else
            {
                lblCannotSend.Text = "";
            }

            dgvOrders.Columns["Errors"].Visible = false;
            dgvOrders.Rows.Clear();


            int allBill_orderCount = 0;
            foreach (var products in orderProduct)
            {
                var listBillOrder = Presenter.GetOrderList(products.Ordercode);
                this.listOrder = listBillOrder;
                // Any product whose order is not found empties the grid, including rows already
                // added, and leaves Send disabled.
                if (listOrder == null || listOrder.Count == 0)
                {
                    btnSend.Enabled = false;
                    dgvOrders.Rows.Clear();
                    return;
                }
                var order = listBillOrder[0];

                if (dicShipTmpAndLogistic.Count <= 0)
                {
                    ConvertDic(Presenter.GetShowShipCompnay());
                }
                if (!orderCodeList.Contains(order.Ordercode))
                {
                    orderCodeList.Add(order.Ordercode);
                }
                // Rows.Add returns the new index, which is reused here for the sort number, so the
                // first row shows 1.
                allBill_orderCount = dgvOrders.Rows.Add();
                DataGridViewRow newRow = dgvOrders.Rows[allBill_orderCount];
                newRow.Cells["orderId"].Value = products.Id;
                newRow.Cells["sort"].Value = allBill_orderCount + 1;
                ((DataGridViewImageCell)newRow.Cells["Sys"]).Value = GetSysImg(order.Shopid);
                if (dicShopIdAndShop.ContainsKey(order.Shopid))
                {
                    newRow.Cells["shop"].Value = dicShopIdAndShop[order.Shopid].Name;
                }
                newRow.Cells["shopId"].Value = order.Shopid;
                newRow.Cells["orderCode"].Value = order.Ordercode;
                DataTable dtlogisticNo = new DataTable();
                dtlogisticNo.Columns.Add("logisticsNo");
                string logisticsNoStr = Presenter.GetSpilitLogisticsNo(order.Ordercode);

                if (logisticsNoStr.Contains(","))
                {
                    for (var m = 0; m < Regex.Split(logisticsNoStr, ",").Length; m++)
                    {
                        dtlogisticNo.Rows.Add(Regex.Split(logisticsNoStr, ",")[m]);
                    }
                }
                else
                {
                    dtlogisticNo.Rows.Add(products.logistics_code);
                }
                DataGridViewComboBoxCell cmbLogisticNo = (DataGridViewComboBoxCell)newRow.Cells["logisticsNo"];
                cmbLogisticNo.DataSource = dtlogisticNo;
                cmbLogisticNo.DisplayMember = "logisticsNo";
                if (!string.IsNullOrEmpty(products.logistics_code))
                {
                    newRow.Cells["logisticsNo"].Value = products.logistics_code;
                }
                newRow.Cells["productName"].Value = order.Productname;
                newRow.Cells["buyerNick"].Value = order.Buyernick;
                newRow.Cells["receiverName"].Value = order.Receivername;
                newRow.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
                var shopEntity = ToolServer.ShopData.GetShopById(order.Shopid);
                newRow.Cells["state"].Value = GetOrderState(order.State, shopEntity.Sysid, order.Payacounttype, order.PPCod, products);

                newRow.Cells["stateId"].Value = order.State;
                newRow.Cells["logisticsType"].Value = order.Logisticstype;

                newRow.Cells["productNums"].Value = order.Nums;
                newRow.Cells["del"].Value = "删除";
                newRow.Cells["subOrderIds"].Value = products.ChildOrderCode;
                newRow.Tag = products;
                BindShipTemplate(products, newRow);
            }
        }
        /// <summary>
        /// Matches each result to its grid row by product Id, through the hidden orderId column.
        /// Rows without a result keep their current state.
        /// </summary>
        public void RefreshOrderView(List<SendItemStateEntity> listSendState)
        {
            IsSendItem = false;
            renrafenProgressBar.Visible = false;
            lblMes1.Visible = true;
            dgvOrders.Columns["Errors"].Visible = true;
            //错误信息
            foreach (var orderResult in listSendState)
            {
                foreach (DataGridViewRow row in dgvOrders.Rows)
                {
                    if (DataConvert.ToInt(row.Cells["orderId"].Value) == orderResult.orderId)
                    {
                        if (orderResult.Success)
                        {
                            row.Cells["state"].Value = "发货成功";
                            row.Cells["stateId"].Value = (int)EnumOrderState.已发货;
                            // Any single success disables Send, even if other rows failed.
                            this.btnSend.Enabled = false;

                        }
                        else
                        {
                            // Failed rows keep their stateId, so a later Send will include them
                            // again.
                            row.Cells["state"].Value = "发货失败";
                            row.Cells["state"].Style.ForeColor = Color.Red;
                            row.Cells["Errors"].Value = orderResult.Errors;
                            row.Cells["Errors"].Style.ForeColor = Color.Red;
                        }

                    }
                }
            }
            btnCancel.Enabled = true;
        }
        /// <summary>
        /// Mirrors the progress text into lblMes1, which RefreshOrderView makes visible when
        /// results arrive.
        /// </summary>
        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
            lblMes1.Text = progressInfo;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message);
        }

        //下面这个方法有助于防止 DataGridView 控件显示 FormatExceptions。
        private void dgvOrders_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the carrier list with a blank "0" entry first, then adds each row whose id and
        /// name are both non-empty. For example, rows ("5","X") and ("","Y") give two entries: the
        /// blank one and 5.
        /// </summary>
        private void ConvertDic(DataTable t)
        {
            dicShipTmpAndLogistic.Clear();
            dicShipTmpAndLogistic.Add(new ShipTmpAndLogistic() { ShipCompanyid = "0", ShipCompanyName = "" });
            foreach (DataRow dr in t.Rows)
            {
                if (!string.IsNullOrEmpty(dr["ShipCompanyid"].ToString()) && !string.IsNullOrEmpty(dr["ShipCompanyName"].ToString()))
                    dicShipTmpAndLogistic.Add(new ShipTmpAndLogistic() { ShipCompanyid = dr["ShipCompanyid"].ToString(), ShipCompanyName = dr["ShipCompanyName"].ToString() });
            }

        }
    }
}
