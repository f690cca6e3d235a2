/*
 * Upgrades the order database's schema and reference data, and provides a few small data-access
 * helpers, all through the inherited Session. Many public methods check first and change second:
 * they query INFORMATION_SCHEMA, bill_column, bill_gridColumn or bill_exportField and add a table,
 * column, index or row only when it is missing, so repeated calls do not duplicate work. Other
 * methods delete a row by name and insert it again. Methods that add or alter columns go through
 * the private ExecuteNonQuery overload, which reloads the session schema after a successful
 * statement. GetUpdateSql wraps the XML script built by GetUpdateSqlOf10020, which also stores the
 * highest template ids in two static fields. Most failures are only written to the log, but
 * methods such as updateBaseDate10021 and InsertControlStateColumn let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IDao;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
namespace jalrero.DDDDOrderPrint.Dao
{
    /// <summary>
    /// Gets Session from CommonBaseDao and implements IToolDao. It holds one per-instance cache
    /// (_loginDomainName) and two static fields that every instance shares.
    /// </summary>
    public class ToolDao : CommonBaseDao, IToolDao
    {
        #region 升级时自动更新的数据库
        /// <summary>
        /// Holds the highest id read from sys_shipTemplate by GetUpdateSqlOf10020, and the
        /// generated template row uses this value plus one. Because the field is static, every
        /// ToolDao instance shares it and each call overwrites it.
        /// </summary>
        public static int templateMaxId;
        /// <summary>
        /// Holds the highest id read from sys_shipTemplateLable by GetUpdateSqlOf10020. The 38
        /// generated label rows take this value plus 1 through plus 38.
        /// </summary>
        public static int templateLableMaxId;
        /// <summary>
        /// 版本控制
        /// </summary>
        public void updateBaseDate10005()
        {
            // Each statement stays empty unless its row is missing, and the empty checks below
            // then skip it. Once both rows exist, calling this method again changes nothing.
            string sql = string.Empty;
            string sql2 = string.Empty;

            // Checks by display name in two places: bill_column holds the column definition and
            // bill_gridColumn holds its placement in the DFH grid. Each row is checked and added
            // on its own.
            Bill_column bcolumn = Session.GetFristEntityByWhere<Bill_column>("columnName = '销售属性'");

            Bill_gridColumn gridcolum = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'");
            if (bcolumn == null)
            {
                sql = "insert into bill_column (columnName,columnCode,modifyTime)" + "values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            if (gridcolum == null)
            {
                // Gives the new grid row the current maximum sortindex of the DFH grid as its
                // position.
                int i = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                sql2 = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n" + "values('待发货订单列表','DFH','销售属性','productSellPropertys'," + i + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            // Runs the bill_column insert first. If it throws, the grid insert is skipped and the
            // only record of the failure is the log entry.
            try
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    Session.ExecuteNonQuery(sql);
                }
                if (!string.IsNullOrEmpty(sql2))
                {
                    Session.ExecuteNonQuery(sql2);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败", exc);
            }

        }
        /// <summary>
        /// 提货单打印状态
        /// </summary>
        public void updateBaseDate10031()
        {

            // Reads the maximum before the delete below. If this column was already last, a rerun
            // moves it one slot further: a row at sortIndex 12 is removed and added again at 13.
            int maxSortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' ");
            Bill_gridColumn instance = new Bill_gridColumn();
            instance.Gridname = "待发货采购单列表";
            instance.Gridcode = "DFH";
            instance.Columnname = "提货单打印状态";
            instance.Columncode = "isBillOfLoadingPrinted";
            instance.Sortindex = maxSortIndex + 1;
            instance.Modifytime = DateTime.Now;

            // Deleting any existing DFH row for this column before the insert leaves at most one
            // such row. These two calls sit outside the try block, so their exceptions reach the
            // caller.
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert(instance);


            // Applies the same delete-then-insert to the column definition, with width 100. The
            // time text comes from DateTime's default ToString, so its format follows the current
            // culture.
            string sql = "delete from bill_column where columnName = '提货单打印状态'";
            string sql2 = "insert into bill_column (columnName,columnCode,modifyTime,width)" + "values('提货单打印状态','isBillOfLoadingPrinted','" + System.DateTime.Now + "',100)";
            // If the delete succeeds and the insert then fails, the definition row is gone and
            // only the log shows why.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败", exc);
            }
        }

        /// <summary>
        /// Appends the payTime export field with canExport set, after the highest existing
        /// sortIndex: with a maximum of 40 it gets 41. The old row is deleted first, so repeated
        /// runs leave one row, though each run puts it at the end again.
        /// </summary>
        public void updateBaseDate10032()
        {
            int maxSortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField ");
            Bill_exportField instance = new Bill_exportField();
            instance.Fieldname = "付款时间";
            instance.Fieldcode = "payTime";
            instance.Canexport = true;
            instance.Sortindex = maxSortIndex + 1;
            instance.Modifytime = DateTime.Now;

            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert(instance);

        }

        #endregion
        /// <summary>
        /// Re-creates two rows by delete-then-insert: the price export field at the fixed sortIndex
        /// 32, and the ppcod column definition with width 0 and a getdate() time taken on the
        /// database side. All four statements share one try, so a failure stops the rest and is
        /// only logged.
        /// </summary>
        public void InsertBaseData()
        {
            string sql = "delete from bill_exportField where fieldName ='商品价格'";

            string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1,32,'" + DateTime.Now.ToString() + "')";
            string sqlPpcod = "delete from bill_column where columnName='ppcod码'";
            string sqlppcod = "insert into bill_column(columnName,columnCode,modifyTime,width)values('ppcod码','ppcod',getdate(),0)";
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sqlPpcod);
                Session.ExecuteNonQuery(sqlppcod);
            }
            catch (Exception exc)
            {
                Renrafen.CommonUtil.Log.WriteLog("插入商品信息失败", exc);
            }
        }

        /// <summary>
        /// 添加三个物流字段
        /// </summary>
        public void updateBaseDate10033()
        {
            // Re-creates three export fields at the fixed sortIndex values 33, 34 and 35. Each is
            // deleted by name and inserted again, so repeated runs keep one row per name.
            string sql = "delete from bill_exportField where fieldName ='发货时间'";

            string sql2 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1,33,'" + DateTime.Now.ToString() + "')";

            string sql3 = "delete from bill_exportField where fieldName ='店铺名称'";

            string sql4 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('店铺名称','shopName',1,34,'" + DateTime.Now.ToString() + "')";

            string sql5 = "delete from bill_exportField where fieldName ='付款方式'";

            string sql6 = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('付款方式','payacounttype',1,35,'" + DateTime.Now.ToString() + "')";
            // Runs the statements as delete/insert pairs, in order. An exception stops the
            // remaining statements, so a failure in the second pair leaves the third field
            // untouched and only logged.
            try
            {
                Session.ExecuteNonQuery(sql);
                Session.ExecuteNonQuery(sql2);
                Session.ExecuteNonQuery(sql3);
                Session.ExecuteNonQuery(sql4);
                Session.ExecuteNonQuery(sql5);
                Session.ExecuteNonQuery(sql6);
            }
            catch (Exception exc)
            {
                Log.WriteLog("插入商品信息失败", exc);
            }
        }

        #region DeleteDataWhichHasDel
        /// <summary>
        /// 插入或更新实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : BaseEntity
        {
            // Ignores a null entity silently; any other entity goes unchanged to
            // Session.InsertOrUpdateByKey.
            if (entity == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey(entity);
        }
        /// <summary>
        /// 删除原来的垃圾数据
        /// </summary>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            // Returns without deleting anything when the field name is null or empty.
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Deletes rows of T's table whose flag column equals 1: passing "del" builds the
            // filter "del=1".
            string whereStr = delFieldName + "=1";
            Session.DeleteByWhere<T>(whereStr);
        }
        /// <summary>
        /// 删除原来的垃圾数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel(string tableName, string delFieldName)
        {
            // Needs both names; if either is missing, no statement runs.
            if (string.IsNullOrEmpty(delFieldName) || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            try
            {
                // Builds the statement from the two names: table bill_order and field del give
                // "delete from bill_order where del=1". Unlike the generic overload, this one
                // catches errors and logs them with the table name.
                string sql = "delete from " + tableName + " where " + delFieldName + "=1";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除" + tableName + "垃圾数据失败", ex);
            }
        }
        #endregion

        /// <summary>
        /// 获取基础数据最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // Delegates to ToolServer.BaseData and keeps no timestamp of its own.
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }


        /// <summary>
        /// 更新基础数据最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            // Forwards both arguments to ToolServer.BaseData without checking them.
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        /// <summary>
        /// Caches the login domain for GetLoginDomainName; an empty value means it has not been
        /// loaded yet.
        /// </summary>
        private string _loginDomainName = string.Empty;
        /// <summary>
        /// 返回登录域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // Reads the config only while the cache is empty. If the Domain/Login entry itself is
            // empty, it is looked up again on every call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }
        /// <summary>
        /// 更新快递单模版
        /// </summary>
        public void UpdateShipTemplateName()
        {
            try
            {
                // Fills only missing template names by copying shipCompanyName, so templates that
                // already have a name are left alone.
                string sql = "update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }

        /// <summary>
        /// 升级代码
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSqlOf10020()
        {
            // Stores both maxima in the static fields for use below. The new template row gets
            // templateMaxId + 1 and every label row points at that id, which links the labels to
            // the template in sql40. With maxima 7 and 200, labels 201 to 238 are created for
            // template 8.
            ToolDao.templateMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplate");
            ToolDao.templateLableMaxId = Session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");
            #region 添加模版
            // Each label insert gives positional values with no column list, so the value order
            // must match the column order of sys_shipTemplateLable. Rows differ in their generated
            // id, their label text and some of the other values.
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
            #endregion
            // Inserts an invoice template row with an explicit column list. Unlike the label rows,
            // it carries no generated id.
            string sql39 = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','2014-7-3 17:30:32')";
            // Holds the relative path of the template image that is stored with the new ship
            // template row.
            string jdTmpPhotoName = "TemplatePhoto\\33b769d0-fa58-4609-8c70-d4fb70874a87.jpg";
            // Inserts the template row itself, with id templateMaxId + 1 so that the 38 labels
            // above refer to it. It comes last in the script, after the labels that point to it.
            string sql40 = "insert into sys_shipTemplate values('" + (templateMaxId + 1) + "','59','京东快递','" + jdTmpPhotoName + "','99','115','True','True','2014-7-4 11:42:47','0','0','True','0','0','系统-京东快递')";
            // Wraps each statement in a sql element marked allowFail="true", all inside a version
            // element with value 1.00.20. The consumer receives the 40 statements in the order
            // sql1 to sql40.
            return "<version value=\"1.00.20\"><sql allowFail=\"true\">" + sql1 + "</sql><sql allowFail=\"true\">" + sql2 + "</sql><sql allowFail=\"true\">" + sql3 + "</sql>" + "<sql allowFail=\"true\">" + sql4 + "</sql><sql allowFail=\"true\">" + sql5 + "</sql><sql allowFail=\"true\">" + sql6 + "</sql><sql allowFail=\"true\">" + sql7 + "</sql><sql allowFail=\"true\">" + sql8 + "</sql><sql allowFail=\"true\">" + sql9 + "</sql><sql allowFail=\"true\">" + sql10 + "</sql><sql allowFail=\"true\">" + sql11 + "</sql>" + "<sql allowFail=\"true\">" + sql12 + "</sql><sql allowFail=\"true\">" + sql13 + "</sql><sql allowFail=\"true\">" + sql14 + "</sql><sql allowFail=\"true\">" + sql15 + "</sql><sql allowFail=\"true\">" + sql16 + "</sql><sql allowFail=\"true\">" + sql17 + "</sql><sql allowFail=\"true\">" + sql18 + "</sql><sql allowFail=\"true\">" + sql19 + "</sql>" + "<sql allowFail=\"true\">" + sql20 + "</sql><sql allowFail=\"true\">" + sql21 + "</sql><sql allowFail=\"true\">" + sql22 + "</sql><sql allowFail=\"true\">" + sql23 + "</sql><sql allowFail=\"true\">" + sql24 + "</sql><sql allowFail=\"true\">" + sql25 + "</sql>" + "<sql allowFail=\"true\">" + sql26 + "</sql><sql allowFail=\"true\">" + sql27 + "</sql><sql allowFail=\"true\">" + sql28 + "</sql><sql allowFail=\"true\">" + sql29 + "</sql><sql allowFail=\"true\">" + sql30 + "</sql><sql allowFail=\"true\">" + sql31 + "</sql><sql allowFail=\"true\">" + sql32 + "</sql><sql allowFail=\"true\">" + sql33 + "</sql><sql allowFail=\"true\">" + sql34 + "</sql><sql allowFail=\"true\">" + sql35 + "</sql><sql allowFail=\"true\">" + sql36 + "</sql><sql allowFail=\"true\">" + sql37 + "</sql><sql allowFail=\"true\">" + sql38 + "</sql><sql allowFail=\"true\">" + sql39 + "</sql><sql allowFail=\"true\">" + sql40 + "</sql></version>";
        }
        /// <summary>
        /// 版本控制
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            // Returns a complete XML document whose root holds the 1.00.20 version block. As a
            // side effect, each call refreshes the static template id fields.
            string sql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            sql += GetUpdateSqlOf10020();
            sql += "</root>";
            return sql;
        }

        /// <summary>
        /// 修改订单表
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            // Reads the index names already defined on bill_order once, then checks each wanted
            // column against that list.
            string sql = "select index_name from INFORMATION_SCHEMA.INDEXES where TABLE_NAME='bill_order'";
            DataTable indexTable = Session.GetDataTable(sql);
            // Names each index after its column, which is what lets the name lookup below serve as
            // an existence check.
            string[] columns = new string[] 
            {
                "ordercode", "receivername", "receivermobile", "receiverdistrict", "receiverstreetaddress", "shopid"
            };
            foreach (string column in columns)
            {
                bool exitsIndex = false;
                foreach (DataRow row in indexTable.Rows)
                {
                    // Lowercases the names before comparing, and the wanted names are all
                    // lowercase, so an index named orderCode matches ordercode.
                    string indexName = row["index_name"].ToString().ToLower();
                    if (indexName == column)
                    {
                        exitsIndex = true;
                        break;
                    }
                }
                // Logs a failure on one column with its message and moves on, so the remaining
                // indexes are still attempted.
                if (!exitsIndex)
                {
                    try
                    {
                        string resultSql = string.Empty;
                        resultSql = "CREATE NONCLUSTERED INDEX " + column + " ON bill_order(" + column + ")";
                        Session.ExecuteNonQuery(resultSql);
                        Log.WriteLog("创建索引成功:" + column);
                    }
                    catch (Exception exc)
                    {
                        Log.WriteLog("为bill_orde表创建索引" + column + "时出错,原因：" + exc.Message);
                    }
                }
            }
            // Repeats the procedure for bill_orderproduct with its own list of three columns,
            // reading that table's index names afresh.
            sql = "select index_name from INFORMATION_SCHEMA.INDEXES where TABLE_NAME='bill_orderproduct'";
            indexTable = Session.GetDataTable(sql);
            columns = new string[] 
            {
                "ordercode", "bill_order_id", "outercode"
            };
            foreach (string column in columns)
            {
                bool exitsIndex = false;
                foreach (DataRow row in indexTable.Rows)
                {
                    string indexName = row["index_name"].ToString().ToLower();
                    if (indexName == column)
                    {
                        exitsIndex = true;
                        break;
                    }
                }
                if (!exitsIndex)
                {
                    try
                    {
                        string resultSql = "CREATE NONCLUSTERED INDEX " + column + " ON bill_orderproduct(" + column + ")";
                        Session.ExecuteNonQuery(resultSql);
                        Log.WriteLog("创建索引成功:" + column);
                    }
                    catch (Exception exc)
                    {
                        Log.WriteLog("为bill_orderproduct表创建索引" + column + "时出错,原因：" + exc.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Creates three indexes once, guarded by the user config flag AppConfig/UpdateSql/PDDSql,
        /// which is read with a default of "false".
        /// </summary>
        private void UpdateSqlOfBillOrderIndex01()
        {
            bool updateSql = ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql", "PDDSql", "false").ToBoolean();

            if (!updateSql)
            {
                try
                {
                    // Gives each CREATE its own empty catch, so an index that already exists or
                    // cannot be created is skipped silently and the next one is still tried.
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX orderCode ON bill_order(orderCode)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch { }

                    try
                    {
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

                    // Sets the flag after the three attempts whether or not any of them worked, so
                    // later calls skip this block entirely.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "PDDSql", "true");
                }
                catch (Exception ex)
                {
                    // Handles only exceptions raised outside the inner blocks. If the message says
                    // the specified index already exists, the flag is still set so the work is not
                    // repeated.
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql", "PDDSql", "true");
                    }
                    Log.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Applies the same one-time pattern with flag AppConfig/UpdateSql02/PDDSql02, creating
        /// indexes on buyerAddress, receiverName and receiverMobile of bill_order.
        /// </summary>
        private void UpdateSqlOfBillOrderIndex02()
        {
            bool updateSql = ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "false").ToBoolean();

            if (!updateSql)
            {
                try
                {
                    try
                    {
                        string sql = "CREATE NONCLUSTERED INDEX buyerAddress ON bill_order(buyerAddress)";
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

                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "true");
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql02", "PDDSql02", "true");
                    }
                    Log.WriteLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// Applies the same pattern with flag AppConfig/UpdateSql03/PDDSql03, creating indexes on
        /// receiverdistrict, receiverstreetAddress and shopid of bill_order.
        /// </summary>
        private void UpdateSqlofBillOrderIndex03()
        {
            bool updateSql = ToolServer.ConfigData.GetUserConfig("AppConfig", "UpdateSql03", "PDDSql03", "false").ToBoolean();

            if (!updateSql)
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

                    ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql03", "PDDSql03", "true");
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("指定的索引已存在"))
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "UpdateSql03", "PDDSql03", "true");
                    }
                    Log.WriteLog(ex.Message);
                }
            }
        }
        public void updateBaseDate10021()
        {
            // Adds the nums column to the DFH grid only when no row there has that column code.
            string sql = "select count(columnname) from Bill_gridColumn where columncode='nums' and gridcode='DFH'";
            int dfhGrid = Session.ExecuteScalarToInt(sql);
            if (dfhGrid <= 0)
            {
                // Places nums just before logisticsCompany: if logisticsCompany is at sortindex 6,
                // nums gets 5. A result of 0 or less falls back to position 2.
                int maxSortIndex = Session.ExecuteScalarToInt("select sortindex from Bill_gridColumn where columncode='logisticsCompany' and gridcode='DFH'");
                if (maxSortIndex <= 0)
                {
                    maxSortIndex = 2;
                }
                else
                {
                    maxSortIndex -= 1;
                }
                // Runs this insert outside any try, so database errors reach the caller.
                sql = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('待发货订单列表','DFH','数量','nums'," + maxSortIndex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                Session.ExecuteNonQuery(sql);
            }
        }
        /// <summary>
        /// 物流状态列更新
        /// </summary>
        public void updateBaseDate10022()
        {
            // Follows the same pattern as updateBaseDate10005 for the expressState column. Each
            // missing row produces a statement, and empty statements are skipped below.
            string sql = string.Empty;
            string sql2 = string.Empty;

            Bill_column bcolumn = Session.GetFristEntityByWhere<Bill_column>("columnName = '物流状态'");

            Bill_gridColumn gridcolum = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='物流状态' and gridcode='DFH'");
            if (bcolumn == null)
            {
                sql = "insert into bill_column (columnName,columnCode,modifyTime)" + "values('物流状态','expressState','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            if (gridcolum == null)
            {
                // Uses the current maximum sortindex of the DFH grid as the position.
                int i = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                sql2 = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n" + "values('待发货订单列表','DFH','物流状态','expressState'," + i + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }
            try
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    Session.ExecuteNonQuery(sql);
                }
                if (!string.IsNullOrEmpty(sql2))
                {
                    Session.ExecuteNonQuery(sql2);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败", exc);
            }

        }

        public void UpdateBaseDate10023()
        {
            // Runs only when the database is not Access; for Access this table is not created
            // here.
            if (AppConfig.DbType != DbTypeEnum.Access)
            {
                // Creates the table only when INFORMATION_SCHEMA.TABLES has no row for it, so a
                // second call does nothing.
                string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_LogisticsNoCount'";
                int i = Session.ExecuteScalarToInt(sql);
                if (i <= 0)
                {
                    try
                    {
                        sql = @"create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)";
                        // Logs only a fixed message naming the table, without the exception
                        // details.
                        Session.ExecuteNonQuery(sql);
                    }
                    catch (Exception)
                    {
                        Log.WriteLog("添加表bill_LogisticsNoCount出错");
                    }
                }
            }
        }
        /// <summary>
        /// 插入打印编号列
        /// </summary>
        public void InsertPrintNo()
        {
            // Checks the count before inserting, which keeps a single printNo definition; the row
            // is stored with width 0.
            string sqlselect = "select count(*) from bill_column where columncode='printNo'";
            string sqlinsert = "insert into bill_column(columnname,columncode,modifytime,width)values('打印编号','printNo','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            int count;
            // Keeps both the count and the insert inside the try, so a failing count is also just
            // logged.
            try
            {
                count = Session.ExecuteScalarToInt(sqlselect);
                if (count <= 0)
                {
                    Session.ExecuteNonQuery(sqlinsert);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败", exc);
            }
        }
        /// <summary>
        /// 插入下载时间
        /// </summary>
        public void InsertDownloadTime()
        {
            // Unlike InsertPrintNo, deletes by display name and inserts again by code, so every
            // call replaces the row and refreshes its modifytime.
            string delete = "delete from bill_column where columnname='下载时间'";
            string sqlinsert = "insert into bill_column(columnname,columncode,modifytime,width)values('下载时间','downloadTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
            try
            {
                Session.ExecuteNonQuery(delete);
                Session.ExecuteNonQuery(sqlinsert);
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败", exc);
            }
        }

        /// <summary>
        /// 新增卖家属性列
        /// </summary>
        public void InsertColumnProperty()
        {

            // ExistColumn also returns false on a query error. In that case the ALTER is still
            // attempted, and any error is logged by the private ExecuteNonQuery.
            if (!ExistColumn("productSellPropertys"))
            {
                // Passing true makes the helper call ReloadDbSchema after the ALTER succeeds.
                string updateSql = "alter table bill_order add column productSellPropertys nvarchar(4000) null";
                ExecuteNonQuery(updateSql, true);
            }
        }


        /// <summary>
        /// 新增打印批次号
        /// </summary>
        public void InsertColumnPrintBatchTime()
        {

            // Applies the same guarded ALTER to printBatchTime, stored as nvarchar(100) text
            // rather than a date type.
            if (!ExistColumn("printBatchTime"))
            {
                string updateSql = "alter table bill_order add column printBatchTime nvarchar(100) null";
                ExecuteNonQuery(updateSql, true);
            }
        }
        /// <summary>
        /// 新增打印出的快递单当前页索引和快递单总页数
        /// </summary>
        public void InsertColumnPrintPageIndex()
        {
            // Applies the same guarded ALTER to printPageIndex, an nvarchar(1000) column.
            if (!ExistColumn("printPageIndex"))
            {
                string updateSql = "alter table bill_order add column printPageIndex nvarchar(1000) null";
                ExecuteNonQuery(updateSql, true);
            }
        }



        /// <summary>
        /// 查询表结构是否存在某个字段
        /// </summary>
        /// <param name="columnName">字段名称</param>
        /// <returns>存在返回true，否则返回false。字段名称为空时返回true，如果查询过程出现异常，返回false</returns>
        private bool ExistColumn(string columnName)
        {
            // Treats an empty name as existing, which makes callers skip their ALTER.
            if (string.IsNullOrEmpty(columnName))
            {
                return true;
            }
            try
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.columns where column_name='" + columnName + "'";
                int i = Session.ExecuteScalarToInt(sql);
                // Treats a count above zero as existing; zero or a negative result means the
                // column is missing.
                if (i <= 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("查询字段“" + columnName + "”是否存在时出现异常", ex);
                return false;
            }
        }

        /// <summary>
        /// 执行sql，增加异常判断，用来更新列
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="needReloadSchema"></param>
        private void ExecuteNonQuery(string sql, bool needReloadSchema)
        {
            // Ignores empty SQL without logging.
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }
            // Reads Session once into a local, so the statement and the schema reload use the same
            // reference.
            var session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                // Reloads the schema only after the statement succeeds. A failure skips the reload
                // and is logged with the statement text rather than thrown.
                if (needReloadSchema)
                {
                    session.ReloadDbSchema();
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", exc);
            }
        }

        /// <summary>
        /// 添加物流字段
        /// </summary>
        public void InsertField()
        {
            try
            {
                // Places both fields after the maximum read here. With a maximum of 35, the
                // delivery-time field gets 36 and the price field 37, whether or not the first one
                // was inserted.
                int maxSortIndex = Session.ExecuteScalarToInt("select max(sortindex)  from bill_exportField");
                string sqlMess = "select * from bill_exportField where fieldName='发货时间'";
                int selectmess = Session.ExecuteScalarToInt(sqlMess);
                // Inserts each field only when its lookup returns 0 or less.
                if (selectmess <= 0)
                {
                    string Smess = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('发货时间','deliverytime',1," + (maxSortIndex + 1) + ",'" + DateTime.Now.ToString() + "')";
                    Session.ExecuteNonQuery(Smess);
                }
                string sqlM = "select * from bill_exportField where fieldName='商品价格'";
                int selectm = Session.ExecuteScalarToInt(sqlM);
                if (selectm <= 0)
                {
                    string s = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('商品价格','price',1," + (maxSortIndex + 2) + ",'" + DateTime.Now.ToString() + "')";
                    Session.ExecuteNonQuery(s);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("插入商品信息失败", exc);
            }
        }


        public void CreateJDTable()
        {
            // Skips Access; otherwise creates bill_JDWaybill when INFORMATION_SCHEMA.TABLES has no
            // row for it.
            if (AppConfig.DbType != DbTypeEnum.Access)
            {
                string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_JDWaybill'";
                int i = Session.ExecuteScalarToInt(sql);
                if (i <= 0)
                {
                    try
                    {
                        sql = @"create table bill_JDWaybill(id int identity(1,1) primary key,orderCode nvarchar(100),waybillCode nvarchar(100),createTime datetime)";
                        Session.ExecuteNonQuery(sql);
                    }
                    catch (Exception)
                    {
                        Log.WriteLog("添加表bill_JDWaybill出错");
                    }
                }
                else
                {
                    // When the table exists but the createTime lookup returns nothing, drops the
                    // table and creates it again with the same definition, which discards its
                    // rows.
                    string sql2 = "select count(*) from INFORMATION_SCHEMA.columns where column_name='createTime'";
                    int i2 = Session.ExecuteScalarToInt(sql2);
                    if (i2 <= 0)
                    {
                        try
                        {
                            string sql3 = "drop table bill_JDWaybill";
                            Session.ExecuteNonQuery(sql3);

                            string sql1 = "create table bill_JDWaybill(id int identity(1,1) primary key,orderCode nvarchar(100),waybillCode nvarchar(100),createTime datetime)";
                            Session.ExecuteNonQuery(sql1);
                        }
                        catch (Exception)
                        {
                            Log.WriteLog("添加表bill_JDWaybill出错");
                        }
                    }
                }

            }
        }

        public void DefaultNums()
        {
            string sql = string.Empty;
            // Adds nums to the DFH grid at the current maximum sortindex when no DFH row has that
            // display name. By contrast, updateBaseDate10021 checks by column code and places nums
            // before logisticsCompany.
            Bill_gridColumn gridcolum = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='数量' and gridcode='DFH'");

            if (gridcolum == null)
            {
                int i = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                sql = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n" + "values('待发货订单列表','DFH','数量','nums'," + i + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";

            }

            try
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    Session.ExecuteNonQuery(sql);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog("数据库修改失败", exc);
            }
        }

        public void DeleteUserConfigBySection()
        {
            // Removes the whole CNSinglePrint section under AppConfig from the user configuration.
            ToolServer.ConfigData.DeleteUserConfigBySection("AppConfig", "CNSinglePrint");
        }



        /// <summary>
        /// 插入重量
        /// </summary>
         public void InsertWeight()
         {
             // Uses the same count-then-insert as InsertPrintNo, for the weight column definition.
             string sqlselect = "select count(*) from bill_column where columncode='weight'";
             string sqlinsert = "insert into bill_column(columnname,columncode,modifytime,width)values('重量','weight','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
             int count;
             try
             {
                 count = Session.ExecuteScalarToInt(sqlselect);
                 if (count <= 0)
                 {
                     Session.ExecuteNonQuery(sqlinsert);
                 }
             }
             catch (Exception exc)
             {
                 Log.WriteLog("数据库修改失败", exc);
             }
         }

         /// <summary>
         /// 插入订单自定义编码
         /// </summary>
         public void InsertOuterCode()
         {
             // Uses the same pattern for outerCode. The check is by column code, so a row whose
             // display name was changed still counts as present.
             string sqlselect = "select count(*) from bill_column where columncode='outerCode'";
             string sqlinsert = "insert into bill_column(columnname,columncode,modifytime,width)values('商家编码','outerCode','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
             int count;
             try
             {
                 count = Session.ExecuteScalarToInt(sqlselect);
                 if (count <= 0)
                 {
                     Session.ExecuteNonQuery(sqlinsert);
                 }
             }
             catch (Exception exc)
             {
                 Log.WriteLog("数据库修改失败", exc);
             }
         }

         /// <summary>
         /// 新增重量列
         /// </summary>
         public void InsertColumnWeight()
         {
             // Adds a nullable nvarchar(20) weight column to each of three tables separately. Each
             // check filters by table and column name, so one table already having the column does
             // not stop the others. These counts run outside any try.
             string sqlBillOrderSelect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='weight'";
             int countBillOrder = Session.ExecuteScalarToInt(sqlBillOrderSelect);
             if (countBillOrder <= 0)
             {
                 string sqlBillOrderUpdate = "alter table bill_order add column weight nvarchar(20) null";
                 ExecuteNonQuery(sqlBillOrderUpdate, true);
             }


             string sqlOrderProductselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderproduct' and column_name='weight'";
             int countOrderProduct = Session.ExecuteScalarToInt(sqlOrderProductselect);
             if (countOrderProduct <= 0)
             {
                 string sqlOrderProductupdate = "alter table bill_orderproduct add column weight nvarchar(20) null";
                 ExecuteNonQuery(sqlOrderProductupdate, true);
             }

             string sqlBillItemselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_itemShortName' and column_name='weight'";
             int countBillItem = Session.ExecuteScalarToInt(sqlBillItemselect);
             if (countBillItem <= 0)
             {
                 string sqlBillItemupdate = "alter table bill_itemShortName add column weight nvarchar(20) null";
                 ExecuteNonQuery(sqlBillItemupdate, true);
             }
         }

        /// <summary>
         /// 插入最后发货时间
        /// </summary>
         public void InsertColumnShipTime()
         {
             // Adds lastShipTime as a datetime column, unlike the text columns added elsewhere.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='lastShipTime'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column lastShipTime datetime";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }
         /// <summary>
         /// 插入订单快递单打印次数
         /// </summary>
         public void InsertColumnPrintCount()
         {
             // Adds printCount as int; existing rows hold NULL in it because no default is given.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printCount'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column printCount int";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }
        /// <summary>
        /// 插入承诺发货时间
        /// </summary>
         public void InsertShipTime()
         {
             // Adds the display definition for lastShipTime, the column that InsertColumnShipTime
             // adds to bill_order. The two methods query separately and do not depend on each
             // other.
             string sqlselect = "select count(*) from bill_column where columncode='lastShipTime'";
             string sqlinsert = "insert into bill_column(columnname,columncode,modifytime,width)values('承诺发货时间','lastShipTime','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
             int count;
             try
             {
                 count = Session.ExecuteScalarToInt(sqlselect);
                 if (count <= 0)
                 {
                     Session.ExecuteNonQuery(sqlinsert);
                 }
             }
             catch (Exception exc)
             {
                 Log.WriteLog("数据库修改失败", exc);
             }
         }
         /// <summary>
         /// 插入打印次数
         /// </summary>
         public void InsertPrintCount()
         {
             // Adds the display definition matching the printCount column from
             // InsertColumnPrintCount.
             string sqlselect = "select count(*) from bill_column where columncode='printCount'";
             string sqlinsert = "insert into bill_column(columnname,columncode,modifytime,width)values('打印次数','printCount','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
             int count;
             try
             {
                 count = Session.ExecuteScalarToInt(sqlselect);
                 if (count <= 0)
                 {
                     Session.ExecuteNonQuery(sqlinsert);
                 }
             }
             catch (Exception exc)
             {
                 Log.WriteLog("数据库修改失败", exc);
             }
         }

         /// <summary>
         /// 插入物流打印时间
         /// </summary>
         public void InsertPrintTime()
         {
             // Reads the maximum outside the try, so an error here reaches the caller; the new
             // field is then given that maximum as its sortIndex.
             int maxSortIndex = Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField ");
             string sqlselect = "select count(*) from bill_exportField where fieldName='打印时间'";
             // Uses getdate(), so modifyTime comes from the database clock rather than the
             // client's.
             string sqlinsert = "insert into bill_exportField (fieldName,fieldCode,canExport,sortIndex,modifyTime) values('打印时间','logisticsPrintTime',1," + maxSortIndex + ",getdate())";
             try
             {  
                 int count = Session.ExecuteScalarToInt(sqlselect);
                 if (count <= 0)
                 {
                     Session.ExecuteNonQuery(sqlinsert);
                 }
             }
             catch (Exception exc)
             {
                 Log.WriteLog("数据库修改失败", exc);
             }
         }

        public void CreateRefundOrder()
         {
             // Creates bill_refundOrder when INFORMATION_SCHEMA.TABLES has no row for it. The id
             // is an identity column starting at 1, and the amount columns use money.
             string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_refundOrder'";
             int i = Session.ExecuteScalarToInt(sql);
             if (i <= 0)
             {
                 try
                 {
                    sql = @"create table bill_refundOrder
                            (
	                            id int identity(1,1),
	                            shopId int, 
	                            orderCode nvarchar(255),
	                            refundId nvarchar(100),
	                            confirmTime datetime,
	                            refundReason nvarchar(255),
	                            refundStatus int,
	                            refundType int,
	                            orderAmount money,
	                            refundAmount money,
	                            skuId nvarchar(100),
	                            outerId  nvarchar(100),
	                            outerGoodsId nvarchar(100),
	                            discountAmount money,
	                            goodsPrice money,
	                            goodsNumber nvarchar(50),
	                            goodsId nvarchar(100),
	                            goodsName nvarchar(500),
	                            goodImage nvarchar(100),
	                            trackingNumber nvarchar(100),
	                            createdTime datetime
                            )";
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception)
                {
                    Log.WriteLog("添加表bill_refundOrder出错");
                }
             }
         }

         /// <summary>
         /// 获取菜鸟电子面单id
         /// </summary>
         /// <returns></returns>
         public IList<Bill_Express> GetExpressId()
         {
             // Creates a new OrderPrintByCaiNiaoDao on every call and returns its result
             // unchanged.
             OrderPrintByCaiNiaoDao orderPrintByCaiNiaoDao = new OrderPrintByCaiNiaoDao();
             return orderPrintByCaiNiaoDao.GetExpressId();
         }

         /// <summary>
         /// 清除物流垃圾数据
         /// </summary>
         /// <param name="id"></param>
         public void DelExpress(int id)
         {
             // Forwards the id to a new OrderPrintByCaiNiaoDao without checking it.
             OrderPrintByCaiNiaoDao orderPrintByCaiNiaoDao = new OrderPrintByCaiNiaoDao();
             orderPrintByCaiNiaoDao.DelExpress(id); 
         }

         /// <summary>
        /// 插入拼多多地区编号
        /// </summary>
         public void InsertColumnPddDistrictId()
         {
             // Adds pddReceiverDistrictId as an int column, using the same count-then-ALTER as the
             // other column methods.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverDistrictId'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column pddReceiverDistrictId int";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }

         /// <summary>
         /// 插入敏感加解密字段
         /// </summary>
         public void InsertOrderFiled()
         {
             // Adds three text columns (encryptedData, signature and ver), each checked on its own
             // so that a partial earlier run is completed. encryptedData starts as nvarchar(4000);
             // UpdateEncyptDataLength changes it to ntext only if it already exists, so that
             // method must run after this one.
             string sqlselect1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
             int count1 = Session.ExecuteScalarToInt(sqlselect1);
             if (count1 <= 0)
             {
                 string sqlupdate1 = "alter table bill_order add column encryptedData nvarchar(4000)";
                 ExecuteNonQuery(sqlupdate1, true);
             }

             string sqlselect2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='signature'";
             int count2 = Session.ExecuteScalarToInt(sqlselect2);
             if (count2 <= 0)
             {
                 string sqlupdate2 = "alter table bill_order add column signature nvarchar(255)";
                 ExecuteNonQuery(sqlupdate2, true);
             }

             string sqlselect3 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='ver'";
             int count3 = Session.ExecuteScalarToInt(sqlselect3);
             if (count3 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column ver nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }
         }

         /// <summary>
         /// Adds pddReceiverDistrict as nvarchar(100) when bill_order lacks it.
         /// </summary>
         public void InsertPddReceiverdistrictFiled()
         {
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverDistrict'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column pddReceiverDistrict nvarchar(100)";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }

         /// <summary>
         /// Adds pddReceiverStreetAddress as nvarchar(100) when bill_order lacks it.
         /// </summary>
         public void InsertPddReceiverstreetaddressFiled()
         {
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='pddReceiverStreetAddress'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column pddReceiverStreetAddress nvarchar(100)";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }

         /// <summary>
         /// 插入顺丰订单字段
         /// </summary>
         public void InsertSFFiled()
         { 
             // Adds nine nvarchar(100) columns to bill_order, with one check and ALTER per column,
             // so a rerun adds only those still missing. UpdateTwodimensioncodeLength later widens
             // twoDimensionCode to 200.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='codingMapping'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column codingMapping nvarchar(100)";
                 ExecuteNonQuery(sqlupdate, true);
             }


             string sqlselect1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='codingMappingOut'";
             int count1 = Session.ExecuteScalarToInt(sqlselect1);
             if (count1 <= 0)
             {
                 string sqlupdate1 = "alter table bill_order add column codingMappingOut  nvarchar(100)";
                 ExecuteNonQuery(sqlupdate1, true);
             }

             string sqlselect2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='limitTypeCode'";
             int count2 = Session.ExecuteScalarToInt(sqlselect2);
             if (count2 <= 0)
             {
                 string sqlupdate2 = "alter table bill_order add column limitTypeCode nvarchar(100)";
                 ExecuteNonQuery(sqlupdate2, true);
             }

             string sqlselect3 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='payType'";
             int count3 = Session.ExecuteScalarToInt(sqlselect3);
             if (count3 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column payType nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }

             string sqlselect4 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='printIcon'";
             int count4 = Session.ExecuteScalarToInt(sqlselect4);
             if (count4 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column printIcon nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }

             string sqlselect5 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='proCode'";
             int count5 = Session.ExecuteScalarToInt(sqlselect5);
             if (count5 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column proCode nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }

             string sqlselect6 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='proCodeUrl'";
             int count6 = Session.ExecuteScalarToInt(sqlselect6);
             if (count6 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column proCodeUrl nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }

             string sqlselect7 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='sourceTransferCode'";
             int count7 = Session.ExecuteScalarToInt(sqlselect7);
             if (count7 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column sourceTransferCode nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }

             string sqlselect8 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='twoDimensionCode'";
             int count8 = Session.ExecuteScalarToInt(sqlselect8);
             if (count8 <= 0)
             {
                 string sqlupdate3 = "alter table bill_order add column twoDimensionCode nvarchar(100)";
                 ExecuteNonQuery(sqlupdate3, true);
             }
         }

         public void UpdateOuterCodeLength()
         {
             // Widens outerCode and skuOuterCode on bill_orderProduct to nvarchar(200), only for
             // columns that exist. Running it again applies the same type again.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderProduct' and column_name='outerCode'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count > 0)
             {
                 string sqlupdate = "alter table bill_orderProduct alter column outerCode nvarchar(200)";
                 ExecuteNonQuery(sqlupdate, true);
             }

             string sqlselect1 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_orderProduct' and column_name='skuOuterCode'";
             int count1 = Session.ExecuteScalarToInt(sqlselect1);
             if (count1 > 0)
             {
                 string sqlupdate1 = "alter table bill_orderProduct alter column skuOuterCode nvarchar(200)";
                 ExecuteNonQuery(sqlupdate1, true);
             }
         }

         public void UpdateEncyptDataLength()
         {
             // Changes encryptedData to ntext when it exists; if InsertOrderFiled has not added it
             // yet, nothing happens.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='encryptedData'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count > 0)
             {
                 string sqlupdate = "alter table bill_order alter column encryptedData ntext";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }

         /// <summary>
         /// 插入风控状态字段
         /// </summary>
         public void InsertControlStateFiled()
         {
             // Adds riskControlStatus to bill_order as an int column when it is missing.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='riskControlStatus'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count <= 0)
             {
                 string sqlupdate = "alter table bill_order add column riskControlStatus int";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }


         public void InsertControlStateColumn()
         {
             // Checks the definition row and the DFH grid row separately, so either one can be
             // added alone. Neither step is inside a try.
             string sqlselect1 = "select count(columnname) from bill_column where columncode='riskControlState'";
             int countBillcolumn = Session.ExecuteScalarToInt(sqlselect1);
             if (countBillcolumn <= 0)
             {
                 string sqlinsert1 = "insert into bill_column (columnName,columnCode,modifyTime)" + "values('风控状态','riskControlState','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsert1);
             }
             string sqlselect = "select count(columnname) from Bill_gridColumn where columncode='riskControlState' and gridcode='DFH'";
             int countBillGridColumn = Session.ExecuteScalarToInt(sqlselect);
             if (countBillGridColumn <= 0)
             {
                 // Places the column right after logisticsNo: if logisticsNo is at sortindex 8,
                 // this one gets 9.
                 int index = Session.ExecuteScalarToInt("select sortindex from Bill_gridColumn where columncode='logisticsNo' and gridcode='DFH'");
                 index++;
                 sqlselect1 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('待发货订单列表','DFH','风控状态','riskControlState'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlselect1);
             }
         }


         public IList<Bill_LogisticsNoCount> GetLogisticsNoCountIds()
         {
             // Sets the cutoff to six calendar months before now and returns the full entities
             // whose modifytime is earlier. The DateTime becomes text through its default
             // ToString, so the literal in the filter follows the current culture's date format.
             var date = DateTime.Now.AddMonths(-6);
             return Session.GetEntityListByWhere<Bill_LogisticsNoCount>("modifytime < '" + date + "'");
         }

         public void DelLogisticsNoCount(int id)
         {
             // Passes the id as a format argument filling {0} in the where string.
             Session.DeleteByWhere<Bill_LogisticsNoCount>("id={0}", id);
         }

         public void UpdateTwodimensioncodeLength()
         {
             // Widens twoDimensionCode from the nvarchar(100) given by InsertSFFiled to
             // nvarchar(200); it does nothing until that column exists.
             string sqlselect = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_order' and column_name='twoDimensionCode'";
             int count = Session.ExecuteScalarToInt(sqlselect);
             if (count > 0)
             {
                 string sqlupdate = "alter table bill_order alter column twoDimensionCode nvarchar(200)";
                 ExecuteNonQuery(sqlupdate, true);
             }
         }


         public void InsertSFRemarkColumn()
         {
         }

         public void CreateMaskShop()
         {
             // Skips Access; otherwise creates bill_MallMaskShop when INFORMATION_SCHEMA.TABLES
             // lacks it, including two spare nvarchar custom columns.
             if (AppConfig.DbType != DbTypeEnum.Access)
             {
                 string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_MallMaskShop'";
                 int i = Session.ExecuteScalarToInt(sql);
                 if (i <= 0)
                 {
                     try
                     {
                         sql = @"create table bill_MallMaskShop 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							mallMaskId nvarchar(255),
							mallMaskName nvarchar(1000),
							modifyTime datetime,
                            custom1 nvarchar(100),
                            custom2 nvarchar(100)
							)";
                         Session.ExecuteNonQuery(sql);
                     }
                     catch (Exception)
                     {
                         Log.WriteLog("添加表bill_LogisticsNoCount出错");
                     }
                 }
             }
         }

         public void InsertDDShopColumn()
         {
             // Ensures two columns, ddshopcode and ddshopname. Each gets a bill_column definition
             // plus a row in each of the DFH, YFH and SY grids, and every piece is checked on its
             // own.
             string sqlselect = "select count(columnname) from bill_column where columncode='ddshopcode'";
             int countBillcolumn = Session.ExecuteScalarToInt(sqlselect, null);
             if (countBillcolumn <= 0)
             {
                 string sqlinsert = "insert into bill_column (columnName,columnCode,modifyTime)" + "values('代打店铺编码','ddshopcode','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsert);
             }
             string sqlselectGridColumn = "select count(columnname) from Bill_gridColumn where columncode='ddshopcode' and gridcode='DFH'";
             int countBillGridColumn = Session.ExecuteScalarToInt(sqlselectGridColumn, null);
             if (countBillGridColumn <= 0)
             {
                 // Puts each grid row after that grid's current maximum. Because the maximum is
                 // read again for every insert, a DFH grid whose maximum is 20 gives ddshopcode 21
                 // and ddshopname 22.
                 int index = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                 index++;
                 string sqlinsertGridcolumn = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('待发货订单列表','DFH','代打店铺编码','ddshopcode'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsertGridcolumn);
             }
             // Handles the YFH grid, whose rows carry that grid's own gridname text; the SY block
             // below does the same for SY.
             string sqlselectGridColumn1 = "select count(columnname) from Bill_gridColumn where columncode='ddshopcode' and gridcode='YFH'";
             int countBillGridColumn1 = Session.ExecuteScalarToInt(sqlselectGridColumn1, null);
             if (countBillGridColumn1 <= 0)
             {
                 int index = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='YFH'");
                 index++;
                 string sqlinsertGridcolumn1 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('已发货订单列表','YFH','代打店铺编码','ddshopcode'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsertGridcolumn1);
             }
             string sqlselectGridColumn2 = "select count(columnname) from Bill_gridColumn where columncode='ddshopcode' and gridcode='SY'";
             int countBillGridColumn2 = Session.ExecuteScalarToInt(sqlselectGridColumn2, null);
             if (countBillGridColumn2 <= 0)
             {
                 int index = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='SY'");
                 index++;
                 string sqlinsertGridcolumn2 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('所有订单列表','SY','代打店铺编码','ddshopcode'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsertGridcolumn2);
             }



             string sqlselect1 = "select count(columnname) from bill_column where columncode='ddshopname'";
             int countBillcolumn1 = Session.ExecuteScalarToInt(sqlselect1, null);
             if (countBillcolumn1 <= 0)
             {
                 string sqlinsert = "insert into bill_column (columnName,columnCode,modifyTime)" + "values('代打店铺名称','ddshopname','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsert);
             }
             string sqlselectGridColumn3 = "select count(columnname) from Bill_gridColumn where columncode='ddshopname' and gridcode='DFH'";
             int countBillGridColumn3 = Session.ExecuteScalarToInt(sqlselectGridColumn3, null);
             if (countBillGridColumn3 <= 0)
             {
                 int index = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                 index++;
                 string sqlinsertGridcolumn = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('待发货订单列表','DFH','代打店铺名称','ddshopname'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsertGridcolumn);
             }
             string sqlselectGridColumn4 = "select count(columnname) from Bill_gridColumn where columncode='ddshopname' and gridcode='YFH'";
             int countBillGridColumn4 = Session.ExecuteScalarToInt(sqlselectGridColumn4, null);
             if (countBillGridColumn4 <= 0)
             {
                 int index = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='YFH'");
                 index++;
                 string sqlinsertGridcolumn1 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('已发货订单列表','YFH','代打店铺名称','ddshopname'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsertGridcolumn1);
             }
             string sqlselectGridColumn5 = "select count(columnname) from Bill_gridColumn where columncode='ddshopname' and gridcode='SY'";
             int countBillGridColumn5 = Session.ExecuteScalarToInt(sqlselectGridColumn5, null);
             if (countBillGridColumn5 <= 0)
             {
                 int index = Session.ExecuteScalarToInt("select max(sortindex) from bill_gridColumn where gridcode='SY'");
                 index++;
                 string sqlinsertGridcolumn2 = "insert into Bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)" + "values('所有订单列表','SY','代打店铺名称','ddshopname'," + index + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                 Session.ExecuteNonQuery(sqlinsertGridcolumn2);
             }

         }

         public void UpdateOrderCodeName()
         {
             // Changes the orderCode display label from 订单编号 to 代打订单号, in bill_column and in the
             // DFH, YFH, SY and TKZ grids.
             string sqlselect = "select count(columnname) from bill_column where columnname='代打订单号'";
             int countBillcolumn = Session.ExecuteScalarToInt(sqlselect, null);
             // Renames only when the new label is absent and the old one is present, so a second
             // run changes nothing.
             if (countBillcolumn <= 0)
             {
                 sqlselect = "select count(columnname) from bill_column where columnname='订单编号'";
                 countBillcolumn = Session.ExecuteScalarToInt(sqlselect, null);
                 if (countBillcolumn > 0)
                 {
                     // Matches the update by columncode rather than by the label checked above, so
                     // every orderCode row in bill_column gets the new label.
                     string sqlinsert = "update bill_column set columnname='代打订单号' where columncode='orderCode'";
                     Session.ExecuteNonQuery(sqlinsert);
                 }

             }
             string sqlselectGridColumn = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='DFH'";
             int countBillGridColumn = Session.ExecuteScalarToInt(sqlselectGridColumn, null);
             if (countBillGridColumn <= 0)
             {
                 sqlselectGridColumn = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='DFH'";
                 countBillGridColumn = Session.ExecuteScalarToInt(sqlselectGridColumn, null);
                 if (countBillGridColumn > 0)
                 {
                     string sqlinsertGridcolumn = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='DFH'";
                     Session.ExecuteNonQuery(sqlinsertGridcolumn);
                 }

             }
             string sqlselectGridColumn1 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='YFH'";
             int countBillGridColumn1 = Session.ExecuteScalarToInt(sqlselectGridColumn1, null);
             if (countBillGridColumn1 <= 0)
             {
                 sqlselectGridColumn1 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='YFH'";
                 countBillGridColumn1 = Session.ExecuteScalarToInt(sqlselectGridColumn1, null);
                 if (countBillGridColumn1 > 0)
                 {
                     string sqlinsertGridcolumn1 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='YFH'";
                     Session.ExecuteNonQuery(sqlinsertGridcolumn1);
                 }

             }
             string sqlselectGridColumn2 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='SY'";
             int countBillGridColumn2 = Session.ExecuteScalarToInt(sqlselectGridColumn2, null);
             if (countBillGridColumn2 <= 0)
             {
                 sqlselectGridColumn2 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='SY'";
                 countBillGridColumn2 = Session.ExecuteScalarToInt(sqlselectGridColumn2, null);
                 if (countBillGridColumn2 > 0)
                 {
                     string sqlinsertGridcolumn2 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='SY'";
                     Session.ExecuteNonQuery(sqlinsertGridcolumn2);
                 }

             }
             // Handles TKZ only in this method; the grid-column methods above touch DFH, YFH and
             // SY.
             string sqlselectGridColumn3 = "select count(columnname) from Bill_gridColumn where columnname='代打订单号' and gridcode='TKZ'";
             int countBillGridColumn3 = Session.ExecuteScalarToInt(sqlselectGridColumn3, null);
             if (countBillGridColumn3 <= 0)
             {
                 sqlselectGridColumn3 = "select count(columnname) from Bill_gridColumn where columnname='订单编号' and gridcode='TKZ'";
                 countBillGridColumn3 = Session.ExecuteScalarToInt(sqlselectGridColumn3, null);
                 if (countBillGridColumn3 > 0)
                 {
                     string sqlinsertGridcolumn3 = "update bill_gridColumn set columnname='代打订单号' where columncode='orderCode' and gridcode='TKZ'";
                     Session.ExecuteNonQuery(sqlinsertGridcolumn3);
                 }

             }

         }

         /// <summary>
         /// 修改Bill_column  和其他报表
         /// </summary>
       public   void  UpdataBill_column() {

          string sqlselect = "select ID  from  bill_column where columnCode ='Buyercustom3'";
           // Uses the scalar ID as an existence test: the insert runs when the returned value is 0
           // or less.
           int countBillcolumn = Session.ExecuteScalarToInt(sqlselect);
           string sql = "";
           if (countBillcolumn <= 0)
           {
               // Adds the Buyercustom3 definition with its display name; the next two blocks do
               // the same for refundRemark and salerCustom1.
               sql = "insert  into bill_column(columnName,columnCode,modifyTime) values('商家sku编码','Buyercustom3','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
               Session.ExecuteNonQuery(sql);
           }

           int count =Session.ExecuteScalarToInt("select ID  from  bill_column where columnCode ='refundRemark'");
            if(count <=0)
            {
                sql = "insert  into bill_column(columnName,columnCode,modifyTime) values('加价发顺丰','refundRemark','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                Session.ExecuteNonQuery(sql);
            }

         int count1=  Session.ExecuteScalarToInt("select ID  from  bill_column where columnCode ='salerCustom1'");
            if(count1 <=0)
            {
                sql = "insert  into bill_column(columnName,columnCode,modifyTime) values('回传状态','salerCustom1','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";
                Session.ExecuteNonQuery(sql);
            }


         // Renames the DFH and YFH grids only when a row for that grid code exists. Each run sets
         // the same name, so repeated runs leave the same result.
         int count2=    Session.ExecuteScalarToInt("select count(*)  from  bill_grid where gridCode ='DFH'");
             if(count2 >0)
             {
                 Session.ExecuteNonQuery("update  bill_grid set gridName='待回传订单列表' where  gridCode='DFH'");
             }

         int count3=    Session.ExecuteScalarToInt("select count(*)  from  bill_grid where gridCode ='YFH'");
             if(count3 >0)
             {
                 Session.ExecuteNonQuery("update  bill_grid set gridName='已回传订单列表' where  gridCode='YFH'");
             }

       }
    }
}
