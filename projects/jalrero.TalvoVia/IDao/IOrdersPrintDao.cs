// IOrdersPrintDao: the dao interface of this tool's OrdersPrintDao, written from it (no part holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.DbEntity;
using jalrero.TalvoVia.IDao;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.TalvoVia.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey,string skuOnlineKey);
        string GetShortTitleByOnlineKey(string onlineKey);
        string GetShortTitleByOrderCode(Bill_orderProduct billorderproduct);
        IList<Bill_itemShortName> GetAllShortName();
        Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
        string SelectDzmdPrdInfo(string id);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType,string str);
        string ToolCode { get; set; }
    }
}
