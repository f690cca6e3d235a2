// OrdersPrintDao: the dao of this tool's express-slip print services (OrdersPrintLogisticsSingleService, part 095, and PrintLogisticsBaseService);
// no part of this tool holds it. Written after the Kuaishou tool's copy of the same name (from the PDD tool's, part 124) with the members those
// services call: the template's print items and fixed texts (the order modules' template tables), the sender, the order's lines, and its waybill
// numbers (here) and waybill counts (the e-waybill module's).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using LoginsiticsLabelShowEntity = Jalrero.OrderCommon.LogisticsTmp.DbEntity.LoginsiticsLabelShowEntity;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.Zhe800OrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
        /// <summary>
        /// 运单模板中商品信息各项是否显示（按打印项的名称）
        /// </summary>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            LoginsiticsLabelShowEntity showEntity = new LoginsiticsLabelShowEntity();
            LogisticsShipTemplateDao templateDao = new LogisticsShipTemplateDao();
            Sys_shipTemplateLable lable = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if (lable != null)
            {
                showEntity.ProCodeIsShow = lable.Show;
            }
            lable = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");
            if (lable != null)
            {
                showEntity.ProNameIsShow = lable.Show;
            }
            lable = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");
            if (lable != null)
            {
                showEntity.ProNumsIsShow = lable.Show;
            }
            lable = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");
            if (lable != null)
            {
                showEntity.ProSellPropertyIsShow = lable.Show;
            }
            lable = templateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");
            if (lable != null)
            {
                showEntity.ProShortNameIsShow = lable.Show;
            }
            return showEntity;
        }

        /// <summary>
        /// 模版中的固定内容（直接打印1..3）
        /// </summary>
        public IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId)
        {
            return new LogisticsShipTemplateDao().GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        /// <summary>
        /// 订单的商品（同商家编码、同销售属性的排在一起）
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        public string ToolCode { get; set; }

        public void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount)
        {
            if (bill_LogisticsNoCount.Id > 0)
            {
                Session.UpdateByKey(bill_LogisticsNoCount);
            }
            else
            {
                Session.Insert(bill_LogisticsNoCount);
            }
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("ordercode={0}", orderCode);
        }

        public void SaveWaybillCount(Bill_waybillCount waybillCount)
        {
            new WaybillCountDao().SaveWaybillCount(waybillCount);
        }

        public Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType)
        {
            return new WaybillCountDao().GetWaybillCount(logisticsNo, operationType);
        }

        public void DeleteCount(string time)
        {
            new WaybillCountDao().DeleteCount(time);
        }

        public bool GetWaybillCount(string logisticsNo, int operationType, string str)
        {
            return new WaybillCountDao().GetWaybillCount(logisticsNo, operationType, str);
        }
    }
}
