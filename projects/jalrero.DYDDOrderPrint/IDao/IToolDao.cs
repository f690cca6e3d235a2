// IToolDao: the interface of ToolDao, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.Common;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.Common;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IToolDao
    {
        bool CheckBillOrder(string connectStr);
        bool CheckTable(string connString);
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateSqlofLogisticsNoCount();
        void InsertColumnPrintCount();
        void InsertPrintCount();
        void InsertOrderFiled();
        void UpdateSqlofbill_order_index();
        void InsertColumnofbill_itemShortName();
        void InsertPackListByorderProduct();
        void InsertOrderColumn();
        void InsertPrintIndexForBillOrder();
        void InsertLogisticsIndexForBillOrder();
        void AddTable();
        void UpdateSqlofMallMaskShop();
        void InsertDDShopColumn();
        void UpdateOrderCodeName();
        void UpdataBill_column();
        void DeleteMallMaskShop();
    }
}
