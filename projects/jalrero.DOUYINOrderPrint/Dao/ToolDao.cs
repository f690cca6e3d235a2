/*
 * Maintains the local order-print database schema and its seed rows across upgrades, and offers a
 * few small data helpers. Most public methods are repeatable upgrade steps. Each one either asks
 * the database whether a table, column, index or row already exists and only then runs DDL or an
 * insert, or deletes a seed row before inserting it again. The existence check uses
 * INFORMATION_SCHEMA on SQL Server or sqlite_master on SQLite, chosen by SysHelper.DbType. Column
 * and index changes go through a private ExecuteNonQuery, which reloads the session's schema and
 * logs errors instead of throwing. GetUpdateSqlOf10020 works differently: it builds an XML script
 * of statements for a caller to run, using two static max-id fields that it fills itself.
 */
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DOUYINOrderPrint.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// Data-access object for maintenance work. Its instance methods use the inherited Session,
    /// with three exceptions: the two Check methods open their own session from a connection string
    /// passed in, and the last-update-time pair goes through ToolServer.BaseData.
    /// </summary>
    public class ToolDao:CommonBaseDao,jalrero.DOUYINOrderPrint.IDao.IToolDao,Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// Highest id in sys_shipTemplate as read by the latest GetUpdateSqlOf10020 call. It is
        /// static, so all instances share it and every call overwrites it.
        /// </summary>
        public static int templateMaxId;
        /// <summary>
        /// Highest id in sys_shipTemplateLable as read by the latest GetUpdateSqlOf10020 call. It
        /// is shared and overwritten the same way as templateMaxId.
        /// </summary>
        public static int templateLableMaxId;

        /// <summary>
        /// Opens a separate SQL Server session on connectStr, not the inherited Session, and
        /// reports whether bill_order holds at least one row. The nolock hint lets the count read
        /// without waiting on locks held by other transactions.
        /// </summary>
        public bool CheckBillOrder(string connectStr)
        {
            string checkTableSql = "select count(*) from bill_order with(nolock)";

       // Convert.ToInt32 turns the scalar count into an int. Exceptions from opening the
       // connection or running the query are not caught here, so they reach the caller.
       int count = Convert.ToInt32(new Renrafen.DataUtil.Session(DbTypeEnum.SQLServer,connectStr).ExecuteScalar(checkTableSql));
            // Only a positive count gives true. A count of 0 returns false and a count of 5
            // returns true, so an existing but empty table reads as false.
            if(count>0)
            {
                return true;
            }
            return false;
        }


       /// <summary>
       /// Probes a SQLite database for a readable bill_order table. Any exception, such as a
       /// missing table or a bad connection string, yields false. The returned count is ignored, so
       /// an empty table still gives true, unlike CheckBillOrder.
       /// </summary>
       public bool CheckTable(string connString)
       {
           string checkTableSql = "select count(*) from bill_order";
           SessionToSqlite session = new SessionToSqlite(DbTypeEnum.SQLite, connString);
           try
           {
               session.ExecuteScalar(checkTableSql);
               return true;
           }
           catch
           {
               return false;
           }
       }


        #region 升级   
        /// <summary>
        /// Adds the isBillOfLoadingPrinted display column to the DFH grid and to bill_column. Any
        /// earlier copy is deleted first, so repeated upgrades leave one row in each table.
        /// </summary>
        public void updateBaseDate10031()
        {
            // The maximum is read before the delete below, so on a rerun the old copy still
            // counts. If that old row held the highest index, 12, the new row gets 13 and the old
            // 12 is then deleted.
            int sortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn gridColumn = new Bill_gridColumn();
            gridColumn.Gridname = "待发货采购单列表";
            gridColumn.Gridcode = "DFH";
            gridColumn.Columnname = "提货单打印状态";
            gridColumn.Columncode = "isBillOfLoadingPrinted";
            gridColumn.Sortindex = sortIndex + 1;
            gridColumn.Modifytime = DateTime.Now;
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");//为避免连续升级造成反复插入，先删除
            // The grid insert is outside the try block, so a failure here propagates to the caller
            // and the bill_column pair below is not attempted.
            Session.Insert<Bill_gridColumn>(gridColumn);

            // The bill_column delete and insert run as two separate statements, not one
            // transaction. If the delete succeeds and the insert fails, the display column stays
            // absent until the next run, and the failure is only logged.
            string sql="delete from bill_column where columnName = '提货单打印状态'";
           string sql2 = "insert into bill_column (columnName,columnCode,modifyTime,width)" + "values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',100)";
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 添加付款时间映射
        /// </summary>
        public void updateBaseDate10032()
        {
            // The maximum is taken over the whole export table, not over one grid, so the new
            // field sorts after every existing export field. It is read before the delete, as in
            // updateBaseDate10031.
            int sortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField");
            Bill_exportField exportField = new Bill_exportField();
            exportField.Fieldname = "付款时间";
            exportField.Fieldcode = "payTime";
            exportField.Canexport = true;
            exportField.Sortindex = sortIndex + 1;
            exportField.Modifytime = DateTime.Now;

            //为避免连续升级造成反复插入，先删除
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            // There is no try here. A failing delete or insert propagates to the caller, unlike
            // the raw-SQL steps in this class, which log and continue.
            Session.Insert<Bill_exportField>(exportField);
        }

        /// <summary>
        /// 插入商品信息，包括商品价格映射及ppcod码按钮
        /// </summary>
        public void InsertBaseData()
        {
            // Each insert is paired with a preceding delete of the same name, so repeated runs
            // leave exactly one price row and one ppcod row. Unlike the entity-based inserts, the
            // price field's sort index is a fixed 32, not the current maximum plus one.
            string sql = "delete from bill_exportField where fieldName ='商品价格'";
            string sql1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            string sql2 = "delete from bill_column where columnName='ppcod码'";
            // The ppcod display column is written with width 0, as the printCount column in
            // InsertPrintCount is. The timestamp is formatted as yyyy-MM-dd HH:mm:ss text inside
            // the literal.
            string sql3 = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            // The four statements run in order inside one try, so the first failure stops the
            // rest. For example, a failed sql1 leaves the price row deleted and skips both ppcod
            // statements, and only a log line records it.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// 在导出映射中添加发货时间、店铺名称、付款方式三个字段
        /// 
        /// </summary>
        public void updateBaseDate10033()
        {
            //为避免连续升级造成反复插入，先删除
            string sql = "delete from bill_exportField where fieldName ='发货时间'";
            // The fixed sort indexes 33, 34 and 35 follow the 32 used by InsertBaseData, so these
            // three fields sort after the price field when both steps have run. They do not take
            // into account any rows added with max-plus-one indexes.
            string sql1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string sql2 = "delete from bill_exportField where fieldName ='店铺名称'";
            string sql3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string sql4 = "delete from bill_exportField where fieldName ='付款方式'";
            string sql5 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // Failure behaves as in InsertBaseData: the first failing statement stops the rest.
            // The log message is the same text InsertBaseData writes, so the log line alone does
            // not show which method failed.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
                Session.ExecuteNonQuery(sql5);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }


        /// <summary>
        /// 插入实体
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {

            // A null entity is ignored without error. Otherwise the session decides between insert
            // and update by the entity's key, so callers need not know whether the row exists.
            if (entity == null) { return; }
            Session.InsertOrUpdateByKey<T>(entity);

        }

        /// <summary>
        /// 有del字段的表才能使用
        /// </summary>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // An empty or null field name does nothing. Otherwise a clause such as "del=1" is
            // built from the name (for delFieldName "del") and every row of T's table matching it
            // is removed. The name is placed into the clause as given, so it must be a real column
            // of that table.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            string delWhere = delFieldName + "=1";
            // There is no try here, so a bad column name surfaces as an exception to the caller.
            // The string-based overload below logs instead.
            Session.DeleteByWhere<T>(delWhere);
        }

        /// <summary>
        /// 有del字段的表才能使用
        /// </summary>
        /// <param name="tableName"></param>
        public void DeleteDataWhichHasDel(string tableName,string delFieldName) 
        {
            // Raw-SQL variant for tables without an entity type, and both names are required. For
            // example, ("bill_x", "del") becomes "delete from bill_x where del=1". Failures are
            // logged with the table name and are not rethrown.
            if (string.IsNullOrEmpty(delFieldName)||string.IsNullOrEmpty(tableName))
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
        /// 获取最新更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Delegates to ToolServer.BaseData. This class keeps no timestamp state of its own, so
            // reads and writes both go through that shared helper.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新最新更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Stores the timestamp through the same ToolServer.BaseData helper that
            // GetLastUpdateTime reads from.
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 获取成功登陆后的域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // Lazy per-instance cache: the configuration value is read on first use and then
            // reused. Because the test is IsNullOrEmpty, an empty configuration value is read
            // again on every call instead of being cached.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }

            return _loginDomainName;
        }

        /// <summary>
        /// Starts empty so that the first GetLoginDomainName call reads the configuration.
        /// </summary>
        private string _loginDomainName = string.Empty;


        /// <summary>
        /// 更新快递单模版名称
        /// 将空的快递单模版名称修改为快递公司名称
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only NULL names are filled from the company name. Rows whose name is an empty
                // string keep it, and rows that already have a name are untouched, so running this
                // again changes nothing.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// 快递发货单模版升级到1.00.20。
        /// 添加常规发货单模版
        /// </summary>
        /// <returns></returns>

        public string GetUpdateSqlOf10020()
        {
            // Both maxima are stored in the static fields and used to give the new rows explicit
            // ids. With a max template id of 7 and a max label id of 200, the template row gets 8
            // and the 38 labels get 201 through 238, all pointing at template 8. The ids are fixed
            // when the script is built, not when it runs.
            templateMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            // Relative path of the background image stored on the new template row in sql40.
            string backgroudimage = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";

            string sql;
             // Each label row places one field on the new template. location and labelSize are
             // comma-separated number pairs, show decides whether the field starts visible, and
             // every value, ids included, is written as a quoted string for the database to
             // convert.
             sql = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 1).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql2 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 2).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql3 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 3).ToString() + "','" + (templateMaxId + 1).ToString() + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql4 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 4).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql5 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 5).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql6 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 6).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql7 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 7).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql8 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 8).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','	26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql9 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 9).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','	32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql10 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 10).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','	28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql11 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 11).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','	25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql12 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 12).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','	25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql13 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 13).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','	58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql14 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 14).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','	25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql15 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 15).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','	44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql16 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 16).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','	25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql17 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 17).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','	22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql18 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 18).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','	26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql19 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 19).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','	39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql20 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 20).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','	25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql21 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 21).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','	26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql22 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 22).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','	26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql23 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 23).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','	26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql24 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 24).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','	25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql25 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 25).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','	25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql26 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 26).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','	25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql27 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql28 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql29 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql30 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql31 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql32 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','	105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string sql33 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','	51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql34 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','	53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql35 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 35).ToString() + "','" + (templateMaxId + 1).ToString() + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string sql36 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','	21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql37 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在省','False','134','0,0,0','11','False','宋体','False','False','	133,96','	26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string sql38 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','	148,96','	28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // The invoice template insert carries no explicit id and no reference to the template
            // or label ids computed above, so it stands apart from the rest of the script.
            string sql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            // The template row comes last in the script, after the labels that already reference
            // its id, templateMaxId + 1. Its size, offsets and flags are fixed literals, and its
            // background is the image path above.
            string sql40 = "insert into sys_shipTemplate(id, shipCompanyId, shipCompanyName, backgroundImage, width, height, isBase, isSystemTemplate, modifyTime, del, prototypeId, show, leftOffSet, topOffSet, shipTemplateName) values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + backgroudimage + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            // Each statement is wrapped in an sql element with allowFail set to true, in order sql
            // through sql40, inside one version element. The statements are joined without XML
            // escaping, so edits to these literals must not introduce characters such as < or &.
            // Nothing is executed here.
            string UpdateSql = "<version value=\"1.00.20\"><sql allowFail=\"true\">" + sql + "</sql><sql allowFail=\"true\">" + sql2 + "</sql><sql allowFail=\"true\">" + sql3 + "</sql><sql allowFail=\"true\">" + sql4 + "</sql><sql allowFail=\"true\">" + sql5 + "</sql><sql allowFail=\"true\">" + sql6 + "</sql><sql allowFail=\"true\">" + sql7 + "</sql><sql allowFail=\"true\">" + sql8 + "</sql><sql allowFail=\"true\">" + sql9 + "</sql><sql allowFail=\"true\">" + sql10 + "</sql><sql allowFail=\"true\">" + sql11 + "</sql><sql allowFail=\"true\">" + sql12 + "</sql><sql allowFail=\"true\">" + sql13 + "</sql><sql allowFail=\"true\">" + sql14 + "</sql><sql allowFail=\"true\">" + sql15 + "</sql><sql allowFail=\"true\">" + sql16 + "</sql><sql allowFail=\"true\">" + sql17 + "</sql><sql allowFail=\"true\">" + sql18 + "</sql><sql allowFail=\"true\">" + sql19 + "</sql><sql allowFail=\"true\">" + sql20 + "</sql><sql allowFail=\"true\">" + sql21 + "</sql><sql allowFail=\"true\">" + sql22 + "</sql><sql allowFail=\"true\">" + sql23 + "</sql><sql allowFail=\"true\">" + sql24 + "</sql><sql allowFail=\"true\">" + sql25 + "</sql><sql allowFail=\"true\">" + sql26 + "</sql><sql allowFail=\"true\">" + sql27 + "</sql><sql allowFail=\"true\">" + sql28 + "</sql><sql allowFail=\"true\">" + sql29 + "</sql><sql allowFail=\"true\">" + sql30 + "</sql><sql allowFail=\"true\">" + sql31 + "</sql><sql allowFail=\"true\">" + sql32 + "</sql><sql allowFail=\"true\">" + sql33 + "</sql><sql allowFail=\"true\">" + sql34 + "</sql><sql allowFail=\"true\">" + sql35 + "</sql><sql allowFail=\"true\">" + sql36 + "</sql><sql allowFail=\"true\">" + sql37 + "</sql><sql allowFail=\"true\">" + sql38 + "</sql><sql allowFail=\"true\">" + sql39 + "</sql><sql allowFail=\"true\">" + sql40 + "</sql></version>";
            return UpdateSql;

        }

        /// <summary>
        /// 按照版本顺序获取字段
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            // Adds the XML declaration and a root element around the single version element. Each
            // call reads the max ids again, so the script reflects the database as it is when this
            // is called.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>" + GetUpdateSqlOf10020() + "</root>";
        }

          /// <summary>
        /// 增加表bill_LogisticsNoCount
        /// 
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            // Existence is read from the catalog: SQL Server's INFORMATION_SCHEMA by default, or
            // sqlite_master when the configured type is SQLite. The table is created only when the
            // count is zero, so the step can safely run again.
            string tableCountSql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
            {
                tableCountSql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='bill_LogisticsNoCount'";
            }

            int count = Session.ExecuteScalarToInt(tableCountSql);
            if (count <= 0)
            {
                try
                {
                    string createtableSql;
                    // The CREATE TABLE text is the same whichever database type is configured.
                    // Only the existence query above switches.
                    createtableSql = @"create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)";
                    // Runs on the session directly rather than through the private helper, so a
                    // failure reaches the catch below and no schema reload follows.
                    Session.ExecuteNonQuery(createtableSql);

                }
                catch (Exception)
                {
                    // The log line omits the exception, so only the fact of the failure is
                    // recorded.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

       

        //处理重复语句
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // Shared runner for the schema steps. Empty SQL is skipped. On success, the optional
            // ReloadDbSchema call refreshes the session's cached schema so later entity operations
            // see the new column or index. Every exception is caught and logged with the statement
            // text, so callers never see a failure from here.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            SessionToSqlite session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                if (needReloadSchema)
                {
                    session.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }

        /// <summary>
        /// 在BILL_ORDER表中增加打印次数字段
        /// </summary>
        public void InsertColumnPrintCount()
        {
            // On SQLite the check searches the stored CREATE TABLE text of bill_order. SQLite
            // updates that text on ALTER TABLE ADD COLUMN, so a column added earlier is found. The
            // match is a substring search, so any occurrence of printCount anywhere in that text
            // counts as present.
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
            {
                sql = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%printCount%'";
            }
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                string sql2 = "alter table bill_order add column printCount int";
                // true asks for a schema reload after the column is added, so the session sees
                // printCount right away.
                ExecuteNonQuery(sql2,true);     
            }
        }

        /// <summary>
        /// 在bill_column中增加打印次数bill_column
        /// </summary>
        public void InsertPrintCount()
        {
            // Both branches use the same query because bill_column is an ordinary data table here,
            // not a catalog lookup. Presence is keyed on the column code, not the display name.
            string sql = "select count(*) from bill_column where columncode='printCount'";
            if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
            {
                sql = "select count(*) from bill_column where columncode='printCount'";
            }
            string insertSql = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // The existence check sits inside the try, so a failing count is logged rather
                // than thrown. The insert itself goes through the helper, which handles its own
                // errors.
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    ExecuteNonQuery(insertSql, true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 增加字段encryptedData、signature、ver
        /// </summary>
        public void InsertOrderFiled()
        {
            // Three independent column checks run under one catch. An exception from any check
            // query skips the remaining columns and leaves no log entry.
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
                if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
                {
                    sql = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%encryptedData%'";
                }
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sql2 = "alter table bill_order add column encryptedData nvarchar(4000)";
                    ExecuteNonQuery(sql2, true);
                }

                string sql3 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
                if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
                {
                    sql3 = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%signature%'";
                }
                if (Session.ExecuteScalarToInt(sql3) <= 0)
                {
                    string sql4 = "alter table bill_order add column signature nvarchar(255)";
                    ExecuteNonQuery(sql4, true);
               }

                string sql5 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
                if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
                {
                    // ver needs a stricter test than LIKE because those letters occur inside other
                    // column names: receiverName contains "ver", so '%ver%' would always match.
                    // The GLOB pattern requires a non-identifier character on both sides, so " ver
                    // nvarchar" matches but "receiverName" does not. GLOB is case-sensitive, hence
                    // the bracketed letter pairs.
                    sql5 = "select count(*) from sqlite_master where name = 'bill_order' and sql glob '*[^a-zA-Z0-9_][vV][eE][rR][^a-zA-Z0-9_]*'";
                }
                if (Session.ExecuteScalarToInt(sql5) <= 0)
                {
                    string sql6 = "alter table bill_order add column ver nvarchar(100)";
                    ExecuteNonQuery(sql6, true);
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// 增加订单的ExpShipTime字段
        /// </summary>
        public void InsertOrderExpShipTime()
        {
            // Adds the datetime column through the generic helper, which skips it when the name
            // already appears in the table definition.
            InsertTableColumnName("bill_order", "ExpShipTime", "datetime");
        }

        /// <summary>
        /// 添加显示字段 “发货倒计时” “将到承诺最晚发货时间”
        /// </summary>
        public void InsertShipTimeColumn()
        {
            // Each call adds the display column when its code is missing, then adds a DFH grid
            // entry placed after the grid's current highest sort index. The second call therefore
            // sorts after the first.
            Insertbill_column("承诺最晚发货时间", "ExpShipTime", "DFH", "待发货订单列表");
            Insertbill_column("发货倒计时", "CountDown", "DFH", "待发货订单列表");
        }

        /// <summary>
        /// 升级时添加订单表的ExpShipTime字段
        /// </summary>
        public void AddFieeld()
        {
            // The column is added before the grid entries that display it. The first bill_column
            // row whose code matches the literal below is then deleted, at most one row per call.
            InsertOrderExpShipTime();
            InsertShipTimeColumn();
            Bill_column column = Session.GetFristEntityByWhere<Bill_column>(" columnCode='lastShipTime '");

            // Nothing is deleted when no row matches, so the method can run again safely.
            if (column != null)
            {
                Session.DeleteByKey<Bill_column>(column);
            }


        }


        /// <summary>
        /// 在BILL_ORDER表中增加索引：shopid_receiver_name_mobile
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // Drops the old receiver-based indexes before creating the current set. Like every
            // index step in this class, existence is checked in sqlite_master only, with no SQL
            // Server branch.
            DeleteIndex();
            // Keys are index names and values are the column lists placed between the parentheses
            // of CREATE INDEX. For example, key "state" gives CREATE INDEX state ON
            // bill_order(state).
            Dictionary<string, string> indexName = new Dictionary<string, string>();
            indexName.Add("OrderUnit", "receiverName,receiverMobile,receiverdistrict,shopId"); //增加新索引
            indexName.Add("orderCode", "orderCode"); //修改了索引
            indexName.Add("tradetime", "TradeTime"); //修改了索引
            indexName.Add("state", "state");

            foreach (string key in indexName.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                // Presence is judged by name alone, so an index that already exists under one of
                // these names is kept even if its column list differs from the one given here.
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sql2 = "CREATE INDEX " + key + " ON bill_order(" + indexName[key] + ")";
                        ExecuteNonQuery(sql2, true);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }

            // The bill_orderProduct and bill_itemShortName index steps run on every call of this
            // method, after the bill_order indexes. Each of them skips indexes that already exist.
            UpdateSqlOfbill_orderproduct();
            UpdateSqlOfbill_itemShortName();
        }

        /// <summary>
        /// Drops each listed index that currently exists on bill_order and skips the ones that are
        /// not found. Each drop reloads the schema and logs its result.
        /// </summary>
        private void DeleteIndex()
        {
            Dictionary<string, string> indexName = new Dictionary<string, string>();
            indexName.Add("shopid_receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress,shopId");
            indexName.Add("receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress");
            indexName.Add("shopid_receiver_name_mobile", "receiverName,receiverMobile");
            indexName.Add("receiver_name_mobile", "receiverName,receiverMobile");
            indexName.Add("OrdeerUnit", "receiverName,receivermobile,receiverdistrict,receiverstreetAddress,shopid");

            foreach (string key in indexName.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) > 0)
                {
                    try
                    {
                        string sql2 = "DROP INDEX " + key;
                        ExecuteNonQuery(sql2, true);
                        Log.WriteLog("删除索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表删除索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }

        }

        /// <summary>
        /// 在bill_orderproduct出添加索引
        /// </summary>
        private void UpdateSqlOfbill_orderproduct()
        {
            // Creates one fixed index on bill_orderProduct's bill_order_id column, only when no
            // index of that name exists on that table.
            string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_orderProduct' and type='index' and name='bill_order_id'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    string sql2 = "CREATE INDEX bill_order_id ON bill_orderProduct(bill_order_id)";
                    ExecuteNonQuery(sql2, true);
                    Log.WriteLog("创建索引成功: bill_order_id");
                }
                catch (Exception ex)
                {
                    Log.WriteLog("为bill_orderProduct表创建索引bill_order_id时出错,原因：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 增加bill_itemShortName的索引
        /// </summary>
        private void UpdateSqlOfbill_itemShortName()
        {
            // Adds lookup indexes on onlineKey and itemName, each skipped when an index of that
            // name already exists on bill_itemShortName.
            Dictionary<string, string> indexName = new Dictionary<string, string>();
            indexName.Add("onlineKey", "onlineKey"); //增加新索引
            indexName.Add("itemName", "itemName"); //增加新索引
            foreach (string key in indexName.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_itemShortName' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sql2 = "CREATE INDEX " + key + " ON bill_itemShortName(" + indexName[key] + ")";
                        ExecuteNonQuery(sql2, true);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_itemShortName表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 在bill_itemShortName表中增加productId、itemMainShortName字段
        /// </summary>
        public void InsertColumnofbill_itemShortName()
        {
            // Each of the three steps has its own try, so a failure while adding productId does
            // not stop the itemMainShortName column or the index step.
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='productId'";
                if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
                {
                    sql = "select count(0) from sqlite_master where name ='bill_itemShortName' and sql like '%productId%'";
                }
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sql2 = "ALTER TABLE bill_itemShortName ADD column productId NVARCHAR(100)";
                    ExecuteNonQuery(sql2, true);
                    Log.WriteLog("添加productId字段成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为bill_itemShortName表添加productId字段时出错,原因：" + ex.Message);
            }

            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='itemMainShortName'";
                if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
                {
                    sql = "select count(0) from sqlite_master where name ='bill_itemShortName' and sql like '%itemMainShortName%'";
                }
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sql2 = "ALTER TABLE bill_itemShortName ADD column itemMainShortName NVARCHAR(300)";
                    ExecuteNonQuery(sql2, true);
                    Log.WriteLog("添加itemMainShortName字段成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为bill_itemShortName表添加itemMainShortName字段时出错,原因：" + ex.Message);
            }

            try
            {
                // The index step runs after the productId column step. If that column is still
                // missing, CREATE INDEX fails inside the helper and is logged there.
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_itemShortName' and type='index' and name='productId'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sql2 = "CREATE INDEX productId ON bill_itemShortName(productId)";
                        ExecuteNonQuery(sql2, true);
                        Log.WriteLog("创建索引成功: productId");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_itemShortName表创建索引productId时出错,原因：" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为bill_itemShortName表创建索引productId时出错,原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 1.00.52及以下需要加
        /// 想bill_orderproduct表中增加子订单号，包裹信息相关字段  正常只需要执行一次
        /// </summary>
        public void InsertPackListByorderProduct()
        {
            // Seven columns, each added by its own helper call, so one failure does not block the
            // others. A second run skips the columns that are already present.
            InsertTableColumnName("bill_orderProduct", "ChildOrderCode", "NVARCHAR(50)");
            InsertTableColumnName("bill_orderProduct", "itemids", "NVARCHAR(500)");
            InsertTableColumnName("bill_orderProduct", "pack_id", "NVARCHAR(100)");
            InsertTableColumnName("bill_orderProduct", "logistics_code", "NVARCHAR(100)");
            InsertTableColumnName("bill_orderProduct", "logistics_company", "NVARCHAR(100)");
            InsertTableColumnName("bill_orderProduct", "logistics_companyId", "NVARCHAR(50)");
            InsertTableColumnName("bill_orderProduct", "logistics_time", "datetime");
        }

        /// <summary>
        /// 1.00.50及以下需要加
        /// 增加bill_column的字段
        /// </summary>
        /// <param name="name"></param>
        /// <param name="columnname"></param>
        private void Insertbill_column(string name, string columnname, string gridcode, string gridname)
        {
            //bill_column
            string sql = "select count(columnname) from bill_column where columncode='" + columnname + "'";
            // There is no try here, so a failing query or insert propagates to the caller. The
            // grid entry after this block is checked and added even when the bill_column row
            // already existed.
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                // No width is given, unlike the other bill_column inserts, so the table's default
                // or NULL applies.
                string sql2 = "insert into bill_column (columnName,columnCode,modifyTime)" + "values('" + name + "','" + columnname + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sql2);
            }
            //Bill_gridColumn
            InsertBill_gridColumn(name, columnname, gridcode, gridname);
        }

        /// <summary>
        /// 1.00.50及以下需要加
        /// </summary>
        /// <param name="name"></param>
        /// <param name="columnname"></param>
        /// <param name="gridcode"></param>
        /// <param name="gridname"></param>
        private void InsertBill_gridColumn(string name, string columnname, string gridcode, string gridname)
        {
            // Presence is checked per grid, so the same column code may appear once in each grid.
            string sql = "select count(columnname) from Bill_gridColumn where columncode='" + columnname + "' and gridcode='" + gridcode + "'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                // Worked example: if the DFH grid's highest sort index is 15, this entry gets 16.
                // The second call from InsertShipTimeColumn then reads 16 and gets 17.
                int max = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='" + gridcode + "'");
                max++;
                sql = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('" + gridname + "','" + gridcode + "','" + name + "','" + columnname + "'," + max.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// 给表添加字段，内置需要执行一次
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="columnname"></param>
        private void InsertTableColumnName(string tablename, string columnname, string datatype)
        {
            try
            {
                // Generic add-column step. On SQLite it looks for columnname anywhere in the
                // table's stored CREATE text. A name that is a substring of an existing column,
                // such as "Name" when "receiverName" exists, therefore counts as present and is
                // not added.
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
                {
                    sql = "select count(0) from sqlite_master where name ='" + tablename + "' and sql like '%" + columnname + "%'";
                }
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    // datatype is appended as given. For example, "INT default 0 not null" yields
                    // ALTER TABLE bill_order ADD column orderType INT default 0 not null. SQLite
                    // accepts a NOT NULL column added this way only when it has a non-null
                    // default.
                    string sql2 = "ALTER TABLE " + tablename + " ADD column " + columnname + " " + datatype;
                    ExecuteNonQuery(sql2, true);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 为某表创建索引，首次执行有效
        /// </summary>
        private void CreateIndex(string tablename, string indexName, string indexContext)
        {
            // Generic create-index step, with presence matched on both table name and index name
            // in sqlite_master. SQLite index names are unique across the whole database. A name
            // already used on another table therefore passes this check but fails the CREATE, and
            // the helper logs that failure.
            string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='" + tablename + "' and type='index' and name='" + indexName + "'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    string sql2 = "CREATE INDEX " + indexName + " ON  " + tablename + "(" + indexContext + ")";
                    ExecuteNonQuery(sql2, true);
                    Log.WriteLog("创建索引成功:" + indexName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("为" + tablename + "表创建索引" + indexName + "时出错,原因：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 添加bill_order索引 
        /// </summary>
        public void InsertPrintIndexForBillOrder()
        {
            // Indexes on the two print batch columns, created only when missing. The columns must
            // already exist on bill_order; otherwise the helper logs the CREATE INDEX failure.
            Dictionary<string, string> indexName = new Dictionary<string, string>();
            indexName.Add("printBatchTime", "printBatchTime"); 
            indexName.Add("printPageIndex", "printPageIndex"); 
            foreach (string key in indexName.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sql2 = "CREATE INDEX " + key + " ON bill_order(" + indexName[key] + ")";
                        ExecuteNonQuery(sql2, true);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        ///添加物流单号搜索字段索引 logisticsNo
        /// </summary>
        public void InsertLogisticsIndexForBillOrder()
        {
            // Same loop as InsertPrintIndexForBillOrder, with a single entry, so another index can
            // be added with one more dictionary line.
            Dictionary<string, string> indexName = new Dictionary<string, string>();
            indexName.Add("logisticsNo", "logisticsNo"); 
            foreach (string key in indexName.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sql2 = "CREATE INDEX " + key + " ON bill_order(" + indexName[key] + ")";
                        ExecuteNonQuery(sql2, true);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 1.02.10
        /// 创建地区筛选表
        /// </summary>
        public void CreateDistrictScreening()
        {
            // sqlite_master is checked by name only, so any schema object named
            // bill_districtScreening, not just a table, prevents creation.
            string sql = "select count(*) from sqlite_master where name='bill_districtScreening'";

            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {                   
                    sql = @"CREATE TABLE bill_districtScreening
                                (
                                  id Integer PRIMARY KEY autoincrement,
                                  isContain BIT ,
                                  filterName NVARCHAR(200) ,
                                  filterValue NVARCHAR(200)
                                );";
                    // Runs on the session directly, so no schema reload follows, and a failure is
                    // caught below and logged with its message.
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_districtScreening出错，原因是：" + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Creates the refund and address-change message table when it is absent, then its
        /// OrderCode index. The index is attempted only in the same run that creates the table.
        /// </summary>
        private void UpdateSqlofRefundAndUpdateAddress()
        {
       string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_RefundMsg'";
            if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
            {
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='bill_RefundMsg'";
            }


            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {

                    sql = @"create table bill_RefundMsg 
							(
							id INTEGER  NOT NULL  PRIMARY KEY AUTOINCREMENT,
							shopId nvarchar(25) ,
                            Type int,
							OrderCode nvarchar(255),
							OrderState nvarchar(25),
							Name nvarchar(50),
                            Tel nvarchar(50),
                            Receiverdistrict nvarchar(200),
                            Receiverstreetaddress  nvarchar(1000),
							NewName nvarchar(50),
                            NewTel nvarchar(50),
                            NewReceiverdistrict nvarchar(200),
                            NewReceiverstreetaddress  nvarchar(1000),
                            NewReceiverdistrictid int,
                            IsTrade int,
                            Approved  nvarchar(50),
                            modifyTime datetime                        
							)";
                    Session.ExecuteNonQuery(sql);

                    // The index goes through CreateIndex, which handles its own failures. Only a
                    // failure to create the table reaches the catch below.
                    CreateIndex("bill_RefundMsg", "Msgordercode", "OrderCode");

                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_LogisticsNoCount出错" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 添加字段
        /// </summary>
        public void InsertBillOrderColumn()
        {
            // Each column is added only if missing. The bill_RefundMsg columns at the end need
            // that table to exist, which AddTable ensures; if this method runs first, those ALTER
            // statements fail and are logged.
            InsertTableColumnName("bill_order", "receiverprovinceid", "INT");
            InsertTableColumnName("bill_order", "receivercityid", "INT");
            InsertTableColumnName("bill_order", "IsRefund", "INT");

            InsertTableColumnName("bill_order", "IsTrade", "INT");

            InsertTableColumnName("bill_order", "receiverStreeName", "NVARCHAR(255)");

            InsertTableColumnName("bill_order", "encryptReceiverName", "NVARCHAR(1600)");
            InsertTableColumnName("bill_order", "indexReceiverName", "NVARCHAR(600)");
            InsertTableColumnName("bill_order", "encryptReceiverPhone", "nvarchar(1200)");
            InsertTableColumnName("bill_order", "indexReceiverPhone", "nvarchar(400)");
            InsertTableColumnName("bill_order", "encryptReceiverAddress", "nvarchar(2000)");
            InsertTableColumnName("bill_order", "indexReceiverAddress", "nvarchar(1000)");
            InsertTableColumnName("bill_order", "uniteReceiverInfo", "NVARCHAR(50)");

            // Because of the default in the type string, rows already in bill_order get 0 for
            // orderType when the column is added.
            InsertTableColumnName("bill_order", "orderType", "INT default 0 not null");
            InsertTableColumnName("bill_order", "parentOrderCode", "NVARCHAR(50)");

            InsertTableColumnName("bill_order", "supplierShopId", "INT");
            InsertTableColumnName("bill_order", "supplierShopName", "NVARCHAR(50)");

            InsertTableColumnName("bill_RefundMsg", "encryptReceiverName", "NVARCHAR(1600)");
            InsertTableColumnName("bill_RefundMsg", "indexReceiverName", "NVARCHAR(600)");
            InsertTableColumnName("bill_RefundMsg", "encryptReceiverPhone", "nvarchar(1200)");
            InsertTableColumnName("bill_RefundMsg", "indexReceiverPhone", "nvarchar(400)");
            InsertTableColumnName("bill_RefundMsg", "encryptReceiverAddress", "nvarchar(2000)");
            InsertTableColumnName("bill_RefundMsg", "indexReceiverAddress", "nvarchar(1000)");
        }

        /// <summary>
        /// 1.02.10
        /// </summary>
        /// 
        public void AddTable()
        {
            // The table is created before old rows are pruned. It must also exist before
            // InsertBillOrderColumn can add its columns.
            UpdateSqlofRefundAndUpdateAddress();
            DeletebillRefundData();

            // SQLite index names are shared across the database, and bill_order already has an
            // index named orderCode, so this one is named orderCode1.
            CreateIndex("bill_orderProduct", "orderCode1", "orderCode");
            CreateIndex("bill_orderProduct", "childOrderCode", "childOrderCode");
        }

        /// <summary>
        /// Removes refund messages older than fifteen days, but only when the table exists, so it
        /// can run before AddTable has created it.
        /// </summary>
        public void DeletebillRefundData()
        {
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_RefundMsg'";
            if (SysHelper.DbType == Renrafen.CommonUtil.DbTypeEnum.SQLite)
            {
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='bill_RefundMsg'";
            }


            if (Session.ExecuteScalarToInt(sql) > 0)
            {
                string smStr;
                DateTime smTime = DateTime.Now;
                // The cutoff is fifteen days before now. For example, a run at 10:00 removes rows
                // whose modifyTime is earlier than 10:00 fifteen days before.
                smTime = smTime.AddDays(-15);
                smStr = smTime.ToString("yyyy-MM-dd HH:mm:ss");

                // The cutoff is compared as text. The yyyy-MM-dd HH:mm:ss format is zero-padded
                // with the largest unit first, so text order matches time order for values stored
                // in the same format.
                Session.ExecuteNonQuery("delete from bill_RefundMsg where modifyTime < '" + smStr + "'");
            }

        }



        /// <summary>
        /// 添加已拆单号
        /// 
        /// </summary>
        public void InsertBaseDataBybill_exportField()
        {
            // DataConvert.ToInt converts the raw scalar to an int. The new field sorts after the
            // current maximum, which is read before the delete, as in updateBaseDate10032.
            int sortIndex = DataConvert.ToInt(Session.ExecuteScalar("select max(sortIndex) from bill_exportField "));
            Bill_exportField exportField = new Bill_exportField();
            exportField.Fieldname = "已拆单号";
            exportField.Fieldcode = "splitLogisticsNo";
            exportField.Canexport = true;
            exportField.Sortindex = sortIndex + 1;
            exportField.Modifytime = DateTime.Now;

            //为避免连续升级造成反复插入，先删除
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '已拆单号' and Fieldcode = 'splitLogisticsNo'");
            Session.Insert<Bill_exportField>(exportField);
        }
        #endregion





    }
}
