using System;
using System.IO;
using System.Linq;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IService;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.PDDOrderPrint.Tests
{
    public partial class ListJobTests
    {
        /// <summary>
        /// 查询 with a keyword under 全部信息 also finds it in the orders' sale properties (销售属性), the column the list query asks the schema for
        /// by its name as the tool's code writes it.
        /// </summary>
        [Fact]
        public void KeywordSearchFindsTheOrdersOfASaleProperty()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                db.ExecuteNonQuery("update bill_order set productSellPropertys = '白色,XL' where ordercode = 'A2'");

                OrderGridColumnAndDataEntity found = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(
                    new OrderListSearchConditionEntity { shopId = 0, orderState = -1, printState = -1, orderTimeValue = -1, unite = -1, combinationSort = "-1", shipCompanyId = -1, infoName = "-1", keyWord = "白色", pageNum = 1 });

                Assert.Equal(new[] { "A2" }, found.billOrderList.Select(o => o.Ordercode).ToArray());
            }
            finally
            {
                Close(dir);
            }
        }

        /// <summary>
        /// 查询 with the filter 无留言 (no buyer message) keeps to the chosen shop: another shop's order without a message stays out.
        /// </summary>
        [Fact]
        public void NoBuyerMessageSearchKeepsToTheChosenShop()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pddorder-" + Guid.NewGuid().ToString("N"));
            try
            {
                Session db = OpenToolDb(dir);
                Shell.Start();
                db.Insert(new DbEntity.Bill_order { Ordercode = "B1", Shopid = 2, State = 1, Isdelete = 0 });

                OrderGridColumnAndDataEntity found = ObjectGetter.GetService<IOrderListService>().GetOrderListColumnAndData(
                    new OrderListSearchConditionEntity { shopId = 1, orderState = -1, printState = -1, orderTimeValue = 0, unite = 4, combinationSort = "-1", shipCompanyId = -1, infoName = "-1", pageNum = 1 });

                Assert.Equal(new[] { "A1", "A2", "A3" }, found.billOrderList.Select(o => o.Ordercode).OrderBy(c => c).ToArray());
            }
            finally
            {
                Close(dir);
            }
        }
    }
}
