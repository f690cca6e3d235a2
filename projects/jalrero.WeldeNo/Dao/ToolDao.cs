/*
 * Brings the local database up to the shape that later features expect, by adding tables, columns,
 * indexes and seed rows, and also offers a few general data helpers built on the inherited
 * Session. Most upgrade methods first ask INFORMATION_SCHEMA or the target table whether the
 * change is already there and only then run it, so calling them again adds nothing twice; the
 * updateBaseDate methods and InsertBaseData instead delete their rows and insert them again.
 * Column changes go through the private ExecuteNonQuery, which also reloads the schema, while
 * other statements call Session directly, often inside try blocks that log the error and swallow
 * it. GetUpdateSqlOf10020 changes nothing in the database itself: it reads the current maximum
 * template ids into the static fields and returns an XML script of insert statements, which
 * GetUpdateSql wraps in a root document.
 */
using System;
using System.Linq;
using jalrero.WeldeNo.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Data;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Pop;
namespace jalrero.WeldeNo.Dao
{
    /// <summary>
    /// 工具数据接口--针对收单软件
    /// </summary>
    public class ToolDao:CommonBaseDao, IToolDao
    {
        /// <summary>
        /// Holds the highest id in sys_shipTemplate, set by GetUpdateSqlOf10020; the template that
        /// script inserts takes this value plus one. Because it is static, every ToolDao instance
        /// shares it, and it keeps the value from the most recent call until the next one.
        /// </summary>
        public static int templateMaxId = 0;//到时候更新，导入的模板的id从templateMaxId+1开始

        /// <summary>
        /// Holds the highest id in sys_shipTemplateLable, set by GetUpdateSqlOf10020; the 38 label
        /// rows in that script take ids from this value plus 1 to plus 38. For example, 300 gives
        /// the label rows ids 301 to 338.
        /// </summary>
        public static int templateLableMaxId = 0;//到时候更新，导入的模板的id从templateLableMaxId+1开始

        #region 更新数据库新增字段

        /// <summary>
        /// 新增
        /// </summary>
        public void updateBaseDate10020()
        {
            // Deleting any existing 销售属性 row before the insert in sql2 makes the pair repeatable:
            // running the method twice still leaves exactly one such row.
            string sql1 = "delete from bill_column where columnName = '销售属性'";
            // The timestamp uses the fixed yyyy-MM-dd HH:mm:ss pattern, so the literal does not
            // depend on the machine's culture settings.
            string sql2 = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // Reads the highest sortindex the DDY(FHD) grid uses now. This runs before the try
            // block, so an exception here leaves the method without the logging below. The value
            // goes into sql4 unchanged.
            int maxIndex =  (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DDY(FHD)'");

            // Removes only the 销售属性 entry of the DDY(FHD) grid, so the insert in sql4 replaces it
            // rather than adding a duplicate; other grids keep their entries.
            string sql3 = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DDY(FHD)'";
            // The new grid row takes sortindex equal to the maximum read above, not one past it.
            // For example, when the grid's highest sortindex is 12, the row is stored with 12.
            string sql4 = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待打印(快递单)','DDY(FHD)','销售属性','productSellPropertys'," +(maxIndex).ToString()+",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // The four statements run in order inside one try, each delete just before its insert.
            // If an insert throws, the row deleted just before it stays deleted, later statements
            // are skipped, and the error is only written to the log.
            try
            {
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
            }
            catch (Exception e)
            {
                // The exception is logged with a fixed message and then swallowed, so the caller
                // sees a normal return.
                Log.WriteLog("数据库修改失败", e);
            }
        }


        /// <summary>
        /// 新增提货单打印（物流单）标识
        /// </summary>
        public void updateBaseDate10031()
        {
            // Highest sortIndex in the DFH grid, read outside any try block; the new column is
            // placed one past it.
            int maxIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn entity = new Bill_gridColumn();
            entity.Gridname = "待发货采购单列表";
            entity.Gridcode = "DFH";
            entity.Columnname = "提货单打印状态";
            entity.Columncode = "isBillOfLoadingPrinted";
            // One past the current maximum, so the new column sorts last: a grid whose highest
            // sortIndex is 8 gets the new column at 9.
            entity.Sortindex = maxIndex + 1;
            entity.Modifytime = DateTime.Now;
            // Removing any earlier 提货单打印状态 entry of the DFH grid before Insert keeps the method
            // repeatable. These two entity calls run outside the try below, so their exceptions
            // reach the caller instead of the log.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'", null);
            Session.Insert(entity);
            string sql1 = "delete from bill_column where columnName = '提货单打印状态'";
            // DateTime.Now.ToString() uses the current culture's default format, unlike the fixed
            // pattern in updateBaseDate10020. Width is stored as 100.
            string sql2 = @"insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString() + "',100)";
            try
            {
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception e) {
                // Only the bill_column pair is covered by this handler; its failure is logged and
                // swallowed.
                Log.WriteLog("数据库修改失败", e);
            }
        }

        /// <summary>
        /// 更新Bill_exportField，新增付款时间
        /// </summary>
        public void updateBaseDate10032() {
            // Maximum sortIndex over the whole bill_exportField table, with no grouping; the new
            // 付款时间 field gets one more, for example 31 when the highest is 30.
            int maxIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField entity = new Bill_exportField();
            entity.Fieldname = "付款时间";
            entity.Fieldcode = "payTime";
            entity.Canexport = true;
            entity.Sortindex = maxIndex + 1;
            entity.Modifytime = DateTime.Now;
            // Deletes by both name and code before inserting, so a repeated call leaves one 付款时间
            // row. Neither call is wrapped in try, so exceptions reach the caller.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'", null);
            Session.Insert(entity);
        }

        /// <summary>
        /// 插入订单商品表商品价格
        /// </summary>
        public void InsertBaseData()
        {
            // Each delete removes rows by name only, so the matching insert below replaces any
            // earlier entry whatever its code or sort position was.
            string sql = "delete from bill_exportField where fieldName ='商品价格'";
            // Unlike the methods that read max(sortIndex), this export field uses the fixed
            // sortIndex 32; updateBaseDate10033 continues with 33 to 35.
            string sql3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString() + "')";
            string sql2 = "delete from bill_column where columnName='ppcod码'";
            // getdate() stamps the row with the database server's clock rather than the client's,
            // and width is stored as 0 for the ppcod码 column.
            string sql4 = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            try
            {
                // Each delete runs before its insert. The first statement that throws ends the
                // sequence, so the remaining statements are not applied, and the exception is
                // logged.
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql4);
            }
            catch (Exception e)
            {
                Log.WriteLog("插入商品信息失败", e);
            }
        }

