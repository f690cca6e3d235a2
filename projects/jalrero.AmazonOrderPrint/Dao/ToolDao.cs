/*
 * Runs one-off database upgrade steps for the order and print data, plus a few small data helpers,
 * all through the Session inherited from CommonBaseDao. Many steps delete a configuration row by
 * name and then insert it again, so running them twice leaves one copy instead of duplicates.
 * Several steps first read the current maximum sort index so that the new row sorts after the
 * existing ones. Schema changes either check INFORMATION_SCHEMA first or let each statement fail
 * on its own. The 10020 step executes nothing: it builds an XML script of inserts and shares the
 * maximum ids it read through two static fields.
 */
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
namespace jalrero.AmazonOrderPrint.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        /// <summary>
        /// 系统快递单模板的Id 
        /// </summary>
        public static int templateMaxId = 0;
        /// <summary>
        /// 系统快递单模板标签的Id
        /// </summary>
        public static int templateLableMaxId = 0;

        /// <summary>
        /// Caches the login domain for this instance. It stays empty until GetLoginDomainName runs,
        /// and while the configured value is empty, every call reads the configuration again.
        /// </summary>
        private string _loginDomainName = string.Empty;

        /// <summary>
        /// 升级数据库10052
        /// </summary>
        public void updateBaseDate10052()
        {
            // Deleting first means that rerunning this step replaces the productSellPropertys
            // column entry instead of adding a second one.
            string sqlU1 = "delete from bill_column where columnName = '销售属性'";
            // The timestamp is embedded as text in the fixed yyyy-MM-dd HH:mm:ss pattern.
            string sqlU = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            // Reads the highest sortindex of the DFH grid, and the new grid row reuses that same
            // value. This read happens before the try block, so a failure here reaches the caller.
            int sortindex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string sqU = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            string sqlUp = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + sortindex + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The four statements run in order. If one throws, the rest are skipped and the error
            // is only logged, so the caller never sees a failure from this block.
            try
            {
                Session.ExecuteNonQuery(sqlU1);
                Session.ExecuteNonQuery(sqlU);
                Session.ExecuteNonQuery(sqU);
                Session.ExecuteNonQuery(sqlUp);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败", ex);
            }
           
        }

        /// <summary>
        /// Adds the isBillOfLoadingPrinted column to both the DFH grid and the bill_column list.
        /// </summary>
        public void updateBaseDate10008()
        {
            // Takes the highest sort index in the DFH grid, and the new column goes one after it.
            // For example, a maximum of 12 gives the new row 13.
            object index = Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");

            Bill_gridColumn billGridColumn = new Bill_gridColumn();
            billGridColumn.Gridname = "待发货订单列表";
            billGridColumn.Gridcode = "DFH";
            billGridColumn.Columnname = "提货单打印状态";
            billGridColumn.Columncode = "isBillOfLoadingPrinted";
            billGridColumn.Sortindex = (int)(index) + 1;
            billGridColumn.Modifytime = System.DateTime.Now;

            // The delete and insert run through the entity API outside the try block, so their
            // errors propagate. The bill_column statements below are the only ones whose errors
            // are logged.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert<Bill_gridColumn>(billGridColumn);

            string sqlU1 = "delete from bill_column where columnName = '提货单打印状态'";
            // DateTime.Now is joined with its default ToString here. The stored text therefore
            // follows the current culture's format, not the fixed pattern used in
            // updateBaseDate10052.
            string sqlU = @"insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','"+System.DateTime.Now+"',100)";
            
            try
            {
                Session.ExecuteNonQuery(sqlU1);
                Session.ExecuteNonQuery(sqlU);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 升级数据库10009
        /// </summary>
        public void updateBaseDate10009()
        {
            // Takes the maximum over all export fields, not per grid, and payTime is appended
            // after it. For example, a maximum of 31 makes payTime 32.
            object _maxSortIdx = Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField billGridColumn = new Bill_exportField();
            billGridColumn.Fieldname = "付款时间";
            billGridColumn.Fieldcode = "payTime";
            billGridColumn.Canexport = true;
            billGridColumn.Sortindex = (int)(_maxSortIdx) + 1;
            billGridColumn.Modifytime = System.DateTime.Now;

            // Removing any row with the same name and code first keeps the step repeatable. There
            // is no try block, so failures reach the caller.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<Bill_exportField>(billGridColumn); 
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        public void InsertPayacounttype()
        { 
            // Uses the same append-after-maximum rule as updateBaseDate10009. For example, a
            // maximum of 35 gives the Payacounttype field 36.
            object _maxSortIdx = Session.ExecuteScalar("select max(Sortindex) from bill_exportField");
            Bill_exportField billGridColumn = new Bill_exportField();
            billGridColumn.Fieldname = "付款方式";
            billGridColumn.Fieldcode = "Payacounttype";
            billGridColumn.Canexport = true;
            billGridColumn.Sortindex = (int)(_maxSortIdx) + 1;
            billGridColumn.Modifytime = System.DateTime.Now;
            // The delete matches on field name alone, passed as the {0} argument. Any row with
            // this name is replaced, whatever its field code.
            Session.DeleteByWhere<Bill_exportField>("fieldName = {0} ", billGridColumn.Fieldname);
            Session.Insert<Bill_exportField>(billGridColumn);
         
        }

        /// <summary>
        /// 升级数据库
        /// </summary>
        public void updateBaseDate10033()
        {
            // Each delete/insert pair re-creates one export field with a fixed sort index of 33,
            // 34 or 35, instead of the computed maximum used by updateBaseDate10009.
            string sqlD_1 = "delete from bill_exportField where fieldName ='发货时间'";
            string sqlU_1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + System.DateTime.Now.ToString() + "')";
            string sqlD_2 = "delete from bill_exportField where fieldName ='店铺名称'";
            string sqlU_2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + System.DateTime.Now.ToString() + "')";
            string sqlD_3 = "delete from bill_exportField where fieldName ='付款方式'";
            string sqlU_3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + System.DateTime.Now.ToString() + "')";

            try
            {
                // Runs as delete, insert, delete, insert, delete, insert. The first failure stops
                // the remaining statements and is only logged.
                Session.ExecuteNonQuery(sqlD_1);
                Session.ExecuteNonQuery(sqlU_1);
                Session.ExecuteNonQuery(sqlD_2);
                Session.ExecuteNonQuery(sqlU_2);
                Session.ExecuteNonQuery(sqlD_3);
                Session.ExecuteNonQuery(sqlU_3);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("插入商品信息失败", ex);
            }
        }


        /// <summary>
        /// Adds lookup indexes on order and order product columns. Each index gets its own try so
        /// that one failure does not stop the others.
        /// </summary>
        public void UpdateSqlofOrder()
        {
            try
            {
                string sql = string.Empty;
                string sql1 = string.Empty;
                // The empty catch ignores any failure of this statement, for example when a
                // previous run already created the index, and moves on to the next index.
                try
                {
                    // The name orderCode is used on both bill_order and bill_orderproduct. SQL
                    // Server scopes index names to their table, so the two do not clash.
                    sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                    Session.ExecuteNonQuery(sql);
                }
                catch { }

                try
                {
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
                // Only an exception thrown outside the inner try blocks arrives here. It is logged
                // and not rethrown.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            } 
        }


        /// <summary>
        /// Re-creates the price export field at the fixed sort index 32, using the same
        /// delete-then-insert pattern.
        /// </summary>
        public void InsertBaseData()
        {
            string sqlD_1 = "delete from bill_exportField where fieldName ='商品价格'";
            string sqlU_1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + System.DateTime.Now.ToString() + "')";

            try
            {
                // The delete must come before the insert. The reverse order would remove the new
                // row again.
                Session.ExecuteNonQuery(sqlD_1);
                Session.ExecuteNonQuery(sqlU_1);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("插入商品信息失败", ex);
            }
        }
        /// <summary>
        /// A null entity is ignored. Otherwise the session decides by the entity's key whether to
        /// insert or update it.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// 删除主表中的垃圾数据
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName)
            where T : BaseEntity
        {
            // An empty field name makes the method return without deleting anything.
            if (String.IsNullOrEmpty(delFieldName))
            {
                return;
            }

            // Builds the flag condition for the table mapped to T. For example, delFieldName "del"
            // gives del=1, which removes every row flagged 1.
            string where = delFieldName + "=1";
            Session.DeleteByWhere<T>(where);
        }

        /// <summary>
        /// 删除主表中的垃圾数据
        /// </summary>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required, and if either is empty nothing is deleted.
            if (String.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }

            try
            {
                // The table is named directly. For example, ("bill_order", "del") runs delete from
                // bill_order where del=1. Failures are logged rather than thrown.
                string where = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(where);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// Both time methods only delegate to BaseData, keyed by table name.
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return BaseData.GetLastUpdateTime(tableName);
        }

        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 获取登录域名
        /// </summary>
        public string GetLoginDomainName()
        {
            // The configuration is read only while the cached value is empty. After a non-empty
            // result, later calls return the cached string.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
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
                // Only templates with a null name are changed, each taking its shipCompanyName.
                // Templates that already have a name keep it.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }


        /// <summary>
        /// 添加系统快递单模版
        /// </summary>
        public string GetUpdateSqlOf10020()
        {
            // Both maxima are read once and kept in the static fields. The new template takes
            // templateMaxId + 1, and its labels take consecutive ids from templateLableMaxId + 1.
            // For example, maxima of 5 and 40 give template 6 with labels 41 to 78.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Each label row is inserted by position with a value for every column, so the value
            // order must match the sys_shipTemplateLable column order. Only the label id and the
            // template id change from row to row.
            string sql1 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 1) + "','"
                + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";

            string sql2 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 2) + "','"
                + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";

            string sql3 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 3) + "','"
                + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";

            string sql4 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 4) + "','"
                + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";

            string sql5 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 5) + "','"
                + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";

            string sql6 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 6) + "','"
                + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";

            string sql7 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 7) + "','"
                + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql8 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 8) + "','"
                + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";

            string sql9 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 9) + "','"
                + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql10 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 10) + "','"
                + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";

            string sql11 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 11) + "','"
                + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql12 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 12) + "','"
                + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql13 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 13) + "','"
                + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";

            string sql14 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 14) + "','"
                + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";

            string sql15 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 15) + "','"
                + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";

            string sql16 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 16) + "','"
                + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";

            string sql17 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 17) + "','"
                + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";

            string sql18 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 18) + "','"
                + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";

            string sql19 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 19) + "','"
                + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','True','False','2014-7-2 14:33:20','0','')";

            string sql20 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 20) + "','"
                + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql21 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 21) + "','"
                + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql22 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 22) + "','"
                + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql23 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 23) + "','"
                + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";

            string sql24 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 24) + "','"
                + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";

            string sql25 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 25) + "','"
                + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";

            string sql26 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 26) + "','"
                + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";

            string sq27 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 27) + "','"
                + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";

            string sql28 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 28) + "','"
                + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";

            string sql29 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 29) + "','"
                + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";

            string sql30 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 30) + "','"
                + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";

            string sql31 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 31) + "','"
                + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";

            string sql32 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 32) + "','"
                + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";

            string sql33 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 33) + "','"
                + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";

            string sql34 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 34) + "','"
                + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";

            string sql35 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 35) + "','"
                + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";

            string sql36 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 36) + "','"
                + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";

            string sql37 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 37) + "','"
                + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";

            string sql38 = "insert into sys_shipTemplateLable values('"
                + (templateLableMaxId + 38) + "','"
                + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";

            //创建相应的打印模版
            string sqlTemplate = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            // Relative path of the template image, stored in the sys_shipTemplate row built below.
            var link = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // The template row takes id templateMaxId + 1, the same id every label above points
            // to. This keeps the labels linked to their template.
            string sqlPhoto = "insert into sys_shipTemplate values('"
                + (templateMaxId + 1) + "','59','京东快递','"
                +link
                +"','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";

            //升级数据库后，再执行脚本的话，禁止拼当前时间
            string sqlTemplateUpdateDate = "<version value=\"1.00.20\"><sql allowFail=\"true\">"
            + sql1 + "</sql><sql allowFail=\"true\">" + sql2 + "</sql><sql allowFail=\"true\">" + sql3 + "</sql><sql allowFail=\"true\">" + sql4 + "</sql><sql allowFail=\"true\">"
            + sql5 + "</sql><sql allowFail=\"true\">" + sql6 + "</sql><sql allowFail=\"true\">" + sql7 + "</sql><sql allowFail=\"true\">" + sql8 + "</sql><sql allowFail=\"true\">" + sql9 + "</sql><sql allowFail=\"true\">"
            + sql10 + "</sql><sql allowFail=\"true\">" + sql11 + "</sql><sql allowFail=\"true\">" + sql12 + "</sql><sql allowFail=\"true\">" + sql13 + "</sql><sql allowFail=\"true\">" + sql14 + "</sql><sql allowFail=\"true\">"
            + sql15 + "</sql><sql allowFail=\"true\">" + sql16 + "</sql><sql allowFail=\"true\">" + sql17 + "</sql><sql allowFail=\"true\">" + sql18 + "</sql><sql allowFail=\"true\">" + sql19 + "</sql><sql allowFail=\"true\">"
            + sql20 + "</sql><sql allowFail=\"true\">" + sql21 + "</sql><sql allowFail=\"true\">" + sql22 + "</sql><sql allowFail=\"true\">" + sql23 + "</sql><sql allowFail=\"true\">" + sql24 + "</sql><sql allowFail=\"true\">"
            + sql25 + "</sql><sql allowFail=\"true\">" + sql26 + "</sql><sql allowFail=\"true\">" + sq27 + "</sql><sql allowFail=\"true\">" + sql28 + "</sql><sql allowFail=\"true\">" + sql29 + "</sql><sql allowFail=\"true\">"
            + sql30 + "</sql><sql allowFail=\"true\">" + sql31 + "</sql><sql allowFail=\"true\">" + sql32 + "</sql><sql allowFail=\"true\">" + sql33 + "</sql><sql allowFail=\"true\">" + sql34 + "</sql><sql allowFail=\"true\">"
            + sql35 + "</sql><sql allowFail=\"true\">" + sql36 + "</sql><sql allowFail=\"true\">" + sql37 + "</sql><sql allowFail=\"true\">" + sql38 + "</sql>"

            +"<sql allowFail=\"true\">" + sqlTemplate + "</sql><sql allowFail=\"true\">" + sqlPhoto + "</sql></version>";

            // Nothing runs here. Each statement is wrapped in a sql element marked allowFail
            // inside one version element, and the string is returned for GetUpdateSql.
            return sqlTemplateUpdateDate;
        }

        /// <summary>
        /// Builds the complete upgrade script as one XML document, which the caller must execute.
        /// </summary>
        public string GetUpdateSql()
        {
            // Starts the document with an XML declaration and a root element. The version fragment
            // goes inside, and the root is closed afterwards.
            var updateXmlSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            // This call also refreshes the static templateMaxId and templateLableMaxId, because
            // GetUpdateSqlOf10020 reads them from the database.
            updateXmlSql += GetUpdateSqlOf10020();

            updateXmlSql += "</root>";

            return updateXmlSql;
        }


        /// <summary>
        /// Creates the bill_LogisticsNoCount table only when it does not exist yet.
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            // Counting matching rows in INFORMATION_SCHEMA.TABLES shows whether the table exists.
            // A count of 0 leads to creation, so a rerun changes nothing.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            int count = Session.ExecuteScalarToInt(sql); 
            
            if (count < 1)
            {
                try
                {
                    // id is an identity column starting at 1 and stepping by 1. shopId is the only
                    // other column that must be non-null.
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
                    // The exception itself is discarded, and only a fixed message is logged.
                    Renrafen.CommonUtil.Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        /// <summary>
        /// Adds the encryptedData, signature and ver columns to bill_order where they are missing.
        /// </summary>
        public void InsertOrderFiled()
        {
            // Each of the three columns is looked up in INFORMATION_SCHEMA.columns and added only
            // when the count is 0 or less. Reruns therefore skip columns that already exist.
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            int count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                var uploadSql = "alter table bill_order add column encryptedData nvarchar(4000)";
                // Passing true makes the helper reload the session's schema after the column is
                // added, so the session sees the new column.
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

        /// <summary>
        /// 执行非查询SQL
        /// </summary>
        /// <param name="sql">SQL查询语句</param>
        /// <param name="needReloadSchema">执行完后是否需要重新加载DB Schema</param>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // A null or empty statement returns without touching the database.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }

            // The statement and the schema reload both use the inherited Session.
            Renrafen.DataUtil.Session localSession = this.Session;
            try
            {
                localSession.ExecuteNonQuery(sql);

                // The reload runs only after the statement has succeeded. An exception from either
                // step is logged together with the failing SQL and is not rethrown.
                if (needReloadSchema)
                {
                    localSession.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }
    }
}
