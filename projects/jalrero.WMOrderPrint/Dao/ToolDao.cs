/*
 * Applies schema changes and seed data to the program's database through the inherited Session,
 * and builds an XML bundle of versioned insert statements for another component to run. Most seed
 * methods delete any existing row with the same label before inserting it, so running them again
 * leaves one copy rather than duplicates. Index, table and column changes check first, either
 * through user config flags or INFORMATION_SCHEMA counts, so they are attempted once.
 * GetUpdateSqlOf10020 reads the current maximum template ids into two static fields and numbers
 * its rows from them. Many methods catch and log failures instead of rethrowing, so callers
 * usually see no exception.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.WMOrderPrint.Dao
{
    /// <summary>
    /// ToolDao
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        /// <summary>
        /// 添加订单排序表中的待发货列表的提货单打印状态列
        /// </summary>
        public void updateBaseDate10031()
        {
            // The new grid column is placed after the highest existing sortIndex of the DFH grid.
            // The direct cast requires the scalar to come back as a boxed int. This value is read
            // before the delete below. If an earlier copy of this column held the highest index,
            // say 20, the reinserted row gets 21.
            int maxsortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn billAdd = new Bill_gridColumn();
            billAdd.Gridname = "待发货采购单列表";
            billAdd.Gridcode = "DFH";
            billAdd.Columnname = "提货单打印状态";
            billAdd.Columncode = "isBillOfLoadingPrinted";
            billAdd.Sortindex = maxsortIndex + 1;
            billAdd.Modifytime = System.DateTime.Now;
            // The old row with the same grid code and column name is removed before the insert, so
            // repeated calls keep a single row for this column in the DFH grid.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            // This insert and the scalar read above sit outside the try block, so their exceptions
            // reach the caller. A later failure of the raw statements does not undo them here.
            Session.Insert<Bill_gridColumn>(billAdd);
            var deleteStr = "delete from bill_column where columnName = '提货单打印状态'";
            // Adds the matching definition to bill_column with width 100. The timestamp is
            // concatenated as text, so it is formatted with the current culture rather than passed
            // as a parameter.
            var insertStr = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + System.DateTime.Now + "',100)";
            // Only the bill_column statements are guarded. If the delete succeeds and the insert
            // fails, the failure is logged and bill_column is left without this column.
            try
            {
                Session.ExecuteNonQuery(deleteStr);
                Session.ExecuteNonQuery(insertStr);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }
        /// <summary>
        /// 订单导出中添加付款时间column
        /// </summary>
        public void updateBaseDate10032()
        {
            // The export field is appended after the highest sortIndex across the whole
            // bill_exportField table. For example, a current maximum of 31 gives 32. The cast
            // assumes the scalar comes back as a boxed int.
            int maxSortIndex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField entity = new Bill_exportField();
            entity.Fieldname = "付款时间";
            entity.Fieldcode = "payTime";
            entity.Canexport = true;
            entity.Sortindex = maxSortIndex + 1;
            entity.Modifytime = System.DateTime.Now;
            // The match uses both name and code, so only an exact earlier copy of this field is
            // removed before the insert. Nothing here catches errors.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert(entity);
        }

        /// <summary>
        /// 添加商品信息
        /// </summary>
        public void InsertBaseData()
        {
            var deleteExportStr = "delete from bill_exportField where fieldName ='商品价格'";
            // Unlike updateBaseDate10032, the sortIndex here is a fixed 32 and is not computed
            // from the table. The time is client-side text formatted with the current culture.
            var insertExportStr = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + System.DateTime.Now.ToString() + "')";
            var deleteExportColumnStr = "delete from bill_column where columnName='ppcod码'";
            // The ppcod column is stored with width 0, and its time comes from the database
            // server's getdate() rather than from the client clock.
            var insertExportColumnStr = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            // The four statements run in order, and the first one that throws skips the rest. For
            // example, if the price insert fails, the price field stays deleted and both ppcod
            // statements never run; only the log records it.
            try
            {
                Session.ExecuteNonQuery(deleteExportStr);
                Session.ExecuteNonQuery(insertExportStr);
                Session.ExecuteNonQuery(deleteExportColumnStr);
                Session.ExecuteNonQuery(insertExportColumnStr);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// 订单导出中添加发货时间、店铺名字字段
        /// </summary>
        public void updateBaseDate10033()
        {
            // The three export fields take fixed sortIndex values 33, 34 and 35, continuing after
            // the 32 used in InsertBaseData. They are not computed from the current maximum.
            var deleteExportStr1 = "delete from bill_exportField where fieldName ='发货时间'";
            var insertExportStr1 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + System.DateTime.Now.ToString() + "')";
            var deleteExportStr2 = "delete from bill_exportField where fieldName ='店铺名称'";
            var insertExportStr2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + System.DateTime.Now.ToString() + "')";
            var deleteExportStr3 = "delete from bill_exportField where fieldName ='付款方式'";
            var insertExportStr3 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + System.DateTime.Now.ToString() + "')";
            // Each field is handled as a delete followed by its insert, in the order shown. An
            // exception stops every later pair, so fields after the failing one are neither
            // removed nor added.
            try
            {
                Session.ExecuteNonQuery(deleteExportStr1);
                Session.ExecuteNonQuery(insertExportStr1);
                Session.ExecuteNonQuery(deleteExportStr2);
                Session.ExecuteNonQuery(insertExportStr2);
                Session.ExecuteNonQuery(deleteExportStr3);
                Session.ExecuteNonQuery(insertExportStr3);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// 插入或修改实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="entity">实体</param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored without error, so callers can pass optional entities
            // without checking them first.
            if (entity == null)
            {
                return;
            }
            // Whether the row is inserted or updated is left to Session, based on the entity's
            // key.
            Session.InsertOrUpdateByKey(entity);
        }

        /// <summary>
        /// Caches the login domain after the first lookup. An empty string marks it as not yet
        /// loaded.
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 获取登陆域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // If the configured value itself is empty, the cache never fills and every call reads
            // the config again.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        /// <summary>
        /// 删除已不受支持的店铺版本下载的Sql
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="delFieldName">软删除列名</param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // An empty column name returns without deleting anything. This keeps a bare "=1"
            // condition from being built.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Builds a condition that matches rows whose flag column equals 1. For example, "del"
            // becomes "del=1".
            var where = delFieldName + "=1"; 
            // The table comes from the entity type T. Unlike the string overload, this call is not
            // wrapped in a try, so database errors reach the caller.
            Session.DeleteByWhere<T>(where);
        }

        /// <summary>
        /// 删除已不受支持的店铺版本下载的Sql
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="delFieldName">软删除列名</param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Both names are required; if either is empty the method does nothing.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // For example, tableName "bill_order" with delFieldName "del" yields "delete from
                // bill_order where del=1".
                var sql = "delete from " + tableName + " where " + delFieldName + "=1"; ;
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                // The failure is logged with the table name and then swallowed, so the caller
                // cannot tell whether any rows were removed.
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        /// <summary>
        /// 获取上次更新时间
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // The per-table timestamp is kept by ToolServer.BaseData, not by this DAO's Session.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新上次更新时间
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="lastUpdateTime">时间</param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Writes through the same ToolServer.BaseData store that GetLastUpdateTime reads.
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// Sql脚本版本为10.0.1.7修改
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Only templates with a null name receive their company name, so templates that
                // already have a name are left alone and repeat runs change nothing.
                string delOldShipTemplate = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";

                Session.ExecuteNonQuery(delOldShipTemplate);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// Hold the maximum sys_shipTemplate and sys_shipTemplateLable ids read by the last call to
        /// GetUpdateSqlOf10020. As static fields they are shared by every ToolDao instance.
        /// </summary>
        public static int templateMaxId;
        public static int templateLableMaxId;

        /// <summary>
        /// 10.0.2.0sql脚本
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            // Both maximums are read when the SQL is built, not when it runs. The first uses a
            // direct int cast, while the second goes through ExecuteScalarToInt.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");

            // Each label row gets id templateLableMaxId + n, with n from 1 to 38, and belongs to
            // template templateMaxId + 1. For example, maximums of 40 and 500 give labels 501 to
            // 538 on template 41. The inserts have no column list, so the values must follow the
            // table's column order.
            var insertstring_110 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1) + "','" + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_111 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2) + "','" + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_112 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3) + "','" + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_113 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4) + "','" + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_114 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5) + "','" + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_115 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6) + "','" + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_116 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7) + "','" + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_117 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8) + "','" + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_118 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9) + "','" + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_119 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10) + "','" + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_120 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11) + "','" + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_121 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12) + "','" + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_122 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13) + "','" + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_123 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14) + "','" + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_124 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15) + "','" + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_125 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16) + "','" + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_126 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17) + "','" + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_127 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18) + "','" + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_128 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19) + "','" + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_129 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20) + "','" + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_130 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21) + "','" + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_131 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22) + "','" + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_132 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23) + "','" + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_133 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24) + "','" + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_134 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25) + "','" + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_135 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26) + "','" + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_136 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27) + "','" + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_137 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28) + "','" + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_138 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29) + "','" + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_139 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30) + "','" + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_140 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31) + "','" + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_141 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32) + "','" + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_142 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33) + "','" + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_143 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34) + "','" + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_144 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35) + "','" + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_145 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36) + "','" + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            var insertstring_146 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37) + "','" + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            var insertstring_147 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38) + "','" + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";

            // The invoice template insert names its columns, and it does not depend on the maximum
            // ids read above.
            var insertstring_148 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";


            var bgPhotoUrl = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // Creates the template row with id templateMaxId + 1, the same id that all 38 label
            // rows above refer to. Like the label inserts, it gives no column list and depends on
            // the table's column order.
            var insertstring_149 = "insert into sys_shipTemplate values('" + (templateMaxId + 1) + "','59','京东快递','" + bgPhotoUrl + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";

            // Only assembles text and executes nothing. Each statement is wrapped in its own sql
            // element marked allowFail, inside a version element, with the labels listed before
            // the invoice and template rows.
            var sql = @"<version value=""1.00.20"">" +
            @"<sql allowFail=""true"">" + insertstring_110 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_111 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_112 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_113 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_114 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_115 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_116 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_117 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_118 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_119 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_120 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_121 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_122 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_123 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_124 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_125 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_126 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_127 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_128 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_129 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_130 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_131 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_132 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_133 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_134 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_135 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_136 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_137 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_138 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_139 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_140 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_141 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_142 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_143 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_144 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_145 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_146 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_147 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_148 + "</sql>" +
            @"<sql allowFail=""true"">" + insertstring_149 + "</sql>" +

            @"</version>";
            return sql;
        }

        /// <summary>
        /// Wraps the version block in an XML declaration and a root element. Calling it runs
        /// GetUpdateSqlOf10020, which reads the database again and overwrites the two static id
        /// fields.
        /// </summary>
        public string GetUpdateSql()
        {
            var sql = @"<?xml version=""1.0"" encoding=""utf-8""?><root>";
            sql += GetUpdateSqlOf10020();
            sql += @"</root>";
            return sql;
        }
        /// <summary>
        /// 为订单表增加索引
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // Reads the WMSql flag, which defaults to "false". Once the flag is "true", this first
            // group of indexes is never attempted again.
            var hadDone = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "WMSql", "false"));
            string updateSql;
            if(hadDone==false)
            {
                try
                {
                    updateSql = string.Empty;
                    //主订单表增加索引
                    try
                    {
                        // Each CREATE INDEX has its own empty catch. An error on one, for example
                        // because the index already exists, does not stop the others.
                        updateSql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }
                    //子订单表增加索引
                    try
                    {
                        updateSql = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }
                    try
                    {
                        updateSql = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }

                    // The flag is set after all three attempts whether or not any of them
                    // succeeded, so failed indexes are not retried on later runs.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "WMSql", "true");
                }
                catch{}
            }

            // The second group of indexes uses its own WMSql1 flag. It therefore still runs on
            // databases where WMSql is already true.
            var hadDone1 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "WMSql1", "false"));
            if (hadDone1 == false)
            {
                try
                {
                    updateSql = string.Empty;
                    //主订单表增加索引
                    try
                    {
                        // As in the first group, every index statement swallows its own failure,
                        // so an existing index is skipped quietly.
                        updateSql = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }
                    try
                    {
                        updateSql = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }
                    try
                    {
                        updateSql = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }

                    try
                    {
                        updateSql = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }
                    try
                    {
                        updateSql = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                        Session.ExecuteNonQuery(updateSql);
                    }
                    catch { }
                    // Marks the second group done after the five attempts, whatever their outcome.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "WMSql1", "true");
                }
                catch (Exception en)
                {
                    // The inner catches absorb the index errors, so this handler mainly sees a
                    // failure from SetUserConfig. If the message contains the existing-index text,
                    // the flag is written again. The message is logged in every case.
                    if (en.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "WMSql1", "true");
                    }
                    Log.WriteLog(en.Message);
                }
            }
        }

        /// <summary>
        /// 添加bill_LogisticsNoCount表 
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            //检查是否创建bill_LogisticsNoCount表
            var sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            // Looks up the table by name in INFORMATION_SCHEMA. It is created only when the count
            // is zero, so later calls do nothing.
            var count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                //创建bill_LogisticsNoCount表
                try
                {
                    // id is an identity primary key that starts at 1 and steps by 1. shopId is the
                    // only column declared not null.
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
                catch (System.Exception)
                {
                    // Only a fixed text is logged; the caught exception is not passed on, so its
                    // details are lost.
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }

        /// <summary>
        /// 订单表增加多个column
        /// </summary>
        public void InsertOrderFiled()
        {
            // The three columns are checked and added independently, so a database that already
            // has some of them only gains the missing ones.
            var sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            var count = Session.ExecuteScalarToInt(sql);
            string updateSql;
            if (count <= 0)
            {
                updateSql = "alter table bill_order add column encryptedData nvarchar(4000)";
                // Goes through the private helper with needReloadSchema set to true, so Session
                // reloads its schema after the column is added. A failure is logged there, and the
                // next column check still runs.
                this.ExecuteNonQuery(updateSql, true);
            }

            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                updateSql = "alter table bill_order add column signature nvarchar(255)";
                this.ExecuteNonQuery(updateSql, true);
            }

            sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                string sql1 = "alter table bill_order add column ver nvarchar(100)";
                this.ExecuteNonQuery(sql1, true);
            }
        }

        /// <summary>
        /// Runs one statement and, when asked, refreshes Session's schema. An empty statement is
        /// skipped. Errors are logged together with the statement text and are not rethrown.
        /// </summary>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            Session  session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                if (needReloadSchema)
                {
                    // The schema reload happens only after the statement succeeds, because a
                    // throwing ExecuteNonQuery jumps straight to the catch.
                    session.ReloadDbSchema();
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }
    }
}