        /// <summary>
        /// Replaces three export fields, 发货时间, 店铺名称 and 付款方式, with the fixed sortIndex values 33,
        /// 34 and 35. Each is handled by deleting rows of that name and inserting a fresh row.
        /// </summary>
        public void updateBaseDate10033()
        {           
                string sql = "delete from bill_exportField where fieldName ='发货时间'";
                string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString() + "')";
                string sql3 = "delete from bill_exportField where fieldName ='店铺名称'";
                string sql4 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString() + "')";
                string sql5 = "delete from bill_exportField where fieldName ='付款方式'";
                string sql6 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString() + "')";
            // The statements run as three delete-then-insert pairs. An exception in any of the six
            // ends the sequence, so later pairs are not applied, and the exception is written to
            // the log.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
                Session.ExecuteNonQuery(sql5);
                Session.ExecuteNonQuery(sql6);
            }
            catch (Exception e)
            {
                Log.WriteLog("插入商品信息失败", e);
            }
        }


        #endregion

        #region 应用基础数据更新
        /// <summary>
        /// Inserts the entity, or updates the row with the same key, through
        /// Session.InsertOrUpdateByKey. A null entity is ignored without touching the database.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity)
          where T : BaseEntity
        {
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }
        #endregion
        /// <summary>
        /// 删除已经删除的数据
        /// </summary>
        /// <param name="delFieldName">删除字段,存在这个标志的数据将被删除</param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // A null or empty column name returns at once, before any where clause is built.
            if (String.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Builds a where clause such as del=1 from the column name, so only rows whose flag
            // equals 1 are removed from T's table.
            string sql = delFieldName + "=1";
            // Unlike the overload that takes a table name, this call is not wrapped in try, so
            // database errors reach the caller.
            Session.DeleteByWhere<T>(sql, null);
        }
        /// <summary>
        /// 删除已经删除的数据
        /// </summary>
        /// <param name="tableName">表明</param>
        /// <param name="delFieldName">要删除的列名</param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required; if either is null or empty, the method returns without
            // running anything.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // Example: tableName bill_order and delFieldName del give delete from bill_order
                // where del=1.
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // The failure is logged with the table name and the exception and then swallowed,
                // so the caller cannot tell whether any rows were removed.
                Renrafen.CommonUtil.Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 获取最后更新时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Delegates to BaseData and adds no caching or checks of its own.
            return BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新最后更新时间
        /// </summary>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Passes both values unchanged to BaseData.UpdateLastUpdateTime, the counterpart of
            // GetLastUpdateTime above.
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        /// <summary>
        /// Per-instance cache for the login domain read from configuration; an empty string means
        /// it has not been loaded yet.
        /// </summary>
        private string _loginDomainName = String.Empty;
        /// <summary>
        /// 获取当前动态域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // The configuration is read only while the cache is empty, so later calls return the
            // stored value. If the configured value is itself empty, every call reads the
            // configuration again.
            if (String.IsNullOrEmpty(_loginDomainName))
            {
                //从配置读取当前连接动态域名
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }
        /// <summary>
        /// 更新模板名称为物流公司名称
        /// </summary>
        public void UpdateShipTemplateName()
        {
          try{
              // Copies the company name into templates whose name is null; rows that already have
              // a name are untouched, so running the update again changes nothing more.
              string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
              Session.ExecuteNonQuery(sql);
          }catch(Exception e){
              // The failure is logged with the exception and swallowed.
              Log.WriteLog("更新快递单模版名称失败",e);
          }  
        }

