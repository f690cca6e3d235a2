/*
 * Applies one-off schema and reference-data changes to the application's database and provides
 * small data helpers used during sync. Most methods build SQL text or Bill_* entities and run them
 * through the inherited Session. Failures are usually caught and written to Log instead of being
 * thrown. Several upgrade methods first read max(sortIndex) so a new column lands at the end of
 * its list, and delete any row with the same name before inserting so a rerun replaces the row
 * instead of adding another. GetUpdateSql wraps the versioned XML batch from GetUpdateSqlOf10020
 * in a root element, and GetUpdateSqlOf10020 records the current maximum ids in two static fields
 * shared by every instance.
 */
using System;

using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Entities.IUpdate;
using Renrafen.ToolBox.Entities;
using Renrafen.ToolBox.Entities.Util;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.Util;
using Renrafen.ToolBox.Common.Entities;
using Renrafen.ToolBox.TaoBao;
using KdsdkNS.Common;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.DbEntity;
using System.Security.Cryptography;
using Renrafen.ToolBox.Entities.Config;

namespace jalrero.CaiGouDan.Dao
{
    /// <summary>
    /// Data-access object whose Session comes from CommonBaseDao; the private ExecuteNonQuery below
    /// reads it as base.Session.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        /// <summary>
        /// Set by GetUpdateSqlOf10020 to max(id) of sys_shipTemplate. It is static, so it is shared
        /// by all ToolDao instances and overwritten on every call. The template inserted by that
        /// batch uses this value plus one.
        /// </summary>
        public static int templateMaxId;
        /// <summary>
        /// Set by GetUpdateSqlOf10020 to max(id) of sys_shipTemplateLable. The 38 label rows in
        /// that batch take ids from this value plus 1 through plus 38.
        /// </summary>
        public static int templateLableMaxId;

        #region 基础数据
        /// <summary>
        /// 为销售属性列更改属性列名并，插入数据库表中
        /// </summary>
        public void updateBaseDate10062()
        {
            // Removing any earlier bill_column row with this name before the insert lets the
            // method run again without leaving two rows.
            string sql = @"delete from bill_column where columnName = '销售属性'";
            // The timestamp is formatted with an explicit yyyy-MM-dd HH:mm:ss pattern before being
            // spliced into the literal.
            string sql1 = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // Runs before the try block and casts the raw scalar straight to int. If the DFH grid
            // has no rows, max returns NULL and the cast throws, so none of the statements below
            // run. The value is used unchanged for the new row, so the new column gets the same
            // sortindex as the current last one.
            int sortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            // Same delete-then-insert pattern for the DFH grid row, keyed on column name and grid
            // code.
            string sql2 = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            string sql3 = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\nvalues('待发货订单列表','DFH','销售属性','productSellPropertys'," + sortIndex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The four statements run in this order; the first exception skips the remaining ones
            // and is only logged, not rethrown.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
            }
            catch (Exception e)
            {
                Log.WriteLog("数据库修改失败", e);
            }
        }

