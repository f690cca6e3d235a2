/*
 * Data access for splitting and printing logistics waybills. Most methods obtain a database
 * session for the given sysid from SessionHelper and read or write delivery addresses, shop
 * defaults, orders, order products and item short names. The ship-template methods instead use the
 * inherited Session, so they do not depend on a sysid. A shop's default delivery address takes two
 * reads: the shop's Sys_ShopDefault row first, then the address it points to.
 */
namespace Jalrero.OrderCommon.LogisticsTmp.Dao
{
    using Jalrero.OrderCommon.Common;
    using Jalrero.OrderCommon.Common.Dao;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.LogisticsTmp;
    using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
    using Jalrero.OrderCommon.LogisticsTmp.IDao;
    using jalrero.Tool.LogisticCompany;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    /// <summary>
    /// Each method is independent and keeps no state between calls; callers pick the tenant
    /// database by passing sysid.
    /// </summary>
    public class LogisticsSplitSinglePrintDao : CommonBaseDao, ILogisticsSplitSinglePrintDao, IDaoBase
    {
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList(int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetAllEntity<Bill_deliveryAddress>();
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// The shopId-style name does not filter anything: the condition 1=1 matches all rows, so
        /// every delivery address in the sysid database is returned as a table.
        /// </summary>
        public DataTable GetPeopleByShopId(int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetDataTable<Bill_deliveryAddress>("1=1", new object[0]);
        }

        /// <summary>
        /// Returns null when the shop has no default row; otherwise only the first default row's
        /// deliveryAddressId is used to look up the address.
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId, int sysid)
        {
            DataTable shopDefaultByShopId = this.GetShopDefaultByShopId(shopId, sysid);
            if (shopDefaultByShopId.Rows.Count == 0)
            {
                return null;
            }
            return SessionHelper.GetSessionBySysId(sysid).GetFristEntityByWhere<Bill_deliveryAddress>("id ={0}", new object[] { shopDefaultByShopId.Rows[0]["deliveryAddressId"] });
        }

        public DataTable GetShopDefaultByShopId(int shopId, int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetDataTable<Sys_ShopDefault>("shopId ={0}", new object[] { shopId });
        }

        /// <summary>
        /// Returns non-base templates first, then the base templates that no non-base template
        /// derives from. A null show applies no show filter; true or false restricts both queries
        /// to show=1 or show=0.
        /// </summary>
        public List<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            List<Sys_shipTemplate> list = new List<Sys_shipTemplate>();
            string str = "isBase = 0";
            if (show.HasValue)
            {
                if (show.Value)
                {
                    str = str + " and show=1";
                }
                else
                {
                    str = str + " and show=0";
                }
            }
            foreach (Sys_shipTemplate sys_template in Session.GetEntityListByWhere<Sys_shipTemplate>(str, null))
            {
                list.Add(sys_template);
            }
            string prototypeIds = "";
            // Prototype ids are gathered from all non-base templates regardless of show. For
            // example, non-base templates with Prototypeid 3 and 7 produce "isBase <> 0 and id not
            // in(3,7)". Base templates 3 and 7 are then replaced by their derived copies in the
            // result.
            foreach (Sys_shipTemplate sys_template2 in Session.GetEntityListByWhere<Sys_shipTemplate>("isBase = 0", null))
            {
                if (prototypeIds == "")
                {
                    prototypeIds = sys_template2.Prototypeid.ToString();
                    continue;
                }
                prototypeIds = prototypeIds + "," + sys_template2.Prototypeid.ToString();
            }
            // With no non-base templates the list would be empty and "not in()" would be invalid,
            // so every base template is queried instead.
            if (prototypeIds == "")
            {
                str = "isBase <> 0";
            }
            else
            {
                str = "isBase <> 0 and id not in(" + prototypeIds + ")";
            }
            if (show.HasValue)
            {
                if (show.Value)
                {
                    str = str + " and show=1";
                }
                else
                {
                    str = str + " and show=0";
                }
            }
            foreach (Sys_shipTemplate sys_template3 in Session.GetEntityListByWhere<Sys_shipTemplate>(str, null))
            {
                list.Add(sys_template3);
            }
            return list;
        }

        public DataTable GetShowShipCompnay()
        {
            // Lists each shown company once, taking it only from templates that no other template
            // uses as its prototype.
            string sql = "select distinct Shipcompanyid,Shipcompanyname from sys_shipTemplate where show=1 and id not in(select prototypeId from sys_shipTemplate)";
            return Session.GetDataTable(sql, null);
        }

