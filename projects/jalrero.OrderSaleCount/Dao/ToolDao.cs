/*
 * Applies one-off schema and seed-data changes to the local database and provides helpers for
 * syncing it, all through the inherited Session. Several numbered update methods delete an
 * existing field or column row by name before inserting it again, so a rerun replaces the row
 * instead of duplicating it. Many of them run raw SQL statements in sequence inside one try block
 * and only log a failure. GetUpdateSql wraps the statement list from GetUpdateSqlOf10020 in an XML
 * document. The sync helpers upsert entities by key, purge rows flagged with 1 in a given field,
 * and pass per-table last-update times to and from BaseData.
 */
using System;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.OrderCommon.Common;
using jalrero.Tool.DbEntity;
using jalrero.OrderCommon.LogisticsTmp;
using jalrero.OrderCommon.DeliveryTmp;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderSaleCount.Dao
{
    /// <summary>
    /// Holds one cached config value per instance and two static id maxima shared by all instances.
    /// </summary>
    public class ToolDao:CommonBaseDao,jalrero.OrderSaleCount.IDao.IToolDao
    {
        /// <summary>
        /// 修改 billgridColumn表(增加“提货单打印状态字段”)
        /// </summary>
        public void updateBaseDate10031()
        {
            //获取末尾选项的重要性
            int maxSortIndex =(int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            // The new DFH column is placed after the current last one, so a highest sortIndex of
            // 12 gives 13. The scalar read and the cast above run outside any try block, so their
            // exceptions reach the caller.
            Bill_gridColumn Renrafen_gridColumn = new Bill_gridColumn();
            Renrafen_gridColumn.Gridname = "待发货采购单列表";
            Renrafen_gridColumn.Gridcode = "DFH";
            Renrafen_gridColumn.Columnname = "提货单打印状态";
            Renrafen_gridColumn.Columncode = "isBillOfLoadingPrinted";
            Renrafen_gridColumn.Sortindex = maxSortIndex + 1;
            Renrafen_gridColumn.Modifytime =DateTime.Now;
            // Removes any earlier copy, matched by grid code and column name, before the insert.
            // Running this twice therefore still leaves one row.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'", null);
            Session.Insert<Bill_gridColumn>(Renrafen_gridColumn);

            //增加表格 bill_column
             string str1column = "delete from bill_column where columnName = '提货单打印状态'";
            // The modify time is concatenated through DateTime's default ToString, so its text
            // follows the current culture of the process.
            string str2column = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','"+ DateTime.Now +"',100)";
            // Only this raw SQL pair is guarded. If it fails, the error is logged and nothing here
            // undoes the grid column inserted above.
            try
            {
                Session.ExecuteNonQuery(str1column);
                Session.ExecuteNonQuery(str2column);
            }
            catch(Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        /// <summary>
        /// bill_exportField表(增加“付款时间字段”)
        /// </summary>
        public void updateBaseDate10032() {
            //获取末尾选项的重要性
            int maxSortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            // The payTime field goes after the highest sortIndex in the whole table, so a maximum
            // of 31 gives 32. This method has no try/catch, so any failure reaches the caller.
            Bill_exportField Renrafen_exportField = new Bill_exportField();
            Renrafen_exportField.Fieldname = "付款时间";
            Renrafen_exportField.Fieldcode = "payTime";
            Renrafen_exportField.Canexport = true;
            Renrafen_exportField.Sortindex = maxSortIndex + 1;
            Renrafen_exportField.Modifytime = DateTime.Now;
            // Deleting by both name and code first keeps a rerun from adding a second payTime
            // field.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'", null);
            Session.Insert<Bill_exportField>(Renrafen_exportField);
        }
        /// <summary>
        /// 插入商品站点基本信息
        /// </summary>
        public void InsertBaseData()
        {
            // The four statements run in order and stop at the first exception, which is logged. A
            // failed delete therefore also skips its own insert and every statement after it.
            string sql = "delete from bill_exportField where fieldName ='商品价格'";
            // This insert fixes sortIndex at 32 instead of reading the current maximum and formats
            // the time through the current culture.
            string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'"+DateTime.Now.ToString()+"')";
            string sql3 = "delete from bill_column where columnName='ppcod码'";
            // Here the modify time comes from the database's getdate() instead of the client
            // clock, and the width is 0.
            string sql4 = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";

            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }
        /// <summary>
        /// 为bill_exportField添加“发货时间字段、店铺名称”，添加bill_column“付款方式”
        /// </summary>
        public void updateBaseDate10033() {
            // All three rows go into bill_exportField. Each is removed by field name and
            // reinserted with a fixed sortIndex of 33, 34 and 35 in turn.
            string sql2 = "delete from bill_exportField where fieldName ='发货时间'";
            string sql3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString() + "')";

            string sql4 = "delete from bill_exportField where fieldName ='店铺名称'";
            string sql5 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString() + "')";

            string sql6 = "delete from bill_exportField where fieldName ='付款方式'";
            string sql7 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString() + "')";
            // As in InsertBaseData, the first failing statement ends the batch and is logged, so
            // the fields after it are not added.
            try
            {
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
                Session.ExecuteNonQuery(sql5);
                Session.ExecuteNonQuery(sql6);
                Session.ExecuteNonQuery(sql7);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        #region  for init local db
        /// <summary>
        /// 按主键进行更新或插入
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity
        {
            // A null entity returns without touching the database. Otherwise the session inserts
            // or updates the row by its key.
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 删除已被删除(del=1)的数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity
        {
            // An empty field name returns early, because the where clause would otherwise be just
            // "=1".
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }

            // For delFieldName "del" the clause is "del=1", which removes every row of T flagged
            // that way.
            string whereClause = delFieldName + "=1";
            Session.DeleteByWhere<T>(whereClause, null);
        }


        /// <summary>
        /// 删除已被删除(del=1)的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required. For table t and field del the statement is "delete from t
            // where del=1", and a failure is logged with the table name instead of being thrown.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 获取下载的最后时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Both last-update-time helpers pass straight through to BaseData with the same
            // tableName.
            return BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新最后时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        #endregion

        /// <summary>
        /// Cached after the first non-empty read. An empty config value is not kept, so the config
        /// is read again on every call until a value is found.
        /// </summary>
        private string _loginDomainName = string.Empty;
        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            return _loginDomainName;
        }

       

        public void UpdateShipTemplateName()
        {
            try
            {
                // Fills a missing template name from the shipping company name. Rows that already
                // have a name are untouched, and a failure is only logged.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// Both values are overwritten on each call of GetUpdateSqlOf10020, so after a call they
        /// hold the maxima it read, shared across all instances.
        /// </summary>
        public static int templateMaxId;
        public static int templateLableMaxId;
        public string GetUpdateSqlOf10020()
        {

            // The new template's id is the current maximum plus one, so 7 gives 8. All 38 label
            // rows and the template row use templateMaxId + 1, and the labels take ids from
            // templateLableMaxId + 1 up to + 38. The two maxima are read differently: one by a
            // direct int cast and one through ExecuteScalarToInt.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            // Each label insert lists its values by position with no column names, so their order
            // must match the column order of sys_shipTemplateLable.
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            //插入sys_shipTemplateLable
            string sys_shipTemplateLable_1 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1) + "','" + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_2 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2) + "','" + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3) + "','" + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4) + "','" + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5) + "','" + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_6 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6) + "','" + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7) + "','" + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_8 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8) + "','" + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9) + "','" + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10) + "','" + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11) + "','" + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12) + "','" + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13) + "','" + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14) + "','" + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15) + "','" + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16) + "','" + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17) + "','" + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18) + "','" + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19) + "','" + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20) + "','" + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21) + "','" + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22) + "','" + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23) + "','" + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24) + "','" + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25) + "','" + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_26 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26) + "','" + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27) + "','" + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28) + "','" + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29) + "','" + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30) + "','" + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31) + "','" + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32) + "','" + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33) + "','" + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34) + "','" + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35) + "','" + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36) + "','" + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37) + "','" + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string sys_shipTemplateLable_38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38) + "','" + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";

            //插入InvoiceTmp
            string sys_invoiceTmp_39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";


            // The template row built next uses the same templateMaxId + 1 as the labels, and it
            // stores this relative image path. The invoice template insert above names its columns
            // and takes no id from here.
            string photoPath = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            //插入ShipTemplate
            string sys_shipTemplate_40 = "insert into sys_shipTemplate values('" + (templateMaxId + 1) + "','59','京东快递','" + photoPath + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";


            // Wraps the 40 statements in one version element, each in a sql element marked
            // allowFail="true". They are ordered as the labels, then the invoice template, then
            // the template row. How allowFail is honoured depends on whoever runs this XML.
            string sqls = "<version value=\"1.00.20\">" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_1 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_2 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_3 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_4 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_5 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_6 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_7 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_8 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_9 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_10 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_11 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_12 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_13 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_14 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_15 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_16 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_17 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_18 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_19 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_20 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_21 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_22 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_23 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_24 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_25 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_26 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_27 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_28 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_29 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_30 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_31 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_32 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_33 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_34 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_35 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_36 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_37 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplateLable_38 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_invoiceTmp_39 + "</sql>" +
                               "<sql allowFail=\"true\">" + sys_shipTemplate_40 + "</sql>" +
                       "</version>";
            return sqls;
        }
         public string GetUpdateSql()
        {
            // Puts the version block under an XML declaration and a single root element. Each call
            // reruns GetUpdateSqlOf10020 and so rereads both maxima and resets the statics.
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            sql += GetUpdateSqlOf10020();
            sql +="</root>";
            return sql;
        }

         /// <summary>
         /// bill_order增加索引
         /// </summary>
         public void UpdateBillOrderAndBillOrderProduct10034()
         {
             // Both indexes are named orderCode but sit on different tables. The first is unique,
             // so it cannot be created if bill_order already has duplicate order codes. One try
             // covers both statements, so a failure on the first skips the second, and the error
             // is only logged.
             try
             {
                 string sql = "CREATE UNIQUE INDEX orderCode ON bill_order(orderCode)";
                 Session.ExecuteNonQuery(sql);

                 sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                 Session.ExecuteNonQuery(sql);
             }
             catch (Exception ex)
             {
                 Log.WriteLog(ex);
             }
         }

         /// <summary>
         /// 修改利润统计表头
         /// </summary>
         public void UpdateBillGridColumn10035()
         {
             // Adds a ProductCode entry to bill_column without deleting first, then rebuilds the
             // LRTJ grid. The statements run in order inside one try, so a failure of this first
             // insert also skips the grid rebuild.
             try
             {
                 //增加商品编码
                 string sql = "insert into bill_column(columnName,columnCode,modifyTime,width)values('商品编码','ProductCode','2013-12-23 00:00:00',100)";
                 Session.ExecuteNonQuery(sql);
                 // Clearing every LRTJ row matched by code and name makes the nine inserts below
                 // the grid's complete layout, with sortIndex 1 to 9.
                 sql = "delete from bill_gridColumn where gridCode='LRTJ' and gridName='利润统计'";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','商品图片','productPhoto',1,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','商品名称','productName',2,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','商家编码','productCode',3,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','网店','shopName',4,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','数量','productCount',5,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','价格','productPrice',6,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','成本(双击可编辑)','productCost',7,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','总额','productFee',8,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','利润','productProfit',9,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
             }
             catch (Exception ex)
             {
                 Log.WriteLog(ex);
             }
         }

         /// <summary>
         /// 增加利润统计表头
         /// </summary>
         public void UpdateBillGridColumn10036()
         {
             // Appends the cost-total column as the tenth LRTJ entry, after the nine written by
             // UpdateBillGridColumn10035. Nothing is deleted first, so each run inserts both rows
             // again, and a failure of the first insert skips the second.
             try
             {                
                 //增加成本总额
                 string sql = "insert into bill_column(columnName,columnCode,modifyTime,width)values('成本总额','ProductCostAmount','2013-12-23 00:00:00',100)";
                 Session.ExecuteNonQuery(sql);              
                 sql = "insert into bill_gridColumn(gridName,gridCode,columnName,columnCode,sortIndex,modifyTime)values('利润统计','LRTJ','成本总额','productCostAmount',10,'2016-07-05 00:00:00')";
                 Session.ExecuteNonQuery(sql);
             }
             catch (Exception ex)
             {
                 Log.WriteLog(ex);
             }
         }

    }
}
