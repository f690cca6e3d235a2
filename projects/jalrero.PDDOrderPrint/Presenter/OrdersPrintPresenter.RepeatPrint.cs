/*
 * Wraps the order-print presenter's printing steps: a logistics-setting check before printing,
 * reprint and re-preview of a single order, and thin calls that open dialogs or read delivery
 * addresses. PddWaybillCheck saves the selected orders, lets AutoSaveLogisticCompany group them by
 * print number, and then checks the settings for one logistics company and shop. RepeatPrint and
 * RepeatView wrap one order into the same shape of print-number-keyed dictionaries and hand them
 * to the logistics print service. The nested entity classes bundle order lists with flags or
 * per-order results so they can be passed as single objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.View;
using jalrero.PDDOrderPrint.IService;
using Top.Api.Domain;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 拼多多设置校验
        /// <summary>
        /// 检查拼多多设置情况
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public bool PddWaybillCheck(IList<Bill_order> _billOrderList, bool isUnit)
        {
            // An empty list fails at once, so nothing is saved and no progress bar is shown.
            if (_billOrderList.Count <= 0)
            {
                return false;
            }


            // Both ids stay 0 if the grouped dictionary turns out to have no keys.
            int logisticsCompanyId = 0;
            int shopId = 0;
            var check = false;
            var msg = string.Empty;

            // The caller's list is replaced by what SaveOrder returns under the progress bar, so
            // every later step works on the saved orders.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", SaveOrder, new object[] { _billOrderList }) as IList<Bill_order>;

            Dictionary<string, IList<Bill_order>> BillOrderListDictionary = new Dictionary<string, IList<Bill_order>>();

            // AutoSaveLogisticCompany groups the saved orders by print number; isUnit is passed
            // through unchanged.
            BillOrderListDictionary = ExcuteUseProgessBar.Excute("获取打印编号", AutoSaveLogisticCompany, new object[] { _billOrderList, isUnit }) as Dictionary<string, IList<Bill_order>>;

            // Each pass overwrites both ids, so after the loop they come from the first order of
            // the last group enumerated; with a single group this is just its first order.
            foreach (string printNumber in BillOrderListDictionary.Keys)
            {
                logisticsCompanyId = BillOrderListDictionary[printNumber][0].Logisticscompanyid;
                shopId = BillOrderListDictionary[printNumber][0].Shopid;
            }

            // The check reports problems only through msg, passed by ref; the last argument is
            // passed as null.
            PddWaybillCodeGetPresenter.PddWaybillPrintCheck(logisticsCompanyId, shopId, ref msg, null);

            // Only a message containing "未开通" fails the check: an empty msg returns true, "物流未开通"
            // returns false, and any other non-empty text still returns true.
            if (string.IsNullOrEmpty(msg))
            {
                check = true;
            }
            else if (msg.Contains("未开通"))
            {
                check = false;
            }
            else
            {
                check = true;
            }

            return check;

        }

        #endregion

        public void ShowNotPddSetView()
        {
            OrderPrintByCaiNiaoPresenter.showNotPddSetView();
        }

        #region 补打功能
        /// <summary>
        /// 订单补打
        /// </summary>
        /// <param name="order"></param>
        public void RepeatPrint(Bill_order order)
        {
            // The service fills msg by ref, but it is not read afterwards, so no reprint outcome
            // reaches the caller.
            var msg = string.Empty;
            Dictionary<string, IList<Bill_order>> BillOrderListDictionary = new Dictionary<string, IList<Bill_order>>();

            IList<Bill_order> BillOrderList = new List<Bill_order>();

            BillOrderList.Add(order);

            // The single order sits under key "1", the same key used for its converted form below,
            // matching the print-number-keyed shape that PddWaybillCheck gets from
            // AutoSaveLogisticCompany.
            BillOrderListDictionary.Add("1", BillOrderList);

            Dictionary<string, IList<Bill_orders>> convertOrderDictionary = new Dictionary<string, IList<Bill_orders>>();

            IList<Bill_orders> convertOrders = new List<Bill_orders>();

            Bill_orders convertOrder = GetConvertOrder(order);

            convertOrders.Add(convertOrder);

            convertOrderDictionary.Add("1", convertOrders);

            // The second argument is null, and the flag comes from the order's own IsCaiNiaoPrint
            // rather than from the caller.
            _ordersPrintLogisticsSingleService.LogisticsPrinted(BillOrderListDictionary, null, order.IsCaiNiaoPrint, convertOrderDictionary,ref msg);
        }
        /// <summary>
        /// Builds exactly the same inputs as RepeatPrint but calls LogisticsPrintedView, so any
        /// change to how the inputs are built has to be made in both methods.
        /// </summary>
        public void RepeatView(Bill_order order)
        {
            var msg = string.Empty;
            Dictionary<string, IList<Bill_order>> BillOrderListDictionary = new Dictionary<string, IList<Bill_order>>();

            IList<Bill_order> BillOrderList = new List<Bill_order>();

            BillOrderList.Add(order);

            BillOrderListDictionary.Add("1", BillOrderList);

            Dictionary<string, IList<Bill_orders>> convertOrderDictionary = new Dictionary<string, IList<Bill_orders>>();

            IList<Bill_orders> convertOrders = new List<Bill_orders>();

            Bill_orders convertOrder = GetConvertOrder(order);

            convertOrders.Add(convertOrder);

            convertOrderDictionary.Add("1", convertOrders);

            _ordersPrintLogisticsSingleService.LogisticsPrintedView(BillOrderListDictionary, null, order.IsCaiNiaoPrint, convertOrderDictionary, ref msg);
        }
        #endregion
        #region 发货地址
        /// <summary>
        /// 发货地址
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }
        #endregion
        #region 在线打印待发货数据生成加载
        public void ShowOnlineCreateTip()
        {
            OnlineCreateTipsView.ShowDialog();
        }
        #endregion



        #region 拼多多提示框
        public void ShowPddTips()
        {
            PddtipsView.ShowDialog();
        }
        #endregion

        #region 订单打印智能校验
        /// <summary>
        /// Carries an order list together with three dictionaries keyed by order (a flag, a
        /// LogisticsPartner and a reason text) and a count in wrongNums.
        /// </summary>
        public class SmartCheckEntity
        {
            /// <summary>
            /// 订单集合
            /// </summary>
            public IList<Bill_order> billOrderList { get; set; }
            /// <summary>
            /// 布尔集合
            /// </summary>
            public Dictionary<Bill_order, bool> DicList { get; set; }
            /// <summary>
            /// 物流公司
            /// </summary>
            public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
            /// <summary>
            /// 有问题的原因
            /// </summary>
            public Dictionary<Bill_order,string> DicReason { get; set; }
            public int wrongNums { get; set; }

        }
        #endregion

        #region 订单打印京东智能一体单特殊判断
        /// <summary>
        /// Groups an order list and five print-mode flags so they travel as one object.
        /// </summary>
        public class PirntJDEntity
        {


            public IList<Bill_order> billOrderList { get; set; }

            public bool isUnite { get; set; }

            public bool isLogisticsAndDelivery { get; set; }

            public bool isPrint { get; set; }

            public bool isCainiaoPrint { get; set; }

            public bool isGetNewCode { get; set; }
        }
        #endregion

        #region 添加菜鸟SDK
        // Regs
        private static object _lock = new object();
        private static string regexStr = @"\$(1[0-9]{10})\$#([0-9]{4})#|\$(95[0-9]{5})\$#([0-9]{8})#";

        private static string regexStrNew = @"\$(1[0-9]{10})|\$#([0-9]{4})#|\$(95[0-9]{5})|\$#([0-9]{8})#";

        public delegate int ClosePrinterManager();

        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// The attribute lets the delegate be marshaled to native code as a stdcall callback; the
        /// text arrives as a raw IntPtr that the handler has to read itself.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
        #endregion

    }
}
