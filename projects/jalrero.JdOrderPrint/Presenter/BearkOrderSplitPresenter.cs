/*
 * Splits orders into child orders through the order API reached via ToolServer.JD.Order, downloads
 * the children, and removes each parent whose children all downloaded. SplitProduct works in
 * passes. It groups products by Ordercode and records logistics details. It builds one
 * OrderSplitApplyParam XML per order and buckets it by shop id. It commits each XML and downloads
 * every returned child through the download service, copying the recorded logistics onto each
 * child row. Once all shops are done, it deletes the collected parents. Start only opens the split
 * dialog with this presenter attached.
 */
using BeltaRel.Request.Order;
using BeltaRel.Response.Order;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.JdOrderPrint.View;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace jalrero.JdOrderPrint.Presenter
{
    public class BearkOrderSplitPresenter: IBearkOrderSplitPresenter
    {
        private readonly IDownloadOfOrderDetailService _DownloadService;
        private readonly IOrderListService _OrderListService;
        public BearkOrderSplitPresenter(IDownloadOfOrderDetailService DownloadService,IOrderListService OrderListService)
        {
            this._DownloadService = DownloadService;
            this._OrderListService = OrderListService;
        }
        /// <summary>
        /// Opens the split dialog modally with this presenter attached, so the view has a route
        /// back to SplitProduct.
        /// </summary>
        public void Start(IList<Bill_orderProduct> Products) {
            var BearkOrderSplitView = new BearkOrderSplitView() { Presenter = this };
            BearkOrderSplitView.Init(Products);
            BearkOrderSplitView.ShowDialog();
        }
        public void SplitProduct(IList<Bill_orderProduct> ProductList) {
            // desc ends up holding the SplitDesc of the last product in the whole list, and that
            // one text goes into the desc element of every order's XML.
            var desc = string.Empty;
            // Keys are parent order codes. Products sharing an Ordercode join one group: three
            // products from order A and one from B give two groups.
            var BillProductGroupList = new Dictionary<string, IList<Bill_orderProduct>>();
            var LogisticsList = new Dictionary<string, Logistics>();
            foreach (var Product in ProductList)
            {
                if (!BillProductGroupList.ContainsKey(Product.Ordercode))
                {
                    BillProductGroupList[Product.Ordercode] = new List<Bill_orderProduct>();
                }
                desc = Product.SplitDesc;
                BillProductGroupList[Product.Ordercode].Add(Product);
                // Only products with a logistics number record logistics. If several products of
                // one order carry one, the last product wins.
                if (!string.IsNullOrEmpty(Product.Logisticsno)) {
                    LogisticsList[Product.Ordercode] = new Logistics() { 
                        Logisticscompany = Product.Logisticscompany,
                        Logisticscompanyid = Product.Logisticscompanyid,
                        Logisticsno = Product.Logisticsno
                    };
                }
            }
            // Maps shop id to the XML payloads of that shop's orders, so each commit is made under
            // the matching shop id.
            var ParamIdNameDict = new Dictionary<int, IList<OrderCodeXml>>();
            foreach (var item in BillProductGroupList)
            {
                // ShopId takes the value of the last product in the group. It stays 0 when no
                // product carries a shop, and such orders are never submitted.
                int ShopId = 0;
                var builder = new StringBuilder();
                builder.Append("<OrderSplitApplyParam>");
                builder.Append("<orderId>" + item.Key + "</orderId>");
                builder.Append("<systemName>poporderjos</systemName>");
                builder.Append("<systemId>YOUR_SYSTEM_ID</systemId>");
                builder.Append("<type>11</type>");
                builder.Append("<skuGroups>");
                foreach (var p in item.Value)
                {
                    ShopId = p.ShopId;
                    // Each unit becomes its own SkuGroup with num 1. A product with SplitNums 3
                    // adds three groups; SplitNums 0 or less adds none.
                    for (int i = 0; i < p.SplitNums; i++)
                    {
                        builder.Append("<SkuGroup>");
                        builder.Append("<skuInfoList>");
                        builder.Append("<SkuInfo>");
                        builder.Append("<skuId>" + p.Skuonlinekey + "</skuId>");
                        builder.Append("<num>1</num>");
                        builder.Append("</SkuInfo>");
                        builder.Append("</skuInfoList>");
                        builder.Append("<groupContent/>");
                        builder.Append("</SkuGroup>");
                    }
                }
                builder.Append("</skuGroups>");
                builder.Append("<code>1</code>");
                builder.Append("<desc>" + desc + "</desc>");
                builder.Append("</OrderSplitApplyParam>");
                if (ShopId > 0)
                {
                    if (!ParamIdNameDict.ContainsKey(ShopId))
                    {
                        ParamIdNameDict[ShopId] = new List<OrderCodeXml>();
                    }
                    ParamIdNameDict[ShopId].Add(new OrderCodeXml()
                    {
                        OrderCode = item.Key,
                        ParamXml = builder.ToString()
                    });
                }
            }
            // FailList holds the parent order codes to delete at the end. Only parents whose
            // children all downloaded are added, and each code is added once.
            var FailList = new List<string>();
            foreach (var ParamIdName in ParamIdNameDict)
            {
                var ShopId = ParamIdName.Key;
                // The shop is looked up once per shop id and passed to every child download for
                // that shop.
                Sys_shop shop = ToolServer.ShopData.GetShopById(ShopId);
                foreach (var Item in ParamIdName.Value)
                {
                    var request = new OrderOrderSplitCommitXmlRequest();
                    request.param = Item.ParamXml;
                    // A commit counts as a split only when the response carries a non-empty
                    // childOrders list.
                    OrderOrderSplitCommitXmlResponse response = ToolServer.JD.Order.OrderOrderSplitCommitXml(request, ParamIdName.Key);
                    if (response != null && response.apiSafResult != null && response.apiSafResult.orderSplitInfo != null && response.apiSafResult.orderSplitInfo.childOrders != null && response.apiSafResult.orderSplitInfo.childOrders.Count>0)
                    {
                        // This stays false for the rest of this order once any child download
                        // fails, so the parent is not queued for deletion.
                        var DownloadSuccessed = true;
                        foreach (var childOrder in response.apiSafResult.orderSplitInfo.childOrders)
                        {
                            if (_DownloadService.DwonLoadDetialByOrderId(shop, childOrder.orderId))
                            {
                                // The parent's logistics are written onto the child row matched by
                                // the child order id. Parents without a logistics number leave
                                // their children untouched.
                                if (LogisticsList.ContainsKey(Item.OrderCode))
                                {
                                    var lgck = LogisticsList[Item.OrderCode];
                                    this._OrderListService.ExecuteBillOrderBySql("update Bill_order set logisticscompanyid='" + EscapeSql(lgck.Logisticscompanyid) +
                                        "',logisticscompany='" + EscapeSql(lgck.Logisticscompany) + "',logisticsno='" + EscapeSql(lgck.Logisticsno) +
                                        "'  where Ordercode='" + EscapeSql(childOrder.orderId) + "' ");
                                }
                            }
                            else
                            {
                                DownloadSuccessed=false;
                                Log.WriteLog("拆单下载订单号失败!订单编号:" + childOrder.orderId);
                            }
                        }

                        // The parent is queued only after all its children were tried, and only
                        // when every one of them was downloaded.
                        if (DownloadSuccessed && !FailList.Contains(Item.OrderCode))
                        {
                            FailList.Add(Item.OrderCode);
                        }
                    }
                    else
                    {
                        // Reached when any step of the response chain is null or childOrders is
                        // empty. The raw body is logged when present, otherwise a fixed note. The
                        // parent is not queued for deletion.
                        Log.WriteLog("拆单失败!" + ((response != null && !string.IsNullOrEmpty(response.Body)) ? response.Body : "body为空!"));
                    }
                }
            }
            // Deletion runs only after every shop has been processed.
            foreach (var ordercode in FailList) {
                this._OrderListService.ExecuteBillOrderBySql("delete Bill_order where Ordercode='" + EscapeSql(ordercode) + "' ");
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal: a'b becomes
        /// a''b. Null returns null, which string concatenation turns into an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Pairs a parent order code with its built split XML. Childid is never set in this file.
        /// </summary>
        public class OrderCodeXml {
            public string OrderCode { get; set; }
            public string ParamXml { get; set; }
            public string Childid { get; set; }
        }

        /// <summary>
        /// Logistics fields copied from a product and later written onto that order's child rows.
        /// </summary>
        public class Logistics {
            public string Logisticscompanyid { get; set; }
            public string Logisticscompany { get; set; }
            public string Logisticsno { get; set; }
        }
    }
}
