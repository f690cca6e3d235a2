// ToolDao: the Dao of ToolService (no part of this tool holds it): the vendor-server sync's members as the Mengtui tool's copy has them, and
// the tool's database upgrades after the JD tool's (part 165: 10009 adds the delivery-bill print state to the 待发货 list, 10010 the pay time to
// the export fields) and the Yihaodian tool's (part 091: the order indexes, the waybill-count table), in SQLite's form. 10017 names an upgrade
// that no part holds; the tool's tables (DB/zzptorder.sql) already hold the current form, so it has nothing left to do.
using System;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        private string _loginDomainName;

        /// <summary>
        /// 升级数据库10017（表结构已由DB/zzptorder.sql建成最新）
        /// </summary>
        public void updateBaseDate10017()
        {
        }

        /// <summary>
        /// 待发货订单列表增加提货单打印状态列
        /// </summary>
        public void updateBaseDate10009()
        {
            int sortIndex = DataConvert.ToInt(Session.ExecuteScalar("select max(sortIndex) from bill_gridColumn where gridCode = 'DFH' "));
            Bill_gridColumn entity = new Bill_gridColumn
            {
                Gridname = "待发货订单列表",
                Gridcode = "DFH",
                Columnname = "提货单打印状态",
                Columncode = "isBillOfLoadingPrinted",
                Sortindex = sortIndex + 1,
                Modifytime = DateTime.Now
            };
            Session.DeleteByWhere<Bill_gridColumn>("gridCode = 'DFH' and columnName = '提货单打印状态'");
            Session.Insert(entity);
            try
            {
                Session.ExecuteNonQuery("delete from bill_column where columnName = '提货单打印状态'");
                Session.ExecuteNonQuery("insert into bill_column (columnName,columnCode,modifyTime,width)values('提货单打印状态','isBillOfLoadingPrinted','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" + ",100)");
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
        }

        /// <summary>
        /// 导出字段增加付款时间
        /// </summary>
        public void updateBaseDate10010()
        {
            int sortIndex = DataConvert.ToInt(Session.ExecuteScalar("select max(sortIndex) from bill_exportField "));
            Bill_exportField entity = new Bill_exportField
            {
                Fieldname = "付款时间",
                Fieldcode = "payTime",
                Canexport = true,
                Sortindex = sortIndex + 1,
                Modifytime = DateTime.Now
            };
            Session.DeleteByWhere<Bill_exportField>("Fieldname = '付款时间' and Fieldcode = 'payTime'");
            Session.Insert(entity);
        }

        /// <summary>
        /// 订单表、订单商品表的索引（已有的略过）
        /// </summary>
        public void UpdateSqlofOrder()
        {
            foreach (string sql in new[] { "create index if not exists orderCode on bill_order(orderCode)",
                "create index if not exists orderProductCode on bill_orderproduct(orderCode)",
                "create index if not exists bill_order_id on bill_orderproduct(bill_order_id)" })
            {
                try
                {
                    Session.ExecuteNonQuery(sql);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("创建索引失败", ex);
                }
            }
        }

        /// <summary>
        /// 运单号统计表
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            try
            {
                Session.ExecuteNonQuery(@"create table if not exists bill_LogisticsNoCount (id integer primary key autoincrement, shopId int not null,
                    orderCode nvarchar(255), logisticsNo nvarchar(1000), modifyTime datetime, shopName nvarchar(100))");
            }
            catch (Exception)
            {
                Log.WriteLog("添加表bill_LogisticsNoCount出错");
            }
        }

        /// <summary>
        /// 插入或更新实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        public void InsertOrUpdateEntity<T>(T entity) where T : Renrafen.CommonUtil.BaseEntity
        {
            // A null entity is ignored silently instead of being passed to the session.
            if (entity == null)
            {
                return;
            }

            Session.InsertOrUpdateByKey<T>(entity);
        }
        /// <summary>
        /// 根据字段删除表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delFieldName"></param>
        public void DeleteDataWhichHasDel<T>(string delFieldName) where T : Renrafen.CommonUtil.BaseEntity
        {
            if (string.IsNullOrEmpty(delFieldName))
            {
                return;
            }
            // Every row whose named flag column equals 1 is deleted. The column name goes into the
            // filter as given.
            string strWhere = delFieldName + "=1";
            Session.DeleteByWhere<T>(strWhere);
        }
        /// <summary>
        /// 取表格的最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return ToolServer.BaseData.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新表格的最后更新时间
        /// </summary>
        /// <param name="lastUpdateTime"></param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            ToolServer.BaseData.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
        /// <summary>
        /// 取登录管理部的域名
        /// </summary>
        /// <returns></returns>
        public string GetLoginDomainName()
        {
            // The value is read from config once and then cached. If config returns an empty
            // value, it is read again on every call.
            if (string.IsNullOrEmpty(_loginDomainName))
            {
                _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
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
                // This only fills templates whose name is null. Rows that already have a name are
                // left unchanged.
                string sql = @"update sys_shipTemplate set shipTemplateName=shipCompanyName where shipTemplateName is null";
                Session.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版名称失败", ex);
            }
        }
    }
}
