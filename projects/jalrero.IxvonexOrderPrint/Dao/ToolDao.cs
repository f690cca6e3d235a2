/*
 * Holds the order-print database's one-off upgrade steps: adding rows to the column and
 * export-field tables, adding missing columns, tables and indexes, and filling ship-template data.
 * Every step goes through the inherited Session. Many steps can be re-run without side effects,
 * either because they delete the matching row before inserting it or because they first count the
 * matching schema object. Failures are usually written to Log rather than thrown, so a caller
 * continues to the next step. GetUpdateSql does not execute anything: it returns an XML upgrade
 * script built by GetUpdateSqlOf10020, which also records the current maximum ids in two static
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.Dao
{
    /// <summary>
    /// 工具箱数据访问对象
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {
        #region  更新快递单模板设置的插入值
        /// <summary>
        /// Set by GetUpdateSqlOf10020 to the highest sys_shipTemplate id found at that time. Being
        /// static, the value is shared by every ToolDao instance and overwritten on each call. The
        /// new template row uses this value plus one.
        /// </summary>
        public static int templateMaxId = 0;
        /// <summary>
        /// Set together with templateMaxId to the highest sys_shipTemplateLable id. The generated
        /// label rows take the ids that follow it (max+1 through max+38), so the two fields must be
        /// read immediately before building the script.
        /// </summary>
        public static int templateLableMaxId = 0;
        #endregion

        #region 订单插入一列销售属性
        /// <summary>
        /// Registers the '销售属性' column in two places: the general bill_column table and the
        /// grid-column layout of the 'DFH' grid. Each insert is preceded by a delete on the same
        /// name, so calling the method again replaces the rows instead of adding duplicates.
        /// </summary>
        public void updateBaseDate10054()
        {
            string sqlDel = @"delete from bill_column where columnName = '销售属性'";
            string sql = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // Reads the current highest sortindex of the DFH grid and uses that value unchanged as
            // the sort index of the new row. The value is unboxed directly to int, so the query
            // has to return an integer.
            int maxsortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string sqlDel2 = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            string sqlBill_gridColumn = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n"
                        + "values('待发货订单列表','DFH','销售属性','productSellPropertys'," + maxsortIndex.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The four statements run in this order with no surrounding transaction. If, for
            // example, the third statement throws, the first two stay applied, the fourth is
            // skipped, and the error is only logged.
            try
            {
                Session.ExecuteNonQuery(sqlDel);
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sqlDel2);
                Session.ExecuteNonQuery(sqlBill_gridColumn);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        #endregion

        #region 订单列表插入提货单打印状态的字段修改
        /// <summary>
        /// Adds '提货单打印状态' both as a DFH grid column and as a bill_column entry. The grid part runs
        /// outside the try block, so its errors propagate to the caller. Errors in the bill_column
        /// part are only logged.
        /// </summary>
        public void updateBaseDate10031()
        {
            // The new column goes after the last one. For example, if the DFH grid's current max
            // sortIndex is 23, the new row gets 24.
            int maxsortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn model = new Bill_gridColumn();
            model.Gridname = "待发货采购单列表";
            model.Gridcode = "DFH";
            model.Columnname = "提货单打印状态";
            model.Columncode = "isBillOfLoadingPrinted";
            model.Sortindex = maxsortIndex + 1;
            model.Modifytime = DateTime.Now;
            // Deleting by grid code and column name before the Insert keeps a single row for this
            // column when the method runs more than once.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert<Bill_gridColumn>(model);

            #region 订单ChangeColumn的更改待发货列名表的插入
            string sql = @"delete from bill_column where columnName = '提货单打印状态'";
            // Unlike the other timestamps in this class, modifyTime here is written with the
            // current culture's default DateTime format. The database has to be able to parse that
            // text.
            string sql2 = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString() + "',100)";
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
            #endregion
        }
        #endregion

        #region 订单列表插入付款时间的字段修改
        /// <summary>
        /// Adds a '付款时间' export field after all existing ones. The export-field table has no grid
        /// filter, so the max is taken over the whole table: a max of 30 gives the new row a
        /// sortIndex of 31.
        /// </summary>
        public void updateBaseDate10032()
        {
            int maxsortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField model = new Bill_exportField();
            model.Fieldname = "付款时间";
            model.Fieldcode = "payTime";
            model.Canexport = true;
            model.Sortindex = maxsortIndex + 1;
            model.Modifytime = DateTime.Now;
            // Removes any earlier row with the same name and code, so re-running the method leaves
            // exactly one such export field.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<Bill_exportField>(model);
        }
        #endregion

        #region 订单列表插入商品数量的字段修改
        /// <summary>
        /// Refreshes two base-data rows: the '商品价格' export field and the 'ppcod码' bill column. Each
        /// is deleted by name and then re-inserted.
        /// </summary>
        public void InsertBaseData()
        {
            string sql = @"delete from bill_exportField where fieldName ='商品价格'";
            // Fixed sort index 32, not derived from the table's current maximum.
            string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString() + "')";

            string sql3 = "delete from bill_column where columnName='ppcod码'";
            // getdate() takes the timestamp from the database server clock rather than the client,
            // and width 0 is stored as given.
            string sql4 = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";

            // One try block covers all four statements. A failure stops the remaining ones, and
            // whatever already ran is kept.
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
        #endregion

        #region  修改发货时间、店铺名称、付款方式
        /// <summary>
        /// Re-creates three export fields ('发货时间', '店铺名称', '付款方式') with fixed sort indexes 33, 34
        /// and 35. The same delete-then-insert pairing as the other methods lets this run
        /// repeatedly.
        /// </summary>
        public void updateBaseDate10033()
        {
            string sql = @"delete from bill_exportField where fieldName ='发货时间'";
            string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString() + "')";

            string sql3 = @"delete from bill_exportField where fieldName ='店铺名称'";
            string sql4 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString() + "')";

            string sql5 = @"delete from bill_exportField where fieldName ='付款方式'";
            string sql6 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString() + "')";
            // The delete and insert for each field run in pairs. A failure in a later pair leaves
            // the earlier fields already replaced.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
                Session.ExecuteNonQuery(sql5);
                Session.ExecuteNonQuery(sql6);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }
        #endregion

        /// <summary>
        /// 插入或者更新一个实体，如该实体ID为0表示插入，否则更新
        /// </summary>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored silently. Anything else is passed to the session, which
            // chooses between insert and update by the entity's key.
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 删除指定数据
        /// </summary>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName)
             where T : BaseEntity
        {
            // Deletes every row of T's table whose flag column equals 1. Empty names and names
            // failing IsSafeName return without doing anything, and there is no error or log for
            // them.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            if (!IsSafeName(delFieldName))
            {
                return;
            }
            // The field name is joined into the WHERE text unquoted, which is why it must first
            // pass IsSafeName. For example, "del" becomes "del=1".
            string whereStr = delFieldName + "=1";
            // There is no try/catch here, so a database error propagates to the caller. The
            // two-argument overload below logs the error instead.
            Session.DeleteByWhere<T>(whereStr);
        }

        /// <summary>
        /// 删除指定数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Same deletion as the generic overload, but the table is named by a string. Both
            // names must be non-empty and pass IsSafeName, otherwise the call is a no-op.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            if (!IsSafeName(tableName) || !IsSafeName(delFieldName))
            {
                return;
            }

            try
            {
                // Both names are placed directly into the SQL text. For example, tableName
                // "sys_invoiceTmp" with field "del" gives "delete from sys_invoiceTmp where
                // del=1".
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // The table name is included in the log text so that a failed cleanup can be
                // traced to its table.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 判断表名或字段名是否只包含字母、数字和下划线
        /// </summary>
        private static bool IsSafeName(string name)
        {
            // The first character must be a letter or an underscore, and the rest may be letters,
            // digits or underscores. "bill_order" and "_x1" pass. "1abc", "a b", "a;b" and the
            // empty string fail.
            return Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$");
        }

        /// <summary>
        /// 获取表的数据最后更新时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Delegates to the toolbox's shared BaseData store. Nothing in this class reads or
            // writes that timestamp itself.
            return Renrafen.ToolBox.Tool.ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新表的最后时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Stores the given time for the table through the same shared BaseData store that
            // GetLastUpdateTime reads from.
            Renrafen.ToolBox.Tool.ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 获取工具箱域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // The value is read from configuration once and kept on this instance. An empty result
            // is treated as not loaded yet, so an empty configured value is read again on every
            // call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        /// <summary>
        /// Per-instance cache for GetLoginDomainName. Each new ToolDao starts empty and reads the
        /// configuration on its first call.
        /// </summary>
        private string _loginDomainName = string.Empty;

        #region 快递单模板
        /// <summary>
        /// 更新快递单打印的设置的shipTemplateName
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only rows whose template name is NULL are touched, and they take the ship
                // company name. Rows that already have a name stay as they are, so repeating the
                // update changes nothing further.
                string sql = @"update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// 增加京东快递单模板
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            #region 快递单模版设置的插入值
            // Both maxima are read before any SQL is built, because every generated id below is
            // offset from them. The first value is unboxed directly to int, so sys_shipTemplate
            // must already contain at least one row.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            // Each of the 38 label statements inserts one positional row (no column list). Label
            // ids run from templateLableMaxId+1 to +38, and all of them point at template id
            // templateMaxId+1. For example, with maxima 7 and 120, the new template is 8 and its
            // labels are 121 through 158.
            string sql1 = @"insert into sys_shipTemplateLable values('"+(templateLableMaxId+1).ToString()+@"','"+(templateMaxId+1).ToString()+@"','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql2 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql3 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql4 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql5 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql6 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql7 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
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
            string sql27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string sql33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql35 = @"insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35).ToString() + @"','" + (templateMaxId + 1).ToString() + @"','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string sql36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string sql38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // Adds the matching invoice template row. It has no explicit id, so its id comes from
            // the table itself rather than from the maxima read above.
            string sql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";

            string imagePath = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // Inserts the template row itself with id templateMaxId+1. This is the id every label
            // row above refers to. The image path is stored as relative text.
            string sql40 = "insert into sys_shipTemplate values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + imagePath + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            #endregion

            // Each statement is placed in its own sql element marked allowFail, under one version
            // element. Placeholders {0} through {39} map in order to sql1 through sql40, so the 38
            // label rows come first, then the invoice row, then the template row.
            string updateSql = @"<version value=""1.00.20""><sql allowFail=""true"">{0}</sql><sql allowFail=""true"">{1}</sql><sql allowFail=""true"">{2}</sql><sql allowFail=""true"">{3}</sql><sql allowFail=""true"">{4}</sql><sql allowFail=""true"">{5}</sql><sql allowFail=""true"">{6}</sql><sql allowFail=""true"">{7}</sql><sql allowFail=""true"">{8}</sql><sql allowFail=""true"">{9}</sql><sql allowFail=""true"">{10}</sql><sql allowFail=""true"">{11}</sql><sql allowFail=""true"">{12}</sql><sql allowFail=""true"">{13}</sql><sql allowFail=""true"">{14}</sql><sql allowFail=""true"">{15}</sql><sql allowFail=""true"">{16}</sql><sql allowFail=""true"">{17}</sql><sql allowFail=""true"">{18}</sql><sql allowFail=""true"">{19}</sql><sql allowFail=""true"">{20}</sql><sql allowFail=""true"">{21}</sql><sql allowFail=""true"">{22}</sql><sql allowFail=""true"">{23}</sql><sql allowFail=""true"">{24}</sql><sql allowFail=""true"">{25}</sql><sql allowFail=""true"">{26}</sql><sql allowFail=""true"">{27}</sql><sql allowFail=""true"">{28}</sql><sql allowFail=""true"">{29}</sql><sql allowFail=""true"">{30}</sql><sql allowFail=""true"">{31}</sql><sql allowFail=""true"">{32}</sql><sql allowFail=""true"">{33}</sql><sql allowFail=""true"">{34}</sql><sql allowFail=""true"">{35}</sql><sql allowFail=""true"">{36}</sql><sql allowFail=""true"">{37}</sql><sql allowFail=""true"">{38}</sql><sql allowFail=""true"">{39}</sql><sql allowFail=""true"">{40}</sql></version>";
            // The statements contain no braces, so string.Format substitutes them verbatim. Adding
            // a statement requires adding both a placeholder and an argument in the same position.
            return string.Format(updateSql, sql1, sql2, sql3, sql4, sql5, sql6, sql7, sql8, sql9, sql10,
                sql11, sql12, sql13, sql14, sql15, sql16, sql17, sql18, sql19, sql20, sql21, sql22, sql23,
                sql24, sql25, sql26, sql27, sql28, sql29, sql30, sql31, sql32, sql33, sql34, sql35, sql36,
                sql37, sql38, sql39, sql40);
        }

        /// <summary>
        /// 执行数据库升级
        /// </summary>
        public string GetUpdateSql()
        {
            // Wraps the single version block in an XML declaration and a root element. Building it
            // calls GetUpdateSqlOf10020, which queries the database and resets both static id
            // fields.
            string updateSql = @"<?xml version=""1.0"" encoding=""utf-8""?><root>" + GetUpdateSqlOf10020() + "</root>";
            return updateSql;
        }
        #endregion

        /// <summary>
        /// 更新订单的索引
        /// </summary>
        public void UpdateSqlofOrder()
        {
            // A per-user configuration flag records whether the first group of indexes has been
            // attempted. When the flag reads true the whole block is skipped, so it runs once per
            // user configuration.
            bool config = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "Ixvonexbsql", "flase"));
            if (!config)
            {
                string sql = string.Empty;
                try
                {
                    // Each CREATE INDEX has its own try with an empty catch. An index that already
                    // exists, or any other error, is ignored and the next statement still runs.
                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(sql);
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
                        sql = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    // After all attempts the flag is set to true whatever their outcome, so failed
                    // indexes are not retried on later runs of this block.
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "Ixvonexbsql", "true");
                }
                catch
                {
                    if (!config)
                    {
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "Ixvonexbsql", "true");
                    }
                }
            }

            // A second flag guards a later group of indexes. It is checked independently, so this
            // group runs even when the first group was already marked done.
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql02", "IxvonexSql02", "false")))
            {
                try
                {
                    string sql = string.Empty;
                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX buyerAddress ON bill_order(buyerAddress)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
                        sql = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }
                    // Marks the second group as done after the attempts. Because every statement
                    // is wrapped in its own empty catch, index errors do not prevent this line
                    // from running.
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql02", "IxvonexSql02", "true");
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "true");
                    }
                    Log.WriteLog(ex.Message);
                }
            }
        }

        #region 订单插入一列订单类型
        public void UpdateSqlof10055()
        {
            try
            {
                #region bill_column插入数据
                // Adds the '订单类型' column with a fixed date. Nothing here removes or checks for an
                // earlier row, so each call attempts another insert.
                string sqlStr = @"insert into bill_column(columnName,columnCode,modifyTime,width)values('订单类型','billType','2016-07-25',100)";
                Session.ExecuteNonQuery(sqlStr);

                // Places the column in the DFH grid at fixed sort index 24. If the first insert
                // throws, this one is skipped and only a log entry is written.
                sqlStr = @"insert into  bill_gridColumn(gridName,gridCode,columnName,columnCode,modifytime,sortIndex)values('待发货订单列表','DFH','订单类型','billType','2016-07-25',24) ";
                Session.ExecuteNonQuery(sqlStr);
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog("添加订单类型失败", ex);
            }
        }
        #endregion

        #region 创建物流单号统计表
        /// <summary>
        /// 创建物流单号统计表
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            // Counts the table in INFORMATION_SCHEMA.TABLES and creates it only when the count is
            // zero, so repeated calls leave an existing table untouched.
            string sqlStr = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                try
                {
                    // Creates the table with an auto-incrementing primary key id and a required
                    // shopId. The other columns accept NULL.
                    sqlStr = @"create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)";
                    Session.ExecuteNonQuery(sqlStr);
                }
                catch (Exception) 
                {
                    // The exception details are not passed to the log, only a fixed message.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }
        #endregion

        #region 其他升级脚本
        /// <summary>
        /// 执行数据修改
        /// </summary>
        /// <param name="sql">修改语句</param>
        /// <param name="needReloadSchema">是否要进行重新加载Schema操作</param>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // Null or empty SQL returns at once. Otherwise, any error is logged together with the
            // statement text and not rethrown, so callers cannot tell whether the statement
            // succeeded.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }

            Renrafen.DataUtil.Session session = this.Session;

            try
            {
                session.ExecuteNonQuery(sql);

                // Schema-changing statements request a reload so that the session's cached schema
                // includes, for example, a newly added column. If ExecuteNonQuery throws, the
                // reload is skipped.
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

        public void InsertColumnPrintCount()
        {
            // Adds printCount to bill_order only when INFORMATION_SCHEMA reports no column by that
            // name. The add goes through the logging helper with a schema reload.
            string sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                string sql = "alter table bill_order add column printCount int";
                ExecuteNonQuery(sql, true);
            }
        }

        /// <summary>
        /// 插入打印次数字段
        /// </summary>
        public void InsertPrintCount()
        {
            // The check looks for the column code in bill_column, not in the table schema. The
            // insert runs only when no such row exists, so repeat calls add nothing.
            string sqlStr = "select count(*) from bill_column where columncode='printCount'";
            string sql = @"insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // Both the count and the insert are inside the try, so a failure in either is
                // logged and the method returns normally.
                if (Session.ExecuteScalarToInt(sqlStr) <= 0)
                {
                    Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        public void InsertOrderFiled()
        {
            // Three independent checks each add one missing column. For example, if only
            // 'signature' is missing, only that ALTER runs. Each ALTER reloads the schema.
            string sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                string sql0 = "alter table bill_order add column encryptedData nvarchar(4000)";
                ExecuteNonQuery(sql0, true);
            }
            sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                string sql0 = "alter table bill_order add column signature nvarchar(255)";
                ExecuteNonQuery(sql0, true);
            }
            sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                string sql0 = "alter table bill_order add column ver nvarchar(100)";
                ExecuteNonQuery(sql0, true);
            }
        }
        public void InsertOrderSendFiled()
        {
            // Adds the two bill_orderproduct columns separately, so a table that already has
            // canSendGoods still gets cantSendReason.
            string sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='canSendGoods'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                string sql0 = "alter table bill_orderproduct add column canSendGoods nvarchar(50)";
                ExecuteNonQuery(sql0, true);
            }
            sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='cantSendReason'";
            if (Session.ExecuteScalarToInt(sqlStr) <= 0)
            {
                string sql0 = "alter table bill_orderproduct add column cantSendReason nvarchar(255)";
                ExecuteNonQuery(sql0, true);
            }
        }
        /// <summary>
        /// 为bill_order表建立打印索引
        /// </summary>
        public void InsertPrintIndexForBillOrder()
        {
            // Each key is an index name and its value is the column to index. Here both are the
            // same, so each index is named after its column.
            Dictionary<string, string> pDicA = new Dictionary<string, string>();
            pDicA.Add("printBatchTime", "printBatchTime");
            pDicA.Add("printPageIndex", "printPageIndex");
            foreach (string key in pDicA.Keys)
            {
                // The index is created only when no index with that name is found on bill_order,
                // so existing indexes are left alone.
                string sqlCheckIndex = @"SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + key + "'";
                if (Session.ExecuteScalarToInt(sqlCheckIndex) <= 0)
                {
                    //索引不存在则创建
                    try
                    {
                        // The create statement has its own try, so a failure on printBatchTime is
                        // logged and printPageIndex is still attempted.
                        string sqlAddIndex = @"CREATE INDEX " + key + " ON bill_order(" + pDicA[key] + ")";
                        Session.ExecuteNonQuery(sqlAddIndex);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }


        public void InsertLogisticsIndexForBillOrder()
        {
            // Same check-then-create loop as InsertPrintIndexForBillOrder, with a single entry
            // that indexes logisticsNo under the same name.
            Dictionary<string, string> pDicA = new Dictionary<string, string>();
            pDicA.Add("logisticsNo", "logisticsNo");
            foreach (string key in pDicA.Keys)
            {
                string sqlCheckIndex = @"SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_order' and index_name='" + key + "'";
                if (Session.ExecuteScalarToInt(sqlCheckIndex) <= 0)
                {
                    //索引不存在则创建
                    try
                    {
                        string sqlAddIndex = @"CREATE INDEX " + key + " ON bill_order(" + pDicA[key] + ")";
                        Session.ExecuteNonQuery(sqlAddIndex);
                        Log.WriteLog("创建索引成功:" + key);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + key + "时出错,原因：" + ex.Message);
                    }
                }
            }
        }
        //创建地区筛选表
        public void CreateDistrictScreening()
        {
            // The existence count uses INFORMATION_SCHEMA.TABLES, and the table is created only
            // when the count is zero. Errors are logged with the exception message.
            string sqlDelete = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_districtScreening'";
            if (Session.ExecuteScalarToInt(sqlDelete) <= 0)
            {
                try
                {
                    sqlDelete = @"CREATE TABLE bill_districtScreening
                                (
                                  id int identity(1,1) primary key,
                                  isContain BIT ,
                                  filterName NVARCHAR(200) ,
                                  filterValue NVARCHAR(200)
                                );";
                    Session.ExecuteNonQuery(sqlDelete);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("添加表bill_districtScreening出错，原因是：" + ex.Message.ToString());
                }

            }
        }
        //插入订单列
        private void InsertTableColumnName(string tablename, string columnname, string datatype)
        {
            try
            {
                // Both names are joined into the query text as given, so callers pass fixed
                // literals, as InsertBillOrderColumn does.
                string sqlStr = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                {
                    // On Sqlite the check searches the stored CREATE text of the table with LIKE.
                    // Any occurrence of the name as a substring counts as present: a column named
                    // "town" is treated as existing if that text contains "town" anywhere.
                    sqlStr = "select count(0) from sqlite_master where name ='" + tablename + "' and sql like '%" + columnname + "%'";
                }
                if (Session.ExecuteScalarToInt(sqlStr) <= 0)
                {
                    // Built as ALTER TABLE ... ADD column name type. It goes through the logging
                    // helper with a schema reload, so a failure there is logged inside that helper
                    // and not in this catch.
                    string sql = "ALTER TABLE " + tablename + " ADD column " + columnname + " " + datatype;
                    ExecuteNonQuery(sql, true);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }

        #region 2014-01-07
        /// <summary>
        /// Adds five bill_order columns (two INT, three NVARCHAR). Each goes through
        /// InsertTableColumnName, so each is checked and added on its own, and a failure on one
        /// does not stop the rest.
        /// </summary>
        public void InsertBillOrderColumn()
        {
            //添加收货信息
            InsertTableColumnName("bill_order", "receiverprovinceid", "INT");
            InsertTableColumnName("bill_order", "receivercityid", "INT");
            InsertTableColumnName("bill_order", "baseCode", "NVARCHAR(200)");
            InsertTableColumnName("bill_order", "extCode", "NVARCHAR(200)");
            InsertTableColumnName("bill_order", "town", "NVARCHAR(50)");
        }
        #endregion

        #region 订单列表已拆分节点
        public void InsertBaseDataBybill_exportField()
        {
            // Places '已拆单号' after the highest existing export-field sort index. For example, a max
            // of 35 gives 36. The value is unboxed directly to int, so the table must not be
            // empty.
            int maxsortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField model = new Bill_exportField();
            model.Fieldname = "已拆单号";
            model.Fieldcode = "splitLogisticsNo";
            model.Canexport = true;
            model.Sortindex = maxsortIndex + 1;
            model.Modifytime = DateTime.Now;
            // Deleting by name and code before inserting keeps a single '已拆单号' row, although each
            // re-run moves it to the current end of the sort order.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '已拆单号' and Fieldcode = 'splitLogisticsNo'");
            Session.Insert<Bill_exportField>(model);
        }
        #endregion

        #endregion
    }
}
