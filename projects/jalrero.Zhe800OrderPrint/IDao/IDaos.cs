// The Dao interfaces of this tool, written from their implementers in part 249 and from the calls of the services of part 095 and of the tool's
// start (no part of this tool holds them).
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using LoginsiticsLabelShowEntity = Jalrero.OrderCommon.LogisticsTmp.DbEntity.LoginsiticsLabelShowEntity;
using Renrafen.CommonUtil;
using jalrero.Zhe800OrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Zhe800Sdk.Response.Order;

namespace jalrero.Zhe800OrderPrint.IDao
{
    public interface IDownloadOfZhe800DetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderDetailGetResponse orderModel, Sys_shop shop, bool isCover);
        string ToolCode { get; set; }
    }

    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }

    public interface IBatchTradeRateDao
    {
        Bill_order GetOrderById(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
    }

    public interface IToolDao
    {
        void updateBaseDate10012();
        void InsertBaseData();
        void UpdateShipTemplateName();
        string GetUpdateSql();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void updateBaseDate10033();
        void UpdateSqlofOrder();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
        string GetLoginDomainName();
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
    }

    public interface IOrdersPrintDao : ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
    }

    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId);
    }
}
