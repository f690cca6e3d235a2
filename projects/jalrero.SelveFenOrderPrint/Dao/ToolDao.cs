// ToolDao: the Dao of ToolService (part 138; no part of this tool holds it), after the ZZPT tool's written copy: the vendor-server sync's members,
// the tool's database upgrades after the JD tool's (part 165: 10009 adds the bill-of-loading print state to the 待发货 list, 10010 the pay time to
// the export fields), the Yihaodian tool's (part 091: the order indexes, the waybill-count table) and the Pinduoduo tool's (part 124: the print
// count and the order's encrypted fields), in SQLite's form. 10017 names an upgrade that no part holds; DB/weidianorder.sql already holds it.
using System;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SelveFenOrderPrint.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        private string _loginDomainName;

        /// <summary>
        /// 升级数据库10017（表结构已由DB/weidianorder.sql建成最新）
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

        /// <summary>
        /// 订单表缺少的列（已有的略过）
        /// </summary>
        private void AddOrderColumns(params string[] columnAndTypes)
        {
            System.Data.DataTable order = Session.GetDataTable("select * from bill_order where 1=0");
            for (int i = 0; i + 1 < columnAndTypes.Length; i += 2)
            {
                if (!order.Columns.Contains(columnAndTypes[i]))
                {
                    Session.ExecuteNonQuery("alter table bill_order add column " + columnAndTypes[i] + " " + columnAndTypes[i + 1]);
                }
            }
        }

        /// <summary>
        /// 订单表增加打印次数列
        /// </summary>
        public void InsertColumnPrintCount()
        {
            AddOrderColumns("printCount", "int");
        }

        /// <summary>
        /// 列表列增加打印次数
        /// </summary>
        public void InsertPrintCount()
        {
            if (Session.ExecuteScalarToInt("select count(*) from bill_column where columncode='printCount'") <= 0)
            {
                Session.Insert(new Bill_column { Columnname = "打印次数", Columncode = "printCount", Width = 0, Modifytime = DateTime.Now });
            }
        }

        /// <summary>
        /// 订单表增加加密字段
        /// </summary>
        public void InsertOrderFiled()
        {
            AddOrderColumns("encryptedData", "nvarchar(4000)", "signature", "nvarchar(255)", "ver", "nvarchar(100)");
        }
    }
}
