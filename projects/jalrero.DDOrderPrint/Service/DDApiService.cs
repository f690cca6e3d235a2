/*
 * Ships orders through the Dangdang SDK and reports the result as text, where an empty string
 * means success. DealItem chooses between Dangdang's own delivery and courier delivery. The
 * courier path gets the courier details from ToolServer.BaseData and the order's products from the
 * order-list service, then checks the response per order.
 */
using System.Collections.Generic;
using DangDangSDK;
using DangDangSDK.Domain.Order;
using DangDangSDK.Request.Order;
using DangDangSDK.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class DDApiService
    {
        private IOrderListService _orderListService;

        public DDApiService(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }
        /// <summary>
        /// 当当接口发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <param name="logisticType">2当当配送</param>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order, int logisticType)
        {
            switch (logisticType)
            {
                case 1:
                    {
                        return SendExpress(shop, order);
                    }
                case 2:
                    {
                        return DdSend(shop, order);

                    }
                default:
                    {
                        return SendExpress(shop, order);
                    }
            }
        }
        /// <summary>
        /// 获取当当订单中的子商品订单编号
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public string GetProductIds(string ordercode)
        {
            // Example: child order codes "C1" and "C2" give "C1,C2"; the trailing comma is trimmed
            // away.
            string ids = string.Empty;
            IList<Bill_orderProduct> productList = _orderListService.GetOrderProductListByOrderCode(ordercode);
            for (int i = 0; i < productList.Count; i++)
            {
                ids = ids + productList[i].ChildOrderCode+",";
            }
            return ids.Trim(new char[] { ',' });
        }

        /// <summary>
        /// 当当送货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string DdSend(Sys_shop shop, Bill_order order)
        {
            // Success means a non-null response whose OrdersList has at least one entry; the
            // content of the entries is not checked.
            OrderGoodsDdsendRequest request = new OrderGoodsDdsendRequest();
            request.O = order.Ordercode;
            OrderGoodsDdsendResponse response = ToolServer.DD.Order.OrderGoodsDdsend(request, shop.Id);

            if (response != null)
            {
                if (response.OrdersList == null || response.OrdersList.Count <= 0)
                {
                    return "发货失败";
                }
            }
            else
            {
                return "发货请求失败";
            }
            return string.Empty;
        }

        private string SendExpress(Sys_shop shop, Bill_order order)
        {
            OrderGoodsSendRequest request = new OrderGoodsSendRequest();
            OrderInfo orderInfo = new OrderInfo();
            // The mapped courier supplies name, phone value and short code. If no mapping exists,
            // the fallback lookup fills only the name and a fixed phone, and no short code.
            Sys_sysShipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid,13);
            Sys_shipCompany deShipCompany;
            if (shipCompany != null)
            {
                orderInfo.LogisticsName = shipCompany.Name;
                orderInfo.LogisticsTel = shipCompany.Value;
                orderInfo.logisticsNameAb = ConvertlogisticsCpCode(shipCompany.Name);
            }
            else
            {
                deShipCompany = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
                if (deShipCompany != null)
                {
                    orderInfo.LogisticsName = deShipCompany.Name;
                    orderInfo.LogisticsTel = "00000000";
                }
            }
            orderInfo.LogisticsOrderID = order.Logisticsno;
            orderInfo.OrderId = order.Ordercode;

            // The list is attached to goodsInfo while still empty; orderInfo, added further down,
            // still appears because goodsInfo holds the same list instance.
            List<OrderInfo> list = new List<OrderInfo>();
            SendGoodsInfo goodsInfo = new SendGoodsInfo();
            goodsInfo.OrdersList = list;

            IList<Bill_orderProduct> productList = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            List<ItemInfo> itemInfos = new List<ItemInfo>();
            if (productList != null)
            {
                //发货主订单相关商品
                foreach (Bill_orderProduct orderProduct in productList)
                {
                    ItemInfo itemInfo = new ItemInfo();
                    // One item per product of the order: SKU outer code as item id, quantity as
                    // text, and online key as the sub-order id.
                    itemInfo.ItemId = DataConvert.ToLong(orderProduct.Skuoutercode);
                    itemInfo.SendGoodsCount = DataConvert.ToString(orderProduct.Nums);
                    //子订单号
                    itemInfo.ProductItemId = orderProduct.Productonlinekey;
                    itemInfos.Add(itemInfo);
                }

            }
            goodsInfo.SendGoodsList = itemInfos;
            request.SendGoodsInfo = goodsInfo;
            // The same item list goes on both the goods info and the order info.
            orderInfo.SendGoodsList = itemInfos;
            list.Add(orderInfo);

            OrderGoodsSendResponse response = ToolServer.DD.Order.OrderGoodsSend(request, shop.Id);
            if (response == null)
            {
                return "发货请求失败";
            }
            try
            {
                // A missing result or an empty order list counts as failure, and the raw body is
                // logged.
                if (response.Result == null || response.Result.OrdersList == null || response.Result.OrdersList.Count <= 0)
                {
                    Log.WriteLog(response.Body);
                    return "发货请求失败";
                }
                foreach (SendOrderInfo sendInfo in response.Result.OrdersList)
                {
                    // The first entry whose code is not "0" returns its operation text as the
                    // error.
                    if (sendInfo.OrderOperCode != "0")
                    {
                        return sendInfo.OrderOperation;
                    }
                }
            }
            catch
            {
                if (response.Body.Contains("<orderOperCode>0</orderOperCode>") || response.Body.Contains("<orderOperation>发货成功</orderOperation>"))
                {
                    return string.Empty;
                }
                Log.WriteLog(response.Body);
                return "发货请求失败";
            }
            return string.Empty;
        }

        /// <summary>
        /// Exact name match only; any name not listed returns "", which leaves the short code
        /// empty.
        /// </summary>
        public string ConvertlogisticsCpCode(string name)
        {
            switch (name)
            {
                case "中通快递":
                    return "ZTO";
                case "韵达快递":
                    return "YUNDA";
                case "申通快递":
                    return "STO";
                case "圆通快递":
                    return "YTO";
                case "顺丰快递":
                    return "SF";
                case "全峰快递":
                    return "QFKD";
                case "百世汇通快递":
                    return "BEST";
                case "天天快递":
                    return "TTKDEX";
                case "宅急送快递":
                    return "ZJS";
                case "国通快递":
                    return "GTO";
                case "龙邦快递":
                    return "LB";
                case "安能快递":
                    return "ANE56";
                case "优速快递":
                    return "UC";
                case "EMS":
                    return "EMS";
                case "快捷快递":
                    return "FAST";
                case "中铁物流":
                    return "CRE";
                case "德邦物流":
                    return "CRE";
                case "邮政":
                    return "YZ";
                case "跨越速运":
                    return "KYSY";
                case "极兔速递":
                    return "JT";
                default:
                    return "";
            }
            //CRE-中铁物流
            //UC-优速物流
        }


    }
}
