using System.Collections.Generic;
using System.Data;
using System.Linq;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.OrderPrint.Tests
{
    /// <summary>
    /// The tool's jobs that run without the marketplace, through its services and daos as its registers
    /// join them (ObjectGetter).
    /// </summary>
    public class OrderJobTests
    {
        [Fact]
        public void DeleteRemovesTheChosenOrdersWithTheirProductsOnly()
        {
            using (OrderSite site = new OrderSite())
            {
                int first = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                int second = site.AddOrder("1002", "李四", 30m, "帽子", 30m, 1);

                ObjectGetter.GetService<IBatchDeleteOrderService>().Delete(new List<int> { first });

                Assert.Null(site.Order(first));
                Assert.Empty(site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", first));
                Assert.Equal("1002", site.Order(second).Ordercode);
                Assert.Single(site.Db.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0}", second));
            }
        }

        /// <summary>
        /// The export table has the chosen fields in their order plus the product total, a row per
        /// product; the paid amount stands on an order's first row only, an order without products
        /// gives no row, and the receiver's name is masked.
        /// </summary>
        [Fact]
        public void ExportGivesARowPerProductWithTheChosenFieldsAndThePaymentOnceAnOrder()
        {
            using (OrderSite site = new OrderSite())
            {
                int first = site.AddOrder("1001", "欧阳娜娜", 50m, "T恤", 20m, 2, "袜子", 5m, 2);
                int empty = site.AddOrder("1002", "李四", 30m);
                int shortName = site.AddOrder("1003", "张三", 30m, "帽子", 30m, 1);
                IExportOrderService service = ObjectGetter.GetService<IExportOrderService>();

                DataTable table = service.GetExportOrderTable(new List<int> { first, empty, shortName });

                Assert.Equal(new[] { "订单编号", "商家编码", "商品名称" }, table.Columns.Cast<DataColumn>().Take(3).Select(c => c.ColumnName).ToArray());
                Assert.Equal("商品总价", table.Columns[table.Columns.Count - 1].ColumnName);
                Assert.Equal(3, table.Rows.Count);
                Assert.Equal(new[] { "T恤", "袜子", "帽子" }, table.Rows.Cast<DataRow>().Select(r => (string)r["商品名称"]).ToArray());
                Assert.Equal("1001", table.Rows[1]["订单编号"]);
                // The receiver's name is masked: first and last character of a long name, the first of a short one.
                Assert.Equal("欧**娜", table.Rows[0]["收货人姓名"]);
                Assert.Equal("张*", table.Rows[2]["收货人姓名"]);
                Assert.Equal(50m, decimal.Parse((string)table.Rows[0]["实收款"]));
                Assert.Equal(System.DBNull.Value, table.Rows[1]["实收款"]);

                // A field taken out of the export is no longer a column.
                IList<Bill_exportField> fields = service.GetAllExportField();
                service.SaveExportField(fields.Where(f => f.Fieldname == "商家编码").ToList(), fields.Where(f => f.Fieldname != "商家编码").ToList());
                table = service.GetExportOrderTable(new List<int> { first });
                Assert.False(table.Columns.Contains("商家编码"));
                Assert.Equal("商品名称", table.Columns[1].ColumnName);
            }
        }

        /// <summary>
        /// The export fields that the tool adds at its first start (商品价格, 发货时间, 店铺名称, 付款方式) are read back by the
        /// export with the others: the export table has their columns.
        /// </summary>
        [Fact]
        public void ExportReadsTheFieldsTheToolAddsAtItsStart()
        {
            using (OrderSite site = new OrderSite())
            {
                Shell.Start(new Renrafen.ToolBox.DbEntity.Sys_shop { Id = 1, Sysid = 1, Name = "测试店" });
                int id = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                IToolDao tool = ObjectGetter.GetDao<IToolDao>();
                tool.InsertBaseData();
                tool.updateBaseDate10033();

                DataTable table = ObjectGetter.GetService<IExportOrderService>().GetExportOrderTable(new List<int> { id });

                Assert.Equal("测试店", table.Rows.Cast<DataRow>().Single()["店铺名称"]);
                Assert.True(table.Columns.Contains("付款方式"));
            }
        }

        [Fact]
        public void SellerNoteAndFlagAreStoredOnTheOrder()
        {
            using (OrderSite site = new OrderSite())
            {
                int id = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                IBatchEditSellerNoteDao dao = ObjectGetter.GetDao<IBatchEditSellerNoteDao>();

                Bill_order order = dao.GetBillOrders(new List<int> { id }).Single();
                order.Orderremark = "周五前发顺丰";
                order.Orderremarkflag = 2;
                dao.Update(order);

                Assert.Equal("周五前发顺丰", site.Order(id).Orderremark);
                Assert.Equal(2, site.Order(id).Orderremarkflag);
                Assert.Equal("张三", site.Order(id).Receivername);
            }
        }

        /// <summary>
        /// A waybill number entered by hand is stored with its courier and finds its order again (a
        /// scan); an empty number changes the courier but keeps the stored number; deleted orders are
        /// not found.
        /// </summary>
        [Fact]
        public void WaybillEnteredByHandIsStoredAndFoundAndAnEmptyNumberKeepsTheStoredOne()
        {
            using (OrderSite site = new OrderSite())
            {
                int id = site.AddOrder("1001", "张三", 50m, "T恤", 20m, 2);
                IBatchSendItemDao dao = ObjectGetter.GetDao<IBatchSendItemDao>();
                Bill_order order = site.Order(id);
                order.Logisticscompany = "顺丰速运";
                order.Logisticscompanyid = 7;
                order.Logisticsno = "SF1001";

                dao.UpdateBillOrder(new List<Bill_order> { order });
                Assert.Equal(id, dao.GetOrderByLogisticNo("SF1001").Single().Id);

                order.Logisticscompany = "中通快递";
                order.Logisticsno = "";
                dao.UpdateBillOrder(new List<Bill_order> { order });
                Assert.Equal("SF1001", site.Order(id).Logisticsno);
                Assert.Equal("中通快递", site.Order(id).Logisticscompany);

                site.Db.ExecuteNonQuery("update bill_order set isdelete=1 where id=" + id);
                Assert.Empty(dao.GetOrderByLogisticNo("SF1001"));
            }
        }
    }
}
