// ToolDao: no part of this tool holds it; written after the Amazon tool's ToolDao (part 003), with the members that this tool's ToolService
// calls (its upgrade steps 10031, 10032, 10033 and the price data after the Douyin tool's ToolDao, part 114).
using System;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.TalvoVia.Dao
{
    /// <summary>
    /// Upgrade steps for the local database and the base-data refresh's table access.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        private string _loginDomainName = string.Empty;

        /// <summary>
        /// 升级数据库10031：待发货列表加“提货单打印状态”列
        /// </summary>
        public void updateBaseDate10031()
        {
            int sortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn gridColumn = new Bill_gridColumn();
            gridColumn.Gridname = "待发货订单列表";
            gridColumn.Gridcode = "DFH";
            gridColumn.Columnname = "提货单打印状态";
            gridColumn.Columncode = "isBillOfLoadingPrinted";
            gridColumn.Sortindex = sortIndex + 1;
            gridColumn.Modifytime = DateTime.Now;
            // Deleting first lets the step run again without a second row.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = {0} and columnName = {1}", new object[] { "DFH", gridColumn.Columnname });
            Session.Insert<Bill_gridColumn>(gridColumn);
            SaveColumn("提货单打印状态", "isBillOfLoadingPrinted", 100);
        }

        /// <summary>
        /// 升级数据库10032：导出字段加“付款时间”
        /// </summary>
        public void updateBaseDate10032()
        {
            SaveExportField("付款时间", "payTime", Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField") + 1);
        }

        /// <summary>
        /// 升级数据库10033：导出字段加“发货时间”“店铺名称”“付款方式”
        /// </summary>
        public void updateBaseDate10033()
        {
            SaveExportField("发货时间", "deliverytime", 33);
            SaveExportField("店铺名称", "shopName", 34);
            SaveExportField("付款方式", "payacounttype", 35);
        }

        /// <summary>
        /// 插入价格数据：导出字段“商品价格”，列表列“ppcod码”
        /// </summary>
        public void InsertBaseData()
        {
            SaveExportField("商品价格", "price", 32);
            SaveColumn("ppcod码", "ppcod", 0);
        }

        private void SaveExportField(string name, string code, int sortIndex)
        {
            Bill_exportField field = new Bill_exportField();
            field.Fieldname = name;
            field.Fieldcode = code;
            field.Canexport = true;
            field.Sortindex = sortIndex;
            field.Modifytime = DateTime.Now;
            Session.DeleteByWhere<Bill_exportField>("fieldName = {0}", new object[] { name });
            Session.Insert<Bill_exportField>(field);
        }

        private void SaveColumn(string name, string code, int width)
        {
            Bill_column column = new Bill_column();
            column.Columnname = name;
            column.Columncode = code;
            column.Width = width;
            column.Modifytime = DateTime.Now;
            Session.DeleteByWhere<Bill_column>("columnName = {0}", new object[] { name });
            Session.Insert<Bill_column>(column);
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            // The table is created only when INFORMATION_SCHEMA shows it is missing, so this step
            // can run again.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            int count = Session.ExecuteScalarToInt(sql); 
            
            if (count < 1)
            {
                try
                {
                    sql = @"create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception)
                {
                    Renrafen.CommonUtil.Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        public void InsertOrderFiled()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            int count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                var uploadSql = "alter table bill_order add column encryptedData nvarchar(4000)";
                ExecuteNonQuery(uploadSql, true);
            }

            string sqlSignature = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            int countSignature = Session.ExecuteScalarToInt(sqlSignature);
            if (countSignature <= 0)
            {
                var uploadSql = "alter table bill_order add column signature nvarchar(255)";
                ExecuteNonQuery(uploadSql, true);
            }

            string sqlVer = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            int countVer = Session.ExecuteScalarToInt(sqlVer);
            if (countVer <= 0)
            {
                var uploadSql = "alter table bill_order add column ver nvarchar(100)";
                ExecuteNonQuery(uploadSql, true);
            }
        }

        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }

            // Errors are logged together with the failing statement and are not rethrown, so the
            // calling upgrade step keeps going.
            Renrafen.DataUtil.Session localSession = this.Session;
            try
            {
                localSession.ExecuteNonQuery(sql);

                if (needReloadSchema)
                {
                    // Reloading runs only after the statement succeeds; a failed ALTER leaves the
                    // cached schema unchanged.
                    localSession.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }

        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        public void DeleteDataWhichHasDel<T>(string delFieldName)
            where T : BaseEntity
        {
            // With no flag column name there is no where clause to build, so nothing is deleted.
            if (String.IsNullOrEmpty(delFieldName))
            {
                return;
            }

            // Removes every row whose flag equals 1. The column name goes into the SQL as given.
            string where = delFieldName + "=1";
            Session.DeleteByWhere<T>(where);
        }

        public DateTime GetLastUpdateTime(string tableName)
        {
            return BaseData.GetLastUpdateTime(tableName);
        }

        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            return _loginDomainName;
        }

        public void UpdateShipTemplateName()
        {
            try
            {
                // Only templates without a name take the courier company name; rows that already
                // have a name keep it.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

    }
}
