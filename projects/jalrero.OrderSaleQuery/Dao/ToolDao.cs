/*
 * Maintenance and seeding routines for the local database. DeleteDataByTime and the
 * DeleteDataWhichHasDel pair remove old rows or rows flagged with 1. GetLoginDomainName caches one
 * configuration value per instance, and the last-update-time methods pass straight through to
 * ToolServer.BaseData. The seeding methods delete a lookup row by name and then insert it again,
 * so running them more than once leaves one copy. GetUpdateSql does not touch data: it reads the
 * current maximum template ids into static fields and returns XML that holds a batch of insert
 * statements. Some methods catch and log exceptions and others let them propagate, as noted on
 * each.
 */
namespace jalrero.OrderSaleQuery.Dao
{
    using jalrero.OrderSaleQuery.Common;
    using jalrero.OrderSaleQuery.DbEntity;
    using jalrero.OrderSaleQuery.IDao;
    using Renrafen.CommonUtil;
    using Renrafen.DataUtil;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Globalization;

    public class ToolDao : CommonBaseDao, IToolDao
    {
        /// <summary>
        /// Empty means the value has not been loaded yet. The cache belongs to each instance.
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// Static, so every ToolDao shares it. It holds the maximum label id read by the latest
        /// GetUpdateSqlOf10020 call, not the ids that call generated.
        /// </summary>
        public static int templateLableMaxId;
        /// <summary>
        /// Static maximum template id from the latest GetUpdateSqlOf10020 call. The generated
        /// template uses this value plus one.
        /// </summary>
        public static int templateMaxId;

        public void DeleteDataByTime()
        {
            // The cutoff is three months before the local current time. Every order with an
            // earlier TradeTime is deleted, whatever its other fields hold.
            DateTime time = DateTime.Now.AddMonths(-3);
            // The DateTime is turned into text in a fixed, culture-independent format, so the
            // database reads it the same way on every machine.
            string sql = "delete from bill_order where TradeTime < '" + time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            try
            {
                base.Session.ExecuteNonQuery(sql);
            }
            catch (System.Exception exception)
            {
                Log.WriteLog("删除数据失败", exception);
            }
        }

        /// <summary>
        /// Deletes rows of T whose named flag column equals 1. A null or empty column name does
        /// nothing, because the filter would otherwise start with "=1". Exceptions are not caught
        /// here.
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T: BaseEntity
        {
            if (!string.IsNullOrEmpty(delFieldName))
            {
                string where = delFieldName + "=1";
                base.Session.DeleteByWhere<T>(where, null);
            }
        }

        /// <summary>
        /// Raw-SQL form of the flag delete for a table given by name. Both names must be non-empty
        /// or nothing runs, and a failure is logged, not thrown.
        /// </summary>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            if (!(string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName)))
            {
                try
                {
                    string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                    base.Session.ExecuteNonQuery(sql);
                }
                catch (System.Exception exception)
                {
                    Log.WriteLog("删除" + tableName + "垃圾数据失败", exception);
                }
            }
        }

