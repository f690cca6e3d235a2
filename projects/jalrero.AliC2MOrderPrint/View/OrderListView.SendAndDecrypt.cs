/*
 * Handles the order list's bulk and per-order actions by reading the selected rows of dgvOrderList
 * and passing the Bill_order objects stored in each row's Tag to OrderListPresenter. The express
 * update and query paths filter the selection, enforce a size limit and then call the presenter.
 * Batch product shipping gathers data under a progress bar and hands the presenter one count plus
 * a product list. The show buttons reuse the order held in their Tag and set its Scene;
 * GetOrderDecryptData then uses that Scene to choose which receiver text boxes to fill. The
 * remaining handlers forward toolbar clicks to the presenter.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.Common;
using jalrero.Controls;
using jalrero.Controls.Class;
using jalrero.DbEntity;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using System.Linq;

namespace jalrero.AliC2MOrderPrint.View
{
    /// <summary>
    /// 订单列表视图
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region "方法重载"
        /// <summary>
        /// Keeps only selected rows whose Tag order has a tracking number and a logistics company
        /// id above zero; other selected rows are dropped without notice, so the empty-selection
        /// message also appears when every selected order lacks logistics data.
        /// </summary>
        void ZhuzhuExpressUpdate()
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected == false) continue;
                int orderid = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                order = dgvOrderList.Rows[i].Tag as Bill_order;
                if (order != null && !string.IsNullOrEmpty(order.Logisticsno) && order.Logisticscompanyid > 0)
                {
                    orderList.Add(order);
                }
            }
            if (orderList == null || orderList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要提交运单号的订单");
                return;
            }
            // The 10000 limit is checked after filtering, so only rows that passed the logistics
            // check count toward it.
            if(orderList.Count>10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }
            OrderListPresenter.OnStartZhuzhuExpressCheck(orderList);
        }

        /// <summary>
        /// Uses the same row filter and limits as ZhuzhuExpressUpdate but starts the presenter's
        /// logistics query instead of the update check.
        /// </summary>
        void ZhuzhuExpressQuery()
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected == false) continue;
                int orderid = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                order = dgvOrderList.Rows[i].Tag as Bill_order;
                if (order != null && !string.IsNullOrEmpty(order.Logisticsno) && order.Logisticscompanyid > 0)
                {
                    orderList.Add(order);
                }
            }
            if (orderList == null || orderList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要查询物流信息的订单");
                return;
            }
            if (orderList.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }
            OrderListPresenter.OnStartZhuzhuExpressQurey(orderList);
            
        }
        #endregion

        #region "事件处理方法"
        private void tsBatchProductSendGoods_Click(object sender, EventArgs e)
        {
            BatchProductSendGoods();
        }
        private void BatchProductSendGoods()//批量商品发货
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // GetSendProduct returns a dictionary with one entry, so the loop leaves key and value
            // set to that entry; if the dictionary were empty, the presenter would receive 0 and
            // an empty list.
            int key = 0;
            IList<Bill_orderProduct> value = new List<Bill_orderProduct>();
            // GetSendProduct runs through the progress bar helper, and its object result is cast
            // back; a null or non-dictionary result ends the operation before the presenter is
            // called.
            Dictionary<int, IList<Bill_orderProduct>> shopObject = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendProduct)) as Dictionary<int, IList<Bill_orderProduct>>;
            if (shopObject == null) return;

            foreach (var item in shopObject)
            {
                key = item.Key;
                value = item.Value;
            }
            OrderListPresenter.OnBatchProductSendItem(key, value);
        }
        
        /// <summary>
        /// Walks the selected rows, counts orders whose state cell is not 1 and skips them, then
        /// expands the remaining orders into product entries carrying only ChildOrderCode and
        /// Ordercode. The count becomes the single dictionary key. For example, 5 selected rows
        /// with 2 in another state give key 2 and the products of the other 3 orders.
        /// </summary>
        private object GetSendProduct(params object[] parms)
        {
            int successSendNum = 0;
            IList<Bill_order> orderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_orderProduct>> shopObject = new Dictionary<int,IList<Bill_orderProduct>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected == false) continue;
                int orderid = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                OrderListPresenter.GetBillOrder(orderCode);
                order = dgvOrderList.Rows[i].Tag as Bill_order;
                if (order != null)
                {
                    // The order's State is overwritten with the grid cell value, so the check
                    // below follows what the grid shows rather than the value already on the Tag
                    // object.
                    order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                    if (order.State != 1)
                    {
                        successSendNum++;
                        continue;
                    }
                    orderList.Add(order);
                }
            }
            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            for (int j = 0; j < orderList.Count; j++)
            {
                IList<Bill_orderProduct> _orderProductList = new List<Bill_orderProduct>();
                // Products are fetched per order code from the presenter, so one selected order
                // with three products adds three entries to the combined list.
                _orderProductList = OrderListPresenter.GetOrderProductListByOrderCode(orderList[j].Ordercode);
                for (int x = 0; x < _orderProductList.Count; x++)
                {
                    Bill_orderProduct model = new Bill_orderProduct();
                    model.ChildOrderCode = _orderProductList[x].ChildOrderCode;
                    model.Ordercode = _orderProductList[x].Ordercode;
                    orderProductList.Add(model);
                }
            }
            if (orderProductList != null)
            {
                shopObject.Add(successSendNum, orderProductList);
            }
            return shopObject;
        }
       
        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Negative indices refer to header cells, which have no cell value to replace.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0) return;
            // On a display error, the faulty cell's value is replaced by a system image when the
            // tool server returns one; otherwise the error is left unhandled here.
            Image img = ToolServer.GetSysImg(51, false);
            if (img != null)
            {
                dgvOrderProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = img;
            }
        }
        #endregion

        /// <summary>
        /// The toolbar button and the page menu entry both run the same batch send routine.
        /// </summary>
        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        private void tsPageBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        private void tsPageScanCodeSendGoods_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnScanCodeSendItem();
        }

        /// <summary>
        /// 显示收货人姓名
        /// </summary>
        private void btnShowName_Click(object sender, EventArgs e)
        {
            // Scene is not set here, so the fields GetOrderDecryptData fills depend on whatever
            // Scene this order already carries from an earlier click.
            if (btnShowName.Tag != null && btnShowName.Tag is Bill_order)
            {
                Bill_order order = btnShowName.Tag as Bill_order;
                GetOrderDecryptData(order);
            }
        }

        /// <summary>
        /// 显示收货人手机号码
        /// </summary>
        private void btnShowCellPhone_Click(object sender, EventArgs e)
        {
            if (btnShowCellPhone.Tag != null && btnShowCellPhone.Tag is Bill_order)
            {
                Bill_order order = btnShowCellPhone.Tag as Bill_order;
                // Scene is written onto the order object held in the button's Tag, so it stays set
                // for later clicks that reuse that object.
                order.Scene = DataConvert.ToInt(DecryptSceneEnum.加密手机号).ToString();
                GetOrderDecryptData(order);
            }
        }

        /// <summary>
        /// 显示收货人固定号码
        /// </summary>
        private void btnShowPhone_Click(object sender, EventArgs e)
        {
            if (btnShowPhone.Tag != null && btnShowPhone.Tag is Bill_order)
            {
                Bill_order order = btnShowPhone.Tag as Bill_order;
                // The landline button uses the mobile scene as well; in GetOrderDecryptData that
                // scene fills both the mobile and the landline boxes.
                order.Scene = DataConvert.ToInt(DecryptSceneEnum.加密手机号).ToString();
                GetOrderDecryptData(order);
            }
        }

        /// <summary>
        /// 显示收货人地址
        /// </summary>
        private void btnShowAddress_Click(object sender, EventArgs e)
        {
            if (btnShowAddress.Tag != null && btnShowAddress.Tag is Bill_order)
            {
                Bill_order order = btnShowAddress.Tag as Bill_order;
                order.Scene = DataConvert.ToInt(DecryptSceneEnum.加密详细收货地址).ToString();
                GetOrderDecryptData(order);
            }
        }

        /// <summary>
        /// 获取订单解密后信息
        /// </summary>
        /// <param name="order"></param>
        private void GetOrderDecryptData(Bill_order order)
        {
            // Builds a fresh order for the result, so fields that are neither copied nor set by
            // the presenter stay at their defaults.
            bool success = true;
            Bill_order decryptOrder = new Bill_order();
            // An order with a CAID or an OAID goes through the presenter's decrypt call with only
            // the identifiers copied (CAID itself is not copied); otherwise the receiver fields
            // already on the order are copied over as they are.
            if (!string.IsNullOrEmpty(order.CAID) || !string.IsNullOrEmpty(order.OAID))
            {
                decryptOrder.Scene = order.Scene;
                decryptOrder.Ordercode = order.Ordercode;
                decryptOrder.OAID = order.OAID;
                decryptOrder.BaseCode = order.BaseCode;
                decryptOrder.ExtCode = order.ExtCode;
                decryptOrder.Shopid = order.Shopid;
                string msg = string.Empty;
                //判断是获取手机号还是获取收货地址（手机号：2001 收货地址：1008）
                success = OrderListPresenter.GetOrderListDecrypt(decryptOrder, ref msg);
                // Any message from the presenter is shown whether or not the call succeeded.
                if (!string.IsNullOrEmpty(msg))
                {
                    XtraMessageBox.Show(msg, "提示");
                }
            }
            else
            {
                decryptOrder.Receivername = order.Receivername;
                decryptOrder.Receivermobile = order.Receivermobile;
                decryptOrder.Receiverphone = order.Receiverphone;
                decryptOrder.Receiverstreetaddress = order.Receiverstreetaddress;
            }

            // Scenes other than the address and mobile values fill nothing, so the name is never
            // written to a text box in this method.
            if (success)
            {
                if (order.Scene == DataConvert.ToInt(DecryptSceneEnum.加密详细收货地址).ToString())
                {
                    //收货地址
                    txtStreetAddress.Text = decryptOrder.Receiverstreetaddress;
                }

                if (order.Scene == DataConvert.ToInt(DecryptSceneEnum.加密手机号).ToString())
                {
                    //手机号
                    txtCellPhone.Text = decryptOrder.Receivermobile;
                    //固定电话
                    txtPhone.Text = decryptOrder.Receiverphone;
                }
            }
        }

        private void tsprintlog_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowPrintInfo(51);
        }

        /// <summary>
        /// 运单分享
        /// </summary>
        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            // A result of 0 opens the list of shares; any other value opens the view of waybills
            // shared with this account.
            if (OrderListPresenter.ShowShareView() == 0)
            {
                OrderListPresenter.ShowShareListView();
            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer
            // call with disposing false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
