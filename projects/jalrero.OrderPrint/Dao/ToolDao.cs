/*
 * Maintains the order-printing database's schema and its reference rows: most public methods add
 * list or export column rows (bill_column, bill_gridColumn, bill_exportField), add columns,
 * indexes or tables, or delete fixed rows, all through the inherited Session. Repeat runs are
 * handled in one of two ways: a count or INFORMATION_SCHEMA check comes first, or the matching row
 * is deleted and then inserted again. Many methods catch exceptions and only write a Log entry, so
 * callers get no failure signal, while others let errors propagate. GetUpdateSql builds an XML
 * script of insert statements without running it, and it records the current maximum ids in the
 * two static fields as it does so. The private helpers InsertTableColumnName, Insertbill_column
 * and InsertBill_gridColumn let later methods add or resize a column, or register a list column,
 * by name.
 */
#region 引用
using System;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using jalrero.OrderPrint.IDao;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.DbEntity;
using jalrero.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common;
using System.Windows.Forms;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.DzmdInfo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient; 
#endregion
namespace jalrero.OrderPrint.Dao
{
    /// <summary>
    /// Apart from the two static id fields and a cached domain name, instances hold no state; every
    /// database call goes through the Session instance member that the class inherits from
    /// CommonBaseDao.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        /// <summary>
        /// Holds the last max(id) read from sys_shipTemplate by GetUpdateSqlOf10020. It is static,
        /// so all instances share it and each call overwrites it.
        /// </summary>
        public static int templateMaxId;
        /// <summary>
        /// Holds the last max(id) read from sys_shipTemplateLable by GetUpdateSqlOf10020. It is
        /// shared and overwritten the same way as templateMaxId.
        /// </summary>
        public static int templateLableMaxId;

