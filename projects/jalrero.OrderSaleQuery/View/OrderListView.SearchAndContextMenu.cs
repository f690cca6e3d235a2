/*
 * Drives the order-query screen: it searches orders, shows the selected order's details and parcel
 * tracking, saves edits to one order, and carries out the order grid's context-menu actions. A
 * search sends the five search boxes to the presenter, and the presenter fills dgvOrderList. A
 * change of selection in that grid then sets _orderId, _sysId and the session, asks the presenter
 * for the order's details, and turns the detail controls on or off by the row's state. Saving,
 * print-state changes, export and short-name edits all read the selected grid rows and hand the
 * work to OrderListPresenter. Tracking results are cached per logistics number in expressInfoDic,
 * so choosing the same parcel again does not repeat the query.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Common;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.DataUtil;
using jalrero.OrderSaleQuery.IPView;
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.DataModel;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using jalrero.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tasks.Utilities;
using Renrafen.LocalFileUtil;
using jalrero.OrderSaleQuery.DbEntity.Database;
using jalrero.Tool.Excel;
using Renrafen.CommonUtil.Export;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.IView;
namespace jalrero.OrderSaleQuery.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Column names known to be in the order grid; UpdateListInfo writes a cell only when its
        /// name is listed here, so saving does not touch columns the grid lacks.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _allColumns = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Company name that LoadPackageOpreationInfo shows in the tracking tab; the tracking query
        /// itself uses _expressCompanyId, not this text.
        /// </summary>
        private string _expressCompany = string.Empty;
        private string _sendGoodsTime = string.Empty;
        /// <summary>
        /// Cache of tracking results keyed by logistics number. Each inner dictionary holds a
        /// single entry: the status text shown in lblMessage, mapped to the delivery steps. A
        /// cached number therefore restores both the message and the rows without a new query.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<DeliveryDetails>>>
            expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();
        private Color defaultColorForFirst = Color.White;
        private Color defaultColorForSecond = Color.White;
        /// <summary>
        /// The grid's frozen columns are set up once the designer controls exist.
        /// </summary>
        public OrderListView()
        {
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        /// <summary>
        /// Set from outside; every search, load and save in this view goes through it, so it must
        /// be assigned before any handler runs.
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            get;
            set;
        }

        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            return false;
        }

        public void InitcmbShop(System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> shopListImg)
        {
        }

        public void InitcmbOrderState(IList<Renrafen.CommonUtil.Bean> orderStateList)
        {
        }

        public void InitcmbSorting()
        {
        }

        public void InitcmbPrintState(IList<Renrafen.CommonUtil.Bean> printStateList)
        {
        }

        public void InitcmbOrderTime(IList<Renrafen.CommonUtil.Bean> allOrderTimeList)
        {
        }

        /// <summary>
        /// Fills the remark-flag combo with six images whose values are "0" to "5". btnSave_Click
        /// stores the selected value as Orderremarkflag, and ClearOrderProductDetail resets the
        /// combo to "0", so those two depend on these values.
        /// </summary>
        public void InitcmbEvolateImage()
        {
            IList<Renrafen.CommonUtil.BeanWithImg> teavoList = new List<BeanWithImg>();
            Renrafen.CommonUtil.BeanWithImg bean1 = new Renrafen.CommonUtil.BeanWithImg();
            bean1.Img = jalrero.OrderSaleQuery.View.Properties.Resources.备注_0;
            bean1.Value = "0";
            teavoList.Add(bean1);
            Renrafen.CommonUtil.BeanWithImg bean2 = new Renrafen.CommonUtil.BeanWithImg();
            bean2.Img = jalrero.OrderSaleQuery.View.Properties.Resources.备注_1;
            bean2.Value = "1";
            teavoList.Add(bean2);
            Renrafen.CommonUtil.BeanWithImg bean3 = new Renrafen.CommonUtil.BeanWithImg();
            bean3.Img = jalrero.OrderSaleQuery.View.Properties.Resources.备注_2;
            bean3.Value = "2";
            teavoList.Add(bean3);
            Renrafen.CommonUtil.BeanWithImg bean4 = new Renrafen.CommonUtil.BeanWithImg();
            bean4.Img = jalrero.OrderSaleQuery.View.Properties.Resources.备注_3;
            bean4.Value = "3";
            teavoList.Add(bean4);
            Renrafen.CommonUtil.BeanWithImg bean5 = new Renrafen.CommonUtil.BeanWithImg();
            bean5.Img = jalrero.OrderSaleQuery.View.Properties.Resources.备注_4;
            bean5.Value = "4";
            teavoList.Add(bean5);
            Renrafen.CommonUtil.BeanWithImg bean6 = new Renrafen.CommonUtil.BeanWithImg();
            bean6.Img = jalrero.OrderSaleQuery.View.Properties.Resources.备注_5;
            bean6.Value = "5";
            teavoList.Add(bean6);
            // Binding an empty list first makes the combo rebind when the real list is assigned.
            this.cmbEvolateImage.DataSource = new List<BeanWithImg>();
            this.cmbEvolateImage.DataSource = teavoList;
            this.cmbEvolateImage.SelectedIndex = 0;
        }

        /// <summary>
        /// A null list leaves the combo as it is. An empty list is bound but no item is selected.
        /// </summary>
        public void InitcmbExpressCompany(IList<Renrafen.CommonUtil.Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                cmbExpressCompany.DataSource = new List<Renrafen.CommonUtil.Bean>();
                cmbExpressCompany.DataSource = expressCompanyList;
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Loads the first selected order into the detail pane and decides whether it can be
        /// edited.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            // Skips the reload while the grid is changing selection in code.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            // Reset first so that an empty selection leaves no stale order id for btnSave_Click.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                // The session has to match the row's platform before LoadOrderDetails runs,
                // because SearchData clears it.
                CommonData.Session = SessionHelper.GetSessionBySysId(_sysId);
                // Platform 2 gets the second pair of payment labels. Platform 1 and every other id
                // get the first pair.
                if (_sysId == 1)
                {
                    lblPaypal.Text = "支付宝账号";
                    lblPaypalTadeAccount.Text = "支付宝交易号";
                }
                else if (_sysId == 2)
                {
                    lblPaypal.Text = "财付通账号";
                    lblPaypalTadeAccount.Text = "财付通交易号";
                }
                else
                {
                    lblPaypal.Text = "支付宝账号";
                    lblPaypalTadeAccount.Text = "支付宝交易号";
                }
                OrderListPresenter.LoadOrderDetails(_sysId, _orderId);
                // Editing is allowed only for state 1 or 2 on a row whose isDelete is not 1. For
                // example, state 2 with isDelete 0 enables the controls, while state 2 with
                // isDelete 1, or state 3, disables them.
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1
                    || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                    {
                        DisableOrEnableDetailControls(true);
                    }
                    else
                    {
                        DisableOrEnableDetailControls(false);
                    }
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                // Tracking is fetched only while the tracking tab is open, which keeps a plain
                // selection from querying the carrier.
                if (TabControl.SelectedTabPage == tabExpressQuery)
                {
                    string logististNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(logististNo))
                    {
                        LoadPackageOpreationInfo(_sysId, logististNo, sendTime);
                    }
                    else
                    {
                        // An order without a logistics number empties the tracking fields and grid
                        // so no earlier parcel stays on screen.
                        ClearPackageOperationInfo();
                    }
                }
                // The save button is enabled even for a read-only order; only the detail controls
                // are disabled.
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Puts the tracking tab back in its empty state, with lblMessage showing its default
        /// caption.
        /// </summary>
        private void ClearPackageOperationInfo()
        {
            txtExpressCompanyName.Text = string.Empty;
            txtSendGoodsTime.Text = string.Empty;
            txtLogististNumber.Text = string.Empty;
            lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }

        /// <summary>
        /// Shows the tracking for one logistics number, from the cache if it is there or else
        /// through the presenter. The results are then written into dgvPackageFollowing.
        /// </summary>
        private void LoadPackageOpreationInfo(int sysId, string logististNo, string sendGoodsTime)
        {
            txtExpressCompanyName.Text = _expressCompany;
            txtSendGoodsTime.Text = sendGoodsTime;
            txtLogististNumber.Text = logististNo;
            System.Collections.Generic.IList<DeliveryDetails> listResult = null;
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<DeliveryDetails>> dicResult = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<DeliveryDetails>>();
            string state = "";
            if (!expressInfoDic.ContainsKey(logististNo))
            {
                // If no order matches the number, nothing is cached, listResult stays null,
                // lblMessage keeps its previous text, and the grid below ends up empty.
                System.Collections.Generic.IList<Bill_order> orderList = OrderListPresenter.GetOrderByLogisticNo(sysId, logististNo);
                if (orderList != null && orderList.Count > 0)
                {
                    // The query uses the first matching order's number and the carrier id in
                    // _expressCompanyId. The presenter reports success by setting state to "ok".
                    listResult = OrderListPresenter.GetPackageDeliveryInfo(orderList[0].Logisticsno, _expressCompanyId, ref state);
                    if (state != "ok")
                    {
                        lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                    }
                    else
                    {
                        lblMessage.Text = "物流信息";
                    }
                    // Failed lookups are cached as well, together with their failure message, so
                    // repeat selections of that number show the same message without querying
                    // again.
                    dicResult.Add(lblMessage.Text, listResult);
                    expressInfoDic.Add(logististNo, dicResult);
                }
            }
            else
            {
                // Each inner dictionary has one entry; the loop reads it and stops.
                dicResult = expressInfoDic[logististNo];
                foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.IList<DeliveryDetails>> item in dicResult)
                {
                    listResult = item.Value;
                    lblMessage.Text = item.Key;
                    break;
                }
            }
            int rowIndex = 0;
            // Cleared before filling so that rows from the previous parcel do not stay. Each step
            // fills one row: its time and its description.
            dgvPackageFollowing.Rows.Clear();
            for (int i = 0; listResult != null && i < listResult.Count; i++)
            {
                rowIndex = dgvPackageFollowing.Rows.Add();
                DataGridViewRow dr = dgvPackageFollowing.Rows[rowIndex];
                dr.Cells["colOperation"].Value = listResult[i].ftime;
                dr.Cells["colOperationAddress"].Value = listResult[i].context;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// Runs a search on every key pressed in the box.
        /// </summary>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            SearchData();
        }

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SettingLocationCity(_sysId);
        }

        /// <summary>
        /// Saves the detail-pane edits to the one selected order, then copies them into its grid
        /// row.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection, and more than one selected row is refused with
            // a message.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            else if (dgvOrderList.SelectedRows.Count > 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;
            }
            // The row's Tag holds the Bill_order loaded with the grid. The form values are written
            // onto that same object, which is then passed to the presenter.
            Bill_order selectOrder = dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;
            selectOrder.Id = _orderId;
            selectOrder.Orderremark = txtSellerRemark.Text.Trim();
            selectOrder.Orderremarkflag = DataConvert.ToInt(cmbEvolateImage.SelectedValue);
            selectOrder.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            // The company name is taken from the selected item only when a value is selected;
            // otherwise the order keeps its existing name.
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                selectOrder.Logisticscompany = (cmbExpressCompany.SelectedItem as Renrafen.CommonUtil.Bean).Name;
            }
            selectOrder.Logisticsno = txtlogisticsNo.Text.Trim();
            selectOrder.Receivername = txtReceiver.Text.Trim();
            selectOrder.Receivermobile = txtCellPhone.Text.Trim();
            selectOrder.Receiverdistrict = txtCity.Text.Trim();
            // The district id is kept in txtCity.Tag, not in its text. ClearOrderProductDetail
            // sets it to an empty string.
            selectOrder.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            selectOrder.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            selectOrder.Receiverphone = txtPhone.Text.Trim();
            selectOrder.Receiverzip = txtZipCode.Text.Trim();
            selectOrder.Sellercompany = txtCompany.Text.Trim();
            selectOrder.Invoicename = txtInvoiceHead.Text.Trim();
            selectOrder.Buyerselectedinvoicecategory = txtInvoiceType.Text.Trim();
            selectOrder.Buyercustom1 = txtCustomer_1.Text.Trim();
            selectOrder.Buyercustom2 = txtCustomer_2.Text.Trim();
            selectOrder.Buyercustom3 = txtCustomer_3.Text.Trim();
            if (OrderListPresenter.SaveOrderDetail(_sysId, selectOrder))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                //修改列表中数据
                UpdateListInfo(selectOrder);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Copies a saved order back into the current grid row so the list agrees with the saved
        /// data without another search.
        /// </summary>
        private void UpdateListInfo(Bill_order order)
        {
            // The remark cell shows the flag as an image and the remark text as its tooltip.
            dgvOrderList.CurrentRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
            dgvOrderList.CurrentRow.Cells["colremark"].ToolTipText = order.Orderremark;

            if (_allColumns.Contains("receiverPhone"))
            {
                dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = order.Receiverphone;
            }

            if (_allColumns.Contains("receiverMobile"))
            {
                dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = order.Receivermobile;
            }

            if (_allColumns.Contains("receiverZip"))
            {
                dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
            }

            if (_allColumns.Contains("logisticsNo"))
            {
                dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
            }

            if (_allColumns.Contains("logisticsCompany"))
            {
                dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
            }

            if (_allColumns.Contains("receiverStreetAddress"))
            {
                dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
            }

            if (_allColumns.Contains("receiverDistrict"))
            {
                dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }

            if (_allColumns.Contains("orderRemark"))
            {
                dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
            }

            if (_allColumns.Contains("receiverName"))
            {
                dgvOrderList.CurrentRow.Cells["receiverName"].Value = order.Receivername;
            }

            if (_allColumns.Contains("invoiceName"))
            {
                dgvOrderList.CurrentRow.Cells["invoiceName"].Value = order.Invoicename;
            }
            // Replaces the row's Tag so that the next save starts from the values just saved.
            dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag = order;
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Chooses the payment labels from the express combo's selected text, then searches
            // again.
            if (cmbExpressCompany.SelectedText == "")
            {
                lblPaypal.Text = "支付宝账号";
                lblPaypalTadeAccount.Text = "支付宝交易号";
            }
            else
            {
                lblPaypal.Text = "财付通账号";
                lblPaypalTadeAccount.Text = "财付通交易号";
            }
            SearchData();
        }

        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        public void SearchData()
        {
            // Cleared because the results can span platforms. dgvOrderList_SelectionChanged sets
            // it again for the row chosen.
            CommonData.Session = null;
            string buyerNick = txtNick.Text;
            string receiverName = txtBuyerName.Text;
            string orderCode = txtCode.Text;
            string logictNo = txtLogicNo.Text;
            string phone = txtTelPhone.Text;
            // The detail pane is cleared before the empty-criteria check, so a search with every
            // box empty still clears it but does not query.
            ClearOrderProductDetail();
            if (string.IsNullOrEmpty(buyerNick) && string.IsNullOrEmpty(receiverName) && string.IsNullOrEmpty(orderCode) && string.IsNullOrEmpty(logictNo) && string.IsNullOrEmpty(phone))
            {
                return;
            }
            // The first argument is passed as null. The presenter fills the grid from the given
            // criteria.
            OrderListPresenter.SearchColumnsAndData(null, buyerNick, receiverName, orderCode, logictNo, phone);
        }

        /// <summary>
        /// 清除当前控件所有订单信息
        /// </summary>
        private void ClearOrderProductDetail()
        {
            dgvOrderProduct.Rows.Clear();
            DisableOrEnableDetailControls(false);
            btnSave.Enabled = false;
            txtBuyerMessage.Text = string.Empty;
            txtBuyerNick.Text = string.Empty;
            txtOrderCode.Text = string.Empty;
            txtOrderTime.Text = string.Empty;
            txtSellerRemark.Text = string.Empty;
            // Resets the remark flag to the first image, whose value is "0".
            cmbEvolateImage.SelectedValue = "0";
            txtPayType.Text = string.Empty;
            txtPaypal.Text = string.Empty;
            txtPaypalAccount.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtTotalPrice.Text = string.Empty;
            txtPostFee.Text = string.Empty;
            txtPayTotalPrice.Text = string.Empty;
            // Resets the express combo to the value "-1", not to its first item.
            cmbExpressCompany.SelectedValue = "-1";
            txtlogisticsNo.Text = string.Empty;
            txtReceiver.Text = string.Empty;
            txtCellPhone.Text = string.Empty;
            txtCity.Text = string.Empty;
            // Clears the district id that btnSave_Click reads from this Tag.
            txtCity.Tag = string.Empty;
            txtStreetAddress.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtZipCode.Text = string.Empty;
            txtCompany.Text = string.Empty;
            txtInvoiceHead.Text = string.Empty;
            txtInvoiceType.Text = string.Empty;
            txtCustomer_1.Text = string.Empty;
            txtCustomer_2.Text = string.Empty;
            txtCustomer_3.Text = string.Empty;
        }

        /// <summary>
        /// Saves a product's short name or sell property as soon as its cell edit ends. Header
        /// cells, with a negative row or column, are ignored.
        /// </summary>
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dvg = sender as DataGridView;
            if (dvg.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // Entering a value for an abandoned order (isDelete 1) is refused and the cell is
                // emptied. An empty value passes this check and is saved.
                if (dgvOrderList.SelectedRows.Count > 0
                    && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                    && !string.IsNullOrEmpty(DataConvert.ToString(dvg[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dvg[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                // The edited value is committed to the cell first, so the entity below reads the
                // final text.
                dvg[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dvg[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The short name is saved with the product's online key, name, code and shop, as
                // read from the same row.
                Bill_itemShortName itemShortName = new Bill_itemShortName();
                itemShortName.Itemshortname = DataConvert.ToString(dvg[e.ColumnIndex, e.RowIndex].Value);
                itemShortName.Onlinekey = DataConvert.ToString(dvg["colOnlineKey", e.RowIndex].Value);
                itemShortName.Itemname = DataConvert.ToString(dvg["colProductName", e.RowIndex].Value);
                itemShortName.Code = DataConvert.ToString(dvg["colProductCode", e.RowIndex].Value);
                itemShortName.Shopid = DataConvert.ToInt(dvg["colShopId", e.RowIndex].Value);
                OrderListPresenter.SaveProductShortName(_sysId, itemShortName);
            }

            // The sell property is saved against the order-product row id in colId.
            if (dvg.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (dgvOrderList.SelectedRows.Count > 0
                    && DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1
                    && !string.IsNullOrEmpty(DataConvert.ToString(dvg[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dvg[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }
                dvg[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dvg[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_orderProduct orderProduct = new Bill_orderProduct();
                orderProduct.Id = DataConvert.ToInt(dvg["colId", e.RowIndex].Value);
                orderProduct.Productsellproperty = DataConvert.ToString(dvg[e.ColumnIndex, e.RowIndex].Value);
                OrderListPresenter.SaveProductDetail(_sysId, orderProduct);
            }
        }

        /// <summary>
        /// A right click attaches the order context menu to the grid.
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip=contextMenuOrder;
            }
        }

        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }

        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ReverseSelect();
        }

        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }

        /// <summary>
        /// Adds to the selection every row with the same buyer nick as the current row. Rows
        /// already selected stay selected.
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string nickName = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow dv in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(dv.Cells["colbuyerNick"].Value) == nickName)
                    {
                        dv.Selected = true;
                    }
                }
            }
        }

        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// The four print-state handlers pass which state to set and whether it applies to the
        /// logistics slip (true) or the delivery slip (false). The grid column is updated only if
        /// the save succeeded.
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }


		#region "打印快递单"
        public void RefreshPrintState(System.Collections.Generic.IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {

        }
		#endregion

        /// <summary>
        /// Outcome of the last UpdateLogistiscNoOrDeliveryState call; the menu handlers read it
        /// straight after calling that method.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        /// Saves a print state for the selected orders after three checks, in order: no abandoned
        /// orders, a single platform, and a non-null order map.
        /// </summary>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // Reset first so that every early return leaves it false and the caller does not
            // update the grid.
            _printStateSaved = false;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Dictionary<int, List<int>> shopAndOrderMap = GetSelectCodeAndSysId();
            if (shopAndOrderMap == null)
            {
                return;
            }
            // The map passed to the presenter comes from GetSelectCodeAndSysId; its result becomes
            // _printStateSaved.
            _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(shopAndOrderMap, isPrinted, isLogistisc);
            if (_printStateSaved)
            {
                XtraMessageBox.Show("设置订单打印状态成功！");
            }
            else
            {
                XtraMessageBox.Show("设置订单打印状态失败！");
            }
        }

        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// Groups the selected order ids by platform and opens the export view with the groups.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            IList<int> orderIdList = new List<int>();
            IList<int> sysList = new List<int>();
            Dictionary<int, IList<int>> orderMap = new Dictionary<int, IList<int>>();
            int sysId=0;
            // The first pass collects each platform id once. The second pass gathers each
            // platform's order ids. For example, rows (platform 1, id 10), (2, 20) and (1, 11)
            // give {1: [10, 11], 2: [20]}.
            foreach (DataGridViewRow dvr in dgvOrderList.SelectedRows)
            {
                sysId = DataConvert.ToInt(dvr.Cells["colSysId"].Value);
                if (!sysList.Contains(sysId))
                {
                    sysList.Add(sysId);
                }
            }
            foreach (int item in sysList)
            {
                orderIdList = new List<int>();
                foreach (DataGridViewRow dvr in dgvOrderList.SelectedRows)
                {
                    sysId = DataConvert.ToInt(dvr.Cells["colSysId"].Value);
                    if (sysId == item)
                    {
                        orderIdList.Add(DataConvert.ToInt(dvr.Cells["colOrderId"].Value));
                    }
                }
                orderMap.Add(item, orderIdList);
            }
            OrderListPresenter.ShowExportView(orderMap);
        }

        /// <summary>
        /// Copies the selected order codes to the clipboard, joined by ";". Rows with an empty code
        /// are skipped.
        /// </summary>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            string orderCode = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow drv in dgvOrderList.SelectedRows)
                {
                    if(!string.IsNullOrEmpty(DataConvert.ToString(drv.Cells["orderCode"].Value)))
                    orderCode += drv.Cells["orderCode"].Value + ";";
                }
            }
            // The trailing separator is trimmed. When no code was found, the clipboard is left
            // unchanged.
            if (!string.IsNullOrEmpty(orderCode.TrimEnd(';')))
            {
                Clipboard.SetText(orderCode.TrimEnd(';'));
            }
        }
    }
}
