// OrderListDao: the tool's order list (its downloaded bill_order rows) that the main view shows; no part of this tool holds it, written after the
// Kuaishou tool's (part 254) with the conditions this list offers, its values taken as parameters, and the sort that 排序设置 keeps.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 订单列表：未删除的，按网店、状态、快递单打印状态、最近几天的下单时间、关键字筛选；按排序设置的列排序，未设置时按下单时间倒序
        /// </summary>
        public IList<Bill_order> GetOrderList(OrderListSearchConditionEntity searchEntity)
        {
            string keyWord = (searchEntity.keyWord ?? string.Empty).Trim();
            DateTime since = searchEntity.orderTimeValue > 0 ? ToolServer.Taobao.TaobaoTime.Date.AddDays(-searchEntity.orderTimeValue) : DateTime.MinValue;
            string where = "isdelete=0 and ({0}=0 or shopid={0}) and ({1}<0 or state={1}) and ({2}<0 or ifnull(islogisticsprinted,0)={2}) and ({3}<=0 or tradetime>{4})" +
                " and ({5}='' or ordercode like {6} or buyernick like {6} or receivername like {6} or receivermobile like {6} or logisticsno like {6} or productname like {6} or outercode like {6})" +
                " order by " + SortSql();
            return Session.GetEntityListByWhere<Bill_order>(where, searchEntity.shopId, searchEntity.orderState, searchEntity.printState,
                searchEntity.orderTimeValue, since.ToString("yyyy-MM-dd"), keyWord, "%" + keyWord + "%");
        }

        /// <summary>
        /// 排序：排序设置保存的列（逗号分隔的列代码，订单表里没有的列略过）加排序方式，没有可用的列时按下单时间倒序
        /// </summary>
        private string SortSql()
        {
            string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZZPTOrderPrint", "SortType", "");
            sortType = string.Equals(sortType, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            string sortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZZPTOrderPrint", "SortColumn", "");
            IList<string> tableColumns = new List<string>();
            DataTable tableInfo = Session.GetDataTable("PRAGMA table_info([bill_order])");
            foreach (DataRow row in tableInfo.Rows)
            {
                tableColumns.Add(Convert.ToString(row["name"]).ToLower());
            }
            string[] columns = sortColumn.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Where(c => tableColumns.Contains(c.Trim().ToLower())).ToArray();
            if (columns.Length == 0)
            {
                return "tradetime desc";
            }
            return string.Join(",", columns.Select(c => c.Trim() + " " + sortType));
        }

        public Bill_order GetOrder(int id)
        {
            return Session.GetEntityByKey<Bill_order>(id);
        }

        public void SaveOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
        }

        /// <summary>
        /// 保存商品简称：同一商品（线上标识，没有时按名称）的订单商品都改为此简称，简称库有则改、无则加；简称为空时不改
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            if (string.IsNullOrEmpty(orderProductShortName.Itemshortname))
            {
                return true;
            }
            bool byName = string.IsNullOrEmpty(orderProductShortName.Onlinekey);
            IList<Bill_itemShortName> billShortName = byName
                ? Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", orderProductShortName.Itemname)
                : Session.GetEntityListByWhere<Bill_itemShortName>("onlinekey={0}", orderProductShortName.Onlinekey);
            IList<Bill_orderProduct> billOrderPro = byName
                ? Session.GetEntityListByWhere<Bill_orderProduct>("productName={0}", orderProductShortName.Itemname)
                : Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey={0}", orderProductShortName.Onlinekey);
            foreach (Bill_orderProduct orderPro in billOrderPro)
            {
                orderPro.Shorttitle = orderProductShortName.Itemshortname;
                Session.UpdateByKey(orderPro);
            }
            try
            {
                if (billShortName.Count > 0)
                {
                    billShortName[0].Itemshortname = orderProductShortName.Itemshortname;
                    billShortName[0].Modifytime = DateTime.Now;
                    Session.UpdateByKey(billShortName[0]);
                }
                else
                {
                    orderProductShortName.Modifytime = DateTime.Now;
                    Session.Insert(orderProductShortName);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
                return false;
            }
        }
    }
}
