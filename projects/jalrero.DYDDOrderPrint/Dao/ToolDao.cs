/*
 * Upgrades a local order-printing database in place by adding missing columns, indexes and tables
 * and by seeding or renaming rows in the column, grid-column and export-field setting tables. It
 * also builds an XML upgrade script of ship-template SQL statements and probes other connection
 * strings for a usable bill_order table. Nearly every method runs on the shared Session and is
 * independent of the others. Many of them first count the matching schema or data rows and change
 * the database only when none are found, so they can be called on every start. Shared state is
 * limited to a cached login domain and two static id maxima, which GetUpdateSqlOf10020 overwrites
 * on each call.
 */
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

namespace jalrero.DYDDOrderPrint.Dao
{
    /// <summary>
    /// Data-access class that implements IToolDao and IDaoBase. Apart from CheckBillOrder and
    /// CheckTable, every method uses the inherited Session, so its work lands in whichever database
    /// that session is bound to. Many schema checks branch on SysHelper.DbType. The index and
    /// MallMaskShop helpers query sqlite_master directly, so those helpers only work against a
    /// SQLite file.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {

        #region Update Code
        /// <summary>
        /// Returns true only when bill_order in the SQL Server database at connectStr holds at
        /// least one row. An empty table returns false. A missing table or a failed connection
        /// throws to the caller, because this method catches nothing.
        /// </summary>
        public bool CheckBillOrder(string connectStr)
        {
            string sql = "select count(*) from bill_order with(nolock)";
            // Opens a separate SQL Server session from the supplied string instead of using the
            // inherited Session, so a database other than the current one can be probed.
            Renrafen.DataUtil.Session tempSession = new Renrafen.DataUtil.Session(DbTypeEnum.SqlServer, connectStr);
            // ExecuteScalar returns an object, and Convert.ToInt32 turns the count into an int
            // before the comparison. For example, a count of 0 returns false and a count of 3
            // returns true.
            if (Convert.ToInt32(tempSession.ExecuteScalar(sql)) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检测拿到的数据库链接在表是否存在
        /// </summary>
        /// <returns></returns>
     
        public bool CheckTable(string connString)
        {
            string sql = "select count(*) from bill_order";
            Renrafen.DataUtil.Session tempSession = new Renrafen.DataUtil.Session(DbTypeEnum.Sqlite, connString);
            try
            {
                // The count itself is thrown away, because success of the call is the only signal.
                // Any exception, of any type, is turned into false by the catch below.
                tempSession.ExecuteScalar(sql);
                return true;
            }
            catch { return false; }
        }



        /// <summary>
        /// 修改数据字典
        /// </summary>
        public void updateBaseDate10031()
        {
            // The maximum sortIndex of the DFH grid is read before the old row is deleted. If the
            // print-status column already held the top position, the new row therefore lands one
            // past it. For example, with sortIndex values 5, 6 and 7 and the old row at 7, the new
            // row gets 8.
            int sortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");

            jalrero.DYDDOrderPrint.DbEntity.Bill_gridColumn model = new jalrero.DYDDOrderPrint.DbEntity.Bill_gridColumn();
            model.Gridname = "待发货采购单列表";
            model.Gridcode = "DFH";
            model.Columnname = "提货单打印状态";
            model.Columncode = "isBillOfLoadingPrinted";
            // The new column is placed after all existing DFH columns at the time of the read.
            model.Sortindex = sortIndex + 1;
            model.Modifytime = System.DateTime.Now;

            // Deleting by grid code and column name before the insert lets the method run again
            // without leaving a second copy of the grid column. These two calls are outside the
            // try below, so their failures propagate to the caller.
            Session.DeleteByWhere<jalrero.DYDDOrderPrint.DbEntity.Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert<jalrero.DYDDOrderPrint.DbEntity.Bill_gridColumn>(model);

            // The same delete-then-insert pattern is applied to bill_column, this time with raw
            // SQL and a fixed width of 100.
            string delSql = "delete from bill_column where columnName = '提货单打印状态'";
            // The modify time is written as a "yyyy-MM-dd HH:mm:ss" text literal in local time.
            string sql = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',100)";

            // Only the two bill_column statements are guarded. A failure in either one is logged
            // and swallowed, so the caller cannot tell whether bill_column was updated.
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 添加付款时间导出字段
        /// </summary>
        public void updateBaseDate10032()
        {
            // The maximum is taken over the whole export-field table, not per group, so the new
            // field sorts after every existing export field.
            int sortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField");

            jalrero.DYDDOrderPrint.DbEntity.Bill_exportField model = new jalrero.DYDDOrderPrint.DbEntity.Bill_exportField();
            model.Fieldname = "付款时间";
            model.Fieldcode = "payTime";
            model.Canexport = true;
            model.Sortindex = sortIndex + 1;
            model.Modifytime = System.DateTime.Now;

            // The delete matches both name and code, so only an exact earlier copy of this field
            // is replaced. No try surrounds the delete or the insert, and errors from them reach
            // the caller.
            Session.DeleteByWhere<jalrero.DYDDOrderPrint.DbEntity.Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<jalrero.DYDDOrderPrint.DbEntity.Bill_exportField>(model);
        }

        /// <summary>
        /// Re-creates the price export field and the ppcod column row with raw SQL. Each of the two
        /// rows is deleted by name and then inserted again, so repeated runs leave one copy of
        /// each.
        /// </summary>
        public void InsertBaseData()
        {
            string deleteSql = "delete from bill_exportField where fieldName ='商品价格'";
            // The sort position is fixed at 32 rather than derived from the current maximum, and
            // canExport is stored as 1.
            string insertOutSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string deleteColumnSql = "delete from bill_column where columnName='ppcod码'";
            // The ppcod column row is stored with width 0.
            string insertColumnSql = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
           
            // The four statements run in sequence inside one try. The first one that throws skips
            // all later statements, and the error is only logged. No transaction is opened in this
            // method.
            try
            {
                Session.ExecuteNonQuery(deleteSql);
                Session.ExecuteNonQuery(insertOutSql);
                Session.ExecuteNonQuery(deleteColumnSql);
                Session.ExecuteNonQuery(insertColumnSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// 添加发货时间、店铺名称、付款方式导出字段
        /// </summary>
        public void updateBaseDate10033()
        {
            string deleteSql = "delete from bill_exportField where fieldName ='发货时间'";           
            string insertSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string deleteShopSql = "delete from bill_exportField where fieldName ='店铺名称'";
            string insertShopSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            string deletePayacounttypeSql = "delete from bill_exportField where fieldName ='付款方式'";
            string insertPayacounttypeSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // All six statements share one try, so a failure at any step skips the remaining
            // pairs. The log text is the same one InsertBaseData uses.
            try
            {
                Session.ExecuteNonQuery(deleteSql);
                Session.ExecuteNonQuery(insertSql);

                Session.ExecuteNonQuery(deleteShopSql);
                Session.ExecuteNonQuery(insertShopSql);

                Session.ExecuteNonQuery(deletePayacounttypeSql);
                Session.ExecuteNonQuery(insertPayacounttypeSql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        #region 修改表数据

        /// <summary>
        /// 插入或修改实体类数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity
        { 
            if(entity==null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }

        /// <summary>
        /// 删除已经标记为删除的数据
        /// </summary>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity
        {
            // A null or empty column name returns at once. Without this check the where clause
            // would be the bare text "=1".
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // The column name is joined into the clause as given. For example, "del" becomes
            // "del=1".
            string whereStr = delFieldName + "=1";
            Session.DeleteByWhere<T>(whereStr);
        }


        /// <summary>
        /// 删除已经标记为删除的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Returns when either name is null or empty, because no valid statement can be formed
            // without both.
            if (string.IsNullOrEmpty(delFieldName)||string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // For example, the pair ("bill_x", "del") produces "delete from bill_x where
                // del=1".
                string deleteWarehouseSql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(deleteWarehouseSql);
            }
            catch (Exception ex)
            {
                // Failures are logged with the table name and are not rethrown.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 获得上次更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新表上次更新数据时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        #endregion

        /// <summary>
        /// Per-instance cache for the login domain. An empty string means the value has not been
        /// read yet.
        /// </summary>
        string _loginDomainName = string.Empty;
        public string GetLoginDomainName()
        {
            // The value is read from the "AppConfig" configuration once and reused. If the
            // configuration yields an empty value, the read is repeated on every call.
            if (string.IsNullOrEmpty(_loginDomainName))
            { _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login"); }
            return _loginDomainName;
        }
        /// <summary>
        /// Fills in a missing template name with the carrier's company name on every
        /// sys_shipTemplate row where the name is null. Rows that already have a name are left
        /// alone, so the update can be repeated.
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // The update copies a column of the same row, so each template gets its own
                // company name.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }



        /// <summary>
        /// These two static maxima are shared by every ToolDao instance. Each call to
        /// GetUpdateSqlOf10020 overwrites both before it builds any statement, and the values stay
        /// readable after the call.
        /// </summary>
        public static int templateMaxId;
        public static int templateLableMaxId;
        /// <summary>
        /// 更新快递单模版的sql
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            // Both maxima are read through ExecuteScalarToInt.
            templateMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
            // Both maxima are taken when the string is built, not when the script is later run.
            // The generated ids therefore reflect the tables at the moment of this call.
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
        

            // Label n gets the id templateLableMaxId + n, and all labels point at the template id
            // templateMaxId + 1. For example, with a label maximum of 100 and a template maximum
            // of 7, the labels get ids 101 to 138 and all reference template 8.
            string lableSql1 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 1) + "','" + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string lableSql2 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 2) + "','" + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string lableSql3 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 3) + "','" + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string lableSql4 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 4) + "','" + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql5 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 5) + "','" + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string lableSql6 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 6) + "','" + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string lableSql7 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 7) + "','" + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql8 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 8) + "','" + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql9 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 9) + "','" + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql10 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 10) + "','" + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql11 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 11) + "','" + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql12 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 12) + "','" + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql13 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 13) + "','" + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string lableSql14 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 14) + "','" + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql15 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 15) + "','" + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql16 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 16) + "','" + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string lableSql17 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 17) + "','" + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string lableSql18 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 18) + "','" + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql19 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 19) + "','" + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql20 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 20) + "','" + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql21 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 21) + "','" + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql22 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 22) + "','" + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql23 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 23) + "','" + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string lableSql24 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 24) + "','" + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string lableSql25 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 25) + "','" + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string lableSql26 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 26) + "','" + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            // Labels 27 to 31 share the same location and size text. The location and labelSize
            // values are stored as comma-separated pairs in text columns.
            string lableSql27 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 27) + "','" + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string lableSql28 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 28) + "','" + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string lableSql29 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 29) + "','" + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string lableSql30 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 30) + "','" + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string lableSql31 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 31) + "','" + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string lableSql32 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 32) + "','" + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string lableSql33 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 33) + "','" + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql34 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 34) + "','" + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string lableSql35 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 35) + "','" + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string lableSql36 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 36) + "','" + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string lableSql37 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 37) + "','" + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string lableSql38 = "insert into sys_shipTemplateLable(id, sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 38) + "','" + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";


            // The invoice template insert gives no explicit id, so its key comes from the table
            // itself. The boolean columns are stored as the text values 'True' and 'True'.
            string invoiceTmp = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";

            string imageUrl = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // The template row takes the id templateMaxId + 1, the same value written into every
            // label's sys_shipTemplate_id above, which ties the 38 labels to this template.
            string templateSql = "insert into sys_shipTemplate(id, shipCompanyId, shipCompanyName, backgroundImage, width, height, isBase, isSystemTemplate, modifyTime, del, prototypeId, show, leftOffSet, topOffSet, shipTemplateName) values('" + (templateMaxId + 1) + "','59','京东快递','" + imageUrl + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            // Every statement is marked allowFail="true", so whatever runs this script can go past
            // a failing insert. The version attribute labels the whole block. The SQL text is
            // joined into the XML without escaping.
            return
           @"<version value=""1.00.20"">" +//版本号20140703
               @"<sql allowFail=""true"">" + lableSql1 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql2 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql3 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql4 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql5 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql6 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql7 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql8 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql9 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql10 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql11 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql12 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql13 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql14 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql15 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql16 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql17 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql18 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql19 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql20 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql21 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql22 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql23 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql24 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql25 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql26 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql27 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql28 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql29 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql30 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql31 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql32 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql33 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql34 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql35 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql36 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql37 + @"</sql>" +
               @"<sql allowFail=""true"">" + lableSql38 + @"</sql>" +
               @"<sql allowFail=""true"">" + invoiceTmp + @"</sql>" +
               @"<sql allowFail=""true"">" + templateSql + @"</sql>" +
           @"</version>"
             ;

        }
        #endregion

       
        /// <summary>
        /// Wraps the template script in an XML declaration and a root element, which yields a
        /// complete UTF-8 XML document.
        /// </summary>
        public string GetUpdateSql()
        {
            // Calling this method runs GetUpdateSqlOf10020, which queries the database and resets
            // the static templateMaxId and templateLableMaxId.
            string yundaCode =
                 @"<?xml version=""1.0"" encoding=""utf-8""?><root>"
                 + GetUpdateSqlOf10020()
                 + @"</root>"
               ;

            return yundaCode;
        }

        /// <summary>
        /// Creates the bill_LogisticsNoCount table when it is missing. This table has shop id,
        /// order code, logistics numbers, modify time and shop name columns.
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            // The default check reads INFORMATION_SCHEMA.TABLES and applies to non-SQLite
            // databases. SQLite has no INFORMATION_SCHEMA, so there the check reads sqlite_master
            // instead.
            string sqltest = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (SysHelper.DbType == DbTypeEnum.Sqlite)
                sqltest = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='bill_LogisticsNoCount'";
            // A count of 0 means the table is absent. The existence check sits outside the try, so
            // a failure in it propagates.
            if (Session.ExecuteScalarToInt(sqltest) <= 0)
            {
                try
                {
                    // The \r\n and \t sequences only lay out the statement text. The id column
                    // uses identity(1,1) as its auto-increment form.
                    string sqlcreatetablestring = "create table bill_LogisticsNoCount \r\n\t\t\t\t\t\t\t(\r\n\t\t\t\t\t\t\tid int identity(1,1) primary key,\r\n\t\t\t\t\t\t\tshopId int Not Null,\r\n\t\t\t\t\t\t\torderCode nvarchar(255),\r\n\t\t\t\t\t\t\tlogisticsNo nvarchar(1000),\r\n\t\t\t\t\t\t\tmodifyTime datetime,\r\n                            shopName nvarchar(100)\r\n\t\t\t\t\t\t\t)";
                    Session.ExecuteNonQuery(sqlcreatetablestring);
                }
                catch (Exception)
                {
                    // Only a fixed message is logged, and the exception details are dropped.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        /// <summary>
        /// Runs one non-query on the shared Session and can refresh the session's cached schema
        /// afterwards. Every failure is logged together with the statement and then swallowed.
        /// Callers therefore never see an exception from the statement itself, and their own catch
        /// blocks only see failures from their existence checks.
        /// </summary>
        private void ExecuteNonQuery(string  sql, bool needReloadSchema)
        {
            // A null or empty statement is skipped without touching the database.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            Renrafen.DataUtil.Session session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                // Pass true after ALTER TABLE or CREATE or DROP INDEX, so that the session's view
                // of the schema includes the change and later mapped reads and writes can use the
                // new column.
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
        /// Adds the printCount int column to bill_order when no such column is found. The schema is
        /// reloaded afterwards so the session knows about the new column.
        /// </summary>
        public void InsertColumnPrintCount()
        {
            // This is the non-SQLite check, an exact column match through
            // INFORMATION_SCHEMA.columns.
            string sqltest = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (SysHelper.DbType == DbTypeEnum.Sqlite)
                sqltest = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%printCount%'";
            if (Session.ExecuteScalarToInt(sqltest) <= 0)
            {
                // No try surrounds the check, but the private ExecuteNonQuery logs and swallows a
                // failing ALTER.
                string createstring = "alter table bill_order add column printCount int";
                ExecuteNonQuery(createstring,true);
            }
        }

        /// <summary>
        /// Adds the printCount display row (打印次数) to bill_column with width 0, unless a row with
        /// that column code already exists.
        /// </summary>
        public void InsertPrintCount()
        {
            string sqltest = "select count(*) from bill_column where columncode='printCount'";
            // On SQLite the same printCount row check is used.
            if (SysHelper.DbType == DbTypeEnum.Sqlite)
                sqltest = "select count(*) from bill_column where columncode='printCount'";
            // The insert text is built before the check but runs only if the count is 0. The
            // schema reload that ExecuteNonQuery performs after it is harmless for a data insert.
            string sqlstring = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // Here only a failing count query reaches this catch, because errors from the
                // insert are handled inside ExecuteNonQuery.
                if (Session.ExecuteScalarToInt(sqltest) <= 0)
                {
                    ExecuteNonQuery(sqlstring,true);
                }
            }
            catch (Exception ex)
            { 
                Log.WriteLog("数据库修改失败", ex);
            }          
        }

        /// <summary>
        /// Adds the encryptedData, signature and ver columns to bill_order when they are missing.
        /// Each column gets its own check and its own ALTER.
        /// </summary>
        public void InsertOrderFiled()
        {
            // A single try spans all three steps, and the empty catch hides any failure of a
            // check. A failing check also skips the columns that come after it.
            try
            {
                // The encryptedData column is nvarchar(4000). On SQLite the check is a substring
                // match on the table's CREATE text.
                string sqltest = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                    sqltest = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%encryptedData%'";
                if (Session.ExecuteScalarToInt(sqltest) <= 0)
                {
                    string sqlstring = "alter table bill_order add column encryptedData nvarchar(4000)";
                    ExecuteNonQuery(sqlstring, true);
                }
                // The same variable is reused for the signature check, which works the same way as
                // the one above.
                sqltest = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                    sqltest = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%signature%'";
                if (Session.ExecuteScalarToInt(sqltest) <= 0)
                {
                    string sqlstring = "alter table bill_order add column signature nvarchar(255)";
                    ExecuteNonQuery(sqlstring, true);
                }

                sqltest = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                    sqltest = "select count(*) from pragma_table_info('bill_order') where name='ver'";
                if (Session.ExecuteScalarToInt(sqltest) <= 0)
                {
                    string sqlstring = "alter table bill_order add column ver nvarchar(100)";
                    ExecuteNonQuery(sqlstring, true);
                }
            }
            catch (Exception)
            { 
            
            }
        }

        /// <summary>
        /// 添加索引
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // The old indexes are dropped first. Some of them cover the same receiver columns as
            // the new composite index.
            DeleteIndex();
            // The key is the index name and the value is the column list that goes into the
            // parentheses. Creating each index is independent of the others, so the order of
            // enumeration does not matter.
            Dictionary<string, string> Keys = new Dictionary<string, string>();
            Keys.Add("orderCode", "orderCode");
            Keys.Add("tradetime", "TradeTime");
            // The composite index covers receiverName, receiverMobile, receiverDistrict and
            // shopId, in that order.
            Keys.Add("shopid_receiver_name_mobile_district", "receiverName,receiverMobile,receiverDistrict,shopId");
            Keys.Add("state", "state");

            foreach (string key in Keys.Keys)
            {
                // The lookup is by index name on bill_order. An index with the same name on
                // another table would not be counted here, but SQLite index names share one
                // namespace per database.
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        // For example, the key "tradetime" produces "CREATE INDEX tradetime ON
                        // bill_order(TradeTime)".
                        string sqlString = "CREATE INDEX " + key + " ON bill_order(" + Keys[key] + ")";
                        ExecuteNonQuery(sqlString, true);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
            // These two helpers run after the bill_order loop whether or not any index was
            // created.
            UpdateSqlOfbill_orderproduct();
            UpdateSqlOfbill_itemShortName();
        }

        /// <summary>
        /// 删除索引
        /// </summary>
        private void DeleteIndex()
        {
            Dictionary<string, string> Keys = new Dictionary<string, string>();
            Keys.Add("shopid_receiver_name_mobile", "receiverName,receiverMobile,shopId");
            Keys.Add("receiver_name_mobile", "receiverName,receiverMobile");
            Keys.Add("shopid_receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress,shopId");
            Keys.Add("receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress");

            foreach (string key in Keys.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                // This uses the opposite test from the create loops: a count above zero means the
                // index exists and must be dropped.
                if (Session.ExecuteScalarToInt(sql) > 0)
                {
                    try
                    {
                        // DROP INDEX takes only the index name, which SQLite resolves
                        // database-wide.
                        string sqlString = "DROP INDEX " + key;
                        ExecuteNonQuery(sqlString, true);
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
        /// 为bill_orderproduct添加索引
        /// </summary>
        private void UpdateSqlOfbill_orderproduct()
        {
            string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_orderProduct' and type='index' and name='bill_order_id'";
            if (Session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // Errors from the create are logged inside ExecuteNonQuery, so this catch only
                    // sees unexpected failures around the call.
                    string sqlString = "CREATE INDEX bill_order_id ON bill_orderProduct(bill_order_id)";
                    ExecuteNonQuery(sqlString, true);
                    Log.WriteLog("创建索引成功: bill_order_id");
                }
                catch (Exception ex)
                {
                    Log.WriteLog("为bill_orderProduct表创建索引bill_order_id时出错,原因：" + ex.Message);
                }
            }

        }
        /// <summary>
        /// 为bill_itemShortName添加索引
        /// </summary>
        private void UpdateSqlOfbill_itemShortName()
        {
            Dictionary<string, string> Keys = new Dictionary<string, string>();
            Keys.Add("onlineKey", "onlineKey");
            Keys.Add("itemName", "itemName");

            foreach (string key in Keys.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_itemShortName' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        // For example, the key "itemName" produces "CREATE INDEX itemName ON
                        // bill_itemShortName(itemName)".
                        string sqlString = "CREATE INDEX " + key + " ON bill_itemShortName(" + Keys[key] + ")";
                        ExecuteNonQuery(sqlString, true);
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
        /// 为bill_itemShortName表添加productId和itemMainShortName字段
        /// </summary>
        public void InsertColumnofbill_itemShortName()
        {
            try
            {
                // The non-SQLite branch checks INFORMATION_SCHEMA for an exact column. The SQLite
                // branch searches the table's CREATE text for the substring.
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='productId'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                    sql = "select count(0) from sqlite_master where name ='bill_itemShortName' and sql like '%productId%'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sqlString = "ALTER TABLE bill_itemShortName ADD column productId NVARCHAR(100)";
                    ExecuteNonQuery(sqlString, true);
                    Log.WriteLog("添加productId字段成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为bill_itemShortName表添加productId字段时出错,原因：" + ex.Message);
            }

            // itemMainShortName gets its own check and ALTER. A failure in the productId step
            // above does not prevent this one.
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='itemMainShortName'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                    sql = "select count(0) from sqlite_master where name ='bill_itemShortName' and sql like '%itemMainShortName%'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    string sqlString = "ALTER TABLE bill_itemShortName ADD column itemMainShortName NVARCHAR(300)";
                    ExecuteNonQuery(sqlString, true);
                    Log.WriteLog("添加itemMainShortName字段成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为bill_itemShortName表添加itemMainShortName字段时出错,原因：" + ex.Message);
            }


            // The productId index is attempted even when the productId column step failed. The
            // index check reads sqlite_master no matter which database type is in use.
            try
            {
                string sqlProductIdIndex = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_itemShortName' and type='index' and name='productId'";
                if (Session.ExecuteScalarToInt(sqlProductIdIndex) <= 0)
                {
                    try
                    {
                        string sqlString = "CREATE INDEX productId ON bill_itemShortName(productId)";
                        ExecuteNonQuery(sqlString, true);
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
        /// 在bill_orderProduct 中添加包裹单字段
        /// </summary>
        public void InsertPackListByorderProduct()
        {
            InsertTableColumnName("bill_orderProduct", "ChildOrderCode", "NVARCHAR(50)");
            InsertTableColumnName("bill_orderProduct", "itemids", "NVARCHAR(500)");
            InsertTableColumnName("bill_orderProduct", "pack_id", "NVARCHAR(100)");
            InsertTableColumnName("bill_orderProduct", "logistics_code", "NVARCHAR(100)");
            InsertTableColumnName("bill_orderProduct", "logistics_company", "NVARCHAR(100)");
            InsertTableColumnName("bill_orderProduct", "logistics_companyId", "NVARCHAR(50)");
            InsertTableColumnName("bill_orderProduct", "logistics_time", "datetime");
        }

        /// <summary>
        /// Adds receiver province and city ids and three encrypted receiver columns to bill_order.
        /// The encrypted columns hold phone, name and address, sized 800, 500 and 2000.
        /// </summary>
        public void InsertOrderColumn()
        {
            InsertTableColumnName("bill_order", "receiverprovinceid", "INT");
            InsertTableColumnName("bill_order", "receivercityid", "INT");
            InsertTableColumnName("bill_order", "encryptReceiverTel", "NVARCHAR(800)");
            InsertTableColumnName("bill_order", "encryptReceiverName", "NVARCHAR(500)");
            InsertTableColumnName("bill_order", "encryptReceiverAddress", "NVARCHAR(2000)");
        }

        /// <summary>
        /// Adds columnname with the given SQL type to tablename unless a matching column is found.
        /// All three values are joined directly into the SQL.
        /// </summary>
        private void InsertTableColumnName(string tablename,string columnname,string datatype)
        {
            try
            {
                // The non-SQLite branch is an exact match on INFORMATION_SCHEMA.columns. The
                // SQLite branch is a LIKE substring match on the stored CREATE text. For example,
                // checking "itemids" would also match an existing column named "itemidsOld".
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                    sql = "select count(0) from sqlite_master where name ='" + tablename + "' and sql like '%" + columnname + "%'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    // For example, ("bill_order", "receivercityid", "INT") produces "ALTER TABLE
                    // bill_order ADD column receivercityid INT". The schema is then reloaded.
                    string sqlString = "ALTER TABLE " + tablename + " ADD column " + columnname + " " + datatype;
                    ExecuteNonQuery(sqlString, true);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception ex)
            {
                // A failing check is logged with the table and column names and is not rethrown.
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }

        /// <summary>
        /// Creates one named index on tablename over indexContext if sqlite_master lists no index
        /// with that name for the table. The existence check is outside the try, so a failure there
        /// propagates to the caller.
        /// </summary>
        private void CreateIndex(string tablename,string indexName,string indexContext)
        {
             string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='" + tablename + "' and type='index' and name='" + indexName + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        // For example, ("bill_orderProduct", "orderCode1", "orderCode") produces
                        // "CREATE INDEX orderCode1 ON  bill_orderProduct(orderCode)". The double
                        // space is harmless.
                        string sqlString = "CREATE INDEX " + indexName + " ON  " + tablename+"(" + indexContext+")" ;
                        ExecuteNonQuery(sqlString, true);
                        Log.WriteLog("创建索引成功:" + indexName);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为"+tablename+"表创建索引" + indexName + "时出错,原因：" + ex.Message);
                    }
                }
            


        }

        /// <summary>
        /// 为订单列表(bill_order)添加打印批次时间与打印批次号索引字段
        /// </summary>
        public void InsertPrintIndexForBillOrder()
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            keys.Add("printBatchTime", "printBatchTime");
            keys.Add("printPageIndex", "printPageIndex");
            foreach (string key in keys.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sqlString = "CREATE INDEX " + key + " ON bill_order(" + keys[key] + ")";
                        ExecuteNonQuery(sqlString, true);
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
        /// 为订单列表(bill_order)添加物流信息索引字段
        /// </summary>
        public void InsertLogisticsIndexForBillOrder()
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            keys.Add("logisticsNo", "logisticsNo");
            foreach (string key in keys.Keys)
            {
                string sql = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + key + "'";
                if (Session.ExecuteScalarToInt(sql) <= 0)
                {
                    try
                    {
                        string sqlString = "CREATE INDEX " + key + " ON bill_order(" + keys[key] + ")";
                        ExecuteNonQuery(sqlString, true);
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
        /// 增加表,与表初始化
        /// </summary>
        public void AddTable()
        {
            UpdateSqlofMallMaskShop();
            // The index is named orderCode1 and covers bill_orderProduct.orderCode.
            CreateIndex("bill_orderProduct", "orderCode1", "orderCode");
            CreateIndex("bill_orderProduct", "childOrderCode", "childOrderCode");
        }


        /// <summary>
        /// Creates the bill_MallMaskShop table on SQLite when sqlite_master lists no table of that
        /// name. DeleteMallMaskShop queries this table, so the table has to exist before that
        /// method runs.
        /// </summary>
        public void UpdateSqlofMallMaskShop()
        {
            // This check is SQLite-only, and it runs outside the try, so its failure propagates.
            string table = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='bill_MallMaskShop'";
            if (Session.ExecuteScalarToInt(table) <= 0)
            {
                try
                {
                    // The same variable is reused for the CREATE statement. The INTEGER PRIMARY
                    // KEY AUTOINCREMENT column makes SQLite assign ids that are never reused.
                    table = "create table bill_MallMaskShop \r\n\t\t\t\t\t\t\t(\r\n\t\t\t\t\t\t    id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n\t\t\t\t\t\t\tShopId int Not Null ,\r\n                            MallMaskId  nvarchar(255),\r\n\t\t\t\t\t\t\tMallMaskName nvarchar(1000),\r\n\t\t\t\t\t\t\tModifytime datetime,\r\n\t\t\t\t\t\t\tCustom1 nvarchar(100),\r\n                            Custom2 nvarchar(100)                    \r\n\t\t\t\t\t\t\t)";
                    Session.ExecuteNonQuery(table);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_MallMaskShop出错" + ex.Message);
                }
            }

        }
        /// <summary>
        /// Adds the ddshopcode and ddshopname entries to bill_column and appends both to the DFH,
        /// YFH and SY grids. Each insert happens only when its count query finds nothing, so
        /// repeated runs add nothing. No step is guarded, so the first exception stops the method
        /// and leaves the earlier inserts in place.
        /// </summary>
        public void InsertDDShopColumn()
        {
            // bill_column rows are added without a width, so the table's default applies.
            string sqltest = "select count(columnname) from bill_column where columncode='ddshopcode'";
            if (Session.ExecuteScalarToInt(sqltest) <= 0)
            {
                string sqlstring = "insert into bill_column (columnName,columnCode,modifyTime)values('代打店铺编码','ddshopcode','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqlstring);
            }

            string sqltest1 = "select count(columnname) from Bill_gridColumn where columncode='ddshopcode' and gridcode='DFH'";
            if (Session.ExecuteScalarToInt(sqltest1) <= 0)
            {
                // Each grid's new column goes one past that grid's current maximum. The code
                // column is added before the name column, so the name lands after it. For example,
                // with a DFH maximum of 10, ddshopcode gets 11 and then ddshopname gets 12.
                long sortindex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                sortindex += 1;
                sqltest1 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('待发货订单列表','DFH','代打店铺编码','ddshopcode'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqltest1);
            }
            // YFH follows the same pattern as DFH, with its own maximum.
            string sqltest2 = "select count(columnname) from Bill_gridColumn where columncode='ddshopcode' and gridcode='YFH'";
            if (Session.ExecuteScalarToInt(sqltest2) <= 0)
            {
                long sortindex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='YFH'");
                sortindex += 1;
                sqltest2 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('已发货订单列表','YFH','代打店铺编码','ddshopcode'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqltest2);
            }

            // SY follows the same pattern as DFH, with its own maximum.
            string sqltest3 = "select count(columnname) from Bill_gridColumn where columncode='ddshopcode' and gridcode='SY'";
            if (Session.ExecuteScalarToInt(sqltest3) <= 0)
            {
                long sortindex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='SY'");
                sortindex += 1;
                sqltest3 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('所有订单列表','SY','代打店铺编码','ddshopcode'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqltest3);
            }


            // The name column repeats the same four steps as the code column. It runs afterwards,
            // so in each grid it sorts after ddshopcode.
            string sqltest4 = "select count(columnname) from bill_column where columncode='ddshopname'";
            if (Session.ExecuteScalarToInt(sqltest4) <= 0)
            {
                string sqlstring = "insert into bill_column (columnName,columnCode,modifyTime)values('代打店铺名称','ddshopname','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqlstring);
            }

            string sqltest5 = "select count(columnname) from Bill_gridColumn where columncode='ddshopname' and gridcode='DFH'";
            if (Session.ExecuteScalarToInt(sqltest5) <= 0)
            {
                long sortindex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                sortindex += 1;
                sqltest5 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('待发货订单列表','DFH','代打店铺名称','ddshopname'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqltest5);
            }
            string sqltest6 = "select count(columnname) from Bill_gridColumn where columncode='ddshopname' and gridcode='YFH'";
            if (Session.ExecuteScalarToInt(sqltest6) <= 0)
            {
                long sortindex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='YFH'");
                sortindex += 1;
                sqltest6 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('已发货订单列表','YFH','代打店铺名称','ddshopname'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqltest6);
            }
            string sqltest7 = "select count(columnname) from Bill_gridColumn where columncode='ddshopname' and gridcode='SY'";
            if (Session.ExecuteScalarToInt(sqltest7) <= 0)
            {
                long sortindex = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='SY'");
                sortindex += 1;
                sqltest7 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('所有订单列表','SY','代打店铺名称','ddshopname'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqltest7);
            }
        }

        /// <summary>
        /// Renames the orderCode display column to 代打订单号 in bill_column and in the DFH, YFH, SY and
        /// TKZ grids. A rename happens only where the new name is absent and the old name 订单编号 is
        /// present. A second run therefore finds the new name and skips.
        /// </summary>
        public void UpdateOrderCodeName()
        {
            // Step one checks for the new name, and step two requires the old name, so a column
            // that was renamed to something else is left alone.
            string sqltest = "select count(columnname) from bill_column where columnname='代打订单号'";
            if (Session.ExecuteScalarToInt(sqltest) <= 0)
            {
                sqltest = "select count(columnname) from bill_column where columnname='订单编号'";
                if (Session.ExecuteScalarToInt(sqltest) > 0)
                {
                    // The update targets columncode 'orderCode', not the old name. Whatever name
                    // that row has is replaced once the old name has been seen somewhere in the
                    // table.
                    string sqlstring = "update bill_column set columnname='代打订单号' where columncode='orderCode'";
                    Session.ExecuteNonQuery(sqlstring);
                }
            }

            // The grid-level checks also filter on gridcode, so each of the four grids is judged
            // and updated on its own.
            string sqltest1 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='DFH'";
            if (Session.ExecuteScalarToInt(sqltest1) <= 0)
            {
                sqltest1 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='DFH'";
                if (Session.ExecuteScalarToInt(sqltest1) > 0)
                {
                    sqltest1 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='DFH'";
                    Session.ExecuteNonQuery(sqltest1);
                }
            }
            string sqltest2 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='YFH'";
            if (Session.ExecuteScalarToInt(sqltest2) <= 0)
            {
                sqltest2 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='YFH'";
                if (Session.ExecuteScalarToInt(sqltest2) > 0)
                {
                    sqltest2 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='YFH'";
                    Session.ExecuteNonQuery(sqltest2);
                }
            }

            string sqltest3 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='SY'";
            if (Session.ExecuteScalarToInt(sqltest3) <= 0)
            {
                sqltest3 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='SY'";
                if (Session.ExecuteScalarToInt(sqltest3) > 0)
                {
                    sqltest3 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='SY'";
                    Session.ExecuteNonQuery(sqltest3);
                }
            }

            // TKZ is renamed here, although InsertDDShopColumn does not add columns to this grid.
            string sqltest4 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='TKZ'";
            if (Session.ExecuteScalarToInt(sqltest4) <= 0)
            {
                sqltest4 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='TKZ'";
                if (Session.ExecuteScalarToInt(sqltest4) > 0)
                {
                    sqltest4 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='TKZ'";
                    Session.ExecuteNonQuery(sqltest4);
                }
            }
        }


        /// <summary>
        /// 添加商家SKU编码
        /// </summary>
        public void UpdataBill_column()
        {
             // The existence test reads an ID value rather than a count. A result of zero or less
             // is treated as missing.
             string sqltest = "select ID  from  bill_column where columnCode ='Buyercustom3'";
             int count = Session.ExecuteScalarToInt(sqltest);
             string sqlstring = "";
             if (count <= 0)
             {
                 sqlstring = "insert  into bill_column(columnName,columnCode,modifyTime) values('商家sku编码','Buyercustom3','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                 Session.ExecuteNonQuery(sqlstring);

             }
            // The second and third entries reuse the same ID test, inline, with their own column
            // codes.
            if (Session.ExecuteScalarToInt("select ID  from  bill_column where columnCode ='refundRemark'") <= 0)
            {
                sqlstring = "insert  into bill_column(columnName,columnCode,modifyTime) values('加价发顺丰','refundRemark','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                Session.ExecuteNonQuery(sqlstring);

            }
             
             if (Session.ExecuteScalarToInt("select ID  from  bill_column where columnCode ='salerCustom1'") <= 0)
             {
                 sqlstring = "insert  into bill_column(columnName,columnCode,modifyTime) values('回传状态','salerCustom1','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                 Session.ExecuteNonQuery(sqlstring);

             }
             // The grid names are overwritten whenever a row with that code exists. Any earlier
             // name is replaced.
             if (Session.ExecuteScalarToInt("select count(*)  from  bill_grid where gridCode ='DFH'") > 0)
             {
                 Session.ExecuteNonQuery("update  bill_grid set gridName='待回传订单列表' where  gridCode='DFH'");
             }
             if (Session.ExecuteScalarToInt("select count(*)  from  bill_grid where gridCode ='YFH'") > 0)
             {
                 Session.ExecuteNonQuery("update  bill_grid set gridName='已回传订单列表' where  gridCode='YFH'");
             }
           
        }

        /// <summary>
        /// 删除旧版本的我们自己的商城id
        /// </summary>
        public void DeleteMallMaskShop()
        {
            #region 删除原先以id作为索引的参考编码
            // Both Id and MallMaskId must match, so a user row that now has id 1 with another
            // value is not touched. The same applies to ids 2 to 4 below.
            string selectSql1 = "select count(*) from bill_MallMaskShop where Id='1' and MallMaskId='7350897'";
            if(Session.ExecuteScalarToInt(selectSql1) > 0)
            {
                string deleteSql1 = "delete from bill_MallMaskShop where Id='1' and MallMaskId='7350897'";
                Session.ExecuteNonQuery(deleteSql1);
            }

            string selectSql2 = "select count(*) from bill_MallMaskShop where Id='2' and MallMaskId='6430624'";
            if(Session.ExecuteScalarToInt(selectSql2) > 0)
            {
                string deleteSql2 = "delete from bill_MallMaskShop where Id='2' and MallMaskId='6430624'";
                Session.ExecuteNonQuery(deleteSql2);
            }
            
            string selectSql3 = "select count(*) from bill_MallMaskShop where Id='3' and MallMaskId='6760452'";
            if(Session.ExecuteScalarToInt(selectSql3) > 0)
            {
                string deleteSql3 = "delete from bill_MallMaskShop where Id='3' and MallMaskId='6760452'";
                Session.ExecuteNonQuery(deleteSql3);
            }
            
            string selectSql4 = "select count(*) from bill_MallMaskShop where Id='4' and MallMaskId='29431336'";
            if(Session.ExecuteScalarToInt(selectSql4) > 0)
            {
                string deleteSql4 = "delete from bill_MallMaskShop where Id='4' and MallMaskId='29431336'";
                Session.ExecuteNonQuery(deleteSql4);
            }
            #endregion
            #region 删除我们自己的商城id绑定的id
            // The delivery-address and shop-default rows are matched on id 1 and on their exact
            // stored text. A single changed character makes the row stay.
            string selectSql5 = "select count(*) from bill_deliveryAddress where Id='1' and contact='测试'";
            if(Session.ExecuteScalarToInt(selectSql5) > 0)
            {
                string deleteSql5 = "delete from bill_deliveryAddress where Id='1' and contact='测试'";
                Session.ExecuteNonQuery(deleteSql5);
            }
            
            string selectSql6 = "select count(*) from sys_ShopDefault where Id='1' and peopleinfo='测试,浙江省,杭州市,西湖区,18666666666,来源网店：本地发货人'";
            if(Session.ExecuteScalarToInt(selectSql6) > 0)
            {
                string deleteSql6 = "delete from sys_ShopDefault where Id='1' and peopleinfo='测试,浙江省,杭州市,西湖区,18666666666,来源网店：本地发货人'";
                Session.ExecuteNonQuery(deleteSql6);
            }
            #endregion            
        }
    }
}
