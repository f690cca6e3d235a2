/*
 * Handles toolbar actions of the order list for bill-of-lading printing, delivery-list printing,
 * TMS settings and cancelling PDD electronic waybills. Each selection-based action gets its orders
 * from GetSelectedOrderWithSort, stops when that returns null, checks the orders, and then hands
 * them to OrderListPresenter. After bill-of-lading printing, the orders are reloaded by order code
 * and the printed-status cells are updated in place. The nested IMContext looks up a shop's
 * platform id once, and uses it to choose an IM icon and to build a chat link from the account
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using jalrero.Controls;
using jalrero.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.View

{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 批量打印配货清单
        /// 无锁
        /// </summary>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 批量打印提货单
        /// 无锁
        /// </summary>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            // Voided orders are checked before any selection is made, so none of them reaches the
            // print call.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> checkedList = new List<Bill_order>();
            // A null result means the selection step aborted; an empty list is reported separately
            // below.
            IList<Bill_order> lockedList = GetSelectedOrderWithSort(true, false, false, ref checkedList);
            if (lockedList == null)
            {
                return;
            }
            IList<Bill_order> suitList = new List<Bill_order>();
            // suitList holds the selected orders without a printed bill of lading. Example: 5
            // selected and 3 unprinted, so the counts differ and the user is asked whether to go
            // on.
            suitList = BillOfLoadingNotPrented(lockedList);
            if (lockedList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                return;
            }
            if (lockedList.Count != suitList.Count)
            {
                if (DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示",
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    return;
                }
            }

            OrderListPresenter.BillOfLoading(lockedList);


            IList<string> ordercodelist = new List<string>();

            //刷新数据
            foreach (Bill_order item in lockedList)
            {
                ordercodelist.Add(item.Ordercode);
            }
            // Reloads the printed orders so the grid shows their new status without a full reload.
            // The status cell is written only when the isBillOfLoadingPrinted column is among
            // _allColumns.
            IList<Bill_order> listit = OrderListPresenter.GetOrderListByOrderCodes(ordercodelist);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order order in listit)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (orderId == order.Id && _allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        // 0 shows as not printed; any other value shows as printed.
                        dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value =
                            order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                }
            }
        }

        /// <summary>
        /// TMS设置发货地按钮
        /// 无锁
        /// </summary>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// 批量取消拼多多电子面单
        /// </summary>
        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            // Starts true, so an empty list passes this check.
            bool wayBillCodeIsPrint = true;
            bool wayBillCodeIsNatrueAreaCode = false;
            bool wayBillCodeIsShopAreaCode = false;
            IList<Bill_order> checkList = new List<Bill_order>();
            IList<Bill_order> lockedList = GetSelectedOrderWithSort(false, true, false, ref checkList);
            if (lockedList == null)
            {
                return;
            }
            foreach (var item in lockedList)
            {
                // A single order without a logistics number blocks cancellation of the whole
                // batch.
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    wayBillCodeIsPrint = false;
                    break;
                }
                else
                {
                    wayBillCodeIsPrint = true;
                }
            }
            if (!wayBillCodeIsPrint)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (var item in lockedList)
            {
                // An order whose PrintedShopId renders as an empty string counts as plainly
                // printed, not printed as an e-waybill.
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    wayBillCodeIsNatrueAreaCode = true;
                    break;
                }
                else
                {
                    wayBillCodeIsNatrueAreaCode = false;
                }
            }
            if (wayBillCodeIsNatrueAreaCode)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            foreach (var item in lockedList)
            {
                // Templates named with the outlet-account marker must be cancelled through the
                // separate outlet-account operation.
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    wayBillCodeIsShopAreaCode = true;
                    break;
                }
            }
            if (wayBillCodeIsShopAreaCode)
            {
                XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            // The default is ByShop. Only ByPDD and ByNotPDD lead to a call; any other value
            // returns silently.
            string ZYCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType",
                                                                        "ZYCaiNiaoPrintTypeValue", "ByShop");
            if (ZYCaiNiaoPrintType == "ByPDD")
            {
                // ByPDD passes false and ByNotPDD passes true as the second argument.
                OrderListPresenter.PddWaybillDisCard(lockedList, false);

            }
            else if (ZYCaiNiaoPrintType == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillDisCard(lockedList, true);
            }
        }

        public class IMContext
        {
            private readonly string im;
            /// <summary>
            /// Stays 0 when the shop is not found, which selects the blank icon and no link.
            /// </summary>
            private readonly int sysId = 0;

            public IMContext(int shopid, string imAccount)
            {
                im = imAccount;


                Sys_shop shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    sysId = shop.Sysid;
                }
            }
            /// <summary>
            /// Platforms 1 and 7 share one icon and 2 has another; every other id gets a new 1×1
            /// bitmap.
            /// </summary>
            public Bitmap GetBitmap()
            {
                switch (sysId)
                {
                    case 1:
                        return Properties.Resources.ww;

                    case 2:
                        return Properties.Resources.qq;

                    case 3:
                        return new Bitmap(1, 1);

                    case 7:
                        return Properties.Resources.ww;


                    default:
                        return new Bitmap(1, 1);


                }

            }

            public void StartIM()
            {
                try
                {
                    // Each platform's link template holds a {u} placeholder for the account.
                    string url = null;

                    switch (sysId)
                    {
                        case 1:
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";

                            break;

                        case 2:
                            url = @"tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";

                            break;



                        case 7:
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";

                            break;




                        default:
                            url = null;

                            break;
                    }

                    // An unsupported platform returns without opening anything or showing a
                    // message.
                    if (url == null)
                    {
                        return;
                    }

                    // Every {u} is replaced with the raw account text. For example, account abc
                    // puts abc where {u} was.
                    url = url.Replace("{u}", im);

                    OpenUrlUseDefaultBrowser(url);



                }
                catch (Exception)
                {
                    // Platforms 1 and 2 get named messages below; platform 7, which shares
                    // platform 1's link, gets this generic text.
                    string msg = "启动IM工具失败，请确认您已经安装了相关IM程序。";

                    if (sysId == 1)
                    {
                        msg = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (sysId == 2)
                    {
                        msg = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }

                    MessageBox.Show(msg, "订单助手提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
