// OrdersPrintDao: the implementer of IOrdersPrintDao (no part of this tool holds it): the goods' short names, an order's lines and its sender for
// the delivery-note print, after the Jd tool's copy.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 商品（及 SKU）的简称：先按 SKU，再按商品；没有时为空串
        /// </summary>
        public string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey)
        {
            Bill_itemShortName item = null;
            if (!string.IsNullOrEmpty(skuOnlineKey))
            {
                item = Session.GetFristEntityByWhere<Bill_itemShortName>("skuId={0} and itemshortname is not null", new object[] { skuOnlineKey }, true);
            }
            if (item == null)
            {
                item = Session.GetFristEntityByWhere<Bill_itemShortName>("onlinekey={0} and itemshortname is not null", new object[] { onlineKey }, true);
            }
            return item != null ? item.Itemshortname : string.Empty;
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            return Session.GetEntityListByWhere<Bill_itemShortName>("itemshortname is not null");
        }
    }
}
