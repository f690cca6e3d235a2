/*
 * Adds logging, shop authorization and single-order reprint and preview to the order print
 * presenter. SaveLog regroups orders from lists keyed by code into lists per shop and writes one
 * system log record per shop, holding the shop's user name and its order codes joined by commas.
 * RepeatPrint and RepeatView each wrap one order, and its converted form from GetConvertOrder, in
 * single-entry dictionaries under the key "1". They then pass these to the single logistics print
 * service, either to print or to preview.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.Print;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
     
        /// <summary>
        /// JobID回调的委托
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        /// <summary>
        /// 保存日志
        /// </summary>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders from all input keys are merged by Shopid; null or empty lists are skipped, so
            // a shop appears only if it has at least one order.
            Dictionary<int, IList<Bill_order>> shopTrades = new Dictionary<int, IList<Bill_order>>();
            foreach (var code in trades.Keys)
            {
                if (trades[code] != null && trades[code].Count > 0)
                {
                    foreach (Bill_order trade in trades[code])
                    {
                        if (shopTrades.ContainsKey(trade.Shopid))
                        {
                            shopTrades[trade.Shopid].Add(trade);
                        }
                        else
                        {
                            shopTrades.Add(trade.Shopid, new List<Bill_order> { trade });
                        }
                    }
                }

            }

            foreach (var shopId in shopTrades.Keys)
            {
                if (shopTrades[shopId] != null && shopTrades[shopId].Count > 0)
                {
                    Sys_sysLog log = new Sys_sysLog();
                    // Shop details come from the first order's Shopid, which equals the dictionary
                    // key because grouping used Shopid.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopTrades[shopId][0].Shopid);
                    log.Userid = shop.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string ordercodes = string.Empty;
                    foreach (Bill_order trade in shopTrades[shopId])
                    {
                        // For two orders with codes A1 and B2 this builds "A1,B2,", and the Trim
                        // below removes the trailing comma, giving "A1,B2".
                        ordercodes += trade.Ordercode + ",";
                    }
                    log.Tradeids = ordercodes.Trim(',');//打印订单号
                    log.Method = "order";//API方法
                    log.TouchFiles = "";
                    log.ShopId = shop.Id;
                    log.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
        }
        /// <summary>
        /// 授权
        /// </summary>
        public void ShowJDShop()
        {
            // Asks the shared shop data to add a shop of the JDNewShop type.
            bool f = ToolServer.ShopData.AddNewShopBySys(new[] { (int)EShopType.JDNewShop });
        }

        public void RepeatPrint(Bill_order order)
        {
            string message = string.Empty;

            // The service takes input shaped as a batch, so a single order is wrapped as a
            // one-item list under key "1", and its converted form goes under the same key in the
            // parallel dictionary.
            var orders1 = new Dictionary<string, IList<Bill_order>>();
            var tempOrders1 = new List<Bill_order>();
            tempOrders1.Add(order);
            orders1.Add("1", tempOrders1);

            var cOrders1 = new Dictionary<string, IList<Bill_orders>>();
            var temp1 = new List<Bill_orders>();

            var cOrder = GetConvertOrder(order);
            temp1.Add(cOrder);

            cOrders1.Add("1", temp1);
            // The second argument is null and the CaiNiao flag comes from the order itself;
            // message is passed by ref so the service can write to it, but it is not read
            // afterwards.
            _ordersPrintLogisticsSingleService.LogisticsPrinted(orders1, null, order.IsCaiNiaoPrint, cOrders1, ref message);


        }

        public void RepeatView(Bill_order order)
        {
            string message = string.Empty;

            var orders1 = new Dictionary<string, IList<Bill_order>>();
            var tempOrders1 = new List<Bill_order>();
            tempOrders1.Add(order);
            orders1.Add("1", tempOrders1);

            var cOrders1 = new Dictionary<string, IList<Bill_orders>>();
            var temp1 = new List<Bill_orders>();

            var cOrder = GetConvertOrder(order);
            temp1.Add(cOrder);

            cOrders1.Add("1", temp1);
            // Same input as RepeatPrint, but it calls the preview method instead of printing.
            _ordersPrintLogisticsSingleService.LogisticsPrintedView(orders1, null, order.IsCaiNiaoPrint, cOrders1, ref message);


        }
    }
}
