/*
 * Maintains base data in the database. Patch routines delete and then re-insert fixed rows in the
 * column, grid column and export field tables, so a rerun leaves one row per name. Other routines
 * add indexes, create a missing table or fill empty ship template names. GetUpdateSqlOf10020 does
 * not run its statements; it returns them as an XML script and records the ids it read in two
 * static fields. Generic helpers insert or update any entity and purge rows whose flag column
 * equals 1. Most routines log database errors instead of throwing, but reads and entity calls
 * placed before a try block can still throw.
 */
namespace jalrero.YHDOrderPrint.Dao
{
    using jalrero.YHDOrderPrint.Common;
    using jalrero.YHDOrderPrint.DbEntity;
    using jalrero.YHDOrderPrint.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Text.RegularExpressions;

    public class ToolDao : CommonBaseDao, IToolDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// Set only by GetUpdateSqlOf10020 from the current maximum ids. Because they are static,
        /// all instances share them, and they keep the values of the latest call until the next
        /// call overwrites them.
        /// </summary>
        public static int templateLableMaxId;
        public static int templateMaxId;

        /// <summary>
        /// Resets one column entry in two tables, each by delete then insert, so the method can be
        /// rerun. The maximum sort index of the DFH grid is read before that grid's row is deleted,
        /// and the new row takes that maximum unchanged. If the deleted row held the maximum, the
        /// re-inserted row gets the same index back.
        /// </summary>
        public void updateBaseDate10012()
        {

            string sql1 = "delete from bill_column where columnName = '销售属性'";
           
            // The timestamp is written as a quoted literal in the fixed yyyy-MM-dd HH:mm:ss form,
            // which does not depend on the machine's culture.
            string sql3 = @"insert into bill_column (columnName,columnCode,modifyTime)values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // This read sits outside the try, so a failure here is thrown to the caller instead of
            // being logged.
            int max = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
            string sql2 = "delete from bill_gridColumn where columnname='销售属性' and gridcode='DFH'";
            string sql4 = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + max + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The statements run in the order: delete column, insert column, delete grid row,
            // insert grid row. An exception stops the sequence and is only logged. For example, a
            // failed column insert leaves that column row deleted and the grid row untouched.
            try
            {
                Session.ExecuteNonQuery(sql1); 
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql4);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        public void updateBaseDate10000()
        {
            // Adds one column to the DFH grid through the entity API, then to the column table
            // with raw SQL. The new grid row goes one past the current maximum. Because the
            // maximum is read before the old row is deleted, each rerun moves the row up: if the
            // existing row holds 13 as the maximum, the rerun reads 13 and inserts at 14.
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn gridEntity = new Bill_gridColumn();
            gridEntity.Gridname = "是否开票";
            gridEntity.Gridcode = "DFH";
            gridEntity.Columnname = "是否开票";
            gridEntity.Columncode = "isNeedReceipt";
            gridEntity.Sortindex = sortindex + 1;
            gridEntity.Modifytime = DateTime.Now;
            // The delete and insert of the grid row are outside the try, so their exceptions reach
            // the caller. Only the two column-table statements below are logged on failure.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '是否开票'", null);
            Session.Insert(gridEntity);

            string sql1 = "delete from bill_column where columnName = '是否开票'";

            // Here DateTime.Now is concatenated with its default ToString, so the literal's form
            // follows the current culture, unlike the fixed format used in updateBaseDate10012.
            string sql2 = @"insert into bill_column (columnName,columnCode,modifyTime,width)values('是否开票','isNeedReceipt','" + DateTime.Now + "',100)";
            try
            {
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        public void updateBaseDate10031()
        {
            // Same steps as updateBaseDate10000 for another DFH column, with its own grid display
            // name. The grid row again lands one past the maximum that was read before its old
            // copy was deleted.
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn gridEntity = new Bill_gridColumn();
            gridEntity.Gridname = "待发货采购单列表";
            gridEntity.Gridcode = "DFH";
            gridEntity.Columnname = "提货单打印状态";
            gridEntity.Columncode = "isBillOfLoadingPrinted";
            gridEntity.Sortindex = sortindex + 1;
            gridEntity.Modifytime = DateTime.Now;
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'", null);
            Session.Insert(gridEntity);

            string sql1 = "delete from bill_column where columnName = '提货单打印状态'";

            string sql2 = @"insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now + "',100)";
            try
            {
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }


        public void updateBaseDate10032()
        {
            // Replaces one export field entry, placing it one past the highest sort index across
            // the whole export field table. Nothing here catches exceptions, so any failure of the
            // read, delete or insert propagates to the caller.
            int sortindex = (int)Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField gridEntity = new Bill_exportField();
            gridEntity.Fieldname = "付款时间";
            gridEntity.Fieldcode = "payTime";
            gridEntity.Canexport = true;
            gridEntity.Sortindex = sortindex + 1;
            gridEntity.Modifytime = DateTime.Now;
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'", null);
            Session.Insert(gridEntity);

        }

		//单独打补丁：商品价格
        public void InsertBaseData()
        {
            // Replaces two rows, each by delete then insert: an export field at the fixed sort
            // index 32, and a column with width 0. The four statements run in order inside one
            // try, so a failure is logged once and the remaining statements are skipped.
            string sql1 = "delete from bill_exportField where fieldName ='商品价格'";
            // The time is joined in with the default ToString, so its text follows the current
            // culture.
            string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + System.DateTime.Now.ToString() + "')";
			string sql3="delete from bill_column where columnName='ppcod码'";
            // The {0} placeholder is not concatenated; it is paired with the DateTime.Now argument
            // passed to ExecuteNonQuery below.
            string sql4="insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',{0},0)";
            try
            {
                Session.ExecuteNonQuery(sql1);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4, DateTime.Now);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }
		//结束
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // A null entity is ignored without error. Otherwise the row is inserted or updated by
            // key through the session, and any exception reaches the caller.
            if (entity == null)
                return;
            Session.InsertOrUpdateByKey<T>(entity);
        }

        /// <summary>
        /// Deletes every row of T's table whose named flag column equals 1, so for "del" the filter
        /// is "del=1". An empty name, or one that fails IsSafeIdentifier, makes the call return
        /// quietly, giving the caller no sign that nothing was deleted. Unlike the overload below,
        /// errors are not caught here.
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
                return;
            if (!IsSafeIdentifier(delFieldName))
                return;
            string where = delFieldName + "=1";
            Session.DeleteByWhere<T>(where);
        }

        /// <summary>
        /// Table-name form of the same purge. Both names must pass IsSafeIdentifier, and a database
        /// error is logged with the table name instead of being thrown. For table bill_x and field
        /// del the statement is "delete from bill_x where del=1".
        /// </summary>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
                return;
            if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(delFieldName))
                return;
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
        /// Accepts a name only if it starts with a letter or underscore and continues with letters,
        /// digits, underscores or dots. "dbo.bill_order" and "del" pass, while "del=0 or 1", "1col"
        /// and the empty string fail, so spaces, quotes and semicolons are rejected.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            return Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_\.]*$");
        }

