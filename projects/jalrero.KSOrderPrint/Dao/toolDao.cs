/*
 * Keeps the local order database's schema and seed rows up to date, and offers a few general data
 * helpers. Most public methods are repeatable upgrade steps. Each first checks for a table,
 * column, index or row, through INFORMATION_SCHEMA or through sqlite_master when SysHelper.DbType
 * is SQLite, and only then creates or inserts, logging failures instead of throwing. Seed rows for
 * grid columns, bill columns and export fields are replaced by deleting any row with the same name
 * before inserting. Ship-template seed data is not executed here: it is assembled into an XML
 * document of SQL statements whose row ids are computed from the current maximum ids, which are
 * also stored in two static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.Common;
using Renrafen.BaseDataUtil.Download;
using Renrafen.BaseDataUtil.UpLoad;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.Tool;
using jalrero.KSOrderPrint.Common.Throttle;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.Common;
using jalrero.KSOrderPrint.Common.MarketShopAnglicize;
namespace jalrero.KSOrderPrint.Dao
{
    /// <summary>
    /// Works mostly through the inherited Session; only the two check methods open their own
    /// Session from a connection string. The static templateMaxId and templateLableMaxId are shared
    /// by every instance and are set in this class by GetUpdateSqlOf10020.
    /// </summary>
    public class ToolDao:CommonBaseDao,IToolDao,IDaoBase
    {
        /// <summary>
        /// 模板图片路径索引
        /// </summary>
        public static int templateMaxId = 0;
        /// <summary>
        /// 模板索引
        /// </summary>
        public static int templateLableMaxId = 0;

        /// <summary>
        /// Opens a separate SQL Server session on the given connection string instead of the
        /// inherited one, and returns true only when bill_order holds at least one row; connection
        /// or query errors are not caught and reach the caller.
        /// </summary>
        public bool CheckBillOrder(string connectStr)
        {
            // The nolock hint reads without taking shared locks; only whether the count is above
            // zero is used.
            string sql = "select count(*) from bill_order with(nolock)";
            Session sess = new Session(DbTypeEnum.SqlServer, connectStr);
            // A count of 0 returns false, and 1 or more returns true.
            if (Convert.ToInt32(sess.ExecuteScalar(sql)) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 检测数据库连接是否正常。
        /// </summary>
        /// <param name="connString">数据库连接字符串。</param>
        /// <returns>检测成功则返回true，否则返回false。</returns>
        public bool CheckTable(string connString)
        {
            // The count is discarded, so success only shows that the SQLite database behind
            // connString opens and has a bill_order table; an empty table still yields true.
            string sql = "select count(*) from bill_order";
            Session sess = new Session(DbTypeEnum.SQLite, connString);
            try
            {
                sess.ExecuteScalar(sql);
                return true;
            }
            catch
            {
                // Any exception, whether from the connection string, the file or a missing table,
                // is reported as false with nothing logged.
                return false;
            }
        }

        /// <summary>
        /// 10.0.31版本的数据库升级
        /// </summary>
        public void updateBaseDate10031()
        {
            // The highest sortIndex of the DFH grid is read before the old row is deleted, so the
            // new column lands after all existing ones. With a maximum of 12 it gets 13; on a
            // rerun where this column itself held 13, it moves to 14.
            int id = Session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn gridColumn = new Bill_gridColumn();
            gridColumn.Gridname = "待发货采购单列表";
            gridColumn.Gridcode = "DFH";
            gridColumn.Columnname = "提货单打印状态";
            gridColumn.Columncode = "isBillOfLoadingPrinted";
            gridColumn.Sortindex = id + 1;
            gridColumn.Modifytime = DateTime.Now;
            // Deleting by grid code and column name before inserting keeps one such grid column
            // however often the upgrade runs. These two calls sit outside the try block, so their
            // failures reach the caller.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert<Bill_gridColumn>(gridColumn);

            // The same delete-then-insert pattern for bill_column, done with raw SQL and the
            // current time written into the literal as yyyy-MM-dd HH:mm:ss.
            string sql = "delete from bill_column where columnName = '提货单打印状态'";
            string strSql = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',100)";
            try
            {
                // The delete must run before the insert; if it fails, the insert is skipped and
                // the error is only logged.
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            { Log.WriteLog("数据库修改失败", ex); }
        }

        /// <summary>
        /// 1.0.32版本的数据库升级
        /// </summary>
        public void updateBaseDate10032()
        {
            // Appends the payment-time export field one past the current last sortIndex (a maximum
            // of 20 gives 21). Failures here are not caught.
            int id = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField");
            Bill_exportField exportField = new Bill_exportField();
            exportField.Fieldname = "付款时间";
            exportField.Fieldcode = "payTime";
            exportField.Canexport = true;
            exportField.Sortindex = id + 1;
            exportField.Modifytime = DateTime.Now;
            // The old row is removed only when both name and code match, so a row with the same
            // name but another code stays beside the new one.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<Bill_exportField>(exportField);
        }

        /// <summary>
        /// Reseeds two rows by delete-then-insert: the price export field at the fixed sortIndex
        /// 32, and a bill_column entry with width 0. All four statements share one try block, so a
        /// failure skips the statements after it.
        /// </summary>
        public void InsertBaseData()
        {
            string strExportFiledsql = "delete from bill_exportField where fieldName ='商品价格'";
            string strExportsql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            string strc = "delete from bill_column where columnName='ppcod码'";
            string strInsertc = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                Session.ExecuteNonQuery(strExportFiledsql);
                Session.ExecuteNonQuery(strExportsql);
                Session.ExecuteNonQuery(strc);
                Session.ExecuteNonQuery(strInsertc);
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed; the caller continues with its next step.
                Log.WriteLog("插入商品信息失败", ex);
            }
        }
        /// <summary>
        /// 201412月后修改版本后功能添加到10033
        /// </summary>
        public void updateBaseDate10033()
        {
            // Reseeds three export fields at the fixed sortIndex values 33, 34 and 35, following
            // the 32 used in InsertBaseData; each delete matches on fieldName only.
            string strExportFiledsql = "delete from bill_exportField where fieldName ='发货时间'";
            string strExportsql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            string strExportFiledsqlshopName = "delete from bill_exportField where fieldName ='店铺名称'";
            string strExportsqlShopName = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            string strPayType = "delete from bill_exportField where fieldName ='付款方式'";
            string strPayTypeInsert = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            try
            {
                // The statements run as delete/insert pairs, so a failure partway leaves the
                // earlier pairs applied and the later ones not run.
                Session.ExecuteNonQuery(strExportFiledsql);
                Session.ExecuteNonQuery(strExportsql);
                Session.ExecuteNonQuery(strExportFiledsqlshopName);
                Session.ExecuteNonQuery(strExportsqlShopName);
                Session.ExecuteNonQuery(strPayType);
                Session.ExecuteNonQuery(strPayTypeInsert);

            }
            catch (Exception ex)
            {
                // Logged and swallowed, as in InsertBaseData.
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        #region 数据库相关操作
        /// <summary>
        /// 插入或更新一条记录。当数据库中不存在此记录则插入，否则根据key字段进行更新。
        /// 插入数据后，更新entity的UID+Key字段并保存至数据库。
        /// </summary>
        /// <typeparam name="T">数据表对应的实体类类型。</typeparam>
        /// <param name="entity">实体类对象。</param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored silently; otherwise the choice between insert and update by
            // key is left entirely to Session.InsertOrUpdateByKey.
            if (entity == null)
                return;
            Session.InsertOrUpdateByKey<T>(entity);
        }
        #endregion

        /// <summary>
        /// 删除表中标记为已删除的记录。
        /// </summary>
        /// <typeparam name="T">数据表对应的实体类类型。</typeparam>
        /// <param name="delFieldName">标记删除的字段名称。</param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
                return;
            // Builds a where clause of the form name=1. For example "del" becomes "del=1", so only
            // rows flagged with exactly 1 are removed. The field name goes into the clause as
            // given.
            string deleteWhereStr = delFieldName + "=1";
            // Errors from the delete are not caught here and reach the caller.
            Session.DeleteByWhere<T>(deleteWhereStr);
        }

        /// <summary>
        /// 删除表中标记为已删除的记录（表不存在主键。）
        /// </summary>
        /// <param name="tableName">表名称。</param>
        /// <param name="delFieldName">标记删除的字段名称。</param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Raw SQL is used here instead of the entity-based delete, so a table is handled
            // without an entity type. An empty table name or field name does nothing.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
                return;
            try
            {
                // Example: tableName "sys_x" and delFieldName "del" give "delete from sys_x where
                // del=1".
                string deleteSql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(deleteSql);
            }           
            catch(Exception ex)
            {
                // Failures are logged with the table name and not rethrown.
                Log.WriteLog("删除" + tableName + "垃圾数据失败",ex);
            }    
        }

        /// <summary>
        /// 获取指定表的边界时间。
        /// </summary>
        /// <param name="tableName">表名称。</param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Delegates to ToolServer.BaseData; nothing is read or cached in this class.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新指定表的边界时间。
        /// </summary>
        /// <param name="tableName">表名称。</param>
        /// <param name="lastUpdateTime">待更新的边界时间</param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Passes the table name and the time unchanged to ToolServer.BaseData.
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        #region 快递单相关处理(重构快递单代码。)

        /// <summary>
        /// Per-instance cache of the configured login domain; it stays empty until
        /// GetLoginDomainName first reads the configuration.
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 获取登录域名
        /// </summary>
        /// <returns>返回域名。</returns>
        public string GetLoginDomainName()
        {
            // The cache counts as filled only when it is not empty, so a null or empty
            // configuration value is read again on every call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            // Returns the cached value, or the value just read when the cache was empty.
            return _loginDomainName;
        }

        /// <summary>
        /// 同步更新旧表中的快递公司名称到新的字段。
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Copies the company name only into rows whose template name is null, so named
                // templates, including ones with an empty name, are left alone, and a rerun
                // changes nothing already filled.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed.
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// 取出1.0.20版本的sql语句
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            //取出模版图片路径索引
            templateMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
            //取出快递暗的索引
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Builds, but does not run, the upgrade SQL for one system ship template and its 38
            // labels. It first stores the current maximum ids in templateMaxId and
            // templateLableMaxId. It then numbers the labels templateLableMaxId+1 through +38 and
            // links every label to template id templateMaxId+1, the id the template row in
            // strSql40 receives. Example: maxima of 5 and 100 give labels 101 to 138, all pointing
            // at template 6. The value lists already start with the id; the column lists gain the
            // matching id column only in the final Replace.
            string strSql1 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 1).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string strSql2 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 2).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string strSql3 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 3).ToString() + "','" + (templateMaxId + 1).ToString() + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string strSql4 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 4).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string strSql5 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 5).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string strSql6 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 6).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string strSql7 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 7).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql8 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 8).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string strSql9 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 9).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql10 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 10).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string strSql11 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 11).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql12 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 12).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql13 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 13).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string strSql14 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 14).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string strSql15 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 15).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string strSql16 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 16).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string strSql17 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 17).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string strSql18 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 18).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string strSql19 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 19).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql20 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 20).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql21 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 21).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql22 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 22).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql23 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 23).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string strSql24 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 24).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string strSql25 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 25).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string strSql26 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 26).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            // Labels 27 to 31 share the same location and size literals and differ only in name.
            string strSql27 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string strSql28 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string strSql29 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string strSql30 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string strSql31 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string strSql32 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string strSql33 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string strSql34 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string strSql35 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 35).ToString() + "','" + (templateMaxId + 1).ToString() + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string strSql36 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string strSql37 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string strSql38 = "insert into sys_shipTemplateLable(sys_shipTemplate_id, name, fontBold, fontCharset, fontColorRGB, fontHeight, fontItalic, fontName, fontStrikeout, fontUnderLine, location, labelSize, show, isBase, modifyTime, del, remark) values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // The invoice template row has no computed id and does not reference the ship
            // template, so it does not depend on the two static maxima.
            string strSql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            string bitmapStr = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // Its first value is the computed template id templateMaxId+1. After the Replace
            // below, that value fills the id column, and the following '59' fills shipCompanyId.
            string strSql40 = "insert into sys_shipTemplate(shipCompanyId, shipCompanyName, backgroundImage, width, height, isBase, isSystemTemplate, modifyTime, del, prototypeId, show, leftOffSet, topOffSet, shipTemplateName) values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + bitmapStr + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";


            //更新1.0.20版本的数据
            string newVersionSqlStr = "<version value=\"1.00.20\">" +
                                        "<sql allowFail=\"true\">" + strSql1 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql2 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql3 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql4 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql5 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql6 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql7 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql8 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql9 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql10 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql11 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql12 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql13 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql14 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql15 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql16 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql17 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql18 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql19 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql20 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql21 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql22 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql23 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql24 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql25 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql26 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql27 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql28 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql29 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql30 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql31 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql32 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql33 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql34 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql35 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql36 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql37 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql38 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql39 + "</sql>" +
                                        "<sql allowFail=\"true\">" + strSql40 + "</sql>" +
                                        "</version>";

            // Both Replace calls patch only the column lists, turning
            // "sys_shipTemplateLable(sys_shipTemplate_id," into "sys_shipTemplateLable(id,
            // sys_shipTemplate_id," and likewise for sys_shipTemplate, so each insert names its
            // leading id value. The second pattern needs the parenthesis right after
            // sys_shipTemplate, so it cannot match the label inserts. The invoice insert is
            // untouched. Every statement is wrapped in a sql element with allowFail set to true.
            return newVersionSqlStr.Replace("sys_shipTemplateLable(sys_shipTemplate_id,", "sys_shipTemplateLable(id, sys_shipTemplate_id,").Replace("sys_shipTemplate(shipCompanyId,", "sys_shipTemplate(id, shipCompanyId,");
        }


        /// <summary>
        /// Wraps the 1.00.20 version block in an XML declaration and a root element. Each call also
        /// refreshes the two static maxima, because GetUpdateSqlOf10020 reads them every time.
        /// </summary>
        public string GetUpdateSql()
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>"
                + GetUpdateSqlOf10020()
                + "</root>";
        }
        #endregion
        #region 更新反查单号表添加物流公司名称
        /// <summary>
        /// Creates bill_LogisticsNoCount only when the existence query finds no table of that name,
        /// choosing INFORMATION_SCHEMA.TABLES or sqlite_master by SysHelper.DbType.
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            string strExit = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (SysHelper.DbType == DbTypeEnum.SQLite)
            {
                strExit = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='bill_LogisticsNoCount'";
            }
            // A count of zero or less means the table is absent; an existing table and its data
            // are never touched.
            if (Session.ExecuteScalarToInt(strExit) <= 0)
            {
                try
                {
                    // The same create statement is sent for both database types; a failure is
                    // logged without the exception details.
                    strExit = "create table bill_LogisticsNoCount \r\n\t\t\t\t\t\t\t(\r\n\t\t\t\t\t\t\tid int identity(1,1) primary key,\r\n\t\t\t\t\t\t\tshopId int Not Null,\r\n\t\t\t\t\t\t\torderCode nvarchar(255),\r\n\t\t\t\t\t\t\tlogisticsNo nvarchar(1000),\r\n\t\t\t\t\t\t\tmodifyTime datetime,\r\n                            shopName nvarchar(100)\r\n\t\t\t\t\t\t\t)";
                    Session.ExecuteNonQuery(strExit);
                }
                catch
                {
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }
        /// <summary>
        /// 执行sql语句。
        /// </summary>
        /// <param name="sql">待执行的sql语句。</param>
        /// <param name="needReloadSchema">是否需要更新架构，如果为true，则修改完表结构后立即更新。如果sql语句是修改表结构的语句，必须传为true。</param>
        /// <remarks>当sql语句是修改表结构的语句时，如果接下来的操作需要依赖修改后的表结构，则必须传入true。
        /// 大多数的语句都应该传入false</remarks>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // Null or empty sql does nothing. Exceptions from the statement or from the schema
            // reload are logged with the full statement text and swallowed, so callers continue
            // with their next step.
            if (string.IsNullOrEmpty(sql))
                return;
            Session sess = this.Session;
            try
            {
                sess.ExecuteNonQuery(sql);
                // The reload runs only after the statement succeeded; if the statement throws, the
                // schema is not reloaded.
                if (needReloadSchema)
                    sess.ReloadDbSchema();
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }
        #endregion
        #region 打印次数
        /// <summary>
        /// 插入打印次数字段
        /// </summary> 
        public void InsertColumnPrintCount()
        {
            // Detects the printCount column through INFORMATION_SCHEMA or, on SQLite, by searching
            // the table's stored CREATE text in sqlite_master, then adds the column with a schema
            // reload.
            string strExit = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (SysHelper.DbType == DbTypeEnum.SQLite)
            {
                strExit = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%printCount%'";
            }
            if (Session.ExecuteScalarToInt(strExit, null) <= 0)
            {
                string strSql = "alter table bill_order add column printCount int";
                ExecuteNonQuery(strSql, true);
            }
        }
        /// <summary>
        /// 插入打印次数
        /// </summary> 
        public void InsertPrintCount()
        {
            // Inserts the print-count row into bill_column only when no row with that column code
            // exists, so repeated calls add it once.
            string strExit = "select count(*) from bill_column where columncode='printCount'";
            if (SysHelper.DbType == DbTypeEnum.SQLite)
            {
                strExit = "select count(*) from bill_column where columncode='printCount'";
            }
            string strSql = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // The count and the insert both sit in the try, so a failure in either is logged
                // and the insert is skipped.
                if (Session.ExecuteScalarToInt(strExit) <= 0)
                    Session.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            { Log.WriteLog("数据库修改失败", ex); }
        }
        #endregion
        #region 网单添加字段
        /// <summary>
        /// 网单添加字段
        /// </summary>
        public void InsertOrderFiled()
        {
            // Adds three bill_order columns in turn, encryptedData, signature and ver, each only
            // when its presence check finds none. The whole sequence shares one empty catch, so an
            // exception in a check stops the later ones without logging. Failures inside
            // ExecuteNonQuery are logged there and do not stop the sequence.
            try
            {
                string strExit = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
                if (SysHelper.DbType == DbTypeEnum.SQLite)
                {
                    // The SQLite check is a LIKE search over the stored CREATE statement; it
                    // matches the letters anywhere in that text and ignores ASCII case.
                    strExit = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%encryptedData%'";
                }
                if (Session.ExecuteScalarToInt(strExit, null) <= 0)
                {
                    string strSql = "alter table bill_order add column encryptedData nvarchar(4000)";
                    // The schema reload after each ALTER lets entity code in the same session see
                    // the new column.
                    ExecuteNonQuery(strSql, true);
                }
                strExit = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
                if (SysHelper.DbType == DbTypeEnum.SQLite)
                {
                    strExit = "select count(*) from sqlite_master where name = 'bill_order' and sql like '%signature%'";
                }
                if (Session.ExecuteScalarToInt(strExit, null) <= 0)
                {
                    string strSql1 = "alter table bill_order add column signature nvarchar(255)";
                    ExecuteNonQuery(strSql1, true);
                }
                strExit = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
                if (SysHelper.DbType == DbTypeEnum.SQLite)
                {
                    // On SQLite this looks for ver as a word between spaces in the CREATE
                    // statement text, so other column names that contain these letters do not match.
                    strExit = "select count(*) from sqlite_master where name = 'bill_order' and sql like '% ver %'";
                }
                if (Session.ExecuteScalarToInt(strExit) <= 0)
                {
                    string strSql1 = "alter table bill_order add column ver nvarchar(100)";
                    ExecuteNonQuery(strSql1, true);
                }
            }
            catch (Exception) { }
        }
        #endregion
        #region 根据查询速度修改
        /// <summary>
        /// 修改表结构
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // Maps each index name to the column list it covers. Each index is created only when
            // sqlite_master has no index of that name on bill_order, so this method queries
            // SQLite's catalog whatever SysHelper.DbType says.
            Dictionary<string, string> dictionarySql = new Dictionary<string, string>();
            dictionarySql.Add("shopid_receiver", "receiverName,receiverMobile,receiverDistrict,receiverStreetAddress,shopId\t");
            dictionarySql.Add("orderCode", "orderCode");
            foreach (string strKey in dictionarySql.Keys)
            {
                string strExit = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_order' and type='index' and name='" + strKey + "'";
                if (Session.ExecuteScalarToInt(strExit) <= 0)
                {
                    // Example: the key "orderCode" gives "CREATE INDEX orderCode ON
                    // bill_order(orderCode)". A failed create is logged with its message, and the
                    // loop moves on to the next index.
                    strExit = "CREATE INDEX " + strKey + " ON bill_order(" + dictionarySql[strKey] + ")";
                    try
                    {
                        Session.ExecuteNonQuery(strExit);
                        // Success is logged for each created index; existing indexes are skipped
                        // without a message.
                        Log.WriteLog("创建索引成功:" + strKey);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + strKey + "时出错,原因：" + ex.Message);
                    }
                }
            }
            // The bill_orderProduct index is handled after the bill_order indexes, in the same
            // call.
            UpdateSqlOfbill_orderproduct();
        }
        /// <summary>
        /// bill_orderproduct
        /// </summary> 
        private void UpdateSqlOfbill_orderproduct()
        {
            // The same check-then-create pattern for one index on bill_orderProduct's
            // bill_order_id column; the existence query filters by table, type and name.
            string strExit = "SELECT count(*) FROM sqlite_master WHERE tbl_name='bill_orderProduct' and type='index' and name='bill_order_id'";
            if (Session.ExecuteScalarToInt(strExit) <= 0)
            {
                strExit = "CREATE INDEX bill_order_id ON bill_orderProduct(bill_order_id)";
                try
                {
                    Session.ExecuteNonQuery(strExit);
                    Log.WriteLog("创建索引成功: bill_order_id");
                }
                catch (Exception ex)
                {
                    Log.WriteLog("为bill_orde表创建索引bill_order_id时出错,原因：" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 通用添加修改字段
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="columnname">列名</param>
        /// <param name="datatype">数据类型</param>
        private void InsertTableColumnName(string tablename, string columnname, string datatype)
        {
            // General add-column step used by InsertBillOrderColumn. Example: ("bill_order",
            // "receivercityid", "INT") checks for that name and, if it is missing, runs "ALTER
            // TABLE bill_order ADD column receivercityid INT" with a schema reload.
            try
            {
                string strExit = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (SysHelper.DbType == DbTypeEnum.SQLite)
                {
                    // On SQLite the check is a substring LIKE over the table's CREATE text, so any
                    // occurrence of columnname there counts as present.
                    strExit = "select count(0) from sqlite_master where name ='" + tablename + "' and sql like '%" + columnname + "%'";
                }
                if (Session.ExecuteScalarToInt(strExit) <= 0)
                {
                    strExit = "ALTER TABLE " + tablename + " ADD column " + columnname + " " + datatype;
                    ExecuteNonQuery(strExit, true);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception ex)
            {
                // Failures of the existence query are logged here; errors from the ALTER itself
                // are logged inside ExecuteNonQuery.
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 创建区域筛选表
        /// </summary>
        public void CreateDistrictScreening()
        {
            // The check matches sqlite_master by name only, so any schema object called
            // bill_districtScreening counts as present. The create statement uses SQLite's
            // autoincrement syntax.
            string strExit = "select count(*) from sqlite_master where name='bill_districtScreening'";
            if (Session.ExecuteScalarToInt(strExit, null) <= 0)
            {
                try
                {
                    strExit = "CREATE TABLE bill_districtScreening\r\n                                (\r\n                                  id Integer PRIMARY KEY autoincrement,\r\n                                  isContain BIT ,\r\n                                  filterName NVARCHAR(200) ,\r\n                                  filterValue NVARCHAR(200)\r\n                                );";
                    Session.ExecuteNonQuery(strExit);
                }
                catch (Exception ex)
                {
                    // A failure is logged with the exception message and not rethrown.
                    Log.WriteLog("添加表bill_districtScreening出错，原因是：" + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// 插入网单省市字段
        /// </summary>
        public void InsertBillOrderColumn()
        {
            // Each column is checked and added on its own, so a failure on one does not stop the
            // rest.
            InsertTableColumnName("bill_order", "receiverprovinceid", "INT");//接收方省份id
            InsertTableColumnName("bill_order", "receivercityid", "INT");//接收方城市id

            #region 加密相关
            InsertTableColumnName("bill_order", "encryptReceiverName", "NVARCHAR(1000)");//加密的收货人名称
            InsertTableColumnName("bill_order", "indexReceiverName", "NVARCHAR(400)");//收货人名称的hash值，用于查询。
            InsertTableColumnName("bill_order", "encryptReceiverPhone", "nvarchar(1000)");//加密的收货人手机号。
            InsertTableColumnName("bill_order", "indexReceiverPhone", "nvarchar(400)");//收货人手机号的hash值，用于查询。
            InsertTableColumnName("bill_order", "encryptReceiverAddress", "nvarchar(2400)");//加密的收货人详细地址。
            InsertTableColumnName("bill_order", "indexReceiverAddress", "nvarchar(1000)");//收货人详细地址的hash值，用于查询。
            #endregion
        }

        /// <summary>
        /// 插入订单表字段 
        /// </summary>
        public void InsertTableColumn()
        {
        }

        /// <summary>
        /// 创建索引
        /// </summary>       
        public void CreateTableIndex()
        {
            // The index named receiver is dropped first, then four single-column indexes are
            // created if absent. Each step checks sqlite_master separately, so the method can run
            // repeatedly.
            DeleteIndex("bill_order", "receiver");
            CreateIndex("bill_order", "state", "state");
            CreateIndex("bill_order", "tradetime", "tradetime");
            CreateIndex("bill_order", "shopId", "shopId");
            // SQLite index names are unique per database, so this bill_orderProduct index uses a
            // name different from bill_order's orderCode index.
            CreateIndex("bill_orderProduct", "orderProduct_orderCode", "orderCode");
        }

        /// <summary>
        /// 创建索引
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="indexName">索引名</param>
        /// <param name="indexContext">索引内容</param>
        private void CreateIndex(string tablename, string indexName, string indexContext)
        {
            string strExit = "SELECT count(*) FROM sqlite_master WHERE tbl_name='" + tablename + "' and type='index' and name='" + indexName + "'";
            if (Session.ExecuteScalarToInt(strExit) <= 0)
            {
                // Example: ("bill_order", "state", "state") yields "CREATE INDEX state ON
                // bill_order(state)".
                strExit = "CREATE INDEX " + indexName + " ON  " + tablename + "(" + indexContext + ")";
                try
                {
                    // Runs through ExecuteNonQuery with a schema reload; that helper logs and
                    // swallows its own errors.
                    ExecuteNonQuery(strExit, true);
                    Log.WriteLog("创建索引成功:" + indexName);
                }
                catch (Exception ex)
                {
                    // The log entry carries the table name, the index name and the exception
                    // message.
                    Log.WriteLog("为" + tablename + "表创建索引" + indexName + "时出错,原因：" + ex.Message);
                }
            }
        }
        /// <summary>
        /// 删除索引
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="indexname">索引名</param>
        private void DeleteIndex(string tablename, string indexname)
        {
            try
            {
                // A null or empty index name does nothing. The index is dropped only when
                // sqlite_master lists it for the given table, so a missing index is not an error.
                if (!string.IsNullOrEmpty(indexname))
                {

                    if (Session.ExecuteScalarToInt("SELECT count(*) FROM sqlite_master WHERE tbl_name='" + tablename + "' and type='index' and name='" + indexname + "'") > 0)
                    {
                        string strExit = " DROP INDEX  " + indexname; Session.ExecuteScalarToInt(strExit);
                        // Written only after the drop call returns; any exception goes to the
                        // catch below, which logs the index name.
                        Log.WriteLog("删除索引成功!" + indexname);
                    }
                }
            }
            catch { Log.WriteLog("删除索引失败!" + indexname); }
        }
        #endregion
    }
}
