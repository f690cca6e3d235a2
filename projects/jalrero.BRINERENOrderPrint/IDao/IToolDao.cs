// IToolDao: the dao interface of ToolDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IToolDao
    {
        bool CheckBillOrder(string connectStr);
        bool CheckTable(string connString);
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity;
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
        void CreateDistrictScreening();
        void InsertBillOrderColumn();
        void InsertTableColumn();
        void CreateTableIndex();
        void InsertTag();
    }
}