        public IList<Bill_orderProduct> GetProductsByCode(string orderCode, int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetEntityListByWhere<Bill_orderProduct>("orderCode = {0}", new object[] { orderCode });
        }

        /// <summary>
        /// Returns an empty string, not null, when no short name is stored for the online key.
        /// </summary>
        public string GetShortTitleByOnlineKey(string onlineKey, int sysid)
        {
            Bill_itemShortName fristEntityByWhere = SessionHelper.GetSessionBySysId(sysid).GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", new object[] { onlineKey });
            if (fristEntityByWhere != null)
            {
                return fristEntityByWhere.Itemshortname;
            }
            return string.Empty;
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId, int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        public Bill_orders GetOrderByOrderCode(string ordercode, int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetFristEntityByWhere<Bill_orders>("ordercode={0}", new object[] { ordercode });
        }

        /// <summary>
        /// Runs every statement in one transaction, so a failure in any of them rolls back all of
        /// them. The exception is logged and not rethrown, so callers get no signal that nothing
        /// was saved. An empty list commits an empty transaction.
        /// </summary>
        public void SaveLogisticsBySql(List<string> sql, int sysid)
        {
            Session session = SessionHelper.GetSessionBySysId(sysid);
            try
            {
                session.BeginTransaction();
                foreach (string str in sql)
                {
                    session.ExecuteNonQuery(str, new object[0]);
                }
                session.Commit();
            }
            catch (Exception exception)
            {
                Log.WriteLog("修改物流信息失败!");
                Log.WriteLog(exception);
                session.Rollback();
            }
        }

        /// <summary>
        /// A null or empty list does nothing. Each order is updated by key on its own, with no
        /// surrounding transaction.
        /// </summary>
        public void SaveOrder(IList<Bill_orders> orders, int sysid)
        {
            Session session = SessionHelper.GetSessionBySysId(sysid);
            if ((orders != null) && (orders.Count >= 1))
            {
                foreach (Bill_orders orders2 in orders)
                {
                    session.UpdateByKey<Bill_orders>(orders2, new object[0]);
                }
            }
        }

        /// <summary>
        /// Unlike SaveOrder, listOrder must not be null. An order passed in without a logistics
        /// number takes the number already stored under its order code, so the update does not
        /// blank an existing number. The passed objects are modified.
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_orders> listOrder, int sysid)
        {
            Session session = SessionHelper.GetSessionBySysId(sysid);
            new StringBuilder();
            foreach (Bill_orders orders in listOrder)
            {
                if (string.IsNullOrEmpty(orders.Logisticsno))
                {
                    Bill_orders fristEntityByWhere = session.GetFristEntityByWhere<Bill_orders>("Ordercode = {0}", new object[] { orders.Ordercode });
                    if ((fristEntityByWhere != null) && !string.IsNullOrEmpty(fristEntityByWhere.Logisticsno))
                    {
                        orders.Logisticsno = fristEntityByWhere.Logisticsno;
                    }
                }
                session.UpdateByKey<Bill_orders>(orders, new object[0]);
            }
        }

        /// <summary>
        /// Keeps at most one default row per shop. If a row exists, its Id is copied into
        /// shopDefault, so the update by key overwrites that row instead of adding another. Null
        /// input is ignored. Failures are logged and not rethrown.
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault, int sysid)
        {
            if (shopDefault != null)
            {
                try
                {
                    Session session = SessionHelper.GetSessionBySysId(sysid);
                    DataTable table = session.GetDataTable<Sys_ShopDefault>("shopId = {0}", new object[] { shopDefault.Shopid });
                    if (table.Rows.Count == 0)
                    {
                        session.InsertOrUpdateByKey<Sys_ShopDefault>(shopDefault, new object[0]);
                    }
                    else
                    {
                        shopDefault.Id = DataConvert.ToInt(table.Rows[0]["Id"].ToString());
                        session.UpdateByKey<Sys_ShopDefault>(shopDefault, new object[0]);
                    }
                }
                catch (Exception exception)
                {
                    Log.WriteLog("设置店铺发货人失败！" + exception);
                }
            }
        }

        /// <summary>
        /// Looks products up by the order's numeric id column, whereas GetProductsByCode matches on
        /// the order code.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId, int sysid)
        {
            return SessionHelper.GetSessionBySysId(sysid).GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", new object[] { orderId });
        }
    }
}
