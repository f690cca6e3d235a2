/*
 * Builds web links from a platform id. GetOrderUrlBySysId returns only a prefix that stops where
 * an order id goes, and the caller appends the id. GetProductUrlBySysId appends colOnlineKey
 * itself. Both return "" for an unlisted id. They list the same ids except 26, which has an order
 * prefix but no product link.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 根据平台Id获取订单链接
    /// </summary>
    public class UrlGetter
    {
        /// <summary>
        /// 根据平台Id获取订单链接
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static string GetOrderUrlBySysId(int sysId)
        {
            // The prefixes differ in where the appended id lands. Most end in a query parameter,
            // case 21 ends in a path separator, and cases 15 and 19 end inside a URL fragment.
            // Cases 15 and 19 return identical prefixes.
            switch (sysId)
            {
                case 1:
                    return "http://trade.taobao.com/trade/detail/trade_item_detail.htm?spm=a1z09.1.11.15.wCcFS2&bizOrderId=";

                case 9:
                    return "http://order.shop.jd.com/order/order_orderInfoPage.action?orderId=";

                case 12:
                    return "http://moms.suning.com/moms/delivery/orderdetails.action?b2corderno=";

                case 5:
                    return "https://mai.amazon.cn/gp/orders-v2/details?ie=UTF8&orderID=";

                case 7:
                    return "http://trade.1688.com/order/unify_seller_detail.htm?orderId=";

                case 10:
                    return "http://shangjia.yhd.com/order/merchantSale/merchantSoDetail.action?soRpcDto.orderId=";

                case 11:
                    return "http://gongxiao.tmall.com/supplier/order/order_detail.htm?orderId=";

                case 13:
                    return "http://mt.dangdang.com/order/detail/search?orderId=";

                case 15:
                    return "https://shop.meilishuo.com/deal/order/#/detail/";

                case 18:
                    return "http://d.weidian.com/vshop/1/CPC/order_detail.php?o=";

                case 19:
                    return "https://shop.meilishuo.com/deal/order/#/detail/";

                case 20:
                    return "http://www.xiaodian.com/pc/trade/order/detail/detail4seller?orderId=";

                case 21:
                    return "http://seller.zhe800.com/orders/";

                case 22:
                    return "https://koudaitong.com/v2/trade/order/detail.html?order_no=";

                case 26:
                    return "http://mms.yangkeduo.com/Pdd.html?sn=";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 根据平台Id获取订单链接
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static string GetProductUrlBySysId(int sysId, string colOnlineKey)
        {
            // colOnlineKey is concatenated as is, with no encoding. A null key concatenates as an
            // empty string, so sysId 13 with null gives the prefix followed directly by ".html".
            switch (sysId)
            {
                case 1:
                    return "http://item.taobao.com/item.htm?id=" + colOnlineKey;

                case 9:
                    return "http://item.jd.com/" + colOnlineKey;

                case 12:
                    return "http://product.suning.com/" + colOnlineKey + ".html";

                case 5:
                    return "http://www.amazon.cn/gp/product/" + colOnlineKey;

                case 7:
                    return "http://trade.1688.com/order/offer_snapshot.htm?order_entry_id=" + colOnlineKey;

                case 10:
                    return "http://item.yhd.com/item/" + colOnlineKey;

                case 11:
                    return "http://gongxiao.tmall.com/supplier/order/product_snapshot.htm?spm=a1z0g.15.1000465.1.WBVuVY&subOrderId=" + colOnlineKey;

                case 13:
                    return "http://product.dangdang.com/" + colOnlineKey + ".html";

                case 15:
                    return "http://www.meilishuo.com/share/item/" + colOnlineKey;

                case 18:
                    return "http://weidian.com/item.html?itemID=" + colOnlineKey;

                // Builds the same link as case 15.
                case 19:
                    return "http://www.meilishuo.com/share/item/" + colOnlineKey;

                case 20:
                    return "http://shop.mogujie.com/detail/" + colOnlineKey;

                case 21:
                    return "http://shop.zhe800.com/products/" + colOnlineKey;

                case 22:
                    // Only this case adds text after the key: an "activity" parameter with an
                    // empty value.
                    return "http://detail.koudaitong.com/show/goods?alias=" + colOnlineKey + "&activity=";
                // An unlisted id, including 26, returns "" and drops colOnlineKey entirely.
                default:
                    return "";
            }
        }
    }
}
