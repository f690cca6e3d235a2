/*
 * Runs the toolbar and menu actions of the order list control: sorting the grid, cancelling or
 * re-fetching electronic waybill numbers, deleting orders, sending SMS, split printing and placing
 * the history tooltip. Most waybill handlers read the selection through GetSelectedOrderWithSort
 * and run a chain of checks. Each check stops at the first offending order, shows a message box
 * and aborts. The handler then asks for confirmation and passes the list to OrderListPresenter.
 * The JDCaiNiaoPrintType user setting decides which presenter call the cancel and re-fetch
 * handlers use. SetUniteView sets _isUnite, which decides whether shop sorting applies, and split
 * printing writes the reloaded order state back into grid cells, colours and row Tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.Tools;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Login;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Collections;
using jalrero.JdOrderPrint.View.Properties;
using jalrero.JdOrderPrint.View.UIModel;
using jalrero.OrderCommon;
using jalrero.OrderCommon.Common.Print.IPresenter;
using jalrero.OrderCommon.PublicPrintMethod;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.JdOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 按照指定方式排序
        /// </summary>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue may hold either an index string or the display text, and each branch
            // accepts both forms. For example, "3" and "按收货人所在地区排序" both sort by receiverDistrict.
            // Sorting is always ascending, and a value that matches no branch leaves the grid
            // order unchanged.
            string selectValue = cmbSorting.SelectedValue.ToString();
            if (selectValue == "0" || selectValue == "按下单时间排序")
            {
                // Each branch returns without sorting when its column is not in the grid, because
                // DataGridView.Sort throws on a null column.
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
            else if (selectValue == "1" || selectValue == "按付款时间排序")
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (selectValue == "2" || selectValue == "按付款方式排序")
            {
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (selectValue == "3" || selectValue == "按收货人所在地区排序")
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (selectValue == "4" || selectValue == "按快递公司排序")
            {
                if (dgvOrderList.Columns["logisticsCompany"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["logisticsCompany"], ListSortDirection.Ascending);
            }
            else if (selectValue == "5" || selectValue == "按快递单打印状态排序")
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (selectValue == "6" || selectValue == "按发货单打印状态排序")
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// 根据店铺进行排序
        /// </summary>
        public void sortingByShop()
        {
            // Shop sorting needs the colShop column and is skipped silently without it.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            // In merged-order view (_isUnite true, set through SetUniteView) the grid keeps its
            // current order.
            if (!_isUnite)
            {
                dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
            }
        }
        

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        /// <summary>
        /// 返回选择订单中未打发货单的订单
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            // Builds a new list holding only the orders whose IsBillOfLoadingPrinted is 0, in
            // input order, and leaves the input list unchanged. For example, flags 0, 1, 0 give
            // the first and third orders. An empty input gives an empty list.
            IList<Bill_order> notPrintedBillOfLoadingList = new List<Bill_order>();
            for (int i = 0; i < selectList.Count; i++)
            {
                if (selectList[i].IsBillOfLoadingPrinted == 0)
                {
                    notPrintedBillOfLoadingList.Add(selectList[i]);
                }
            }
            return notPrintedBillOfLoadingList;
        }
         
        /// <summary>
        /// 取消单号
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            // Each flag's starting value is overwritten by its validation loop below, which ends
            // either at the first offending order or after the last order.
            bool logiNoIsNullOrNot = true;//订单内物流单号是否为空    
            bool isContainsOrdinaryOrder = false;
            bool isContainsNotJDDzmd = false;
            List<Bill_order> selectedOrder = new List<Bill_order>();
            IList<Bill_order> noBillOfLoadingList = new List<Bill_order>();
            // The arguments select the selection mode of GetSelectedOrderWithSort. A null result
            // ends the handler without any message.
            Dictionary<IList<Bill_order>,IList<Bill_order>> selectedList = GetSelectedOrderWithSort(false, true, false);
            if (selectedList == null)
            {
                return;
            }
            // After this loop, noBillOfLoadingList holds the key list of the last dictionary
            // entry, and that list is the only one checked and sent on.
            foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> entry in selectedList)
            {
                noBillOfLoadingList = entry.Key;
                IList<Bill_order> billOfLoadingList = entry.Value;                
            }
            if (noBillOfLoadingList == null)
            {
                return;
            }
            // The flag becomes false at the first order typed 京仓订单 and stays true otherwise. For
            // example, [normal, 京仓订单, normal] stops at the second order and blocks the whole
            // cancellation.
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.OrderTypeName == "京仓订单")
                {
                    isContainsNotJDDzmd = false;
                    break;
                }
                else
                {
                    isContainsNotJDDzmd = true;
                }
            }
            if (!isContainsNotJDDzmd)
            {
                XtraMessageBox.Show("已选中订单中有京仓订单，不能进行电子面单取消操作！");
                return;
            }
            // Every selected order must already carry a waybill number, and the first order with
            // an empty Logisticsno blocks the batch.
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    logiNoIsNullOrNot = false;
                    break;
                }
                else
                {
                    logiNoIsNullOrNot = true;
                }
            }
            if (!logiNoIsNullOrNot)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            // An order counts as printed the ordinary way when the string form of its
            // PrintedShopId is null or empty, and the first such order blocks the batch.
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isContainsOrdinaryOrder = true;
                    break;
                }
                else
                {
                    isContainsOrdinaryOrder = false;
                }
            }
            if (isContainsOrdinaryOrder)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            // The confirmation comes only after all checks pass. Cancel returns before any service
            // call is made.
            if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

           
            // The print-mode setting selects the cancellation service. A value other than ByShop,
            // ByAccount or ByJdAlpha makes no call after confirmation.
            string SelectedPrint = ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");

            if (SelectedPrint == "ByShop")
            {
                OrderListPresenter.Cancel(noBillOfLoadingList);//调取订单取消接口
            }
            else if (SelectedPrint ==  "ByAccount")
            {
                OrderListPresenter.TMSDisCard(noBillOfLoadingList);//调取订单取消接口

            }
            else if(SelectedPrint=="ByJdAlpha")
            {
                // In ByJdAlpha mode the orders are split by the JD prefix of their waybill
                // numbers. The earlier Logisticsno check ensures every number is non-empty before
                // StartsWith runs. For example, three orders with two JD-prefixed numbers produce
                // one unbind call with two orders and one with a single order.
                IList<Bill_order> jdList = new List<Bill_order>();
                IList<Bill_order> jdAlphaList = new List<Bill_order>();
                foreach (Bill_order order in noBillOfLoadingList)
                {
                    if (order.Logisticsno.StartsWith("JD"))//使用京东单号的：如JDVA00211091075
                    {
                        jdList.Add(order);
                    }
                    else//使用Alpha单号的：如279112438760
                    {
                        jdAlphaList.Add(order);
                    }
                }


                // Each unbind service is called only when its group has at least one order, so a
                // selection of only one kind makes a single call.
                if (jdList.Count > 0)
                {
                    OrderListPresenter.JdWaybillUnbind(jdList);//京东单号解绑
                }
                if (jdAlphaList.Count > 0)
                {
                    OrderListPresenter.JdAlphaWaybillUnbind(jdAlphaList);//京东Alpha单号解绑
                }
            }
        }

        /// <summary>
        /// 显示默认省份
        /// </summary>
        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }
        
        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg);
        }
                
        /// <summary>
        /// Requests a replacement electronic waybill number. It runs the same warehouse,
        /// missing-number and ordinary-print checks as the cancel handler and adds a template scan
        /// that can override the print-mode routing.
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            bool logiNoIsNullOrNot = true;//订单内物流单号是否为空            
            bool isContainsOrdinaryOrder = false;
            bool isContainsNotJDDzmd = false;
            List<Bill_order> selectedOrder = new List<Bill_order>();
            IList<Bill_order> noBillOfLoadingList = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> selectedList = GetSelectedOrderWithSort(false, true, false);
            if (selectedList == null)
            {
                return;
            }
            foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> entry in selectedList)
            {
                noBillOfLoadingList = entry.Key;
                IList<Bill_order> billOfLoadingList = entry.Value;
            }
            if (noBillOfLoadingList == null)
            {
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.OrderTypeName == "京仓订单")
                {
                    isContainsNotJDDzmd = false;
                    break;
                }
                else
                {
                    isContainsNotJDDzmd = true;
                }
            }
            if (!isContainsNotJDDzmd)
            {
                XtraMessageBox.Show("已选中订单中有京仓订单，不能获取新的运单号！");
                return;
            }
            // If any one order's template name contains 网点账号, this flag is set. The whole
            // selection then goes through GetNewDzmdCode, even when the setting is ByAccount or
            // ByJdAlpha.
            bool isTemplateName=false;//是否为可变物流单模板并且为供应商账户
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isTemplateName = true;//是网点账号的可变电子面单
                    break;
                }
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    logiNoIsNullOrNot = false;
                    break;
                }
                else
                {
                    logiNoIsNullOrNot = true;
                }
            }
            if (!logiNoIsNullOrNot)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isContainsOrdinaryOrder = true;
                    break;
                }
                else
                {
                    isContainsOrdinaryOrder = false;
                }
            }
            if (isContainsOrdinaryOrder)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            string SelectedPrint = ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            // ByShop and ByKdn share one service call. If the setting matches none of the branches
            // and no 网点账号 template was found, nothing is requested after confirmation.
            if (SelectedPrint == "ByShop" || SelectedPrint == "ByKdn"||isTemplateName)
            {
                OrderListPresenter.GetNewDzmdCode(noBillOfLoadingList);
            }
            else if (SelectedPrint == "ByAccount")
            {
                OrderListPresenter.TMSNewWaybillGet(noBillOfLoadingList);
            }
            else if(SelectedPrint == "ByJdAlpha")
            {
                OrderListPresenter.GetNewAlphaDzmdCode(noBillOfLoadingList);
            }
        }


        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsSetMerchantCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.EditMerchantCode();
        }

        

        /// <summary>
        /// Cancels waybill numbers for orders printed with network-account templates. After the
        /// common checks, every template must contain 网点账号 and none may contain 顺丰. The handler
        /// then calls CancelMailNo whatever the print-mode setting is.
        /// </summary>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool logiNoIsNullOrNot = true;//订单内物流单号是否为空            
            bool isContainsOrdinaryOrder = false;
            bool isWangdianPrint = true;
            bool isContainsNotJDDzmd = false;
            bool isShunFeng = true;
            List<Bill_order> selectedOrder = new List<Bill_order>();
            IList<Bill_order> noBillOfLoadingList = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> selectedList = GetSelectedOrderWithSort(false, true, false);
            if (selectedList == null)
            {
                return;
            }
            foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> entry in selectedList)
            {
                noBillOfLoadingList = entry.Key;
                IList<Bill_order> billOfLoadingList = entry.Value;
            }
            if (noBillOfLoadingList == null)
            {
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.OrderTypeName == "京仓订单")
                {
                    isContainsNotJDDzmd = false;
                    break;
                }
                else
                {
                    isContainsNotJDDzmd = true;
                }
            }
            if (!isContainsNotJDDzmd)
            {
                XtraMessageBox.Show("已选中订单中有京仓订单，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    logiNoIsNullOrNot = false;
                    break;
                }
                else
                {
                    logiNoIsNullOrNot = true;
                }
            }
            if (!logiNoIsNullOrNot)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isContainsOrdinaryOrder = true;
                    break;
                }
                else
                {
                    isContainsOrdinaryOrder = false;
                }
            }
            if (isContainsOrdinaryOrder)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            // This check is the reverse of the re-fetch handler's scan: every order, not just one,
            // must use a 网点账号 template. The first order without one stops the handler and points
            // the user to the ordinary cancel action.
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (!order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWangdianPrint = false;
                    break;
                }
            }
            if (!isWangdianPrint)
            {
                XtraMessageBox.Show("已选中订单中有非网点账号电子面单打印的订单，请选择取消普通电子面单操作！");
                return;
            }

            // A single order whose template name contains 顺丰 blocks the whole batch.
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.Logisticsprinttmpname.Contains("顺丰"))
                {
                    isShunFeng = false;
                    break;
                }
            }
            if (isShunFeng == false)
            {
                XtraMessageBox.Show("已选订单中包含有顺丰网点打印的订单（顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }

            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.CancelMailNo(noBillOfLoadingList);
        }

        /// <summary>
        /// Runs the same warehouse, missing-number and ordinary-print checks as
        /// tsGetNewWaybillCode_Click. It skips the template scan and always calls GetNewJDDzmdCode,
        /// ignoring the print-mode setting.
        /// </summary>
        private void tbGetNewJDwayll_Click(object sender, EventArgs e)
        {
            bool logiNoIsNullOrNot = true;//订单内物流单号是否为空            
            bool isContainsOrdinaryOrder = false;
            bool isContainsNotJDDzmd = false;
            List<Bill_order> selectedOrder = new List<Bill_order>();
            IList<Bill_order> noBillOfLoadingList = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> selectedList = GetSelectedOrderWithSort(false, true, false);
            if (selectedList == null)
            {
                return;
            }
            foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> entry in selectedList)
            {
                noBillOfLoadingList = entry.Key;
                IList<Bill_order> billOfLoadingList = entry.Value;
            }
            if (noBillOfLoadingList == null)
            {
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.OrderTypeName == "京仓订单")
                {
                    isContainsNotJDDzmd = false;
                    break;
                }
                else
                {
                    isContainsNotJDDzmd = true;
                }
            }
            if (!isContainsNotJDDzmd)
            {
                XtraMessageBox.Show("已选中订单中有京仓订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    logiNoIsNullOrNot = false;
                    break;
                }
                else
                {
                    logiNoIsNullOrNot = true;
                }
            }
            if (!logiNoIsNullOrNot)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单重新获取单号操作！");
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isContainsOrdinaryOrder = true;
                    break;
                }
                else
                {
                    isContainsOrdinaryOrder = false;
                }
            }
            if (isContainsOrdinaryOrder)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.GetNewJDDzmdCode(noBillOfLoadingList);
        }



        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            // A null id list ends the handler before the presenter is called.
            IList<int> ids = GetSelectCode();
            StringBuilder sb = new StringBuilder();
            if (ids == null)
            {
                return ;
            }
            // The orders are reloaded by id, so the state and print flags checked below come from
            // the presenter, not from the grid.
            IList<Bill_order> orders = OrderListPresenter.GetOrderListByIds(ids);
            foreach (Bill_order order in orders)
            {
                // Orders with State 1 and a printed logistics label are collected as
                // comma-terminated codes. For example, 1001 and 1002 give "1001,1002,", which
                // Trim(',') turns into "1001,1002".
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    sb.Append(order.Ordercode + ",");
                }
            }
            string orderNos = sb.ToString().Trim(',');
            // When such orders exist, deletion needs a Yes answer, and the log entry lists their
            // codes. Answering No deletes nothing. Without such orders, the selection is deleted
            // with no prompt.
            if (!string.IsNullOrEmpty(orderNos))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(ids);
                    Log.WriteLog("京东平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + orderNos);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(ids);
                Log.WriteLog("京东平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        // 批量删除功能
        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            // The shop combo value is converted with DataConvert.ToInt and passed to the bulk
            // delete for that account.
            var accountId = DataConvert.ToInt(cmbShop.SelectedValue);
            OrderListPresenter.OnBatchDeleteOrderList(accountId);
        }

        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            // setRdb is called on the dialog before it is shown. The grid is refreshed only when
            // the dialog returns OK.
            var setView = new SetDGVBackColorView();
            setView.setRdb();
            if (setView.ShowDialog() == DialogResult.OK)
            {
                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)//当前为待打印订单时才可设置颜色
                {
                    SearchData();
                }
            }
        }
        /// <summary>
        /// 显示单号数量不足提醒界面
        /// </summary>
        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(SysHelper.CurrSysId);
        }

        /// <summary>
        /// Maps remark states 0 through 5 to their resource images. Any other value returns null,
        /// so callers must handle a missing image.
        /// </summary>
        private Image GetRemarkImageByState(int remarkState)
        {
            Image img = null;
            switch (remarkState)
            {
                case 0:
                    img = Resources.备注_0;
                    break;
                case 1:
                    img = Resources.备注_1;
                    break;
                case 2:
                    img = Resources.备注_2;
                    break;
                case 3:
                    img = Resources.备注_3;
                    break;
                case 4:
                    img = Resources.备注_4;
                    break;
                case 5:
                    img = Resources.备注_5;
                    break;
            }
            return img;
        }

        /// <summary>
        /// 短信发送
        /// </summary>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orderList = new List<Bill_order>();

            // A null or empty selection returns without any message.
            var newIdss = GetSelectCode();
            if (newIdss == null || newIdss.Count < 1)
            {
                return;
            }
            // Ids the presenter cannot resolve are skipped. If none resolve, the user is prompted
            // to select orders instead of sending.
            foreach (int id in newIdss)
            {
                Bill_order order = OrderListPresenter.GetBillOrderById(id);
                if (order != null)
                {
                    orderList.Add(order);
                }
            }
            if(orderList==null || orderList.Count<1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            OrderListPresenter.SendSmsMessage(orderList, 3);
        }
        /// <summary>
        /// 设置合单视图数据
        /// </summary>
        /// <param name="dicUnite">合单订单数据字典</param>
        /// <param name="unite">True：合单；false：分开</param>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            // Stores the merge flag and merge dictionary on the control. sortingByShop reads
            // _isUnite.
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        /// <summary>
        /// 京东今日缺单查询
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        /// <summary>
        /// 单据拆分按钮
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // Abandoned orders block split printing before the selection is read.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            List<Bill_order> selectedOrder = new List<Bill_order>();
            IList<Bill_order> noBillOfLoadingList = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> selectedList = GetSelectedOrderWithSort(true, false, false);//因为可以补打，所以此处重复打印得为true
            if (selectedList == null)
            {
                return;
            }
            foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> entry in selectedList)
            {
                noBillOfLoadingList = entry.Key;
                IList<Bill_order> billOfLoadingList = entry.Value;
            }
            if (noBillOfLoadingList == null)
            {
                return;
            }
            // An empty key list is treated differently from a null dictionary: it shows a prompt
            // instead of returning silently.
            if (noBillOfLoadingList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            bool isContainsNotJDDzmd =false;
            foreach (Bill_order order in noBillOfLoadingList)
            {
                if (order.OrderTypeName == "京仓订单")
                {
                    isContainsNotJDDzmd = false;
                    break;
                }
                else
                {
                    isContainsNotJDDzmd = true;
                }
            }
            if (!isContainsNotJDDzmd)
            {
                XtraMessageBox.Show("已选中订单中有京仓订单，不能进行电子面单取消操作！");
                return;
            }
            foreach (Bill_order order in noBillOfLoadingList)
            {
                // The buyer-message setting is read on each pass. At most one prompt is shown, at
                // the first order that has a buyer message or an order remark, and only while the
                // setting is true.
                bool show = DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!string.IsNullOrEmpty(order.Buyermessage)|| !string.IsNullOrEmpty(order.Orderremark))&& show )
                {
                    OrderListPresenter.showBuyerMessage();

                    break;
                }
            }

            // Printing runs first. The code below then reloads the same orders by code, so the
            // grid shows the waybill numbers and print flags that printing produced.
            OrderListPresenter.PrintSplitLogistics(noBillOfLoadingList);

            //获取打印状态：已打印、未打印
            List<string> selectedOrders = new List<string>();
            foreach (Bill_order billordersplit in noBillOfLoadingList)
            {
                selectedOrders.Add(billordersplit.Ordercode);
            }
            if (selectedOrders != null && selectedOrders.Count > 0)
            {
                IList<Bill_order> listOrders = OrderListPresenter.GetOrderListByOrderCodes(selectedOrders);
                // Each grid row is matched to a reloaded order through its colOrderId cell and the
                // order Id, and matching stops at the first hit. The cost is rows times orders,
                // and rows with no match keep their current values.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order billorder in listOrders)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == billorder.Id)
                        {
                            // Each cell is written only when its column name is in _allColumns,
                            // because the Cells indexer throws for a column the grid does not
                            // have.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = billorder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = billorder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (billorder.Islogisticsprinted == 0) ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A default DateTime formats with year 0001, so an order with no
                                // logistics print time gets an empty cell instead of that
                                // placeholder.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = billorder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : billorder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = billorder.PrintCount;
                            }
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)//当前为待打印订单时才可设置颜色
                            {
                                // The DGVBackColor setting selects the colouring scope: ALL
                                // colours the whole row, SingleFirst the first cell, and
                                // SinglePrint or an empty value the print-status cell. Any other
                                // value leaves the colours unchanged.
                                string selectedBackColor = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (selectedBackColor == "ALL")//整行上色
                                {
                                    if (billorder.Islogisticsprinted == 0)
                                    {
                                        // Unprinted orders get the light red RGB(241,186,186), and
                                        // printed orders the green RGB(187,227,116), in every
                                        // colouring scope.
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (selectedBackColor == "SingleFirst")//首列
                                {
                                    if (billorder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (selectedBackColor == "SinglePrint" || string.IsNullOrEmpty(selectedBackColor))//快递单状态（默认行）
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (billorder.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }
                            // The row's Tag is replaced with the reloaded order, so the row
                            // carries the post-print waybill data along with its cells.
                            dgvOrderList.Rows[i].Tag = billorder;
                            break;
                        }
                    }
                }
            }
        }

        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();

        }

        public void ShowTooltip()
        {
            int number1 = 0;
            int number2 = 0;
            // The presenter fills both counts by reference, and they are passed unchanged to the
            // tooltip view.
            OrderListPresenter.GetBillOrderHistoryCount(ref number1, ref number2);

            // tsMain's location is relative to this control, so PointToScreen turns it into screen
            // coordinates for the tooltip.
            Point parentPoint = PointToScreen(tsMain.Location);
            int top = parentPoint.Y + tsMain.Height;
            // The tooltip's right-hand position starts at tsMain's right screen edge minus the
            // widths of the settings and delete buttons. For example, X 100, width 800, and button
            // widths 60 and 50 give 790. Its top sits just below tsMain.
            int left = (parentPoint.X + tsMain.Width) - (tsdSysSetting.Width) -  toolStripSplitBtDelete.Width;
            var point = new Point(left, top);
            OrderListPresenter.TooltipViewShow(point, number1, number2);
        }

        /// <summary>
        /// 订单排序
        /// </summary>
        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        /// <summary>
        /// 合单设置
        /// </summary>
        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }

        private void tsGetNewAndPrint_Click(object sender, EventArgs e)
        {
            // The re-fetch handler is called directly with null sender and arguments, then
            // BatchPrintLogistics runs, in that order.
            tsGetNewWaybillCode_Click(null,null);
            BatchPrintLogistics();
        }

        private void tsNewAndPrintJd_Click(object sender, EventArgs e)
        {
            // Does the same as tsGetNewAndPrint_Click, but uses the JD re-fetch handler, which
            // always calls GetNewJDDzmdCode.
            tbGetNewJDwayll_Click(null,null);
            BatchPrintLogistics();
        }

       public Image GetPreferentialImage()
        {
            return Resources.JD活动;
        }
    }
}
