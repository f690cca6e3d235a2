// DownloadOfPDDDetailDao: saves the downloaded factory orders (pdd.fds.order.list.get / pdd.fds.order.get) into this tool's bill_order and
// bill_orderProduct; no part holds this tool's. Written after the Pinduoduo tool's DownloadOfPDDOrderDetailDao (part 124), for the
// one-product factory order: a new order is inserted, a known one (same order code and shop) updated and its product line replaced.
using System;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.Dao
{
    public class DownloadOfPDDDetailDao : CommonBaseDao, IDownloadOfPDDDetailDao
    {
        public string ToolCode { get; set; }

        /// <summary>
        /// 获取排序工具店铺对应的省市区的地区人员信息（拼多多厂商代发的系统ID）
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // 57: the platform id of Pinduoduo factory shops (SysEnum.CJDD)
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = 57;
            return shipSortingDao.GetDistrictIdAndCompanyId(57);
        }

        public bool SaveOrderDetail(OBLALIA.Response.fds.fdsOrder fdsOrder, Sys_shop shop, bool isCover, bool isSort, DataTable dt)
        {
            Session session = Session;
            session.BeginTransaction();
            try
            {
                Bill_order order = session.GetFristEntityByWhere<Bill_order>("ordercode = {0} and shopid = {1}", fdsOrder.orderMaskSn, shop.Id);
                bool isNew = order == null;
                if (isNew)
                {
                    order = new Bill_order();
                    order.Ordercode = fdsOrder.orderMaskSn;
                    order.Shopid = shop.Id;
                    order.Downloadtime = DateTime.Now;
                }
                order.State = OrderStateGetter.GetOrderStateByState(fdsOrder.status.ToString());
                order.Buyercustom1 = fdsOrder.mallMaskId;
                order.Buyercustom2 = fdsOrder.mallMaskName;
                order.Buyernick = fdsOrder.mallMaskName;
                order.Productname = fdsOrder.goodsName;
                order.ProductSellPropertys = fdsOrder.goodsSpec;
                order.Nums = fdsOrder.goodsNumber;
                order.Outercode = fdsOrder.productSn;
                order.Totalfee = fdsOrder.productPrice * fdsOrder.goodsNumber;
                order.Payment = order.Totalfee;
                order.Receiverdistrict = (fdsOrder.province + " " + fdsOrder.city + " " + fdsOrder.district).Trim();
                order.Orderremark = fdsOrder.remark;
                if (fdsOrder.allowTime > 0)
                {
                    order.Tradetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(fdsOrder.allowTime > 9999999999L ? fdsOrder.allowTime / 1000 : fdsOrder.allowTime).ToLocalTime();
                }
                order.Modifytime = DateTime.Now;
                order.Isdelete = 0;

                Bill_orderProduct product = new Bill_orderProduct();
                product.Ordercode = order.Ordercode;
                product.Productname = fdsOrder.goodsName;
                product.Productsellproperty = fdsOrder.goodsSpec;
                product.Nums = fdsOrder.goodsNumber;
                product.Price = fdsOrder.productPrice;
                product.Totalprice = fdsOrder.productPrice * fdsOrder.goodsNumber;
                product.Outercode = fdsOrder.productSn;
                product.Skuoutercode = fdsOrder.outskusn;
                product.Modifytime = DateTime.Now;

                if (isNew)
                {
                    session.Insert<Bill_order>(order);
                }
                else
                {
                    session.UpdateByKey<Bill_order>(order);
                    session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id = {0}", order.Id);
                }
                product.Bill_order_id = order.Id;
                session.Insert<Bill_orderProduct>(product);
                // the order's mall, once, for the download dialog's 按订单编号下载 (as the Douyin factory tool's download keeps its buyers)
                if (session.GetFristEntityByWhere<Bill_MallMaskShop>("mallMaskId = {0}", fdsOrder.mallMaskId) == null)
                {
                    session.Insert<Bill_MallMaskShop>(new Bill_MallMaskShop { ShopId = shop.Id, MallMaskId = fdsOrder.mallMaskId, MallMaskName = fdsOrder.mallMaskName, Modifytime = DateTime.Now });
                }
                session.Commit();
                return true;
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("保存订单" + fdsOrder.orderMaskSn + "失败，原因：" + ex.Message);
                return false;
            }
        }
    }
}