        /// <summary>
        /// 增加提货打印状态列
        /// </summary>
        public void updateBaseDate10013()
        {
            // Read outside the try block, so a failing query or a NULL max (no DFH rows)
            // propagates to the caller. Example: if the current max is 12, the new grid column
            // gets sortIndex 13.
            int sortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn bill_gridColumn = new Bill_gridColumn();
            bill_gridColumn.Gridname = "待发货采购单列表";
            bill_gridColumn.Gridcode = "DFH";
            bill_gridColumn.Columnname = "提货单打印状态";
            bill_gridColumn.Columncode = "isBillOfLoadingPrinted";
            bill_gridColumn.Sortindex = sortIndex + 1;
            bill_gridColumn.Modifytime = DateTime.Now;
            // The grid row goes through the entity API outside the try block, so errors here
            // propagate, while errors in the bill_column statements further down are only logged.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert<Bill_gridColumn>(bill_gridColumn);


            string sql = @"delete from bill_column where columnName = '提货单打印状态'";
            // DateTime.Now is concatenated with its default ToString, so the literal follows the
            // current culture's date format, unlike the explicit pattern in updateBaseDate10062.
            // The new column is given width 100.
            string sql1 = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now + "',100)";
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql1);
            }
            catch (Exception e)
            {
                Log.WriteLog("数据库修改失败", e);
            }
        }

        /// <summary>
        /// 增加付款时间列
        /// </summary>
        public void updateBaseDate10014()
        {
            // Takes the maximum over the whole bill_exportField table with no filter, so the new
            // field goes after every existing export field. Example: max 30 gives sortIndex 31.
            int sortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField billExportField = new Bill_exportField();
            billExportField.Fieldname = "付款时间";
            billExportField.Fieldcode = "payTime";
            billExportField.Canexport = true;
            billExportField.Sortindex = sortIndex + 1;
            billExportField.Modifytime = DateTime.Now;

            // Matches on both name and code before inserting. No try block here, so any failure
            // reaches the caller.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<Bill_exportField>(billExportField);
        }


        /// <summary>
        /// 插入和更新基础数据
        /// </summary>
        public void InsertAndUpdateBaseData()
        {
            // Sort index for the SY grid. The DFH grid is read separately below, so each grid
            // appends the new column at its own end.
            int sortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'SY' ");
            Bill_gridColumn bill_gridColumn = new Bill_gridColumn();
            bill_gridColumn.Gridname = "所有采购单列表";
            bill_gridColumn.Gridcode = "SY";
            bill_gridColumn.Columnname = "分销商留言";
            bill_gridColumn.Columncode = "purchaseMessage";
            bill_gridColumn.Sortindex = sortIndex + 1;
            bill_gridColumn.Modifytime = DateTime.Now;

            // Deletes before inserting so the SY grid keeps a single row for this column when the
            // method is rerun.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'SY' and columnName = '分销商留言'");
            Session.Insert<Bill_gridColumn>(bill_gridColumn);

            // Second, independent max read for DFH. As with the SY read, a NULL result from an
            // empty grid makes the cast throw before anything below runs.
            int sortIndex1 = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn bill_gridColumn1 = new Bill_gridColumn();
            bill_gridColumn1.Gridname = "待发货采购单列表";
            bill_gridColumn1.Gridcode = "DFH";
            bill_gridColumn1.Columnname = "分销商留言";
            bill_gridColumn1.Columncode = "purchaseMessage";
            bill_gridColumn1.Sortindex = sortIndex1 + 1;
            bill_gridColumn1.Modifytime = DateTime.Now;

            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '分销商留言'");
            Session.Insert<Bill_gridColumn>(bill_gridColumn1);

            // These three updates rename the same label in bill_column, bill_gridColumn and
            // bill_exportField. Rows that already carry the new name are untouched.
            string sql = @"update bill_column set columnName = '买家留言' where columnName ='采购单留言'";
            string sql1 = @"update bill_gridColumn set columnName = '买家留言' where columnName ='采购单留言'";
            string sql2 = @"update bill_exportField set fieldName = '买家留言' where fieldName ='采购单留言'";

            string sql3 = @"delete from bill_column where columnName = '分销商留言'";
            // Inserted with width 150.
            string sql4 = "insert into bill_column (columnName,columnCode,modifyTime,width)values('分销商留言','purchaseMessage','" + DateTime.Now + "',150)";

            string sql5 = @"delete from bill_exportField  where fieldName = '分销商留言'";
            // Unlike the grid rows above, this export row uses a fixed sortIndex of 35 instead of
            // a computed one.
            string sql6 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime)values('分销商留言','purchaseMessage',1,35,'" + DateTime.Now + "')";
            // Order matters: the renames run first, then both deletes, then both inserts. If any
            // statement throws, the rest are skipped and the message is logged. The grid rows
            // inserted above stay in place even then.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);

                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql5);

                Session.ExecuteNonQuery(sql4);
                Session.ExecuteNonQuery(sql6);
            }
            catch (Exception e)
            {
                Log.WriteLog("数据库修改失败", e);
            }
        }

        /// <summary>
        /// 商品信息的插入
        /// </summary>
        public void updateBaseDate10033()
        {
            //删除插入的字段
            string deleteSql1 = "delete from bill_exportField where fieldName ='发货时间'";
            string deleteSql2 = "delete from bill_exportField where fieldName ='店铺名称'";
            string deleteSql3 = "delete from bill_exportField where fieldName ='付款方式'";

            // Fixed sort indexes 33, 34 and 35 are written for the three fields.
            // InsertAndUpdateBaseData also writes sortIndex 35 for its export row.
            string updateSql1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString() + "')";
            string updateSql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString() + "')";
            string updateSql3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString() + "')";

            try
            {
                // Each delete runs immediately before its matching insert. If one statement fails,
                // the later pairs are skipped and only the log entry remains.
                Session.ExecuteNonQuery(deleteSql1);
                Session.ExecuteNonQuery(updateSql1);
                Session.ExecuteNonQuery(deleteSql2);
                Session.ExecuteNonQuery(updateSql2);
                Session.ExecuteNonQuery(deleteSql3);
                Session.ExecuteNonQuery(updateSql3);
            }
            catch (Exception e)
            {
                Log.WriteLog("插入商品信息失败", e);
            }

        }

        /// <summary>
        /// 插入或更新实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored without error. Otherwise Session inserts or updates the row
            // by its key.
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 删除之前己经被删除的，但未删除的数据 
        /// （当删除操作执行之后，如果没有删除成功。
        /// 删除操作将被更改为同步操作，再次同步的时候将会执行真正的删除）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // delFieldName is concatenated into the WHERE text, so only names made of ASCII
            // letters, digits, underscores and dots are used. Any other value, or an empty one,
            // returns without deleting anything.
            if (string.IsNullOrEmpty(delFieldName) || !IsSafeSqlName(delFieldName))
            {
                return;
            }

            // Example: "isDel" gives the condition "isDel=1", so every row of T's table with that
            // flag set to 1 is deleted.
            string whereConditoin = delFieldName + "=1";

            // There is no try block here, so errors reach the caller, unlike the table-name
            // overload below.
            Session.DeleteByWhere<T>(whereConditoin);
        }

        /// <summary>
        /// 删除之前己经被删除的，但未删除的数据 
        /// （当删除操作执行之后，如果没有删除成功。
        /// 删除操作将被更改为同步操作，再次同步的时候将会执行真正的删除）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names must be non-empty before they are checked against the pattern.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            // Both names are spliced into the statement, so each must match IsSafeSqlName.
            // Example: "dbo.bill_order" passes because dots are allowed, while "bill order" fails
            // on the space.
            if (!IsSafeSqlName(tableName) || !IsSafeSqlName(delFieldName))
            {
                return;
            }
            try
            {
                // Example: tableName "bill_x" with delFieldName "isDel" gives "delete from bill_x
                // where isDel=1".
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception e)
            {
                // The table name is included in the log message so the failing table can be
                // identified.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", e);
            }
        }

        /// <summary>
        /// Anchored pattern of one or more ASCII letters, digits, underscores or dots. An empty
        /// string fails because + needs at least one character. Callers test for null and empty
        /// first, because Regex.IsMatch does not accept a null input.
        /// </summary>
        private static bool IsSafeSqlName(string name)
        {
            return Regex.IsMatch(name, @"^[A-Za-z0-9_\.]+$");
        }

        /// <summary>
        /// 获取最后一次同步的时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Delegates to BaseData, which keeps the last sync time per table name.
            return BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新最后一次同步的时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Delegates to BaseData and stores the given time for this table name.
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// Cache for the login domain, loaded on first use. An empty string means it has not been
        /// loaded yet.
        /// </summary>
        private string _loginDomainName = string.Empty;
        public string GetLoginDomainName()
        {
            // If the config value itself is empty, the cache stays empty and the config is read
            // again on every call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                // Reads the Login entry from the Domain section of the AppConfig configuration.
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            return _loginDomainName;
        }

        #region 发货单模版
        public void UpdateShipTemplateName()
        {
            try
            {
                // Fills in a missing template name from shipCompanyName. Rows that already have a
                // name are not changed.
                string sql = @"update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception e)
            {
                Log.WriteLog("更新快递单模版名称失败", e);

            }
        }

        public string GetUpdateSqlOf10020()
        {
            // Both maximums are read again on every call and stored in the shared static fields.
            // The first read casts the raw scalar, while the second goes through
            // ExecuteScalarToInt.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            templateLableMaxId = (int)Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Positional insert with no column list, so it relies on the column order of
            // sys_shipTemplateLable. Every label gets id templateLableMaxId + n and template id
            // templateMaxId + 1. Example: with maximums 40 and 500, labels 501 to 538 all point to
            // template 41.
            string soluuid1 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1) + "','" + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string soluuid2 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2) + "','" + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string soluuid3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3) + "','" + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string soluuid4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4) + "','" + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5) + "','" + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string soluuid6 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6) + "','" + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string soluuid7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7) + "','" + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid8 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8) + "','" + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9) + "','" + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10) + "','" + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11) + "','" + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12) + "','" + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13) + "','" + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string soluuid14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14) + "','" + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15) + "','" + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16) + "','" + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string soluuid17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17) + "','" + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string soluuid18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18) + "','" + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19) + "','" + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20) + "','" + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21) + "','" + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22) + "','" + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23) + "','" + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string soluuid24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24) + "','" + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string soluuid25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25) + "','" + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string soluuid26 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26) + "','" + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string soluuid27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27) + "','" + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string soluuid28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28) + "','" + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string soluuid29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29) + "','" + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string soluuid30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30) + "','" + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string soluuid31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31) + "','" + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string soluuid32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32) + "','" + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string soluuid33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33) + "','" + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34) + "','" + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string soluuid35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35) + "','" + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string soluuid36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36) + "','" + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string soluuid37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37) + "','" + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string soluuid38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38) + "','" + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // Adds an invoice template row whose values do not depend on the ids computed above.
            string insertTmp = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            // Relative image path stored with the template row that is inserted last in the batch.
            string template = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            //10020 更新sql
            string soluuid39 = "insert into sys_shipTemplate values('" + (templateMaxId + 1) + "','59','京东快递','" + template + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            // Wraps each statement in its own sql element marked allowFail="true", inside a
            // version element for 1.00.20. The order is the 38 label inserts, then the invoice
            // template, then the ship template row those labels point to.
            string sqlXMLBatch = @"<version value=""1.00.20""><sql allowFail=""true"">"
            + soluuid1
            + @"</sql><sql allowFail=""true"">"
            + soluuid2
            + @"</sql><sql allowFail=""true"">"
            + soluuid3
            + @"</sql><sql allowFail=""true"">"
            + soluuid4
            + @"</sql><sql allowFail=""true"">"
            + soluuid5
            + @"</sql><sql allowFail=""true"">"
            + soluuid6
            + @"</sql><sql allowFail=""true"">"
            + soluuid7
            + @"</sql><sql allowFail=""true"">"
            + soluuid8
            + @"</sql><sql allowFail=""true"">"
            + soluuid9
            + @"</sql><sql allowFail=""true"">"
            + soluuid10
            + @"</sql><sql allowFail=""true"">"
            + soluuid11
            + @"</sql><sql allowFail=""true"">"
            + soluuid12
            + @"</sql><sql allowFail=""true"">"
            + soluuid13
            + @"</sql><sql allowFail=""true"">"
            + soluuid14
            + @"</sql><sql allowFail=""true"">"
            + soluuid15
            + @"</sql><sql allowFail=""true"">"
            + soluuid16
            + @"</sql><sql allowFail=""true"">"
            + soluuid17
            + @"</sql><sql allowFail=""true"">"
            + soluuid18
            + @"</sql><sql allowFail=""true"">"
            + soluuid19
            + @"</sql><sql allowFail=""true"">"
            + soluuid20
            + @"</sql><sql allowFail=""true"">"
            + soluuid21
            + @"</sql><sql allowFail=""true"">"
            + soluuid22
            + @"</sql><sql allowFail=""true"">"
            + soluuid23
            + @"</sql><sql allowFail=""true"">"
            + soluuid24
            + @"</sql><sql allowFail=""true"">"
            + soluuid25
            + @"</sql><sql allowFail=""true"">"
            + soluuid26
            + @"</sql><sql allowFail=""true"">"
            + soluuid27
            + @"</sql><sql allowFail=""true"">"
            + soluuid28
            + @"</sql><sql allowFail=""true"">"
            + soluuid29
            + @"</sql><sql allowFail=""true"">"
            + soluuid30
            + @"</sql><sql allowFail=""true"">"
            + soluuid31
            + @"</sql><sql allowFail=""true"">"
            + soluuid32
            + @"</sql><sql allowFail=""true"">"
            + soluuid33
            + @"</sql><sql allowFail=""true"">"
            + soluuid34
            + @"</sql><sql allowFail=""true"">"
            + soluuid35
            + @"</sql><sql allowFail=""true"">"
            + soluuid36
            + @"</sql><sql allowFail=""true"">"
            + soluuid37
            + @"</sql><sql allowFail=""true"">"
            + soluuid38
            + @"</sql><sql allowFail=""true"">"
            + insertTmp
            + @"</sql><sql allowFail=""true"">"
            + soluuid39
            + @"</sql></version>";
            // Returns only the version fragment, with no XML declaration or root element;
            // GetUpdateSql adds both.
            return sqlXMLBatch;
        }

        /// <summary>
        /// Builds a complete XML document around the single version batch. Calling it also
        /// refreshes templateMaxId and templateLableMaxId.
        /// </summary>
        public string GetUpdateSql()
        {
            // XML declaration and opening root element; further version fragments would be
            // appended inside root before it is closed.
            string sqlXML = @"<?xml version=""1.0"" encoding=""utf-8""?><root>";
            sqlXML += GetUpdateSqlOf10020();

            sqlXML += "</root>";
            return sqlXML;
        }

        /// <summary>
        /// 订单相关sql的刷新
        /// </summary>
        public void UpdateSqlofOrder()
        {
            // Each index creation has its own try with an empty catch, so an index that already
            // exists, or any other error, does not stop the ones after it. The outer handler only
            // sees exceptions thrown outside those blocks.
            try
            {
                string sql = string.Empty;
                string sqlindex = string.Empty;
                try
                {
                    // CREATE NONCLUSTERED INDEX is SQL Server syntax. The name orderCode is also
                    // used on bill_orderproduct below, and SQL Server allows this because index
                    // names only have to be unique within a table.
                    sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                    Session.ExecuteNonQuery(sql);
                }
                catch
                {
                }
                try
                {
                    sqlindex = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                    Session.ExecuteNonQuery(sqlindex);
                }
                catch
                {
                }
                try
                {
                    // Indexes the column that links order products to their bill_order row.
                    sqlindex = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                    Session.ExecuteNonQuery(sqlindex);
                }
                catch
                {
                }
                try
                {
                    sql = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                    Session.ExecuteNonQuery(sql);
                }
                catch
                {
                }
                try
                {
                    sqlindex = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                    Session.ExecuteNonQuery(sqlindex);
                }
                catch
                {
                }
                try
                {
                    sqlindex = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                    Session.ExecuteNonQuery(sqlindex);
                }
                catch
                {
                }
                try
                {
                    sqlindex = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                    Session.ExecuteNonQuery(sqlindex);
                }
                catch
                {
                }
                try
                {
                    sqlindex = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                    Session.ExecuteNonQuery(sqlindex);
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // Anything that escapes the inner handlers is logged without a custom message.
                Log.WriteLog(e);
            }
        }

        /// <summary>
        /// 添加运单数表
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            //判断有没有运单数表，如没有就执行添加动作
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            // Counts tables with this name in INFORMATION_SCHEMA. Zero means the table is missing
            // and is created; any positive count skips creation, so rerunning the method does
            // nothing.
            int result = Session.ExecuteScalarToInt(sql);
            if (result <= 0)
            {
                try
                {
                    // Creates the table with an identity primary key starting at 1 and a required
                    // shopId. The other columns accept NULL.
                    sql = "create table bill_LogisticsNoCount \r\n\t\t\t\t\t\t\t(\r\n\t\t\t\t\t\t\tid int identity(1,1) primary key,\r\n\t\t\t\t\t\t\tshopId int Not Null,\r\n\t\t\t\t\t\t\torderCode nvarchar(255),\r\n\t\t\t\t\t\t\tlogisticsNo nvarchar(1000),\r\n\t\t\t\t\t\t\tmodifyTime datetime,\r\n                            shopName nvarchar(100)\r\n\t\t\t\t\t\t\t)";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception)
                {
                    // The exception object is dropped, and only this fixed message is logged.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        /// <summary>
        /// 订单表新增加三个字段
        /// </summary>
        public void InsertOrderFiled()
        {
            // Each of the three columns goes through the same check: count matching entries in
            // INFORMATION_SCHEMA.columns and add the column only when the count is zero, so the
            // method can be run repeatedly.
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            int result = Session.ExecuteScalarToInt(sql);
            if (result <= 0)
            {
                sql = "alter table bill_order add column encryptedData nvarchar(4000)";
                // Passes true so the Session's cached schema is reloaded and can see the new
                // column once the statement succeeds.
                ExecuteNonQuery(sql, true);
            }
            // Checked independently of the first column, so a failure adding encryptedData does
            // not prevent this check.
            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            int result1 = Session.ExecuteScalarToInt(sql);
            if (result1 <= 0)
            {
                sql = "alter table bill_order add column signature nvarchar(255)";
                ExecuteNonQuery(sql, true);
            }
            // Third independent check. Each add goes through the private ExecuteNonQuery, which
            // logs errors instead of throwing.
            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            int result2 = Session.ExecuteScalarToInt(sql);
            if (result2 <= 0)
            {
                sql = @"alter table bill_order add column ver nvarchar(100)";
                ExecuteNonQuery(sql, true);
            }
        }

        /// <summary>
        /// 执行数据库修改语句
        /// </summary>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // Empty or null SQL returns without touching the session.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }

            // Local reference to the inherited Session, used for both the statement and the schema
            // reload.
            Session session = base.Session;
            try
            {
                session.ExecuteNonQuery(sql);
                // The reload runs only after the statement succeeds. Because it sits inside the
                // same try block, a failing reload is logged with this statement's SQL.
                if (needReloadSchema)
                {
                    session.ReloadDbSchema();
                }
            }
            catch (Exception e)
            {
                // The full SQL text is written into the log message along with the exception.
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", e);
            }
        }
        #endregion
        #endregion
    }
}
