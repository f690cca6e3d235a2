// OrderListDao: the tool's orders as OrderListService reads and writes them (the list and its pages, an order and its goods, abandon and recover,
// print and ship marks, the orders waiting to ship, the express check's pages, after-sale states, the orders of shops no longer set up);
// no part of this tool holds it, written after the Pinduoduo tool's dao of the same name (part 124), the tool this one was made from, with
// only the members this tool's OrderListService calls, on its plain order list (no grid layout tables) and with its values as parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IDao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 订单列表每页的订单数
        /// </summary>
        public const int PageSize = 100;

        /// <summary>
        /// 订单列表条件里表示已作废订单（isDelete=1）的状态值；-1 为全部未作废的
        /// </summary>
        public const int AbandonedState = -2;

        private readonly IManageShortTitleDao _manageShortTitleDao;

        public OrderListDao(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            OrderAndProductDetailEntity entity = new OrderAndProductDetailEntity();
            entity.billOrder = Session.GetEntityByKey<Bill_order>(orderId);
            entity.billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", orderId);
            if (entity.billOrder != null)
            {
                entity.shopId = entity.billOrder.Shopid;
            }
            return entity;
        }

        /// <summary>
        /// 修改订单：收货人、物流与留言等可编辑的字段写回库中的订单
        /// </summary>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            Bill_order ordDb = Session.GetEntityByKey<Bill_order>(billOrder.Id);
            if (ordDb != null)
            {
                ordDb.Buyermessage = billOrder.Buyermessage;
                ordDb.Logisticscompanyid = billOrder.Logisticscompanyid;
                ordDb.Logisticscompany = billOrder.Logisticscompany;
                ordDb.Logisticsno = billOrder.Logisticsno;
                ordDb.Receivername = billOrder.Receivername;
                ordDb.Receivermobile = billOrder.Receivermobile;
                ordDb.Receiverdistrict = billOrder.Receiverdistrict;
                ordDb.Receiverdistrictid = billOrder.Receiverdistrictid;
                ordDb.Receiverstreetaddress = billOrder.Receiverstreetaddress;
                ordDb.Receiverphone = billOrder.Receiverphone;
                ordDb.Receiverzip = billOrder.Receiverzip;
                SaveOrder(ordDb);
            }
            return ordDb;
        }

        public void SaveOrder(Bill_order bill_order)
        {
            try
            {
                Session.UpdateByKey<Bill_order>(bill_order);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            try
            {
                Session.UpdateByKey<Bill_orderProduct>(product);
            }
            catch (Exception)
            {
                throw new Exception("保存失败");
            }
        }

        /// <summary>
        /// 保存商品简称（按商品），失败时记日志并返回false
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShortName)
        {
            try
            {
                _manageShortTitleDao.Update(orderProductShortName, "byitem");
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存商品简称失败，原因：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 订单列表的条件：网店（0为全部）、状态（-1全部未作废，-2已作废）、关键字（订单号、买家、收货人、电话、商品、运单号）
        /// </summary>
        private static string SearchWhere(OrderListSearchConditionEntity condition, IList<object> parms)
        {
            List<string> where = new List<string>();
            if (condition.shopId != 0)
            {
                parms.Add(condition.shopId);
                where.Add("shopId={" + (parms.Count - 1) + "}");
            }
            if (condition.orderState == AbandonedState)
            {
                where.Add("isDelete=1");
            }
            else
            {
                where.Add("(isDelete=0 or isDelete is null)");
                if (condition.orderState >= 0)
                {
                    parms.Add(condition.orderState);
                    where.Add("state={" + (parms.Count - 1) + "}");
                }
            }
            if (!string.IsNullOrEmpty(condition.keyWord))
            {
                parms.Add("%" + condition.keyWord.Trim() + "%");
                string p = "{" + (parms.Count - 1) + "}";
                where.Add("(orderCode like " + p + " or buyerNick like " + p + " or receiverName like " + p + " or receiverMobile like " + p +
                          " or productName like " + p + " or logisticsNo like " + p + ")");
            }
            return string.Join(" and ", where.ToArray());
        }

        /// <summary>
        /// 订单列表的一页（pageNum从1起，按下单时间倒序）
        /// </summary>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            List<object> parms = new List<object>();
            string where = SearchWhere(orderListSearchCondition, parms) + " order by tradeTime desc, id desc";
            IList<Bill_order> orders = Session.GetEntityListByWhere<Bill_order>(where, parms.ToArray(), Math.Max(1, orderListSearchCondition.pageNum), PageSize);
            return new OrderGridColumnAndDataEntity { billOrderList = orders };
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            List<object> parms = new List<object>();
            orderCount = Session.ExecuteScalarToInt("select count(id) from bill_order where " + SearchWhere(orderListSearchCondition, parms), parms.ToArray());
            return (orderCount + PageSize - 1) / PageSize;
        }

        /// <summary>
        /// 可合并发货的订单：同一网店中收货人、手机、地区与地址都相同的待发货且未打印发货单的订单，按收货人排序
        /// </summary>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            const string waiting = "{0}.state=1 and {0}.deliveryPrintNo is null and ({0}.isDelete=0 or {0}.isDelete is null)";
            string sql = string.Format(waiting, "bill_order") + (shopId != 0 ? " and bill_order.shopId={0}" : string.Empty) +
                         " and exists (select 1 from bill_order b where b.id<>bill_order.id and " + string.Format(waiting, "b") +
                         " and b.shopId=bill_order.shopId and b.receiverName=bill_order.receiverName and b.receiverMobile=bill_order.receiverMobile" +
                         " and b.receiverDistrict=bill_order.receiverDistrict and b.receiverStreetAddress=bill_order.receiverStreetAddress)" +
                         " order by receiverName";
            IList<Bill_order> orders = new List<Bill_order>();
            try
            {
                orders = Session.GetEntityListByWhere<Bill_order>(sql, shopId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("查询合并订单失败，原因:" + ex);
            }
            return new OrderGridColumnAndDataEntity { billOrderList = orders, Unite = true };
        }

        /// <summary>
        /// 高级查询：网店、状态、订单号、买家、收货人、电话、地址、商品、运单号、留言、备注与下单时间段，按下单时间倒序的一页
        /// </summary>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            List<object> parms = new List<object>();
            List<string> where = new List<string> { "(isDelete=0 or isDelete is null)" };
            Action<string, object> add = delegate(string clause, object value)
            {
                parms.Add(value);
                where.Add(clause.Replace("?", "{" + (parms.Count - 1) + "}"));
            };
            if (highSearchCondition.shopId != 0) add("shopId=?", highSearchCondition.shopId);
            if (highSearchCondition.orderState >= 0) add("state=?", highSearchCondition.orderState);
            string[,] likes =
            {
                { "orderCode", highSearchCondition.orderCode }, { "buyerNick", highSearchCondition.buyerNick }, { "receiverName", highSearchCondition.receiverName },
                { "receiverMobile", highSearchCondition.receiverPhone }, { "receiverStreetAddress", highSearchCondition.receiverAddress },
                { "productName", highSearchCondition.productName }, { "logisticsNo", highSearchCondition.logisticsNo },
                { "buyerMessage", highSearchCondition.buyerMessage }, { "orderRemark", highSearchCondition.sellerRemark }
            };
            for (int i = 0; i < likes.GetLength(0); i++)
            {
                if (!string.IsNullOrEmpty(likes[i, 1]))
                {
                    add(likes[i, 0] + " like ?", "%" + likes[i, 1].Trim() + "%");
                }
            }
            if (highSearchCondition.orderTimeState > 0)
            {
                add("tradeTime>=?", highSearchCondition.orderStartTime.ToString("yyyy-MM-dd HH:mm:ss"));
                add("tradeTime<=?", highSearchCondition.orderEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return Session.GetEntityListByWhere<Bill_order>(string.Join(" and ", where.ToArray()) + " order by tradeTime desc, id desc", parms.ToArray(),
                Math.Max(1, highSearchCondition.pageNum), PageSize);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return InList<Bill_order, string>("orderCode", orderCodes);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return InList<Bill_order, int>("id", ids);
        }

        /// <summary>
        /// 字段值在所给值之中的记录（每个值一个参数）
        /// </summary>
        private IList<T> InList<T, TValue>(string field, IList<TValue> values) where T : BaseEntity
        {
            if (values == null || values.Count == 0)
            {
                return new List<T>();
            }
            string marks = string.Join(",", Enumerable.Range(0, values.Count).Select(i => "{" + i + "}").ToArray());
            return Session.GetEntityListByWhere<T>(field + " in (" + marks + ")", values.Cast<object>().ToArray());
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", orderCode);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            return GetOrderProductListByOrderCode(orderCode);
        }

        public Bill_order GetOrder(int id)
        {
            return Session.GetFristEntityByWhere<Bill_order>("id={0}", id);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return Session.GetEntityByKey<Bill_order>(orderId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsNo={0}", logisticNo);
        }

        /// <summary>
        /// 作废订单（isDelete=1）
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            SetIsDelete(codeList, 1);
        }

        /// <summary>
        /// 恢复作废的订单（isDelete=0）
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            SetIsDelete(codeList, 0);
        }

        private void SetIsDelete(IList<int> ids, int isDelete)
        {
            if (ids == null) return;
            foreach (int id in ids)
            {
                try
                {
                    Session.ExecuteNonQuery("update bill_order set isDelete={0} where id={1}", isDelete, id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog((isDelete == 1 ? "废弃订单:" : "恢复订单:") + id + " 失败!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置快递单（isLogistisc）或发货单的打印状态
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            if (orderIdList == null) return false;
            string field = isLogistisc ? "isLogisticsPrinted" : "isDeliveryPrinted";
            foreach (int id in orderIdList)
            {
                Session.ExecuteNonQuery("update bill_order set " + field + "={0} where id={1}", isPrinted ? 1 : 0, id);
            }
            return true;
        }

        /// <summary>
        /// 标记为已发货（2）或待发货（1）
        /// </summary>
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            if (orderIdList == null) return false;
            foreach (int id in orderIdList)
            {
                Session.ExecuteNonQuery("update bill_order set state={0} where id={1}", isDelivery ? (int)OrderStateEnum.等待确认收货 : (int)OrderStateEnum.等待发货, id);
            }
            return true;
        }

        /// <summary>
        /// 订单总数，以及（总数不到五万时）三个月前下单的订单数
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            totalCount = Session.ExecuteScalarToInt("select count(id) from bill_order");
            if (totalCount < 50000)
            {
                monthCount = Session.ExecuteScalarToInt("select count(id) from bill_order where tradeTime<{0}", DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        /// <summary>
        /// 写回订单的运单号与快递（四项都有的），返回写回的订单数
        /// </summary>
        public int UpdateBillOrder(IList<Bill_order> orderList)
        {
            int count = 0;
            foreach (Bill_order item in orderList ?? new List<Bill_order>())
            {
                if (item != null && !string.IsNullOrEmpty(item.Ordercode) && !string.IsNullOrEmpty(item.Logisticsno) && !string.IsNullOrEmpty(item.Logisticscompany) && item.Logisticscompanyid > 0)
                {
                    count += Session.ExecuteNonQuery("update bill_order set logisticsNo={0}, logisticsCompany={1}, logisticsCompanyId={2} where orderCode={3}",
                        item.Logisticsno, item.Logisticscompany, item.Logisticscompanyid, item.Ordercode);
                }
            }
            return count;
        }

        /// <summary>
        /// 订单转为售后订单
        /// </summary>
        public void UpdateOrderStaByOrderCode(string orderCode)
        {
            Session.ExecuteNonQuery("update bill_order set state={0} where orderCode={1}", (int)OrderState.AfterSales, orderCode);
        }

        /// <summary>
        /// 订单的子订单（键为子订单号）写入退款状态
        /// </summary>
        public void UpdateOrderProductById(string orderCode, Dictionary<string, int> subOrderStates)
        {
            foreach (KeyValuePair<string, int> item in subOrderStates)
            {
                Session.ExecuteNonQuery("update bill_orderProduct set refundState={0} where orderCode={1} and childOrderCode={2}", item.Value, orderCode, item.Key);
            }
        }

        /// <summary>
        /// 本平台每个网店待发货订单的订单号
        /// </summary>
        public IDictionary<int, IList<string>> GetWaiDeliveryOrders()
        {
            IDictionary<int, IList<string>> waitDelivery = new Dictionary<int, IList<string>>();
            foreach (Sys_shop shop in ToolServer.ShopData.GetShopsBySys(new int[] { SysHelper.CurrSysId }) ?? new List<Sys_shop>())
            {
                waitDelivery[shop.Id] = Session.GetEntityListByWhere<Bill_order>("state=1 and shopId={0}", new object[] { shop.Id }, "orderCode")
                    .Select(o => o.Ordercode).Distinct().ToList();
            }
            return waitDelivery;
        }

        /// <summary>
        /// 物流检查的一页（每页一万单）：isCheck 为待发货且有运单号的，否则为十天内下载、已发货、物流未签收的；第一页时给出总数
        /// </summary>
        public IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck)
        {
            string where = isCheck
                ? "state=1 and logisticsNo is not null and logisticsNo<>''"
                : "state=2 and (expressState is null or expressState<>2) and downloadTime>{0} and logisticsNo is not null and logisticsNo<>''";
            object[] parms = isCheck ? new object[0] : new object[] { DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss") };
            if (page <= 1)
            {
                totalCount = Session.ExecuteScalarToInt("select count(id) from bill_order where " + where, parms);
            }
            return Session.GetEntityListByWhere<Bill_order>(where, parms, page, 10000);
        }

        /// <summary>
        /// 删除已不在本平台网店中的网店的订单及其商品
        /// </summary>
        public void DelOrder()
        {
            Session session = Session;
            try
            {
                IList<int> shopIds = (ToolServer.ShopData.GetShopsBySys(new int[] { SysHelper.CurrSysId }) ?? new List<Sys_shop>()).Select(s => s.Id).ToList();
                session.BeginTransaction();
                foreach (int shopId in session.GetEntityListByWhere<Bill_order>("1=1 group by shopId", null, "shopId").Select(o => o.Shopid).Where(id => !shopIds.Contains(id)))
                {
                    session.ExecuteNonQuery("delete from bill_orderProduct where bill_order_id in (select id from bill_order where shopId={0})", shopId);
                    int count = session.ExecuteNonQuery("delete from bill_order where shopId={0}", shopId);
                    Log.WriteLog("删除店铺id为：" + shopId + "的订单数量：" + count + "单");
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("删除已删除店铺的订单出错，原因：" + ex);
            }
        }

        /// <summary>
        /// 已打印的待发货、已发货订单的打印批次（最近半年内，最多200个，新的在前）
        /// </summary>
        public IList<Bill_order> GetOrdersByState()
        {
            return Session.GetEntityListByWhere<Bill_order>("(state=1 or state=2) and printBatchTime>{0} group by printBatchTime order by printBatchTime desc",
                new object[] { DateTime.Now.AddMonths(-6).ToString("yyyy-MM-dd HH:mm:ss") }, new string[] { "printBatchTime" }, 1, 200);
        }

        /// <summary>
        /// 一个打印批次中的订单，可限定页号（"3"、"1,3,5" 或 "2-4"）
        /// </summary>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            List<object> parms = new List<object>();
            string where = "(state=1 or state=2) and printBatchTime is not null";
            if (!string.IsNullOrEmpty(printTime))
            {
                parms.Add(printTime);
                where += " and printBatchTime={0}";
            }
            if (!string.IsNullOrEmpty(printIndex))
            {
                IList<string> pages = printIndex.Split(',').Select(p => p.Trim()).ToList();
                string[] range = printIndex.Split('-');
                int from, to;
                if (range.Length == 2 && int.TryParse(range[0], out from) && int.TryParse(range[1], out to) && from > 0 && from < to)
                {
                    pages = Enumerable.Range(from, to - from + 1).Select(i => i.ToString()).ToList();
                }
                where += " and printPageIndex in (" + string.Join(",", pages.Select((p, i) => "{" + (parms.Count + i) + "}").ToArray()) + ")";
                parms.AddRange(pages.Cast<object>());
            }
            return Session.GetEntityListByWhere<Bill_order>(where + " order by printBatchTime desc", parms.ToArray());
        }

        /// <summary>
        /// 在一个事务中执行所给的语句
        /// </summary>
        public void TransactionExecuteNonQuery(List<string> sqls)
        {
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (string sql in sqls)
                {
                    session.ExecuteNonQuery(sql);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
            }
        }

        public void SavelogisticsBySql(List<string> sqls)
        {
            TransactionExecuteNonQuery(sqls);
        }

        /// <summary>
        /// 本平台快递分拣策略的地区与快递
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return new ShipSortingDao { SysId = SysHelper.CurrSysId }.GetDistrictIdAndCompanyId(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 待发货订单的订单号、收货地区与分拣出的快递（buyerIMType）
        /// </summary>
        public DataTable GetOrderInfo()
        {
            return Session.GetDataTable("select ordercode,receiverDistrictID,buyerIMType from bill_order where state=1");
        }

        /// <summary>
        /// 记下订单分拣出的快递
        /// </summary>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            Session.ExecuteNonQuery("update bill_order set buyerIMType={0} where orderCode={1}", companyId, orderCode);
        }
    }
}