        /// <summary>
        /// 运营端使用
        /// 更新销售属性列
        /// </summary>
        public void updateBaseDate10089()
        {
            //查找该列的最大位置
            int mSortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");

            // The column is re-created rather than checked. Every '销售属性' row in grid DFH is
            // deleted and one new row is inserted, so repeat calls leave a single row. The max
            // query above runs outside the try, so a failure there reaches the caller instead of
            // the log.
            string sqlDel = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            // sortindex takes the current maximum unchanged, so a max of 20 gives the new row 20.
            // modifytime is the local clock formatted as yyyy-MM-dd HH:mm:ss and written as a
            // quoted literal.
            string sqlInsertDFH = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + mSortIndex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            try
            {
                // The delete runs before the insert. If the insert then fails, the old row is
                // already gone and only a log entry records it.
                Session.ExecuteNonQuery(sqlDel);
                Session.ExecuteNonQuery(sqlInsertDFH);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        /// <summary>
        /// 运营端使用
        /// 更新销售属性列
        /// </summary>
        public void updateBaseDate10086()
        {
            // Uses the same delete-then-insert pattern as the grid method above, but on
            // bill_column. This row gets only a name, a code and a time: no grid, position or
            // width.
            string delSql = "delete from bill_column where columnName = '销售属性'";
            string sqlInsertDFH = @"insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(sqlInsertDFH);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 运营端使用
        /// 更新待发货订单列表字段
        /// </summary>
        public void updateBaseDate10031()
        {

            
            //待发货订单列表
            int dfhMaxId = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");

            // The new grid row goes after the last DFH column, so a max(sortIndex) of 20 gives
            // Sortindex 21. The (int) cast of that max result sits outside any try.
            Bill_gridColumn column = new Bill_gridColumn();

            column.Gridname = "待发货订单列表";
            column.Gridcode = "DFH";
            column.Columnname = "提货单打印状态";
            column.Columncode = "isBillOfLoadingPrinted";
            column.Sortindex = dfhMaxId + 1;
            column.Modifytime = DateTime.Now;

            // Rows with this grid code and column name are removed first, so the insert does not
            // duplicate them. Neither this delete nor the insert is wrapped, so their failures
            // propagate to the caller.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");

            Session.Insert<Bill_gridColumn>(column);

            //提货单打印

            string delSql = "delete from bill_column where columnName = '提货单打印状态'";
            // This list-column row also sets an explicit width of 100, which the similar
            // bill_column inserts in updateBaseDate10086 and updateBaseDateInvoiceName do not.
            string sqlInsertDFH = @"insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','"
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',100)";
             
          
            // Only the bill_column pair is guarded. A failure here is logged, and the grid row
            // inserted above stays in place.
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(sqlInsertDFH);
               
               
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
              
            }

          
        }

        /// <summary>
        /// 运营端使用
        /// 新增导出字段
        /// </summary>
        public void updateBaseDate10032()
        {
                     
            // 导出字段
            int exportMaxIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");

            // Export order follows the maximum sortIndex of the whole table, not of one grid, so a
            // max of 31 gives the new field 32.
            Bill_exportField field = new Bill_exportField();

            field.Fieldname = "付款时间";
            field.Fieldcode = "payTime";
            field.Canexport = true;
            field.Sortindex = exportMaxIndex + 1;
            field.Modifytime = DateTime.Now;
                       
            //清除掉之前错误数据
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
                      

            // The insert follows the delete of any rows with the same name and code. Neither call
            // is wrapped, so errors reach the caller.
            Session.Insert<Bill_exportField>(field);

        }

        /// <summary>
        /// Re-creates two fixed rows: an export field for the product price at a fixed sortIndex of
        /// 32, and a zero-width list column for ppcod. The first timestamp comes from
        /// DateTime.Now.ToString(), so it uses the current culture's format; the second comes from
        /// the database server's getdate().
        /// </summary>
        public void InsertBaseData()
        {
            string delSql = "delete from bill_exportField where fieldName ='商品价格'";
            string sqlInsert = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString() + "')";

            string delSql2 = "delete from bill_column where columnName='ppcod码'";
            string sqlInsert2 = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            // The four statements run in order, and the first exception skips the rest. For
            // example, a failed price insert also leaves the ppcod list column untouched.
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(sqlInsert);
                Session.ExecuteNonQuery(delSql2);
                Session.ExecuteNonQuery(sqlInsert2);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }

        }

        /// <summary>
        /// 运营端使用
        /// 新增导出字段
        /// </summary>
        public void updateBaseDate10033()
        {
            // Three export fields are re-created at fixed sortIndex values 33, 34 and 35, each
            // deleted by name before its insert. These positions are literals, not derived from
            // the table's current maximum.
            string delTime = "delete from bill_exportField where fieldName ='发货时间'";
            string delShopName = "delete from bill_exportField where fieldName ='店铺名称'";
            string delPayType = "delete from bill_exportField where fieldName ='付款方式'";

            string insertTime = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString() + "')";
            string insertShopName = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString() + "')";
            string insertPayType = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString() + "')";

            // Delete and insert alternate field by field. An exception stops at that point: fields
            // handled before it are done, and fields after it keep their old rows.
            try
            {
                Session.ExecuteNonQuery(delTime);
                Session.ExecuteNonQuery(insertTime);
                Session.ExecuteNonQuery(delShopName);
                Session.ExecuteNonQuery(insertShopName);
                Session.ExecuteNonQuery(delPayType);
                Session.ExecuteNonQuery(insertPayType);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }

        }

        /// <summary>
        /// 运营端使用
        /// 设置待发货订单列表"数量"列默认显示
        /// </summary>
        public void DefaultNums()
        {
            // Stays empty when grid DFH already has a '数量' column, and that is what turns the
            // execute step below into a no-op.
            String sqlinsert = string.Empty;

            //待发货订单列表
            Bill_gridColumn column = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='数量' and gridcode='DFH'");

            // Only a missing row is inserted. An existing one is left as it is, so its position
            // and modify time do not change.
            if (column == null)
            {
                int dfhMaxId = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");

                // The new row reuses the current maximum sortindex as its own, so 15 stays 15.
                // Both the lookup and this max query run outside the try, so their errors reach
                // the caller.
                sqlinsert = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','数量','nums'," + dfhMaxId + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            }

            try
            {
                if (!String.IsNullOrEmpty(sqlinsert))
                {
                    Session.ExecuteNonQuery(sqlinsert);
                }
               
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// Null entities are ignored without error. For any other entity,
        /// Session.InsertOrUpdateByKey decides between insert and update by key.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }

        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // A name that fails IsSafeIdentifier makes the method return silently, with nothing
            // deleted and nothing logged. A field name such as del gives the filter del=1, applied
            // through DeleteByWhere for T.
            if (String.IsNullOrEmpty(delFieldName) || !IsSafeIdentifier(delFieldName))
            {
                return;
            }
            string whereSql = delFieldName + "=1";

            // There is no try here, so errors from the delete reach the caller, unlike the
            // table-name overload below, which logs them.
            Session.DeleteByWhere<T>(whereSql);
        }

        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names must pass the identifier check. Otherwise nothing runs and nothing is
            // logged.
            if (String.IsNullOrEmpty(delFieldName) || String.IsNullOrEmpty(tableName)
                || !IsSafeIdentifier(delFieldName) || !IsSafeIdentifier(tableName))
            {
                return;
            }
            // For example, table bill_order and field del give: delete from bill_order where
            // del=1.
            string delSql = "delete from " + tableName + " where " + delFieldName + "=1";

            try
            {
                Session.ExecuteNonQuery(delSql);
            }
            catch (System.Exception ex)
            {
                // The log message includes the table name, so failures for different tables can be
                // told apart.
                Log.WriteLog("删除"+tableName+"垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 表名、字段名只允许字母、数字和下划线
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            // The null-or-empty test comes first because Regex.IsMatch throws on null input. The
            // pattern needs a letter or underscore first, then only letters, digits or
            // underscores: is_del passes, while 1col, a-b, a b and any name with quotes, brackets
            // or dots fail.
            return !String.IsNullOrEmpty(name) && Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$");
        }

        public DateTime GetLastUpdateTime(string tableName)
        {
            // Both last-update-time methods delegate to ToolServer.BaseData by table name. Neither
            // touches Session.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }


        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// Per-instance cache of the login domain read through AppConfig.GetConfig. An empty value
        /// counts as not loaded, so an empty config entry is read again on every call.
        /// </summary>
        private string _loginDomainName = string.Empty;
        public string GetLoginDomainName()
        {
            if (String.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        /// <summary>
        /// 将默认模板名称为空的更新
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only NULL template names are filled, from shipCompanyName. Empty-string names
                // are left as they are, and a row whose company name is NULL stays NULL.
                string updateSql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(updateSql);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        #region 增加京东模版热敏机
        /// <summary>
        /// Builds, without running it, an XML version block of inserts that add one ship template
        /// with 38 print labels, plus one invoice template row. Ids come from the current table
        /// maxima: with a max template id of 12 and a max label id of 400, the template gets 13 and
        /// the labels get 401 to 438, each carrying 13. The two maxima are stored in the static
        /// fields as a side effect. Because the ids are fixed when the string is built, the
        /// returned text does not follow later changes to either table.
        /// </summary>
        public string GetUpdateSqlOf10020()
        {

            //查询模板表最大ID
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            //查询模板区域表最大ID
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Label inserts give positional values with no column list, so the value order must
            // match the column order of sys_shipTemplateLable. The first value is the label id
            // (templateLableMaxId plus the label's ordinal), and the second is the new template's
            // id.
            string sql1 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql2 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3).ToString() + "','" + (templateMaxId + 1).ToString() + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql6 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql8 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql26 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            // The goods labels (product name, short name, sales property, quantity/total, merchant
            // code) all repeat the same position and size literals; only their field names differ.
            string sql27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            // The note and the two message labels get their own position literals, unlike the
            // shared goods block above.
            string sql32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string sql33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35).ToString() + "','" + (templateMaxId + 1).ToString() + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string sql36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string sql38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // The invoice template row names its columns and supplies no id, unlike the label and
            // ship template rows. Nothing in it refers to the ship template id built here.
            string sql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            string imagePath = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // The ship template row gets templateMaxId + 1, the id every label above refers to,
            // plus a relative image path under TemplatePhoto.
            string sql41 = "insert into sys_shipTemplate values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + imagePath + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";

            // Each statement becomes its own sql element with allowFail="true", in this order: the
            // 38 labels, then the invoice template, then the ship template. All of them sit inside
            // a single version element.
            string sqlString = "<version value=\"1.00.20\">"
                                + "<sql allowFail=\"true\">" + sql1 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql2 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql3 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql4 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql5 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql6 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql7 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql8 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql9 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql10 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql11 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql12 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql13 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql14 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql15 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql16 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql17 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql18 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql19 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql20 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql21 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql22 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql23 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql24 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql25 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql26 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql27 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql28 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql29 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql30 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql31 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql32 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql33 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql34 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql35 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql36 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql37 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql38 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql39 + "</sql>"
                                + "<sql allowFail=\"true\">" + sql41 + "</sql>"
                                + "</version>";

            // The string is only returned. Running it, and dealing with any statement that fails,
            // is left to the caller.
            return sqlString;
        }
        #endregion

        /// <summary>
        /// 获取同步Sql
        /// </summary>
        public string GetUpdateSql()
        {
            #region 增加京东模版热敏机
            // The label and template maxima are queried here, each time the script is requested,
            // so two calls can return different ids.
            string rmjSql = GetUpdateSqlOf10020();
            #endregion
            // Wraps the version block in an XML declaration and a root element, giving
            // <root><version ...>...</version></root>.
            return @"<?xml version=""1.0"" encoding=""utf-8""?><root>" + rmjSql + @"</root>";
        }


        /// <summary>
        /// 运营端更新发票抬头字段
        /// </summary>
        public void updateBaseDateInvoiceName()
        {
            // Same delete-then-insert pattern for the '发票抬头' list column. A failed insert leaves
            // no row, and the failure is only logged.
            string delSql = "delete from bill_column where columnName = '发票抬头'";
            string sqlInsert = "insert into bill_column (columnName,columnCode,modifyTime)values('发票抬头','invoiceName','"
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(sqlInsert);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        #region
        /// <summary>
        /// 更新索引
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // The three index statements run only while this AppConfig/UpdateSql user-config flag
            // is not true. The flag is set to true after the attempts, so later calls skip the
            // block even if some CREATE INDEX failed.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "TaobaoSql", "false")))
            {
                try
                {

                    // Each CREATE INDEX has its own empty catch, so an index that already exists
                    // or cannot be created does not stop the next one.
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    try
                    {
                        // In SQL Server an index name only has to be unique within its table,
                        // which lets the name orderCode be used on both bill_order and
                        // bill_orderproduct.
                        string sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    // Marks the first block done in user configuration, whatever the individual
                    // index statements did.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "TaobaoSql", "true");
                }
                catch { }
            }




            // A second flag guards five more bill_order indexes in the same way, so the two blocks
            // are tracked and marked done independently.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "TaobaoSql1", "false")))
            {
                try
                {

                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    // Written after the five attempts, so this block also runs only once per user
                    // configuration.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "TaobaoSql1", "true");
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "TaobaoSql1", "true");
                    }
                    Log.WriteLog(ex.Message);
                    
                }
            }




        } 
 #endregion

        public void UpdateSqlofLogisticsNoCount()
        {
            // Counts tables named bill_LogisticsNoCount. The check runs outside the try, and only
            // the CREATE TABLE is guarded.
            string checkSql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (Session.ExecuteScalarToInt(checkSql, null) <= 0)
            {
                try
                {
                    // The check variable is reused for the DDL. id is an identity key starting at
                    // 1, and shopId is the only NOT NULL column.
                    checkSql = @"create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)";
                    Session.ExecuteNonQuery(checkSql);
                }
                catch (Exception)
                {
                    // Only a fixed message is logged; the exception object is not passed on.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }

        }

        public void InsertPrintNo()
        {
            // The guard checks the code printNo, while the delete matches the display name. So
            // when no printNo row exists, any leftover row named '打印编号' with a different code is
            // removed before the new zero-width row goes in.
            string sqlCheck = "select count(*) from bill_column where columncode='printNo'";
            string delSql = "delete from bill_column where columnname='打印编号'";
            string sqlInsert = "insert into bill_column(columnname,columncode,modifytime,width)values('打印编号','printNo','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";

            try
            {
                if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
                {
                    Session.ExecuteNonQuery(delSql);
                    Session.ExecuteNonQuery(sqlInsert);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }


        public void DeleteUserConfigBySection()
        {
            // Delegates to ToolServer.ConfigData to drop the CNSinglePrint section of the
            // AppConfig user configuration. No database call is made.
            ToolServer.ConfigData.DeleteUserConfigBySection("AppConfig", "CNSinglePrint");
        }

        #region 发货模版增加三方配送信息字段
        /// <summary>
        /// 更新发货模版
        /// </summary>
        public void InsertThreePlFiled()
        {
            // Each optional bill_order column is added only if INFORMATION_SCHEMA lists no column
            // of that name. The first two are int and the rest nvarchar(100), all nullable.
            string sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='tmallDelivery'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column tmallDelivery int null";
                // Nothing in this method is wrapped in a try. A failed ALTER throws, the remaining
                // checks are skipped, and the schema reload at the end does not run.
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='threePLTiming'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column threePLTiming int null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='cnService'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column cnService nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='osDate'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column osDate nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='esDate'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column esDate nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='osRange'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column osRange nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='esRange'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column esRange nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='cutoffMinutes'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column cutoffMinutes nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='esTime'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column esTime nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='plDeliveryTime'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column plDeliveryTime nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='plCollectTime'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column plCollectTime nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='plSendTime'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column plSendTime nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='plSignTime'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column plSignTime nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='deliveryCps'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column deliveryCps nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='storeCode'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column storeCode nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='gatherLastCenter'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column gatherLastCenter nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='gatherStation'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column gatherStation nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            // Reached only if every ALTER succeeded. One reload covers all added columns, whereas
            // the private ExecuteNonQuery helper reloads after each statement.
            Session.ReloadDbSchema();
        }
        /// <summary>
        /// 更新发货模版
        /// </summary>
        public void InsertThreePlShowFiled()
        {
            // Four list columns, each inserted only when no row has its columncode. All get width
            // 0 and the current local time.
            string sqlCheck = "select count(*) from bill_column where columncode='tmallDelivery'";
            string sqlInsert = "insert into bill_column(columnname,columncode,modifytime,width)values('天猫直送','tmallDelivery','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckcnService = "select count(*) from bill_column where columncode='cnService'";
            string sqlInsertcnService = "insert into bill_column(columnname,columncode,modifytime,width)values('时效服务','cnService','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckEsdate = "select count(*) from bill_column where columncode='esDate'";
            string sqlInsertEsdate = "insert into bill_column(columnname,columncode,modifytime,width)values('预计送达时间','esDate','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlChecDeliveryCps = "select count(*) from bill_column where columncode='deliveryCP'";
            string sqlInsertDeliveryCps = "insert into bill_column(columnname,columncode,modifytime,width)values('承诺配送物流','deliveryCP','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";

            // The checks run in sequence inside one try, so an error on one skips the remaining
            // ones and is only logged.
            try
            {
                if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsert);
                }
                if (Session.ExecuteScalarToInt(sqlCheckcnService, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertcnService);
                }
                if (Session.ExecuteScalarToInt(sqlCheckEsdate, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertEsdate);
                }
                if (Session.ExecuteScalarToInt(sqlChecDeliveryCps, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertDeliveryCps);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        #endregion
        /// <summary>
        /// 运营端使用
        /// 删除默认的发货地址
        /// </summary>
        public void deleteDefaultDelivery()
        {
            // Deletes address rows whose telephone or mobile equals one of three fixed numbers.
            // Each statement tests both fields with the same value.
            string delSql = "delete from bill_deliveryAddress where telephone='0755-12345678' or mobile='0755-12345678'";
            string delSql2 = "delete from bill_deliveryAddress where telephone='13000000000' or mobile='13000000000'";
            string delSql3 = "delete from bill_deliveryAddress where telephone='0579-87654321' or mobile='0579-87654321'";
            // Run in order; an exception stops the remaining deletes and is only logged.
            try
            {
                Session.ExecuteNonQuery(delSql);
                Session.ExecuteNonQuery(delSql2);
                Session.ExecuteNonQuery(delSql3);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        #region 执行sql语句  需要同步更新
        /// <summary>
        /// Runs a statement on the Session and, when needReloadSchema is true, reloads the schema,
        /// but only after the statement has succeeded. Null or empty SQL returns at once. Failures
        /// are logged together with the SQL text and never rethrown, so callers cannot tell a
        /// failed ALTER from a successful one.
        /// </summary>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            // The Session reference is read once, so the statement and the reload go through the
            // same object.
            Session session = this.Session;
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
        #endregion

        public void InsertColumnPrintCount()
        {
            string sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                // Goes through the helper with a reload. No NULL clause is written, so nullability
                // follows the database's default setting.
                string sql = "alter table bill_order add column printCount int";
                ExecuteNonQuery(sql, true);
            }
        }

        public void InsertPrintCount()
        {
            // Adds the '打印次数' list column only when no row has code printCount, with width 0.
            string sqlCheck = "select count(*) from bill_column where columncode='printCount'";
            string sqlInsert = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";

            try
            {
                if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsert);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        public void InsertColumnWeight()
        {
            // The weight column is added to three tables independently, each with its own check
            // and its own schema reload. An existing column in one table does not affect the
            // others.
            string sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='weight'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column weight nvarchar(20) null";
                ExecuteNonQuery(sql, true);
            }
            string sqlcheck_orderproduct = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='weight'";
            if (Session.ExecuteScalarToInt(sqlcheck_orderproduct, null) <= 0)
            {
                string sql = "alter table bill_orderproduct add column weight nvarchar(20) null";
                ExecuteNonQuery(sql, true);
            }
            string sqlcheck_itemShortName = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='weight'";
            if (Session.ExecuteScalarToInt(sqlcheck_itemShortName, null) <= 0)
            {
                string sql = "alter table bill_itemShortName add column weight nvarchar(20) null";
                ExecuteNonQuery(sql, true);
            }
        }

        #region 京东订单欺诈低风险 使用-增加字段
        public void InsertOrderFiled()
        {
            // Adds three bill_order columns through the helper, for encryptedData, signature and
            // ver, sized 4000, 255 and 100 characters. Each addition reloads the schema
            // separately.
            string sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column encryptedData nvarchar(4000)";
                ExecuteNonQuery(sql, true);
            }

            string sqlcheck_signature = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            if (Session.ExecuteScalarToInt(sqlcheck_signature, null) <= 0)
            {
                string sql = "alter table bill_order add column signature nvarchar(255)";
                ExecuteNonQuery(sql, true);
            }

            string sqlcheck_ver = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            if (Session.ExecuteScalarToInt(sqlcheck_ver,null) <= 0)
            {
                string sql = "alter table bill_order add column ver nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }
        } 
        #endregion
        #region 更新发货模版
        /// <summary>
        /// 更新发货模版
        /// </summary>
        public void InsertTimingPromiseFiled()
        {
            // Same pattern as InsertThreePlFiled: direct Session calls with no try, then a single
            // schema reload that a failed ALTER skips.
            string sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='timingPromise'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column timingPromise nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='promiseService'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column promiseService nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='dispatchTime'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column dispatchTime nvarchar(100) null";
                Session.ExecuteNonQuery(sql);
            }
            Session.ReloadDbSchema();
        }

        /// <summary>
        /// 更新发货模版
        /// </summary>
        public void InsertTimingPromiseShowFiled()
        {
            // Seven list columns, each inserted when its columncode is missing. Their display
            // names cover order type, promised service, cut-off time, arrival time, and the latest
            // delivery, collection and signing times.
            string sqlCheck = "select count(*) from bill_column where columncode='orderType'";
            string sqlInsert = "insert into bill_column(columnname,columncode,modifytime,width)values('订单类型','orderType','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckPromiseService = "select count(*) from bill_column where columncode='promiseService'";
            string sqlInsertPromiseService = "insert into bill_column(columnname,columncode,modifytime,width)values('承诺服务','promiseService','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckCutoffMinutes = "select count(*) from bill_column where columncode='cutoffMinutes'";
            string sqlInsertCutoffMinutes = "insert into bill_column(columnname,columncode,modifytime,width)values('截单时间','cutoffMinutes','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckEsTime = "select count(*) from bill_column where columncode='esTime'";
            string sqlInsertEsTime = "insert into bill_column(columnname,columncode,modifytime,width)values('到达时间','esTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckLastDeliveryTime = "select count(*) from bill_column where columncode='lastDeliveryTime'";
            string sqlInsertLastDeliveryTime = "insert into bill_column(columnname,columncode,modifytime,width)values('最晚发货时间','lastDeliveryTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckLastCollectTime = "select count(*) from bill_column where columncode='lastCollectTime'";
            string sqlInsertLastCollectTime = "insert into bill_column(columnname,columncode,modifytime,width)values('最晚揽收时间','lastCollectTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            string sqlCheckLastSignTime = "select count(*) from bill_column where columncode='lastSignTime'";
            string sqlInsertLastSignTime = "insert into bill_column(columnname,columncode,modifytime,width)values('最晚签收时间','lastSignTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";

            // One try covers all seven pairs, so the first failure stops the remaining inserts and
            // is only logged.
            try
            {
                if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsert);
                }
                if (Session.ExecuteScalarToInt(sqlCheckPromiseService, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertPromiseService);
                }
                if (Session.ExecuteScalarToInt(sqlCheckCutoffMinutes, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertCutoffMinutes);
                }
                if (Session.ExecuteScalarToInt(sqlCheckEsTime, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertEsTime);
                }
                if (Session.ExecuteScalarToInt(sqlCheckLastDeliveryTime, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertLastDeliveryTime);
                }
                if (Session.ExecuteScalarToInt(sqlCheckLastCollectTime, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertLastCollectTime);
                }
                if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertLastSignTime);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        #endregion

        #region 顺丰增加包裹号条形码
        /// <summary>
        /// 添加顺丰读取包裹号条形码
        /// </summary>
        public void InsertSFFiled()
        {
            // Nine nvarchar(100) columns are added one by one through the helper, each followed by
            // its own schema reload. A failure is logged by the helper, and the method moves on to
            // the next column.
            string sqlCheck = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='codingMapping'";
            if (Session.ExecuteScalarToInt(sqlCheck, null) <= 0)
            {
                string sql = "alter table bill_order add column codingMapping nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }

            string sqlout = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='codingMappingOut'";
            if (Session.ExecuteScalarToInt(sqlout, null) <= 0)
            {
                string sql = "alter table bill_order add column codingMappingOut  nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }

            string sqllimitTypeCode = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='limitTypeCode'";
            if (Session.ExecuteScalarToInt(sqllimitTypeCode, null) <= 0)
            {
                string sql = "alter table bill_order add column limitTypeCode nvarchar(100)";
                ExecuteNonQuery(sql, true);
            }

            string sqlpayType = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='payType'";
            if (Session.ExecuteScalarToInt(sqlpayType, null) <= 0)
            {
                string sql = "alter table bill_order add column payType nvarchar(100)";
                ExecuteNonQuery(sql, true);
            }

            string sqlprintIcon = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printIcon'";
            if (Session.ExecuteScalarToInt(sqlprintIcon, null) <= 0)
            {
                string sql = "alter table bill_order add column printIcon nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }

            string sqlproCode = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='proCode'";
            if (Session.ExecuteScalarToInt(sqlproCode, null) <= 0)
            {
                string sql = "alter table bill_order add column proCode nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }

            string sqlproCodeUrl = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='proCodeUrl'";
            if (Session.ExecuteScalarToInt(sqlproCodeUrl, null) <= 0)
            {
                string sql = "alter table bill_order add column proCodeUrl nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }

            string sqlsourceTransferCode = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='sourceTransferCode'";
            if (Session.ExecuteScalarToInt(sqlsourceTransferCode, null) <= 0)
            {
                string sql = "alter table bill_order add column sourceTransferCode nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }

            string sqltwoDimensionCode = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='twoDimensionCode'";
            // twoDimensionCode is created here at 100 characters; UpdateTwodimensioncodeLength
            // widens it to 200.
            if (Session.ExecuteScalarToInt(sqltwoDimensionCode, null) <= 0)
            {
                string sql = "alter table bill_order add column twoDimensionCode nvarchar(100)";
                ExecuteNonQuery(sql, true);

            }


        }

        #endregion

        #region 修改二维码长度
        /// <summary>
        /// 修改二维码字段长度
        /// </summary>
        public void UpdateTwodimensioncodeLength()
        {
            string sqlout = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='twoDimensionCode'";
            // Runs whenever the column exists, without comparing its current length, so every call
            // repeats the ALTER and the reload.
            if (Session.ExecuteScalarToInt(sqlout, null) > 0)
            {
                string sql = "alter table bill_order alter column twoDimensionCode nvarchar(200)";
                ExecuteNonQuery(sql, true);

            }
           
        }
        #endregion
        #region 顺丰增加收件人
        /// <summary>
        /// 添加收件人列
        /// </summary>
        public void InsertReceiverName()
        {
            // Adds the '收件人' list column when no row has code receiverName. A failure in this
            // first block is only logged.
            string sqlCheckLastSignTime = "select count(*) from bill_column where columncode='receiverName'";
            string sqlInsertLastSignTime = "insert into bill_column(columnname,columncode,modifytime,width)values('收件人','receiverName','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
                {
                    Session.ExecuteNonQuery(sqlInsertLastSignTime);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
            // This second block checks code Buyercustom1 and gives it the display name '处方药状态'.
            // Its catch rethrows, so unlike the first block a failure here reaches the caller.
            try {
                if (Session.ExecuteScalarToInt("select count(*) from bill_column where columncode='Buyercustom1'", null) <= 0)
                {
                    Session.ExecuteNonQuery("insert into bill_column(columnname,columncode,modifytime,width)values('处方药状态','Buyercustom1','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)");
                }
            }
            catch (Exception) {

                throw;
            }

        }
        #endregion

        #region 为bill_order表添加打印时间和打印页码的索引
        public void InsertPrintIndexForBillOrder()
        {
            // Keys are index names and values are the indexed columns; here each index is named
            // after its column.
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields.Add("printBatchTime", "printBatchTime");
            fields.Add("printPageIndex", "printPageIndex");
            //检查现有库中的索引和将要加入的索引是否重复
            foreach (string key in fields.Keys)
            {
                // The key is looked up in INFORMATION_SCHEMA.INDEXES for bill_order, and only a
                // count of zero leads to CREATE INDEX.
                string sqlCheck = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + key + "'";
                if (Session.ExecuteScalarToInt(sqlCheck) <= 0)
                {
                    try
                    {
                        // For example, key printBatchTime builds CREATE INDEX printBatchTime ON
                        // bill_order(printBatchTime). A failure is logged with its message, and
                        // the loop goes on to the next key.
                        string sql = "CREATE INDEX " + key + " ON bill_order(" + fields[key] + ")";
                        Session.ExecuteNonQuery(sql);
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
        /// Same check-and-create loop with a single entry, indexing logisticsNo on bill_order.
        /// </summary>
        public void InsertLogisticsIndexForBillOrder()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields.Add("logisticsNo", "logisticsNo");
            //检查现有库中的索引和将要加入的索引是否重复
            foreach (string key in fields.Keys)
            {
                string sqlCheck = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + key + "'";
                if (Session.ExecuteScalarToInt(sqlCheck) <= 0)
                {
                    try
                    {
                        string sql = "CREATE INDEX " + key + " ON bill_order(" + fields[key] + ")";
                        Session.ExecuteNonQuery(sql);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);

                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 添加或修改表结构
        /// </summary>
        public void AddOrUpdateTableStructure()
        {
            // With nvarchar(130), a missing OAID column is added, and an existing nvarchar OAID of
            // any other length is altered to 130.
            InsertTableColumnName("bill_order", "OAID", "nvarchar(130)");

        }

        /// <summary>
        /// 添加表字段
        /// </summary>
        private  void InsertTableColumnName(string tablename, string columnname,string datatype)
        {
            // Adds a column when INFORMATION_SCHEMA has no row for the table and column name, or
            // resizes it when both the existing and requested types are nvarchar but the lengths
            // differ. Any other existing column is left alone; for example, an INT request for a
            // column that exists does nothing.
            try
            {
                string sqlCheck = "select DATA_TYPE,CHARACTER_MAXIMUM_LENGTH from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                DataTable table = this.Session.GetDataTable(sqlCheck);

                // A null table and an empty row set both count as the column being absent.
                if (table == null || table?.Rows?.Count <= 0)
                {
                    // For example, (bill_order, OAID, nvarchar(130)) builds ALTER TABLE bill_order
                    // ADD column OAID nvarchar(130), which the helper runs and then follows with a
                    // schema reload.
                    string sql = "ALTER TABLE "+ tablename + " ADD column "+ columnname + " "+ datatype + "";
                    ExecuteNonQuery(sql, true);
                    Log.WriteLog("添加"+ columnname + "字段成功");
                    return;
                }
                // The requested type must begin with nvarchar, compared in lower case:
                // NVARCHAR(50) qualifies, while INT and varchar(50) do not.
                if (table?.Rows?[0]["DATA_TYPE"].ToString().ToLower() == "nvarchar" && datatype.ToLower().IndexOf("nvarchar")==0)
                {
                  
                    // The requested text is compared literally with nvarchar(<current length>).
                    // Existing length 100 against a request of nvarchar(130) differs, so the
                    // column is altered; a request of NVARCHAR(100) lowercases to nvarchar(100)
                    // and matches, so nothing runs.
                    if (datatype.ToLower() != $"nvarchar({table?.Rows?[0]["CHARACTER_MAXIMUM_LENGTH"]})")
                    {
                        //修改表字段
                        ExecuteNonQuery($"alter table {tablename} alter column {columnname}  {datatype} ", true);
                        return;
                    }
                }

            }
            catch (System.Exception ex)
            {
                // The helper logs its own failures, so this handler mostly receives errors from
                // the schema lookup and the row comparison.
                Log.WriteLog($"为{tablename}表添加 或修改{columnname}字段时出错,原因：" + ex.Message);

            }
        }

        #region 3.5.3增加商品简称表
        public void CreateSkuShortName()
        {
            // Creates bill_skuShortName only when INFORMATION_SCHEMA.TABLES has no table of that
            // name. The existence check sits outside the try; only the CREATE TABLE, held in the
            // same reused variable, is guarded.
            string sqlCheckLastSignTime = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_skuShortName'";
            if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
            {
                try
                {
                    sqlCheckLastSignTime = @"CREATE TABLE bill_skuShortName
                                (
                                  id INT IDENTITY(1, 1) PRIMARY KEY ,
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
                    Session.ExecuteNonQuery(sqlCheckLastSignTime);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_skuShortName出错，原因是：" + ex.Message.ToString());
                }
            }
        }
        #endregion 

        #region 配送匹配表
        public void CreateDeliveryMapping()
        {
            // Same check-then-create pattern for user_deliveryMapping, whose rows pair a
            // deliveryCps value with a ship company id and name plus a child type.
            string sqlCheckLastSignTime = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='user_deliveryMapping'";
            if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
            {
                try
                {
                    sqlCheckLastSignTime = @"CREATE TABLE user_deliveryMapping
                                (
                                  id INT IDENTITY(1, 1) PRIMARY KEY ,                                 
                                  deliveryCps NVARCHAR(100) ,
                                  shipCompanyId INT ,
	                              shipCompanyName NVARCHAR(100) ,
                                  childType NVARCHAR(100)                                  
                                );";
                    Session.ExecuteNonQuery(sqlCheckLastSignTime);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表user_deliveryMapping出错，原因是：" + ex.Message.ToString());
                }
            }
        }
        #endregion 

        #region 3.5.5增加偏远地区
        /// <summary>
        /// 创建偏远地区表
        /// </summary>
        public void CreateRemoteArea()
        {
            // Same check-then-create pattern for bill_remoteArea, which holds province, city and
            // district ids and names, create and modify times, and a specialAddress of up to 4000
            // characters.
            string sqlCheckLastSignTime = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_remoteArea'";
            if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
            {
                try
                {
                    sqlCheckLastSignTime = @"CREATE TABLE bill_remoteArea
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
                    Session.ExecuteNonQuery(sqlCheckLastSignTime);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_remoteArea出错，原因是：" + ex.Message.ToString());
                }
            }
        }
        #endregion 

        #region 增加区域屏蔽规则表
        /// <summary>
        /// 创建区域屏蔽表
        /// </summary>
        public void CreateDistrictScreening()
        {
            // Same check-then-create pattern for bill_districtScreening, where each row holds an
            // isContain bit with a filter name and a filter value.
            string sqlCheckLastSignTime = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_districtScreening'";
            if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
            {
                try
                {
                    sqlCheckLastSignTime = @"CREATE TABLE bill_districtScreening
                                (
                                  id int identity(1,1) primary key,
                                  isContain BIT ,
                                  filterName NVARCHAR(200) ,
                                  filterValue NVARCHAR(200)
                                );";
                    Session.ExecuteNonQuery(sqlCheckLastSignTime);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_districtScreening出错，原因是：" + ex.Message.ToString());
                }
            }
        }
        #endregion

        #region 订单字段更新
        /// <summary>
        /// Adds nine bill_order columns through InsertTableColumnName, then registers eight list
        /// columns in both bill_column and grid DFH. The calls are independent: an existing column
        /// is skipped or resized, and an existing list row is skipped, so repeat calls change
        /// nothing further.
        /// </summary>
        public void InsertBillOrderColumn()
        {
            //省ID
            InsertTableColumnName("bill_order", "receiverprovinceid", "INT");
            //市ID
            InsertTableColumnName("bill_order", "receivercityid", "INT");
            //配送中心编码
            InsertTableColumnName("bill_order", "delivery_cps", "nvarchar(20)");
            //期望配送日期
            InsertTableColumnName("bill_order", "delivery_time", "nvarchar(50)");
            //期望送达日期
            InsertTableColumnName("bill_order", "sign_time", "nvarchar(50)");
            //出货仓编码
            InsertTableColumnName("bill_order", "store_code", "nvarchar(300)");
            //新增快递方案,京东物流服务方案
            InsertTableColumnName("bill_order", "asdpBizType", "nvarchar(50)");
            //时效服务类型
            InsertTableColumnName("bill_order", "AsdpAds", "nvarchar(50)");
            //短标题
            InsertTableColumnName("bill_order", "shortTitle", "nvarchar(500)");

            //计划出库时间
            Insertbill_column("计划出库时间", "delivery_time", "DFH", "待发货订单列表");
            //期望送达日期
            Insertbill_column("计划送达时间", "sign_time", "DFH", "待发货订单列表");
            //配送中心编码
            Insertbill_column("推荐配送编码", "delivery_cps", "DFH", "待发货订单列表");
            //出货仓编码
            Insertbill_column("发货仓库编码", "store_code", "DFH", "待发货订单列表");
            //新增快递方案,京东物流服务方案
            Insertbill_column("时效服务", "asdpBizType", "DFH", "待发货订单列表");
            //时效服务类型
            Insertbill_column("时效服务类型", "AsdpAds", "DFH", "待发货订单列表");
            //打印时间
            Insertbill_column("打印时间", "PrintBatchTime", "DFH", "待发货订单列表");
            //打印页码
            Insertbill_column("打印页码", "PrintPageIndex", "DFH", "待发货订单列表");
        }

        /// <summary>
        /// 添加显示列
        /// </summary>
        private void Insertbill_column(string name, string columnname,string gridcode,string gridname)
        {
            // Looks up by columncode only, so a row with the same code under any display name
            // counts as present.
            string sqlCheckLastSignTime = "select count(columnname) from bill_column where columncode='" + columnname + "'";
            if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
            {

                // There is no try here, so a failed insert throws to the caller and the grid step
                // after it does not run.
                string sqlInsertLastSignTime = "insert into bill_column (columnName,columnCode,modifyTime)values('" + name + "','" + columnname
                + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sqlInsertLastSignTime);
                // The grid row is added only when the list row is new. If bill_column already has
                // the code, this step is skipped even when grid DFH lacks the column.
                InsertBill_gridColumn(name, columnname, gridcode, gridname);
            }
        }

        /// <summary>
        /// 插入GridColumn
        /// </summary>
        private  void InsertBill_gridColumn(string name, string columnname, string gridcode, string gridname)
        {
            // Checked by code and grid together, so the same code can appear once in each grid.
            string sqlCheckLastSignTime = "select count(columnname) from Bill_gridColumn where columncode='" + columnname + "' and gridcode='"+ gridcode + "'";
            if (Session.ExecuteScalarToInt(sqlCheckLastSignTime, null) <= 0)
            {
                // The new row goes after the grid's current maximum: a max of 25 becomes sortindex
                // 26.
                int dfhMaxId = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='"+ gridcode + "'");
                dfhMaxId++;
                string sqlInsertLastSignTime = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('"+ gridname + "','"+ gridcode + "','"+ name + "','"+ columnname + "',"+ dfhMaxId + ",'"
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                // The display name, code, grid code and grid name are written into quoted literals
                // exactly as passed in.
                Session.ExecuteNonQuery(sqlInsertLastSignTime);
            }
        } 
        #endregion
    }
}
