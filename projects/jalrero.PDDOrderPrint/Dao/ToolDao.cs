/*
 * Brings the order-printing database up to the schema and seed rows the application expects, and
 * offers a few pass-through helpers for sync timestamps, the login domain and express templates.
 * Most steps first check INFORMATION_SCHEMA or a lookup table, or delete the old row before
 * inserting, so running them again does not duplicate columns, indexes, tables or display rows.
 * Column additions and type changes go through the private ExecuteNonQuery wrapper, which reloads
 * the session's cached schema after a successful statement. Most other statements call Session
 * directly, and many of them catch and log their own failures. Grid and export lookup rows
 * (bill_column, Bill_gridColumn, bill_exportField) take their sortIndex from the current maximum
 * in the same table. The two static max-id fields are written by GetUpdateSqlOf10020, which
 * GetUpdateSql wraps into an XML document of SQL statements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.DbEntity;


namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// Session is not declared here, so it comes from CommonBaseDao, and every method runs its SQL
    /// through that one shared session. Table and column names are spliced straight into statement
    /// text, so each caller decides which objects are touched.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        #region 成员变量
        /// <summary>
        /// Static, so all ToolDao instances share it. GetUpdateSqlOf10020 fills it with max(id) of
        /// sys_shipTemplate, and the generated template row uses this value plus one.
        /// </summary>
        public static int templateMaxId;
        /// <summary>
        /// Static and shared like templateMaxId. GetUpdateSqlOf10020 fills it with max(id) of
        /// sys_shipTemplateLable, and the generated label rows take ids from this value plus 1 up
        /// to plus 38.
        /// </summary>
        public static int templateLableMaxId;
        /// <summary>
        /// Cache for GetLoginDomainName. An empty string means it has not been loaded yet, so an
        /// empty config value is read again on every call.
        /// </summary>
        private string _loginDomainName = string.Empty;
        #endregion

        /// <summary>
        /// Adds the sales-property column definition to bill_column and to the DFH grid, each only
        /// if it is missing. The two lookups and the max query run outside the try, so their
        /// failures reach the caller, while failures of the inserts are only logged.
        /// </summary>
        public void updateBaseDate10005()
        {
            string fieldSql = string.Empty;
            string orderSql = string.Empty;
            // Both rows are matched by their display text, not by columnCode, so a row with the
            // same code under a different name does not stop the insert.
            Bill_column billColumn = Session.GetFristEntityByWhere<Bill_column>("columnName = '销售属性'");
            Bill_gridColumn bg = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'");

            // A null entity means the definition row is absent. Leaving fieldSql empty marks that
            // insert as already done.
            if (billColumn == null)
            {
                fieldSql = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }

            // The grid row is checked separately from the definition row, so either one can be
            // added on its own when only that one is missing.
            if (bg == null)
            {
                // The current maximum is used as it is, not plus one, so the new row shares the
                // last sort position. For example, a maximum of 12 gives the new row sortindex 12
                // as well.
                int maxsortIndex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                orderSql = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + maxsortIndex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            // Only non-empty statements run. If neither row was missing, the try does nothing and
            // nothing is logged.
            try
            {
                if (!string.IsNullOrEmpty(fieldSql))
                {
                    Session.ExecuteNonQuery(fieldSql);
                }
                if (!string.IsNullOrEmpty(orderSql))
                {
                    Session.ExecuteNonQuery(orderSql);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so the caller cannot tell whether either row
                // was written.
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 把拼多多的订单列表去掉重新定义打印内容表头，并添加提单打印状态
        /// </summary>
        public void updateBaseDate10031()
        {
            // The maximum is read before the delete below. If this column already sits last, each
            // rerun moves it one place further: with a max of 21 held by this row, the new row
            // gets 22.
            int maxSortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn column = new Bill_gridColumn();
            column.Gridname = "待发货采购单列表";
            column.Gridcode = "DFH";
            column.Columnname = "提货单打印状态";
            column.Columncode = "isBillOfLoadingPrinted";
            // Max plus one places the new grid column after every existing DFH column. For
            // example, a max of 20 gives 21.
            column.Sortindex = maxSortIndex + 1;
            column.Modifytime = DateTime.Now;

            // Deleting by grid code and column name before inserting keeps a single row per rerun.
            // These two calls are outside the try, so an error here skips the bill_column pair
            // below and reaches the caller.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert(column);

            // Same delete-then-insert pattern for the column definition, which also sets a display
            // width of 100.
            string delColumnSql = "delete from bill_column where columnName = '提货单打印状态'";
            string insertColumnSql = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',100)";
            // Both bill_column statements share this try. If the delete fails, the insert is
            // skipped and only a log entry remains.
            try
            {
                Session.ExecuteNonQuery(delColumnSql);
                Session.ExecuteNonQuery(insertColumnSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// Adds the pay-time export field at the end of bill_exportField, replacing any earlier
        /// copy with the same name and code.
        /// </summary>
        public void updateBaseDate10032()
        {
            // Read before the delete, so on a rerun the stale row's own sortIndex still counts. A
            // maximum of 30 held by that row gives the replacement 31.
            int maxSortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField ");

            Bill_exportField column = new Bill_exportField();
            column.Fieldname = "付款时间";
            column.Fieldcode = "payTime";
            column.Canexport = true;
            column.Sortindex = maxSortIndex + 1;
            column.Modifytime = DateTime.Now;

            // There is no try here, so a failing delete or insert reaches the caller.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert(column);
        }

        /// <summary>
        /// 插入商品价格信息
        /// </summary>
        public void InsertBaseData()
        {
            // Unlike updateBaseDate10032, the price export field gets the fixed sortIndex 32 and
            // does not look at the current maximum.
            string delSql = "delete from bill_exportField where fieldName ='商品价格'";
            string insertSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            string delSqlppcod = "delete from bill_column where columnName='ppcod码'";
            // This row takes its modifyTime from the database's getdate() rather than from a
            // client-formatted timestamp, and it sets width 0.
            string insertSqlppcod = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            // The four statements run in order inside one try. A failure stops every later
            // statement, for example leaving the price row deleted but not reinserted if the
            // insert fails.
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(insertSql);
                Session.ExecuteNonQuery(delSqlppcod);
                Session.ExecuteNonQuery(insertSqlppcod);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// Replaces three export fields with fixed sortIndex values 33, 34 and 35. Each is deleted
        /// by display name first, so a delivery-time row added by InsertField with a computed index
        /// is replaced by this one with index 33.
        /// </summary>
        public void updateBaseDate10033()
        {
            // The delete matches on fieldName only, so it also removes a row with the same name
            // but another fieldCode.
            string delSql = "delete from bill_exportField where fieldName ='发货时间'";
            string insertSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string delSqlshopname = "delete from bill_exportField where fieldName ='店铺名称'";
            string insertSqlshopname = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string delSqlpayacounttype = "delete from bill_exportField where fieldName ='付款方式'";
            string insertSqlpayacounttype = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // The pairs run one after another in a single try, and an error in any statement skips
            // all the pairs after it.
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(insertSql);

                Session.ExecuteNonQuery(delSqlshopname);
                Session.ExecuteNonQuery(insertSqlshopname);

                Session.ExecuteNonQuery(delSqlpayacounttype);
                Session.ExecuteNonQuery(insertSqlpayacounttype);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }
        /// <summary>
        /// 插入或更新实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity
        {
            // A null entity is ignored silently. Any other entity is passed to
            // Session.InsertOrUpdateByKey, with no try, so failures reach the caller.
            if (entity == null)
            {
                return;
            }

            // Choosing between insert and update by key is left entirely to the session.
            Session.InsertOrUpdateByKey<T>(entity);
        }
        /// <summary>
        /// 根据字段删除表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity
        {
            // An empty field name returns at once, so nothing is deleted.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // For example, delFieldName "del" gives the where clause "del=1". The typed delete has
            // no try, unlike the string overload below, so its errors propagate.
            string strWhere = delFieldName + "=1";
            Session.DeleteByWhere<T>(strWhere);
        }
        /// <summary>
        /// 删除带删除标记的垃圾数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required. If either is null or empty, nothing runs and nothing is
            // logged.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // For example, ("bill_order", "del") builds "delete from bill_order where del=1".
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // The table name goes into the log text so that several cleanup calls can be told
                // apart.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }
        /// <summary>
        /// 取表格的最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Pure delegation to ToolServer.BaseData. Nothing is cached or checked here.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新表格的最后更新时间
        /// </summary>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Delegates to ToolServer.BaseData, which pairs with GetLastUpdateTime above for the
            // same table name.
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        /// <summary>
        /// 取登录管理部的域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // Loads the value lazily from the AppConfig section, Domain key, Login entry on first
            // use. After that the instance field serves later calls.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                // The three arguments are passed to AppConfig.GetConfig unchanged; how a missing
                // entry is returned is decided there.
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }
        /// <summary>
        /// 更新快递单模版名称
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only rows whose name is null are filled from shipCompanyName, so named templates
                // keep their names and rerunning changes nothing new.
                string sql = @"update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }
        /// <summary>
        /// 创建“京东发货单”SQL语句
        /// </summary>
        public string GetUpdateSqlOf10020()
        {
            //打印模版最大ID
            templateMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
            //打印字段最大ID
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Builds the statements but never executes them. It reads both max ids into the static
            // fields, then gives each label row the id templateLableMaxId plus n and the template
            // id templateMaxId plus 1. For example, maxima 7 and 300 give template 8 with labels
            // 301 to 338. These inserts list no columns, so they depend on the column order and
            // count of sys_shipTemplateLable.
            string updateSql = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string updateSql2 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string updateSql3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3).ToString() + "','" + (templateMaxId + 1).ToString() + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string updateSql4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string updateSql6 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string updateSql7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql8 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            // From this label on, several size values start with a tab character inside the quoted
            // literal. It is kept as written because the text is stored exactly as given.
            string updateSql9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string updateSql14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string updateSql17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string updateSql18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string updateSql24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string updateSql25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string updateSql26 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string updateSql27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string updateSql28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string updateSql29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string updateSql30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string updateSql31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string updateSql32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string updateSql33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string updateSql35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35).ToString() + "','" + (templateMaxId + 1).ToString() + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string updateSql36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string updateSql37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string updateSql38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // The invoice template insert names its columns and does not use either max id, so it
            // is independent of the label and template numbering.
            string updateSql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            // This is a relative image path that is spliced into the template row below as one of
            // its values. It is not a statement of its own.
            string updateSql100 = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            //京东发货单模版表
            string updateSql40 = "insert into sys_shipTemplate values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + updateSql100 + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";

            // Wraps each statement in its own sql element with allowFail="true" inside one version
            // element. The label inserts come first, then the invoice template, then the ship
            // template row that the labels point to.
            return @"<version value=""1.00.20""><sql allowFail=""true"">" + updateSql + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql2 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql3 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql4 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql5 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql6 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql7 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql8 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql9 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql10 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql11 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql12 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql13 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql14 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql15 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql16 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql17 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql18 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql19 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql20 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql21 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql22 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql23 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql24 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql25 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql26 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql27 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql28 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql29 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql30 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql31 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql32 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql33 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql34 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql35 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql36 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql37 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql38 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql39 + @"</sql>"
                    + @"<sql allowFail=""true"">" + updateSql40 + @"</sql>"
                    + @"</version>";

        }

        public string GetUpdateSql()
        {
            // Adds the XML declaration and root element around the version block. Each call
            // queries the database again and overwrites the static max-id fields.
            return @"<?xml version=""1.0"" encoding=""utf-8""?><root>" + GetUpdateSqlOf10020() + @"</root>";
        }



        /// <summary>
        /// 为bill_orderproduct创建以outercode,bill_Order_id,orderCode,ordercode为字段的非聚集索引，
        /// 为bill_order创建以orderCode,outercode,tradetime,receivername,receivermobile,receiverdistrict,receiverstreetaddress,
        /// </summary>
        #region 创建bill_orderproduct和bill_order表的索引的sql语句
        public void UpdateSqlofbill_order_index()
        {
            // Each key is the index name and each value is the column list, and here each index is
            // named after its column. The key tradetime maps to TradeTime, so a name and a column
            // can differ in case.
            Dictionary<string, string> billorderindex = new Dictionary<string, string>();

            billorderindex.Add("orderCode", "orderCode");
            billorderindex.Add("outercode", "outercode");
            billorderindex.Add("tradetime", "TradeTime");
            billorderindex.Add("receivername", "receivername");
            billorderindex.Add("receivermobile", "receivermobile");
            billorderindex.Add("receiverdistrict", "receiverdistrict");
            billorderindex.Add("receiverstreetaddress", "receiverstreetaddress");
            billorderindex.Add("shopid", "shopid");
            billorderindex.Add("state", "state");

            // The loop goes over the dictionary keys and looks up each value, so adding an entry
            // is enough to get a new index.
            foreach (string indexname in billorderindex.Keys)
            {
                // The INFORMATION_SCHEMA.INDEXES lookup makes creation conditional. A count of 0
                // means the index is absent.
                string sqlstr = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + indexname + "'";

                // Only absent indexes are created, so reruns skip existing ones. Each creation has
                // its own try, so one failure does not stop the others.
                if (Session.ExecuteScalarToInt(sqlstr) <= 0)
                {
                    try
                    {
                        string indexsql = "CREATE INDEX " + indexname + " ON bill_order(" + billorderindex[indexname] + ")";
                        Session.ExecuteNonQuery(indexsql);
                        Renrafen.CommonUtil.Log.WriteLog("创建索引成功:" + indexname);
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged with the exception message and swallowed. The
                        // success log only appears after ExecuteNonQuery returns.
                        Renrafen.CommonUtil.Log.WriteLog("为bill_orde表创建索引" + indexname + "时出错,原因：" + ex.Message);
                    }

                }
            }

            // This second pass removes two composite indexes on bill_order if they exist. Only the
            // keys are read in the loop below.
            Dictionary<string, string> billnewindex = new Dictionary<string, string>();
            billnewindex.Add("shopid_receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress,shopId");
            billnewindex.Add("receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress");

            foreach (string indexname in billnewindex.Keys)
            {
                string sqlstr = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + indexname + "'";

                // Here the test is reversed to greater than 0: an index is dropped only when it is
                // found.
                if (Session.ExecuteScalarToInt(sqlstr) > 0)
                {
                    try
                    {
                        // Uses the table.index form of DROP INDEX, for example "drop index
                        // bill_order.receiver".
                        string desql = "drop index bill_order." + indexname;

                        Session.ExecuteNonQuery(desql);
                        Renrafen.CommonUtil.Log.WriteLog("删除索引成功:" + indexname);

                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("为bill_orde表删除索引" + indexname + "时出错,原因：" + ex.Message);
                    }
                }
            }


            // Single-column indexes for bill_orderproduct. They are checked against that table's
            // name, so an index with the same name on bill_order does not count.
            Dictionary<string, string> billorderproductindex = new Dictionary<string, string>();
            billorderproductindex.Add("ordercode", "ordercode");
            billorderproductindex.Add("bill_order_id", "bill_order_id");
            billorderproductindex.Add("outercode", "outercode");

            // Same create-if-absent loop as for bill_order, but aimed at bill_orderproduct.
            foreach (string indexname in billorderproductindex.Keys)
            {
                string sqlstr = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_orderproduct' and index_name='" + indexname + "'";

                if (Session.ExecuteScalarToInt(sqlstr) <= 0)
                {
                    try
                    {
                        string indexsql = "CREATE INDEX " + indexname + " ON bill_orderproduct(" + billorderproductindex[indexname] + ")";
                        Session.ExecuteNonQuery(indexsql);
                        Renrafen.CommonUtil.Log.WriteLog("创建索引成功:" + indexname);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("为bill_orderproduct表创建索引" + indexname + "时出错,原因：" + ex.Message);
                    }
                }
            }
            // Two single-column indexes for bill_itemShortName, created the same way as the ones
            // above.
            Dictionary<string, string> billItemShortName = new Dictionary<string, string>();
            billItemShortName.Add("itemname", "itemname");
            billItemShortName.Add("code", "code");

            foreach (string indexname in billItemShortName.Keys)
            {
                string sqlstr = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_itemShortName' and index_name='" + indexname + "'";

                if (Session.ExecuteScalarToInt(sqlstr) <= 0)
                {
                    try
                    {
                        string indexsql = "CREATE INDEX " + indexname + " ON bill_itemShortName(" + billItemShortName[indexname] + ")";
                        Session.ExecuteNonQuery(indexsql);
                        Renrafen.CommonUtil.Log.WriteLog("创建索引成功:" + indexname);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("为bill_itemShortName表创建索引" + indexname + "时出错,原因：" + ex.Message);
                    }

                }
            }


        }

        /// <summary>
        /// Runs only while the PDDSql user-config flag reads false, then sets it to true so the
        /// indexes are attempted once per user config. Each CREATE has its own empty catch, so an
        /// index that already exists, or any other error, does not block the next one.
        /// </summary>
        private void UpdateSqlOfBillOrderIndex01()
        {
            // DataConvert.ToBoolean turns the stored string into a flag, and "false" is passed as
            // the default when nothing is stored.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "PDDSql", "false")))
            {
                try
                {
                    // Both this index and the next are named orderCode, but they sit on different
                    // tables.
                    try
                    {
                        string sql01 = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(sql01);
                    }
                    catch
                    {
                    }
                    try
                    {
                        string sql02 = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                        Session.ExecuteNonQuery(sql02);
                    }
                    catch
                    {
                    }
                    try
                    {
                        string sql03 = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                        Session.ExecuteNonQuery(sql03);
                    }
                    catch
                    {
                    }
                    // The flag is set even if all three creations failed, because the inner
                    // catches swallow every error.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "PDDSql", "true");
                }
                catch (Exception ex)
                {
                    // The outer catch is reached mainly when setting the config fails. The flag is
                    // set again only when the message contains the index-exists text, and the
                    // message is always logged.
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "PDDSql", "true");
                    }
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same run-once pattern as UpdateSqlOfBillOrderIndex01, but with its own
        /// UpdateSql02/PDDSql02 flag and three receiver and buyer address indexes on bill_order.
        /// </summary>
        private void UpdateSqlOfBillOrderIndex02()
        {
            // A separate key means this group runs independently of the first group's flag.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "false")))
            {
                try
                {
                    try
                    {
                        string sql01 = "CREATE NONCLUSTERED INDEX buyerAddress ON bill_order(buyerAddress)";
                        Session.ExecuteNonQuery(sql01);
                    }
                    catch
                    {
                    }
                    try
                    {
                        string sql02 = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(sql02);
                    }
                    catch
                    {
                    }
                    try
                    {
                        string sql03 = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(sql03);
                    }
                    catch
                    {
                    }
                    // Marked done after the three attempts, whatever their individual outcome.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "true");
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "true");
                    }
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Third run-once group, keyed by UpdateSql03/PDDSql03, covering district, street address
        /// and shop indexes on bill_order.
        /// </summary>
        private void UpdateSqlofBillOrderIndex03()
        {

            // While this flag stays false, every call tries all three CREATE statements again.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql03", "PDDSql03", "false")))
            {
                try
                {
                    try
                    {
                        string sql01 = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                        Session.ExecuteNonQuery(sql01);
                    }
                    catch
                    {
                    }
                    try
                    {
                        string sql02 = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                        Session.ExecuteNonQuery(sql02);
                    }
                    catch
                    {
                    }
                    try
                    {
                        string sql03 = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                        Session.ExecuteNonQuery(sql03);
                    }
                    catch
                    {
                    }
                    // Set after the attempts. If this write throws, the outer catch sets it only
                    // when the message is the index-exists text.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql03", "PDDSql03", "true");

                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql03", "PDDSql03", "true");
                    }
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);

                }
            }
        }
        #endregion
        public void updateBaseDate10021()
        {
            // The nums grid row is added only when no DFH row with that code exists. Nothing here
            // is wrapped in a try, so errors reach the caller.
            string sql = "select count(columnname) from Bill_gridColumn where columncode='nums' and gridcode='DFH'";

            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                int  sortindex = 0;
                // The quantity column is placed relative to the logisticsCompany column in the
                // same grid.
                sql = "select sortindex from Bill_gridColumn where columncode='logisticsCompany' and gridcode='DFH'";
                sortindex = Session.ExecuteScalarToInt(sql);
                // Zero or less means logisticsCompany was not found, or sits at index 0 or below.
                // The position then falls back to 2.
                if (sortindex <= 0)
                {
                    sortindex = 2;
                }
                else
                {
                    // One less than logisticsCompany's index, so the new column sorts just before
                    // it. For example, 5 gives 4, which can tie with an existing column at 4.
                    sortindex--;
                }

                // The grid name and grid code are fixed, so this only ever affects the DFH list.
                sql = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('待发货订单列表','DFH','数量','nums'," + sortindex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sql);
            }
        }

        public void updateBaseDate10022()
        {
            string fieldSql = string.Empty;
            string orderSql = string.Empty;
            // Same two-table check as updateBaseDate10005, for the logistics-state column with
            // code expressState.
            Bill_column billColumn = Session.GetFristEntityByWhere<Bill_column>("columnName = '物流状态'");
            Bill_gridColumn bg = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='物流状态' and gridcode='DFH'");

            if (billColumn == null)
            {
                fieldSql = "insert into bill_column (columnName,columnCode,modifyTime)values('物流状态','expressState','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }

            if (bg == null)
            {
                // As in updateBaseDate10005, the maximum is reused without adding one, so the new
                // row ties with the current last column.
                int maxsortIndex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                orderSql = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','物流状态','expressState'," + maxsortIndex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            // Both statements share one try, and a failure in the first skips the second. An empty
            // string is skipped, as in updateBaseDate10005.
            try
            {
                if (!string.IsNullOrEmpty(fieldSql))
                {
                    Session.ExecuteNonQuery(fieldSql);
                }
                if (!string.IsNullOrEmpty(orderSql))
                {
                    Session.ExecuteNonQuery(orderSql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }

        }

        /// <summary>
        /// 物流单号对应订单数表
        /// </summary>
        public void UpdateBaseDate10023()
        {
            // Skipped entirely when the configured database type is DbServer. The table is only
            // created for other database types.
            if (AppConfig.DbType == DbTypeEnum.DbServer)
                return;
            // The existence check uses INFORMATION_SCHEMA.TABLES by name, so an existing table is
            // never changed, even if its columns differ from this definition.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // The id is an identity primary key, and shopId is the only column declared
                    // NOT NULL.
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
                catch (System.Exception ex)
                {
                    // A creation failure is logged, and the method returns normally.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        /// <summary>
        /// 插入打印编号字段
        /// </summary>
        public void InsertPrintNo()
        {
            // Both statements are built first. The insert runs only when no bill_column row
            // already uses code printNo.
            string queryStr = "select count(*) from bill_column where columncode='printNo'";
            string sqlstr = "insert into bill_column(columnname,columncode,modifytime,width)values('打印编号','printNo','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // The count check is inside the try, so a failing query is logged just like a
                // failing insert.
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }

        }

        /// <summary>
        ///下载时间修改
        /// </summary>
        public void InsertDownloadTime()
        {
            // Always deletes and reinserts by display name, so every run refreshes modifytime and
            // resets the width to 0.
            string delstr = "delete from bill_column where columnname='下载时间'";
            string sqlstr = "insert into bill_column(columnname,columncode,modifytime,width)values('下载时间','downloadTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // If the delete succeeds but the insert fails, the column definition is gone until
                // the next successful run.
                Session.ExecuteNonQuery(delstr);
                Session.ExecuteNonQuery(sqlstr);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 插入属性
        /// </summary>
        public void InsertColumnProperty()
        {
            // bill_order 添加 productSellPropertys
            if (!this.ExistColumn("productSellPropertys"))
            {
                // ExistColumn searches every table, so a productSellPropertys column in any other
                // table also stops this add. The wrapper reloads the schema afterwards.
                string strSql = @"alter table bill_order add column productSellPropertys nvarchar(4000) null";
                this.ExecuteNonQuery(strSql, true);
            }

        }

        /// <summary>
        /// 插入打印批次时间
        /// </summary>
        public void InsertColumnPrintBatchTime()
        {
            // bill_order 添加 printBatchTime
            if (!this.ExistColumn("printBatchTime"))
            {
                // Same check and reload pattern, adding printBatchTime as nvarchar(100).
                string strSql = @"alter table bill_order add column printBatchTime nvarchar(100) null";
                this.ExecuteNonQuery(strSql, true);
            }

        }

        /// <summary>
        /// 插入打印子页面
        /// </summary>
        public void InsertColumnPrintPageIndex()
        {
            // Same as the two methods above. A column of this name in any table counts as present.
            if (!this.ExistColumn("printPageIndex"))
            {
                string strSql = @"alter table bill_order add column printPageIndex nvarchar(1000) null";
                this.ExecuteNonQuery(strSql, true);
            }
        }

        /// <summary>
        /// 查询某个表中是否存在某个字段
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private bool ExistColumn(string columnName)
        {
            // 如果传入为空则认为校验不通过
            if (string.IsNullOrEmpty(columnName))
            {
                // An empty name counts as existing, so callers skip their ALTER rather than
                // building a statement for a blank column.
                return true;
            }

            try
            {
                // There is no table_name filter, so this checks whether a column of this name
                // exists in any table the view reports.
                string strSql = "select count(*) from INFORMATION_SCHEMA.columns where column_name='" + columnName + "'";
                int ret = Session.ExecuteScalarToInt(strSql);
                if (ret <= 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("查询字段“" + columnName + "”是否存在时出现异常", ex);

                // If the query fails, the column is reported as absent, so the caller goes on to
                // try the ALTER and the wrapper logs any failure.
                return false;
            }
        }

        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // An empty statement is ignored before the session is touched.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }

            // Takes the base-class session once so that the statement and the schema reload run on
            // the same session.
            var session = this.Session;
            try
            {
                session.ExecuteNonQuery(sql);
                // The reload runs only after a successful statement, because an exception jumps
                // straight to the catch. Callers pass true after DDL so the cached table structure
                // includes new or changed columns.
                if (needReloadSchema)
                {
                    // 在拼多多中经常会出现部分字段未找到，重新加载一下表结构的信息到缓存中来
                    session.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                // The full statement text is logged, and the exception is swallowed, so callers
                // cannot tell whether the DDL was applied.
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }

        /// <summary>
        /// 插入物流导出数据
        /// </summary>
        public void InsertField()
        {
            try
            {
                // The maximum is read once, and the two new rows use +1 and +2, so they get
                // different sort positions even when both are added in one call. For example, a
                // max of 40 gives 41 and 42.
                int sortindex = Session.ExecuteScalarToInt("select max(sortindex)  from bill_exportField");
                string queryStr = @"select * from bill_exportField where fieldName='发货时间'";
                // The check and the insert for delivery time both use the fieldName 发货时间, matching
                // the name updateBaseDate10033 deletes and reinserts.
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    string sqlstr = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1," + (sortindex + 1).ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sqlstr);
                }

                // The price row is checked independently, so it is still added when the
                // delivery-time row already existed.
                queryStr = @"select * from bill_exportField where fieldName='商品价格'";
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    string sqlstr = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1," + (sortindex + 2).ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// 创建京东订单表
        /// </summary>
        public void CreateJDTable()
        {
            // Like UpdateBaseDate10023, this does nothing for the DbServer database type.
            if (AppConfig.DbType == DbTypeEnum.DbServer)
                return;
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
            // A missing table is created with the createTime column already in it.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    sql = @"create table bill_JDWaybill(id int identity(1,1) primary key,orderCode nvarchar(100),waybillCode nvarchar(100),createTime datetime)";
                    Session.ExecuteNonQuery(sql);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("添加表bill_JDWaybill出错");
                }
            }
            else
            {
                //当表中不包含创建时间字段则重新创建包含该字段的表
                sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_JDWaybill' and column_name='createTime'";
                // When the table exists but has no createTime column, the table is dropped and
                // rebuilt, and every existing row in it is lost.
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        // The drop and the create share one try. If the create fails after the
                        // drop, the table stays missing until the next call creates it through the
                        // first branch.
                        sql = "drop table bill_JDWaybill";
                        Session.ExecuteNonQuery(sql);
                        sql = @"create table bill_JDWaybill(id int identity(1,1) primary key,orderCode nvarchar(100),waybillCode nvarchar(100),createTime datetime)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch (System.Exception ex)
                    {
                        Log.WriteLog("添加表bill_JDWaybill出错");
                    }
                }
            }
        }

        /// <summary>
        /// 经常插入数量
        /// </summary>
        public void DefaultNums()
        {
            string sql = string.Empty;

            // The nums grid row is matched by display name 数量 and grid code DFH.
            // updateBaseDate10021 checks by column code instead.
            Bill_gridColumn bg = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='数量' and gridcode='DFH'");

            if (bg == null)
            {
                // The maximum is reused unchanged, so the new row ties with the last DFH column,
                // as in updateBaseDate10005.
                int maxsortIndex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                sql = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','数量','nums'," + maxsortIndex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            try
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);

            }
        }

        public void DeleteUserConfigBySection()
        {
            // Removes the whole CNSinglePrint section of the user config, not just one key.
            ToolServer.ConfigData.DeleteUserConfigBySection("AppConfig", "CNSinglePrint");
        }

        /// <summary>
        /// 插入重量特征
        /// </summary>
        public void InsertWeight()
        {
            // Adds the weight column definition with width 0, only when no row has column code
            // weight.
            string queryStr = "select count(*) from bill_column where columncode='weight'";
            string sqlstr = "insert into bill_column(columnname,columncode,modifytime,width)values('重量','weight','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }

        }

        /// <summary>
        /// 插入商家编码
        /// </summary>
        public void InsertOuterCode()
        {
            // Same check-then-insert as InsertWeight, for column code outerCode.
            string queryStr = "select count(*) from bill_column where columncode='outerCode'";
            string sqlstr = "insert into bill_column(columnname,columncode,modifytime,width)values('商家编码','outerCode','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }

        }

        public void InsertColumnWeight()
        {
            // Unlike ExistColumn, each check here filters by table_name, so every table gets its
            // own weight column. The count queries are not in a try, so a query error stops the
            // remaining tables.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='weight'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column weight nvarchar(20) null";
                this.ExecuteNonQuery(strSql, true);
            }
            // The bill_orderproduct check runs whether or not the bill_order column had to be
            // added.
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='weight'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_orderproduct add column weight nvarchar(20) null";
                this.ExecuteNonQuery(strSql, true);
            }

            // The last of the three tables. Each ALTER goes through the wrapper, which logs
            // failures and reloads the schema after success.
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name ='bill_itemShortName'  and column_name='weight'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_itemShortName add column weight nvarchar(20) null";
                this.ExecuteNonQuery(strSql, true);
            }
        }

        public void InsertColumnShipTime()
        {
            // Adds lastShipTime as datetime to bill_order when that table lacks it.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='lastShipTime'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column lastShipTime datetime";
                this.ExecuteNonQuery(strSql, true);
            }
        }
        public void InsertShipTime()
        {
            // Adds the lastShipTime display definition. It pairs with InsertColumnShipTime, which
            // adds the data column itself.
            string queryStr = "select count(*) from bill_column where columncode='lastShipTime'";
            string sqlstr = "insert into bill_column(columnname,columncode,modifytime,width)values('承诺发货时间','lastShipTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }

        }

        public void InsertColumnPrintCount()
        {
            // Adds an integer printCount column to bill_order when it is missing.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column printCount int";
                this.ExecuteNonQuery(strSql, true);
            }
        }

        /// <summary>
        /// 插入打印次数
        /// </summary>
        public void InsertPrintCount()
        {
            // Display definition for printCount, inserted once and checked by column code.
            string queryStr = "select count(*) from bill_column where columncode='printCount'";
            string sqlstr = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }

        }

        public void InsertPrintTime()
        {
            // Uses the current maximum without adding one, so the print-time export field shares
            // the last sort position.
            int sortindex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField ");
            string queryStr = "select count(*) from bill_exportField where fieldName='打印时间'";

            // modifyTime comes from the database's getdate() here, not from a client timestamp.
            string sqlstr = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('打印时间','logisticsPrintTime',1," + sortindex.ToString() + ",getdate())";
            try
            {
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    Session.ExecuteNonQuery(sqlstr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        public void CreateRefundOrder()
        {
            // There is no DbServer guard here, unlike UpdateBaseDate10023 and CreateJDTable, so
            // the table is created for every database type when it is missing.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_refundOrder'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // The id is an identity column but is not declared as a primary key in this
                    // definition.
                    sql = @"create table bill_refundOrder
                            (
	                            id int identity(1,1),
	                            shopId int, 
	                            orderCode nvarchar(255),
	                            refundId nvarchar(100),
	                            confirmTime datetime,
	                            refundReason nvarchar(255),
	                            refundStatus int,
	                            refundType int,
	                            orderAmount money,
	                            refundAmount money,
	                            skuId nvarchar(100),
	                            outerId  nvarchar(100),
	                            outerGoodsId nvarchar(100),
	                            discountAmount money,
	                            goodsPrice money,
	                            goodsNumber nvarchar(50),
	                            goodsId nvarchar(100),
	                            goodsName nvarchar(500),
	                            goodImage nvarchar(100),
	                            trackingNumber nvarchar(100),
	                            createdTime datetime
                            )";
                    Session.ExecuteNonQuery(sql);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("添加表bill_refundOrder出错");
                }
            }
        }


        /// <summary>
        /// 获取所有订单的快递单模版
        /// </summary>
        /// <returns></returns>
        public IList<Bill_Express> GetExpressId()
        {
            // A new DAO instance is created on each call, and the result list is returned exactly
            // as that DAO produced it.
            OrderPrintByCaiNiaoDao dao = new OrderPrintByCaiNiaoDao();

            return dao.GetExpressId();
        }

        /// <summary>
        /// 删除相关模版
        /// </summary>
        /// <param name="id"></param>
        public void DelExpress(int id)
        {
            // Delegates the delete by id to a newly created DAO instance. There is no local check
            // or try.
            OrderPrintByCaiNiaoDao dao = new OrderPrintByCaiNiaoDao();

            dao.DelExpress(id);
        }

        /// <summary>
        /// 添加拼多多订单地址ID
        /// </summary>
        public void InsertColumnPddDistrictId()
        {
            // bill_order 添加 pddReceiverDistrictId
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverDistrictId'";
            // Adds the integer pddReceiverDistrictId column to bill_order once and reloads the
            // schema.
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column pddReceiverDistrictId int";
                this.ExecuteNonQuery(strSql, true);
            }
        }

        /// <summary>
        /// 插入加密字段
        /// </summary>
        public void InsertOrderFiled()
        {
            // bill_order添加encryptedData
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            // Three columns are checked and added one at a time, so a partly completed earlier run
            // is finished on the next call.
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column encryptedData nvarchar(4000)";
                this.ExecuteNonQuery(strSql, true);
            }

            // bill_order 添加signature
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            // signature is added as nvarchar(255) whether or not encryptedData had to be added
            // above.
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column signature nvarchar(255)";
                this.ExecuteNonQuery(strSql, true);
            }
            // bill_order 添加ver
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            // ver is the last of the three. Each ALTER failure is logged by the wrapper, and the
            // method moves on.
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column ver nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
        }
        /// <summary>
        /// 地区解密处理
        /// </summary>
        public void InsertPddReceiverdistrictFiled()
        {
            // Adds pddReceiverDistrict as nvarchar(100) when it is missing.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverDistrict'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column pddReceiverDistrict nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
        }
        public void InsertPddReceiverstreetaddressFiled()
        {
            // Same pattern for pddReceiverStreetAddress, also nvarchar(100).
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverStreetAddress'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column pddReceiverStreetAddress nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
        }
        /// <summary>
        /// 批量打印屏显编码
        /// </summary>
        public void InsertSFFiled()
        {
            #region SF
            // bill_order 添加 codingMapping [SF]
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='codingMapping'";
            // Nine bill_order columns are each checked and added separately, all as nvarchar(100).
            // A failure on one does not stop the rest, because the wrapper swallows it.
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column codingMapping nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 codingMappingOut [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='codingMappingOut'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column codingMappingOut  nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 limitTypeCode [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='limitTypeCode'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column limitTypeCode nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 payType [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='payType'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column payType nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 printIcon [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printIcon'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column printIcon nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 proCode [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='proCode'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column proCode nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 proCodeUrl [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='proCodeUrl'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column proCodeUrl nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 sourceTransferCode [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='sourceTransferCode'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column sourceTransferCode nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            // 添加 twoDimensionCode [SF]
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='twoDimensionCode'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column twoDimensionCode nvarchar(100)";
                this.ExecuteNonQuery(strSql, true);
            }
            #endregion
        }
        /// <summary>
        /// 恢复bill_orderproduct.outerCode以及skuOueterCode的字段宽度
        /// </summary>
        public void UpdateOuterCodeLength()
        {
            // Runs only when the column exists, and then sets its type to nvarchar(200) on every
            // call, even if it already has that width.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderProduct' and column_name='outerCode'";
            if (this.Session.ExecuteScalarToInt(strQuery) > 0)
            {
                string strSql = @"alter table bill_orderProduct alter column outerCode nvarchar(200)";
                this.ExecuteNonQuery(strSql, true);
            }
            // skuOuterCode is changed independently of outerCode above.
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderProduct' and column_name='skuOuterCode'";
            if (this.Session.ExecuteScalarToInt(strQuery) > 0)
            {
                string strSql = @"alter table bill_orderProduct alter column skuOuterCode nvarchar(200)";
                this.ExecuteNonQuery(strSql, true);
            }
        }

        /// <summary>
        /// 先存在的话修改字段类型
        /// </summary>
        public void UpdateEncyptDataLength()
        {
            // When encryptedData exists, its type is changed to ntext. This runs again on each
            // call, as in UpdateOuterCodeLength.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            if (Session.ExecuteScalarToInt(strQuery) > 0)
            {
                // This calls the private wrapper, so the schema cache is reloaded after the type
                // change.
                string sqlText = "alter table bill_order alter column encryptedData ntext";
                ExecuteNonQuery(sqlText, true);
            }
        }

        /// <summary>
        /// 插入风控状态
        /// </summary>
        public void InsertControlStateFiled()
        {
            // Adds the integer riskControlStatus column once.
            string encryptQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='riskControlStatus'";
            if (this.Session.ExecuteScalarToInt(encryptQuery) <= 0)
            {
                string encryptStr = "alter table bill_order add column riskControlStatus int";
                this.ExecuteNonQuery(encryptStr, true);
            }
        }

        public void InsertControlStateColumn()
        {
        }

        public IList<Bill_LogisticsNoCount> GetLogisticsNoCountIds()
        {
            // The cutoff is six months before now, formatted as a date only. Rows are selected
            // when modifytime is earlier than midnight at the start of that day.
            DateTime date = DateTime.Now.AddMonths(-6);
            // The cutoff goes into the where text as a quoted yyyy-MM-dd literal.
            return Session.GetEntityListByWhere<Bill_LogisticsNoCount>("modifytime < '" + date.ToString("yyyy-MM-dd") + "'");
        }

        public void DelLogisticsNoCount(int id)
        {
            // Deletes a single bill_LogisticsNoCount row by id. It is meant to be called for each
            // row returned by GetLogisticsNoCountIds.
            Session.DeleteByWhere<Bill_LogisticsNoCount>("id={0}", id);
        }

        /// <summary>
        ///修改二维码长度
        /// </summary>
        public void UpdateTwodimensioncodeLength()
        {
            // Widens twoDimensionCode to nvarchar(200) when the column exists. InsertSFFiled
            // creates it as nvarchar(100).
            string encryptQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='twoDimensionCode'";
            if (this.Session.ExecuteScalarToInt(encryptQuery) > 0)
            {
                string encryptStr = "alter table bill_order alter column twoDimensionCode nvarchar(200)";
                this.ExecuteNonQuery(encryptStr, true);
            }

        }

        public void InsertSFRemarkColumn()
        {
        }
        /// <summary>
        /// 插入拼多多加密内容
        /// </summary>
        public void InsertPddEncryptFiled()
        {
            // 添加encryptReceiverName
            string encryptQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptReceiverName'";
            // Three receiver columns of nvarchar(4000), each added only when absent.
            if (this.Session.ExecuteScalarToInt(encryptQuery) <= 0)
            {
                string encryptStr = @"alter table bill_order add column encryptReceiverName nvarchar(4000)";
                this.ExecuteNonQuery(encryptStr, true);
            }

            // 添加encryptReceiverPhone
            encryptQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptReceiverPhone'";
            if (this.Session.ExecuteScalarToInt(encryptQuery) <= 0)
            {
                string encryptStr = @"alter table bill_order add column encryptReceiverPhone  nvarchar(4000)";
                this.ExecuteNonQuery(encryptStr, true);
            }

            // 添加encryptReceiverAddress
            encryptQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptReceiverAddress'";
            if (this.Session.ExecuteScalarToInt(encryptQuery) <= 0)
            {
                string encryptStr = @"alter table bill_order add column encryptReceiverAddress nvarchar(4000)";
                this.ExecuteNonQuery(encryptStr, true);
            }
        }

        /// <summary>
        /// 创建打印格式数据表
        /// </summary>
        public void CreateSkuShortName()
        {
            //创建打印格式数据表bill_skuShortName
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_skuShortName'";
            // The table is created only when missing. The whole definition, including the trailing
            // semicolon, is sent as a single statement.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    sql = @"CREATE TABLE bill_skuShortName
                                (
                                  id INT IDENTITY(1, 1)
                                         PRIMARY KEY ,
                                  shopId INT ,
                                  code NVARCHAR(100) ,
	                              skuId NVARCHAR(100) ,
                                  onlineKey NVARCHAR(100) ,
                                  itemName NVARCHAR(300) ,
                                  itemSpecName NVARCHAR(300) ,
                                  itemShortName NVARCHAR(300) ,
                                  weight NVARCHAR(20) ,
                                  location NVARCHAR(100) ,
                                  modifyTime DATETIME
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("添加表bill_skuShortName出错，原因是：" + ex.Message.ToString());
                }
            }

        }

        /// <summary>
        /// 创建偏远地区表,需要保存省市镇
        /// </summary>
        public void CreateRemoteArea()
        {
            // Same create-if-missing pattern. Region ids are stored as nvarchar, not as integers.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_remoteArea'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    sql = @"CREATE TABLE bill_remoteArea
                                (
                                  id INT IDENTITY(1, 1)
                                         PRIMARY KEY ,
                                  provinceId NVARCHAR(50) ,
                                  provinceName NVARCHAR(100) ,
                                  cityId NVARCHAR(50) ,
                                  cityName NVARCHAR(100) ,
                                  districtId NVARCHAR(50) ,
                                  districtName NVARCHAR(100) ,
                                  createTime DATETIME ,
                                  modifyTime DATETIME ,
                                  specialAddress NVARCHAR(4000)
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("添加表bill_remoteArea出错，原因是：" + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// 创建过滤区下载记录表
        /// </summary>
        public void CreateDistrictScreening()
        {
            // Creates the filter table once, with an isContain bit stored next to the filter name
            // and value.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_districtScreening'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    sql = @"CREATE TABLE bill_districtScreening
                                (
                                  id INT IDENTITY(1, 1)
                                         PRIMARY KEY ,
                                  isContain BIT ,
                                  filterName NVARCHAR(200) ,
                                  filterValue NVARCHAR(200)
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("添加表bill_districtScreening出错，原因是：" + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// 创建快递对账表，菜鸟订单处理用的
        /// </summary>
        public void CreateExpressReconciliation()
        {
            // Quantities use Decimal(38,2) and prices use Money. The table is created only if
            // INFORMATION_SCHEMA does not list it.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_expressReconciliation'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    sql = @"CREATE TABLE bill_expressReconciliation (
                                id INT IDENTITY(1, 1) PRIMARY KEY ,
                                reconciliationId NVARCHAR(100),
                                valuationMethod NVARCHAR(100),
                                areaId NVARCHAR(200),
                                areaName NVARCHAR(200),
                                baseNum Decimal(38,2),
                                basePrice Money,
                                insertNum Decimal(38,2),
                                insertPrice Money,
                                createTime DateTime
                                );";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_expressReconciliation出错，原因是：" + ex.Message.ToString());
                }
            }
        }

        public void InsertPromise()
        {
            // Three Promise columns are added one by one. Each check filters by bill_order, so
            // they are independent of the other tables.
            string strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='Promiselogisticscode'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column Promiselogisticscode nvarchar(50)";
                this.ExecuteNonQuery(strSql, true);
            }
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='Promisedeliverytime'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column Promisedeliverytime datetime";
                this.ExecuteNonQuery(strSql, true);
            }
            strQuery = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='Promisewrapper'";
            if (this.Session.ExecuteScalarToInt(strQuery) <= 0)
            {
                string strSql = @"alter table bill_order add column Promisewrapper nvarchar(50)";
                this.ExecuteNonQuery(strSql, true);
            }
        }

        public void InsertPromiseColumn()
        {
            // Insertbill_column adds the grid row only when it has just inserted the bill_column
            // row, so on a rerun neither table changes.
            Insertbill_column("指定物流", "Promiselogisticscode", "DFH", "待发货订单列表");
            Insertbill_column("优先发货", "Promisedeliverytime", "DFH", "待发货订单列表");
            Insertbill_column("指定包材", "Promisewrapper", "DFH", "待发货订单列表");
        }

        public void InsertBillOrderColumn()
        {
            // The data columns are added first, then the display rows that refer to them. The
            // column type is passed as text and spliced into the ALTER.
            this.InsertTableColumnName("bill_order", "MtkType", "int");
            this.InsertTableColumnName("bill_order", "RemarkTag", "int");
            this.InsertTableColumnName("bill_order", "GroupStatus", "int");
            this.InsertTableColumnName("bill_order", "receiverprovinceid", "INT");
            this.InsertTableColumnName("bill_order", "receivercityid", "INT");
            this.InsertTableColumnName("bill_order", "GiftType", "INT");
            this.InsertTableColumnName("bill_orderProduct", "IsGift", "INT");
            this.InsertTableColumnName("bill_order", "shortTitle", "nvarchar(100)");
            this.InsertTableColumnName("bill_order", "ExtraDeliveryList", "nvarchar(500)");
            this.InsertTableColumnName("bill_order", "AvailableCompanyName", "nvarchar(500)");
            this.InsertTableColumnName("bill_order", "Location", "nvarchar(500)");

            // Insertbill_column has no try, so a database error here stops every step after it in
            // this method.
            this.Insertbill_column("成团状态", "GroupStatus", "DFH", "待发货订单列表");
            this.Insertbill_column("市场业务类型", "MtkType", "DFH", "待发货订单列表");
            this.Insertbill_column("是否有赠品", "GiftType", "DFH", "待发货订单列表");
            this.Insertbill_column("是否顺丰加价", "sfremark", "DFH", "待发货订单列表");
            this.Insertbill_column("风控状态", "riskControlState", "DFH", "待发货订单列表");
            this.Insertbill_column("商品简称", "ShortTitle", "DFH", "待发货订单列表");
            this.Insertbill_column("可发货推荐物流", "AvailableCompanyName", "DFH", "待发货订单列表");
            this.Insertbill_column("货位", "Location", "DFH", "待发货订单列表");

            // Matched on both fieldName and fieldCode. It is appended after the current last
            // export field.
            this.InsertTableExportField("商家编码", "Outercode");
            // Deletebill_Column rethrows any failure, so an error in one of these deletions skips
            // the re-inserts below.
            this.Deletebill_Column("店铺", "shopId");
            this.Deletebill_Column("打印页码", "printPage");
            this.Deletebill_Column("打印时间批次", "printTimeGroup");
            // The display names removed above come back with new column codes. For example, 打印页码
            // goes from printPage to printPageIndex.
            this.Insertbill_column("打印时间批次", "PrintBatchTime", "DFH", "待发货订单列表");
            this.Insertbill_column("打印页码", "printPageIndex", "DFH", "待发货订单列表");

        }

        public void InsertPrintIndexForBillOrder()
        {
            // Indexes on the two print columns that the methods above add to bill_order. Each is
            // created only when no index of that name exists.
            Dictionary<string, string> billorderindex = new Dictionary<string, string>();
            billorderindex.Add("printBatchTime", "printBatchTime");
            billorderindex.Add("printPageIndex", "printPageIndex");

            foreach (string indexname in billorderindex.Keys)
            {
                string sqlstr = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + indexname + "'";

                if (Session.ExecuteScalarToInt(sqlstr) <= 0)
                {
                    try
                    {
                        string indexsql = "CREATE INDEX " + indexname + " ON bill_order(" + billorderindex[indexname] + ")";
                        Session.ExecuteNonQuery(indexsql);
                        Renrafen.CommonUtil.Log.WriteLog("创建索引成功:" + indexname);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("为bill_orde表创建索引" + indexname + "时出错,原因：" + ex.Message);
                    }

                }
            }

        }

        public void InsertLogisticsIndexForBillOrder()
        {

            // The single logisticsNo index uses the same create-if-absent loop as the other index
            // builders.
            Dictionary<string, string> billorderindex = new Dictionary<string, string>();
            billorderindex.Add("logisticsNo", "logisticsNo");

            foreach (string indexname in billorderindex.Keys)
            {
                string sqlstr = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + indexname + "'";

                if (Session.ExecuteScalarToInt(sqlstr) <= 0)
                {
                    try
                    {
                        string indexsql = "CREATE INDEX " + indexname + " ON bill_order(" + billorderindex[indexname] + ")";
                        Session.ExecuteNonQuery(indexsql);
                        Renrafen.CommonUtil.Log.WriteLog("创建索引成功:" + indexname);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("为bill_orde表创建索引" + indexname + "时出错,原因：" + ex.Message);
                    }

                }
            }

        }

        /// <summary>
        /// Adds an export field after the current last one when no row matches both name and code.
        /// Failures are logged and swallowed.
        /// </summary>
        private void InsertTableExportField(string fieldName, string fieldCode)
        {
            try
            {
                // Both name and code must match, so a row with the same name but another code does
                // not stop the insert.
                if (Session.ExecuteScalarToInt("select count(*) from  bill_exportField where fieldName='" + fieldName + "' and  Fieldcode='" + fieldCode + "' ") <= 0)
                {
                    // For example, a maximum of 35 gives the new field sortIndex 36.
                    int sortindex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField ");

                    Bill_exportField entity = new Bill_exportField();
                    entity.Fieldname = fieldName;
                    entity.Fieldcode = fieldCode;
                    entity.Canexport = true;
                    entity.Sortindex = sortindex + 1;
                    entity.Modifytime = DateTime.Now;
                    Session.Insert<Bill_exportField>(entity);
                    Renrafen.CommonUtil.Log.WriteLog("添加导出字段" + fieldName + "成功!");
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("添加导出字段" + fieldName + "错误!" + ex.Message);
            }
        }

        /// <summary>
        /// Adds a column only when INFORMATION_SCHEMA reports it absent for that exact table. The
        /// success log is written even if the wrapper caught and logged an ALTER failure.
        /// </summary>
        private void InsertTableColumnName(string tablename, string columnname, string datatype)
        {
            try
            {
                string sqlstr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (Session.ExecuteScalarToInt(sqlstr) <= 0)
                {
                    // For example, ("bill_order", "MtkType", "int") builds "alter table bill_order
                    // add column MtkType int".
                    string sql = "alter table " + tablename + " add column " + columnname + " " + datatype;
                    this.ExecuteNonQuery(sql, true);
                    Renrafen.CommonUtil.Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }



        /// <summary>
        /// The argument order is code, then name. It checks by column code only and adds no grid
        /// row, and every exception is swallowed without logging.
        /// </summary>
        private void Insertbill_Column(string code, string name)
        {
            try
            {
                // Counting on columncode alone means any existing row with this code, whatever its
                // name, counts as present.
                string queryStr = "select count(columnname) from bill_column where columncode='" + code + "'";
                if (Session.ExecuteScalarToInt(queryStr) <= 0)
                {
                    string sqlstr = "insert into bill_column (columnName,columnCode,modifyTime)values('" + name + "','" + code + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(sqlstr);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the definition row matching both name and code, then always calls
        /// DeleteBill_gridColumn, even if no definition row matched.
        /// </summary>
        private void Deletebill_Column(string columnname, string columncode)
        {
            try
            {
                string queryStr = "select count(columnname) from bill_column where columnCode='" + columncode + "' and  columnName='" + columnname + "'";
                if (Session.ExecuteScalarToInt(queryStr) > 0)
                {
                    // Both name and code must match, so a row with the same name but a different
                    // code is kept.
                    string delstr = "delete from bill_column  where columnCode='" + columncode + "' and  columnName='" + columnname + "'";
                    Session.ExecuteNonQuery(delstr);
                }

                // Grid rows are cleaned independently, so leftover grid entries are removed even
                // when bill_column had none.
                DeleteBill_gridColumn(columnname, columncode);
            }
            catch
            {
                // The catch only rethrows, so errors reach InsertBillOrderColumn unchanged.
                throw;
            }
        }

        /// <summary>
        /// Deletes Bill_gridColumn rows in every grid that match the name and code, not just DFH.
        /// </summary>
        private void DeleteBill_gridColumn(string columnname, string columncode)
        {
            try
            {
                string queryStr = "select count(*) from Bill_gridColumn where columnName='" + columnname + "' and columnCode='" + columncode + "'";
                if (Session.ExecuteScalarToInt(queryStr) > 0)
                {
                    string delstr = "delete from Bill_gridColumn  where  columnName='" + columnname + "' and columnCode='" + columncode + "'";
                    Session.ExecuteNonQuery(delstr);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Changes an existing column's type only when the column exists, using the reloading
        /// wrapper. The success message is logged after the wrapper returns, whatever the outcome.
        /// </summary>
        private void ChangeColunm(string TableName, string ColunmName, string ColunmType)
        {
            try
            {
                string queryStr = "SELECT  COUNT(0) FROM    INFORMATION_SCHEMA.columns  WHERE   TABLE_NAME = '" + TableName + "' AND COLUMN_NAME = '" + ColunmName + "';";
                if (Session.ExecuteScalarToInt(queryStr) > 0)
                {
                    // For example, ("bill_order", "proCodeUrl", "nvarchar(200)") builds "ALTER
                    // TABLE bill_order ALTER COLUMN proCodeUrl nvarchar(200)".
                    queryStr = "ALTER TABLE " + TableName + " ALTER COLUMN  " + ColunmName + "  " + ColunmType;
                    this.ExecuteNonQuery(queryStr, true);
                    Renrafen.CommonUtil.Log.WriteLog(string.Format("修改字段{0}长度成功!", ColunmName));
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(string.Format("修改字段{0}长度失败!{1}", ColunmName, "错误信息:" + ex.Message));
            }

        }
        /// <summary>
        /// Matched on both name and code. Nothing here is wrapped in a try, so errors reach the
        /// caller.
        /// </summary>
        private void Insertbill_column(string columnname, string columncode, string gridcode, string gridname)
        {

            string queryStr = "select count(columnname) from bill_column where columnName='" + columnname + "'  and  columncode='" + columncode + "' ";
            if (Session.ExecuteScalarToInt(queryStr) <= 0)
            {
                string sqlstr = "insert into bill_column (columnName,columnCode,modifyTime)values('" + columnname + "','" + columncode + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqlstr);
                // The grid row is added only right after a new definition row. A definition that
                // already exists but is missing from the grid is therefore not added to it here.
                InsertBill_gridColumn(columnname, columncode, gridcode, gridname);
            }
        }
        private void InsertBill_gridColumn(string columnname, string columncode, string gridcode, string gridname)
        {
            // The grid check uses column code and grid code, not the display name.
            string queryStr = "select count(columnname) from Bill_gridColumn where columncode='" + columncode + "' and gridcode='" + gridcode + "'";
            if (Session.ExecuteScalarToInt(queryStr) <= 0)
            {
                // Max plus one places the column last in its grid. For example, a maximum of 30
                // gives 31.
                int maxsortIndex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='" + gridcode + "'");
                maxsortIndex++;
                queryStr = string.Format("insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('{0}','{1}','{2}','{3}',{4},'{5}')", gridname, gridcode, columnname, columncode, maxsortIndex, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Session.ExecuteNonQuery(queryStr);
            }
        }

    }



}
