// IOrdersPrintDao: the interface of OrdersPrintDao (projects/jalrero.YHDOrderPrint/Dao/OrdersPrintDao.cs), written from that implementer; no part holds it.
using System;
using System.Data;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IOrdersPrintDao
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey);
        string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt);
        IList<Bill_itemShortName> GetAllShortName();
        string ToolCode { get; set; }
        string SelectDzmdPrdInfo(string id);
        Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
    }
}
