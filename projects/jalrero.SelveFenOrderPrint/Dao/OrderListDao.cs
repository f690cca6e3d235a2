// OrderListDao: the tool's order list (its downloaded bill_order rows and their lines) that OrderListService (part 138) serves; no part of this
// tool holds it. Written after the other order tools' OrderListDao (the Amazon tool's, part 003, and the Weimob tool's) with the members the
// service calls; the list's conditions are those OrderListService documents (订单状态 0 全部, 1 待发货, 2 已发货, 3 已放弃, 4 已完成,
// 5 退款中; 打印状态 0 全部, 1 已打印, 2 未打印), first in the order of 排序设置 (the Weimob tool's), a page holding PageSize orders.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SelveFenOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>每页订单数</summary>
        public const int PageSize = 100;

        /// <summary>
        /// 列表的条件（参数占位 {n}）：网店、订单状态、打印状态、关键字（订单编号、买家、收货人、运单号）、物流公司、订单类型
        /// </summary>
        private static string ListWhere(int shopId, int orderState, int printState, string keyWord, int orderType, int shipCompanyId, List<object> parms)
        {
            string where = orderState == 3 ? "isdelete=1" : "isdelete=0";
            int[] states = { 0, (int)OrderStateEnum.pay, (int)OrderStateEnum.ship, 0, (int)OrderStateEnum.finish, (int)OrderStateEnum.refunding };
            if (orderState > 0 && orderState < states.Length && states[orderState] > 0)
            {
                where += " and state=" + Param(parms, states[orderState]);
            }
            if (shopId > 0)
            {
                where += " and shopid=" + Param(parms, shopId);
            }
            if (printState == 1)
            {
                where += " and (islogisticsprinted=1 or isdeliveryprinted=1)";
            }
            else if (printState == 2)
            {
                where += " and ifnull(islogisticsprinted,0)=0 and ifnull(isdeliveryprinted,0)=0";
            }
            if (!string.IsNullOrEmpty(keyWord) && keyWord.Trim().Length > 0)
            {
                string like = Param(parms, "%" + keyWord.Trim() + "%");
                where += " and (ordercode like " + like + " or buyernick like " + like + " or receivername like " + like + " or logisticsno like " + like + ")";
            }
            if (shipCompanyId > 0)
            {
                where += " and logisticscompanyid=" + Param(parms, shipCompanyId);
            }
            if (orderType == 7)
            {
                where += " and ifnull(buyermessage,'')<>''";
            }
            else if (orderType == 1)
            {
                where += " and nums>1";
            }
            return where;
        }

        /// <summary>
        /// 排序设置的列（BillOrderSortSettingService 记在用户设置中；只取订单表的列，用表中的写法），后接逗号；没有时为空串
        /// </summary>
        private static string SortColumns(Session session)
        {
            string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "SelveFenOrderPrint", "SortType", "").Trim().ToUpper() == "DESC" ? " desc," : " asc,";
            DataTable billOrderTable = session.GetDataTable("select * from bill_order where 1=0");
            string sortColumns = string.Empty;
            foreach (string column in ToolServer.ConfigData.GetUserConfig("AppConfig", "SelveFenOrderPrint", "SortColumn", "").Split(','))
            {
                if (column.Trim().Length > 0 && billOrderTable.Columns.Contains(column.Trim()))
                {
                    sortColumns += billOrderTable.Columns[column.Trim()].ColumnName + sortType;
                }
            }
            return sortColumns;
        }

        private static string Param(List<object> parms, object value)
        {
            parms.Add(value);
            return "{" + (parms.Count - 1) + "}";
        }

        private IList<Bill_order> ByIds(string column, IList<object> values)
        {
            if (values == null || values.Count == 0)
            {
                return new List<Bill_order>();
            }
            List<object> parms = new List<object>();
            string list = string.Join(",", values.Select(v => Param(parms, v)).ToArray());
            return Session.GetEntityListByWhere<Bill_order>(column + " in (" + list + ")", parms.ToArray());
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int orderType, int pageNum, int shipCompanyId, int unite)
        {
            List<object> parms = new List<object>();
            string where = ListWhere(shopId, orderState, printState, keyWord, orderType, shipCompanyId, parms);
            Session session = Session;
            where += " order by " + SortColumns(session) + (orderTimeValue == 1 ? "paytime" : "tradetime") + (sortingStyle == 1 ? " asc" : " desc");
            OrderGridColumnAndDataEntity entity = new OrderGridColumnAndDataEntity();
            entity.billOrderList = session.GetEntityListByWhere<Bill_order>(where, parms.ToArray(), Math.Max(1, pageNum), PageSize);
            entity.billColumnList = session.GetEntityListByWhere<Bill_column>();
            entity.billGridColumnList = session.GetEntityListByWhere<Bill_gridColumn>("1=1 order by sortindex");
            entity.Unite = unite == 1;
            return entity;
        }

        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int isWeiOrder, out int orderCount, int shipCompanyId)
        {
            List<object> parms = new List<object>();
            string where = ListWhere(shopId, orderState, printState, keyWord, 0, shipCompanyId, parms);
            orderCount = Session.GetCount("select count(*) from bill_order where " + where, parms.ToArray());
            return (orderCount + PageSize - 1) / PageSize;
        }

        /// <summary>
        /// 合单：待发货订单中同一网店同一收货人（姓名、手机、地址）的订单，dicUnite 为订单编号与其收货人
        /// </summary>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            OrderGridColumnAndDataEntity entity = GetOrderListColumnAndData(shopId, 1, 0, null, 0, 0, 0, 0, 1, 0, 1);
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            foreach (IGrouping<string, Bill_order> group in entity.billOrderList.GroupBy(o => o.Shopid + "|" + o.Receivername + "|" + o.Receivermobile + "|" + o.Receiverdistrict + o.Receiverstreetaddress))
            {
                if (group.Count() > 1)
                {
                    foreach (Bill_order order in group)
                    {
                        dicUnite[order.Ordercode] = group.Key;
                    }
                }
            }
            entity.billOrderList = entity.billOrderList.Where(o => dicUnite.ContainsKey(o.Ordercode)).ToList();
            entity.dicUnite = dicUnite;
            return entity;
        }

        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            List<object> parms = new List<object>();
            string where = "isdelete=0";
            if (highSearchCondition.shopId > 0)
            {
                where += " and shopid=" + Param(parms, highSearchCondition.shopId);
            }
            if (!string.IsNullOrEmpty(highSearchCondition.orderCode))
            {
                where += " and ordercode like " + Param(parms, "%" + highSearchCondition.orderCode + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.buyerNick))
            {
                where += " and buyernick like " + Param(parms, "%" + highSearchCondition.buyerNick + "%");
            }
            if (!string.IsNullOrEmpty(highSearchCondition.receiverName))
            {
                where += " and receivername like " + Param(parms, "%" + highSearchCondition.receiverName + "%");
            }
            return Session.GetEntityListByWhere<Bill_order>(where + " order by tradetime desc", parms.ToArray());
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity entity = new OrderAndProductDetailEntity();
            entity.billOrder = GetOrder(orderId);
            entity.billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
            return entity;
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            billOrder.Modifytime = DateTime.Now;
            return Session.UpdateByKey(billOrder);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            Session.UpdateByKey(bill_order);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            Session.UpdateByKey(product);
        }

        /// <summary>
        /// 保存商品简称（isClear 时清空该商品的简称）
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName, bool isClear)
        {
            Session session = Session;
            Bill_itemShortName old = session.GetFristEntityByWhere<Bill_itemShortName>("onlinekey={0} and ifnull(skuId,'')={1}", orderProductShortName.Onlinekey, orderProductShortName.SkuId ?? "");
            if (isClear)
            {
                orderProductShortName.Itemshortname = string.Empty;
            }
            orderProductShortName.Modifytime = DateTime.Now;
            if (old == null)
            {
                session.Insert(orderProductShortName);
            }
            else
            {
                session.UpdateByKey(orderProductShortName, old.Id);
            }
            return true;
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return ByIds("ordercode", orderCodes.Cast<object>().ToList());
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return ByIds("id", ids.Cast<object>().ToList());
        }

        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return GetOrder(orderId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0}", logisticNo);
        }

        /// <summary>
        /// 放弃（作废）订单：标记删除；恢复时取消标记
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            foreach (int id in codeList)
            {
                Session.ExecuteNonQuery("update bill_order set isdelete=1, modifytime={1} where id={0}", id, DateTime.Now);
            }
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            foreach (int id in codeList)
            {
                Session.ExecuteNonQuery("update bill_order set isdelete=0, modifytime={1} where id={0}", id, DateTime.Now);
            }
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            string column = isLogistisc ? "islogisticsprinted" : "isdeliveryprinted";
            foreach (int id in orderIdList)
            {
                Session.ExecuteNonQuery("update bill_order set " + column + "={1} where id={0}", id, isPrinted ? 1 : 0);
            }
            return true;
        }

        /// <summary>
        /// 历史订单数：全部，及一个月前下单的
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            totalCount = Session.GetCount("select count(*) from bill_order");
            monthCount = Session.GetCount("select count(*) from bill_order where tradetime<{0}", DateTime.Now.AddMonths(-1));
        }

        /// <summary>
        /// 删除过期订单（三个月前下单的）及其商品
        /// </summary>
        public void DelOrder()
        {
            DateTime time = DateTime.Now.AddMonths(-3);
            Session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id in (select id from bill_order where tradetime<{0})", time);
            Session.ExecuteNonQuery("delete from bill_order where tradetime<{0}", time);
        }

        /// <summary>
        /// 待发货且未删除的订单（未同步的：待打印、已打印）
        /// </summary>
        public IList<Bill_order> GetOrdersByState()
        {
            return Session.GetEntityListByWhere<Bill_order>("isdelete=0 and state={0}", (int)OrderStateEnum.pay);
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return Session.GetEntityListByWhere<Bill_order>("printBatchTime={0} and printPageIndex={1}", printTime, printIndex);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("orderCode={0}", orderCode);
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return new DownLoadOrderDetailDao(null).GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 待发货订单的编号、地区与物流公司
        /// </summary>
        public DataTable GetOrderInfo()
        {
            return Session.GetDataTable("select id, ordercode, receiverdistrict, receiverdistrictid, logisticscompanyid from bill_order where isdelete=0 and state={0}", (int)OrderStateEnum.pay);
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            Session.ExecuteNonQuery("update bill_order set logisticscompanyid={0} where ordercode={1}", companyId, orderCode);
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return Session.GetFristEntityByWhere<Bill_SplitRecord>("orderCode={0} and waybillCode={1} and printType={2}", orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            Session.InsertOrUpdateByKey(record);
        }
    }
}
