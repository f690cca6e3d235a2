// IToolDao: the interface of the SMS marketing tool's ToolDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface IToolDao
    {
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
        void UpdateBillOrderAndBillOrderProduct10034();
        void UpdateBillGridColumn10035();
        void UpdateBillGridColumn10036();
        void UpdateSql1001();
        void UpdateSql1002();
        void UpdateSql11003();
        void UpdateSql11004();
        void UpdateSql11005();
        void UpdateSql11006();
    }
}
