using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    public class OrderListTests
    {
        /// <summary>
        /// The order list as its presenter queries it (OrderListService hands GetOrderListColumnAndData to this Dao; the service itself waits for the Taobao download Dao it also takes): the state tab and the shop choose the
        /// orders; deleted (abandoned) orders show under 废弃 and 全部 only.
        /// </summary>
        [Fact]
        public void OrderListQueryKeepsTheOrdersOfTheChosenStateAndShop()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                int waiting = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int other = site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);
                int shipped = site.AddOrder("1003", "王五", 30m, "袜子", 5m, 6);
                int deleted = site.AddOrder("1004", "赵六", 30m, "围巾", 30m, 1);
                site.Db.ExecuteNonQuery("update bill_order set state=2 where id=" + shipped);
                site.Db.ExecuteNonQuery("update bill_order set isdelete=1 where id=" + deleted);
                // The list's "all" choices of the print-state and courier boxes.
                System.Func<int, int, string, OrderListSearchConditionEntity> condition = (state, shop, keyWord) =>
                    new OrderListSearchConditionEntity { orderState = state, shopId = shop, keyWord = keyWord, printState = -1, shipCompanyId = -1, pageNum = 1 };
                IOrderListDao service = ObjectGetter.GetDao<IOrderListDao>();

                OrderGridColumnAndDataEntity result = service.GetOrderListColumnAndData(condition(0, 1, null));
                Assert.Equal(new[] { waiting, other }, result.billOrderList.Select(o => o.Id).OrderBy(i => i).ToArray());

                result = service.GetOrderListColumnAndData(condition(2, 1, null));
                Assert.Equal(new[] { shipped }, result.billOrderList.Select(o => o.Id).ToArray());

                result = service.GetOrderListColumnAndData(condition(5, 1, null));
                Assert.Equal(new[] { deleted }, result.billOrderList.Select(o => o.Id).ToArray());

                result = service.GetOrderListColumnAndData(condition(-1, 1, null));
                Assert.Equal(new[] { waiting, other, shipped, deleted }, result.billOrderList.Select(o => o.Id).OrderBy(i => i).ToArray());

                result = service.GetOrderListColumnAndData(condition(-1, 2, null));
                Assert.Empty(result.billOrderList);
            }
        }

        /// <summary>
        /// 高级查询 over all shops by a remark flag and a province: the flagged orders to that province are listed.
        /// </summary>
        [Fact]
        public void AdvancedSearchByRemarkFlagAndProvinceListsTheFlaggedOrdersToThatProvince()
        {
            using (OrderSite site = new OrderSite())
            {
                int flagged = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int plain = site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);
                int elsewhere = site.AddOrder("1003", "王五", 30m, "袜子", 5m, 6);
                site.Db.ExecuteNonQuery("update bill_order set receiverdistrict='浙江省 杭州市 西湖区', orderremarkflag=1");
                site.Db.ExecuteNonQuery("update bill_order set orderremarkflag=0 where id=" + plain);
                site.Db.ExecuteNonQuery("update bill_order set receiverdistrict='江苏省 南京市 玄武区' where id=" + elsewhere);
                // The dialog's "all" choices, with the red flag and the province chosen.
                OrderListHighSearchConditionEntity condition = new OrderListHighSearchConditionEntity
                {
                    payType = -1, orderState = -1, refundState = -2, expressPrintState = -1, sendPrintState = -1, evaluateState = -1, billOfLoading = -1,
                    orderTimeState = -1, payTimeState = -1, sendtTimeState = -1, printTimeState = -1, remarkColor = 1, Province = "浙江"
                };

                IList<Bill_order> found = ObjectGetter.GetDao<IOrderListDao>().GetOrderListColumnAndDataByHighCondition(condition);

                Assert.Equal(new[] { flagged }, found.Select(o => o.Id).ToArray());
            }
        }

        /// <summary>
        /// 合并订单: a shop's orders waiting to ship, with no delivery note printed, to the same receiver (name, mobile, district,
        /// street) are listed together; another receiver, a shipped order or an other shop's order is not.
        /// </summary>
        [Fact]
        public void OrdersToTheSameReceiverWaitingToShipAreListedForMerging()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Sys_shop { Id = 1, Name = "小店", Sysid = 1 });
                int first = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int second = site.AddOrder("1002", "张三", 30m, "帽子", 30m, 1);
                site.AddOrder("1003", "李四", 30m, "袜子", 5m, 6);
                int shipped = site.AddOrder("1004", "张三", 30m, "围巾", 30m, 1);
                int otherShop = site.AddOrder("1005", "张三", 30m, "手套", 30m, 1);
                site.Db.ExecuteNonQuery("update bill_order set receivermobile='13800000000', receiverdistrict='西湖区', receiverstreetAddress='文三路1号'");
                site.Db.ExecuteNonQuery("update bill_order set state=2 where id=" + shipped);
                site.Db.ExecuteNonQuery("update bill_order set shopid=2 where id=" + otherShop);

                OrderGridColumnAndDataEntity result = ObjectGetter.GetDao<IOrderListDao>().GetUniteBillorderList(1);

                Assert.Equal(new[] { first, second }, result.billOrderList.Select(o => o.Id).OrderBy(i => i).ToArray());
            }
        }
    }
}
