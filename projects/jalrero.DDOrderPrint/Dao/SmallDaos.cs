// The small daos of this tool's services (part 252: BillOfLoadingService, InvoiceTmpService, PrintSetService, ChooseDiffPeopleService,
// BatchEditPrintInfoService); no part of this tool holds them, written after the Pinduoduo tool's daos of the same names (part 124, as the
// Mengtui tool's copies hold them): the bill of loading's products, the delivery-note templates (the DeliveryTmp module's), the print
// settings, the shops' default senders and the orders whose print information is edited together.
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;

namespace jalrero.DDOrderPrint.Dao
{
    public class BillOfLoadingDao : CommonBaseDao, IBillOfLoadingDao, IDaoBase
    {
        /// <summary>
        /// 所选订单（以逗号分隔的ID）的商品，按商家编码、销售属性排序；没有可用的ID时为空
        /// </summary>
        public IList<Bill_orderProduct> GetBillProdect(string orderIds)
        {
            List<int> ids = new List<int>();
            foreach (string part in (orderIds ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    ids.Add(id);
                }
            }
            if (ids.Count == 0)
            {
                return new List<Bill_orderProduct>();
            }
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id in (" + string.Join(",", ids) + ") order by outerCode,productSellProperty");
        }
    }

    public class InvoiceTmpDao : CommonBaseDao, IInvoiceTmpDao
    {
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().GetAllInvoiceTem("del=0");
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            new Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao().Delete(invoiceTmp);
        }
    }

    /// <summary>
    /// 打印设置（一行）
    /// </summary>
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            Session.InsertOrUpdateByKey(entity);
        }
    }

    public class ChooseDiffPeopleDao : CommonBaseDao, IChooseDiffPeopleDao, IDaoBase
    {
        /// <summary>
        /// 网店默认的发货人（没有设置时为 null）
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            DataTable dt = GetShopDefaultByShopId(shopId);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", new object[] { dt.Rows[0]["deliveryAddressId"] });
        }

        /// <summary>
        /// 获取所有发货人信息
        /// </summary>
        public DataTable GetPeopleByShopId()
        {
            return Session.GetDataTable<Bill_deliveryAddress>("1=1", new object[0]);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return Session.GetDataTable<Sys_ShopDefault>("shopId ={0}", new object[] { shopId });
        }

        /// <summary>
        /// 设置网店的默认发货人：每个网店一行，已有时更新
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            if (shopDefault == null)
            {
                return;
            }
            try
            {
                DataTable dt = Session.GetDataTable<Sys_ShopDefault>("shopId = {0}", new object[] { shopDefault.Shopid });
                if (dt.Rows.Count == 0)
                {
                    Session.InsertOrUpdateByKey<Sys_ShopDefault>(shopDefault);
                }
                else
                {
                    shopDefault.Id = DataConvert.ToInt(dt.Rows[0]["Id"].ToString());
                    Session.UpdateByKey<Sys_ShopDefault>(shopDefault);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog("设置店铺发货人失败！" + exp);
            }
        }
    }

    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao, IDaoBase
    {
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
        }

        /// <summary>
        /// 这些ID的订单（没有ID时为 null）
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderIds)
        {
            if (orderIds == null || orderIds.Count < 1)
            {
                return null;
            }
            return Session.GetEntityListByWhere<Bill_order>("id in (" + string.Join(",", orderIds) + ")");
        }

        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// 快递单模版（订单模块的模版库中显示的）
        /// </summary>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetAllShipTemplate(true);
        }

        public void UpdateBill(IList<Bill_order> billOrders)
        {
            Session session = Session;
            foreach (Bill_order order in billOrders)
            {
                session.UpdateByKey(order);
            }
        }
    }
}