        /// <summary>
        /// 获取10.20版本更新所要执行的sql脚本
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            // Stores the current maximum ids in the static fields before building the statements.
            // Every label row below refers to templateMaxId + 1, the id that the sys_shipTemplate
            // insert in sql40 uses.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            // Read with ExecuteScalarToInt, while the template id above is cast directly from the
            // result of ExecuteScalar.
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Each label statement gives a value for each column of sys_shipTemplateLable by
            // position, with its own id templateLableMaxId + n first and the new template's id
            // second. With templateLableMaxId 300 and templateMaxId 12, this first row gets id 301
            // and template id 13, and sql38 gets id 338.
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
            string sql27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string sql33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35).ToString() + "','" + (templateMaxId + 1).ToString() + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string sql36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string sql38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";

            // Adds an invoice template record. Its values contain no computed id, so this
            // statement does not depend on the two maxima read above.
            string sql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";


            // Relative path of the template image, stored unchanged in the new sys_shipTemplate
            // row by sql40.
            string reocrdImgUrl = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // Creates the template row with id templateMaxId + 1, the id the 38 label rows already
            // refer to; in the script it comes after them. With templateMaxId 12 the row gets id
            // 13.
            string sql40 = "insert into sys_shipTemplate values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + reocrdImgUrl + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            //脚本组装
            string sqlScript = @"<version value=""1.00.20""><sql allowFail=""true"">"+sql1+@"</sql><sql allowFail=""true"">"+sql2+@"</sql><sql allowFail=""true"">"+sql3+@"</sql><sql allowFail=""true"">"+sql4+@"</sql><sql allowFail=""true"">" + sql5 + @"</sql><sql allowFail=""true"">" + sql6 + @"</sql><sql allowFail=""true"">" +sql7 + @"</sql><sql allowFail=""true"">" + sql8 + @"</sql><sql allowFail=""true"">" + sql9 + @"</sql><sql allowFail=""true"">" + sql10 + @"</sql><sql allowFail=""true"">" + sql11 + @"</sql><sql allowFail=""true"">" + sql12 + @"</sql><sql allowFail=""true"">" + sql13 + @"</sql><sql allowFail=""true"">" + sql14 + @"</sql><sql allowFail=""true"">" + sql15 + @"</sql><sql allowFail=""true"">" + sql16 + @"</sql><sql allowFail=""true"">" + sql17 + @"</sql><sql allowFail=""true"">" + sql18 + @"</sql><sql allowFail=""true"">" + sql19 + @"</sql><sql allowFail=""true"">" + sql20 + @"</sql><sql allowFail=""true"">" +sql21+ @"</sql><sql allowFail=""true"">" + sql22+ @"</sql><sql allowFail=""true"">" + sql23 + @"</sql><sql allowFail=""true"">" +sql24+ @"</sql><sql allowFail=""true"">" + sql25 + @"</sql><sql allowFail=""true"">" + sql26 + @"</sql><sql allowFail=""true"">" + sql27 + @"</sql><sql allowFail=""true"">" + sql28 + @"</sql><sql allowFail=""true"">" +sql29 + @"</sql><sql allowFail=""true"">" + sql30 + @"</sql><sql allowFail=""true"">"+sql31+@"</sql><sql allowFail=""true"">" + sql32 + @"</sql><sql allowFail=""true"">" + sql33 + @"</sql><sql allowFail=""true"">" + sql34 + @"</sql><sql allowFail=""true"">" +sql35 + @"</sql><sql allowFail=""true"">" + sql36 + @"</sql><sql allowFail=""true"">" + sql37 + @"</sql><sql allowFail=""true"">" +sql38+ @"</sql><sql allowFail=""true"">" + sql39 + @"</sql><sql allowFail=""true"">" + sql40 + @"</sql></version>";
           
            // The script puts the 40 statements in order (labels, then the invoice template, then
            // the ship template), each in a sql element marked allowFail=true inside one version
            // element with value 1.00.20. Nothing runs here; the statements are only returned as
            // text.
            return sqlScript;
        }



        /// <summary>
        /// Produces a complete XML document: an XML declaration, and a root element around the
        /// version block from GetUpdateSqlOf10020.
        /// </summary>
        public string GetUpdateSql()
        {
            //脚本组装
            string sqlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            // Calling this also refreshes templateMaxId and templateLableMaxId, because
            // GetUpdateSqlOf10020 queries the database before building its text.
            string body = GetUpdateSqlOf10020();
            string sqlFooter = "</root>";

            // The body sits between the header and footer unchanged, so the result holds one
            // version element inside root.
            return sqlHeader + body + sqlFooter;
        }

        #region 增加物流编码校验数据库支持

        /// <summary>
        /// Creates bill_LogisticsNoCount only when INFORMATION_SCHEMA lists no table of that name,
        /// so once it exists repeated calls do nothing.
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            string existSql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            // The existence query runs outside the try below, so its errors reach the caller.
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                try
                {
                    // id is an identity primary key that starts at 1 and grows by 1; shopId is the
                    // only column declared not null.
                    string sql = @"create table bill_LogisticsNoCount 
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
                    // The exception object is discarded and only a fixed message is logged.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds the 打印时间 export field once, after all existing fields.
        /// </summary>
        public void insertPrintTime()
        {
            string existSql = "select count(*) from bill_exportField where fieldName='打印时间'";
            // Read before the try, whether or not the row already exists. A maximum of 35, for
            // example, gives the new field sortIndex 36.
            int maxIndex = Session.ExecuteScalarToInt("select max(sortindex) from bill_exportField");
            string exportSql = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('打印时间','printtime',1," + (maxIndex + 1).ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            try
            {
                // Inserts only when no row of that name exists, so, unlike the delete-and-insert
                // methods, an existing entry keeps its sort position.
                if (Session.ExecuteScalarToInt(existSql) <= 0)
                {
                    Session.ExecuteNonQuery(exportSql);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("插入商品信息失败", e);
            }
        }

        #region 1.10.31版本更新
        /// <summary>
        /// 执行非查询语句
        /// </summary>
        /// <param name="sql"></param>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // A null or empty statement is skipped, so callers need no check of their own.
            if (String.IsNullOrEmpty(sql))
            {
                return;
            }
            Session session = this.Session;

            try
            {
                // Runs the statement on the inherited session; every table alteration in this
                // class goes through this helper.
                session.ExecuteNonQuery(sql);
                //如果需要重新加载表结构
                if (needReloadSchema)
                {
                    // The schema is reloaded only after the statement succeeded. Every caller in
                    // this class passes true.
                    session.ReloadDbSchema();
                }
            }
            catch (Exception e)
            {
                // The error is logged together with the failing SQL text and then swallowed, so
                // callers go on with their next check.
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", e);
            }
        }
        #endregion

        /// <summary>
        /// 更新bill_Order新增打印次数字段
        /// </summary>
        public void InsertColumnPrintCount()
        {
            // A count of zero from INFORMATION_SCHEMA means the column is absent and has to be
            // added.
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                // Runs through the private ExecuteNonQuery with a schema reload, so a failure is
                // logged rather than thrown.
                string sql = @"alter table bill_order add column printCount int";
                this.ExecuteNonQuery(sql, true);
            }
        }

        //更新bill_column表插入打印次数
        public void InsertPrintCount()
        {
            // Checks by column code, so an existing printCount row blocks the insert whatever its
            // column name is.
            string existSql = "select count(*) from bill_column where columncode='printCount'";
            string insertSql = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                // The check and the insert share one try, so a failure of either is logged and
                // swallowed.
                if (Session.ExecuteScalarToInt(existSql) <= 0)
                { 
                    Session.ExecuteNonQuery(insertSql);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("数据库修改失败", e);
            }
        }

        #region 1.10.32版本增加
        /// <summary>
        /// Creates bill_fieldUpOn only if INFORMATION_SCHEMA shows it is missing.
        /// InsertDefalutDataToFieldUpOn and InsertThirdPartyInfoToFieldUpOn query and fill this
        /// table, so it has to be created before they run.
        /// </summary>
        public void CreateTableFieldUpOn()
        {
            // The existence query runs outside the try, so its errors reach the caller.
            string existsql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_fieldUpOn'";
            if (Session.ExecuteScalarToInt(existsql) <= 0)
            {
                try
                {
                    // isvField holds a standard field name and cusField a comma-separated list of
                    // names, as the seed inserts show; field1 to field3 are not filled anywhere in
                    // this class.
                    string Sql = @"create table bill_fieldUpOn
                                (
	                                id int identity (1,1) primary key,
	                                isvField nvarchar(500),
	                                cusField nvarchar(1000),
	                                field1 nvarchar(500),
	                                field2 nvarchar(500),
	                                field3 nvarchar(500)
                                )";
                    Session.ExecuteNonQuery(Sql);
                }
                catch (Exception)
                {
                    // The exception is discarded and only a fixed message is logged.
                    Log.WriteLog("添加表bill_fieldUpOn出错");
                }
            }
        }

        /// <summary>
        /// 插入默认自定义字段
        /// </summary>
        public void InsertDefalutDataToFieldUpOn()
        {
            // Seeds 30 default rows, one per isvfield value. Each is guarded by its own count
            // query, so a row that already exists, even one edited since, is left unchanged.
            // Everything runs in one try: the first failing query or insert stops the rest.
            try
            { 
                string sql1 = "select count(*) from bill_fieldUpOn where isvfield='订单编号'";
                if (Session.ExecuteScalarToInt(sql1) <= 0)
                {
                    // cusfield lists alternative names separated by commas, in most rows including
                    // the isvfield value itself.
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('订单编号','订单编号,订单号,订单编码,订单编号(文本格式),订单编号(可不填),用户订单号')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql2 = "select count(*) from bill_fieldUpOn where isvfield='运费'";
                if (Session.ExecuteScalarToInt(sql2) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('运费','运费,邮费,快递费')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql3 = "select count(*) from bill_fieldUpOn where isvfield='运单号'";
                if (Session.ExecuteScalarToInt(sql3) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('运单号','运单号,运单编号,快递号,快递单号,运单号(文本格式)')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql4 = "select count(*) from bill_fieldUpOn where isvfield='交易号'";
                if (Session.ExecuteScalarToInt(sql4) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('交易号','交易号')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql5 = "select count(*) from bill_fieldUpOn where isvfield='卖家备注'";
                if (Session.ExecuteScalarToInt(sql5) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('卖家备注','卖家发货留言,卖家留言,卖家备注')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql6 = "select count(*) from bill_fieldUpOn where isvfield='收件人'";
                if (Session.ExecuteScalarToInt(sql6) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人','收货人姓名,收件人姓名,买家姓名,收件人,收货人,收货人名称,收件人名称,买家名称,联系人,姓名')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql7 = "select count(*) from bill_fieldUpOn where isvfield='发票备注'";
                if (Session.ExecuteScalarToInt(sql7) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('发票备注','发票要求,发票备注')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql8 = "select count(*) from bill_fieldUpOn where isvfield='买家昵称'";
                if (Session.ExecuteScalarToInt(sql8) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('买家昵称','买家昵称,买家网名,旺旺昵称,购买人昵称')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql9 = "select count(*) from bill_fieldUpOn where isvfield='收件人详细地址'";
                if (Session.ExecuteScalarToInt(sql9) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人详细地址','收货人详细地址,收件人详细地址,邮寄地址,地址,收货地址,街道')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql10 = "select count(*) from bill_fieldUpOn where isvfield='收件人邮编'";
                if (Session.ExecuteScalarToInt(sql10) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人邮编','收货人邮政编码,收货人邮编,收件人邮政编码,收件人邮编')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql11 = "select count(*) from bill_fieldUpOn where isvfield='发票抬头'";
                if (Session.ExecuteScalarToInt(sql11) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('发票抬头','发票抬头')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql12 = "select count(*) from bill_fieldUpOn where isvfield='收件人电话'";
                if (Session.ExecuteScalarToInt(sql12) <= 0)
                {
                    // Both phone rows, this one and 收件人手机, list 联系方式, so that name appears in two
                    // cusfield lists.
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人电话','收件人电话,买家电话,收货人电话,联系电话,电话,联系方式')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql13 = "select count(*) from bill_fieldUpOn where isvfield='收件人手机'";
                if (Session.ExecuteScalarToInt(sql13) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收件人手机','收件人手机,买家手机,收货人手机,联系手机,手机,联系方式')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql14 = "select count(*) from bill_fieldUpOn where isvfield='实收金额'";
                if (Session.ExecuteScalarToInt(sql14) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('实收金额','实收款,实收金额,支付金额,订单实收金额')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql15 = "select count(*) from bill_fieldUpOn where isvfield='买家留言'";
                if (Session.ExecuteScalarToInt(sql15) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('买家留言','买家备注,买家留言')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql16 = "select count(*) from bill_fieldUpOn where isvfield='商家编码'";
                if (Session.ExecuteScalarToInt(sql16) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商家编码','商家编码,编号,货号,商品编号')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql17 = "select count(*) from bill_fieldUpOn where isvfield='商品名称'";
                if (Session.ExecuteScalarToInt(sql17) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品名称','商品名称,货品名称,品名,产品名,物品名称,宝贝名称,宝贝标题,名称')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql18 = "select count(*) from bill_fieldUpOn where isvfield='商品简称'";
                if (Session.ExecuteScalarToInt(sql18) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品简称','商品简称,商品短名称')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql19 = "select count(*) from bill_fieldUpOn where isvfield='商品数量'";
                if (Session.ExecuteScalarToInt(sql19) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品数量','商品数量,数量')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql20 = "select count(*) from bill_fieldUpOn where isvfield='商品价格'";
                if (Session.ExecuteScalarToInt(sql20) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('商品价格','单价,单品价格,商品价格,商品原价')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql21 = "select count(*) from bill_fieldUpOn where isvfield='优惠'";
                if (Session.ExecuteScalarToInt(sql21) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('优惠','调价,优惠')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql22 = "select count(*) from bill_fieldUpOn where isvfield='下单时间'";
                if (Session.ExecuteScalarToInt(sql22) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('下单时间','下单时间')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql23 = "select count(*) from bill_fieldUpOn where isvfield='付款时间'";
                if (Session.ExecuteScalarToInt(sql23) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('付款时间','付款时间')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql24 = "select count(*) from bill_fieldUpOn where isvfield='发货时间'";
                if (Session.ExecuteScalarToInt(sql24) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('发货时间','发货时间')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql25 = "select count(*) from bill_fieldUpOn where isvfield='省'";
                if (Session.ExecuteScalarToInt(sql25) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('省','省')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql26 = "select count(*) from bill_fieldUpOn where isvfield='市'";
                if (Session.ExecuteScalarToInt(sql26) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('市','市')";
                    Session.ExecuteNonQuery(insertSql);
                }

                string sql27 = "select count(*) from bill_fieldUpOn where isvfield='区'";
                if (Session.ExecuteScalarToInt(sql27) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('区','区')";
                    Session.ExecuteNonQuery(insertSql);
                }


                string sql28 = "select count(*) from bill_fieldUpOn where isvfield='收货人所在地区'";
                if (Session.ExecuteScalarToInt(sql28) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('收货人所在地区','收货人所在地区,收货人所在地,收货人所在城市,省区')";
                    Session.ExecuteNonQuery(insertSql);
                }


                string sql29 = "select count(*) from bill_fieldUpOn where isvfield='销售属性'";
                if (Session.ExecuteScalarToInt(sql29) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('销售属性','商品属性,销售属性,商品sku信息,商品规格,规格属性,规格')";
                    Session.ExecuteNonQuery(insertSql);
                }
                
                string sql30 = "select count(*) from bill_fieldUpOn where isvfield='物流公司'";
                if (Session.ExecuteScalarToInt(sql30) <= 0)
                {
                    string insertSql = "insert into bill_fieldUpOn(isvfield,cusfield)values('物流公司','物流公司,快递公司,物流公司名称')";
                    Session.ExecuteNonQuery(insertSql);
                }

            }
            catch (Exception)
            {
                // Only a fixed message is logged, without the exception, and rows seeded before
                // the failure stay in place.
                Log.WriteLog("添加表bill_fieldUpOn出错");
            }
        }
        #endregion

        #region 1.12.12版本增加
        /// <summary>
        /// Adds bill_order.pddReceiverDistrictId as int when absent; the schema is reloaded
        /// afterwards.
        /// </summary>
        public void InsertColumnPddDistrictId()
        {
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverDistrictId'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql = @"alter table bill_order add column pddReceiverDistrictId int";
                this.ExecuteNonQuery(sql, true);
            }
        }

        /// <summary>
        /// Adds a 收件人 column with code receiverName to three grids, SY, YDY(KDD) and DDY(KDD), each
        /// only if that grid does not already have one. There is no try here, so failures reach the
        /// caller and stop the later grids.
        /// </summary>
        public void InsertGridColumn()
        {
            // Maximum sortindex of the SY grid, read even when the row exists already. The insert
            // uses this value itself as the new sortindex, for example 20 when the highest is 20.
            int maxIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='SY'");
            string existSql = "select count(*) from bill_gridColumn where columnname='收件人' and gridcode='SY'";
            //各种页面显示。
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql1 = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('所有订单列表','SY','收件人','receiverName'," + maxIndex.ToString() + ",getdate())"; 

                Session.ExecuteNonQuery(sql1);
            }

            // Same steps for the YDY(KDD) grid, with its own maximum and existence check.
            int maxIndex1 = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='YDY(KDD)'");
            string existSql1 = "select count(*) from bill_gridColumn where columnname='收件人' and gridcode='YDY(KDD)'";
            //各种页面显示。
            if (Session.ExecuteScalarToInt(existSql1) <= 0)
            {
                string sql2 = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('已打印(快递单)','YDY(KDD)','收件人','receiverName'," + maxIndex1.ToString() + ",getdate())"; 

                Session.ExecuteNonQuery(sql2);
            }

            // Same steps again for the DDY(KDD) grid.
            int maxIndex2 = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DDY(KDD)'");
            string existSql2 = "select count(*) from bill_gridColumn where columnname='收件人' and gridcode='DDY(KDD)'";
            //各种页面显示。
            if (Session.ExecuteScalarToInt(existSql2) <= 0)
            {
                string sql3 = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)values('待打印(快递单)','DDY(KDD)','收件人','receiverName'," + maxIndex2.ToString() + ",getdate())";

                Session.ExecuteNonQuery(sql3);
            }
        }
        /// <summary>
        /// 更新bill_Order新增加密数据，签名，版本字段
        /// </summary>
        public void InsertOrderFiled()
        {
            // Adds encryptedData, signature and ver to bill_order one at a time, each with its own
            // existence check, so a partly upgraded table gets only the columns it lacks.
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql = @"alter table bill_order add column encryptedData nvarchar(4000)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            if (Session.ExecuteScalarToInt(existSql1) <= 0)
            {
                string sql = @"alter table bill_order add column signature nvarchar(255)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            if (Session.ExecuteScalarToInt(existSql2) <= 0)
            {
                string sql = @"alter table bill_order add column ver nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }
        }

        /// <summary>
        /// 更新bill_Order新增收货区县字段
        /// </summary>
        public void InsertPddReceiverdistrictFiled()
        {
            // Adds bill_order.pddReceiverDistrict as nvarchar(100) when missing.
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverDistrict'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql = @"alter table bill_order add column pddReceiverDistrict nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }
        }

        /// <summary>
        /// 更新bill_orderProduct新增第三方平台字段
        /// </summary>
        public void InsertThirdPartyInfo()
        {
            // Adds three third-party columns to bill_orderproduct, each only if it is absent;
            // InsertThirdPartyInfo2 adds the same three to bill_product.
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='thirdPartySysCode'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql = @"alter table bill_orderproduct add column thirdPartySysCode nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='thirdPartyShopID'";
            if (Session.ExecuteScalarToInt(existSql1) <= 0)
            {
                string sql = @"alter table bill_orderproduct add column thirdPartyShopID nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='thirdPartyOuterCodeOrUrl'";
            if (Session.ExecuteScalarToInt(existSql2) <= 0)
            {
                string sql = @"alter table bill_orderproduct add column thirdPartyOuterCodeOrUrl nvarchar(1000)";
                this.ExecuteNonQuery(sql, true);
            }
        }

        public void InsertThirdPartyInfo2()
        {
            // Mirrors InsertThirdPartyInfo for bill_product, with the same names and sizes.
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_product' and column_name='thirdPartySysCode'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql = @"alter table bill_product add column thirdPartySysCode nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_product' and column_name='thirdPartyShopID'";
            if (Session.ExecuteScalarToInt(existSql1) <= 0)
            {
                string sql = @"alter table bill_product add column thirdPartyShopID nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_product' and column_name='thirdPartyOuterCodeOrUrl'";
            if (Session.ExecuteScalarToInt(existSql2) <= 0)
            {
                string sql = @"alter table bill_product add column thirdPartyOuterCodeOrUrl nvarchar(1000)";
                this.ExecuteNonQuery(sql, true);
            }
        }


        /// <summary>
        /// 插入默认自定义字段
        /// </summary>
        public void InsertThirdPartyInfoToFieldUpOn()
        {
            // Seeds three third-party entries in Bill_fieldUpOn in the same way as
            // InsertDefalutDataToFieldUpOn, but with no try block, so an error reaches the caller
            // and leaves the later rows unseeded.
            string sql6 = "select count(*) from Bill_fieldUpOn where isvField='第三方平台编码'";

            if (Session.ExecuteScalarToInt(sql6) <= 0)
            {
                // The second name is the first one followed by the suffix 必填 in full-width
                // parentheses.
                string insertSql = "insert into Bill_fieldUpOn(isvField,cusField)values('第三方平台编码','第三方平台编码,第三方平台编码（必填）')";
                Session.ExecuteNonQuery(insertSql);
            }

            string sql7 = "select count(*) from Bill_fieldUpOn where isvField='第三方平台店铺ID'";
            if (Session.ExecuteScalarToInt(sql7) <= 0)
            {
                string insertSql = "insert into Bill_fieldUpOn(isvField,cusField)values('第三方平台店铺ID','第三方平台店铺ID,第三方平台店铺ID（必填）')";
                Session.ExecuteNonQuery(insertSql);
            }

            string sql8 = "select count(*) from Bill_fieldUpOn where isvField='第三方平台商品编码/包含商品编码的商品链接'";
            if (Session.ExecuteScalarToInt(sql8) <= 0)
            {
                string insertSql = "insert into Bill_fieldUpOn(isvField,cusField)values('第三方平台商品编码/包含商品编码的商品链接','第三方平台商品编码/包含商品编码的商品链接,第三方平台商品编码/包含商品编码的商品链接（必填）')";
                Session.ExecuteNonQuery(insertSql);
            }
        }
        #endregion

        #region 1.14.15版本增加
        /// <summary>
        /// Adds five bill_order columns when missing and widens buyeraddress, each step with its
        /// own existence check.
        /// </summary>
        public void InsertPddEncryptFiled()
        {


            // The three encrypt columns are all nvarchar(4000).
            string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptReceiverName'";
            if (Session.ExecuteScalarToInt(existSql) <= 0)
            {
                string sql = @"alter table bill_order add column encryptReceiverName nvarchar(4000)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptReceiverPhone'";
            if (Session.ExecuteScalarToInt(existSql1) <= 0)
            {
                string sql = @"alter table bill_order add column encryptReceiverPhone  nvarchar(4000)";
                this.ExecuteNonQuery(sql, true);
            }
            string existSql2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptReceiverAddress'";
            if (Session.ExecuteScalarToInt(existSql2) <= 0)
            {
                string sql = @"alter table bill_order add column encryptReceiverAddress nvarchar(4000)";
                this.ExecuteNonQuery(sql, true);
            }

            // PddMill_Id is text, while PddShop_Id below is int.
            string existSql3 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='PddMill_Id'";
            if (Session.ExecuteScalarToInt(existSql3) <= 0)
            {
                string sql = @"alter table bill_order add column PddMill_Id nvarchar(100)";
                this.ExecuteNonQuery(sql, true);
            }

            string existSql4 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='buyeraddress'";
            // The test is the other way round here: buyeraddress is altered only when it already
            // exists, changing its type to nvarchar(1000).
            if (Session.ExecuteScalarToInt(existSql4) > 0)
            {
                string sql = @"alter table bill_order alter column buyeraddress  nvarchar(1000)";
                this.ExecuteNonQuery(sql, true);
            }

            string existSql5 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='PddShop_Id'";
            if (Session.ExecuteScalarToInt(existSql5) <= 0)
            {
                string sql = @"alter table bill_order add column PddShop_Id int";
                this.ExecuteNonQuery(sql, true);
            }
        }
        #endregion

        /// <summary>
        /// Widens two columns when they are present, adds the order indexes, then widens
        /// bill_logisticsnocount.logisticsNo and bill_order.signature through ChangeColunm.
        /// </summary>
        public void UpdateOrderProductColumn()
        {
            // COUNT(0) counts matching rows just as count(*) does.
            string sql = @"SELECT  COUNT(0)
                                FROM    INFORMATION_SCHEMA.columns
                                WHERE   TABLE_NAME = 'bill_orderproduct'
                                        AND COLUMN_NAME = 'shorttitle';";
            // Altered only when the column exists, because ALTER COLUMN needs a column to change.
            if (Session.ExecuteScalarToInt(sql) > 0)
            {
                string sqlChangeColumn = @"ALTER TABLE bill_orderproduct ALTER COLUMN shorttitle NVARCHAR(500)";
                this.ExecuteNonQuery(sqlChangeColumn, true);
            }
            string sqlchecxk = @"SELECT  COUNT(0)
                                FROM    INFORMATION_SCHEMA.columns
                                WHERE   TABLE_NAME = 'bill_order'
                                        AND COLUMN_NAME = 'receiverstreetaddress';";

            if (Session.ExecuteScalarToInt(sqlchecxk) > 0)
            {
                string sqlChangeColumn = @"ALTER TABLE bill_order ALTER COLUMN receiverstreetaddress NVARCHAR(1000)";
                this.ExecuteNonQuery(sqlChangeColumn, true);
            }


            // Index creation runs between the column changes; each index is checked and created on
            // its own.
            InsertIndex();

            // logisticsNo goes to NVARCHAR(4000), up from nvarchar(1000) in
            // UpdateSqlofLogisticsNoCount, and signature goes to NVARCHAR(400), up from the
            // nvarchar(255) that InsertOrderFiled adds.
            ChangeColunm("bill_logisticsnocount", "logisticsNo", "NVARCHAR(4000)");
            ChangeColunm("bill_order", "signature", "NVARCHAR(400)");

        }

        /// <summary>
        /// 更新数据库字段类型
        /// </summary>
        private void ChangeColunm(string TableName, string ColunmName, string ColunmType)
        {
            // Builds the existence query from the two names; with bill_order and signature, it
            // counts that one column.
            string sql = "SELECT  COUNT(0) FROM    INFORMATION_SCHEMA.columns  WHERE   TABLE_NAME = '" + TableName + "' AND COLUMN_NAME = '" + ColunmName + "';";
            if (Session.ExecuteScalarToInt(sql) > 0)
            {
                // For example, this gives ALTER TABLE bill_order ALTER COLUMN signature
                // NVARCHAR(400), with doubled spaces that do not change the statement.
                var sqlChangeColumn = @"ALTER TABLE " + TableName + " ALTER COLUMN  " + ColunmName + "  " + ColunmType;
                this.ExecuteNonQuery(sqlChangeColumn, true);
            }
        }



        /// <summary>
        /// 添加单据索引
        /// </summary>
        private void InsertIndex()
        {
            // Each index name equals its column name. orderCode is used for both bill_order and
            // bill_orderProduct; the existence check filters by table, so each table is checked
            // separately.
            InsertIndex("bill_order", "orderCode", "orderCode");
            InsertIndex("bill_order", "receivername", "receivername");
            InsertIndex("bill_order", "receivermobile", "receivermobile");
            InsertIndex("bill_order", "receiverdistrict", "receiverdistrict");
            InsertIndex("bill_orderProduct", "bill_order_id", "bill_order_id");
            InsertIndex("bill_orderProduct", "orderCode", "orderCode");
        }

        /// <summary>
        /// 为数据库添加索引
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="indexName">索引名</param>
        /// <param name="indexContext">索引内容</param>
        private void InsertIndex(string tableName, string indexName, string indexContext)
        {
            // Looks the index up by table and name in INFORMATION_SCHEMA.INDEXES; a count of zero
            // leads to creation.
            string exitSql = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='" + tableName + "' and index_name='" + indexName + "'";
            if (Session.ExecuteScalarToInt(exitSql) <= 0)
            {
                try
                {
                    // Example: bill_order, orderCode, orderCode give CREATE INDEX orderCode ON
                    // bill_order(orderCode). indexContext goes between the parentheses unchanged,
                    // so it may name several comma-separated columns.
                    string createSql = "CREATE INDEX " + indexName + " ON " + tableName + "(" + indexContext + ")";
                    Session.ExecuteNonQuery(createSql);
                    Log.WriteLog("创建索引成功:" + indexName);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and the error is swallowed so the
                    // remaining indexes are still tried.
                    Log.WriteLog("为" + tableName + "表创建索引" + indexName + "时出错,原因：" + ex.Message);
                }
            }

        }

        #region 增加单据字段1.12.44
        /// <summary>
        /// Adds bill_order.receiverStreeName as NVARCHAR(255) and bill_order.sysId as INT through
        /// the shared helper.
        /// </summary>
        public void InsertBillOrderColumn()
        {
            InsertTableColumnName("bill_order", "receiverStreeName", "NVARCHAR(255)");
            InsertTableColumnName("bill_order", "sysId", "INT");
        }

        /// <summary>
        /// Adds a column when the existence check finds none, picking the check by the configured
        /// database type.
        /// </summary>
        private void InsertTableColumnName(string tablename, string columnname, string datatype)
        {
            try
            {
                string existSql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='" + tablename + "' and column_name='" + columnname + "'";
                // SysHelper.DbType picks the query: SQLite has no INFORMATION_SCHEMA, so that
                // branch searches the table's CREATE text in sqlite_master.
                if (SysHelper.DbType == DbTypeEnum.Sqlite)
                {
                    // The LIKE test looks at the whole CREATE statement, so any place where the
                    // name appears counts as existing, and SQLite's LIKE ignores ASCII case.
                    // Checking sysId, for example, passes if the stored text contains sysid
                    // anywhere.
                    existSql = "select count(0) from sqlite_master where name ='" + tablename + "' and sql like '%" + columnname + "%'";
                }
                if (Session.ExecuteScalarToInt(existSql) <= 0)
                {
                    // Example: bill_order, sysId, INT give ALTER TABLE bill_order ADD column sysId
                    // INT, which runs with a schema reload.
                    string sql = "ALTER TABLE " + tablename + " ADD column " + columnname + " " + datatype;
                    this.ExecuteNonQuery(sql, true);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }
            }
            catch (Exception e)
            {
                // This handler covers the existence query; failures of the ALTER itself are caught
                // and logged inside ExecuteNonQuery.
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + e.Message);
            }
        }
        #endregion
    }
}
