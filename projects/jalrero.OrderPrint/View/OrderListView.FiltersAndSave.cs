/*
 * Runs the order list's filter combos, row selection, parcel tracking display and the save of a
 * single edited order. Filter changes, the search button and the Enter key all lead to SearchData.
 * SearchData builds an OrderListSearchConditionEntity from the controls, clears the grid, and asks
 * OrderListPresenter for page counts and one page of rows. Selecting a row stores its ids in
 * _orderId and _sysId, loads details through the presenter, and decides whether the detail
 * controls can be edited. btnSave_Click copies the detail controls onto the Bill_order held in the
 * selected row's Tag, may push receiver changes to the platform first, saves, and then refreshes
 * that grid row through UpdateListInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using jalrero.DbEntity;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.Tool;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using DevExpress.XtraBars;
namespace jalrero.OrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// Fills the remark-flag combo with six options. Each option pairs a resource image with a
        /// Value string, and they are added in ascending order from "0" to "5". btnSave_Click later
        /// converts the combo's selected value to an int for Orderremarkflag.
        /// </summary>
        public void InitcmbEvolateImage()
        {
            
            IList<BeanWithImg> optionsList = new List<BeanWithImg>();
            BeanWithImg imgsNil = new BeanWithImg();
            imgsNil.Img = jalrero.OrderPrint.View.Properties.Resources.备注_0;
            imgsNil.Value = "0";
            optionsList.Add(imgsNil);
            BeanWithImg imgsredGreen = new BeanWithImg();
            imgsredGreen.Img = jalrero.OrderPrint.View.Properties.Resources.备注_1;
            imgsredGreen.Value = "1";
            optionsList.Add(imgsredGreen);
            BeanWithImg imgsredyellow = new BeanWithImg();
            imgsredyellow.Img = jalrero.OrderPrint.View.Properties.Resources.备注_2;
            imgsredyellow.Value = "2";
            optionsList.Add(imgsredyellow);
            BeanWithImg imgsred = new BeanWithImg();
            imgsred.Img = jalrero.OrderPrint.View.Properties.Resources.备注_3;
            imgsred.Value = "3";
            optionsList.Add(imgsred);
            BeanWithImg imgsyellow = new BeanWithImg();
            imgsyellow.Img = jalrero.OrderPrint.View.Properties.Resources.备注_4;
            imgsyellow.Value = "4";
            optionsList.Add(imgsyellow);
            BeanWithImg imgsGreen = new BeanWithImg();
            imgsGreen.Img = jalrero.OrderPrint.View.Properties.Resources.备注_5;
            imgsGreen.Value = "5";
            optionsList.Add(imgsGreen); cmbEvolateImage.DataSource = new List<BeanWithImg>();
            // Index 0 is selected right after binding, so the combo always starts on the "0"
            // option.
            cmbEvolateImage.DataSource = optionsList;
            cmbEvolateImage.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化快递公司下拉菜单
        /// </summary>
        /// <param name="expressCompanyList"></param>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            // A null list leaves the combo with its old binding. An empty list is bound, but
            // nothing is selected, because index 0 would be out of range.
            if (expressCompanyList != null)
            {

                // Rebinding through an empty list forces the combo to reload.
                cmbExpressCompany.DataSource = new List<Bean>();
                cmbExpressCompany.DataSource = expressCompanyList;
                // btnSave_Click converts the resulting SelectedValue into Logisticscompanyid. It
                // also uses that value to decide whether to copy the selected Bean's Name.
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }

        }
        /// <summary>
        /// Inserts a blank row with id 0 at the top of the caller's DataTable, so the table is
        /// changed in place and calling twice on the same table adds two blank rows. The same table
        /// is also stored in _logisticList.
        /// </summary>
        public void InitcmbRecoDeliveryCps(DataTable expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                DataRow dr = expressCompanyList.NewRow();
                dr["shipCompanyName"] = "";
                dr["Shipcompanyid"] = 0;
                expressCompanyList.Rows.InsertAt(dr, 0);
                _logisticList = expressCompanyList;
                cmbRecoDeliveryCps.DataSource = expressCompanyList;
                cmbRecoDeliveryCps.DisplayMember = "shipCompanyName";
                cmbRecoDeliveryCps.ValueMember = "Shipcompanyid";
                // Index 0 is the inserted blank row, so the combo starts with no company chosen.
                // Its value 0 is what btnSave_Click passes to LogisticsCompanyGetter if nothing
                // else is picked.
                cmbRecoDeliveryCps.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 筛选条件改变后重新读取订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void cmbDistrictScreening_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bean bean = cmbDistrictScreening.SelectedItem as Bean;
            if (bean != null)
            {
                // The item value "-2" opens the district screening editor instead of searching.
                // Any other value reruns the search, including "-1", which SearchData reads as no
                // district filter.
                if (bean.Value != "-2")
                    SearchData();
                else
                {
                    OrderListPresenter.ShowDistrictScreeningView();
                }
            }

        }

        /// <summary>
        /// Updates the selection counter and keeps it aligned to the grid's right edge. Unless the
        /// grid flags the change as one to ignore, it then loads the first selected row into the
        /// detail panel.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            int count = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + count.ToString() + " 条订单";
            int x = dgvOrderList.Location.X + dgvOrderList.Width;
            // Subtracts the label width from the grid's right edge. For example, a grid at X 10
            // with width 800 and a label 120 wide places the label at X 690.
            lblSelectCount.Location = new Point(x - lblSelectCount.Width, lblSelectCount.Location.Y);



            // The counter updates on every change, but the detail reload below is skipped while
            // the grid's NotCauseSelectionChanged flag is set.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            // Reset first so that an empty selection leaves _orderId at 0; _sysId keeps its
            // previous value in that case.
            _orderId = 0;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                // A _sysId of 2 switches the payment labels to the second account type. A value of
                // 1, or any other value, uses the first.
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
                // Details are loaded before the editability check, so the controls are filled
                // first and only then enabled or disabled.
                OrderListPresenter.LoadOrderDetails(_orderId);

                #region 根据订单状态显示或隐藏编辑区域
                // Editing is allowed only when colSate is 1 or 2 and isDelete is not 1. For
                // example, state 2 with isDelete 0 enables the controls, while state 2 with
                // isDelete 1, or state 3, disables them.
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1 || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2)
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
                #endregion

                // Tracking data is fetched only while the express query tab is showing. On other
                // tabs the tracking panel keeps whatever it showed before.
                if (TabControl.SelectedTabPage == tabExpressQuery)
                {
                    string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    // The send time is formatted only for display; the tracking lookup itself is
                    // keyed on the logistics number alone.
                    string sendGoodsTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(logisticsNo))
                    {
                        LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
                    }
                    else
                    {
                        ClearPackageOperationInfo();
                    }
                }

                // Save and redownload become enabled whenever a row is loaded, even when the
                // detail controls were just disabled.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;

            }
        }

        /// <summary>
        /// Empties the tracking text boxes and grid and restores the default status text. It is
        /// used when the selected order has no logistics number.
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
        /// Shows tracking rows for a logistics number. Each lookup is cached in expressInfoDic, so
        /// selecting the same order again does not call the presenter again.
        /// </summary>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {
            // The company name comes from the _expressCompany field, not from the selected grid
            // row.
            txtExpressCompanyName.Text = _expressCompany;
            txtSendGoodsTime.Text = sendGoodsTime;
            txtLogististNumber.Text = logististNo;
            IList<jalrero.OrderPrint.DbEntity.DeliveryDetails> deliveryList = null;
            // Each cache entry is a dictionary with one pair: the status label text as key and the
            // tracking list as value. This lets a cache hit restore both the message and the rows.
            Dictionary<string, IList<jalrero.OrderPrint.DbEntity.DeliveryDetails>> deliveryDic = new Dictionary<string, IList<DeliveryDetails>>();
            string message = "";

            if (!expressInfoDic.ContainsKey(logististNo))
            {
                // On a cache miss, the order is looked up by logistics number and only the first
                // match is queried. If nothing matches, nothing is cached and the grid ends up
                // empty.
                IList<Bill_order> orderInfo = OrderListPresenter.GetOrderByLogisticNo(logististNo);
                if (orderInfo != null && orderInfo.Count > 0)
                {
                    deliveryList = OrderListPresenter.GetPackageDeliveryInfo(orderInfo[0], ref message);
                    // Any message other than "ok" counts as a failed query. The failure text and
                    // whatever list came back are still cached, so the same number is not queried
                    // again while the cache holds it.
                    if (message != "ok")
                    {
                        lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                    }
                    else
                        lblMessage.Text = "物流信息";
                    deliveryDic.Add(lblMessage.Text, deliveryList);
                    expressInfoDic.Add(logististNo, deliveryDic);
                }
            }
            else
            {
                // On a hit, the loop reads only the first pair, which is the single pair added on
                // the miss path.
                deliveryDic = expressInfoDic[logististNo];
                foreach (var KeyValue in deliveryDic)
                {
                    deliveryList = KeyValue.Value;
                    lblMessage.Text = KeyValue.Key;
                    break;
                }
            }
            int index = 0;
            // The grid is cleared before the null check, so a missing list leaves the tracking
            // grid empty.
            dgvPackageFollowing.Rows.Clear();
            if (deliveryList == null)
            {
                return;
            }
            for (int i = 0; i < deliveryList.Count; i++)
            {
                DataGridViewRow row;
                // Each DeliveryDetails becomes one grid row, in list order, with ftime in the
                // operation column and context in the address column.
                index = this.dgvPackageFollowing.Rows.Add();
                row = dgvPackageFollowing.Rows[index];
                row.Cells["colOperation"].Value = deliveryList[i].ftime;
                row.Cells["colOperationAddress"].Value = deliveryList[i].context;
            }
        }
        /// <summary>
        /// 点击查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// //绑定查询文本框回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other keys are ignored here.
            if (e.KeyCode == Keys.Return)
            {
                SearchData();
            }
        }

        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // After the advanced search dialog closes, the product detail panel is cleared if no
            // order row remains selected.
            OrderListPresenter.ShowHighSearchView();
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Passes _sysId as it was last set by dgvOrderList_SelectionChanged.
            OrderListPresenter.SettingLocationCity(_sysId);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no selection nothing happens, and a multiple selection is refused with a
            // message. The rest of the method therefore always works on exactly one row.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            if (dgvOrderList.SelectedRows.Count > 1)
            {
                XtraMessageBox.Show("请选择单条订单，多条订单无法保存");
                return;
            }
            // The Tag holds the loaded Bill_order, and its fields are changed in place below. That
            // object is already modified before SaveOrderDetail runs, whether or not the save
            // succeeds.
            Bill_order order = dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;


            order.Id = _orderId;

            // If the stored remark contains the marker, everything from the marker to the end is
            // kept and appended after the new seller text. For example, "old [满就送]gift" edited to
            // "call first" becomes "call first [满就送]gift". Without the marker, the remark becomes
            // just the trimmed text.
            if (order.Orderremark.IndexOf("[满就送]") >= 0)
            {
                order.Orderremark = txtSellerRemark.Text.Trim() + " " + order.Orderremark.Substring(order.Orderremark.IndexOf("[满就送]"), order.Orderremark.Length - order.Orderremark.IndexOf("[满就送]"));
            }
            else
                order.Orderremark = txtSellerRemark.Text.Trim();

            // The company name is copied only when the express combo has a non-empty value, so a
            // blank value keeps the order's previous Logisticscompany.
            order.Orderremarkflag = DataConvert.ToInt(cmbEvolateImage.SelectedValue);
            order.Logisticscompanyid = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            if (!string.IsNullOrEmpty(DataConvert.ToString(cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Logisticsno = txtlogisticsNo.Text.Trim();

            // The receiver fields are captured before the text boxes overwrite the order, so
            // UpdateReceiverMsg can compare the old values against the new ones.
            string originalReceiverName = order.Receivername;
            string originalMobile = order.Receivermobile;
            string originalPhone = order.Receiverphone;
            int originalCityId = order.Receiverdistrictid;
            string originalAddress = order.Receiverstreetaddress;
            //以下标记只是为了暂时记录本地值以便比较，只在这里起作用
            if (!string.IsNullOrEmpty(DataConvert.ToString(txtReceiver.Tag)))
            {
                // A non-empty Tag on each text box replaces the order's value as the original used
                // for comparison. The district id original always comes from the order.
                originalReceiverName = DataConvert.ToString(txtReceiver.Tag);

            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(txtCellPhone.Tag)))
            {
                originalMobile = DataConvert.ToString(txtCellPhone.Tag);

            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(txtPhone.Tag)))
            {
                originalPhone = DataConvert.ToString(txtPhone.Tag);

            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(txtStreetAddress.Tag)))
            {
                originalAddress = DataConvert.ToString(txtStreetAddress.Tag);

            }
            // Text containing an asterisk is treated as masked and is not written back, so the
            // order keeps its existing name, mobile, address or phone. District, zip, company and
            // invoice fields are always copied.
            if (!txtReceiver.Text.Contains("*"))
                order.Receivername = txtReceiver.Text.Trim();
            if (!txtCellPhone.Text.Contains("*"))
                order.Receivermobile = txtCellPhone.Text.Trim();
            order.Receiverdistrict = txtCity.Text.Trim();
            // The district id comes from txtCity.Tag rather than from the text that is shown.
            order.Receiverdistrictid = DataConvert.ToInt(txtCity.Tag);
            if (!txtStreetAddress.Text.Trim().Contains("*"))
                order.Receiverstreetaddress = txtStreetAddress.Text.Trim();
            if (!txtPhone.Text.Contains("*"))
                order.Receiverphone = txtPhone.Text.Trim();
            order.Receiverzip = txtZipCode.Text.Trim();
            order.Sellercompany = txtCompany.Text.Trim();
            order.Invoicename = txtInvoiceHead.Text.Trim();
            order.Buyerselectedinvoicecategory = txtInvoiceType.Text.Trim();
            order.Invoiceinformation = txtRegisterNo.Text.Trim();
            order.Buyercustom2 = txtCustomerSecond.Text.Trim();
            order.Buyercustom3 = txtCustomerThird.Text.Trim();

            
            // The delivery-company check runs only for orders whose asdpBizType contains
            // "logistics_upgrade".
            if (order.asdpBizType.Contains("logistics_upgrade"))
            {
                string message = "【物流升级】该笔订单为天猫时效订单，如果修改平台建议仓配，可能导致时效无法达成，请商家谨慎修改！";
                // The chosen id is mapped to a code, and a code of "s" in any case is cleared to
                // empty before the name lookup.
                string delivery_cps = LogisticsCompanyGetter.GetLogisticsCompany(Convert.ToInt32(cmbRecoDeliveryCps.SelectedValue));
                if (delivery_cps.ToLower() == "s")
                {
                    delivery_cps = "";
                }
                // When no name is found for the code, the combo text is used instead, with "系统",
                // "-" and "电子面单" removed.
                string delivery_name = !string.IsNullOrEmpty(LogisticsCompanyGetter.GetLogisticsCompanyName(delivery_cps)) ? LogisticsCompanyGetter.GetLogisticsCompanyName(delivery_cps) : cmbRecoDeliveryCps.Text.Replace("系统", "").Replace("-", "").Replace("电子面单", "");

                // The Tag holds the delivery name currently on record. Nothing changes unless the
                // Tag is non-null and differs from the newly chosen name.
                if (cmbRecoDeliveryCps.Tag != null && DataConvert.ToString(cmbRecoDeliveryCps.Tag) != delivery_name)
                {
                    string lpType = string.Empty;
                    // AsdpAds codes 201 and 202 each add a label ending in '&', and the '&' at
                    // either end is trimmed. With both codes the result is "送货上门&顺丰配送".
                    if (order.AsdpAds.Contains("201"))
                        lpType = "送货上门&";
                    if (order.AsdpAds.Contains("202"))
                        lpType += "顺丰配送&";
                    lpType = lpType.Trim('&');
                    message += "\r\n【" + lpType + "】该笔订单为承诺" + lpType + "订单，如果修改平台建议仓配，可能导致商家判责赔付，请商家谨慎修改！";
                    message += "\r\n\r\n 是否继续修改?  ";
                    // The confirmation appears only when the recorded name is a real value. If it
                    // is empty or carries either error marker, the new name is applied without
                    // asking. Answering No keeps the old Delivery_cps, but the save still
                    // continues.
                    if (!string.IsNullOrEmpty(DataConvert.ToString(cmbRecoDeliveryCps.Tag))
                        && !DataConvert.ToString(cmbRecoDeliveryCps.Tag).Contains("未下发配送编码") && !DataConvert.ToString(cmbRecoDeliveryCps.Tag).Contains("物流编码匹配异常"))
                    {
                        if (XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            order.Delivery_cps = delivery_name;
                        }
                    }
                    else
                    {
                        order.Delivery_cps = delivery_name;
                    }
                }

            }
            string responseResult = string.Empty;
            //开发需要增加修改地址之前先将订单从平台获取做判断
            if (!string.IsNullOrEmpty(order.OAID))
            {
                // Orders with an OAID go through UpdateReceiverMsg first, which gets the order by
                // ref along with the captured originals. Any response text is shown, and a false
                // result stops the method before SaveOrderDetail.
                bool isSuccess = OrderListPresenter.UpdateReceiverMsg(ref order,
                    originalReceiverName, originalMobile, originalPhone,
                    originalCityId, originalAddress, ref responseResult);
                if (!string.IsNullOrEmpty(responseResult))
                {
                    XtraMessageBox.Show(responseResult, "提示");
                }
                if (!isSuccess)
                {
                    return;
                }
            }
            // On success the grid row is refreshed from the order. On failure only a warning is
            // shown, and the row's cells keep their old values.
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                UpdateListInfo(order);
            }
            else
            {
                XtraMessageBox.Show("保存出错！", "提示信息", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

        }
        /// <summary>
        /// Writes the saved order back into the current row. Each optional column is touched only
        /// when _allColumns lists it, so columns absent from the grid are never indexed by name.
        /// </summary>
        private void UpdateListInfo(jalrero.OrderPrint.DbEntity.Bill_order order)
        {

            // The remark image is chosen from the flag by GetRemarkImageByState, and the full
            // remark text becomes the cell's tooltip.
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
            if (_allColumns.Contains("Buyercustom1"))
            {
                // Buyercustom1 values "-1", "0" and "1" map to three status texts; any other value
                // shows as empty.
                dgvOrderList.CurrentRow.Cells["Buyercustom1"].Value = order.Buyercustom1 == "-1" ? "审核不通过" : (order.Buyercustom1 == "0" ? "未审核" : (order.Buyercustom1 == "1" ? "审核通过" : ""));
            }
            if (_allColumns.Contains("delivery_cps"))
            {
                dgvOrderList.CurrentRow.Cells["delivery_cps"].Value = order.Delivery_cps;
                // When the delivery value carries neither error marker, the cell background is
                // reset to the first cell's color, which clears any highlight. Otherwise the
                // current color stays.
                if (!order.Delivery_cps.Contains("物流编码匹配异常") && !order.Delivery_cps.Contains("未下发配送编码"))
                {
                    dgvOrderList.CurrentRow.Cells["delivery_cps"].Style.BackColor = dgvOrderList.CurrentRow.Cells[0].Style.BackColor;
                }
            }
            // Storing the order in the Tag means the next save starts from these updated values.
            dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag = order;
        }

        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            int shopId = 0;
            string orderCode = txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            // Nothing is downloaded when the order code box is empty after trimming; the shop id
            // comes from the current row.
            if (orderCode.Length > 0)
                OrderListPresenter.DownloadOrder(orderCode, shopId, true);
        }

        /// <summary>
        /// 选择店铺改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The payment labels depend on whether cmbExpressCompany has selected text. Empty
            // gives the first account labels and anything else the second. The search then reruns.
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

        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            //订单状态是全部的时候  按钮灰掉
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                tsdBatchEdit.Enabled = false;
                tsdPrintLogistics.Enabled = false;
                tsdPrintDelivery.Enabled = false;
                tsdPrintShare.Enabled = false;
                tsbBatchSendGoods.Enabled = false;
                tsbBatchEovalute.Enabled = false;
            }
            else
            {
                tsdBatchEdit.Enabled = true;
                tsdPrintLogistics.Enabled = true;
                tsdPrintDelivery.Enabled = true;
                tsdPrintShare.Enabled = true;
                tsbBatchSendGoods.Enabled = true;
                tsbBatchEovalute.Enabled = true;
            }
            SearchData();
        }

        private void cmbship_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The company reassignment runs only while this user config flag is missing, empty or
            // "false". After one pass the flag is set to "true", and later changes only search.
            string updateShipSortingData = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "false");
            if (string.IsNullOrEmpty(updateShipSortingData) || updateShipSortingData == "false")
            {
                //先更新数据顺序
                DataTable dt = OrderListPresenter.GetDistrictIdAndCompanyId();
                DataTable dtOrderInfo = OrderListPresenter.GetOrderInfo();
                if (dt != null && dt.Rows.Count > 0 && dtOrderInfo != null && dtOrderInfo.Rows.Count > 0)
                {
                    // For each order, the first district row whose tid equals the order's
                    // receiverDistrictID decides the company. The order is updated only if that
                    // row's shipcompanyid differs from its buyerIMType, and the inner loop stops
                    // at the first match either way.
                    foreach (DataRow drOrder in dtOrderInfo.Rows)
                    {
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow drDistrict in dt.Rows)
                            {
                                if (DataConvert.ToInt(drOrder["receiverDistrictID"].ToString()) == DataConvert.ToInt(drDistrict["tid"].ToString()))
                                {
                                    if (DataConvert.ToInt(drOrder["buyerIMType"].ToString()) != DataConvert.ToInt(drDistrict["shipcompanyid"].ToString()))
                                    {
                                        OrderListPresenter.UpdateOrderCompanyId(DataConvert.ToInt(drDistrict["shipcompanyid"].ToString()),
                                            drOrder["ordercode"].ToString());
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                // The flag is set even when either table was empty and nothing was updated, so the
                // pass is not attempted again.
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "shipSortingData", "updateShipSortingData", "true");

            }
            SearchData();

        }

        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// 时间范围选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }



        private bool IsHandset(string str_handset)
        {
            // Matches text that starts with one or more '1', then one or more of '3', ',' or '5',
            // then nine digits. There is no end anchor, so "13812345678" matches and so does
            // anything longer that begins that way.
            return System.Text.RegularExpressions.Regex.IsMatch(str_handset, @"^[1]+[3,5]+\d{9}");
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        public void SearchData()
        {
            // Builds the condition from every filter control. It then either recomputes the page
            // totals for a new search or keeps them for a page turn, and asks the presenter for
            // one page.
            OrderListSearchConditionEntity orderSearchCondition = new OrderListSearchConditionEntity();
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            // The placeholder hint is removed from the box so it never becomes a search keyword.
            if (txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
                txtSearchCondition.Text = string.Empty;

            orderSearchCondition.shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            orderSearchCondition.orderState = DataConvert.ToInt(cmbOrderState.SelectedValue);
            orderSearchCondition.printState = DataConvert.ToInt(cmbPrintState.SelectedValue);
            orderSearchCondition.sortingStyle = cmbSorting.SelectedIndex;
            // Full-width commas are turned into ASCII commas, so several order or waybill numbers
            // can be separated with either kind.
            orderSearchCondition.keyWord = txtSearchCondition.Text.Trim() == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割" ? string.Empty : txtSearchCondition.Text.Trim().Replace("，", ",");
            int orderTime = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            orderSearchCondition.orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue);
            orderSearchCondition.combinationSort = DataConvert.ToString(cmbSearchCondition.SelectedValue);
            orderSearchCondition.unite = DataConvert.ToInt(cmbUnite.SelectedValue);
            // A ship combo value of -2 means no company filter and is sent as 0.
            orderSearchCondition.shipCompanyId = DataConvert.ToInt(cmbship.SelectedValue) == -2 ? 0 : DataConvert.ToInt(cmbship.SelectedValue);
            orderSearchCondition.message = "";
            


            Dictionary<bool, string> dicProvinceName = new Dictionary<bool, string>();
            // A pending province filter in _dicProvinceId is used once and then replaced with an
            // empty dictionary, so the next search falls back to the district combo.
            if (_dicProvinceId != null && _dicProvinceId.Count > 0)
            {
                dicProvinceName = _dicProvinceId;
                _dicProvinceId = new Dictionary<bool, string>();
            }
            else
            {
                Bean bean = cmbDistrictScreening.SelectedItem as Bean;
                if (bean != null)
                {
                    // "-1" means no district filter. Other values must split on ';' into exactly
                    // two parts, the second being the screening id; any other shape adds no
                    // filter. For example, "a;12" loads screening 12, and its IsContain decides
                    // whether FilterValue is stored under true or false.
                    if (bean.Value != "-1")
                    {
                        string[] value = bean.Value.Split(new char[] { ';' });
                        if (value.Length == 2)
                        {
                            jalrero.OrderPrint.DbEntity.Bill_districtScreening distriScreen = OrderListPresenter.GetDistrictScreening(DataConvert.ToInt(value[1]));
                            if (distriScreen != null)
                            {
                                if (distriScreen.IsContain)
                                {
                                    dicProvinceName.Add(true, distriScreen.FilterValue);
                                }
                                else
                                {
                                    dicProvinceName.Add(false, distriScreen.FilterValue);
                                }
                            }
                        }
                    }
                }
            }
            orderSearchCondition.dicProvinceId = dicProvinceName;
            ClearOrderProductDetail();
            // A normal search resets paging through InitPage(true) and recomputes _pageCount and
            // _orderCount. A page turn sets _isTurnPage to skip this, and the flag is cleared
            // right after so only one call is affected.
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = OrderListPresenter.GetTotalPageCount(orderSearchCondition, out _orderCount);
            }
            _isTurnPage = false;

            // _pageNum is read after the paging step, so it carries whatever that step or the page
            // turn left in it.
            orderSearchCondition.pageNum = _pageNum;
            OrderListPresenter.SearchColumnsAndData(orderSearchCondition);
            #region 控制分页按钮的状态
            // With a single page, or no pages, the paging buttons are disabled, and the no-pages
            // case shows zeros. With two or more pages SetPageEnable is not called here, so the
            // buttons keep their current state.
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize.ToString() + "条订单,总共0条订单";
                SetPageEnable(false);
            }
            #endregion
        }

       
    }
}
