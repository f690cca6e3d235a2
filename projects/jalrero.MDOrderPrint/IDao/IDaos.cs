// The Dao interfaces of this tool, written from their implementers (part 054, Dao/BatchEditSellerNoteDao.cs, Dao/ChooseSalerDao.cs) or, with no implementer, from their callers; no part of this tool holds them.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.MDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using TaltaRen.Domain.Order;

namespace jalrero.MDOrderPrint.IDao
{
    public interface IDownloadOfWMDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderFullInfoList orderInfo, Sys_shop shop, bool isCover);
        void SaveOrderDetail(OrderListInfo orderModel, Sys_shop shop, bool isCover);
    }

    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }

    public interface IChoosePrinterAndTmpDao
    {
        void UpdateOrders(IList<Bill_order> billOrders);
    }

    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }

    /// <summary>
    /// DownloadDeleveryByShopService 接收的 Dao（服务不调用它的成员；没有部分持有它的实现）。
    /// </summary>
    public interface IDownloadDeleveryByShopDao
    {
    }

    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }

    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }

    public interface IToolDao
    {
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        string GetLoginDomainName();
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void UpdateShipTemplateName();
        string GetUpdateSql();
        void UpdateSqlofbill_order_index();
        void UpdateSqlofLogisticsNoCount();
        void InsertOrderFiled();
    }

    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
    }
}