        /// <summary>
        /// Both last-update-time methods delegate to ToolServer.BaseData and keep no state in this
        /// class.
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return Renrafen.ToolBox.Tool.ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            Renrafen.ToolBox.Tool.ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// Reads the login domain from configuration once and caches it in the instance field.
        /// Because the check is for null or empty, an empty configured value causes a fresh lookup
        /// on every call.
        /// </summary>
        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(this._loginDomainName))
                this._loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            return this._loginDomainName;
        }

        /// <summary>
        /// Copies the ship company name into the template name only where the template name is
        /// null. Rows that already have a name, even an empty string, are left alone. Failures are
        /// logged, not thrown.
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// Builds, but does not run, an XML fragment of 40 insert statements: a new ship template,
        /// its 38 labels and one invoice template. The new template id is one past the current
        /// maximum, and the labels take consecutive ids after the label maximum. With template max
        /// 5 and label max 100, the labels get ids 101 to 138, all pointing to template 6, which
        /// sql40 inserts last.
        /// </summary>
        public string GetUpdateSqlOf10020()
        {
            // Both maxima are read now and stored in the static fields, so the ids written into
            // the returned script are fixed at the moment it is built.
            templateMaxId = (int)Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            // These inserts give no column list, so each value lands by position and must match
            // the column order of the label table.
            string sql1 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1) + "','" + (templateMaxId + 1) + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql2 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2) + "','" + (templateMaxId + 1) + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3) + "','" + (templateMaxId + 1) + "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4) + "','" + (templateMaxId + 1) + "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5) + "','" + (templateMaxId + 1) + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql6 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6) + "','" + (templateMaxId + 1) + "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7) + "','" + (templateMaxId + 1) + "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql8 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8) + "','" + (templateMaxId + 1) + "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9) + "','" + (templateMaxId + 1) + "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10) + "','" + (templateMaxId + 1) + "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11) + "','" + (templateMaxId + 1) + "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12) + "','" + (templateMaxId + 1) + "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13) + "','" + (templateMaxId + 1) + "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')";
            string sql14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14) + "','" + (templateMaxId + 1) + "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15) + "','" + (templateMaxId + 1) + "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16) + "','" + (templateMaxId + 1) + "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17) + "','" + (templateMaxId + 1) + "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18) + "','" + (templateMaxId + 1) + "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')";
            string sql19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19) + "','" + (templateMaxId + 1) + "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20) + "','" + (templateMaxId + 1) + "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21) + "','" + (templateMaxId + 1) + "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22) + "','" + (templateMaxId + 1) + "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23) + "','" + (templateMaxId + 1) + "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')";
            string sql24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24) + "','" + (templateMaxId + 1) + "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25) + "','" + (templateMaxId + 1) + "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql26 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26) + "','" + (templateMaxId + 1) + "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')";
            string sql27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27) + "','" + (templateMaxId + 1) + "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28) + "','" + (templateMaxId + 1) + "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29) + "','" + (templateMaxId + 1) + "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30) + "','" + (templateMaxId + 1) + "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31) + "','" + (templateMaxId + 1) + "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')";
            string sql32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32) + "','" + (templateMaxId + 1) + "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')";
            string sql33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33) + "','" + (templateMaxId + 1) + "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34) + "','" + (templateMaxId + 1) + "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')";
            string sql35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35) + "','" + (templateMaxId + 1) + "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')";
            string sql36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36) + "','" + (templateMaxId + 1) + "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')";
            string sql37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37) + "','" + (templateMaxId + 1) + "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            string sql38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38) + "','" + (templateMaxId + 1) + "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')";
            // Unlike the label rows, this insert names its columns and gives no id value.
            string sql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            string topRightTemplateImg = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // The template row also inserts by position and uses the same templateMaxId + 1 that
            // every label row refers to.
            string sql40 = "insert into sys_shipTemplate values('" + (templateMaxId + 1) + "','59','京东快递','" + topRightTemplateImg + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";

            // Each statement becomes an sql element marked allowFail="true" inside a single
            // version element, in the order sql1 to sql40.
            string sql = @"<version value=""1.00.20"">";
            sql += @"<sql allowFail=""true"">" + sql1 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql2 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql3 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql4 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql5 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql6 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql7 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql8 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql9 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql10 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql11 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql12 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql13 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql14 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql15 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql16 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql17 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql18 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql19 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql20 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql21 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql22 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql23 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql24 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql25 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql26 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql27 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql28 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql29 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql30 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql31 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql32 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql33 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql34 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql35 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql36 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql37 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql38 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql39 + "</sql>";
            sql += @"<sql allowFail=""true"">" + sql40 + "</sql>";
            sql += @"</version>";
            return sql;
        }

        /// <summary>
        /// Wraps the fragment in an XML declaration and a root element. Each call rebuilds the
        /// fragment, so it reads the maximum ids again and overwrites the two static fields.
        /// </summary>
        public string GetUpdateSql()
        {
            string updateSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            updateSql += GetUpdateSqlOf10020();
            updateSql += "</root>";
            return updateSql;

        }
		//增加索引
        public void UpdateSqlofOrder()
        {
            // Each index is created in its own try with an empty catch. A failing statement, such
            // as one whose index already exists, is skipped silently and the next one still runs,
            // while the outer catch logs anything else. Rerunning the method leaves existing
            // indexes as they are.
            try
            {
                string sql = string.Empty;
                string sql1 = string.Empty;
                try
                {
                    sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                    Session.ExecuteNonQuery(sql);
                }
                catch { }
                try
                {
                    // The index name orderCode is used on two tables here; SQL Server scopes index
                    // names to their table, so both can exist.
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
                    sql = "CREATE NONCLUSTERED INDEX receiverstreetAddress ON bill_order(receiverstreetAddress)";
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
                    sql1 = "CREATE NONCLUSTERED INDEX receiverdistrict ON bill_order(receiverdistrict)";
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
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        //结束

		//商品物流查询次数
        public void UpdateSqlofLogisticsNoCount()
        {
            // Creates the table only when INFORMATION_SCHEMA lists no table of that name. The
            // existence check runs outside the try, so its failure reaches the caller. A failed
            // create is only logged, and the log entry does not include the exception itself.
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
            int count = Session.ExecuteScalarToInt(sql);
            if (count <= 0)
            {
                try
                {
                    // id is an identity column starting at 1 and stepping by 1, and shopId is the
                    // only column declared non-null.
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
                    Log.WriteLog("添加表bill_LogisticsNoCount出错");
                }
            }
        }
        //结束

        private string _loginDomainName = string.Empty;
    }
}
