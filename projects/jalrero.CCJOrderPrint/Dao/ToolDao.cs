// ToolDao: the dao of this tool's ToolService (part 022, with its UpdateData half); no part of this tool holds it. Written after the 1号店 tool's
// ToolDao (part 091, whose patch numbers this service's follow) and the Dangdang tool's written copy, with the members the service calls: the order
// list's columns (销售属性, 提货单打印状态) and the export's fields (商品价格, 付款时间, 发货时间, 店铺名称, 付款方式) kept in bill_column,
// bill_gridColumn and bill_exportField, the orders' indexes, the waybill-number table and the encrypted receiver columns where an older database
// lacks them, and the base-data refresh of the express-slip templates (ToolServer's last update times, the login domain). The tool's database
// gets its tables from DB/zhe800order.sql, so its upgrade script (GetUpdateSql) holds no versions of its own.
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao, IDaoBase
    {
        private string _loginDomainName = string.Empty;

        /// <summary>
        /// 导出字段：商品价格；列：ppcod码
        /// </summary>
        public void InsertBaseData()
        {
            AddExportField("商品价格", "price", 32);
            try
            {
                Session session = Session;
                session.ExecuteNonQuery("delete from bill_column where columnName = {0}", "ppcod码");
                session.ExecuteNonQuery("insert into bill_column (columnName, columnCode, modifyTime, width) values ({0}, {1}, {2}, 0)", "ppcod码", "ppcod", DateTime.Now);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入商品信息失败", ex);
            }
        }

        /// <summary>
        /// 待发货订单列表的列：提货单打印状态（放在最后）
        /// </summary>
        public void updateBaseDate10031()
        {
            AddGridColumn("待发货订单列表", "提货单打印状态", "isBillOfLoadingPrinted");
        }

        /// <summary>
        /// 导出字段：付款时间（放在最后）
        /// </summary>
        public void updateBaseDate10032()
        {
            AddExportField("付款时间", "payTime", Session.ExecuteScalarToInt("select max(sortIndex) from bill_exportField where fieldName <> {0}", "付款时间") + 1);
        }

        /// <summary>
        /// 导出字段：发货时间、店铺名称、付款方式
        /// </summary>
        public void updateBaseDate10033()
        {
            AddExportField("发货时间", "deliverytime", 33);
            AddExportField("店铺名称", "shopName", 34);
            AddExportField("付款方式", "payacounttype", 35);
        }

        /// <summary>
        /// 列表的列：同名的先删除再插入，排在待发货列表的最后
        /// </summary>
        private void AddGridColumn(string gridName, string columnName, string columnCode)
        {
            try
            {
                Session session = Session;
                int sortIndex = session.ExecuteScalarToInt("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' and columnName <> {0}", columnName) + 1;
                session.ExecuteNonQuery("delete from bill_column where columnName = {0}", columnName);
                session.ExecuteNonQuery("insert into bill_column (columnName, columnCode, modifyTime, width) values ({0}, {1}, {2}, 100)", columnName, columnCode, DateTime.Now);
                session.ExecuteNonQuery("delete from bill_gridColumn where gridCode = 'DFH' and columnName = {0}", columnName);
                session.ExecuteNonQuery("insert into bill_gridColumn (gridName, gridCode, columnName, columnCode, sortIndex, modifyTime) values ({0}, 'DFH', {1}, {2}, {3}, {4})",
                    gridName, columnName, columnCode, sortIndex, DateTime.Now);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 导出字段：同名的先删除再插入
        /// </summary>
        private void AddExportField(string name, string code, int sortIndex)
        {
            try
            {
                Session session = Session;
                session.ExecuteNonQuery("delete from bill_exportField where fieldName = {0}", name);
                session.ExecuteNonQuery("insert into bill_exportField (fieldName, fieldCode, canExport, sortIndex, modifyTime) values ({0}, {1}, 1, {2}, {3})", name, code, sortIndex, DateTime.Now);
            }
            catch (Exception ex)
            {
                Log.WriteLog("插入导出字段" + name + "失败", ex);
            }
        }

        /// <summary>
        /// 运单号记录表 bill_LogisticsNoCount（没有时创建）
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            if (Session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = {0}", "bill_LogisticsNoCount") <= 0)
            {
                ExecuteNonQuery("create table bill_LogisticsNoCount (id integer primary key autoincrement, shopId int, shopName nvarchar(100), orderCode nvarchar(255), logisticsNo nvarchar(1000), modifyTime datetime)");
            }
        }

        /// <summary>
        /// 订单的加密字段 encryptedData、signature、ver（没有时添加）
        /// </summary>
        public void InsertOrderFiled()
        {
            foreach (string[] column in new[] { new[] { "encryptedData", "nvarchar(4000)" }, new[] { "signature", "nvarchar(255)" }, new[] { "ver", "nvarchar(100)" } })
            {
                if (Session.ExecuteScalarToInt("select count(*) from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = {0} and COLUMN_NAME = {1}", "bill_order", column[0]) <= 0)
                {
                    ExecuteNonQuery("alter table bill_order add column " + column[0] + " " + column[1]);
                }
            }
        }

        /// <summary>
        /// 工具数据库的升级脚本：表由 DB/zhe800order.sql 建立，没有版本升级
        /// </summary>
        public string GetUpdateSql()
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root></root>";
        }

        /// <summary>
        /// 更新快递单模版名称（没有名称的取快递公司名称）
        /// </summary>
        public void UpdateShipTemplateName()
        {
            ExecuteNonQuery("update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null");
        }

        /// <summary>
        /// 取登录管理部的域名
        /// </summary>
        public string GetLoginDomainName()
        {
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
            return _loginDomainName;
        }

        public DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 插入或者更新一个实体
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
        /// 删除带删除标记（=1）的数据
        /// </summary>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            Session.DeleteByWhere<T>(delFieldName + "=1");
        }

        /// <summary>
        /// 执行结构修改：出错时记下日志，成功后重读表结构
        /// </summary>
        private void ExecuteNonQuery(string sql)
        {
            Session session = Session;
            try
            {
                session.ExecuteNonQuery(sql);
                session.ReloadDbSchema();
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败,执行语句:" + sql + "出错", ex);
            }
        }
    }
}
