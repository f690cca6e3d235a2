// ToolDao: no part of this tool holds it; written after the Amazon tool's ToolDao (part 003), with the members that this tool's ToolService
// calls (its upgrade steps 10017 and 10010, which no dao in any part holds, written from their names in ToolService).
using System;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.SoldaFen.Dao
{
    /// <summary>
    /// Upgrade steps for the local database and the base-data refresh's table access.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        private string _loginDomainName = string.Empty;

        /// <summary>
        /// 运行修复工具订单时间数据：未记下单时间的订单取付款时间
        /// </summary>
        public void updateBaseDate10017()
        {
            Session.ExecuteNonQuery("update bill_order set tradetime = paytime where tradetime is null and paytime is not null");
        }

        /// <summary>
        /// 运行修复原发货单发货状态数据错误问题：未记打印状态的订单记为未打印
        /// </summary>
        public void updateBaseDate10010()
        {
            Session.ExecuteNonQuery("update bill_order set isdeliveryprinted = 0 where isdeliveryprinted is null");
            Session.ExecuteNonQuery("update bill_order set islogisticsprinted = 0 where islogisticsprinted is null");
        }

        /// <summary>
        /// 升级数据库10009
        /// </summary>
        public void updateBaseDate10009()
        {
            // With an empty bill_exportField table max() gives DBNull and the int cast below
            // throws; nothing in this method catches it.
            object _maxSortIdx = Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField billGridColumn = new Bill_exportField();
            billGridColumn.Fieldname = "付款时间";
            billGridColumn.Fieldcode = "payTime";
            billGridColumn.Canexport = true;
            billGridColumn.Sortindex = (int)(_maxSortIdx) + 1;
            billGridColumn.Modifytime = System.DateTime.Now;

            // Deleting by name and code first lets this step run again without adding a second
            // payTime row.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<Bill_exportField>(billGridColumn); 
        }

        public void UpdateSqlofOrder()
        {
            try
            {
                string sql = string.Empty;
                string sql1 = string.Empty;
                try
                {
                    sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                    Session.ExecuteNonQuery(sql);
                }
                catch { }

                try
                {
                    // Index names only have to be unique within a table, so bill_order and
                    // bill_orderproduct can both use orderCode.
                    sql1 = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                    Session.ExecuteNonQuery(sql1);
                }
                catch { }

                try
                {
                    sql1 = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                    Session.ExecuteNonQuery(sql1);
                }
                catch { }

                try
                {
                    sql = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                    Session.ExecuteNonQuery(sql);
                }
                catch { }

                try
                {
                    sql1 = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                    Session.ExecuteNonQuery(sql1); 
                }
                catch { }

                try
                {
                    sql1 = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                    Session.ExecuteNonQuery(sql1); 
                }
                catch { }

                try
                {
                    sql1 = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                    Session.ExecuteNonQuery(sql1);
                }
                catch { }

                try
                {
                    sql1 = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                    Session.ExecuteNonQuery(sql1); 
                }
                catch { }
            }
            catch(Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            } 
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
