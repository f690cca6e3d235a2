// The Dao interfaces of this tool, written from their implementers in part 087 and Dao/ (no part of this tool holds them).
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.WMOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using TaltaRen.Domain.Order;

namespace jalrero.WMOrderPrint.IDao
{
    public interface IDownloadOfWMDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(OrderFullInfoList orderInfo, Sys_shop shop, bool isCover);
        void SaveOrderDetail(OrderListInfo orderModel, Sys_shop shop, bool isCover);
    }

    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }

    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }

    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }

    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }

    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId);
    }

    public interface IToolDao
    {
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        string GetLoginDomainName();
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateSqlofbill_order_index();
        void InsertOrderFiled();
    }
}
