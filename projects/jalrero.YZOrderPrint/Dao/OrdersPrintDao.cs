// OrdersPrintDao: what the delivery-note and express-slip prints (PrintDeleverBaseService, OrdersPrintLogisticsSingleService) read of an
// order: its products, sender address and product short names, the template's shown labels, and the waybill records; no part of this tool holds
// it, written after the purchase order tool's copy (projects/jalrero.CaiGouDan) and the order query tool's (068_jalreroOrderSaleQueryDao).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        public string ToolCode { get; set; }

        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0}", orderId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            return Session.GetEntityListByWhere<Bill_itemShortName>();
        }

        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            LoginsiticsLabelShowEntity lableShowEnt = new LoginsiticsLabelShowEntity();

            LogisticsShipTemplateDao shipTempDao = new LogisticsShipTemplateDao();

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
            LogisticsShipTemplateDao shipTempDao = new LogisticsShipTemplateDao();
            return shipTempDao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId); ;
        }

        public string GetShortTitleByOnlineKey(string onlineKey)
        {
            Bill_itemShortName itemDetail = Session.GetFristEntityByWhere<Bill_itemShortName>("onlineKey={0}", onlineKey);
            if (itemDetail != null)
            {
                return itemDetail.Itemshortname;
            }
            return string.Empty;
        }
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


        public string SelectDzmdPrdInfo(string id)
        {
            DzmdSetPrintContentDao setPrintContentDao = new DzmdSetPrintContentDao();
            return setPrintContentDao.SelectDzmdPrdInfo(id);
        }
        public Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<Bill_order>> dicPrinterNameAndSinglePrint)
        {
            LogisticsShipTemplateDao shipTemplateDao = new LogisticsShipTemplateDao();

            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemplate = null;

            foreach (string key in dicPrinterNameAndSinglePrint.Keys)
            {
                shipTemplate = shipTemplateDao.GetShipTemplateById(dicPrinterNameAndSinglePrint[key][0].Logisticsprinttmpid);
                break;
            }
            return shipTemplate;
        }

        // The waybill records of the e-waybill numbers taken and cancelled (the order module's bill_waybillCount) and the numbers taken per
        // order (bill_LogisticsNoCount), which OrdersPrintLogisticsSingleService (part 255) reads and keeps; after the Pinduoduo tool's dao.
        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            new WaybillCountDao().SaveWaybillCount(waybillCount);
        }

        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return new WaybillCountDao().GetWaybillCount(logisticsNo, operationType);
        }

        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return new WaybillCountDao().GetWaybillCount(logisticsNo, operationType, str);
        }

        public void DeleteCount(string time)
        {
            new WaybillCountDao().DeleteCount(time);
        }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            if (bill_LogisticsNoCount.Id > 0)
            {
                Session.UpdateByKey<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
            else
            {
                Session.Insert<Bill_LogisticsNoCount>(bill_LogisticsNoCount);
            }
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return GetLogisticsNoCount(orderCode);
        }

        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountList()
        {
            return Session.GetEntityListByWhere<Bill_LogisticsNoCount>("logisticsno is not null and logisticsno <> {0}", "");
        }

        /// <summary>
        /// 清空电子面单号的数量记录（bill_LogisticsNoCount）
        /// </summary>
        public void Delete()
        {
            Session.ExecuteNonQuery("delete from bill_LogisticsNoCount");
        }
    }
}