        public System.DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// Reads the configuration only while the cached value is empty. If the configuration
        /// itself returns empty, it is read again on every call.
        /// </summary>
        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(this._loginDomainName))
            {
                this._loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return this._loginDomainName;
        }

        /// <summary>
        /// Wraps the version element from GetUpdateSqlOf10020 in an XML declaration and a root
        /// element. The SQL is only returned here, not run.
        /// </summary>
        public string GetUpdateSql()
        {
            string str = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            str = str + this.GetUpdateSqlOf10020();
            return (str + "</root>");
        }

        /// <summary>
        /// Does not execute any insert. It returns them as text, and the only database access is
        /// the two max-id reads. Exceptions from those reads are not caught.
        /// </summary>
        public string GetUpdateSqlOf10020()
        {
            // Both maxima are read before any statement is built. If the template max is 12 and
            // the label max is 400, the new template gets id 13 and its labels get ids 401 to 438,
            // each pointing at template 13.
            templateMaxId = (int) base.Session.ExecuteScalar("select max(id) from sys_shipTemplate");
            templateLableMaxId = base.Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            // Each label row is an insert without a column list. The values are positional, so
            // they must match the column count and order of sys_shipTemplateLable. Only the label
            // id, the template id and the label text differ between most rows.
            object[] sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 1, "','", templateMaxId + 1, "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','21.9604,3.96875','False','False','2014-7-2 14:33:20','0','')" };
            string str = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 2, "','", templateMaxId + 1, "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')" };
            string str2 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 3, "','", templateMaxId + 1, "','始发城市','False','134','0,0,0','11','False','宋体','False','False','70.1146,20.1083','35.9833,3.96875','False','False','2014-7-2 14:33:20','0','')" };
            string str3 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 4, "','", templateMaxId + 1, "','发货人公司名称','False','134','0,0,0','11','False','宋体','False','False','29.8979,28.0458','76.2,6.08542','False','False','2014-7-2 14:33:20','0','')" };
            string str4 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 5, "','", templateMaxId + 1, "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','725.9292,4.23333','True','False','2014-7-2 14:33:20','0','')" };
            string str5 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 6, "','", templateMaxId + 1, "','发货人','False','134','0,0,0','9','False','宋体','False','False','11.6417,47.8896','719.8438,4.23333','True','False','2014-7-2 14:33:20','0','')" };
            string str6 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 7, "','", templateMaxId + 1, "','发货人邮编','False','134','0,0,0','11','False','宋体','False','False','82.0208,56.0917','25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str7 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 8, "','", templateMaxId + 1, "','发货人签名','False','134','0,0,0','11','False','宋体','False','False','29.8979,93.9271','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')" };
            string str8 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 9, "','", templateMaxId + 1, "','发货人电话','False','134','0,0,0','11','False','宋体','False','False','35.9833,60.0604','\t32.0146,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str9 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 10, "','", templateMaxId + 1, "','卖家自定义1','False','134','0,0,0','11','False','宋体','False','False','153.988,1.32292','\t28.0458,6.08542','False','False','2014-7-2 14:33:20','0','')" };
            string str10 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 11, "','", templateMaxId + 1, "','卖家自定义2','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str11 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 12, "','", templateMaxId + 1, "','卖家自定义3','False','134','0,0,0','11','False','宋体','False','False','153.988,7.14375','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str12 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 13, "','", templateMaxId + 1, "','收货人地址','False','134','0,0,0','5','False','宋体','False','False','11.9063,34.1313','\t58.2083,7.9375','True','False','2014-7-2 14:33:20','0','')" };
            string str13 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 14, "','", templateMaxId + 1, "','所在城市','False','134','0,0,0','11','False','宋体','False','False','125.942,56.0917','\t25.9292,6.08542','False','False','2014-7-2 14:33:20','0','')" };
            string str14 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 15, "','", templateMaxId + 1, "','收货人单位名称','False','134','0,0,0','11','False','宋体','False','False','157.956,34.1313','\t44.1854,6.08542','False','False','2014-7-2 14:33:20','0','')" };
            string str15 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 16, "','", templateMaxId + 1, "','收货人手机','False','134','0,0,0','5','False','宋体','False','False','38.1,29.8979','\t25.9292,4.23333','True','False','2014-7-2 14:33:20','0','')" };
            string str16 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 17, "','", templateMaxId + 1, "','收货人名称','False','134','0,0,0','5','False','宋体','False','False','11.9063,29.8979','\t22.225,4.23333','True','False','2014-7-2 14:33:20','0','')" };
            string str17 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 18, "','", templateMaxId + 1, "','收货人邮编','False','134','0,0,0','11','False','宋体','False','False','183.885,56.0917','\t26.1938,6.08542','False','False','2014-7-2 14:33:20','0','')" };
            string str18 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 19, "','", templateMaxId + 1, "','收货人电话','False','134','0,0,0','5','False','宋体','False','False','174.096,21.9604','\t39.9521,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str19 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 20, "','", templateMaxId + 1, "','买家账号','False','134','0,0,0','11','False','宋体','False','False','128.058,32.0146','\t25.9292,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str20 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 21, "','", templateMaxId + 1, "','买家自定义1','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str21 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 22, "','", templateMaxId + 1, "','买家自定义2','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str22 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 23, "','", templateMaxId + 1, "','买家自定义3','False','134','0,0,0','11','False','宋体','False','False','183.885,2.11667','\t26.1938,5.82083','False','False','2014-7-2 14:33:20','0','')" };
            string str23 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 24, "','", templateMaxId + 1, "','直接打印1','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')" };
            string str24 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 25, "','", templateMaxId + 1, "','直接打印2','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')" };
            string str25 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 26, "','", templateMaxId + 1, "','直接打印3','False','134','0,0,0','11','False','宋体','False','False','125.148,2.11667','\t25.9292,3.96875','False','False','2014-7-2 14:33:20','0','')" };
            string str26 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 27, "','", templateMaxId + 1, "','商品名称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')" };
            string str27 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 28, "','", templateMaxId + 1, "','商品简称','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')" };
            string str28 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 29, "','", templateMaxId + 1, "','销售属性（仅显示值）','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')" };
            string str29 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 30, "','", templateMaxId + 1, "','数量/总计','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')" };
            string str30 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 31, "','", templateMaxId + 1, "','商家编码','False','134','0,0,0','11','False','宋体','False','False','4,237','\t114, 27','False','False','2014-7-2 14:33:20','0','')" };
            string str31 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 32, "','", templateMaxId + 1, "','便签','False','134','0,0,0','11','False','宋体','False','False','110.067,107.95','\t105.833,14.0229','False','False','2014-7-2 14:33:20','0','')" };
            string str32 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 33, "','", templateMaxId + 1, "','买家留言','False','134','0,0,0','11','False','宋体','False','False','56.0917,110.067','\t51.8583,10.0542','False','False','2014-7-2 14:33:20','0','')" };
            string str33 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 34, "','", templateMaxId + 1, "','卖家留言','False','134','0,0,0','11','False','宋体','False','False','11.9063,110.067','\t53.975,10.0542','False','False','2014-7-2 14:33:20','0','')" };
            string str34 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 35, "','", templateMaxId + 1, "','订单编号','False','134','0,0,0','5','False','宋体','False','False','10.0542,74.0833','33.8667,3.96875','True','False','2014-7-2 14:33:20','0','')" };
            string str35 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 36, "','", templateMaxId + 1, "','商品信息','False','134','0,0,0','5','False','宋体','False','False','71.9667,29.8979','\t21.9604,4.23333','True','False','2014-7-2 14:33:20','0','')" };
            string str36 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 37, "','", templateMaxId + 1, "','所在省','False','134','0,0,0','11','False','宋体','False','False','\t133,96','\t26.1938,4.2875','False','False','2014-7-2 14:33:20','0','')" };
            string str37 = string.Concat(sqlParts);
            sqlParts = new object[] { "insert into sys_shipTemplateLable values('", templateLableMaxId + 38, "','", templateMaxId + 1, "','所在地区(县)','False','134','0,0,0','11','False','宋体','False','False','\t148,96','\t28.1938,4.2875','False','False','2014-7-2 14:33:20','0','')" };
            string str38 = string.Concat(sqlParts);
            // Unlike the label rows, this insert names its columns and supplies no id, so it does
            // not depend on the table's column order.
            string str39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            // Relative image path stored in the new template row.
            string str40 = @"TemplatePhoto\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // The template row is given templateMaxId + 1 explicitly, the same value every label
            // above references, so labels and template stay linked as long as nothing else claims
            // that id first.
            sqlParts = new object[] { "insert into sys_shipTemplate values('", templateMaxId + 1, "','59','京东快递','", str40, "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')" };
            string str41 = string.Concat(sqlParts);
            // Each of the forty statements gets its own sql element marked allowFail="true". The
            // label inserts come first, then the invoice template, then the ship template row. The
            // path string is part of the last statement, not a statement of its own.
            return ("<version value=\"1.00.20\"><sql allowFail=\"true\">" + str + "</sql><sql allowFail=\"true\">" + str2 + "</sql><sql allowFail=\"true\">" + str3 + "</sql><sql allowFail=\"true\">" + str4 + "</sql><sql allowFail=\"true\">" + str5 + "</sql><sql allowFail=\"true\">" + str6 + "</sql><sql allowFail=\"true\">" + str7 + "</sql><sql allowFail=\"true\">" + str8 + "</sql><sql allowFail=\"true\">" + str9 + "</sql><sql allowFail=\"true\">" + str10 + "</sql><sql allowFail=\"true\">" + str11 + "</sql><sql allowFail=\"true\">" + str12 + "</sql><sql allowFail=\"true\">" + str13 + "</sql><sql allowFail=\"true\">" + str14 + "</sql><sql allowFail=\"true\">" + str15 + "</sql><sql allowFail=\"true\">" + str16 + "</sql><sql allowFail=\"true\">" + str17 + "</sql><sql allowFail=\"true\">" + str18 + "</sql><sql allowFail=\"true\">" + str19 + "</sql><sql allowFail=\"true\">" + str20 + "</sql><sql allowFail=\"true\">" + str21 + "</sql><sql allowFail=\"true\">" + str22 + "</sql><sql allowFail=\"true\">" + str23 + "</sql><sql allowFail=\"true\">" + str24 + "</sql><sql allowFail=\"true\">" + str25 + "</sql><sql allowFail=\"true\">" + str26 + "</sql><sql allowFail=\"true\">" + str27 + "</sql><sql allowFail=\"true\">" + str28 + "</sql><sql allowFail=\"true\">" + str29 + "</sql><sql allowFail=\"true\">" + str30 + "</sql><sql allowFail=\"true\">" + str31 + "</sql><sql allowFail=\"true\">" + str32 + "</sql><sql allowFail=\"true\">" + str33 + "</sql><sql allowFail=\"true\">" + str34 + "</sql><sql allowFail=\"true\">" + str35 + "</sql><sql allowFail=\"true\">" + str36 + "</sql><sql allowFail=\"true\">" + str37 + "</sql><sql allowFail=\"true\">" + str38 + "</sql><sql allowFail=\"true\">" + str39 + "</sql><sql allowFail=\"true\">" + str41 + "</sql></version>");
        }

        /// <summary>
        /// A null entity is ignored. Otherwise the base session decides between insert and update
        /// by key.
        /// </summary>
        public void InsertOrUpdateEntity<T>(T entity) where T: BaseEntity
        {
            if (entity != null)
            {
                base.Session.InsertOrUpdateByKey<T>(entity);
            }
        }

        /// <summary>
        /// Each insert is preceded by a delete of the same name, so a rerun leaves one row, with
        /// sortIndex fixed at 32 for the price field. All four statements share one try block: if
        /// the first insert fails, the ppcod column row is neither removed nor re-added, and the
        /// error is only logged.
        /// </summary>
        public void InsertBaseData()
        {
            string str3 = "delete from bill_exportField where fieldName ='商品价格'";
            // The timestamp is written with the machine's current culture format.
            string str4 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + System.DateTime.Now.ToString() + "')";
            string str5 = "delete from bill_column where columnName='ppcod码'";
            // Takes its timestamp from the database server's getdate(), while the statement above
            // uses the client's clock.
            string str6 = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            try
            {
                base.Session.ExecuteNonQuery(str3);
                base.Session.ExecuteNonQuery(str4);
                base.Session.ExecuteNonQuery(str5);
                base.Session.ExecuteNonQuery(str6);
            }
            catch (System.Exception exception)
            {
                Log.WriteLog("插入商品信息失败", exception);
            }
        }

        public void UpdateLastUpdateTime(string tableName, System.DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// Only rows with a null template name change; each such row takes its company name. Rows
        /// that already have a name are left as they are.
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                base.Session.ExecuteNonQuery(sql);
            }
            catch (System.Exception exception)
            {
                Log.WriteLog("更新快递单模版名称失败", exception);
            }
        }

        /// <summary>
        /// The new column goes one past the DFH grid's current highest sortIndex, so a maximum of
        /// 14 gives 15. The maximum is read before the old row is deleted. On a rerun, that old row
        /// can still be the maximum, so the column moves one place further down each time.
        /// </summary>
        public void updateBaseDate10031()
        {
            int num = (int) base.Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn column = new Bill_gridColumn {
                Gridname = "待发货采购单列表",
                Gridcode = "DFH",
                Columnname = "提货单打印状态",
                Columncode = "isBillOfLoadingPrinted",
                Sortindex = num + 1,
                Modifytime = System.DateTime.Now
            };
            // The delete and insert of the grid column sit outside the try block, so a failure
            // here propagates to the caller and the bill_column pair below does not run.
            base.Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'", null);
            base.Session.Insert<Bill_gridColumn>(column);
            string sql = "delete from bill_column where columnName = '提货单打印状态'";
            // Adds the same column to bill_column with width 100. The timestamp is the DateTime's
            // current-culture text, and a failure in this pair is only logged.
            string str2 = "insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + System.DateTime.Now + "',100)";
            try
            {
                base.Session.ExecuteNonQuery(sql);
                base.Session.ExecuteNonQuery(str2);
            }
            catch (System.Exception exception)
            {
                Log.WriteLog("数据库修改失败", exception);
            }
        }

        /// <summary>
        /// Appends the export field after the highest sortIndex across all export fields, read
        /// before the old copy is deleted. Nothing is caught, so a failure reaches the caller.
        /// </summary>
        public void updateBaseDate10032()
        {
            int num = (int) base.Session.ExecuteScalar("select max(sortIndex) from bill_exportField ");
            Bill_exportField field = new Bill_exportField {
                Fieldname = "付款时间",
                Fieldcode = "payTime",
                Canexport = true,
                Sortindex = num + 1,
                Modifytime = System.DateTime.Now
            };
            base.Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'", null);
            base.Session.Insert<Bill_exportField>(field);
        }

        /// <summary>
        /// Replaces three export fields with fixed sortIndex values 33, 34 and 35, one
        /// delete-then-insert pair each. Because they share one try block, a failure stops the
        /// remaining pairs, and the fields after it may be missing.
        /// </summary>
        public void updateBaseDate10033()
        {
            string str = "delete from bill_exportField where fieldName ='发货时间'";
            string str2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + System.DateTime.Now.ToString() + "')";
            string str3 = "delete from bill_exportField where fieldName ='店铺名称'";
            string str4 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + System.DateTime.Now.ToString() + "')";
            string str5 = "delete from bill_exportField where fieldName ='付款方式'";
            string str6 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + System.DateTime.Now.ToString() + "')";
            try
            {
                base.Session.ExecuteNonQuery(str);
                base.Session.ExecuteNonQuery(str2);
                base.Session.ExecuteNonQuery(str3);
                base.Session.ExecuteNonQuery(str4);
                base.Session.ExecuteNonQuery(str5);
                base.Session.ExecuteNonQuery(str6);
            }
            catch (System.Exception exception)
            {
                Log.WriteLog("插入商品信息失败", exception);
            }
        }
    }
}
