/*
 * Gathers data for printing orders and shipping labels, and keeps waybill and logistics-number
 * counters. Label flags and template fields come from a new ShipTemplateDao on each call.
 * Electronic waybill content comes from DzmdSetPrintContentDao, and waybill counts come from
 * WaybillCountDao. Order products, addresses and short names are read through the inherited
 * Session, while the sysId overloads and the logistics-number counters use a session chosen by
 * sysId. Both product-line queries sort by outerCode and then productSellProperty.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.OrderSaleQuery.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        #region IOrdersPrintDao 成员

        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            // Builds show/hide flags for five product fields on a template's label. Each flag is
            // copied from the Show value of the first label row that matches the template id and a
            // fixed label name. When no row matches, the flag keeps the default of a new
            // LoginsiticsLabelShowEntity.
            LoginsiticsLabelShowEntity lableShowEnt = new LoginsiticsLabelShowEntity();

            ShipTemplateDao shipTempDao = new ShipTemplateDao();

            // The lableEnt variable is reused for every lookup, so each if block reads only the
            // row fetched just before it.
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable lableEnt = shipTempDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");

            if (lableEnt != null)
            {
                lableShowEnt.ProCodeIsShow = lableEnt.Show;
            }

            lableEnt = shipTempDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");

            if (lableEnt != null)
            {
                lableShowEnt.ProNameIsShow = lableEnt.Show;
            }

            lableEnt = shipTempDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");

            if (lableEnt != null)
            {
                lableShowEnt.ProNumsIsShow = lableEnt.Show;
            }

            lableEnt = shipTempDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");

            if (lableEnt != null)
            {
                lableShowEnt.ProSellPropertyIsShow = lableEnt.Show;
            }

            lableEnt = shipTempDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");

            if (lableEnt != null)
            {
                lableShowEnt.ProShortNameIsShow = lableEnt.Show;
            }

            return lableShowEnt;
        }


        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            ShipTemplateDao shipTempDao = new ShipTemplateDao();
            // Returns the template's label rows whose name starts with the fixed prefix in the
            // like pattern.
            return shipTempDao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId); ;
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            // Looks up the address by primary key, unlike the where-based id lookups used
            // elsewhere.
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            // When no short-name row matches onlineKey, the method returns an empty string, not
            // null.
            Bill_itemShortName itemDetail = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (itemDetail != null)
            {
                return itemDetail.Itemshortname;
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the short title among product lines rather than in the short-name table. If the
        /// product has an Ordercode, it uses the first line with that orderCode; otherwise it uses
        /// the first line with the same Productname. It returns that line's Shorttitle, or an empty
        /// string when no row or no title is found.
        /// </summary>
        public string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt)
        {
            if (!string.IsNullOrEmpty(billProductEnt.Ordercode))
            {
                Bill_orderProduct itemDetail = Session.GetFristEntityByWhere<Bill_orderProduct>("orderCode = {0}", billProductEnt.Ordercode);
                if (itemDetail != null && !string.IsNullOrEmpty(itemDetail.Shorttitle))
                {
                    return itemDetail.Shorttitle;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                Bill_orderProduct itemDetail = Session.GetFristEntityByWhere<Bill_orderProduct>("Productname = {0}", billProductEnt.Productname);
                if (itemDetail != null && !string.IsNullOrEmpty(itemDetail.Shorttitle))
                {
                    return itemDetail.Shorttitle;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            // The condition "0={0}" with 0 is always true, so every short-name row is returned.
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}",0);
        }

        public string ToolCode { get; set; }

        public string SelectDzmdPrdInfo(string id)
        {
            DzmdSetPrintContentDao setPrintContentDao = new DzmdSetPrintContentDao();
            return setPrintContentDao.SelectDzmdPrdInfo(id);
        }

        public Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            // Only the first dictionary entry is used: its first order's Logisticsprinttmpid loads
            // the template, then the loop breaks. An empty dictionary returns null, and the first
            // list must hold at least one order or the [0] index throws.
            ShipTemplateDao shipTemplateDao = new ShipTemplateDao();

            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemplate = null;

            foreach (string key in dicPrinterNameAndSinglePrint.Keys)
            {
                shipTemplate = shipTemplateDao.GetShipTemplateById(dicPrinterNameAndSinglePrint[key][0].Logisticsprinttmpid);
                break;
            }
            return shipTemplate;
        }
        public IList<Bill_orderProduct> GetBillOrderProducts(int sysId, int orderId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            return solve.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        public void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount)
        {
            WaybillCountDao waybillCountDao = new WaybillCountDao();
            waybillCountDao.SaveWaybillCount(waybillCount);
        }

        public Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            WaybillCountDao waybillCountDao = new WaybillCountDao();
            return waybillCountDao.GetWaybillCount(logisticsNo, operationType);
        }

        /// <summary>
        /// Forwards to WaybillCountDao's three-argument GetWaybillCount and returns its bool
        /// unchanged.
        /// </summary>
        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            WaybillCountDao waybillCountDao = new WaybillCountDao();
            return waybillCountDao.GetWaybillCount(logisticsNo, operationType, str);
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount, int sysId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);

            // An Id above zero marks a row that is already stored, so it is updated by key; zero
            // or negative ids are inserted as new rows.
            if (bill_LogisticsNoCount.Id > 0)
            {
                solve.UpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
            else
            {
                solve.Insert<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode, int sysId)
        {
            Session solve = SessionHelper.GetSessionBySysId(sysId);
            // Returns the first counter row whose ordercode matches, read from the session chosen
            // by sysId.
            return solve.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }
        #endregion
    }
}
