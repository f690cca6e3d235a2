/*
 * Applies one-off schema and base-data changes to the local order-printing database, and offers
 * small data helpers over the inherited Session. Most update methods delete a matching row and
 * then insert it, so a repeat run replaces the row instead of duplicating it. Others first check
 * INFORMATION_SCHEMA, bill_column or a user config flag before changing anything. GetUpdateSql
 * changes no data itself: it reads the current maximum template and label ids into the static
 * fields and returns an XML script of inserts built from those ids. Failures are mostly logged and
 * swallowed, so callers usually get no exception when a step does not apply.
 */
using System;

using Pop;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Dao
{
    /// <summary>
    /// Every query here goes through the Session inherited from CommonBaseDao. The two static
    /// fields are shared by all instances, so the latest GetUpdateSqlOf10020 call decides their
    /// values.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {
        /// <summary>
        /// 当前最大模版ID
        /// </summary>
        public static int templateMaxId;
        /// <summary>
        /// 当前最大标签ID
        /// </summary>
        public static int templateLableMaxId;

        /// <summary>
        /// Adds the 销售属性 column (code productSellPropertys) to bill_column and to the DFH grid in
        /// bill_gridColumn. Each insert runs after its matching delete, so a second run still
        /// leaves a single row in each table.
        /// </summary>
        public void updateBaseDate10110()
        {
            // Matches on columnName only, so any bill_column row with that name is removed before
            // the insert, whatever its code.
            string deletebill = "delete from bill_column where columnName = '销售属性'";
            // The timestamp is formatted as yyyy-MM-dd HH:mm:ss text inside the SQL literal, so
            // the machine's culture does not change it.
            string insertbillcolumn = "insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','"
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // This query runs before the try block, so its failure reaches the caller rather than
            // the log. The value read becomes the new grid row's sortindex unchanged: a current
            // maximum of 12 gives the inserted row 12.
            int sortindex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string deleteBillGridColumn = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            string insertBillGridColumn = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + sortindex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // One catch covers all four statements. If one fails, the later ones are skipped and
            // the earlier ones stay applied, because nothing here wraps them in a transaction.
            try
            {
                Session.ExecuteNonQuery(deletebill);
                Session.ExecuteNonQuery(insertbillcolumn);
                Session.ExecuteNonQuery(deleteBillGridColumn);
                Session.ExecuteNonQuery(insertBillGridColumn);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// Registers the 是否开票 (isNeedReceipt) column on the DFH grid and in bill_column. The grid
        /// row goes through the entity API outside the try, so its errors propagate. The
        /// bill_column pair is raw SQL whose errors are only logged.
        /// </summary>
        public void updateBaseDate10000()
        {
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn bill = new Bill_gridColumn();
            bill.Gridname = "是否开票";
            bill.Gridcode = "DFH";
            bill.Columnname = "是否开票";
            bill.Columncode = "isNeedReceipt";
            // Places the new column after every existing DFH column: a current maximum of 12 gives
            // sortIndex 13.
            bill.Sortindex = sortindex + 1;
            bill.Modifytime = DateTime.Now;
            // Removing any earlier row with the same grid code and column name first keeps the
            // method repeatable without duplicates.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '是否开票'");
            Session.Insert<Bill_gridColumn>(bill);

            string deletebill = "delete from bill_column where columnName = '是否开票'";
            // DateTime.Now is concatenated with its default ToString, so the literal follows the
            // current culture's date format rather than a fixed one. The column width is set to
            // 100.
            string updatebill = "insert into bill_column (columnName,columnCode,modifyTime,width)values('是否开票','isNeedReceipt','"
                + DateTime.Now + "',100)";
            try
            {
                Session.ExecuteNonQuery(deletebill);
                Session.ExecuteNonQuery(updatebill);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as updateBaseDate10000 for the 提货单打印状态 (isBillOfLoadingPrinted)
        /// column, with grid name 待发货采购单列表 and the next free DFH sort index.
        /// </summary>
        public void updateBaseDate10031()
        {
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn bill = new Bill_gridColumn();
            bill.Gridname = "待发货采购单列表";
            bill.Gridcode = "DFH";
            bill.Columnname = "提货单打印状态";
            bill.Columncode = "isBillOfLoadingPrinted";
            bill.Sortindex = sortindex + 1;
            bill.Modifytime = DateTime.Now;
            // sortindex was read before this delete. On a rerun where the old row held the
            // maximum, the replacement therefore gets one past it: an old row at 13 comes back at
            // 14.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert<Bill_gridColumn>(bill);

            string deletebill = "delete from bill_column where columnName = '提货单打印状态'";
            string updatebill = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','"
                + DateTime.Now + "',100)";
            try
            {
                Session.ExecuteNonQuery(deletebill);
                Session.ExecuteNonQuery(updatebill);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// Adds the 付款时间 (payTime) export field as exportable, one after the highest sortIndex
        /// across the whole bill_exportField table. There is no try block, so errors from the
        /// query, delete or insert reach the caller.
        /// </summary>
        public void updateBaseDate10032()
        {
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField exportField = new Bill_exportField();
            exportField.Fieldname = "付款时间";
            exportField.Fieldcode = "payTime";
            exportField.Canexport = true;
            exportField.Sortindex = sortindex + 1;
            exportField.Modifytime = DateTime.Now;
            // Matching on both name and code means a row with the same name but a different code
            // stays in place beside the new one.
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert<Bill_exportField>(exportField);
        }

        /// <summary>
        /// Seeds the 商品价格 export field and the ppcod码 bill column, each by delete-then-insert
        /// inside one try. A failure on any statement skips the statements after it.
        /// </summary>
        public void InsertBaseData()
        {
            string deleteSql = "delete from bill_exportField where fieldName ='商品价格'";
            // Uses a fixed sortIndex of 32 instead of reading the maximum, and sets canExport to
            // 1. The time literal is DateTime.Now in the current culture's default format.
            string insertSql = @"insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString() + "')";
            string deleteColumnSql = "delete from bill_column where columnName='ppcod码'";
            // getdate() takes the database server's clock here, unlike the client-side timestamps
            // elsewhere in this class. The width is 0.
            string insertColumnSql = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            try
            {
                Session.ExecuteNonQuery(deleteSql);
                Session.ExecuteNonQuery(insertSql);
                Session.ExecuteNonQuery(deleteColumnSql);
                Session.ExecuteNonQuery(insertColumnSql);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// A null entity is ignored. Otherwise Session.InsertOrUpdateByKey uses the entity's key to
        /// choose between insert and update. Errors are not caught here.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            if (entity == null) { return; }
            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// Deletes every row of T's table where the given flag column equals 1. An empty name
        /// returns without deleting. The name goes into the where text as written, so it has to be
        /// a bare column name.
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName)) { return; }
            string strWhere = delFieldName + "=1";
            // Unlike the string overload below, this has no try block, so errors reach the caller.
            Session.DeleteByWhere<T>(strWhere);
        }

        /// <summary>
        /// Raw-SQL form of the same purge: both names are concatenated into delete from
        /// &lt;table&gt; where &lt;field&gt;=1. For example, ("bill_order", "del") removes
        /// bill_order rows whose del is 1. If either name is empty nothing runs, and failures are
        /// logged together with the table name.
        /// </summary>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName)) { return; }
            try
            {
                string strSql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }

        public DateTime GetLastUpdateTime(string tableName)
        {
            // Both timestamp methods pass straight through to ToolServer.BaseData, keyed by table
            // name. This class keeps no copy of the value.
            return Renrafen.ToolBox.Tool.ToolServer.BaseData.GetLastUpdateTime(tableName);
        }
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            Renrafen.ToolBox.Tool.ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 登录域名
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 登录域名
        /// </summary>
        public string GetLoginDomainName()
        {
            // An empty string doubles as not-loaded, so the value is read through
            // AppConfig.GetConfig on the first call and cached per instance. If the config yields
            // empty, every call reads it again.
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
                // Copies shipCompanyName into shipTemplateName only where the name is null. Named
                // templates keep their names, and a second run changes nothing.
                string strSql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// 获取更新到版本1.00.20执行的语句
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            // Reads the highest template and label ids into the static fields. Every id below is
            // an offset from them, so these queries must run before any string is built. The
            // statements are only returned, not executed, so the ids reflect the tables as of this
            // call.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            // The label maximum goes through ExecuteScalarToInt, while the template maximum above
            // uses a direct int cast of ExecuteScalar.
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            #region 京东模版
            // Each label row takes id templateLableMaxId + n, for n from 1 to 38, and points at
            // template id templateMaxId + 1, the id used by the sys_shipTemplate insert below. For
            // example, maxima of 120 and 7 give label ids 121 to 158, all referencing template 8.
            // These inserts name no columns, so the values must match the table's column count and
            // order.
            string insertLable3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1) + "','" + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string insertLable4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2) + "','" + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string insertLable5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3) + "','" + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string insertLable7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4) + "','" + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5) + "','" + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string insertLable10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6) + "','" + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string insertLable11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7) + "','" + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8) + "','" + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','	26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9) + "','" + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','	32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10) + "','" + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','	28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11) + "','" + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','	25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12) + "','" + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','	25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13) + "','" + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','	58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string insertLable20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14) + "','" + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','	25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15) + "','" + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','	44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16) + "','" + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','	25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string insertLable23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17) + "','" + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','	22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string insertLable24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18) + "','" + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','	26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19) + "','" + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','	39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20) + "','" + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','	25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21) + "','" + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','	26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22) + "','" + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','	26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23) + "','" + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','	26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string insertLable34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24) + "','" + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','	25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string insertLable35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25) + "','" + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','	25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string insertLable36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26) + "','" + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','	25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string insertLable39 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27) + "','" + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string insertLable40 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28) + "','" + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string insertLable41 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29) + "','" + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string insertLable42 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30) + "','" + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string insertLable43 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31) + "','" + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','	114, 27','False','False','2014-7-2 14:33:20','0','')";
            string insertLable51 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32) + "','" + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','	105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string insertLable53 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33) + "','" + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','	51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable54 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34) + "','" + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','	53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string insertLable56 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35) + "','" + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string insertLable57 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36) + "','" + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','	21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string insertLable18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37) + "','" + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','	133,96','	26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string insertLable17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38) + "','" + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','	148,96','	28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // The invoice template insert names its columns and leaves the id to the table, so
            // neither maximum is used for it.
            string insertInvoiceTmp = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            string backImg = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // Creates the template that the 38 labels reference, with id templateMaxId + 1. It is
            // appended last in the script, after its labels.
            string insertShip = "insert into sys_shipTemplate values('" + (templateMaxId + 1) + "','59','京东快递','" + backImg + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            #endregion
            // Wraps the 40 statements in one version element for 1.00.20, each in its own sql
            // element marked allowFail="true". The order of the concatenation is the order the
            // statements appear in the returned text.
            string sql1 = "<version value=\"1.00.20\">"
                          + "<sql allowFail=\"true\">" + insertLable3 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable4 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable5 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable7 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable9 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable10 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable11 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable12 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable13 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable14 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable15 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable16 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable19 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable20 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable21 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable22 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable23 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable24 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable25 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable27 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable30 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable31 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable32 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable34 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable35 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable36 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable39 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable40 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable41 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable42 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable43 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable51 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable53 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable54 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable56 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable57 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable18 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertLable17 + "</sql>"
                          + "<sql allowFail=\"true\">" + insertInvoiceTmp + "</sql>"
                          + "<sql allowFail=\"true\">" + insertShip + "</sql></version>";
            return sql1;
        }

        /// <summary>
        /// 获取升级数据库的语句
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            // Calling this also refreshes the static maxima through GetUpdateSqlOf10020. The
            // result is a complete XML document whose single root holds the version block.
            string sql = @"<?xml version=""1.0"" encoding=""utf-8""?><root>";
            sql += GetUpdateSqlOf10020();
            sql += @"</root>";
            return sql;
        }
        /// <summary>
        /// 更新索引
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // Two one-time batches, each guarded by a user config flag (SnSql, then SnSql1) that
            // defaults to "false". Once a flag is set to "true", later calls skip that batch.
            bool snsql = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "SnSql", "false"));
            if (!snsql)
            {
                try
                {
                    string sql = string.Empty;
                    string sql1 = string.Empty;
                    try
                    {
                        // Each CREATE INDEX has its own empty catch, so an index that already
                        // exists, or any other failure, does not stop the next one.
                        sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch
                    { }
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX orderCode ON bill_orderproduct(orderCode)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX bill_order_id ON bill_orderproduct(bill_order_id)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    // The flag is set after all three attempts whatever their outcome, so a failed
                    // index is not retried on later calls.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "SnSql", "true");
                }
                catch
                { }
            }
            // Checked independently of SnSql, so this batch runs even after the first batch has
            // been marked done.
            bool snsql1 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "SnSql1", "false"));
            if (!snsql1)
            {
                try
                {
                    string sql1 = string.Empty;
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX shopid ON bill_order(shopid)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX receiverName ON bill_order(receiverName)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    try
                    {
                        sql1 = "CREATE NONCLUSTERED INDEX receiverMobile ON bill_order(receiverMobile)";
                        Session.ExecuteNonQuery(sql1);
                    }
                    catch
                    { }
                    // Set once all five attempts have run, as with SnSql above.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "SnSql1", "true");
                }
                catch (Exception ex)
                {
                    // The inner catches swallow index errors, so this catch sees whatever escapes
                    // them, such as a failing config write. It still marks the batch done when the
                    // message says the index already exists, then logs the message.
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "SnSql1", "true");
                    }
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }
            }
        }
        /// <summary>
        /// 不存在表bill_LogisticsNoCount时创建
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            // Creates bill_LogisticsNoCount only when INFORMATION_SCHEMA lists no table of that
            // name, so repeat calls do nothing once it exists.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            int count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                try
                {
                    // id is an identity primary key starting at 1 and stepping by 1. Only shopId
                    // is declared Not Null.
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
                catch(Exception)
                {
                    // The exception is caught but only a fixed message is logged, without the
                    // exception's detail.
                    Renrafen.CommonUtil.Log.WriteLog("添加表bill_LogisticsNoCount出错");  
                }
            }
        }

        /// <summary>
        /// 执行语句
        /// </summary>
        /// <param name="sql">要执行的语句</param>
        /// <param name="needReloadSchema">是否刷新数据库</param>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // Helper for schema changes: a null or empty statement is ignored, and failures are
            // logged with the statement text instead of thrown.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            var session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                // The schema is reloaded only after the statement succeeds, so a new column is
                // picked up by Session.ReloadDbSchema. A failed statement skips the reload.
                if (needReloadSchema)
                {
                    session.ReloadDbSchema();
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }
        /// <summary>
        /// 插入printCount字段到表bill_order
        /// </summary>
        public void InsertColumnPrintCount()
        {
            // Adds printCount to bill_order only when INFORMATION_SCHEMA shows it missing, then
            // reloads the schema through the helper.
            string sql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
            int count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                sql = @"alter table bill_order add column printCount int"; 
                ExecuteNonQuery(sql, true);
            }
        }
        /// <summary>
        /// 添加printCount列
        /// </summary>
        public void InsertPrintCount()
        {
            // Adds the 打印次数 (printCount) grid column with width 0 only when no bill_column row has
            // that code. Unlike the delete-then-insert methods, an existing row is kept as it is.
            string sql = "select count(*) from bill_column where columncode='printCount'";
            string sql1 = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                int i = Session.ExecuteScalarToInt(sql);
                if (i <= 0)
                {
                    Session.ExecuteNonQuery(sql1);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 插入加密字段 encryptedData，signature
        /// </summary>
        public void InsertOrderFiled()
        {
            // Makes three independent checks, for encryptedData, signature and ver on bill_order.
            // Each missing column is added by its own statement with its own schema reload, so one
            // failure is logged and the other checks still run.
            string isExistencryptedData = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
            int encryptedDataCount = Session.ExecuteScalarToInt(isExistencryptedData);
            if (encryptedDataCount <= 0)
            {
                var sql = "alter table bill_order add column encryptedData nvarchar(4000)";
                ExecuteNonQuery(sql, true);
            }
            string isExistsignature = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
            int signatureCount = Session.ExecuteScalarToInt(isExistsignature);
            if (signatureCount <= 0)
            {
                var sql = "alter table bill_order add column signature nvarchar(255)";
                ExecuteNonQuery(sql, true);
            }
            string isExistver = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
            int verCount = Session.ExecuteScalarToInt(isExistver);
            if (verCount <= 0)
            {
                var sql = "alter table bill_order add column ver nvarchar(100)";
                ExecuteNonQuery(sql, true);
            }
        }

        /// <summary>
        /// 插入苏宁商品编码基础打印设置
        /// </summary>
        public void InsertBaseDateForExportField()
        {
            // Follows the same pattern as updateBaseDate10032 for the Skuonlinekey export field:
            // one after the table's highest sortIndex, delete on name and code, then insert, with
            // errors reaching the caller.
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField exportField = new Bill_exportField();
            exportField.Fieldname = "苏宁商品编码";
            exportField.Fieldcode = "Skuonlinekey";
            exportField.Canexport = true;
            exportField.Sortindex = sortindex + 1;
            exportField.Modifytime = DateTime.Now;
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '苏宁商品编码' and Fieldcode = 'Skuonlinekey'");
            Session.Insert<Bill_exportField>(exportField);
        }
    }
}
