// IToolDao: the interface of ToolDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IDao;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IToolDao
    {
        void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity;
        void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity;
        void updateBaseDate10005();
        void updateBaseDate10031();
        void updateBaseDate10032();
        void InsertBaseData();
        void updateBaseDate10033();
        void DeleteDataWhichHasDel(string tableName, string delFieldName);
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);
        string GetLoginDomainName();
        void UpdateShipTemplateName();
        string GetUpdateSqlOf10020();
        string GetUpdateSql();
        void UpdateSqlofbill_order_index();
        void updateBaseDate10021();
        void updateBaseDate10022();
        void UpdateBaseDate10023();
        void InsertPrintNo();
        void InsertDownloadTime();
        void InsertColumnProperty();
        void InsertColumnPrintBatchTime();
        void InsertColumnPrintPageIndex();
        void InsertField();
        void CreateJDTable();
        void DefaultNums();
        void DeleteUserConfigBySection();
        void InsertWeight();
        void InsertOuterCode();
        void InsertColumnWeight();
        void InsertColumnShipTime();
        void InsertColumnPrintCount();
        void InsertShipTime();
        void InsertPrintCount();
        void InsertPrintTime();
        void CreateRefundOrder();
        IList<Bill_Express> GetExpressId();
        void DelExpress(int id);
        void InsertColumnPddDistrictId();
        void InsertOrderFiled();
        void InsertPddReceiverdistrictFiled();
        void InsertPddReceiverstreetaddressFiled();
        void InsertSFFiled();
        void UpdateOuterCodeLength();
        void UpdateEncyptDataLength();
        void InsertControlStateFiled();
        void InsertControlStateColumn();
        IList<Bill_LogisticsNoCount> GetLogisticsNoCountIds();
        void DelLogisticsNoCount(int id);
        void UpdateTwodimensioncodeLength();
        void InsertSFRemarkColumn();
        void CreateMaskShop();
        void InsertDDShopColumn();
        void UpdateOrderCodeName();
        void UpdataBill_column();
    }
}
