/*
 * Wires the order list's toolbar and detail-panel handlers to OrderListPresenter and to the shared
 * batch print and send routines. The send and logistics menu items differ only in the values they
 * put in the _isCheckRefund and _isSendRefund fields before calling BatchSendGoods or
 * BatchPrintLogistics. The show-name, phone, mobile and address buttons carry a Bill_order in
 * their Tag and pass it to GetOrderDecryptData, which fills the receiver text boxes. Other
 * handlers load remote-area settings, start a one-shot timer for the preferential window and place
 * a verify tooltip.
 */
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.DbEntity;
using Renrafen.ToolBox.Controls;

namespace jalrero.OrderPrint.View
{
    /// <summary>
    /// 订单列表控件
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 下载发票
        /// <summary>
        /// Joins the selected rows' order codes with semicolons and requires them to share one shop
        /// id. A row whose shop id reads as 0 does not cause a conflict, because while shopid is
        /// still 0 the next row's id replaces it. Example: codes A and B, both in shop 5, give
        /// "A;B" and shopid 5.
        /// </summary>
        private void tsDownloadOrderInvoice_Click(object sender, EventArgs e)
        {
            string ordercode = string.Empty;
            int shopid = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow item in dgvOrderList.SelectedRows)
                {
                    // A null code adds only the separator.
                    ordercode += item.Cells["orderCode"].Value?.ToString() + ";";
                    if (shopid == 0)
                    {
                        shopid = DataConvert.ToInt(item.Cells["colOrderShopId"].Value);
                    }
                    else
                    {
                        if (shopid != 0 && shopid != DataConvert.ToInt(item.Cells["colOrderShopId"].Value))
                        {
                            XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                            return;
                        }
                    }
                }
            }
            // Strips the trailing separator. If every code was null, only separators remain, so
            // the string ends up empty and nothing is downloaded.
            ordercode = ordercode.TrimEnd(';');
            if (ordercode.Length > 0)
            {
                OrderListPresenter.DownloadOrderInvoice(ordercode, shopid, true);
            }
        }
        #endregion 下载发票
        #region 退款物流打印

        private void tsPrintRefundLogistics_Click(object sender, EventArgs e)
        {
            // The three logistics print items differ only in this pair: here it is false/true, the
            // send print uses true/false, and the refund send print uses false/false.
            _isCheckRefund = false;
            _isSendRefund = true;
            BatchPrintLogistics();
        }
        #endregion

        private void tstipSet_Click(object sender, EventArgs e)
        {
            var tipset = new AllSetView();
            tipset.Load();
            tipset.ShowDialog();
        }

        private void tsdPrintShare_Click(object sender, EventArgs e)
        {           
            // A result of 0 opens the share list view. Any other value opens the be-shared view.
            if (OrderListPresenter.ShowShareView()==0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }

        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Negative indices (header cells) are ignored, since Rows[-1] would throw.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)

            {
                return;
            }
            // A cell that failed to format is given the system image instead, if one is returned.
            Image defaultimg = ToolServer.GetSysImg(1, false);
            if (defaultimg != null)
            {
                dgvOrderProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = defaultimg;
            }
        }

        #region 批发发货
        /// <summary>
        /// 发货
        /// </summary>
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            // Only _isSendRefund is set here. _isCheckRefund keeps whatever value the last handler
            // left in it.
            _isSendRefund = true;
            BatchSendGoods();
        }
        #endregion

        #region 扫码发货

        /// <summary>
        /// 批发订单发货
        /// </summary>
        private void tsPageBatchSendGoods_Click(object sender, EventArgs e)
        {
            _isSendRefund = true;
            BatchSendGoods();
        }

        /// <summary>
        /// 扫码发货
        /// </summary>
        private void tsPageScanCodeSendGoods_Click(object sender, EventArgs e)
        {
            _isSendRefund = true;
            OrderListPresenter.OnScanCodeSendItem();
        }

        private void tsBatchRefundSendGoods_Click(object sender, EventArgs e)
        {
            // Differs from the other send handlers only in passing false for the refund flag.
            _isSendRefund = false;
            BatchSendGoods();
        }
        #endregion

        #region  获取订单解密数据
        /// <summary>
        /// Fills the receiver text boxes for an order. When the order has an OAID, a request object
        /// holding only the code, OAID and shop id goes to the presenter, and any error text is
        /// shown. Otherwise the order's own receiver fields are copied across. The boxes are then
        /// filled from whatever getorder holds.
        /// </summary>
        private void GetOrderDecryptData(Bill_order order, string scene = "1006")
        {
            // Starts true so that the copy path, which makes no presenter call, always reaches the
            // UI update.
            bool result = true;
            Bill_order getorder = new Bill_order();
            if (!string.IsNullOrEmpty(order.OAID))
            {
                getorder.Ordercode = order.Ordercode;
                getorder.OAID = order.OAID;
                getorder.Shopid = order.Shopid;
                string error = string.Empty;
                result = OrderListPresenter.GetOneOrderDecrypt(getorder, scene, ref error);
                if (!string.IsNullOrEmpty(error))
                {
                    XtraMessageBox.Show(error, "提示");
                }
            }
            else
            {
                getorder.Receivername = order.Receivername;
                getorder.Receivermobile = order.Receivermobile;
                getorder.Receiverphone = order.Receiverphone;
                getorder.Receiverstreetaddress = order.Receiverstreetaddress;
            }
            // A failed presenter call leaves every text box and Tag unchanged.
            if (result)
            {
                // Empty values never overwrite a box's current text.
                txtReceiver.Text = !string.IsNullOrEmpty(getorder.Receivername) ? getorder.Receivername : txtReceiver.Text;
                txtCellPhone.Text = !string.IsNullOrEmpty(getorder.Receivermobile) ? getorder.Receivermobile : txtCellPhone.Text;
                txtPhone.Text = !string.IsNullOrEmpty(getorder.Receiverphone) ? getorder.Receiverphone : txtPhone.Text;
                txtStreetAddress.Text = !string.IsNullOrEmpty(getorder.Receiverstreetaddress) ? getorder.Receiverstreetaddress : txtStreetAddress.Text;
                // Tag is set only for non-empty values, so it keeps the last real value that was
                // shown.
                if (!string.IsNullOrEmpty(getorder.Receivername))
                {
                    txtReceiver.Tag = getorder.Receivername;
                }
                if (!string.IsNullOrEmpty(getorder.Receivermobile))
                {
                    txtCellPhone.Tag = getorder.Receivermobile;
                }
                if (!string.IsNullOrEmpty(getorder.Receiverphone))
                {
                    txtPhone.Tag = getorder.Receiverphone;
                }
                if (!string.IsNullOrEmpty(getorder.Receiverstreetaddress))
                {
                    txtStreetAddress.Tag = getorder.Receiverstreetaddress;
                }
            }
        }

        #endregion

        private void tsRemoteAreaSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnSetRemoteArea();
        }

        #region 偏远地区设置
        public void InitRemoteArea()
        {
            // Both settings read as an empty string when they are not configured.
            _highLight = ToolServer.ConfigData.GetUserConfig("AppConfig", "SetRemoteAreaHighLight", "SetRemoteAreaHighLightValue", "");
            _printFilter = ToolServer.ConfigData.GetUserConfig("AppConfig", "SetRemoteAreaPrintFilter", "SetRemoteAreaPrintFilterValue", "");
            _specialAddress = OrderListPresenter.OnGetSpecialAddress();
            _remoteAreaList = OrderListPresenter.OnGetRemoteArea();
        }
        #endregion

        private void btnShowPhone_Click(object sender, EventArgs e)
        {
            // The `is` check already rejects null. The Tag must hold a Bill_order, or the click
            // does nothing.
            if (btnShowPhone.Tag != null && btnShowPhone.Tag is Bill_order)
            {
                Bill_order targetOrder = btnShowPhone.Tag as Bill_order;
                GetOrderDecryptData(targetOrder);
            }
        }

        private void btnShowMobile_Click(object sender, EventArgs e)
        {
            if (btnShowMobile.Tag != null && btnShowMobile.Tag is Bill_order)
            {
                Bill_order targetOrder = btnShowMobile.Tag as Bill_order;
                GetOrderDecryptData(targetOrder, "2001");
            }
            // The tooltip appears when the trimmed mobile text, after any update, is longer than
            // 11 characters. It appears even when the button's Tag held no order.
            if (txtCellPhone.Text.Trim().Length > 11)
            {
                ShowVerifyToolTipView(sender as Control);
            }
        }

        public void ShowVerifyToolTipView(Control control)
        {
            // The vertical position uses screen coordinates, while the horizontal one uses the
            // control's own X. Example: a Panel1 height of 100, screen Y of 200 and control height
            // of 30 give top 357. X 400 and width 80 give left 400+40-340=100.
            var screenPoint = PointToScreen(control.Location);
            int toptiphigh = splitContainerForAll.Panel1.Height + screenPoint.Y + control.Height + 27;
            int toptipposition = (control.Location.X + control.Width / 2) - 340;
            Point toptiplocation = new Point(toptipposition, toptiphigh);
            var tip = new VerifyToolTipView() { Location = toptiplocation, TopMost = true };
            tip.SetViewShow();
        }

        private void btnShowName_Click(object sender, EventArgs e)
        {
            if (btnShowName.Tag != null && btnShowName.Tag is Bill_order)
            {
                Bill_order targetOrder = btnShowName.Tag as Bill_order;
                GetOrderDecryptData(targetOrder);
            }
        }

        private void btnShowAdress_Click(object sender, EventArgs e)
        {
            if (btnShowAdress.Tag != null && btnShowAdress.Tag is Bill_order)
            {
                Bill_order targetOrder = btnShowAdress.Tag as Bill_order;
                GetOrderDecryptData(targetOrder,"1008");
            }
        }

        private void dgvOrderProduct_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tsPrintLog_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowPrintInfo(1);
        }

        #region 启动优惠弹窗
        /// <summary>
        /// 启动优惠弹出窗体
        /// </summary>
        public void OnStartPreferetialView(int secondTime)
        {
            // secondTime is in seconds. WinForms Timer rejects an Interval below 1, so a value of
            // 0 throws. Each call creates and subscribes a new timer.
            _timerStartPreferential = new Timer { Interval = (secondTime) * 1000 };
            _timerStartPreferential.Tick += _timerStartPreferential_Tick;
            _timerStartPreferential.Start();
        }

        private void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick fire once per Start.
            _timerStartPreferential.Stop();//只执行一次  
            OrderListPresenter.OnStartPreferentialView();//请求窗体数据
        }

        public Image GetPreferentialImage()
        {
            return Properties.Resources.淘宝11_10;
        }
        #endregion
        #region 批发订单物流单打印

        /// <summary>
        /// 批发订单物流单打印
        /// </summary>
        private void tsPrintSendLogistics_Click(object sender, EventArgs e)
        {
            _isCheckRefund = true;
            _isSendRefund = false;
            BatchPrintLogistics();
        }

        /// <summary>
        /// 退款/退货物流单打印
        /// </summary>
        private void tsPrintRefundSendLogistics_Click(object sender, EventArgs e)
        {
            // Both flags are false for the refund and return logistics print.
            _isCheckRefund = false;
            _isSendRefund = false;
            BatchPrintLogistics();
        }
        #endregion
        private void tsdeliveryMaping_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDeliveryMappingView();
        }

    }
}
